/*
 * Feeds a RecyclerView with informer cards built from an observable collection of informer view
 * models. SetItems subscribes to the collection and to each item's PropertyChanged, and the
 * handlers turn those events into RecyclerView notifications, so cards redraw as the view models
 * change. OnCreateViewHolder inflates each card, and the nested holder's BindViewHolder picks its
 * background, texts, fonts, sizes and icon from the informer's type and status. The RecyclerView
 * kept from OnAttachedToRecyclerView is scrolled when items move or arrive at the front. Tapping a
 * card calls InformerSelect on the item last bound to it.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using CheeseBind;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using SolnoLor.Common.Business.ViewModels.Entities.Informers;
using SolnoLor.Business.Droid.Helpers;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Banners;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Entities;
using System.Collections.ObjectModel;
using SolnoLor.Common.Extensions;
using SolnoLor.Utilities.Helpers;

namespace SolnoLor.Business.Droid.Extensions.Adapters
{
    class InformersAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// The current data source; null until SetItems receives a non-empty collection, and
        /// ItemCount reports 0 while it is null.
        /// </summary>
        private ObservableCollection<IInformerEntityViewModel> _items;
        /// <summary>
        /// Used by the holders to read dimensions and colors.
        /// </summary>
        private Context _context;
        private ServicesViewModel _viewModel;
        /// <summary>
        /// Set only in OnAttachedToRecyclerView and used by OnCollectionChanged to scroll, so Move
        /// or Add events must not arrive before the adapter is attached.
        /// </summary>
        private RecyclerView _recycler;

        public InformersAdapter(Context context, ServicesViewModel viewModel, BannersContainer bc)
        {
            _context = context;
            _viewModel = viewModel;
        }

        /// <summary>
        /// Replaces the source and moves all subscriptions to it; a null or empty collection is
        /// ignored, leaving the previous items and handlers in place.
        /// </summary>
        public void SetItems(ObservableCollection<IInformerEntityViewModel> items)
        {
            if (items != null && items.Any())
            {
                if (_items != null)
                {
                    // Detaching from the old collection and its items first keeps it from driving
                    // notifications on this adapter after the swap.
                    _items.CollectionChanged -= OnCollectionChanged;
                    if (_items != null)
                    {
                        foreach (var item in _items)
                            item.PropertyChanged -= OnInformerPropertyChanged;
                    }
                }

                _items = items;
                if (_items != null)
                {
                    foreach (var item in _items)
                        item.PropertyChanged += OnInformerPropertyChanged;
                }

                // The full refresh comes before the CollectionChanged subscription, so every row
                // is rebound from the new source before row-level events are handled.
                NotifyDataSetChanged();

                _items.CollectionChanged += OnCollectionChanged;
            }
        }

        public override void OnAttachedToRecyclerView(RecyclerView recyclerView)
        {
            base.OnAttachedToRecyclerView(recyclerView);
            _recycler = recyclerView;
        }

        /// <summary>
        /// Move and Add raise row-level notifications. Removes, replaces and resets refresh the
        /// whole list.
        /// </summary>
        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Item subscriptions follow the collection: removed items stop raising row refreshes,
            // and added items start, whatever the action.
            if (e.OldItems != null)
            {
                foreach (IInformerEntityViewModel item in e.OldItems)
                    item.PropertyChanged -= OnInformerPropertyChanged;
            }
            if (e.NewItems != null)
            {
                foreach (IInformerEntityViewModel item in e.NewItems)
                    item.PropertyChanged += OnInformerPropertyChanged;
            }

            if (e.Action == NotifyCollectionChangedAction.Move)
            {
                // A move to the front scrolls to the top and refreshes row 0 before the move is
                // announced, because each card's margins depend on whether it is first.
                if (e.NewStartingIndex == 0)
                {
                    _recycler.ScrollToPosition(0);
                    if (ItemCount > 0)
                        NotifyItemChanged(0);
                }

                NotifyItemMoved(e.OldStartingIndex, e.NewStartingIndex);
            }

            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                if (e.NewStartingIndex == 0)
                    _recycler.ScrollToPosition(0);
                NotifyItemInserted(e.NewStartingIndex);
                // Each row is rebound after an insert because the first and last cards get
                // different margins, and an insert can change which rows those are.
                for (int i = 0; i < ItemCount; i++)
                    NotifyItemChanged(i);
            }

            if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Replace || e.Action == NotifyCollectionChangedAction.Reset)
                NotifyDataSetChanged();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Positions beyond the current count are skipped, leaving the holder as it was.
            if (_items != null && _items.Count > position)
            {
                // The last flag drives the trailing margin and the first flag the leading margin;
                // with three items, position 0 is first only, 2 is last only, and 1 is neither.
                var item = _items[position];
                ((InformerViewHolder)holder).BindViewHolder(item, position == ItemCount - 1, position == 0);
            }
        }

        void OnInformerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A property change on one informer refreshes only its row, found by its current index
            // in the collection.
            if (sender is IInformerEntityViewModel informer)
            {
                if (_items != null)
                {
                    int index = _items.IndexOf(informer);
                    NotifyItemChanged(index);
                }
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The card is inflated without attaching it to the parent, since the RecyclerView adds
            // it itself.
            return new InformerViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.control_informer_card, parent, false), this, _context);
        }

        public override int ItemCount
        {
            get { return _items?.Count ?? 0; }
        }

        class InformerViewHolder : RecyclerView.ViewHolder
        {
            [BindView(Resource.Id.InformerIcon)]
            public ImageView Icon { get; set; }

            [BindView(Resource.Id.InformerTitle)]
            public TextView Title { get; set; }

            [BindView(Resource.Id.InformerSubTitle)]
            public TextView Subtitle { get; set; }

            [BindView(Resource.Id.InformerInfo)]
            public TextView Info { get; set; }

            [BindView(Resource.Id.InformerCard)]
            public RelativeLayout InformerCard { get; set; }

            [BindView(Resource.Id.InformerProgress)]
            public ProgressBar InformerProgress { get; set; }

            private IInformerEntityViewModel _informer;
            private Context _context;

            public InformerViewHolder(View itemView, InformersAdapter adapter, Context context) : base(itemView)
            {
                // Fills the BindView properties from the inflated card; every later use of Icon,
                // Title, Subtitle, Info, InformerCard and InformerProgress depends on this call.
                Cheeseknife.Bind(this, itemView);

                _context = context;

                // Subscribed once per holder, but the handler reads _informer, so a click always
                // acts on the item most recently bound to this holder.
                ItemView.Click += ItemView_Click;
            }

            public void BindViewHolder(IInformerEntityViewModel informer, bool isLast, bool isFirst)
            {
                // Kept for the click handler; it is replaced on every bind as the holder is
                // recycled.
                _informer = informer;

                // Text sizes below are read as pixel dimensions and divided by this density, then
                // applied as Sp; a 28-pixel dimension at density 2 becomes 14 sp.
                var density = ItemView.Resources.DisplayMetrics.Density;

                // Only the first space of the title becomes a line break: "Tax debts here" turns
                // into "Tax\r\ndebts here", and a title without a space stays as it is.
                int idx = informer.Title.IndexOf(" ", StringComparison.Ordinal);
                string titleText;
                if (idx > -1 && idx < informer.Title.Length)
                    titleText = informer.Title.Remove(idx, 1).Insert(idx, "\r\n");
                else
                    titleText = informer.Title;

                // The dimension is returned in pixels and truncated to an int for use as a margin.
                int padding = (int)_context.Resources.GetDimension(Resource.Dimension.informers_cards_padding);

                if (ItemView.LayoutParameters is RecyclerView.LayoutParams itemLayoutParams)
                {
                    // The first card gets the padding on its left, the last on its right, and
                    // every other side gets -2 pixels; a lone item gets the padding on both sides.
                    itemLayoutParams.SetMargins(isFirst ? padding : -2, 0, isLast ? padding : -2, 0);
                    ItemView.LayoutParameters = itemLayoutParams;
                }

                // Multiplying by white tints the progress drawable with its own colors on every
                // bind.
                InformerProgress.IndeterminateDrawable.SetColorFilter(Color.White, PorterDuff.Mode.Multiply);

                string infoStr = informer.InfoString;

                // Size and text are reset on every bind so that values left by a previous item on
                // a recycled holder do not carry over.
                Info.SetTextSize(Android.Util.ComplexUnitType.Sp, ItemView.Resources.GetDimension(Resource.Dimension.informer_unknown_info_textsize) / density);
                Info.Text = infoStr;

                // While the informer is busy only the progress bar shows; Info and Subtitle return
                // once IsBusy is false.
                InformerProgress.SetBooleanVisibility(informer.IsBusy);
                Info.SetBooleanVisibility(!informer.IsBusy);
                Subtitle.SetBooleanVisibility(!informer.IsBusy);

                // Every informer type other than Audit and KnoRisk uses the general card:
                // background from Unknown versus any other status, a title with optional discount,
                // and Info styled by status.
                if (informer.InformerType != DebtType.Audit && informer.InformerType != DebtType.KnoRisk)
                {
                    switch (informer.Status)
                    {
                        case ServiceInformerStatus.Unknown:
                            {
                                InformerCard.SetBackgroundResource(Resource.Drawable.informer_card_background);
                                break;
                            }
                        default:
                            {
                                InformerCard.SetBackgroundResource(Resource.Drawable.informer_card_background_pay);
                                break;
                            }
                    }

                    if (informer.HasDiscount)
                    {
                        // The struck-through subtitle shows the original total with the ruble
                        // sign, or nothing when OriginalTotal is not positive; the span end falls
                        // back to 0 for empty text.
                        var sum = informer.OriginalTotal > 0 ? TextHelper.SumToStringFrendly(informer.OriginalTotal, true, false) : string.Empty;
                        var sumStr = sum.Length > 0 ? $"{sum} ₽" : string.Empty;
                        SpannableString ss1 = new SpannableString(sumStr);
                        ss1.SetSpan(new StrikethroughSpan(), 0, sumStr.Length > 0 ? sumStr.Length : 0, SpanTypes.InclusiveInclusive);
                        SetRubbleSpan(ss1);
                        Subtitle.TextFormatted = ss1;

                        // With DiscountConst 15 the title reads "<title> -15%"; with 0 the title
                        // keeps a trailing space and no percentage.
                        var discountText = informer.DiscountConst > 0 ? $"-{informer.DiscountConst}%" : string.Empty;
                        var spn = new SpannableString($"{titleText} {discountText}");
                        Title.TextFormatted = spn;
                    }
                    else
                    {
                        Title.TextFormatted = SetRubbleSpan(new SpannableString(titleText));
                        Subtitle.Text = string.Empty;
                    }

                    // Statuses not listed here keep the size and font already applied above, and
                    // the text color left by any earlier bind of this holder.
                    switch (informer.Status)
                    {
                        case ServiceInformerStatus.Unknown:
                            {
                                if (informer.InfoString.IsNotNullOrEmpty())
                                    Info.Text = informer.InfoString;

                                Info.SetTextSize(Android.Util.ComplexUnitType.Sp, ItemView.Resources.GetDimension(Resource.Dimension.informer_unknown_info_textsize) / density);
                                // Unknown status gets the medium font; Ok, Debt and HasRisks get
                                // the regular font and the blank text color with their own sizes.
                                CustomFontHelper.ChangeStandartFont(Info, "fonts/Roboto-Medium.ttf", TypefaceStyle.Normal);
                                break;
                            }
                        case ServiceInformerStatus.Ok:
                            {
                                Info.SetTextSize(Android.Util.ComplexUnitType.Sp, ItemView.Resources.GetDimension(Resource.Dimension.informer_blank_info_textsize) / density);
                                Info.SetTextColor(new Color(Android.Support.V4.Content.ContextCompat.GetColor(_context, Resource.Color.informer_text_color_blank)));
                                CustomFontHelper.ChangeStandartFont(Info, "fonts/Roboto-Regular.ttf", TypefaceStyle.Normal);
                                break;
                            }
                        case ServiceInformerStatus.Debt:
                        case ServiceInformerStatus.HasRisks:
                            {
                                Info.SetTextSize(Android.Util.ComplexUnitType.Sp, ItemView.Resources.GetDimension(Resource.Dimension.informer_debt_info_textsize) / density);
                                Info.SetTextColor(new Color(Android.Support.V4.Content.ContextCompat.GetColor(_context, Resource.Color.informer_text_color_blank)));
                                CustomFontHelper.ChangeStandartFont(Info, "fonts/Roboto-Regular.ttf", TypefaceStyle.Normal);
                                break;
                            }
                    }
                }
                else if (informer.InformerType == DebtType.Audit)
                {
                    // Audit cards need the audit-specific totals and strings; if the cast fails, a
                    // new instance with HasRisks status stands in, so the HasRisks branch styles
                    // Info.
                    AuditInformerViewModel aminf = informer as AuditInformerViewModel;

                    Title.TextFormatted = SetRubbleSpan(new SpannableString(titleText));
                    Subtitle.Text = string.Empty;

                    if (aminf == null)
                        aminf = new AuditInformerViewModel() { Status = ServiceInformerStatus.HasRisks };

                    CustomFontHelper.ChangeStandartFont(Info, "fonts/Roboto-Regular.ttf", TypefaceStyle.Normal);

                    // Every listed status except Content uses the pay background; Content switches
                    // to the plain background and replaces Info with audit amounts.
                    switch (aminf.Status)
                    {
                        case ServiceInformerStatus.Expired:
                        case ServiceInformerStatus.Paid:
                            {
                                InformerCard.SetBackgroundResource(Resource.Drawable.informer_card_background_pay);
                                break;
                            }
                        case ServiceInformerStatus.Ok:
                            {
                                InformerCard.SetBackgroundResource(Resource.Drawable.informer_card_background_pay);
                                Info.SetTextSize(Android.Util.ComplexUnitType.Sp, ItemView.Resources.GetDimension(Resource.Dimension.informer_blank_info_textsize) / density);
                                Info.SetTextColor(new Color(Android.Support.V4.Content.ContextCompat.GetColor(_context, Resource.Color.informer_text_color_blank)));
                                break;
                            }
                        case ServiceInformerStatus.Debt:
                        case ServiceInformerStatus.HasRisks:
                            {
                                InformerCard.SetBackgroundResource(Resource.Drawable.informer_card_background_pay);
                                Info.SetTextSize(Android.Util.ComplexUnitType.Sp, ItemView.Resources.GetDimension(Resource.Dimension.informer_debt_info_textsize) / density);
                                Info.SetTextColor(new Color(Android.Support.V4.Content.ContextCompat.GetColor(_context, Resource.Color.informer_text_color_blank)));
                                break;
                            }
                        case ServiceInformerStatus.Content:
                            {
                                // In the Content case, both current and upcoming amounts are shown
                                // when either total is positive. Otherwise PastString is shown
                                // alone.
                                Subtitle.Text = "";
                                InformerCard.SetBackgroundResource(Resource.Drawable.informer_card_background);

                                // Either total above zero shows both lines; only when both are
                                // zero or less does PastString appear alone.
                                if (aminf.TotalCurrent > 0 || aminf.TotalUpcoming > 0)
                                {
                                    // The base size is 2 sp so that the relative spans set the
                                    // real sizes: 7f gives 14 sp for the current line and 6f gives
                                    // 12 sp for the upcoming line.
                                    Info.SetTextSize(Android.Util.ComplexUnitType.Sp, 2);
                                    SpannableString ss1 = new SpannableString(aminf.CurrentString);
                                    ss1.SetSpan(new ForegroundColorSpan(new Color(Android.Support.V4.Content.ContextCompat.GetColor(_context, Resource.Color.informer_audit_text_current))), 0, ss1.Length(), SpanTypes.ExclusiveExclusive);
                                    ss1.SetSpan(new RelativeSizeSpan(7f), 0, ss1.Length(), SpanTypes.ExclusiveExclusive);
                                    Info.TextFormatted = ss1;

                                    // The leading newline puts the upcoming amount on its own line
                                    // after the appended current amount.
                                    SpannableString ss2 = new SpannableString($"\n{aminf.UpcomingString}");
                                    ss2.SetSpan(new ForegroundColorSpan(new Color(Android.Support.V4.Content.ContextCompat.GetColor(_context, Resource.Color.informer_audit_text_upcoming))), 0, ss2.Length(), SpanTypes.ExclusiveExclusive);
                                    ss2.SetSpan(new RelativeSizeSpan(6f), 0, ss2.Length(), SpanTypes.ExclusiveExclusive);
                                    Info.Append(ss2);
                                }
                                else
                                {
                                    Info.SetTextSize(Android.Util.ComplexUnitType.Sp, ItemView.Resources.GetDimension(Resource.Dimension.informer_blank_info_textsize) / density);
                                    Info.SetTextColor(new Color(Android.Support.V4.Content.ContextCompat.GetColor(_context, Resource.Color.informer_audit_text_current)));
                                    Info.Text = aminf.PastString;
                                }
                                break;
                            }
                    }
                }
                else
                {
                    // A failed cast falls back to a new instance with HasRisks status, and then
                    // the title and action text come from that instance rather than from the bound
                    // informer.
                    KnoRisksInformerViewModel fminf = informer as KnoRisksInformerViewModel;
                    if (fminf == null)
                        fminf = new KnoRisksInformerViewModel() { Status = ServiceInformerStatus.HasRisks };

                    InformerCard.SetBackgroundResource(Resource.Drawable.transferal_informer_background);

                    Info.Text = fminf.ActionText;
                    Info.SetTextSize(Android.Util.ComplexUnitType.Sp, ItemView.Resources.GetDimension(Resource.Dimension.informer_blank_info_textsize) / density);

                    Title.Text = fminf.Title;
                    Title.SetTextSize(Android.Util.ComplexUnitType.Sp, ItemView.Resources.GetDimension(Resource.Dimension.informer_debt_info_textsize) / density);
                    // The title here allows up to four lines and uses the debt size, and the
                    // subtitle is removed from the layout rather than emptied.
                    Title.SetMaxLines(4);
                    Subtitle.Visibility = ViewStates.Gone;
                }

                // The four named types set an image without changing visibility, Unknown hides the
                // icon, and any other type only makes it visible.
                switch (informer.InformerType)
                {
                    case DebtType.Alimony:
                        Icon.SetImageResource(Resource.Drawable.ic_alimony);
                        break;
                    case DebtType.Audit:
                        Icon.SetImageResource(Resource.Drawable.ic_audit);
                        break;
                    case DebtType.Finance:
                        Icon.SetImageResource(Resource.Drawable.ic_fin);
                        break;
                    case DebtType.KnoRisk:
                        Icon.SetImageResource(Resource.Drawable.ic_transfer);
                        break;
                    case DebtType.Unknown:
                        Icon.SetBooleanVisibility(false);
                        break;
                    default:
                        Icon.SetBooleanVisibility(true);
                        break;
                }
            }

            private void ItemView_Click(object sender, EventArgs e)
            {
                // Selection is reported to the view model; the adapter itself does not change on a
                // click.
                _informer.InformerSelect(true);
            }

            /// <summary>
            /// Gives the ruble sign its own typeface and returns the same SpannableString so calls
            /// can be chained inline.
            /// </summary>
            private SpannableString SetRubbleSpan(SpannableString s)
            {
                string str = s.ToString();
                if (str.Contains("₽"))
                {
                    var rubbleTypeFaceSpan = new TypefaceSpanAlt(AltTypeFaces.RubbleFont);
                    // The span covers one character starting at the first "р." in the text after
                    // swapping each ruble sign for "р."; for "1 200 ₽" that is index 6, the sign
                    // itself.
                    s.SetSpan(rubbleTypeFaceSpan, str.Replace("₽", "р.").IndexOf("р.", StringComparison.Ordinal), str.Replace("₽", "р.").IndexOf("р.", StringComparison.Ordinal) + 1, 0);
                }

                return s;
            }
        }
    }
}
