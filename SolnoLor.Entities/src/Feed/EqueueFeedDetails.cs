/*
 * Holds queue-event data read from JSON (attributes, histories and the event itself) and exposes
 * named attributes as computed properties. Each Equeue* getter scans EventAttributes for the first
 * entry whose Name exactly matches a fixed key and returns null when none is found, so values
 * reflect the list at the moment of access.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace SolnoLor.Entities.Feed
{
	public class EqueueFeedDetails
	{
		private const string NameServiceAttributeKey = "nameService";
		private const string NameStateStructureAttributeKey = "namestatestructure";
		private const string NameStateOrganizationAttributeKey = "nameStateOrganization";
		private const string AddressAttributeKey = "address";
		private const string DescriptionAttributeKey = "description";

        private const string ActionNameAttributeKey = "nameAction";
        private const string TargetIdKey = "targetId";
        private const string EserviceIdKey = "eserviceId";

        [JsonProperty("eventAttributes")]
		public List<EqueueEventAttribute> EventAttributes { get; set; }

		[JsonProperty("histories")]
		public List<EqueueHistory> Histories { get; set; }

		[JsonProperty("event")]
		public EqueueEvent Event { get; set; }

		public string EqueueServiceName => GetEqueueAttribute<string>(NameServiceAttributeKey);
		public string EqueueStateStructureName => GetEqueueAttribute<string>(NameStateStructureAttributeKey);
		public string EqueueStateSubStructureName => GetEqueueAttribute<string>(NameStateOrganizationAttributeKey);
		public string EqueueAddress => GetEqueueAttribute<string>(AddressAttributeKey);
		public string EqueueDescription => GetEqueueAttribute<string>(DescriptionAttributeKey);

		/// <summary>
		/// Returns an empty string when Event is null; otherwise Event.EqueueDateFormatted is
		/// passed through unchanged.
		/// </summary>
		public string EventDateFormatted
		{
			get
			{
				if (Event == null)
				{
					return string.Empty;
				}

				return Event.EqueueDateFormatted;
			}
		}

		public string EqueueActionName => GetEqueueAttribute<string>(ActionNameAttributeKey);
		public string EqueueEserviceId => GetEqueueAttribute<string>(EserviceIdKey);
		public string EqueueTargetId => GetEqueueAttribute<string>(TargetIdKey);

		public EqueueHistory FirstHistoty
		{
			get
			{
				if (Histories != null && Histories.Any())
				{
					return Histories.First();
				}

				return null;
			}
		}

		/// <summary>
		/// Copies Histories before dropping index 0, so the stored list stays intact; fewer than
		/// two entries give an empty list.
		/// </summary>
		public List<EqueueHistory> HistoriesExceptFirst
		{
			get
			{
				if (Histories == null || Histories.Count <= 1)
				{
					return new List<EqueueHistory>();
				}

				var list = Histories.ToList();
				list.RemoveAt(0);

				return list;
			}
		}

		/// <summary>
		/// The first match wins when several attributes share a name; a missing list or name yields
		/// default(T).
		/// </summary>
		private T GetEqueueAttribute<T>(string key)
		{
			if (EventAttributes != null)
			{
				var attr = EventAttributes.FirstOrDefault(x => x.Name == key);

				if (attr != null)
				{
					return (T) attr.Value;
				}
			}

			return default(T);
		}
	}
}
