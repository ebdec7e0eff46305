/*
 * Shows debts in a swipeable RecyclerView with sticky group headers. SetItems flattens its input
 * into one list that mixes GroupHolderContext header entries and IDebt entries. The source is
 * either a flat debt list, which gets one total header in front, or fines grouped by FinesGroup,
 * which gets a header before each group. GetItemViewType uses the class of each entry to pick a
 * holder. The IStickyHeaderInterface methods walk the same list to find and bind the header for
 * any position. DebtViewHolder and GrpViewHolder send clicks to commands on the view model given
 * to the constructor.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using CheeseBind;
using org.dorvoria.SwipeOutView;
using SolnoLor.Business.Droid.Helpers;
using SolnoLor.Common;
using SolnoLor.Common.Business.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Entities.Informers;
using SolnoLor.Common.ViewModels.Informers;
using SolnoLor.Utilities.Helpers;
using MvvmCross.Platform;
using SolnoLor.Entities.CustomServices;

namespace SolnoLor.Business.Droid.Extensions.Adapters
{
    public class DebtsListAdapter : SwipeableRecyclerAdapter, HeaderItemDecoration.IStickyHeaderInterface
    {
        /// <summary>
        /// Mixes header contexts and debts in display order; it stays null until SetItems gets a
        /// non-null source.
        /// </summary>
        List<object> _items;
        Context _context;
        DebtsViewModel_Business _viewModel;
        ViewGroup _ig;
        /// <summary>
        /// View type codes returned by GetItemViewType; OnCreateViewHolder treats any code other
        /// than GROUP_ITEM_TYPE as a debt.
        /// </summary>
        private const int DEBT_ITEM_TYPE = 0;
        private const int GROUP_ITEM_TYPE = 2;
        /// <summary>
        /// When set, HeaderClick sends this group's Fgroup to SelectGroupCommand; when null it
        /// sends null.
        /// </summary>
        public DebtsListAdapter.GrpViewHolder.GroupHolderContext FinesGroup;
        private bool IsClickableHeader = true;

        public DebtsListAdapter(Context context, DebtsViewModel_Business vm, ViewGroup ig)
        {
            _context = context;
            _viewModel = vm;
            _ig = ig;
        }

        public List<object> Items
        {
            get
            {
                return _items;
            }
        }

        /// <summary>
        /// A null source returns early, keeping the previous list and skipping the refresh.
        /// </summary>
        public void SetItems(IEnumerable<object> source)
        {
            var newItemsSource = new List<object>();

            if (source == null)
            {
                return;
            }

            // A flat list of debts gets one total header in front of it. Its title includes the
            // informer's last update time for the current filter, when there is one.
            if (source is IEnumerable<IDebt>)
            {
                var informerTime = Mvx.Resolve<InformersContainer>().GetInformerByType(_viewModel.CurrentFilter.Value)?.LastUpdate;

                // Without an update time the header shows only the total label.
                newItemsSource.Add(informerTime == null
                    ? new GrpViewHolder.GroupHolderContext
                    {
                        Title = StringResources.TotalString,
                        Total = $"{_viewModel.Total} " + "₽"
                    }
                    : new GrpViewHolder.GroupHolderContext
                    {
                        Title =
                            $"{StringResources.TotalString.ToUpper()} НА {(informerTime.Value.CommonGuDateFormat(false)).ToUpper()}",
                        Total = $"{_viewModel.Total} " + "₽"
                    });

                newItemsSource.AddRange(source);
            }
            else if(source is IEnumerable<IGrouping<string, GibddFineDecor>>)
            {
                foreach (var groupItem in source as IEnumerable<IGrouping<string, GibddFineDecor>>)
                    if (groupItem is FinesGroup)
                    {
                        var group = groupItem as FinesGroup;
                        newItemsSource.Add(new GrpViewHolder.GroupHolderContext {
                            Title = group.Title,
                            Total = $"{group.Total.SumToStringFrendly(true, false)} р.",
                            IsStsOrNumberNeedVerify = group.IsStsOrNumberIncorrect
                        });
                        newItemsSource.AddRange(groupItem);
                    }
            }

            // A source of neither type leaves an empty list, which still replaces the old items
            // and refreshes.
            _items = newItemsSource;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Binds only when the holder matches the entry's class; any other pairing leaves the
        /// holder unchanged.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (Items.Count() > position)
            {
                if (holder is DebtViewHolder)
                {
                    var debtViewHolder = holder as DebtViewHolder;

                    var itemViewModel = Items[position] as IDebt;

                    //avoid 'lazy group break' 
                    var lastInGroup = Items.Count() > position + 1 && Items[position+1] is GrpViewHolder.GroupHolderContext;

                    if (itemViewModel != null)
                        debtViewHolder.RebindViewHolder(itemViewModel, lastInGroup);
                }

                if (holder is GrpViewHolder)
                {
                    GrpViewHolder groupViewHolder = holder as GrpViewHolder;

                    GrpViewHolder.GroupHolderContext groupItem;
                    
                    if ((groupItem = Items[position] as GrpViewHolder.GroupHolderContext) != null)
                        groupViewHolder.RebindViewHolder(groupItem);
                }
            }
        }

        /// <summary>
        /// Entries that are neither headers nor debts, and positions past the end, fall back to the
        /// base view type.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (Items.Count() > position)
            {
                var item = Items[position];

                if (item != null)
                {
                    if (item is GrpViewHolder.GroupHolderContext)
                        return GROUP_ITEM_TYPE;

                    if (item is IDebt)
                        return DEBT_ITEM_TYPE;
                }
            }

            return base.GetItemViewType(position);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            LayoutInflater inflater = LayoutInflater.From(parent.Context);

            if (viewType == GROUP_ITEM_TYPE)
            {
                View groupView = inflater.Inflate(Resource.Layout.DebtGroupItem, parent, false);

                return new GrpViewHolder(groupView, _viewModel);
            }
            
            //otherwise debt                
            View debtView = inflater.Inflate(Resource.Layout.DebtListItem, parent, false);

            // Any view type other than the group type is built as a debt row.
            return new DebtViewHolder(debtView, _viewModel, parent);
        }

        public override int ItemCount
        {
            get
            {
                int itemCount = 0;

                if (_items != null)
                    itemCount = _items.Count;

                return itemCount;
            }
        }

        // end data binding

        // sticky header binding
        public int GetHeaderPositionForItem(
          int itemPosition)
        {
            if (Items.Count > 0)
            {
                var headerPosition = 0;

                for (int i = 0; i < Items.Count(); ++i)
                {
                    if (Items[i] is GrpViewHolder.GroupHolderContext)
                        headerPosition = i;

                    if (i == itemPosition)
                        return headerPosition;
                }    
            }
            return itemPosition;
        }

        public int GetHeaderLayout(int headerPosition)
        {
            // Every sticky header uses the same layout as the inline group rows, so BindHeaderData
            // can find the same view IDs.
            return Resource.Layout.DebtGroupItem;
        }

        /// <summary>
        /// Fills a sticky header view from the header entry at headerPosition; a position past the
        /// end or a non-header entry leaves the view unchanged.
        /// </summary>
        public void BindHeaderData(View header, int headerPosition)
        {
            if (Items.Count() > headerPosition)
            {
                GrpViewHolder.GroupHolderContext groupItem;

                if ((groupItem = Items[headerPosition] as GrpViewHolder.GroupHolderContext) != null)
                {
                    TextView headerLabel = header.FindViewById<TextView>(Resource.Id.debtin_group_header_value);

                    CustomFontHelper.ChangeStandartFont(headerLabel, "fonts/Roboto-Medium.ttf", TypefaceStyle.Normal);

                    header.FindViewById<TextView>(Resource.Id.debts_group_header_title).Text = groupItem.Title;
                    headerLabel.Text = groupItem.Total;
                }
            } 
        }

        public bool IsHeader(int itemPosition)
        {
            return Items[itemPosition] is GrpViewHolder.GroupHolderContext;
        }

        /// <summary>
        /// Returns false past the end of the list or when the entry is a DebtsViewModel.
        /// </summary>
        public bool HeaderVisible(int itemPosition)
        {
            return Items.Count() > itemPosition && !(Items[itemPosition] is DebtsViewModel);
        }

        public void HeaderClick()
        {
            if (IsClickableHeader)
            {
                if (FinesGroup != null)
                {
                    _viewModel?.SelectGroupCommand?.Execute(FinesGroup.Fgroup);
                    // The refresh runs only on the group branch, after the group is selected.
                    NotifyDataSetChanged();
                }
                else
                {
                    _viewModel?.SelectGroupCommand?.Execute(null);
                }
            }
        }

        // end data sticky header binding

        #region header holder
        public class GrpViewHolder : RecyclerView.ViewHolder
        {
            /// <summary>
            /// Click handlers and the error visibility check read this view model.
            /// </summary>
            DebtsViewModel_Business _vmBus;

            [BindView(Resource.Id.debtin_group_header_value)]
            TextView Total { get; set; }

            [BindView(Resource.Id.debts_group_header_title)]
            TextView Title { get; set; }

            [BindView(Resource.Id.debts_group_warning)]
            TextView GroupError { get; set; }

            public GrpViewHolder(View itemView, DebtsViewModel_Business viewModel) : base(itemView)
            {
                _vmBus = viewModel;

                // Fills the BindView properties from itemView; the font and click setup below rely
                // on them not being null.
                Cheeseknife.Bind(this, itemView);

                CustomFontHelper.ChangeStandartFont(Title, "fonts/Roboto-Regular.ttf", TypefaceStyle.Normal);

                CustomFontHelper.ChangeStandartFont(Total, "fonts/Roboto-Medium.ttf", TypefaceStyle.Normal);

                // This is wired once per holder; the handler does not depend on which group is
                // bound.
                GroupError.Click += (o, args) => 
                {
                    _vmBus.GoToCarsListCommand.Execute(null);
                };
            }

            public void RebindViewHolder(GroupHolderContext title)
            {
                try
                {
                    Title.Text = title.Title;
                    Total.Text = title.Total;

                    // The warning shows only while the list is grouped and this group's plate and
                    // registration need checking.
                    GroupError.SetBooleanVisibility(_vmBus.IsGrouped && title.IsStsOrNumberNeedVerify);

                    ISpannable spn = new SpannableString(
                        "Указанные вами «Госномер» и «СТС» относятся к разным ТС. Пожалуйста, проверьте их правильность еще раз");

                    // Colours the whole warning text, then underlines it from character index 69
                    // to the end.
                    spn.SetSpan(
                        new ForegroundColorSpan(
                            new Color(ContextCompat.GetColor(
                                ItemView.Context, 
                                Resource.Color.grosMain)
                            )
                        ), 
                        0, spn.Length(), SpanTypes.InclusiveInclusive); //Задаем цвет

                    spn.SetSpan(
                        new UnderlineSpan(), 
                        69, spn.Length(), 0); //Задаем подчеркивание

                    GroupError.TextFormatted = spn;
                }
                catch (Exception e)
                {
                    // Logs the exception and rethrows it, so binding errors still reach the
                    // caller.
                    Console.WriteLine(e);
                    throw;
                }
            }

            /// <summary>
            /// Carries one header entry in the item list; Fgroup is what HeaderClick sends to the
            /// select command.
            /// </summary>
            public class GroupHolderContext
            {
                public String Title
                { get; set; }

                public String Total
                { get; set; }

                public bool IsStsOrNumberNeedVerify
                { get; set; }

                public FinesGroup Fgroup
                { get; set; }
            }
        }
        #endregion

        #region debt holder

        public class DebtViewHolder : RecyclerView.ViewHolder
        {
            DebtsViewModel _viewModel;
            /// <summary>
            /// Holds the debt now bound; click handlers read it at click time, so a recycled holder
            /// acts on its current debt.
            /// </summary>
            public IDebt Item { get; set; }

            [BindView(Resource.Id.pay_text)]
            public Button PayButton { get; set; }

            [BindView(Resource.Id.card_view)]
            public FrameLayout SwipedView
            { get; set; }

            [BindView(Resource.Id.title)]
            public TextView Title { get; set; }

            [BindView(Resource.Id.debt_text_divider)]
            public View Divider { get; set; }

            [BindView(Resource.Id.debts_summ)]
            public TextView Summ { get; set; }

            [BindView(Resource.Id.debts_original_summ)]
            public TextView OriginalSumm { get; set; }

            [BindView(Resource.Id.date)]
            public TextView Status { get; set; }

            [BindView(Resource.Id.debts_date)]
            public TextView Date { get; set; }

            public DebtViewHolder(View itemView, DebtsViewModel viewModel, ViewGroup ig) : base(itemView)
            {
                Cheeseknife.Bind(this, itemView);
                ItemView = itemView;
                _viewModel = viewModel;

                itemView.Resources.GetDimension(Resource.Dimension.width_40);

                CustomFontHelper.ChangeStandartFont(OriginalSumm, "fonts/Roboto-Regular.ttf", TypefaceStyle.Normal);

                CustomFontHelper.ChangeStandartFont(Summ, "fonts/Roboto-Medium.ttf", TypefaceStyle.Normal);

                // Sets the strike-through once here, because the holder keeps the same
                // OriginalSumm view when recycled.
                OriginalSumm.PaintFlags |= PaintFlags.StrikeThruText;

                // Handlers are attached once in the constructor, not on bind, so they are never
                // stacked on reuse.
                PayButton.Click += ShutUpAndTakeMyMoney;
                SwipedView.Click += ItemView_Click;
            }

            public void CloseSwipedView()
            {
            }

            bool Callback(object sender, SwipeToDismissEventArgs args)
            {
                ShutUpAndTakeMyMoney(this, null);

                return true;
            }

            /// <summary>
            /// Resets date, title, sum and divider on every bind, then styles the status by
            /// DebtStatus. The original sum is hidden first and shown again only for discounted
            /// debts.
            /// </summary>
            public void RebindViewHolder(IDebt item, bool isLast = false)
            {
                Item = item;

                // A missing debt date shows as empty text rather than leaving a recycled date.
                Date.Text = item.DebtDate != null ? $"{item.DebtDate.Value:dd.MM.yy}" : string.Empty;
                Title.Text = Title.Text = item.Title.CapitalizeFirst();
                Summ.Text = $"{item.ViolationSumDouble.SumToStringFrendly(true, false)} р.";
                OriginalSumm.SetBooleanVisibility(false);
                // The divider is hidden under the last debt of a group, where a header follows.
                Divider.SetBooleanVisibility(!isLast);

                var orange = new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.orangeMainSoft));
                var redDark = new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.redDark));
                var blackMedium = new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.colorBlackMedium));
                var red = new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.red));

                switch (item.Status)
                {
                    case DebtStatus.HasDiscount:
                        OriginalSumm.SetBooleanVisibility(true);

                        Summ.SetTextColor(redDark);
                        Status.SetTextColor(redDark);

                        // The discount deadline is read from Item, which was set to the same debt
                        // above.
                        var untilText = $"{StringResources.Until} {Item.DiscountDateTime:dd.MM.yy}";

                        Status.Text = untilText;

                        OriginalSumm.Text = item.OriginalSum != null
                            ? $"{item.OriginalSum.Value.SumToStringFrendly(true, false)} р."
                            : string.Empty;
                        break;

                    case DebtStatus.PayUntil:
                        Summ.SetTextColor(blackMedium);
                        Status.SetTextColor(orange);

                        // Without a pay-before date the status is blank.
                        if (Item.PayBefore != null)
                            Status.Text = $"{StringResources.Until} {item.PayBefore.Value.ToString("dd.MM.yy")}";
                        else
                            Status.Text = string.Empty;

                        break;

                    case DebtStatus.Overdue:
                        Summ.SetTextColor(red);
                        Status.SetTextColor(red);

                        Status.Text = "Просрочен";

                        break;

                    case DebtStatus.Paid:
                        Summ.SetTextColor(blackMedium);
                        Status.SetTextColor(orange);
                        Status.Text = string.Empty;
                        break;

                    case DebtStatus.Removed:
                        Summ.SetTextColor(blackMedium);
                        Status.SetTextColor(orange);
                        Status.Text = string.Empty;
                        break;
                }

                // The pay button is enabled only when the debt is payable.
                if (ItemView.FindViewById<Button>(Resource.Id.pay_text) is Button button)
                    button.Enabled = Item.IsPayable;
            }

            private void ShutUpAndTakeMyMoney(object sender, EventArgs e)
            {
                // With no view model, taps on pay do nothing.
                if (_viewModel != null)
                {
                    CloseSwipedView();
                    _viewModel.BillCommand.Execute(Item);
                }
            }

            private void RemindMe(object sender, EventArgs e)
            {
                Intent intent = new Intent(Intent.ActionEdit);
                intent.SetType("vnd.android.cursor.item/event");
                intent.PutExtra("title", Title.Text);

                intent.AddFlags(ActivityFlags.NewTask);
                ItemView.Context.StartActivity(intent);
            }

            private void ItemView_Click(object sender, EventArgs e)
            {
                // With no view model, taps on the row do nothing; otherwise the bound debt goes to
                // the details command.
                if (_viewModel != null)
                {
                    CloseSwipedView();
                    _viewModel.DebtDetailsCommand.Execute(Item);
                }
            }

        }
        #endregion


    }
}
