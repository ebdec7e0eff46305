/*
 * Two abstract bases fix derived requests to HTTP DELETE with an empty Resource, one without a
 * result type and one with a TReturnType result.
 */
namespace SolnoLor.SAL.Requests.Base
{
    using Utilities;
    using System.Net.Http;
    using System;

    public abstract class DeleteRequestBase : RequestBase
    {
        public override HttpMethod Method
        {
            get { return HttpMethod.Delete; }
        }

        /// <summary>
        /// Resource is not sealed, so a derived class may override it again to supply a non-empty
        /// value.
        /// </summary>
        public override String Resource
        {
            get { return String.Empty; }
        }
    }

    public abstract class DeleteRequestBase<TReturnType> : RequestBase<TReturnType>
    {
        public override HttpMethod Method
        {
            get { return HttpMethod.Delete; }
        }

        public override String Resource
        {
            get { return String.Empty; }
        }
    }
}
