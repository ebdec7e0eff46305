/*
 * Contract a host uses to drive its fragments: back-press handling that returns true when handled,
 * title setup, flags for replacement, toolbar visibility and skipping saved state, the initial
 * view-model request, and hooks before and during a FragmentTransaction.
 */
using Android.Support.V4.App;
using MvvmCross.Core.ViewModels;

namespace SolnoLor.Client.Droid.Views.Base
{
    public interface IBaseFragment
    {
        /// <summary>
        /// Обработка нажатия кнопки назад
        /// </summary>
        /// <returns>true - обработка нажатия выполнена</returns>
        bool OnBackPressed();

        void PrepareTitle();

        bool ReplaceFragment { get; }

        bool ToolbarVisible { get; }

        bool DisableActivitySaveInstanceState { get; }

        MvxViewModelRequest GetInitialRequest();

        void SetTransitionAnimation(FragmentTransaction ft);

        void PrepareFragmentBeforeTransition();
    }
}
