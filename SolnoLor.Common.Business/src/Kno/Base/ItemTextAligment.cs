/*
 * Horizontal text alignment of an item: left, right or center.
 */
namespace SolnoLor.Common.Business.ViewModels.Kno.Base
{
	public enum ItemTextAligment
	{
		Left,
		Right,
		Center
	}
}
