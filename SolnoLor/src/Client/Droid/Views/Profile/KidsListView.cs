/*
 * Lists the user's children from KidsListViewModel and offers two ways to add one: tapping the
 * info banner or the add item in the options menu, both of which run AddChildCommand. The banner's
 * annotated views are bound by Cheeseknife and filled in OnCreateView. The kids layout receives
 * its items only when the view model signals that data has loaded.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using CheeseBind;
using Java.Lang;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Helpers;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Profile;

namespace SolnoLor.Client.Droid.Views.Profile
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(KidsListViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.client.droid.views.KidsListView")]
    public class KidsListView : BusyCapableMvxFragment<KidsListViewModel>
    {
        [BindView(Resource.Id.bannerShortContainer)]
        protected CardView BannerTemplate;
        [BindView(Resource.Id.bannerTitle)]
        protected TextView BannerHeader;
        [BindView(Resource.Id.bannerIcon)]
        protected ImageView BannerIcon;
        [BindView(Resource.Id.bannerText)]
        protected TextView BannerText;
        [BindView(Resource.Id.action_addchild_text)]
        protected TextView AddChildTextViewText;
        [BindView(Resource.Id.kids_container)]
        protected BindableLinearLayout KidsLinearLayout;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            View view = this.BindingInflate(Resource.Layout.kids_list, null);

            // Must run before PrepareBanner, which uses the bound banner fields.
            Cheeseknife.Bind(this, view);

            PrepareBanner();

            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);
            // Needed for OnCreateOptionsMenu to be called.
            HasOptionsMenu = true;

            return view;

        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            ViewModel.OnDataLoaded += ViewModel_OnDataLoaded;
        }

        void ViewModel_OnDataLoaded(object sender, EventArgs e)
        {
            // The list is assigned only here, when the view model reports that its data has
            // loaded.
            KidsLinearLayout.ItemsSource = ViewModel.Kids;
        }

        public override void OnResume()
        {
            HideKeyboard();
            base.OnResume();
        }

        void PrepareBanner()
        {
            BannerHeader.Text = StringResources.VehiclesBannerAttention2Header;
            BannerIcon.SetImageResource(Resource.Drawable.ic_inform_24dp);

            // The banner text is wrapped by Utils.GetHtmlWebLinkStyleString with colour #8f8f94,
            // parsed as compact HTML and set as formatted text.
            var bannerText = HtmlHelper.FromHtml(Utils.GetHtmlWebLinkStyleString(StringResources.AddChildInfoBannerText, "#8f8f94"), FromHtmlOptions.ModeCompact, null, null);
            BannerText.TextFormatted = bannerText;
            BannerTemplate.Click += BannerTemplate_Click;
        }

        void BannerTemplate_Click(object sender, System.EventArgs e)
        {
            // Does nothing while no view model is set.
            ViewModel?.AddChildCommand.Execute(null);
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            // Clearing first removes any items already in the menu, so only add_item's entries are
            // shown.
            menu.Clear();
            inflater.Inflate(Resource.Menu.add_item, menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.menu_add)
            {
                ViewModel.AddChildCommand.Execute(null);
            }
            // The base result is returned even when the add item was handled.
            return base.OnOptionsItemSelected(item);
        }
    }
}
