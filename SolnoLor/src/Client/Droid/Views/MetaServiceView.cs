/*
 * Shows a service screen bound to its view model and loads the service icon from the address in
 * ViewModel.Icon. The icon is loaded once when the view is created. It is loaded again each time
 * the view model raises OnDataLoaded, as long as the fragment still has a view.
 */
using System;
using Acr.UserDialogs;
using Android.Net;
using Android.OS;
using Android.Support.V7.AppCompat;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Converters;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Services;

namespace SolnoLor.Client.Droid.Views
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame,
                 false, ViewModelType = typeof(MetaServiceViewModel),
           AddToBackStack = true, IsCacheableFragment = true)]
    public class MetaServiceView : BusyCapableMvxFragment<MetaServiceViewModel>
    {
        private const string TAG = "MetaServiceView";

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            view = this.BindingInflate(Resource.Layout.meta_services_all, null);

            UpdateIcon(view);

            // Later data loads refresh the icon through OnDataLoaded.
            ViewModel.OnDataLoaded += OnDataLoaded;

            return view;
        }

        private void UpdateIcon(View view)
        {
            // An empty value and the literal string "null" both count as no icon, so no load is
            // attempted.
            if (!string.IsNullOrEmpty(ViewModel.Icon) && ViewModel.Icon != "null")
            {
                var imageView = view.FindViewById<ImageView>(Resource.Id.imageView_icon);
                // Errors from parsing or loading are caught and only their stack trace is logged,
                // leaving the image view unchanged.
                try
                {
                    Glide.With(this).Load(global::Android.Net.Uri.Parse(ViewModel.Icon)).Into(imageView);
                }
                catch (Exception ex)
                {
                    Log.Debug(TAG, ex.StackTrace);
                }
            }
        }

        private void OnDataLoaded(object sender, EventArgs e)
        {
            // View is null once the fragment's view has been destroyed, so events that arrive
            // after that are ignored.
            if (View != null)
            {
                if (!string.IsNullOrEmpty(ViewModel.Icon) && ViewModel.Icon != "null")
                {
                    UpdateIcon(View);
                }
            }
        }
    }
}
