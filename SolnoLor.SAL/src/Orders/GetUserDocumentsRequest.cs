/*
 * Cached GET of the user's documents into UserDocumentsResponse.
 */
using System;
using SolnoLor.Utilities;
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.Orders;
using SolnoLor.SAL.Requests.Base;

namespace SolnoLor.SAL.Requests.Orders
{
	public class GetUserDocumentsRequest : GetRequestBase<UserDocumentsResponse>
	{
		public override string Url
		{
			get { return RequestUrls.Orders.UserDocuments; }
		}

		protected override CacheMnemonic Mnemonic
		{
			// The UserDocuments mnemonic, which OrdersDeleteRequest also returns.
			get { return CacheMnemonic.UserDocuments; }
		}

		protected override TimeSpan? TimeToLive
		{
			// Five minutes, short next to the day-long informer cache.
			get { return TimeSpan.FromMinutes(5); }
		}

		protected override bool IsCacheEnabled
		{
			get { return true; }
		}
	}
}
