/*
 * Fragment contract covering back-press handling, title setup, replace and toolbar flags, an
 * initial MvvmCross request and transaction animations.
 */
using Android.Support.V4.App;
using Android.Support.V7.App;
using MvvmCross.Core.ViewModels;

namespace SolnoLor.Business.Droid.Views.Base
{
    public interface IBaseFragment
    {
        bool OnBackPressed();
        void PrepareTitle();
        bool ReplaceFragment { get; }
        bool ToolbarVisible { get; }
        MvxViewModelRequest GetInitialRequest();
        void SetTransitionAnimation (FragmentTransaction ft);
    }
}
