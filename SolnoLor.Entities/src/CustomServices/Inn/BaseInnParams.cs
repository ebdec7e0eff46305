/*
 * Provides the session attribute list that every INN request carries, plus a nested form-context
 * wrapper for submits. Derived parameter types fill the list through SetAttributeSafe in their
 * constructors.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace SolnoLor.Entities.CustomServices.Inn
{
	public class BaseInnParams
	{
		/// <summary>
		/// Form context of a submit, as in BaseCustomForm.Context.
		/// </summary>
		public class Context
		{
			/// <summary>
			/// Initialized here, so callers can reach members of FormContext right after
			/// constructing a Context.
			/// </summary>
			[JsonProperty("formContext")]
			public FormContext FormContext { get; set; } = new FormContext();
		}

		[JsonProperty("sessionAttributes")]
		public IList<SessionAttribute> SessionAttributes { get; set; }

		/// <summary>
		/// Creates the list on first use, then sets a value by name: the first attribute with an
		/// exactly equal name gets the new value, otherwise one is appended. A null value is stored
		/// as is.
		/// </summary>
		protected void SetAttributeSafe(string name, string value = null)
		{
		  if (SessionAttributes == null)
			SessionAttributes = new List<SessionAttribute>();

		  var target = SessionAttributes.FirstOrDefault(x => x.Name == name);
		  if (target != null)
		  {
			target.Value = value;
		  }
		  else
		  {
			SessionAttributes.Add(new SessionAttribute
			{
			  Name = name,
			  Value = value
			});
		  }
		}
	}

	public class SessionAttribute
	{
		[JsonProperty("name")]
		public string Name { get; set; }
		[JsonProperty("value")]
		public string Value { get; set; }
	}
}
