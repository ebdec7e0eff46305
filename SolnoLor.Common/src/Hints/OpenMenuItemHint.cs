/*
 * Presentation hint asking to open a menu section with optional string parameters; its view model
 * type is computed on each read from the current Section through
 * RootViewModel.GetViewModelTypeBySection.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Messages;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Common;

namespace SolnoLor.Common.Hints
{
    public class OpenMenuItemHint : MvxPresentationHint
    {
        public OpenMenuItemHint()
        {
        }

        public OpenMenuItemHint(Section section)
        {
            Section = section;
        }

        public Section Section { get; set; }

        public Type ViewModelType => RootViewModel.GetViewModelTypeBySection(Section);

        public Dictionary<string, string> Params { get; set; }
    }
}
