/*
 * Form button item with no members beyond the base item's properties.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SolnoLor.Entities.JsonConverters;


namespace SolnoLor.Entities.Forms
{
		public class ButtonField : BaseItem
		{
			
		}
}
