/*
 * Layout styles for a key-value row, stressing value, title or key.
 */
namespace SolnoLor.Common.Business.ViewModels.Kno.Base
{
	public enum KeyValueRowStyle
	{
		LargeValue,
		LargeTitle,
		KeyLeft
	}
}
