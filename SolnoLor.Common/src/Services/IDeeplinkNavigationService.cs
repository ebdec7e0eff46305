/*
 * Declares deep-link handling: navigating by a link string, checking a link for an optional view
 * model type, and finding the DeeplinkPattern for a view model type.
 */
using System;
using System.Threading.Tasks;

namespace SolnoLor.Common.Services
{
    public interface IDeeplinkNavigationService
    {
        Task Navigate(string link, bool byShort = false, bool isFromApp = false);
        Task CheckLink(Type viewModelType = null, bool isFromApp = false);

        DeeplinkPattern GetPatternByViewModelType(Type vmType);
    }
}
