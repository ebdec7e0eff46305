/*
 * Untyped POST whose URL is built once, in the constructor, from the cancel format and an
 * appointment GUID.
 */
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Orders
{
	public class CancelAppointmentRequest : PostRequestBase
    {
        private readonly string _url;

        public override string Url
        {
            get { return _url; }
        }

	    public CancelAppointmentRequest(string appointmentGuid)
	    {
            // The GUID is inserted into the format exactly as given, without escaping.
            _url = string.Format(RequestUrls.Orders.CancelAppointmentFormat, appointmentGuid);
	    }
    }
}
