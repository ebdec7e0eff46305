/*
 * Shows a bill's payment options as one flat list of group headers and option rows. When the bound
 * source is a dictionary from group name to options, HandleDataSetChanged replaces it with a list
 * of tuples (group index, display text, option), where a null option marks a header.
 * GetBindableView then inflates a header layout or an option layout per tuple. For option rows it
 * picks an icon from the option's method, group, card type and pay system codes, and wires clicks
 * to commands on the BillViewModel that the constructor resolves from the current-view-model
 * plugin.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using MvvmCross.Platform;
using MvvmCross.Binding.Droid.Views;
using SolnoLor.Business.Droid.Converters;
using SolnoLor.Business.Droid.Helpers;
using SolnoLor.Common;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.ViewModels;
using SolnoLor.Entities.Payment;

namespace SolnoLor.Business.Droid.Extensions
{
    public class BillPaymentOptionAdapter : MvxAdapterWithChangedEvent
	{
        /// <summary>
        /// Resolved once with `as`, so it is null whenever the current view model is not a
        /// BillViewModel; the row click handlers and the bank-card header check both dereference
        /// it.
        /// </summary>
        private BillViewModel _viewModel;
        private Context _context;
        List<int> _collapsedGroup = new List<int>();

        public BillPaymentOptionAdapter(Context context) : base(context)
        {
            _context = context;
            _viewModel = Mvx.Resolve<ICurrentViewModelPlugin>().ViewModel as BillViewModel;
            // Hooking the change event means every new source gets a chance to be flattened before
            // any row is built.
            DataSetChanged += HandleDataSetChanged;
        }

        void HandleDataSetChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only a dictionary source is converted; after it is replaced by the flattened list
            // this test is false, so the assigned list is not flattened a second time.
            if (ItemsSource is Dictionary<string, List<PayOption>>)
            {
                ItemsSource = FlattenDictionary(ItemsSource as Dictionary<string, List<PayOption>>);
            }
        }

        /// <summary>
        /// Null until the source has been flattened; the last-in-group separator check in
        /// GetBindableView reads it.
        /// </summary>
        public List<Tuple<int, string, PayOption>> ItemSourceCasted => 
            ItemsSource as List<Tuple<int, string, PayOption>>;

        /// <summary>
        /// Group numbers follow dictionary enumeration order, and each group yields its header
        /// before its options. Example: {"Cards": [a, b], "Wallets": []} gives (0,"Cards",null),
        /// (0,a.PayMethodFriendlyName,a), (0,b.PayMethodFriendlyName,b), (1,"Wallets",null).
        /// </summary>
        List<Tuple<int, string, PayOption>> FlattenDictionary(Dictionary<string, List<PayOption>> dict)
        {
            var ls = new List<Tuple<int, string, PayOption>>();
            // Stays null, so header tuples carry no option and GetBindableView can tell them from
            // rows.
            PayOption po = null;
            int counter = 0;
            foreach (var kvp in dict)
            {
                ls.Add(Tuple.Create(counter, kvp.Key, po));
                // A group with a null or empty list still keeps its header, and the group number
                // advances below either way.
                if (kvp.Value != null && kvp.Value.Count > 0)
                {
                    foreach (PayOption p in kvp.Value)
                    {
                        ls.Add(Tuple.Create(counter, p.PayMethodFriendlyName, p));
                    }
                }
                counter++;
            }
            return ls;
        }

        /// <summary>
        /// Tuple items never reuse convertView: each call inflates a fresh layout, so click
        /// handlers added here are never stacked on a recycled view.
        /// </summary>
        protected override View GetBindableView(View convertView, object dataContext, ViewGroup parent, int templateId)
        {
	        var item = dataContext as Tuple<int, string, PayOption>;
            if (item != null)
            {
                //paymentoption instance
                if (item.Item3 != null)
                {
                    // Inflation needs the context to be an Activity; if it is not, view is null,
                    // this branch is skipped and the item falls through to the base view at the
                    // end.
                    var view = (_context as Activity)?.LayoutInflater.Inflate(Resource.Layout.ListItemPaymentOption, null);
                    if (view != null)
                    {
                        view.Clickable = true;
                        // The handler captures this row's tuple, so a tap selects exactly the
                        // option the row was built for.
                        view.Click += delegate
                        {
                            _viewModel.SelectPayOptionCommand.Execute(item.Item3);
                        };

                        var tvName = view.FindViewById<TextView>(Resource.Id.tvName);
                        tvName.Text = item.Item2;

                        var ivPaymentIco = view.FindViewById<ImageView>(Resource.Id.ivPaymentIco);

                        var paymentInstrumentDescription = view.FindViewById<TextView>(Resource.Id.tv_payment_instrument_description);

                        // Bank-card rows start with the generic card icon; a known card type code,
                        // compared in lower case, swaps it, and any other code keeps the generic
                        // one.
                        if (item.Item3.PayMethod.Code == "BANK_CARD")
                        {
                            var image1 = Resource.Drawable.ExampleBankCardIco;
                            if (item.Item3.CardInfo != null)
                            {
                                switch (item.Item3.CardInfo.CardTypeCode.ToLower())
                                {
                                    case "visa":
                                        image1 = Resource.Drawable.VisaIco;
                                        break;
                                    case "mc":
                                        image1 = Resource.Drawable.MastercardIco;
                                        break;
                                    case "mir":
                                        image1 = Resource.Drawable.MirIco;
                                        break;
                                    case "maestro":
                                        image1 = Resource.Drawable.MaestroIco;
                                        break;
                                    default:
                                        image1 = Resource.Drawable.ExampleBankCardIco;
                                        break;
                                }

                                tvName.Text = item.Item2;

                                // With card info present the row shows the payment instrument's
                                // name under the title; without it the description line is hidden.
                                paymentInstrumentDescription.Visibility = ViewStates.Visible;
                                paymentInstrumentDescription.Text = item.Item3.PaymentInstrument.Name;
                            }
                            else
                            {
                                paymentInstrumentDescription.Visibility = ViewStates.Gone;
                            }
                            // Only bank-card rows get an icon set at this point; other rows keep
                            // the layout's default unless a switch below sets one.
                            ivPaymentIco.SetImageDrawable(ContextCompat.GetDrawable(Application.Context, image1));
                        }
                        else
                        {
                            paymentInstrumentDescription.Visibility = ViewStates.Gone;
                        }

                        var tvComissionSize = view.FindViewById<TextView>(Resource.Id.tvCommissionSize);
                        var tvPaymentAmout = view.FindViewById<TextView>(Resource.Id.tvPaymentAmount);

                        // The amount shown is fee plus amount, formatted with invariant culture
                        // before conversion. Example: Fee 15.5 and Amount 100 pass "115.5" to the
                        // converter.
                        tvPaymentAmout.Text = RoubleWithCentsConverter.GetConvertedValue((item.Item3.Fee + item.Item3.Amount).ToString(CultureInfo.InvariantCulture));

                        // A zero fee hides the commission; any other fee shows it with a "+"
                        // prefix and makes the help icon run ShowWhyComissionCommand.
                        if (item.Item3.Fee == 0)
                            tvComissionSize.Visibility = ViewStates.Gone;
                        else
                        {
                            tvComissionSize.Visibility = ViewStates.Visible;
                            tvComissionSize.Text = string.Format("+{0}",
                                RoubleWithCentsConverter.GetConvertedValue((item.Item3.Fee).ToString(CultureInfo.InvariantCulture)));

                            view.FindViewById<View>(Resource.Id.ivHelpIco).Click += (sender, e) =>
                            {
                                _viewModel.ShowWhyComissionCommand.Execute(null);
                            };
                        }

                        // Mobile-phone rows pick the operator icon by exact pay system name; a
                        // name not in the switch keeps whatever icon the row already has.
                        if (item.Item3.PayMethod.Code == "MOBTEL")
                        {
                            switch (item.Item3.PaySystem.Name)
                            {
                                case "Билайн":
                                    ivPaymentIco.SetImageResource(Resource.Drawable.BeelineIco);
                                    break;
                                case "МТС":
                                    ivPaymentIco.SetImageResource(Resource.Drawable.MtsIco);
                                    break;
                                case "Мегафон":
                                    ivPaymentIco.SetImageResource(Resource.Drawable.MegafonIco);
                                    break;
                                case "TELE2":
                                    ivPaymentIco.SetImageResource(Resource.Drawable.Tele2Ico);
                                    break;
                                case "Ростелеком Урал (Utel)":
                                    ivPaymentIco.SetImageResource(Resource.Drawable.LordarelMobileIco);
                                    break;
                            }
                        }
                        // E-money rows run after the earlier icon choices, so their icon wins; an
                        // unmatched method code gets the generic e-money icon.
                        if (item.Item3.PayMethodGroup.Code == "EMONEY")
                        {
                            switch (item.Item3.PayMethod.Code)
                            {
                                case "QIWI":
                                    ivPaymentIco.SetImageResource(Resource.Drawable.QiwiIco);
                                    break;
                                case "YADENGI":
                                    ivPaymentIco.SetImageResource(Resource.Drawable.YandexIco);
                                    break;
                                case "webmoney":
                                    ivPaymentIco.SetImageResource(Resource.Drawable.WebMoneyIco);
                                    break;
                                case "elplat":
                                    ivPaymentIco.SetImageResource(Resource.Drawable.ElPlatIco);
                                    break;
                                default:
                                    ivPaymentIco.SetImageResource(Resource.Drawable.EMoneyIco);
                                    break;
                            }
                        }
                        // Only in the first group, rows whose text equals either card string hide
                        // amount and commission, even when the fee branch above made the
                        // commission visible.
                        if (item.Item1 == 0)
                        {
                            if (item.Item2.Equals(StringResources.PayAnotherCard) || item.Item2.Equals(StringResources.PayCard))
                            {
                                view.FindViewById<TextView>(Resource.Id.tvPaymentAmount)
                                    .SetBooleanVisibility(false);
                                view.FindViewById<TextView>(Resource.Id.tvCommissionSize)
                                    .SetBooleanVisibility(false);
                            }
                        }

                        // Tuple equality compares all three components, so this is true only for
                        // the final tuple of this row's group; that row drops its separator, and
                        // both paths return the same view.
                        if (item.Equals(ItemSourceCasted.Last(x => x.Item1 == item.Item1)))
                        {
                            var separator = view.FindViewById<View>(Resource.Id.view_payment_separator);
                            if (separator != null)
                                separator.Visibility = ViewStates.Gone;
                            return view;
                        }
                        return view;
                    }
                }
                else
                {
                    // Header tuples (null option) use the group layout; if the context is not an
                    // Activity, the null view is still returned below.
                    var view = (_context as Activity)?.LayoutInflater.Inflate(Resource.Layout.ListGroupPaymentOption, null);
                    if (view != null)
                    {
                        var tvGroupName = view.FindViewById<TextView>(Resource.Id.tvGroupName);
                        tvGroupName.Text = item.Item2;
                        tvGroupName.ChangeStandartFont("fonts/Roboto-Medium.ttf");

                        var tvMobileBeeline = view.FindViewById<TextView>(Resource.Id.tvMobileBeelineGroupInfo);
                        // For this one group name the extra info line shows only when the entered
                        // amount or the bill amount lies strictly between 0 and 1. Example:
                        // AmountParsed 0.5 shows it; 1.0 with no qualifying bill amount hides it.
                        // A null Bill compares as false.
                        if (item.Item2 == "Банковские карты")
                        {
                            var info = _viewModel.AmountParsed > 0.0m && _viewModel.AmountParsed < 1.0m ||
                                       (_viewModel.Bill?.Amount > 0.0m && _viewModel.Bill?.Amount < 1.0m)
                                ? true
                                : false;
                            tvMobileBeeline.SetBooleanVisibility(info);
                        }
                        else
                        {
                            tvMobileBeeline.SetBooleanVisibility(false);
                        }
                    }
                    return view;
                }
            }

            // Reached for a data context that is not a payment tuple, or for an option row whose
            // view could not be inflated.
            return base.GetBindableView(convertView, dataContext, parent, templateId);
        }
    }
}
