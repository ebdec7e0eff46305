/*
 * GET request that downloads a file as raw bytes and caches it for ten days under the GepsGetFile
 * mnemonic.
 */
using RestSharp.Portable;
using RestSharp.Portable.Deserializers;
using SolnoLor.Entities.Cache;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.SAL.Serializer;
using SolnoLor.Utilities;
using System;

namespace SolnoLor.SAL.Requests.Geps
{
	public class GepsGetFileRequest : GetRequestBase<byte[]>
	{

		public GepsGetFileRequest ()
		{
			// The XML handler is removed and a BytesDeserializer takes the wildcard content type,
			// so the body comes back as bytes instead of being parsed.
			this.Client.RemoveHandler("application/xml");
			this.Client.AddHandler("*", new BytesDeserializer());
		}

		protected override bool IsCacheEnabled => true;

		/// <summary>
		/// Ten days, zero hours, minutes, seconds and milliseconds.
		/// </summary>
		protected override TimeSpan? TimeToLive => new TimeSpan(10, 0, 0, 0, 0);

		protected override CacheMnemonic Mnemonic => CacheMnemonic.GepsGetFile;

		public override string Url => RequestUrls.Geps.GetGepsFile;

		public override string Resource => RequestUrls.Geps.GetGepsFileResource;
	}
}
