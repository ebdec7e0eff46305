/*
 * Base form item with the JSON-mapped properties shared by every field, an events list whose
 * setter links each event back to this item, and a virtual DeepCopy that subclasses extend.
 * DeepCopy starts from a memberwise clone and then replaces the validator and handler lists with
 * new ones.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SolnoLor.Entities.JsonConverters;
using System;
using System.ComponentModel;
using System.Linq;


namespace SolnoLor.Entities.Forms
{
	public class BaseItem
	{
		private List<EntityEvent> _events = new List<EntityEvent>();

		public BaseItem()
		{
			IsVisible = true;
			Description = String.Empty;
		}

		[JsonProperty("label")]
		public string Label { get; set; }

		[JsonProperty("hint")]
		public string Hint { get; set; }

		[JsonProperty("name")]
		public string Name { get; set; }

		[JsonProperty("fullPath")]
		public string FullPath { get; set; }

		[JsonProperty("description")]
		public string Description { get; set; }

		/// <summary>
		/// Matches the constructor default, so a serializer set to ignore or populate defaults
		/// treats true as the default.
		/// </summary>
		[JsonProperty("visible")]
		[DefaultValue(true)]
		public bool IsVisible { get; set; }

		[JsonProperty("forceXml")]
		public bool IsPermanentContent { get; set; }

		[JsonProperty("immutable")]
		public bool IsSilentContent { get; set; }

		[JsonProperty("required")]
		public bool Required { get; set; }

		[JsonProperty("validators")]
		public List<ValidatorReference> ValidatorReferences { get; set; }

		[JsonProperty("handlers")]
		public List<Handler> Handlers { get; set; }

		[JsonProperty("submitEvents")]
		[JsonConverter(typeof(JsonEntityEventsConverter))]
		public List<EntityEvent> Events
		{
			get { return _events; }
			// Assigning a list sets each event's Container to this item before storing the list;
			// value must not be null, since the loop enumerates it.
			set {
				foreach (var e in value)
				{
					e.Container = this;
				}
				_events = value;
			}
		}

		public virtual BaseItem DeepCopy()
		{
			var copy = (MemberwiseClone() as BaseItem);
			if (copy != null)
			{
				if (ValidatorReferences != null)
					copy.ValidatorReferences = ValidatorReferences.Select(x => new ValidatorReference { Mnemonic = x.Mnemonic }).ToList();
				if (Handlers != null)
					copy.Handlers = Handlers.Select(x => x.DeepCopy()).ToList();
			}
			else
			{
				copy = new BaseItem();
			}
			return copy;
		}
	}
}
