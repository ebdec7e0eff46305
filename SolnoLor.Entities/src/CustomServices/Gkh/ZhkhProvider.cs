/*
 * A plain code and name pair with no JSON attributes, so properties map by their own names.
 */
namespace SolnoLor.Entities.CustomServices.Gkh
{
	public class ZhkhProvider
	{
		public string Code { get; set; }

		public string Name { get; set; }
	}
}
