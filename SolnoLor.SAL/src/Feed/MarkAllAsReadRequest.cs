/*
 * Untyped POST to the feeds mark-as-read URL that explicitly sets authorization as required.
 */
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Feed
{
	public class MarkAllAsReadRequest : PostRequestBase
	{
		public override string Url => RequestUrls.Feed.FeedsMarkAsRead;
		protected override bool IsAuthorizationRequired => true;
	}
}
