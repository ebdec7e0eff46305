/*
 * Shows the details of a judicial debt as an MvvmCross fragment whose screen is driven by the
 * bound view model. OnCreateView inflates the bound layout, subscribes to the view model's
 * property changes, binds the marked fields and wires their clicks to view-model commands or to
 * PDF sharing. A status banner is assembled by GetBuilder from the view model's banner state. It
 * is deployed in OnResume and, when the state changes, updated in place through the shared
 * bannerHolder field or deployed anew.
 */
using System;
using System.ComponentModel;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Net;
using Android.Text.Util;

using CheeseBind;

using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;

using SolnoLor.Business.Droid.Extensions;
using static SolnoLor.Business.Droid.Extensions.DebtDetailBanner;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Entities.CustomServices;
using File = SolnoLor.Common.CustomPlugins.File;
using Uri = Android.Net.Uri;

namespace SolnoLor.Business.Droid.Views.CustomServices
{
	/// <summary>
	/// Hosted in RootViewModel's content_frame, added to the back stack and cached, so a returning
	/// user gets the same instance and OnResume runs again.
	/// </summary>
	[MvxFragmentAttribute (typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(JudicialDebtDetailsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	[Register ("solnolor.business.droid.views.CustomServices.JudicialDebtDetailsView")]
	public class JudicialDebtDetailsView : BusyCapableMvxFragment<JudicialDebtDetailsViewModel>
	{
		[BindView (Resource.Id.phoneBlock)]
		private View _phoneBlock;

		[BindView (Resource.Id.SendButton)]
		protected Button SendButton;

		[BindView (Resource.Id.hyperlinkButtton)]
		protected Button hyperlinkButton;

		[BindView (Resource.Id.banner)]
		protected LinearLayout ll;

		/// <summary>
		/// Handle to the deployed banner; stays null until a builder is first deployed, then lets
		/// later state changes update or remove that banner instead of stacking new ones.
		/// </summary>
		Extensions.DebtDetailBanner.BannerViewHolder bannerHolder = null;

		/// <summary>
		/// Each title/subtitle pair serves one banner state in GetBuilder, and every link phrase
		/// added there is a substring of the matching text.
		/// </summary>
		private const string TITLE_1 = "Вы можете подать заявление о прекращении исполнительного производства. Подать заявление";
		private const string SUBTITLE_1 = "Просмотреть данные об оплате штрафа в моих событиях";

		private const string TITLE_2 = "Платеж в обработке";
		private const string SUBTITLE_2 = "Платеж по этому начислению проведен и обрабатывается в ФССП России.\nПодробнее";

		private const string TITLE_3 = "Ваш платеж обработан ФССП России";
		private const string SUBTITLE_3 = @"Узнать о ходе исполнительного производства вы можете по телефону +7 (495) 310-98-83 или подав заявление в ФССП";

		private const string TITLE_4 = "";
		private const string SUBTITLE_4 = "Для оплаты этой задолженности недостаточно сведений. Для уточнения данных и оплаты обратитесь в ФССП по телефону 8 (800) 550-66-40 (fssprus.ru)";

		public override View OnCreateView (
			LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView (inflater, container, savedInstanceState);

			// Inflated without a parent; the returned view becomes the fragment's view only after
			// this method returns.
			var view = this.BindingInflate (Resource.Layout.fragment_judicial_debt_details, null);
			ViewModel.PropertyChanged += PropyPopy;

			// Must precede the click wiring below, because the bound fields are null until
			// Cheeseknife fills them from the inflated view.
			Cheeseknife.Bind (this, view);

			HasOptionsMenu = true;

			_phoneBlock.Click += (o, args) => {
				ViewModel.CallCommand.Execute (ViewModel.JudicalDebtPhone);
			};

			hyperlinkButton.Click += (object sender, EventArgs e) => {
				ViewModel.GoToBillSourceContactCommand.Execute (ViewModel.LinkedGibddFine.Source);
			};

			SendButton.Click += (object sender, EventArgs e) => {
				SendPdfTo ();
			};
			return view;
		}

		/// <summary>
		/// Returns null when the fragment has no activity or view yet. Otherwise it returns a
		/// builder parented to the banner layout and filled for the four visible states. For any
		/// other state it removes an existing banner and still returns a builder with no content
		/// set.
		/// </summary>
		private Builder GetBuilder (JudicialDebtBannerState state)
		{

			// View is still null while OnCreateView runs, so the banner cannot be built before the
			// fragment is attached and laid out.
			if (ParentActivity != null && View != null) {
				var builder = DebtDetailBanner.GetBuilder (ParentActivity);
				builder.SetParent (ll);
				switch (state) {

				case JudicialDebtBannerState.CloseEnfExecProd:

					builder.SetIcon (SolnoLor.Business.Droid.Resource.Drawable.bird);

					builder.SetTitle (TITLE_1);
					builder.AddTitleLink ("Подать заявление", SpanStyle.Underline, Color.DimGray, () => {
						ViewModel.OpenFsspServiceCommand.Execute (null);
					});
					builder.SetSubTitle (SUBTITLE_1);
					builder.AddSubTitleLink ("моих событиях", SpanStyle.Underline, Color.DimGray, () => {
						ViewModel.ShowPaymentsCommand.Execute (null);
					});

					break;

				case JudicialDebtBannerState.ChargeProcessed:

					builder.SetIcon (SolnoLor.Business.Droid.Resource.Drawable.law);

					builder.SetTitle (TITLE_3);
					builder.SetSubTitle (SUBTITLE_3);

					builder.AddSubTitleLink ("+7 (495) 310-98-83", SpanStyle.Normal, Color.SkyBlue, () => {
						//intent to phone call
						Intent callIntent = new Intent (Intent.ActionDial, Uri.Parse ("tel:+7(495)310-98-83"));
						StartActivity (callIntent);
					});
					builder.AddSubTitleLink ("подав заявление", SpanStyle.Underline, Color.DimGray, () => {
						ViewModel.OpenFsspServiceCommand.Execute (null);
					});
					break;

				case JudicialDebtBannerState.PaymentInProcess:

					builder.SetIcon (SolnoLor.Business.Droid.Resource.Drawable.law);

					builder.SetTitle (TITLE_2);
					builder.SetSubTitle (SUBTITLE_2);
					builder.AddSubTitleLink ("Подробнее", SpanStyle.Underline, Color.DimGray, () => {
						ViewModel.GoToFaqCommand.Execute (null);
					});

					break;

				case JudicialDebtBannerState.NotUpdated:

					builder.SetIcon (SolnoLor.Business.Droid.Resource.Drawable.bird);

					builder.SetTitle (TITLE_4);
					builder.SetSubTitle (SUBTITLE_4);
					builder.AddSubTitleLink ("8 (800) 550-66-40", SpanStyle.Normal, Color.SkyBlue, () => {
						//intent to phone call
						Intent callIntent = new Intent (Intent.ActionDial, Uri.Parse ("tel:8(800)550-66-40"));
						StartActivity (callIntent);
					});
					builder.AddSubTitleLink ("fssprus.ru", SpanStyle.Underline, Color.DimGray, () => {
						var uri = Uri.Parse ("http://fssprus.ru/");
						var intent = new Intent (Intent.ActionView, uri);
						this.StartActivity (intent);
					});

					break;

				default:
					// States without their own case, such as Hidden, remove the current banner
					// rather than drawing one.
					if (bannerHolder != null)
						bannerHolder.RemoveBanner ();

					break;
				}
				return builder;
			}

			return null;
		}

		public override void OnResume ()
		{
			base.OnResume ();

			// Hidden and PaymentInProcessAndCanNoPay show no banner here; for every other state a
			// fresh banner is deployed and the held reference replaced, and a null builder leaves
			// bannerHolder null.
			if (ViewModel.JudicialDebtBannerState != JudicialDebtBannerState.Hidden && ViewModel.JudicialDebtBannerState != JudicialDebtBannerState.PaymentInProcessAndCanNoPay) {
				var builder = GetBuilder (ViewModel.JudicialDebtBannerState);
				bannerHolder = builder?.BuildAndDeploy ();
			}

		}

		/// <summary>
		/// async void started from a click: if the view model yields no file, nothing happens, and
		/// any exception thrown while fetching, saving or launching is swallowed, so the user sees
		/// no error.
		/// </summary>
		public async void SendPdfTo ()
		{
			try {
				var file = await ViewModel.GetChargePdf ();

				if (file != null) {
					// The PDF is written out first so another app can read it through the stream
					// extra.
					var itemExtern = FileOperationsPlugin.SaveAttachmentAndGetPath (file);

					var pdfIntent = new Intent (Intent.ActionSend);
					pdfIntent.PutExtra (Intent.ExtraStream, itemExtern);
					pdfIntent.SetType ("application/pdf");

					// Wrapping in a chooser makes the user pick the receiving app each time
					// instead of using a default.
					var shareIntent = Intent.CreateChooser (pdfIntent, "отправить...");

					ParentActivity.StartActivity (shareIntent);
				}
			} catch (Exception) {
			}
		}

		/// <summary>
		/// Reacts only to banner state changes; a change of the debt itself is deliberately
		/// ignored.
		/// </summary>
		void PropyPopy (object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName) {
			case "JudicalDebt":
				break;

			case "JudicialDebtBannerState":
				// Only the four states GetBuilder draws are handled here, so a switch to Hidden
				// leaves the current banner as it is.
				if (ViewModel.JudicialDebtBannerState == JudicialDebtBannerState.CloseEnfExecProd || ViewModel.JudicialDebtBannerState == JudicialDebtBannerState.ChargeProcessed || ViewModel.JudicialDebtBannerState == JudicialDebtBannerState.PaymentInProcess || ViewModel.JudicialDebtBannerState == JudicialDebtBannerState.NotUpdated) {

					var builder = GetBuilder (ViewModel.JudicialDebtBannerState);
					// With both a live banner and a builder, the banner is updated in place;
					// otherwise a new one is deployed, or bannerHolder becomes null if the builder
					// is null.
					if (bannerHolder != null && builder != null) {
						bannerHolder.Update (builder);
					} else {
						bannerHolder = builder?.BuildAndDeploy ();
					}

				}
				break;
			}
		}
	}
}
