/*
 * Header row of the mail settings list. The constructor looks up every view once and wires clicks
 * to view model commands. It also subscribes to the view model's PropertyChanged so the online
 * delivery toggle keeps its checked and enabled state in sync. RebindViewHolder pushes the current
 * view model state into the views: it picks the banner or the toggle and address blocks, and for
 * each address it shows either the filled layout or the empty one. A flag keeps the toggle's own
 * change handler quiet while RebindViewHolder sets it in code. Tapping the annotation text opens
 * the view model's PdfUrl with a view intent.
 */
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Text;
using Android.Text.Style;
using HtmlSpannerBindingLib;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels.Geps;
using SolnoLor.Entities.Extensions;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Android.Net;
using Android.Widget;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
    internal class HeaderViewHolder : Android.Support.V7.Widget.RecyclerView.ViewHolder
    {
        public LinearLayout LayoutRegisterAddress { get; set; }

        public LinearLayout LayoutLivingAddress { get; set; }

        public TextView DescriptionText { get; set; }

        public Android.Views.View DescriptionBlock { get; set; }

        public ToggleButton OnlineDeliveryButton { get; set; }

        public TextView BannerText { get; set; }

        public Android.Views.View BannerBlock { get; set; }

        public TextView AnnotationText { get; set; }

        public TextView BannerHeader { get; set; }

        public ImageView BannerIcon { get; set; }

        public Android.Support.V7.Widget.CardView BannerTemplate { get; set; }

        public FrameLayout LayoutNoLivAddress { get; set; }

        public RelativeLayout LayoutLivAddress { get; set; }

        public FrameLayout LayoutNoRegAddress { get; set; }

        public RelativeLayout LayoutRegAddress { get; set; }

        public TextView RegAddressString { get; set; }

        public TextView LivAddressString { get; set; }

        public Button AddRegAddressButton { get; set; }

        public Button DeleteRegAddressButton { get; set; }

        public Button EditRegAddressButton { get; set; }

        public Button AddLivAddressButton { get; set; }

        public Button DeleteLivAddressButton { get; set; }

        public Button EditLivAddressButton { get; set; }
        public LinearLayout AllAddrLayout { get; set; }

        private MailSettingsAdapter _adapter;
        /// <summary>
        /// True only while RebindViewHolder runs, so that setting OnlineDeliveryButton.Checked
        /// there does not run the toggle's CheckedChange logic.
        /// </summary>
        private bool _manualDataSetPropcess;

        private readonly MailSettingsViewModel _viewModel;

        public TextView TitleGepsAddr { get; set; }

        public HeaderViewHolder(Android.Views.View itemView, MailSettingsViewModel vm, MailSettingsAdapter adapter) : base(itemView)
        {
            _viewModel = vm;
            _adapter = adapter;

            CheeseBind.Cheeseknife.Bind(this, itemView);

            DescriptionText = itemView.FindViewById<TextView>(Resource.Id.mailSettingsDescription);

            DescriptionBlock = itemView.FindViewById(Resource.Id.mailSettingDescriptionBlock);

            OnlineDeliveryButton = itemView.FindViewById<ToggleButton>(Resource.Id.mailSettingsOnlineDeliveryButton);

            AnnotationText = itemView.FindViewById<TextView>(Resource.Id.mailSettingsSubTitle);

            BannerText = itemView.FindViewById<TextView>(Resource.Id.bannerText);

            BannerTemplate = itemView.FindViewById<Android.Support.V7.Widget.CardView>(Resource.Id.cardViewBanner);

            BannerIcon = itemView.FindViewById<ImageView>(Resource.Id.mailSettingsBannerImageContainer);

            BannerBlock = itemView.FindViewById(Resource.Id.mailSettingsBanner);

            BannerHeader = itemView.FindViewById<TextView>(Resource.Id.bannerSubHeader);

            LayoutNoRegAddress = itemView.FindViewById<FrameLayout>(Resource.Id.mailSettings_NoRegistrationLayout);

            LayoutRegAddress = itemView.FindViewById<RelativeLayout>(Resource.Id.mailSettings_RegistrationLayout);

            RegAddressString = itemView.FindViewById<TextView>(Resource.Id.mailSettings_RegistrationText);

            AddRegAddressButton = itemView.FindViewById<Button>(Resource.Id.mailSettings_AddRegAddrButton);

            DeleteRegAddressButton = itemView.FindViewById<Button>(Resource.Id.mailSettings_DeleteRegAddrButton);

            EditRegAddressButton = itemView.FindViewById<Button>(Resource.Id.mailSettings_EditRegAddrButton);

            LayoutNoLivAddress = itemView.FindViewById<FrameLayout>(Resource.Id.mailSettings_NoLivingLayout);

            LayoutLivAddress = itemView.FindViewById<RelativeLayout>(Resource.Id.mailSettings_LivingLayout);

            LivAddressString = itemView.FindViewById<TextView>(Resource.Id.mailSettings_LivingText);

            AddLivAddressButton = itemView.FindViewById<Button>(Resource.Id.mailSettings_AddLivAddrButton);

            DeleteLivAddressButton = itemView.FindViewById<Button>(Resource.Id.mailSettings_DeleteLivAddrButton);

            EditLivAddressButton = itemView.FindViewById<Button>(Resource.Id.mailSettings_EditLivAddrButton);

            AllAddrLayout = itemView.FindViewById<LinearLayout>(Resource.Id.mailSettings_regAddLiv);

            LayoutRegisterAddress = itemView.FindViewById<LinearLayout>(Resource.Id.addressRegistration);

            LayoutLivingAddress = itemView.FindViewById<LinearLayout>(Resource.Id.addressLiving);

            TitleGepsAddr = itemView.FindViewById<TextView>(Resource.Id.mailSettingTitle);

            // Runs SetOnlineDeliveryCommand only when the toggle's new state differs from
            // IsOnlineDeliveryEnabled. It then refreshes the whole adapter so every row rebinds
            // against the updated view model.
            OnlineDeliveryButton.CheckedChange += (sender, e) =>
            {
                if (_manualDataSetPropcess)
                {
                    return;
                }

                if (_viewModel.IsOnlineDeliveryEnabled != e.IsChecked)
                {
                    _viewModel.SetOnlineDeliveryCommand.Execute(null);
                }

                _adapter.NotifyDataSetChanged();
            };

            BannerTemplate.Click += (sender, e) => { _viewModel.BannerCommand.Execute(null); };

            DescriptionText.Text = StringResources.MailSettings_ConnectText;
            DescriptionBlock.Click += (sender, e) =>
            {
                _viewModel.AdditionalInfoCommand.Execute(null);
            };

            AddLivAddressButton.Click += (sender, args) => { _viewModel?.SelectLivingAddress.Execute(null); };

            EditLivAddressButton.Click += (sender, args) => { _viewModel?.SelectLivingAddress.Execute(null); };

            // Deleting passes false for the living address and true for the registration address,
            // so both buttons share one command.
            DeleteLivAddressButton.Click += (sender, args) => { _viewModel?.RemoveRegistrationOrLivingAddresses.Execute(false); };

            AddRegAddressButton.Click += (sender, args) => { _viewModel?.SelectRegistrationAddress.Execute(null); };

            EditRegAddressButton.Click += (sender, args) => { _viewModel?.SelectRegistrationAddress.Execute(null); };

            DeleteRegAddressButton.Click += (sender, args) => { _viewModel?.RemoveRegistrationOrLivingAddresses.Execute(true); };

            // From here on, the holder updates the toggle whenever the view model raises
            // PropertyChanged, whether or not it is bound at that moment.
            _viewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(_viewModel.IsOnlineDeliveryEnabled):
                    // Setting Checked here raises CheckedChange without the manual flag set. The
                    // handler then finds the values equal, so it does not run the command again,
                    // but it still calls NotifyDataSetChanged.
                    OnlineDeliveryButton.Checked = _viewModel.IsOnlineDeliveryEnabled;
                    break;
                case nameof(_viewModel.EnabledOnlineDelivery):
                    OnlineDeliveryButton.Enabled = _viewModel.EnabledOnlineDelivery;
                    break;
            }
        }

        public void RebindViewHolder()
        {
            _manualDataSetPropcess = true;

            // The toggle becomes Invisible, which keeps its layout space, while the address block
            // below becomes Gone and gives up its space.
            OnlineDeliveryButton.Visibility = _viewModel.IsBannerVisible ? Android.Views.ViewStates.Invisible : Android.Views.ViewStates.Visible;

            AllAddrLayout.Visibility = _viewModel.IsBannerVisible ? Android.Views.ViewStates.Gone : Android.Views.ViewStates.Visible;

            OnlineDeliveryButton.Enabled = _viewModel.EnabledOnlineDelivery;
            OnlineDeliveryButton.Checked = _viewModel.IsOnlineDeliveryEnabled;

            BannerIcon.SetImageResource(Resource.Drawable.Mail_Banner_Check);

            BannerText.Text = _viewModel.BannerText;

            var mailstring = new SpannableString(StringResources.MailSettings_Hint_Confirmed);

            var click = new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.link_color));

            // Colours the text from character 40 to the end with the link colour. This needs
            // MailSettings_Hint_Confirmed to be at least 40 characters long; otherwise Android
            // rejects the span range.
            mailstring.SetSpan(new ForegroundColorSpan(click), 40, mailstring.Length(), SpanTypes.InclusiveInclusive);

            AnnotationText.TextFormatted = mailstring;

            Utils.SetBooleanVisibility(AnnotationText, !_viewModel.IsBannerVisible);

            // Removing before adding keeps exactly one handler attached no matter how often the
            // holder is rebound.
            AnnotationText.Click -= OnAnnotationTextClick;
            AnnotationText.Click += OnAnnotationTextClick;

            Utils.SetBooleanVisibility(BannerHeader, false);
            BannerText.SetMaxLines(5);

            Utils.SetBooleanVisibility(BannerBlock, _viewModel.IsBannerVisible);

            // Both address sections are only ever hidden here. Nothing in this method sets them
            // back to Visible.
            if (!_viewModel.StatusMid)
            {
                LayoutRegisterAddress.Visibility = Android.Views.ViewStates.Gone;
                LayoutLivingAddress.Visibility = Android.Views.ViewStates.Gone;
            }

            TitleGepsAddr.Text = _viewModel.TitleGepsAddr;

            // Exactly one of the filled and empty registration layouts is visible, chosen by
            // whether the address has a value.
            if (_viewModel.RegistrationAddress.HasValue())
            {
                RegAddressString.Text = _viewModel.RegistrationAddress;
                LayoutRegAddress.Visibility = Android.Views.ViewStates.Visible;
                LayoutNoRegAddress.Visibility = Android.Views.ViewStates.Gone;
            }
            else
            {
                LayoutRegAddress.Visibility = Android.Views.ViewStates.Gone;
                LayoutNoRegAddress.Visibility = Android.Views.ViewStates.Visible;
            }

            // The living address follows the same rule: it shows the filled layout and its text
            // when there is a value, and the empty layout otherwise.
            if (_viewModel.LivingAddress.HasValue())
            {
                LivAddressString.Text = _viewModel.LivingAddress;
                LayoutLivAddress.Visibility = Android.Views.ViewStates.Visible;
                LayoutNoLivAddress.Visibility = Android.Views.ViewStates.Gone;
            }
            else
            {
                LayoutLivAddress.Visibility = Android.Views.ViewStates.Gone;
                LayoutNoLivAddress.Visibility = Android.Views.ViewStates.Visible;
            }
            _manualDataSetPropcess = false;
        }

        /// <summary>
        /// An async void event handler. OpenPdfFile catches its own exceptions, so nothing escapes
        /// to the UI thread from here.
        /// </summary>
        private async void OnAnnotationTextClick(object sender, EventArgs args)
        {
            await OpenPdfFile();
        }

        /// <summary>
        /// Builds an ACTION_VIEW intent for the view model's PdfUrl and starts it from the current
        /// activity. Any exception on the way, such as no app able to handle the URI, is caught and
        /// turned into a short toast.
        /// </summary>
        async Task OpenPdfFile()
        {
            var url = _viewModel.PdfUrl;

            try
            {
                var intent = new Android.Content.Intent(Android.Content.Intent.ActionView);
                intent.SetData(Android.Net.Uri.Parse(url));
                AppCondition.Instance.CurrentActivity.StartActivity(intent);
            }
            catch (System.Exception)
            {
                Toast.MakeText(Android.App.Application.Context, "Не удалось скачать файл", ToastLength.Short).Show();
            }
        }
    }
}
