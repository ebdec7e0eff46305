/*
 * Shows a service's details page. It binds the region line and the subservice list, and loads the
 * service icon from its URL. The icon is drawn once when the view is created and again after the
 * view model raises OnDataLoaded, because the passport may not have been loaded yet. The region
 * line is rebuilt on data load and whenever the region selection or region title changes. It shows
 * one of two resource strings, with part of the text coloured.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using CheeseBind;
using Com.Bumptech.Glide;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Extensions.StaticExtensions;
using SolnoLor.Client.Droid.Helpers;
using SolnoLor.Client.Droid.Views.Interface;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.Navigation;
using SolnoLor.Common.ViewModels;
using System;
using System.ComponentModel;

namespace SolnoLor.Client.Droid.Views
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(ServiceDetailsComplexViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.client.droid.views.ServiceDetailsComplexView")]
    public class ServiceDetailsComplexView : BusyCapableMvxFragment<ServiceDetailsComplexViewModel>
    {
        [BindView(Resource.Id.service_description)]
        private TextView _regionTitle;

        private BindableLinearLayout _subservicesListView;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base result is replaced by the bound layout on the next line. The base call
            // still runs before the layout is inflated.
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            view = this.BindingInflate(Resource.Layout.fragment_services_detail_complex, null);
            Cheeseknife.Bind(this, view);
            _subservicesListView = view.FindViewById<BindableLinearLayout>(Resource.Id.subservices_list);
            UpdateIcon(view);
            // Inside the handler the fragment's current View is used, not the local view. The
            // handler can run after the view has been destroyed, so null is checked first.
            ViewModel.OnDataLoaded += (sender, e) =>
            {
                UpdateRegionTitle();
                if (View != null)
                {
                    UpdateIcon(View);
                }
            };
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            return view;
        }

        private void UpdateIcon(View view)
        {
            // Nothing happens until the passport is loaded. An empty URL or the literal text
            // "null" is also skipped, so no request is made for either.
            if (ViewModel.Passport != null)
            {
                var imageViewId = view.FindViewById<ImageView>(Resource.Id.service_icon);
                if (!string.IsNullOrEmpty(ViewModel.Passport.IconUrl) && ViewModel.Passport.IconUrl != "null")
                {
                    try
                    {
                        Glide.With(this).Load(Android.Net.Uri.Parse(ViewModel.Passport.IconUrl)).Into(imageViewId);
                    }
                    catch (Exception ex)
                    {
                        // A Glide failure is only logged at debug level, so the icon view keeps
                        // whatever it already showed.
                        Android.Util.Log.Debug("ServiceDetailsComplexView", ex.StackTrace);
                    }
                }
            }
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these two properties affect the region text. Other property changes are
            // ignored.
            if (e.PropertyName.Equals(nameof(ViewModel.RegionNotSelected)) || e.PropertyName.Equals(nameof(ViewModel.RegionTitle)))
            {
                UpdateRegionTitle();
            }
        }

        public override string GetPageTitle()
        {
            var title = base.GetPageTitle();
            // A base title containing this mixed-case word is replaced as a whole by its
            // upper-case form.
            if (title.Contains("Жкх"))
            {
                title = "ЖКХ";
            }
            return title;
        }

        private void UpdateRegionTitle()
        {
            // With a region selected, the defined-region format gets the region title inserted.
            // Otherwise the fixed not-defined string is used.
            var regionDefinitionSpannableText = new SpannableString(!ViewModel.RegionNotSelected ? string.Format(StringResources.Dashboard_RegionDefined, ViewModel.RegionTitle) : StringResources.Dashboard_RegionNotDefined);
            var foregroundColor = new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.custom_black));
            if (!ViewModel.RegionNotSelected)
            {
                // Colours from character 7 to the end of the formatted text. This text must be
                // longer than 7 characters, or SetSpan throws.
                regionDefinitionSpannableText.SetSpan(new ForegroundColorSpan(foregroundColor), 7, regionDefinitionSpannableText.Length(), SpanTypes.ExclusiveInclusive);
            }
            else
            {
                // Colours the first 14 characters, so the not-defined string must be at least 14
                // characters long.
                regionDefinitionSpannableText.SetSpan(new ForegroundColorSpan(foregroundColor), 0, 14, SpanTypes.ExclusiveInclusive);
            }
            _regionTitle.TextFormatted = regionDefinitionSpannableText;
        }
    }
}
