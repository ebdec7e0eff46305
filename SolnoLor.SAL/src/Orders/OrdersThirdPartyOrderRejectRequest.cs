/*
 * Three untyped GET requests reject, accept or block a third-party request. Each builds its URL
 * once in its constructor by filling its own RequestUrls.Orders format with the same
 * tpRequestInfoId. The only difference between them is which format string is used.
 */
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Orders
{
	public class ThirdPartyOrderRejectRequest : GetRequestBase
    {

        private readonly string _url;

        public override string Url
        {
            get { return _url; }
        }

	    public ThirdPartyOrderRejectRequest(string tpRequestInfoId)
	    {
            // The id is inserted into the reject format exactly as given, without escaping.
            _url = string.Format(RequestUrls.Orders.ThirdPartyOrderRejectFormat, tpRequestInfoId);
        }
	}

    public class ThirdPartyOrderAcceptRequest : GetRequestBase
    {

        private readonly string _url;

        public override string Url
        {
            get { return _url; }
        }

        public ThirdPartyOrderAcceptRequest(string tpRequestInfoId)
        {
            // Same shape as the reject request, using the accept format.
            _url = string.Format(RequestUrls.Orders.ThirdPartyOrderAcceptFormat, tpRequestInfoId);
        }
    }

    public class ThirdPartyOrderBlockRequest : GetRequestBase
    {

        private readonly string _url;

        public override string Url
        {
            get { return _url; }
        }

        public ThirdPartyOrderBlockRequest(string tpRequestInfoId)
        {
            // Same shape again, using the block format.
            _url = string.Format(RequestUrls.Orders.ThirdPartyOrderBlockFormat, tpRequestInfoId);
        }
    }
}
