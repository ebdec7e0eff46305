/*
 * Visual styles a button can take: blue, dark or primary.
 */
namespace SolnoLor.Common.Business.ViewModels.Kno.Base
{
	public enum ButtonStyle
	{
		Blue,
		Dark,
		Primary
	}
}
