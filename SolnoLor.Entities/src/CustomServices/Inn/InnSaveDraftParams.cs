/*
 * Adds nothing to BaseInnParams, so only sessionAttributes is serialized.
 */
namespace SolnoLor.Entities.CustomServices.Inn
{
	public class InnSaveDraftParams : BaseInnParams
	{
	}
}
