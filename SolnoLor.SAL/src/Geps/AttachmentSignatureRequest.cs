/*
 * GET request for a file's signature. It shares the Geps file URL with the file download but uses
 * the signature resource.
 */
using SolnoLor.Entities.Geps;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Geps
{
	public class AttachmentSignatureRequest : GetRequestBase<AttachmentSignatureResponse>
	{
		public override string Url => RequestUrls.Geps.GetGepsFile;

		public override string Resource => RequestUrls.Geps.GetGepsFileSignatureResource;
	}
}
