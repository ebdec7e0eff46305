/*
 * Shows the details of a tax debt as an MvvmCross fragment. After inflating and binding the layout
 * it subscribes to the view model's property changes, then fills the date label from the debt's
 * status and shows the banner if it is visible. Later changes to TaxDebt or IsBannerVisible re-run
 * the same two routines through the change handler.
 */
using System;
using System.ComponentModel;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using CheeseBind;
using Java.Lang;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Entities.CustomServices;

namespace SolnoLor.Business.Droid.Views.CustomServices
{
	[MvxFragmentAttribute(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(TaxDebtDetailsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	[Register("solnolor.business.droid.views.customServices.TaxDebtDetailsView")]
	public class TaxDebtDetailsView : BusyCapableMvxFragment<TaxDebtDetailsViewModel>
	{
		[BindView(Resource.Id.DebtDate)]
		protected ContextableTextView DebtDateTextView;

		[BindView(Resource.Id.bannerIcon)]
		protected ImageView BannerIcon;

		[BindView(Resource.Id.bannerText)]
		protected TextView BannerText;

		[BindView(Resource.Id.bannerHeader)]
		protected TextView BannerHeader;

		[BindView(Resource.Id.banner_info)]
		protected RelativeLayout InfoBlock;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			var view = this.BindingInflate(Resource.Layout.fragment_tax_debt_details, null);

			Cheeseknife.Bind(this, view);

            ViewModel.PropertyChanged += PropyPopy;

			// The debt may still be loading; its later "TaxDebt" change notification fills the
			// label instead.
			if (ViewModel.TaxDebt != null)
				SetStatusDateOrString();

			HasOptionsMenu = true;

			if (ViewModel.IsBannerVisible)
				ShowBanner();

			return view;
		}

		/// <summary>
		/// Statuses without a case leave the label text untouched, and only UnavailableForPayment
		/// changes the text color, which the other branches never reset.
		/// </summary>
		private void SetStatusDateOrString()
		{
			var status = ViewModel.TaxDebt.Status;

			switch (status)
			{
				case DebtStatus.InOperation:
				case DebtStatus.Zendatra:
					// A surcharge shows the date it was charged; otherwise the payment deadline is
					// shown.
					DebtDateTextView.Text = (ViewModel.TaxDebt.IsSurcharge) ? $"Начислено на {ViewModel.TaxDebt.DebtDate:dd.MM.yyyy}" : $"Оплатить до {ViewModel.TaxDebt.PayBefore:dd.MM.yyyy}";
					break;
				
				case DebtStatus.UnavailableForPayment:
					DebtDateTextView.Text = ViewModel.TaxDebt.StatusString;
					Color mercure = Android.App.Application.Context.Resources.GetColor(Resource.Color.mercure);
					DebtDateTextView.SetTextColor(mercure);
					return;

				case DebtStatus.Sent:

					if (ViewModel.TaxDebt.PayBefore != null)
					{
                        // TimeSpan.Days truncates toward zero: 2.9 days left gives 2, and a
                        // deadline passed half a day ago gives 0, so it still shows as 0 days
                        // remaining.
                        var ts = (DateTime) ViewModel.TaxDebt.PayBefore - DateTime.Now;
						var days = ts.Days;
						// A countdown is shown for 0 to 5 days; otherwise the due date is
						// shown.
						if (days >= 0 && days <= 5)
						{
							// Russian plural forms: 1 takes "день", 2 to 4 take "дня", 0 and 5
							// take "дней"; end moves with the word's length.
							var c = "дня";
							var end = 14;
							if (days == 5 || days == 0)
							{
								c = "дней";
								end = 15;
							}
							else if (days == 1)
							{
								c = "день";
								end = 15;
							}

							SpannableString str = new SpannableString($"Осталось {days} {c} до оплаты");
							// Index 8 is the space after "Осталось" and the span runs through the
							// word: for days = 3, the digit sits at 9 and "дня" at 11–13, so end
							// 14 is exclusive; the four-letter words end at 15. This holds because
							// days has one digit here.
							str.SetSpan(new ForegroundColorSpan(Android.App.Application.Context.Resources.GetColor(Resource.Color.mercure)), 8, end, SpanTypes.ExclusiveExclusive);
							DebtDateTextView.SetText(str, TextView.BufferType.Spannable);
						}
						else
							DebtDateTextView.Text = $"Оплатить до {ViewModel.TaxDebt.PayBefore:dd.MM.yyyy}";
					}
					break;
			}
		}

        /// <summary>
        /// Reuses the shared banner layout as a plain warning: fixed icon, header hidden and
        /// cleared, text from the view model capped at five lines.
        /// </summary>
        void ShowBanner ()
		{
			BannerIcon.SetImageResource(Resource.Drawable.bird_warning);
			BannerText.SetMaxLines(5);
			BannerHeader.Text = string.Empty;
			BannerHeader.Visibility = ViewStates.Gone;
			BannerText.Text = ViewModel.BannerText;
        }

        /// <summary>
        /// Routes view-model changes to the matching refresh; other property names are ignored.
        /// </summary>
        void PropyPopy(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "TaxDebt":
                    {
                        SetStatusDateOrString();
                    }
                    break;
                case "IsBannerVisible":
                    ShowBanner();
                    break;
            }

        }

	}

}
