/*
 * Shows a horizontal row of informer cards in a RecyclerView, one per IInformerEntityViewModel in
 * an observable collection. SetItems hands the collection to the adapter and subscribes to its
 * collection events and to each item's PropertyChanged. Collection edits become RecyclerView
 * insert, move or full-refresh notifications, and a property change rebinds that item's card.
 * InformerViewHolder.BindViewHolder turns one view model into the card's texts, sizes, fonts,
 * colours, icon and margins. Clicking a card forwards the selection to the view model bound to it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using CheeseBind;
using SolnoLor.Client.Droid.Helpers;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Banners;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.Entities.Informers;
using SolnoLor.Utilities.Helpers;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
    internal class InformersAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Holds the views of one informer card, which Cheeseknife fills from the BindView ids, and
        /// remembers the view model it was last bound to.
        /// </summary>
        private class InformerViewHolder : RecyclerView.ViewHolder
        {
            [BindView(Resource.Id.informer_icon)]
            public ImageView Icon { get; set; }

            [BindView(Resource.Id.informer_title)]
            public TextView Title { get; set; }

            [BindView(Resource.Id.informer_subtitle)]
            public TextView Subtitle { get; set; }

            [BindView(Resource.Id.main_info)]
            public TextView Info { get; set; }

            [BindView(Resource.Id.informer_card)]
            public RelativeLayout InformerCard { get; set; }

            [BindView(Resource.Id.informer_progress)]
            public ProgressBar InformerProgress { get; set; }

            /// <summary>
            /// Replaced on every bind because RecyclerView reuses holders, so a click always
            /// reaches the informer currently shown.
            /// </summary>
            private IInformerEntityViewModel _informer;
            private Context _context;

            public InformerViewHolder(View itemView, InformersAdapter adapter, Context context) : base(itemView)
            {
                Cheeseknife.Bind(this, itemView);
                _context = context;

                ItemView.Click += ItemView_Click;
            }

            /// <summary>
            /// Rebuilds every visual property of the card on each call, so nothing left over from
            /// the previous informer survives recycling.
            /// </summary>
            public void BindViewHolder(IInformerEntityViewModel informer, bool isLast, bool isFirst)
            {
                _informer = informer;

                var informerTitle = informer.Title;

                // Only the first space becomes a line break, giving a two-line title: "Tax debts"
                // becomes "Tax\r\ndebts". A title without spaces is used unchanged.
                var index = informerTitle.IndexOf(" ");
                var text = index == -1 ? informer.Title : informerTitle.Remove(index, 1).Insert(index, "\r\n");
                
                var globalMargin = (int)_context.Resources.GetDimension(Resource.Dimension.base_margin);
                var layoutParams = (RecyclerView.LayoutParams)ItemView.LayoutParameters;
                // Only the first and last cards get the base margin on their outer side; every
                // other card gets -2 on both sides. Items must be rebound whenever their position
                // at an end changes.
                layoutParams.SetMargins(isFirst ? globalMargin : -2, 0, isLast ? globalMargin : -2, 0);
                ItemView.LayoutParameters = layoutParams;
                InformerProgress.IndeterminateDrawable.SetColorFilter(Color.White, PorterDuff.Mode.Multiply);


                // The background shade is picked by priority: a Favourite type wins over
                // Prepayment status, and everything else uses the lightest grey.
                if (informer.InformerType == DebtType.Favourite)
                {
                    InformerCard.SetBackgroundColor(new Color(ContextCompat.GetColor(_context, Resource.Color.grey_E5)));
                }
                else if (informer.StatusLite == ServiceInformerStatus.Prepayment)
                {
                    InformerCard.SetBackgroundColor(new Color(ContextCompat.GetColor(_context, Resource.Color.grey_D7)));
                }
                else
                {
                    InformerCard.SetBackgroundColor(new Color(ContextCompat.GetColor(_context, Resource.Color.grey_F7)));
                }

                // The info text gets the rouble typeface on its ₽ sign and is drawn at 90% of the
                // text size.
                var infoString = SetRubbleSpan(new SpannableString(informer.InfoString));
                infoString.SetSpan(new RelativeSizeSpan(0.9f), 0, infoString.Length(), SpanTypes.ExclusiveExclusive);

                if (informer.InformerType == DebtType.OrderPayments)
                {
                    // A single debt in Order status shows the go-to-order link text instead of the
                    // amount, split at its first space and underlined.
                    if (informer is OrderPaymentsInformerViewModel informerViewModel && informer.StatusLite == ServiceInformerStatus.Order)
                    {
                        if (informerViewModel?.Debts?.Count == 1)
                        {
                            Info.SetTextSize(ComplexUnitType.Sp, 14f);

                            var modifiedstring = StringResources.Dashboard_GotoOrder.Remove(StringResources.Dashboard_GotoOrder.IndexOf(" "), 1).Insert(StringResources.Dashboard_GotoOrder.IndexOf(" "), "\r\n");

                            var spanModifiedString = new SpannableString(modifiedstring);
                            spanModifiedString.SetSpan(new UnderlineSpan(), 0, modifiedstring.Count(), SpanTypes.ExclusiveExclusive);
                            Info.TextFormatted = spanModifiedString;
                        }
                        else
                        {
                            // The sizes set in this block are overridden by the status switch
                            // below for Prepayment, Order, Correct and Overdue.
                            Info.SetTextSize(ComplexUnitType.Sp, 20f);
                            Info.TextFormatted = infoString;
                        }
                    }
                    else
                    {
                        Info.SetTextSize(ComplexUnitType.Sp, 20f);
                        Info.TextFormatted = infoString;
                    }
                }
                else
                {
                    Info.SetTextSize(ComplexUnitType.Sp, 20f);
                    Info.TextFormatted = infoString;
                }

                // While the informer is busy, the progress bar replaces the info and subtitle
                // texts.
                Utils.SetBooleanVisibility(InformerProgress, informer.IsBusy);

                Utils.SetBooleanVisibility(Info, !informer.IsBusy);
                Utils.SetBooleanVisibility(Subtitle, !informer.IsBusy);

                if (informer.HasDiscount)
                {
                    // The old total is shown only when it is positive, for example 1500 gives
                    // "1500 ₽" after the friendly formatting; otherwise the subtitle is an empty
                    // struck string.
                    var oldTot= informer.OriginalTotal > 0
                        ? TextHelper.SumToStringFrendly(informer.OriginalTotal, false)
                        : string.Empty;

                    var oldTotal = oldTot.Length > 0 ? $"{oldTot} ₽" : string.Empty;

                    var strike = new SpannableString(oldTotal);
                    // The span end is 0 for an empty string, so a zero-length span is set instead
                    // of an out-of-range one.
                    strike.SetSpan(new StrikethroughSpan(), 0, oldTotal.Length > 0 ? oldTotal.Length : 0, SpanTypes.InclusiveInclusive);

                    SetRubbleSpan(strike);
                    Subtitle.TextFormatted = strike;

                    // With a discount, the title gets no rouble span, unlike the branch without
                    // one.
                    ISpannable spannable = new SpannableString(text);

                    Title.TextFormatted = spannable;
                }
                else
                {
                    // Without a discount the subtitle is cleared so text from a recycled card does
                    // not remain.
                    Title.TextFormatted = SetRubbleSpan(new SpannableString(text));
                    Subtitle.Text = string.Empty;
                }

                // Statuses not listed keep the size from the earlier block and the font already on
                // the view.
                switch (informer.StatusLite)
                {
                    case ServiceInformerStatus.Prepayment:
                        Info.SetTextSize(ComplexUnitType.Sp, 24f);
                        CustomFontHelper.ChangeStandartFont(Info, "fonts/Roboto-Medium.ttf");
                        break;
                    case ServiceInformerStatus.Order:
                    case ServiceInformerStatus.Correct:
                    case ServiceInformerStatus.Overdue:
                        Info.SetTextSize(ComplexUnitType.Sp, informer.InformerType == DebtType.Favourite ? 20 : 16);
                        CustomFontHelper.ChangeStandartFont(Info, informer.InformerType == DebtType.Favourite ? "fonts/Roboto-Medium.ttf" : "fonts/Roboto-Regular.ttf");
                        // These statuses never show a subtitle, even when a discount set the
                        // struck old total above.
                        Subtitle.Text = string.Empty;
                        break;
                }

                var top = (int)_context.Resources.GetDimension(Resource.Dimension.base_margin);
                var right = (int)_context.Resources.GetDimension(Resource.Dimension.micro_margin);

                // Known debt types get their own icon. Any other type gets the generic indicator
                // tinted dark grey and is made visible explicitly.
                switch (informer.InformerType)
                {
                    case DebtType.Gibdd:
                        Icon.SetImageResource(Resource.Drawable.informer_gai);
                        break;
                    case DebtType.Communal:
                        Icon.SetImageResource(Resource.Drawable.informer_jkh);
                        break;
                    case DebtType.Tax:
                        Icon.SetImageResource(Resource.Drawable.informer_nalog);
                        break;
                    case DebtType.Education:
                        Icon.SetImageResource(Resource.Drawable.informer_school);
                        break;
                    case DebtType.FinePfr:
                        Icon.SetImageResource(Resource.Drawable.informer_pensionfund);
                        break;
                    case DebtType.Favourite:
                        Icon.SetImageResource(Resource.Drawable.informer_favourite);
                        break;
                    default:
                        Utils.SetBooleanVisibility(Icon, true);
                        Icon.SetImageResource(Resource.Drawable.indicatorSingle);

                        Icon.Drawable.SetColorFilter(new Color(ContextCompat.GetColor(_context, Resource.Color.dark_grey)), PorterDuff.Mode.Multiply);
                        break;
                }

                // Only the Favourite icon is pushed down by the base margin; all icons get a micro
                // margin on the right.
                Icon.SetPadding(0, informer.InformerType == DebtType.Favourite ? top : 0, right, 0);
            }

            /// <summary>
            /// Tells the bound view model it was selected; the view model handles what follows.
            /// </summary>
            private void ItemView_Click(object sender, EventArgs e)
            {
                _informer.InformerSelect(true);
            }

            /// <summary>
            /// Applies the rouble typeface to one character and returns the same instance, so calls
            /// can be chained or used for their side effect. The position is found in a copy where
            /// ₽ is replaced by "р.". This is the first ₽ unless "р." already occurs earlier in the
            /// text. Text without ₽ is returned untouched.
            /// </summary>
            private SpannableString SetRubbleSpan(SpannableString s)
            {
                var str = s.ToString();
                if (str.Contains("₽"))
                {
                    var span = new TypefaceSpanAlt(AltTypeFaces.RubbleFont);

                    s.SetSpan(span, str.Replace("₽", "р.").IndexOf("р."), str.Replace("₽", "р.").IndexOf("р.") + 1, 0);
                }

                return s;
            }
        }

        /// <summary>
        /// A null or empty collection is ignored, keeping the current items and subscriptions.
        /// Handlers are removed from the old collection before being added to the new one. Passing
        /// the same collection again therefore does not double-subscribe.
        /// </summary>
        public void SetItems(ObservableCollection<IInformerEntityViewModel> items)
        {
            if (items != null && items.Any())
            {
                if (_items != null)
                {
                    _items.CollectionChanged -= OnCollectionChanged;
                    foreach (IInformerEntityViewModel informer in _items)
                    {
                        informer.PropertyChanged -= OnInformerPropertyChanged;
                    }
                }

                _items = items;

                if (_items != null)
                    foreach (IInformerEntityViewModel informer in _items)
                    {
                        informer.PropertyChanged += OnInformerPropertyChanged;
                    }


                NotifyDataSetChanged();

                // Subscribed after the full refresh, so only later edits arrive as collection
                // events.
                _items.CollectionChanged += OnCollectionChanged;
            }
        }


        /// <summary>
        /// The adapter does not copy this collection; edits made by its owner reach the list
        /// through the CollectionChanged handler.
        /// </summary>
        private ObservableCollection<IInformerEntityViewModel> _items;
        private Context _context;

        private ServicesViewModel _viewModel;

        /// <summary>
        /// Kept for scrolling to the start. A Move or Add to index 0 needs the adapter to be
        /// attached first.
        /// </summary>
        private RecyclerView _recycler;

        public InformersAdapter(Context context, ServicesViewModel viewModel, BannersContainer bc)
        {
            _context = context;
            _viewModel = viewModel;
        }

        public override void OnAttachedToRecyclerView(RecyclerView recyclerView)
        {
            base.OnAttachedToRecyclerView(recyclerView);
            _recycler = recyclerView;
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Move and Add get targeted RecyclerView notifications. Remove, Replace and Reset
            // refresh the whole list, since first/last margins depend on position.
            if (e.OldItems != null)
                foreach (IInformerEntityViewModel informer in e.OldItems)
                    informer.PropertyChanged -= OnInformerPropertyChanged;
            // Property subscriptions follow the items in and out of the collection, whatever the
            // action.
            if (e.NewItems != null)
                foreach (IInformerEntityViewModel informer in e.NewItems)
                    informer.PropertyChanged += OnInformerPropertyChanged;

            if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Replace || e.Action == NotifyCollectionChangedAction.Reset)
            {
                NotifyDataSetChanged();
            }

            if (e.Action == NotifyCollectionChangedAction.Move)
            {
                // An item moved to the front is scrolled into view, and position 0 is refreshed so
                // its margins are recalculated.
                if (e.NewStartingIndex == 0)
                {
                    _recycler.ScrollToPosition(0);

                    if (ItemCount > 0)
                    {
                        NotifyItemChanged(0);
                    }
                }

                NotifyItemMoved(e.OldStartingIndex, e.NewStartingIndex);
            }

            // After the insert every item is rebound, because the new item can change which card
            // is first or last. ItemCount already includes the new item here.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                if (e.NewStartingIndex == 0)
                {
                    _recycler.ScrollToPosition(0);
                }

                NotifyItemInserted(e.NewStartingIndex);

                for (var i = 0; i < ItemCount; i++)
                {
                    NotifyItemChanged(i);
                }
            }
        }

        /// <summary>
        /// The count check avoids indexing past the collection if the RecyclerView asks for a
        /// position the current items do not have.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (_items != null && _items.Count > position)
            {
                var informer = _items[position];

               
                ((InformerViewHolder) holder).BindViewHolder(informer, position == (ItemCount - 1), position == 0);
            }
        }

        /// <summary>
        /// Any property change rebinds the whole card. An informer no longer in the collection
        /// removes its own handler instead of triggering an update.
        /// </summary>
        private void OnInformerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is IInformerEntityViewModel && _items != null)
            {
                var index = _items.IndexOf(sender as IInformerEntityViewModel);
                if (index < 0)
                {
                    ((IInformerEntityViewModel)sender).PropertyChanged -= OnInformerPropertyChanged;
                    return;
                }
                NotifyItemChanged(index);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The card is inflated with its parent for layout parameters but not attached, since
            // RecyclerView adds the view itself.
            return new InformerViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.informer_card, parent, false), this, _context);
        }

        /// <summary>
        /// Zero until SetItems receives a non-empty collection.
        /// </summary>
        public override int ItemCount => _items?.Count ?? 0;
    }
}
