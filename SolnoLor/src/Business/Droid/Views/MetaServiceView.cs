/*
 * Fragment that shows a service list screen for MetaServiceViewModel and loads the service icon
 * from the view model's Icon address with Glide. The icon is loaded once when the view is created.
 * It is loaded again each time the view model raises OnDataLoaded, provided the view still exists
 * and Icon is neither empty nor the literal text null.
 */
using Acr.UserDialogs;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CheeseBind;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Request.Target;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Services;
using SolnoLor.ContentProviders;
using SwipeOutView;
using System;
using Android.Net;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Support.V7.RecyclerView;
using SolnoLor.Business.Droid.Converters;

namespace SolnoLor.Business.Droid.Views
{
    [MvvmCross.Droid.Shared.Attributes.MvxFragmentAttribute(
        typeof (RootViewModel),
        Resource.Id.content_frame,
        false,
        ViewModelType = typeof (MetaServiceViewModel),
        AddToBackStack =true,
        IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.MetaServiceView")]
    public class MetaServiceView : BusyCapableMvxFragment<MetaServiceViewModel> {
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            view = this.BindingInflate(Resource.Layout.service_list_view, null);
            UpdateIcon(view);
            // Subscribing after the first UpdateIcon lets a later data load set the icon once Icon
            // has been filled in.
            ViewModel.OnDataLoaded += OnDataLoaded;
            return view;
        }

        private void UpdateIcon(View view) {
            // The literal string null is treated like a missing value, as is an empty string.
            if (!string.IsNullOrEmpty(ViewModel.Icon) && ViewModel.Icon != "null") {
                var img = view.FindViewById<ImageView>(Resource.Id.service_img);
                // Parse or load failures are only logged at debug level, and the image view is
                // left as it was.
                try {
                    Glide.With(this).Load(Android.Net.Uri.Parse(ViewModel.Icon)).Into(img);
                } catch (Exception e) {
                    Android.Util.Log.Debug("MetaServiceView", e.StackTrace);
                }
            }
        }

        public MetaServiceView() {
        }

        private void OnDataLoaded(object sender, EventArgs e) {
            // View is null when the event arrives after the view was destroyed; the Icon checks
            // repeat those in UpdateIcon.
            if (View != null && !string.IsNullOrEmpty(ViewModel.Icon) && ViewModel.Icon != "null") {
                UpdateIcon(View);
            }
        }
    }
}
