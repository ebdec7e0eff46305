/*
 * Form item holding child items and rule strings; its deep copy gives the clone its own child
 * items and rule list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SolnoLor.Entities.JsonConverters;
using System.Linq;

namespace SolnoLor.Entities.Forms
{
	public class BaseContainerItem : BaseItem
	{
		[JsonProperty("items")]
		[JsonConverter(typeof(FormItemConverter))]
		public List<BaseItem> Items { get; set; }

		[JsonProperty("rules")]
		public List<string> Rules { get; set; }

		public override BaseItem DeepCopy()
		{
			var copy = base.DeepCopy();
			if (copy is BaseContainerItem)
			{
				var copyBaseContainer = copy as BaseContainerItem;

				if (Items != null)
					copyBaseContainer.Items = Items.Select(x => x.DeepCopy()).ToList();

				if (Rules != null)
					copyBaseContainer.Rules = new List<string>(Rules);
			}
			return copy;
		}
	}
}
