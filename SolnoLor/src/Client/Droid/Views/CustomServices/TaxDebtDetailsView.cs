/*
 * Shows one tax debt as a cacheable MvvmCross fragment in the root content frame, kept on the back
 * stack, with its fields bound through the tax_debt layout. Beyond the bindings, the code manages
 * an info banner. After the views are bound, it fills the banner if IsBannerVisible is set. A
 * handler subscribed to the ViewModel refills the banner whenever IsBannerVisible is reported as
 * changed.
 */
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V7.View.Menu;
using Android.Support.V7.Widget;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using CheeseBind;
using Com.Bumptech.Glide;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Extensions.Adapters;
using SolnoLor.Client.Droid.Extensions.Adapters.Tabs;
using SolnoLor.Client.Droid.Helpers;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Client.Droid.Views.Interface;
using SolnoLor.Common;
using SolnoLor.Common.Navigation;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.CustomServices.DebtsTabs;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Entities.Extensions;
using System.ComponentModel;

namespace SolnoLor.Client.Droid.Views.CustomServices
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(TaxDebtDetailsViewModel),
    AddToBackStack = true, IsCacheableFragment = true)]
    [Android.Runtime.Register("solnolor.client.droid.views.customServices.TaxDebtDetailsView")]
    public class TaxDebtDetailsView : BusyCapableMvxFragment<TaxDebtDetailsViewModel>
    {
        /// <summary>
        /// These private fields are filled by Cheeseknife.Bind in OnCreateView, and ShowBanner
        /// depends on that having happened.
        /// </summary>
        [BindView(Resource.Id.banner_icon_title)]
        private ImageView BannerIcon;

        [BindView(Resource.Id.banner_text)]
        private TextView BannerText;

        [BindView(Resource.Id.banner_text_title)]
        private TextView BannerHeader;

        [BindView(Resource.Id.banner_text_layout)]
        private RelativeLayout InfoBlock;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.tax_debt, null);
            Cheeseknife.Bind(this, view);
            // Subscribed after binding, so the handler can safely reach the banner views.
            ViewModel.PropertyChanged += PropyPopy;
            var tax = ViewModel.TaxDebt;
            HasOptionsMenu = true;
            if (ViewModel.IsBannerVisible)
                ShowBanner();
            return view;
        }

        private void ShowBanner()
        {
            BannerIcon.SetImageResource(Resource.Drawable.ic_info);
            // The banner body can wrap to five lines, and the header is emptied and hidden, so
            // only the icon and the text remain.
            BannerText.SetMaxLines(5);
            BannerHeader.Text = string.Empty;
            BannerHeader.Visibility = ViewStates.Gone;
            BannerText.Text = ViewModel.BannerText;
        }

        private void PropyPopy(object sender, PropertyChangedEventArgs e)
        {
            // Property names are compared as literal strings, so renaming TaxDebt or
            // IsBannerVisible in the ViewModel stops these cases from matching. A TaxDebt change
            // is ignored, and an IsBannerVisible change refills the banner whatever the new value
            // is.
            switch (e.PropertyName)
            {
                case "TaxDebt":
                    break;
                case "IsBannerVisible":
                    ShowBanner();
                    break;
            }
        }
    }
}
