/*
 * Shows a bill before payment: the amount with the old sum struck through, a discount info panel,
 * and a vehicle confirmation checkbox that expands a hidden layout. The root view stays hidden
 * until the view model reports its data as loaded. An "already paid" dialog raised by the view
 * model is tracked through _areadyPaidPopupIsShown and _alertDialog. OnStop hides it, OnResume
 * shows it again, and the flag is saved to the bundle so a recreated fragment rebuilds it. The PDF
 * button checks storage permission, gets the bill PDF from the view model and offers it to other
 * apps through a share chooser.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Helpers;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using System;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Extensions.ClassExts;
using Android.Support.V4.Content;
using AndroidNativeIntent = Android.Content.Intent;
using SolnoLor.Common.Helpers;
using Android.Support.V7.Widget;
using AnimatorHelpers = SolnoLor.Client.Droid.Helpers.AnimatorHelpers;

namespace SolnoLor.Client.Droid.Views.Payments
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(BillViewModel))]
    [Register("solnolor.client.droid.views.payments.BillView")]
    public class BillView : BusyCapableMvxFragment<BillViewModel>
    {
        public override bool ReplaceFragment
        {
            get { return true; }
        }

        [BindView(Resource.Id.OldSumm)]
        protected RubbleTextView OldSumm;

        [BindView(Resource.Id.SaleInfoView)]
        protected LinearLayout SaleInfoView;

        [BindView(Resource.Id.GibddSaleInfoImage)]
        protected ImageView GibddSaleInfoImage;

        [BindView(Resource.Id.root_container)]
        protected View RootView;

        [BindView(Resource.Id.Get_pdf)]
        protected Button GetPdf;

        [BindView(Resource.Id.Rublsign)]
        protected TextView RublText;

        [BindView(Resource.Id.BillSumTitle)]
        protected TextView SumTitle;

        [BindView(Resource.Id.Amount)]
        protected AppCompatEditText BillAmountTextView;

        [BindView(Resource.Id.VehicleConfirmation)]
        protected AppCompatCheckBox CheckBox;

        [BindView(Resource.Id.hidden_layout)]
        protected BindableLinearLayout HiddenLayout;

        [BindView(Resource.Id.expandable_layout)]
        protected RelativeLayout ExpandableLayout;

        /// <summary>
        /// True while the dialog is on screen. It is cleared by OnStop and by the positive button,
        /// and saved under "alreadyPaidPopUpIsShown".
        /// </summary>
        private bool _areadyPaidPopupIsShown;
        /// <summary>
        /// The dialog is kept after OnStop hides it so OnResume can show it again; either button
        /// sets it to null.
        /// </summary>
        private AlertDialog _alertDialog;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.BillView, null);

            Cheeseknife.Bind(this, view);
            // The OR adds the strike-through flag while keeping the paint flags already set.
            OldSumm.PaintFlags |= PaintFlags.StrikeThruText;
            // This toggle passes true, so expanding the discount panel also scrolls it into view.
            GibddSaleInfoImage.Click += (o, args) => { SetTipExpandedView(SaleInfoView, true); };

            // If the data is not loaded yet, the root view is shown by the OnDataLoaded handler.
            if (ViewModel.IsDataLoaded)
            {
                this.RootView.SetBooleanVisibility(true);
            }
            else
            {
                this.RootView.SetBooleanVisibility(false);
                ViewModel.OnDataLoaded += (sender, e) => { this.RootView.SetBooleanVisibility(true); };
            }

            // Keeps the sum title red while the amount is editable and grey otherwise.
            this.ViewModel.PropertyChanged += (s, e) =>
            {
                switch (e.PropertyName)
                {
                    case nameof(ViewModel.IsEditable):
                        {
                            this.SumTitle.SetTextColor(ViewModel.IsEditable
                                ? new Color(ContextCompat.GetColor(this.ParentActivity, Resource.Color.red))
                                : new Color(ContextCompat.GetColor(this.ParentActivity, Resource.Color.black_300)));
                        }
                        break;
                }
            };

            GetPdf.Click += (sender, args) => { SendPdfTo(); };
            this.RublText.Text = "₽";
            this.RublText.ChangeStandartFont("fonts/Roboto-Regular.ttf", TypefaceStyle.Normal);
#pragma warning disable 618
            if (BillAmountTextView.Focusable)
                this.SumTitle.SetTextColor(new Color(ContextCompat.GetColor(this.ParentActivity, Resource.Color.red)));
            else
                this.SumTitle.SetTextColor(new Color(ContextCompat.GetColor(this.ParentActivity, Resource.Color.black_300)));
#pragma warning restore 618
            // Each tap flips IsChecked and toggles the hidden layout without scrolling.
            ExpandableLayout.Click += (sender, e) =>
            {
                ViewModel.IsChecked = !ViewModel.IsChecked;
                SetTipExpandedView(HiddenLayout, false);
            };

            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // A bundle saved while the dialog was up makes the new instance build it again; the
            // fresh instance's flag is false, so the guard in ShowAlreadyPaidPopUp lets it
            // through.
            if (savedInstanceState?.GetBoolean("alreadyPaidPopUpIsShown", false) == true)
            {
                ShowAlreadyPaidPopUp();
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            // Subscribes to the view model's dialog request; the removal is in OnDestroy.
            ViewModel.AlreadyPaidPopUp += ShowAlreadyPaidPopUp;
            // Re-shows a dialog that OnStop only hid, because neither button has cleared the
            // reference yet.
            if (!_areadyPaidPopupIsShown && _alertDialog != null)
            {
                _alertDialog?.Show();
                _areadyPaidPopupIsShown = true;
            }
        }

        /// <summary>
        /// The flag prevents a second dialog while one is up, and the Activity check avoids
        /// building one while the fragment is detached.
        /// </summary>
        private void ShowAlreadyPaidPopUp()
        {
            if (!_areadyPaidPopupIsShown && Activity != null)
            {
                // The dialog cannot be cancelled. "Continue" drops the reference but leaves the
                // flag set, so the dialog is not raised again until OnStop clears the flag.
                _alertDialog =
                    new AlertDialog.Builder(Activity)
                        .SetTitle(StringResources.AlreadyPaidPopUpTitle)
                        .SetMessage(Html.FromHtml(StringResources.AlreadyPaidPopUpText))
                        .SetCancelable(false)
                        .SetNegativeButton(
                            StringResources.Continue,
                            (sender, args) => { _alertDialog = null; })
                        .SetPositiveButton(StringResources.AlreadyPaidPopUpButton, (o, e) =>
                        {
                            // Moves to the payments screen and resets both fields so the dialog
                            // can appear again later.
                            ViewModel.DoShowPaymentsCommand();
                            _areadyPaidPopupIsShown = false;
                            _alertDialog = null;
                        })
                        .Show();

                // Makes links in the HTML message tappable; this works only after Show, once the
                // message view exists.
                _alertDialog.FindViewById<TextView>(Android.Resource.Id.Message).MovementMethod = LinkMovementMethod.Instance;

                _areadyPaidPopupIsShown = true;
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            if (ViewModel?.AlreadyPaidPopUp != null)
            {
                ViewModel.AlreadyPaidPopUp -= ShowAlreadyPaidPopUp;
            }
        }

        public override void OnStop()
        {
            base.OnStop();
            // Hides rather than dismisses, so the dialog object survives for OnResume to show
            // again.
            _areadyPaidPopupIsShown = false;
            _alertDialog?.Hide();
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            if (outState != null)
            {
                // The key must match the one read in OnViewCreated.
                outState.PutBoolean("alreadyPaidPopUpIsShown", _areadyPaidPopupIsShown);
            }

            base.OnSaveInstanceState(outState);
        }

        /// <summary>
        /// The view counts as collapsed only when it is Gone. When isNeededSlider is set, the
        /// scroll handler is attached on expand and detached on collapse.
        /// </summary>
        private void SetTipExpandedView(LinearLayout view, bool isNeededSlider)
        {
            if (view.Visibility == ViewStates.Gone)
            {
                AnimatorHelpers.TranslateAnimatorHelper.Expand(view, ParentActivity);
                if (isNeededSlider)
                    view.AnimationEnd += OnSliderAnimationEnd;
            }
            else
            {
                AnimatorHelpers.TranslateAnimatorHelper.Collapse(view, ParentActivity);
                if (isNeededSlider)
                    view.AnimationEnd -= OnSliderAnimationEnd;
            }
        }

        /// <summary>
        /// Scrolls the enclosing ScrollView to the panel's offset from the top of the root view.
        /// For example, a panel at window y 840 under a root at y 60 gives 780.
        /// </summary>
        private void OnSliderAnimationEnd(object sender, Android.Views.Animations.Animation.AnimationEndEventArgs e)
        {
            if (sender is View)
            {
                var senderView = sender as View;
                var scrollView = senderView.FindParentByType<ScrollView>();
                if (scrollView != null)
                {
                    senderView.Invalidate();
                    var root = senderView.RootView;
                    int[] xy = new int[2];
                    senderView.GetLocationInWindow(xy);
                    int[] rootXy = new int[2];
                    root.GetLocationInWindow(rootXy);
                    var y = xy[1] - rootXy[1];
                   
                    scrollView.SmoothScrollTo(0, y);
                }
            }
        }

        /// <summary>
        /// The method is async void, so callers cannot await it. Without storage permission it
        /// returns without any message.
        /// </summary>
        public async void SendPdfTo()
        {
            var hasPermissions = await PermissionsCheckHelper.GetInstance().CheckPermissions(Common.Helpers.PermissionType.Storage, null);
            if (!hasPermissions)
                return;

            try
            {
                // A null file does nothing, and any exception from fetching or sharing is
                // swallowed.
                var file = await ViewModel.GetChargePdf();

                if (file != null)
                {
                    // The saved file's path is attached as the stream extra with a PDF MIME type,
                    // and a chooser lets the user pick the receiving app.
                    var uri = FileOperationsPlugin.SaveAttachmentAndGetPath(file);
                    var sendIntent = new AndroidNativeIntent(AndroidNativeIntent.ActionSend);
                    sendIntent.PutExtra(AndroidNativeIntent.ExtraStream, uri);
                    sendIntent.SetType("application/pdf");

                    var chooserIntent = AndroidNativeIntent.CreateChooser(sendIntent, "отправить...");

                    ParentActivity.StartActivity(chooserIntent);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
