/*
 * The INN submit request: a fixed submit trigger, a form with content built from personal data,
 * and a form context that names a script.
 */
using Newtonsoft.Json;
using System;

namespace SolnoLor.Entities.CustomServices.Inn
{
	public class InnSubmitFormParams : BaseInnParams
	{
		[JsonProperty("form")]
		public Form Form { get; set; }
		[JsonProperty("submitComponent")]
		public string SubmitComponent { get; set; }
		[JsonProperty("submitEvent")]
		public string SubmitEvent { get; set; }
		[JsonProperty("submitEventNumber")]
		public string SubmitEventNumber { get; set; }

		/// <summary>
		/// No session attributes are added here, so SessionAttributes stays null, and is serialized
		/// as null, unless the caller sets it.
		/// </summary>
		public InnSubmitFormParams(string lastName, string firstName, string patronymic, DateTime birthDate, DateTime passportDate, string passportNumber):base()
		{
		  SubmitComponent = "findInn.FormStep1.Panel1.button";
		  SubmitEvent = "submit";
		  SubmitEventNumber = "0";

		  Form = new Form();
		  Form.Mnemonic = "b989983b-ca17-4963-b71a-f3254a678dce";
		  // The property named Context is given a new instance of the nested BaseInnParams.Context
		  // type.
		  Context = new Context();
		  Form.Content = new Content(lastName, firstName, patronymic, birthDate, passportDate, passportNumber);
		  // This works only because Context creates its FormContext in an initializer.
		  Context.FormContext.Groovy.Script = "groovy.zendatraFetchINN";
		}

		[JsonProperty("context")]
		public Context Context { get; set; }
	}
}
