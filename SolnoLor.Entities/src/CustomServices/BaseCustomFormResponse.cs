using System.Collections.Generic;
using System.Linq;

namespace SolnoLor.Entities.CustomServices
{
    /// <summary>
    /// A custom form answer as read by CustomFormContentConverter: the debt items, the request
    /// parameters (one set, or several keyed "requestParams_N") and the totals.
    /// </summary>
    public class BaseCustomFormResponse<TReturnType, TParamsType> where TReturnType : IParamDebt
    {
        public List<TReturnType> Items { get; set; } = new List<TReturnType>();

        public TParamsType RequestParams { get; set; }

        public Dictionary<string, TParamsType> KeyedRequestParams { get; set; }

        public bool Multipay { get; set; }

        public bool MultipayDefaultSelected { get; set; }

        public double Total { get; set; }

        public double? OriginalTotal { get; set; }

        public bool HasItems => Items != null && Items.Any();
    }
}
