/*
 * Shows a service-details screen whose layout is inflated and bound to
 * ServiceDetailsComplexViewModel, with a Glide-loaded icon and a coloured region line.
 * OnCreateView inflates and binds the layout, sets the icon once, and then subscribes to the view
 * model. Each OnDataLoaded refreshes both the region line and the icon. A change to
 * RegionNotSelected or RegionTitle refreshes only the region line. GetPageTitle adjusts the title
 * that the base class produces.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Renderscripts;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Text;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Test;
using Android.Util;
using Android.Views;
using Android.Widget;
using CheeseBind;
using Com.Bumptech.Glide;
using Java.Lang;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using Object = Java.Lang.Object;

namespace SolnoLor.Business.Droid.Views
{
    /// <summary>
    /// The base view is discarded; BrunchFragment is inflated and bound instead.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(ServiceDetailsComplexViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.ServiceDetailsComplexView")]
    public class ServiceDetailsComplexView : BusyCapableMvxFragment<ServiceDetailsComplexViewModel>
    {
        private BindableLinearLayout _subservicesListView;

        /// <summary>
        /// Cheeseknife.Bind fills this field in OnCreateView. UpdateRegionTitle writes to it, so it
        /// must be bound before either view-model handler runs.
        /// </summary>
        [BindView(Resource.Id.dashboard_region_title)]
        private TextView _regionTitle;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            // BindingInflate connects the layout's MvvmCross bindings to this fragment's binding
            // context.
            view = this.BindingInflate(Resource.Layout.BrunchFragment, null);
            // Must come after inflation, because Cheeseknife resolves BindView ids within this
            // view; until then _regionTitle is null.
            Cheeseknife.Bind(this, view);

            _subservicesListView = view.FindViewById<BindableLinearLayout>(Resource.Id.complex_search_results_list_view);

            // Covers a Passport that has already loaded; if it hasn't, the OnDataLoaded handler
            // sets the icon later.
            UpdateIcon(view);

            // Handlers are added on each OnCreateView, so a recreated cached fragment accumulates
            // subscriptions.
            ViewModel.OnDataLoaded += (sender, e) =>
            {
                UpdateRegionTitle();

                // Uses the live View, which is null after the view is destroyed while loading
                // continues.
                if (View != null)
                {
                    UpdateIcon(View);
                }
            };

            // The handler ignores every property except RegionNotSelected and RegionTitle.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;

            return view;
        }

        /// <summary>
        /// Does nothing when Passport is null or its IconUrl is empty, so the image view keeps
        /// whatever image it already had.
        /// </summary>
        private void UpdateIcon(View view)
        {
            if (ViewModel.Passport != null)
            {
                var complexImageView = view.FindViewById<ImageView>(Resource.Id.complex_icon_view);
                // The literal string "null" can come from the server and is treated as no icon.
                if (!string.IsNullOrEmpty(ViewModel.Passport.IconUrl)
                    && ViewModel.Passport.IconUrl != "null")
                {
                    try
                    {
                        // Glide.With(this) ties the image request to this fragment's lifecycle.
                        Com.Bumptech.Glide.Glide.With(this).Load(Android.Net.Uri.Parse(ViewModel.Passport.IconUrl))
                                                           .Into(complexImageView);
                    }
                    catch (System.Exception ex)
                    {
                        // A failed load is only logged at debug level, and the image view is left
                        // unchanged.
                        Android.Util.Log.Debug("ServiceDetailsComplexView", ex.StackTrace);
                    }
                }
            }
        }

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Names are compared as literal strings, so they must match the view model's property
            // names exactly.
            if (e.PropertyName.Equals("RegionNotSelected") || e.PropertyName.Equals("RegionTitle"))
            {
                UpdateRegionTitle();
            }
        }

        public override string GetPageTitle()
        {
            // Contains is an ordinal, case-sensitive match, so only that exact casing triggers the
            // replacement.
            var title = base.GetPageTitle();

            // Any title containing this word is replaced by the fixed abbreviation.
            if (title.Contains("Жкх"))
            {
                title = "ЖКХ";
            }

            return title;
        }

        private void UpdateRegionTitle()
        {
            // A selected region formats Dashboard_RegionDefined with RegionTitle; an unselected
            // one uses the fixed Dashboard_RegionNotDefined text.
            ISpannable RegionSpan = new SpannableString(!ViewModel.RegionNotSelected
                                                        ? string.Format(StringResources.Dashboard_RegionDefined, ViewModel.RegionTitle)
                                                        : StringResources.Dashboard_RegionNotDefined
                                                        );

            // The accent colour is resolved from the application context on every call.
            var colorAccent = new Color(Android.Support.V4.Content.ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.color_main));

            // For example, a formatted string 20 characters long gets the colour span from 7 to
            // 20.
            if (!ViewModel.RegionNotSelected)
            {
                // Colours from index 7 to the end, assuming the region prefix in the format string
                // is 7 characters long; colouring in the other branch covers the first 14
                // characters. Shorter strings make SetSpan throw.
                RegionSpan.SetSpan(new ForegroundColorSpan(colorAccent), 7,
                                                          RegionSpan.Length(),
                                                          SpanTypes.InclusiveInclusive);
            }
            else
            {
                RegionSpan.SetSpan(new ForegroundColorSpan(colorAccent), 0,
                                                          14,
                                                          SpanTypes.InclusiveInclusive);
            }

            // TextFormatted keeps the spans, so the coloured part shows in the TextView.
            _regionTitle.TextFormatted = RegionSpan;
        }
    }
}
