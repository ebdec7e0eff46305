/*
 * The tax bill form step fields under their "Zendatra.FormStep1.Panel1" paths. Each null field is
 * omitted from the JSON. The four flag fields come from backing fields that start as
 * FormField(false), so a new instance sends them as false, while name, INN, email and phone start
 * null and are omitted until set.
 */
using Newtonsoft.Json;

namespace SolnoLor.Entities.CustomServices
{
	public class TaxDebtFormContent
	{
		[JsonProperty("Zendatra.FormStep1.Panel1.userName", NullValueHandling = NullValueHandling.Ignore)]
		public FormField UserName { get; set; }
		[JsonProperty("Zendatra.FormStep1.Panel1.userInn", NullValueHandling = NullValueHandling.Ignore)]
		public FormField UserInn { get; set; }
		/// <summary>
		/// Setting this to null removes the flag from the output, because null values are ignored.
		/// </summary>
		[JsonProperty("Zendatra.FormStep1.Panel1.emailSend", NullValueHandling = NullValueHandling.Ignore)]
		public FormField EmailSend { get { return _emailSend; } set { _emailSend = value; } }
		[JsonProperty("Zendatra.FormStep1.Panel1.phoneSend", NullValueHandling = NullValueHandling.Ignore)]
		public FormField PhoneSend { get { return _phoneSend; } set { _phoneSend = value; } }
		[JsonProperty("Zendatra.FormStep1.Panel1.email", NullValueHandling = NullValueHandling.Ignore)]
		public FormField Email { get; set; }
		[JsonProperty("Zendatra.FormStep1.Panel1.phone", NullValueHandling = NullValueHandling.Ignore)]
		public FormField Phone { get; set; }
		[JsonProperty("Zendatra.FormStep1.Panel1.formatedResponse", NullValueHandling = NullValueHandling.Ignore)]
		public FormField FormatedResponse { get { return _formatedResponse; } set { _formatedResponse = value; } }
		[JsonProperty("Zendatra.FormStep1.Panel1.requested", NullValueHandling = NullValueHandling.Ignore)]
		public FormField Requested { get { return _requested; } set { _requested = value; } }

		/// <summary>
		/// Field initializers run before any constructor, so the flags hold their defaults on any
		/// path of construction.
		/// </summary>
		private FormField _emailSend = new FormField(false);
		private FormField _formatedResponse = new FormField(false);
		private FormField _phoneSend = new FormField(false);
		private FormField _requested = new FormField(false);
	}
}
