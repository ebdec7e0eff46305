/*
 * Describes a navigation target: the view model type, its string parameters and a fallback URL.
 */
using System;
using System.Collections.Generic;

namespace SolnoLor.Common.Navigation
{
    public interface IViewModelNavigation
    {
        Type ViewModelType { get; }

        Dictionary<string, string> NavigationParams { get; }

        string FallbackUrl { get; }
    }
}
