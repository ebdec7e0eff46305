/*
 * Gives this partial class private state: a lookup from long keys to string values.
 */
using System.Collections.Generic;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Common.ViewModels.Entities;
using MvvmCross.Platform;
using SolnoLor.Common.ViewModels.Informers;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Entities.Informers;
using SolnoLor.SAL.Security;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;

namespace SolnoLor.Common.ViewModels.Entities
{
    partial class GibddDivisionInitializer
    {
        /// <summary>
        /// Null until assigned; keys are unique, so Add with an existing key throws, while
        /// assigning through the indexer overwrites its value.
        /// </summary>
        Dictionary<long, string> _dict;


    }
}
