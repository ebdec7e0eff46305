using Newtonsoft.Json;
using SolnoLor.Utilities;

namespace SolnoLor.Entities.CustomServices
{
	/// <summary>
	/// Submit request for the tax debt form, filled with the values the service expects for this
	/// form.
	/// </summary>
	public class TaxDebtCustomForm : BaseCustomForm
	{
		public TaxDebtCustomForm()
		{
		  // The submit component path has to match the button key under the same
		  // Zendatra.FormStep1.Panel1 prefix as the content fields.
		  SubmitComponent = "Zendatra.FormStep1.Panel1.button";
		  SubmitEvent = "submit";
		  UserSelectedRegion = CommonConsts.DefaultRegion;
		  SubmitEventNumber = "0";

		  // Form and Context are created here so callers can fill in fields without null checks.
		  Form = new TaxDebtFormForm();
		  Form.Mnemonic = "3c800353-a7d7-4dbf-bb05-ceb4cfc86a74";
		  Form.Content = new TaxDebtFormContent();

		  Context = new Context();
		  // Selects the script that fetches the bill on the service side.
		  Context.FormContext.Groovy.Script = "groovy.zendatraFetchBill";
		}

		[JsonProperty("form")]
		public TaxDebtFormForm Form { get; set; }
		
		[JsonProperty("context")]
		public Context Context { get; set; }
	}
}
