using System.Collections.Generic;

namespace SolnoLor.Common.ViewModels.Entities
{
    partial class GibddDivisionInitializer
    {
        /// <summary>
        /// Maps numeric division codes to names; each code maps to one name.
        /// </summary>
        Dictionary<long, string> _dict;


    }
}
