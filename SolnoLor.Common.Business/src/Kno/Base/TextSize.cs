/*
 * Text sizes for display: small, normal or large.
 */
namespace SolnoLor.Common.Business.ViewModels.Kno.Base
{
	public enum TextSize
	{
		Small,
		Normal,
		Large
	}
}
