/*
 * Shows the About screen as an MvvmCross fragment hosted in RootViewModel's content frame. It
 * inflates a bound layout, then writes the application version into a text view once the view
 * exists, and takes the page title from the view model. It also registers itself as a main menu
 * item in the Dashboard section.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;

using SolnoLor.Business.Droid.Extensions;
using Android.Support.V7.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Fragments;
using MvvmCross.Droid.Shared.Presenter;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Business.Droid.Views.Interface;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common;
using SolnoLor.Utilities.Helpers;

namespace SolnoLor.Business.Droid.Views
{
    /// <summary>
    /// The attribute places the fragment in content_frame under RootViewModel, pushes it on the
    /// back stack and lets the presenter cache it. Register fixes the Java class name that Android
    /// uses to find the class.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(AboutApplicationViewModel))]
    [Register("solnolor.business.droid.views.AboutApplicationView")]
    public class AboutApplicationView : BusyCapableMvxFragment<AboutApplicationViewModel>, IMainMenuItem, View.IOnClickListener
    {
        private String TAG = "AboutApplicationView";

        public AboutApplicationView()
        {
            RetainInstance = false;
            HasOptionsMenu = false;
        }

        public Section Section => Section.Dashboard;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            View returnView = this.BindingInflate(Resource.Layout.fragment_about_application, null);
            return returnView;
        }
        
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            var text = view.FindViewById<TextView>(Resource.Id.versionAppValue);
            // This runs after OnCreateView, so the inflated layout already holds versionAppValue.
            // The label is the fixed prefix followed by AppCondition.Version.
            text.Text = "Версия " + AppCondition.Version;
        }
        

        public void OnClick(View v)
        {
        }

        public override string GetPageTitle()
        {
            // Before the view model is set, or while it has no title, the title falls back to
            // three dots.
            if (ViewModel != null && ViewModel.PageTitle != null)
                return ViewModel.PageTitle.CapitalizeFirst();
            else return "...";
        }
    }
}
