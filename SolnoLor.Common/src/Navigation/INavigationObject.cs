/*
 * Declares asynchronous navigation to an item of type T, with optional string parameters.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SolnoLor.Common.Navigation
{
    public interface INavigationObject<T>
    {
        Task Navigate(T item, Dictionary<string, string> additionalParams = null);
    }
}
