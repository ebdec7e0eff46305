/*
 * Presentation hint that carries the view model types a back navigation involves.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;

namespace SolnoLor.Common.Hints
{
    public class BackNavigationHint : MvxPresentationHint
    {
        public List<Type> ViewModelTypes { get; set; }
    }
}
