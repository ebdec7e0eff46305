/*
 * DELETE request for one thread, carrying the GepsGetByCategory mnemonic that the
 * message-by-category request caches under.
 */
using System.Net.Http;
using SolnoLor.Entities.Cache;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Geps
{
	public class GepsDeleteThreadRequest : RequestBase
	{
		public override HttpMethod Method => HttpMethod.Delete;

		public override string Url => RequestUrls.Geps.DeleteThread;

		/// <summary>
		/// {threadId} is a RestSharp placeholder that a URL-segment parameter named threadId fills
		/// in.
		/// </summary>
		public override string Resource => "{threadId}";

		protected override CacheMnemonic Mnemonic => CacheMnemonic.GepsGetByCategory;
	}
}
