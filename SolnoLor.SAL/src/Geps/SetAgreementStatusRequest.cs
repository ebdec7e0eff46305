/*
 * Untyped POST to the set-agreement-status URL, with every other setting left to PostRequestBase.
 */
using System.Net.Http;
using RestSharp.Portable;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.SAL.Security;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Geps
{
    public class SetAgreementStatusRequest : PostRequestBase
    {
        public override string Url => RequestUrls.Geps.SetAgreementStatus;
    }
}
