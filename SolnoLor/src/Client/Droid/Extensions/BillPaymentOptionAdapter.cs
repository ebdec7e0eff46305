/*
 * Turns a dictionary of group titles to payment options into a flat row list and builds one
 * Android view per row of a payment-option list. When the adapter reports a data-set change on a
 * dictionary source, that source is replaced by tuples of group index, label and option, where a
 * null option marks a group header. GetBindableView then inflates a header or an option row. It
 * sets icons and fee texts from the option and sends taps to commands on the bill view model
 * resolved at construction.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform;
using SolnoLor.Client.Droid.Converters;
using SolnoLor.Client.Droid.Helpers;
using SolnoLor.Common;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.ViewModels;
using SolnoLor.Entities.Payment;

namespace SolnoLor.Client.Droid.Extensions
{
	public class BillPaymentOptionAdapter : MvxAdapterWithChangedEvent
	{
		/// <summary>
		/// Resolved once in the constructor from the current-view-model plugin. It is null if that
		/// view model is not a BillViewModel, and every header and option row reads it.
		/// </summary>
		private BillViewModel _viewModel;
		private readonly Context _context;

		private List<int> _collapsedGroup = new List<int>();

		public BillPaymentOptionAdapter(Context context) : base(context)
		{
			_context = context;
			_viewModel = Mvx.Resolve<ICurrentViewModelPlugin>().ViewModel as BillViewModel;
			DataSetChanged += HandleDataSetChanged;
		}

		/// <summary>
		/// Only a Dictionary&lt;string, List&lt;PayOption&gt;&gt; source is replaced, so a later
		/// pass over the already flattened list does nothing.
		/// </summary>
		void HandleDataSetChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (ItemsSource is Dictionary<string, List<PayOption>>)
			{
				ItemsSource = FlattenDictionary(ItemsSource as Dictionary<string, List<PayOption>>);
			}
		}

		/// <summary>
		/// Null while ItemsSource is still a dictionary or any other type; the last-row check in
		/// GetBindableView depends on it.
		/// </summary>
		public List<Tuple<int, string, PayOption>> ItemSourceCasted => ItemsSource as List<Tuple<int, string, PayOption>>;

		/// <summary>
		/// Per entry, in enumeration order: one header tuple (index, key, null), then one tuple per
		/// option (index, friendly name, option). The index grows per group, not per row. Example:
		/// {"A": [o1, o2], "B": null} gives (0,A,null), (0,o1 name,o1), (0,o2 name,o2), (1,B,null).
		/// </summary>
		private List<Tuple<int, string, PayOption>> FlattenDictionary(Dictionary<string, List<PayOption>> dict)
		{
			var returnValue = new List<Tuple<int, string, PayOption>>();

			// A typed local lets Tuple.Create infer Tuple<int, string, PayOption> for header rows,
			// which a bare null literal cannot.
			PayOption nullValue = null;
			var i = 0;
			foreach (var item in dict)
			{
				returnValue.Add(Tuple.Create(i, item.Key, nullValue));
				// A null or empty option list still yields its header row, with no option rows
				// under it.
				if (item.Value != null && item.Value.Count > 0)
				{
					foreach (var option in item.Value)
					{
						returnValue.Add(Tuple.Create(i, option.PayMethodFriendlyName, option));
					}
				}
				i++;
			}

			return returnValue;
		}

		/// <summary>
		/// convertView is never reused; each call inflates a fresh layout through the Activity's
		/// inflater. A data context that is not the flattened tuple returns null. The base template
		/// is used only when the context is not an Activity.
		/// </summary>
		protected override View GetBindableView(View convertView, object dataContext, ViewGroup parent,
			int templateId)
		{
			var data = dataContext as Tuple<int, string, PayOption>;
			if (data == null)
			{
				return null;
			}

			if (data.Item3 == null)
			{
				//отображается групповая строка
				var groupReturnValue =
					(_context as Activity)?.LayoutInflater.Inflate(Resource.Layout.shared_group_element_pays_bill, null);
				if (groupReturnValue != null)
				{
					var groupTitle =
						groupReturnValue.FindViewById<TextView>(Resource.Id.shared_group_element_pays_bill_title);
					groupTitle.Text = data.Item2;
					CustomFontHelper.ChangeStandartFont(groupTitle.FindViewById<TextView>(Resource.Id.shared_group_element_pays_bill_title),
						"fonts/Roboto-Medium.ttf", TypefaceStyle.Normal);
					var discountTextView = groupReturnValue.FindViewById<TextView>(Resource.Id.listitem_pay_bill_discount);

					// && binds tighter than ||, so the discount text shows for the bank-cards
					// group when the parsed amount or the bill amount lies strictly between 0 and
					// 1. For example, AmountParsed 0.5 shows it, while 0 or 1 hides it. A null
					// Bill makes the lifted comparisons false.
					if (data.Item2 == "Банковские карты" &&
					    (_viewModel.AmountParsed > 0 && _viewModel.AmountParsed < 1 ||
					    _viewModel.Bill?.Amount > 0 && _viewModel.Bill?.Amount < 1))
					{
						discountTextView.SetBooleanVisibility(true);
					}
					else
					{
						discountTextView.SetBooleanVisibility(false);
					}
				}

				return groupReturnValue;
			}

			//отображается обычный вид
			var returnValue =
				(_context as Activity)?.LayoutInflater.Inflate(Resource.Layout.shared_item_pays_bill, null);
			if (returnValue != null)
			{
				returnValue.Clickable = true;
				returnValue.Click += (s, e) => { _viewModel.SelectPayOptionCommand.Execute(data.Item3); };

				var label = returnValue.FindViewById<TextView>(Resource.Id.listitem_pay_bill_label);
				label.Text = data.Item2;

				var icon = returnValue.FindViewById<ImageView>(Resource.Id.listitem_pay_bill_icon);
				var additionalInformation =
					returnValue.FindViewById<TextView>(Resource.Id.listitem_pay_bill_additional_information);
				// Bank-card rows get a brand icon and the instrument name as a second line. Other
				// methods hide that line and keep the layout's icon unless the MOBTEL or EMONEY
				// checks below set one.
				if (data.Item3.PayMethod.Code != "BANK_CARD")
				{
					additionalInformation.Visibility = ViewStates.Gone;
				}
				else
				{
					// This fallback icon stays when CardInfo is null or the lower-cased brand code
					// matches no case.
					var iconId = Resource.Drawable.modal_delete_card;
					if (data.Item3.CardInfo == null)
					{
						additionalInformation.Visibility = ViewStates.Gone;
					}
					else
					{
						switch (data.Item3.CardInfo.CardTypeCode.ToLower())
						{
							case "visa":
								iconId = Resource.Drawable.bankcard_visa;
								break;

							case "mc":
								iconId = Resource.Drawable.bankcard_mc;
								break;

							case "mir":
								iconId = Resource.Drawable.bankcard_mir;
								break;

							case "maestro":
								iconId = Resource.Drawable.bankcard_maestro;
								break;
							default:
								iconId = Resource.Drawable.modal_delete_card;
								break;
						}

						label.Text = data.Item2;
						additionalInformation.Visibility = ViewStates.Visible;
						additionalInformation.Text = data.Item3.PaymentInstrument.Name;
					}

					icon.SetImageDrawable(ContextCompat.GetDrawable(Android.App.Application.Context, iconId));
				}

				var amount = returnValue.FindViewById<TextView>(Resource.Id.listitem_pay_bill_amount);
				var priceLabel = returnValue.FindViewById<TextView>(Resource.Id.listitem_pay_bill_price);

				// Price shows fee plus amount; the amount view shows only the fee, with a "+"
				// prefix when it is non-zero. For example, Fee 30 and Amount 1000 give 1030 and
				// "+30" before rouble formatting. Invariant culture keeps a dot as the decimal
				// separator for the converter.
				priceLabel.Text =
					RoubleWithoutCentsConverter.GetConvertedValue(
						(data.Item3.Fee + data.Item3.Amount).ToString(CultureInfo.InvariantCulture));
				if (data.Item3.Fee == 0)
				{
					amount.Text = string.Format("{0}",
						RoubleWithoutCentsConverter.GetConvertedValue(
							data.Item3.Fee.ToString(CultureInfo.InvariantCulture)));
					returnValue.FindViewById<View>(Resource.Id.listitem_pay_bill_question).Click +=
						(sender, e) => { _viewModel.ShowWhyComissionCommand.Execute(null); };
				}
				else
				{
					amount.Text = string.Format("+{0}",
						RoubleWithoutCentsConverter.GetConvertedValue(
							data.Item3.Fee.ToString(CultureInfo.InvariantCulture)));
					returnValue.FindViewById<View>(Resource.Id.listitem_pay_bill_question).Click +=
						(sender, e) => { _viewModel.ShowWhyComissionCommand.Execute(null); };
				}

				// The operator icon comes from the lower-cased pay-system code; a code with no
				// case leaves the current icon.
				if (data.Item3.PayMethod.Code == "MOBTEL")
				{
					switch (data.Item3.PaySystem.Code.ToLower())
					{
						case "beeline":
						case "pps_mts_beeline":
							icon.SetImageResource(Resource.Drawable.beeline);
							break;

						case "mtc":
						case "pps_mts_mts":
							icon.SetImageResource(Resource.Drawable.mtc);
							break;

						case "megafon":
						case "pps_mts_megafon":
							icon.SetImageResource(Resource.Drawable.megafon);
							break;

						case "tele2":
						case "pps_mts_tele2":
							icon.SetImageResource(Resource.Drawable.tele2);
							break;

						case "utel":
						case "ростелеком урал (utel)":
							icon.SetImageResource(
								Resource.Drawable
									.welvarex_Ural);
							break;

						case "ростелеком":
							icon.SetImageResource(
								Resource.Drawable
									.lordarel);
							break;

						case "pps_mts_yota":
							icon.SetImageResource(Resource.Drawable.yota);
							break;

						case "pps_mts_tinkoff":
							icon.SetImageResource(Resource.Drawable.tinkoff);
							break;

						case "pps_mts_motiv":
							icon.SetImageResource(Resource.Drawable.motiv);
							break;
					}
				}

				// This runs after the MOBTEL check, so its icon wins when both apply. Unknown
				// e-money codes get the generic wallet icon.
				if (data.Item3.PayMethodGroup.Code == "EMONEY")
				{
					switch (data.Item3.PayMethod.Code.ToLower())
					{
						case "qiwi":
							icon.SetImageResource(Resource.Drawable.qiwi_pay);
							break;
						case "yadengi":
							icon.SetImageResource(Resource.Drawable.yandexdengi_pay);
							break;
						case "webmoney":
							icon.SetImageResource(Resource.Drawable.webmoney);
							break;
						case "elplat":
							icon.SetImageResource(Resource.Drawable.elplat_pay);
							break;
						case "pps_mts_tinkoff":
							icon.SetImageResource(Resource.Drawable.tinkoff);
							break;
						case "pps_mts_yota":
							icon.SetImageResource(Resource.Drawable.yota);
							break;
						case "pps_mts_motiv":
							icon.SetImageResource(Resource.Drawable.motiv);
							break;
						case "vk_pay":
							icon.SetImageResource(Resource.Drawable.icon_pay_vkpay);
							break;
						default:
							icon.SetImageResource(Resource.Drawable.pay_ewallets);
							break;
					}
				}
				// Only in the first group, rows labelled with either pay-card resource string hide
				// the fee and price views.
				if (data.Item1 == 0)
				{
					if (data.Item2.Equals(StringResources.PayAnotherCard) || data.Item2.Equals(StringResources.PayCard))
					{
						amount.SetBooleanVisibility(false);
						priceLabel.SetBooleanVisibility(false);
					}
				}
				// Tuple equality compares components, so this detects the last row sharing this
				// group index. That row hides its underline.
				if (data.Equals(ItemSourceCasted.Last(x => x.Item1 == data.Item1)))
				{
					var bottomLine =
						returnValue?.FindViewById<View>(
							Resource.Id.shared_item_pays_bill_underline);
					if (bottomLine != null)
					{
						bottomLine.Visibility = ViewStates.Gone;
					}

					return returnValue;
				}

				return returnValue;
			}

			return base.GetBindableView(convertView, dataContext, parent, templateId);
		}
	}
}
