using RestSharp.Portable;
using SolnoLor.Entities.Payment;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Payment
{
    /// <summary>
    /// Sends a POST that parses a QR code and reads a QrResponse back. The body is sent as plain
    /// text.
    /// </summary>
    public class QRcodeParsingRequest : PostRequestBase<QrResponse>
    {
        protected override void PrepareRequest(params Parameter[] parameters)
        {
            // The serializer is set before the base preparation runs, so the request already has
            // it when the parameters are applied.
            Request.Serializer = new PlainSerializer();
            base.PrepareRequest(parameters);
        }

        public override string Url => RequestUrls.Payment.QrParse;
    }
}
