/*
 * Holds the INN lookup form step fields under their dotted component paths; each null field is
 * left out of the JSON. The constructor fills every input field from the person's data, and
 * InnResult is left null so that a response can carry it.
 */
using Newtonsoft.Json;
using System;

namespace SolnoLor.Entities.CustomServices.Inn
{
	public class Content
	{
		[JsonProperty("findInn.FormStep1.Panel1.userName", NullValueHandling = NullValueHandling.Ignore)]
		public FormField Fio { get; set; }
		[JsonProperty("findInn.FormStep1.Panel1.birthDate", NullValueHandling = NullValueHandling.Ignore)]
		public FormField BirthDate { get; set; }
		[JsonProperty("findInn.FormStep1.Panel1.docDate", NullValueHandling = NullValueHandling.Ignore)]
		public FormField DocDate { get; set; }
		[JsonProperty("findInn.FormStep1.Panel1.docNumber", NullValueHandling = NullValueHandling.Ignore)]
		public FormField DocNumber { get; set; }
		[JsonProperty("findInn.FormStep1.Panel1.emailSend", NullValueHandling = NullValueHandling.Ignore)]
		public BoolFormField EmailSend { get; set; }
		[JsonProperty("findInn.FormStep1.Panel1.phoneSend", NullValueHandling = NullValueHandling.Ignore)]
		public BoolFormField PhoneSend { get; set; }
		[JsonProperty("findInn.FormStep1.Panel1.formatedResponse", NullValueHandling = NullValueHandling.Ignore)]
		public BoolFormField FormatedResponse { get; set; }
		[JsonProperty("findInn.FormStep1.Panel1.requested", NullValueHandling = NullValueHandling.Ignore)]
		public BoolFormField Requested { get; set; }
		[JsonProperty("findInn.FormStep1.Panel1.useFailoverCache", NullValueHandling = NullValueHandling.Ignore)]
		public BoolFormField UseFailoverCache { get; set; }
		[JsonProperty("inn", NullValueHandling = NullValueHandling.Ignore)]
		public InnResult InnResult { get; set; }

		public Content(string lastName, string firstName, string patronymic, DateTime birthDate, DateTime passportDate, string passportNumber)
		{
			// All five flags are sent as false by default.
			EmailSend = new BoolFormField(false);
			PhoneSend = new BoolFormField(false);
			FormatedResponse = new BoolFormField(false);
			Requested = new BoolFormField(false);
			UseFailoverCache = new BoolFormField(false);
			// Joined with single spaces in last, first, patronymic order, so "L", "F", "P" give "L
			// F P"; a null part leaves an empty slot, so "L F " is produced.
			Fio = new FormField(string.Format("{0} {1} {2}", lastName, firstName, patronymic));
			// The dots in the format are literal, so 5 March 2001 becomes "05.03.2001".
			BirthDate = new FormField(birthDate.ToString("dd.MM.yyyy"));
			DocDate = new FormField(passportDate.ToString("dd.MM.yyyy"));
			DocNumber = new FormField(passportNumber);
		}
	}
}
