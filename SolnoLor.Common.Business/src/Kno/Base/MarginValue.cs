/*
 * Margin sizes in four steps, from Small to Big.
 */
namespace SolnoLor.Common.Business.ViewModels.Kno.Base
{
	public enum MarginValue
	{
		Small,
		Short,
		Regular,
		Big
	}
}
