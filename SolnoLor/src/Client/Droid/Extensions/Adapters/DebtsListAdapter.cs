/*
 * Fills an Android RecyclerView with one flat list built from a debts tab: an optional banner,
 * header rows, and debt or payment rows. SetItems flattens the source into _items, where each
 * header wrapper marks the start of a section. GetItemViewType maps each entry to a view type,
 * OnCreateViewHolder inflates the matching holder, and OnBindViewHolder fills it. The
 * sticky-header methods walk the same list to find and draw the header above a row, and
 * HeaderClick acts on the header drawn last. Holders subscribe to PropertyChanged on the tab,
 * group or debt they show, rebind when relevant properties change, and route clicks to commands on
 * the tab.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Client.Droid.Converters;
using SolnoLor.Client.Droid.Helpers;
using SolnoLor.Common;
using SolnoLor.Common.Interfaces;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.CustomServices.DebtsTabs;
using SolnoLor.Common.ViewModels.Entities.Informers;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Payment;
using SolnoLor.Utilities.Helpers;
using SwipeOut.EmeraldTwilight;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
    /// <summary>
    /// Adapter over a mixed list of banner wrappers, group header wrappers, IDebt items and
    /// PaymentBase items. It also answers the sticky-header decoration's questions about which rows
    /// are headers and how to draw them.
    /// </summary>
    public class DebtsListAdapter : SwipeableRecyclerAdapter, HeaderItemDecoration.IStickyHeaderInterface
    {
        #region Globals

        /// <summary>
        /// Flattened rows in display order, rebuilt on each non-null SetItems call. A header
        /// wrapper always precedes the rows of its section, and the banner, when present, comes
        /// first.
        /// </summary>
        private List<object> _items;
        private Context _context;
        private readonly BaseDebtsTab _baseDebtsTab;
        private ViewGroup _ig;
        private Activity _parentActivity;
        /// <summary>
        /// Set by SetItems. It is false for payment lists, so HeaderClick does nothing there.
        /// </summary>
        private bool IsClickableHeader = true;

        /// <summary>
        /// View type codes returned by GetItemViewType and switched on in OnCreateViewHolder. The
        /// values only need to be distinct from each other.
        /// </summary>
        private const int DEBT_ITEM_TYPE = 0;
        private const int BANNER_ITEM_TYPE = 1;
        private const int GROUP_ITEM_TYPE = 2;
        private const int PAYMENT_ITEM_TYPE = 3;

        /// <summary>
        /// Header wrapper most recently drawn by BindHeaderData. HeaderClick uses it to know which
        /// group the sticky header belongs to.
        /// </summary>
        private GrpViewHolder.GroupHolderWrapper _groupHolderWrapper;

        #endregion Globals

        #region Constructor

        public DebtsListAdapter(Context context, BaseDebtsTab baseDebtsTab, ViewGroup ig)
        {
            _context = context;
            _baseDebtsTab = baseDebtsTab;
            _ig = ig;
        }

        /// <summary>
        /// Rebuilds _items from one of three source shapes and refreshes the whole list. A null
        /// source returns early and leaves the current items and display unchanged.
        /// </summary>
        public void SetItems(IEnumerable<object> source)
        {
            // The list is assembled in a temporary and swapped in at the end, so _items is never
            // seen half built.
            var temp = new List<object>();

            if (source == null)
            {
                return;
            }

            // The banner row is decided once here from IsBannerVisible. Later visibility changes
            // are handled inside BannerViewHolder, not by adding or removing the row.
            if (_baseDebtsTab.IsBannerVisible)
            {
                temp.Add(new GrpViewHolder.BannerHolderWrapper { DebtsTab = _baseDebtsTab });
            }

            // Flat debt list: one header without a group, followed by every debt. The cast
            // requires the tab to be a CommonDebtsTab and throws otherwise.
            if (source is IEnumerable<IDebt>)
            {
                IsClickableHeader = true;
                temp.Add(new GrpViewHolder.GroupHolderWrapper((CommonDebtsTab)_baseDebtsTab));
                temp.AddRange(source);
            }
            else if (source is IEnumerable<IBaseDebtGroup> sourceGroup)
            {
                // Grouped list: for each non-null group, a header carrying that group is followed
                // by its debts. For example, groups A with 2 debts and B with 1 debt give
                // [banner?, A-header, d, d, B-header, d].
                foreach (var item in sourceGroup)
                {
                    if (item is IBaseDebtGroup group)
                    {
                        IsClickableHeader = true;
                        temp.Add(new GrpViewHolder.GroupHolderWrapper((CommonDebtsTab)_baseDebtsTab, group));
                        temp.AddRange(item.Debts);
                    }
                }
            }
            else if (source is IEnumerable<PaymentBase>)
            {
                // Payment lists get a single header that ignores header clicks. A source of any
                // other type yields only the banner row, if it is visible.
                IsClickableHeader = false;
                temp.Add(new GrpViewHolder.GroupHolderWrapper(_baseDebtsTab));
                temp.AddRange(source);
            }
            _items = temp;
            NotifyDataSetChanged();
        }

        #endregion Constructor

        #region Adapter

        /// <summary>
        /// Binds by holder type and checks the item type at the position before rebinding. A
        /// position past the end of _items binds nothing except a banner holder.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The banner holder rebinds from the tab's own state, so it needs no item from _items.
            if (holder is BannerViewHolder bannerViewHolder)
            {
                {
                    bannerViewHolder.RebindViewHolder();
                }
            }

            if (_items.Count() > position)
            {
                if (holder is DebtViewHolder debtViewHolder)
                {
                    if (_items[position] is IDebt item)
                    {
                        // The divider is hidden only when the next row is a header, so sections
                        // look closed. The final row of the list keeps its divider, because there
                        // is no next row.
                        var isLast = _items.Count() > position + 1 && _items[position + 1] is GrpViewHolder.GroupHolderWrapper;
                        debtViewHolder.RebindViewHolder(item, isLast);
                    }
                }

                if (holder is GrpViewHolder groupViewHolder)
                {
                    if (_items[position] is GrpViewHolder.GroupHolderWrapper groupHolder)
                    {
                        groupViewHolder.RebindViewHolder(groupHolder);
                    }
                }

                if (holder is PaymentViewHolder paymentViewHolder)
                {
                    if (_items[position] is PaymentBase item)
                    {
                        paymentViewHolder.RebindViewHolder(item);
                    }
                }
            }
        }

        /// <summary>
        /// Order of checks: banner, header, debt, payment. A null entry, an out-of-range position
        /// or an unknown type falls back to the base type, which OnCreateViewHolder's default
        /// branch turns into a debt holder.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (_items.Count() > position)
            {
                var item = _items[position];
                if (item != null)
                {
                    if (item is GrpViewHolder.BannerHolderWrapper)
                    {
                        return BANNER_ITEM_TYPE;
                    }

                    if (item is GrpViewHolder.GroupHolderWrapper)
                    {
                        return GROUP_ITEM_TYPE;
                    }

                    if (item is IDebt)
                    {
                        return DEBT_ITEM_TYPE;
                    }

                    if (item is PaymentBase)
                    {
                        return PAYMENT_ITEM_TYPE;
                    }
                }
            }
            return base.GetItemViewType(position);
        }

        /// <summary>
        /// Inflates the layout for the view type. Debt and payment rows share dept_template, and
        /// the header row uses the same header_template as the sticky header.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context);

            switch (viewType)
            {
                case BANNER_ITEM_TYPE:
                    return new BannerViewHolder(_baseDebtsTab, view.Inflate(Resource.Layout.banner_template, parent,
                        false));

                case GROUP_ITEM_TYPE:
                    return new GrpViewHolder(view.Inflate(Resource.Layout.header_template, parent,
                        false), _baseDebtsTab, this);

                case PAYMENT_ITEM_TYPE:
                    // Payment rows receive only the tab's SelectPaymentCommand and run it with
                    // their payment when tapped.
                    return new PaymentViewHolder(view.Inflate(Resource.Layout.dept_template, parent,
                        false), _baseDebtsTab.SelectPaymentCommand);
                case DEBT_ITEM_TYPE:
                default:
                    return new DebtViewHolder(view.Inflate(Resource.Layout.dept_template, parent,
                        false), _baseDebtsTab, parent, this);
            }
        }

        #endregion Adapter

        /// <summary>
        /// A null _items, before the first non-null SetItems, counts as an empty list.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                var result = 0;
                if (_items != null)
                {
                    result = _items.Count;
                }

                return result;
            }
        }

        #region Headers

        /// <summary>
        /// Walks from the top, remembering the index of the last header seen, and returns it on
        /// reaching itemPosition. With [banner, H, d, d, H, d], position 3 gives 1 and position 5
        /// gives 4. Position 0 gives 0, the banner itself. An empty list or a position beyond the
        /// end returns itemPosition unchanged.
        /// </summary>
        public int GetHeaderPositionForItem(int itemPosition)
        {
            if (_items.Any())
            {
                int headerPos = 0;
                for (int i = 0; i < _items.Count(); i++)
                {
                    if (_items[i] is GrpViewHolder.GroupHolderWrapper)
                    {
                        headerPos = i;
                    }

                    if (i == itemPosition)
                    {
                        return headerPos;
                    }
                }
            }
            return itemPosition;
        }

        /// <summary>
        /// Every sticky header uses the same layout regardless of position.
        /// </summary>
        public int GetHeaderLayout(int headerPosition)
        {
            return Resource.Layout.header_template;
        }

        /// <summary>
        /// Fills the decoration's detached header view from the wrapper at headerPosition. In
        /// grouped mode the group's name, total, selection and selectability are used; otherwise
        /// the tab's last-updated text, total, AllSelected and CanSelect are used.
        /// </summary>
        public void BindHeaderData(View header, int headerPosition)
        {
            if (_items.Count() > headerPosition)
            {
                if (_items[headerPosition] is GrpViewHolder.GroupHolderWrapper header2)
                {
                    // Remembered so a later HeaderClick targets the group whose header is
                    // currently on screen.
                    _groupHolderWrapper = header2;
                    header.FindViewById<TextView>(Resource.Id.multipayment_total).ChangeStandartFont("fonts/Roboto-Medium.ttf");
                    var debtsTab = header2.DebtsTab;
                    var group = header2.Fgroup;
                    header.FindViewById<TextView>(Resource.Id.grp_title).Text = debtsTab.IsGrouped ? group.Name : debtsTab.LastUpdated;
                    // Only the grouped total goes through SumToStringFrendly. The tab total is
                    // printed as it stands, followed by the currency suffix.
                    header.FindViewById<TextView>(Resource.Id.multipayment_total).Text = debtsTab.IsGrouped?$"{TextHelper.SumToStringFrendly(group.Total)} р.":$"{debtsTab.Total} р.";
                    header.FindViewById<CheckBox>(Resource.Id.multipayment_check).Checked = debtsTab.IsGrouped ? group.IsSelected : debtsTab.AllSelected;

                    header.FindViewById<FrameLayout>(Resource.Id.frameLayout).SetBooleanVisibility(debtsTab.IsGrouped ? group.CanSelect : debtsTab.CanSelect);
                }
            }
        }

        /// <summary>
        /// True only for header wrapper rows. The null-conditional count makes this false before
        /// any items are set.
        /// </summary>
        public bool IsHeader(int itemPosition)
        {
            if (_items?.Count > itemPosition && _items[itemPosition] is GrpViewHolder.GroupHolderWrapper)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The sticky header is suppressed while the banner row is at itemPosition and for
        /// positions past the end.
        /// </summary>
        public bool HeaderVisible(int itemPosition)
        {
            return _items.Count() > itemPosition && !(_items[itemPosition] is GrpViewHolder.BannerHolderWrapper);
        }

        /// <summary>
        /// Handles taps on the sticky header. Payment lists ignore it. In grouped mode it selects
        /// the group from the header last bound by BindHeaderData (null if none yet), and in flat
        /// mode it passes null to SelectGroupCommand.
        /// </summary>
        public void HeaderClick()
        {
            if (IsClickableHeader && _baseDebtsTab != null)
            {
                if (_baseDebtsTab.IsGrouped)
                {
                    _baseDebtsTab?.SelectGroupCommand?.Execute(_groupHolderWrapper?.Fgroup);
                }
                else
                {
                    _baseDebtsTab?.SelectGroupCommand?.Execute(null);
                }
            }
        }

        #endregion Headers

        #region ItemViews

        /// <summary>
        /// Banner row. Visibility and content follow the tab's banner properties rather than an
        /// item from the list.
        /// </summary>
        private class BannerViewHolder : RecyclerView.ViewHolder
        {
            private readonly BaseDebtsTab _baseDebtsTab;

            [BindView(Resource.Id.banner_icon)]
            protected ImageView BannerIcon;

            [BindView(Resource.Id.banner_header_txt)]
            protected TextView BannerHeaderText;

            [BindView(Resource.Id.banner_body_txt)]
            protected TextView BannerText;

            [BindView(Resource.Id.banner_card_view)]
            protected CardView BannerTemplate;

            [BindView(Resource.Id.banner_close_btn)]
            protected AppCompatImageButton CloseButton;

            public BannerViewHolder(BaseDebtsTab baseDebtsTab, View itemView) : base(itemView)
            {
                _baseDebtsTab = baseDebtsTab;
                Cheeseknife.Bind(this, itemView);
                // Subscribes in the constructor so that toggling IsBannerVisible updates the row
                // without the adapter rebuilding the list.
                baseDebtsTab.PropertyChanged += OnPropertyChanged;
            }

            /// <summary>
            /// Only IsBannerVisible triggers a rebind. Changes to title, subtitle or state alone
            /// show up on the next bind.
            /// </summary>
            private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (e.PropertyName == "IsBannerVisible")
                {
                    RebindViewHolder();
                }
            }

            private void OnBannerClick(object s, EventArgs args)
            {
                _baseDebtsTab.BannerActionCommand.Execute(null);
            }

            private void OnCloseClick(object o, EventArgs args)
            {
                _baseDebtsTab.CloseJudicialBannerCommand.Execute(null);
            }

            /// <summary>
            /// Shows or hides the card from IsBannerVisible. When hidden, only the card is set to
            /// Gone, and ItemView's visibility is left as it was.
            /// </summary>
            public void RebindViewHolder()
            {
                if (_baseDebtsTab.IsBannerVisible)
                {
                    BannerTemplate.Visibility = ViewStates.Visible;
                    // Removing before adding keeps exactly one click handler across repeated
                    // rebinds of the same holder.
                    BannerTemplate.Click -= OnBannerClick;
                    BannerTemplate.Click += OnBannerClick;
                    var converter = new DebtBannerStateToImageConverter();

                    // The converter maps BannerState to a drawable resource id, and its result is
                    // unboxed to int.
                    BannerIcon.SetImageResource((int)converter?.Convert(_baseDebtsTab.BannerState, null, null, null));

                    BannerHeaderText.Text = _baseDebtsTab.BannerTitleText;
                    BannerHeaderText.SetBooleanVisibility(!string.IsNullOrEmpty(_baseDebtsTab.BannerTitleText));

                    ItemView.Visibility = ViewStates.Visible;
                    // Only the judicial personal-data state gets a close button and room for five
                    // lines of body text. Other states hide the button and allow three lines.
                    if (_baseDebtsTab.BannerState == DebtsBannerState.JudicialDebtPersonalData)
                    {
                        CloseButton.Visibility = ViewStates.Visible;
                        CloseButton.Click -= OnCloseClick;
                        CloseButton.Click += OnCloseClick;
                        BannerText.SetMaxLines(5);
                    }
                    else
                    {
                        CloseButton.Visibility = ViewStates.Gone;
                        BannerText.SetMaxLines(3);
                    }
                    BannerText.Text = _baseDebtsTab.BannerSubTitleText;
                }
                else
                {
                    BannerTemplate.Visibility = ViewStates.Gone;
                }
            }
        }

        /// <summary>
        /// Header row for a section. In grouped mode it shows a group; otherwise it shows tab-wide
        /// values. It also carries the wrapper types that mark banner and header entries in _items.
        /// </summary>
        public class GrpViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
        {
            [BindView(Resource.Id.multipayment_check)]
            private CheckBox MultiPaymentCheckBox;

            [BindView(Resource.Id.frameLayout)]
            private FrameLayout CheckBoxLayout;

            private IBaseDebtGroup Groups;
            private BaseDebtsTab DebtsTab;
            private DebtsListAdapter _adapter;

            /// <summary>
            /// Declared but not read or written in this class.
            /// </summary>
            private bool OnBind;

            [BindView(Resource.Id.multipayment_total)]
            private TextView Total { get; set; }

            [BindView(Resource.Id.grp_title)]
            private TextView Title { get; set; }

            [BindView(Resource.Id.grp_error)]
            private TextView GroupError { get; set; }

            /// <summary>
            /// Рендим View для оглавления
            /// </summary>
            /// <param name="itemView"></param>
            public GrpViewHolder(View itemView, BaseDebtsTab debtsTab, DebtsListAdapter adapter) : base(itemView)
            {
                // Fields marked BindView are filled from itemView here. Fonts and listeners below
                // depend on them being bound first.
                Cheeseknife.Bind(this, itemView);
                DebtsTab = debtsTab;
                _adapter = adapter;
                Title.ChangeStandartFont("fonts/Roboto-Regular.ttf");
                Total.ChangeStandartFont("fonts/Roboto-Medium.ttf");

                // The error text and the checkbox container share this holder's OnClick, which
                // tells them apart by the view passed in.
                GroupError.SetOnClickListener(this);
                CheckBoxLayout.SetOnClickListener(this);
            }

            /// <summary>
            /// Moves subscriptions from the previous tab and group to the ones in the wrapper, then
            /// refreshes texts and checkbox. Detaching before attaching leaves one subscription per
            /// source, even when called again with the same tab and group. Exceptions are logged
            /// and rethrown.
            /// </summary>
            public void RebindViewHolder(GroupHolderWrapper wrapper)
            {
                try
                {
                    if (DebtsTab != null)
                    {
                        DebtsTab.PropertyChanged -= DebtsTab_PropertyChanged;
                    }

                    // A wrapper without a tab keeps the previous DebtsTab for display, but it
                    // stays unsubscribed after the detach above.
                    if (wrapper.DebtsTab != null)
                    {
                        DebtsTab = wrapper.DebtsTab;
                        DebtsTab.PropertyChanged += DebtsTab_PropertyChanged;
                    }

                    if (Groups != null)
                    {
                        Groups.PropertyChanged -= FinesGroup_PropertyChanged;
                    }

                    // A null group clears Groups, so a recycled holder does not keep an old group
                    // in flat mode.
                    Groups = wrapper.Fgroup;
                    if (Groups != null)
                    {
                        Groups.PropertyChanged += FinesGroup_PropertyChanged;
                    }
                    if (DebtsTab != null)
                    {
                        // Grouped mode reads Groups.Name directly, while total, visibility and
                        // check state fall back to 0 or false when Groups is null.
                        Title.Text = DebtsTab.IsGrouped ? Groups.Name : DebtsTab.LastUpdated;
                        Total.Text = DebtsTab.IsGrouped ? $"{TextHelper.SumToStringFrendly(Groups?.Total ?? 0)} р." : DebtsTab.Total;

                        CheckBoxLayout.SetBooleanVisibility(DebtsTab.IsGrouped?Groups?.CanSelect??false:DebtsTab.CanSelect);
                        MultiPaymentCheckBox.Checked = DebtsTab.IsGrouped ? Groups?.IsSelected ?? false : DebtsTab.AllSelected;
                    }

                    // The error message is rebuilt on every bind. Characters from index 68 to the
                    // end are drawn in the raspberry color.
                    Android.Text.ISpannable spanned = new Android.Text.SpannableString("Указанные вами «Госномер» и «СТС» относятся к разным ТС. Пожалуйста, проверьте их правильность еще раз");
                    spanned.SetSpan(new ForegroundColorSpan(new Color(Android.Support.V4.Content.ContextCompat.GetColor(ItemView.Context, Resource.Color.raspberry))), 68, spanned.Length(), SpanTypes.ExclusiveInclusive);
                    var span = spanned;
                    GroupError.TextFormatted = span;
                }
                catch (Exception ex)
                {
                    Mvx.Trace("Debts GrpViewHolder RebindViewHolder " + ex.Message);
                    throw;
                }
            }

            /// <summary>
            /// Reacts only in grouped mode to Name, Total or IsSelected. It rebinds with a fresh
            /// wrapper for the same tab and group, which re-runs the detach/attach pair.
            /// </summary>
            private void FinesGroup_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (DebtsTab.IsGrouped)
                {
                    if (e.PropertyName.Equals("Name") || e.PropertyName.Equals("Total") || e.PropertyName.Equals("IsSelected"))
                    {
                        RebindViewHolder(new GroupHolderWrapper(DebtsTab, Groups));
                    }
                }
            }

            /// <summary>
            /// The flat-mode counterpart: tab-level AllSelected, LastUpdated, Total or CanSelect
            /// changes refresh the header only when the tab is not grouped.
            /// </summary>
            private void DebtsTab_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (!DebtsTab.IsGrouped)
                {
                    if (e.PropertyName.Equals("AllSelected") || e.PropertyName.Equals("LastUpdated") || e.PropertyName.Equals("Total") || e.PropertyName.Equals("CanSelect"))
                    {
                        RebindViewHolder(new GroupHolderWrapper(DebtsTab, Groups));
                    }
                }
            }

            /// <summary>
            /// Tapping the error text opens the cars screen. Any other registered view, the
            /// checkbox container, selects the group, passing null in flat mode where Groups is
            /// null.
            /// </summary>
            public void OnClick(View v)
            {
                if (v == GroupError)
                {
                    DebtsTab.GoToCarsCommand?.Execute(null);
                }
                else
                {
                    DebtsTab.SelectGroupCommand.Execute(Groups);
                }
            }

            /// <summary>
            /// Marker entry for the banner row in _items. GetItemViewType and HeaderVisible
            /// recognise it by type.
            /// </summary>
            public class BannerHolderWrapper
            {
                public BaseDebtsTab DebtsTab { get; set; }
            }

            /// <summary>
            /// Immutable pairing of a tab with an optional group. The group is null for flat debt
            /// lists and payment lists, which switches binding to tab-wide values.
            /// </summary>
            public class GroupHolderWrapper
            {
                private readonly IBaseDebtGroup _group;
                private readonly BaseDebtsTab _debtsTab;

                public GroupHolderWrapper(BaseDebtsTab debtsTab, IBaseDebtGroup group = null)
                {
                    _debtsTab = debtsTab;
                    _group = group;
                }

                public BaseDebtsTab DebtsTab
                {
                    get { return _debtsTab; }
                }

                public IBaseDebtGroup Fgroup
                {
                    get { return _group; }
                }
            }
        }

        /// <summary>
        /// Row for one debt. It shows title, date, sum, an optional struck-through original sum, a
        /// status line and a selection checkbox, and follows the debt's IsSelected changes.
        /// </summary>
        public class DebtViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
        {
            private readonly BaseDebtsTab _baseDebtsTab;
            public DebtsListAdapter _adapter;

            [BindView(Resource.Id.multipayment_check)]
            private CheckBox MultiPaymentCheckBoxList;

            [BindView(Resource.Id.frameLayout)]
            private FrameLayout CheckBoxLayoutList;

            public IDebt Item { get; set; }

            [BindView(Resource.Id.debt_title)]
            public TextView Title { get; set; }

            [BindView(Resource.Id.divider)]
            public View Divider { get; set; }

            [BindView(Resource.Id.debt_sum)]
            public TextView Summ { get; set; }

            [BindView(Resource.Id.debt_originalsum)]
            public TextView OriginalSumm { get; set; }

            [BindView(Resource.Id.debt_status)]
            public TextView Status { get; set; }

            [BindView(Resource.Id.debt_date)]
            public TextView Date { get; set; }

            [BindView(Resource.Id.itemView)]
            private View ContentView { get; set; }

            public DebtViewHolder(View itemView, BaseDebtsTab baseDebtsTab, ViewGroup ig, DebtsListAdapter adapter) : base(itemView)
            {
                Cheeseknife.Bind(this, itemView);
                base.ItemView = itemView;
                _adapter = adapter;
                _baseDebtsTab = baseDebtsTab;
                // The dimension is read here, but the returned value is not kept.
                itemView.Resources.GetDimension(Resource.Dimension.scale_6dp);
                OriginalSumm.ChangeStandartFont("fonts/Roboto-Regular.ttf");
                Summ.ChangeStandartFont("fonts/Roboto-Medium.ttf");

                // Sets the strike-through flag once, so every later original-sum text on this
                // holder is drawn struck through.
                OriginalSumm.PaintFlags |= PaintFlags.StrikeThruText;

                ContentView.SetOnClickListener(this);
                CheckBoxLayoutList.SetOnClickListener(this);
            }

            /// <summary>
            /// Re-targets the PropertyChanged subscription from the previous debt to the new one,
            /// when either is an MvxNotifyPropertyChanged, then fills all fields. isLast hides the
            /// divider.
            /// </summary>
            public void RebindViewHolder(IDebt item, bool isLast = false)
            {
                if (Item != null)
                {
                    if (Item is MvxNotifyPropertyChanged mvxNotifyPropertyChanged)
                    {
                        mvxNotifyPropertyChanged.PropertyChanged -= DebtViewHolder_PropertyChanged;
                    }
                }
                Item = item;
                if (Item is MvxNotifyPropertyChanged mvx)
                {
                    mvx.PropertyChanged += DebtViewHolder_PropertyChanged;
                }

                // The date is formatted as day.month.four-digit year, and a missing date gives an
                // empty string.
                Date.Text = Item.DebtDate.HasValue ? $"{Item.DebtDate.Value:dd.MM.yyyy}" : string.Empty;
                Title.Text = Item.Title;
                Summ.Text = $"{TextHelper.SumToStringFrendly(Item.Sum)} ₽";
                OriginalSumm.SetBooleanVisibility(false);
                MultiPaymentCheckBoxList.Enabled = !item.IsDisabled;
                // A disabled debt always shows unchecked, even if its IsSelected is true.
                MultiPaymentCheckBoxList.Checked = MultiPaymentCheckBoxList.Enabled && item.IsSelected;
                CheckBoxLayoutList.SetBooleanVisibility(item.CanSelect);
                Divider.SetBooleanVisibility(!isLast);

                // Resets Summ to the regular font on every bind, replacing the medium font set in
                // the constructor.
                Summ.ChangeStandartFont("fonts/Roboto-Regular.ttf");
                OriginalSumm.ChangeStandartFont("fonts/Roboto-Regular.ttf");

                // Colors are resolved from the application context on each bind. Each status case
                // below picks from these four.
                var red = new Color(Android.Support.V4.Content.ContextCompat.GetColor(Application.Context, Resource.Color.service_error));
                var raspberry = new Color(Android.Support.V4.Content.ContextCompat.GetColor(Application.Context, Resource.Color.raspberry));
                var orange = new Color(Android.Support.V4.Content.ContextCompat.GetColor(Application.Context, Resource.Color.orange_selected_bright));
                var grape = new Color(Android.Support.V4.Content.ContextCompat.GetColor(Application.Context, Resource.Color.grape));

                // Statuses not listed here leave the colors, status text and original-sum text
                // from whatever this holder showed before.
                switch (item.Status)
                {
                    // A discounted debt shows the struck-through original sum and an "until" date
                    // in two-digit-year form. Both texts are empty when their dates or sums are
                    // missing.
                    case DebtStatus.HasDiscount:
                        OriginalSumm.SetBooleanVisibility(true);
                        Summ.SetTextColor(raspberry);
                        Status.SetTextColor(raspberry);
                        var text = item.DiscountDateTime.HasValue ? $"{StringResources.Until.ToLower()} {item.DiscountDateTime:dd.MM.yy}" : string.Empty;
                        Status.Text = text;
                        OriginalSumm.Text = item.OriginalSum.HasValue ? $"{TextHelper.SumToStringFrendly(item.OriginalSum.Value)} ₽" : string.Empty;
                        break;
                    case DebtStatus.New:
                        Summ.SetTextColor(orange);
                        Status.SetTextColor(red);
                        // PayBefore is checked through Item, which is the same object as item
                        // after the assignment above.
                        if (Item.PayBefore != null)
                            Status.Text = $"{StringResources.Until.ToLower()} {item.PayBefore.Value:dd.MM.yy}";
                        else
                            Status.Text = string.Empty;
                        break;
                    case DebtStatus.Overdue:
                        Summ.SetTextColor(grape);
                        Status.SetTextColor(grape);
                        Status.Text = "Просрочен";
                        break;
                    // Initial and Error use the same colors as New but never show a status text.
                    case DebtStatus.Initial:
                        Summ.SetTextColor(orange);
                        Status.SetTextColor(red);
                        Status.Text = string.Empty;
                        break;
                    case DebtStatus.Error:
                        Summ.SetTextColor(orange);
                        Status.SetTextColor(red);
                        Status.Text = string.Empty;
                        break;
                    default:
                        break;
                }
            }

            /// <summary>
            /// Only IsSelected changes trigger a rebind. That rebind passes the default isLast of
            /// false, so the divider is shown afterwards.
            /// </summary>
            private void DebtViewHolder_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (e.PropertyName.Equals("IsSelected"))
                {
                    RebindViewHolder(Item);
                }
            }

            public void OnClick(View v)
            {
                // The row itself is a swipe-out frame too, so the checkbox container is told
                // apart by identity.
                if (v == CheckBoxLayoutList)
                    _baseDebtsTab.SelectDebtCommand.Execute(Item);
                else
                    _baseDebtsTab.DebtDetailsCommand.Execute(Item);
            }
        }

        /// <summary>
        /// Row for one payment. It reuses the debt layout with the checkbox hidden, and a tap on
        /// the swipe-out view runs the command given at creation with this payment.
        /// </summary>
        private class PaymentViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
        {
            private readonly ICommand _itemCommand;

            [BindView(Resource.Id.frameLayout)]
            private FrameLayout CheckBoxLayoutList;

            private PaymentBase Item { get; set; }

            [BindView(Resource.Id.debt_title)]
            private TextView Title { get; set; }

            [BindView(Resource.Id.divider)]
            public View Divider { get; set; }

            [BindView(Resource.Id.debt_sum)]
            private TextView Summ { get; set; }

            [BindView(Resource.Id.debt_status)]
            private TextView Status { get; set; }

            [BindView(Resource.Id.debt_originalsum)]
            private TextView OriginalSumm { get; set; }

            [BindView(Resource.Id.debt_date)]
            private TextView Date { get; set; }

            [BindView(Resource.Id.itemView)]
            private org.dorvoria.SwipeOutView.SimpleSwipeOutView SwipedView { get; set; }

            /// <summary>
            /// Рендим View для долгов
            /// </summary>
            /// <param name="itemView"></param>
            public PaymentViewHolder(View itemView, ICommand clickCommand) : base(itemView)
            {
                Cheeseknife.Bind(this, itemView);
                base.ItemView = itemView;
                // The click listener sits on the swipe-out view found in the layout, not on
                // ItemView, so taps are taken from that view.
                SwipedView.SetOnClickListener(this);
                _itemCommand = clickCommand;
                itemView.Resources.GetDimension(Resource.Dimension.scale_6dp);
                Summ.ChangeStandartFont("fonts/Roboto-Medium.ttf");
            }

            /// <summary>
            /// Fills texts from the payment, then colors the sum and status by CommonStatusType.
            /// Item is kept so OnClick can pass the payment to the command.
            /// </summary>
            public void RebindViewHolder(PaymentBase item)
            {
                this.Item = item;
                OriginalSumm.SetBooleanVisibility(false);
                Date.Text = item.CreateTime.ToString("dd.MM.yyyy");
                Title.Text = item.PaymentNameFriendly;
                // Amount is converted to double for SumToStringFrendly.
                Summ.Text = $"{TextHelper.SumToStringFrendly((double)item.Amount)} ₽";

                // Payments are never selectable, so the checkbox container is hidden on every
                // bind.
                CheckBoxLayoutList.SetBooleanVisibility(false);

                var red = new Color(Android.Support.V4.Content.ContextCompat.GetColor(Application.Context, Resource.Color.service_error));
                var raspberry = new Color(Android.Support.V4.Content.ContextCompat.GetColor(Application.Context, Resource.Color.raspberry));
                var orange = new Color(Android.Support.V4.Content.ContextCompat.GetColor(Application.Context, Resource.Color.orange_selected_bright));
                var grape = new Color(Android.Support.V4.Content.ContextCompat.GetColor(Application.Context, Resource.Color.grape));

                // Each known status sets its own text and color. Any other value is shown as in
                // process, with an orange sum and a red status.
                switch (item.CommonStatusType)
                {
                    case PaymentCommonStatus.INPROGRESS:
                        Status.Text = StringResources.PaymentStatus_InProcess;
                        Summ.SetTextColor(red);
                        Status.SetTextColor(red);
                        break;

                    case PaymentCommonStatus.Billed:
                        Status.Text = StringResources.PaymentStatus_Received;
                        Summ.SetTextColor(red);
                        Status.SetTextColor(red);
                        break;

                    case PaymentCommonStatus.ABORTED:
                        Status.Text = StringResources.PaymentStatus_Canceled;
                        Summ.SetTextColor(grape);
                        Status.SetTextColor(grape);
                        break;

                    case PaymentCommonStatus.CONFIRMED:
                        Status.Text = StringResources.PaymentStatus_Confirmed;
                        Summ.SetTextColor(raspberry);
                        Status.SetTextColor(raspberry);
                        break;

                    default:
                        Summ.SetTextColor(orange);
                        Status.SetTextColor(red);
                        Status.Text = StringResources.PaymentStatus_InProcess;
                        break;
                }
            }

            /// <summary>
            /// Passes the payment bound last. Before the first bind this is null.
            /// </summary>
            public void OnClick(View v)
            {
                _itemCommand.Execute(Item);
            }
        }

        #endregion ItemViews
    }
}
