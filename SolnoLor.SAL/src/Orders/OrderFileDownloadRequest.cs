/*
 * GET that downloads an order file as raw bytes.
 */
using SolnoLor.SAL.Requests.Base;
using SolnoLor.SAL.Serializer;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Orders
{
    public class OrderFileDownloadRequest : GetRequestBase<byte[]>
    {
        private string _url;
        public OrderFileDownloadRequest(string link)
        {
            // Removing the XML handler keeps it from claiming the download reply.
            this.Client.RemoveHandler("application/xml");

            // E.g. link "abc" gives the orders base + "abc/download".
            _url = string.Format("{0}{1}/download", RequestUrls.Orders.ApiLkV1Orders, link);
            // Under "*" the bytes deserializer returns the body as byte[].
            this.Client.AddHandler("*", new BytesDeserializer());
        }

        public override string Url
        {
            get { return _url; }
        }
    }
}
