/*
 * Groups an item's events for one event type and links the group to its owner, which the BaseItem
 * Events setter fills in. IsFormEvents is true only when that owner is a Form, so it stays false
 * until the group is attached.
 */
using System;
using System.Collections.Generic;
using SolnoLor.Entities.Services.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SolnoLor.Entities.JsonConverters;

namespace SolnoLor.Entities.Forms
{
	public class EntityEvent
	{
		public EntityEvent (EventType type, IList<Event> events)
		{
			Events = events;
			Type = type;			
		}

		public BaseItem Container { get; set;}

		public EventType Type { get; set; }

		public bool IsFormEvents {
			get {
				return Container is Form;
			}
		}

		public IList<Event> Events { get; private set; }
	}

	public class Event
	{
		public int Index { get; set; }
	}

	public class Processor : Event
	{
		public string ProcessorType { get; set; }

		public ValueContent Request { get; set; }

		public ValueContent Response { get; set; }

		public ValueContent Context { get; set; }
	}

	public static class EventTypeExt
	{
		/// <summary>
		/// Matching is exact and case-sensitive; any other string, null included, falls back to
		/// Submit, so "Change" gives Submit while "change" gives Change.
		/// </summary>
		public static EventType ParseEventType(this string s)
		{
			switch (s)
			{
				case "submit":
					return EventType.Submit;
				case "init":
					return EventType.Init;
				case "change":
					return EventType.Change;
				case "final":
					return EventType.Final;
				default:
					return EventType.Submit;
			}
		}
	}
}
