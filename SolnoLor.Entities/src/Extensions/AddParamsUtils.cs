using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using SolnoLor.Entities.CustomServices;

namespace SolnoLor.Entities.Extensions
{
    /// <summary>
    /// Builds payment parameters and a fine from a mailbox thread's extra parameters. A null
    /// dictionary counts as empty.
    /// </summary>
    public class AddParamsUtils
    {
        private readonly Dictionary<string, string> _addParams;

        public AddParamsUtils(Dictionary<string, string> addParams)
        {
            _addParams = addParams ?? new Dictionary<string, string>();
        }

        /// <summary>
        /// The parameters with a value, as a new dictionary.
        /// </summary>
        public Dictionary<string, string> CreatePaymentParams()
        {
            var result = new Dictionary<string, string>();
            foreach (var kv in _addParams)
            {
                if (kv.Value.HasValue())
                {
                    result[kv.Key] = kv.Value;
                }
            }
            return result;
        }

        /// <summary>
        /// A fine whose fields are read from the parameters named like its JSON properties.
        /// </summary>
        public GibddFine CreateFine()
        {
            return JObject.FromObject(CreatePaymentParams()).ToObject<GibddFine>();
        }
    }
}
