/*
 * Turns a list of SectionItem view models into a flat list of KnoRowItem entries for a
 * RecyclerView and keeps that list in step with them. UpdateItems rebuilds the whole flat list on
 * each call. Each titled section gets a header row, an expandable collapsed section stops after
 * that header, and the remaining rows are copied with corner flags, with adjacent buttons merged
 * into one item on tablets. Header clicks flip the section's IsCollapsed and call UpdateItems
 * again with the same sections. Row PropertyChanged handlers are detached before each rebuild and
 * reattached after it, and only a few property names refresh a single position. View types are
 * positions in the UiItemType enum's value list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using MvvmCross.Binding.ExtensionMethods;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Business.ViewModels.Kno.Base;
using SolnoLor.Common.Extensions;
using RowItem = SolnoLor.Common.Business.ViewModels.Kno.Base.RowItem;

namespace SolnoLor.Business.Droid.Extensions.Adapters.Kno
{
    public class KnoDetailsAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// True while the flat list is being rebuilt or a single item is being notified;
        /// UpdateItems returns at once while it is set, so a rebuild started from inside either
        /// step is dropped rather than nested.
        /// </summary>
        private bool _isUpdating;
        /// <summary>
        /// Flat list the RecyclerView shows; positions passed to OnBindViewHolder and
        /// GetItemViewType index straight into it.
        /// </summary>
        private readonly List<KnoRowItem> _items = new List<KnoRowItem>();

        public KnoDetailsAdapter(List<SectionItem> sections)
        {
        }

        /// <summary>
        /// Rebuilds the flat list from scratch on every call and then tells the RecyclerView that
        /// the whole data set changed.
        /// </summary>
        public void UpdateItems(List<SectionItem> sections)
        {
            if (_isUpdating)
            {
                return;
            }
            _isUpdating = true;

            // Handlers must come off the old wrappers before Clear, because the same RowItem
            // objects are wrapped again below; without this, each rebuild would add one more
            // handler and a title change would notify several times.
            UnsubscribeRowChange();

            _items.Clear();

            if (sections.IsNullOrEmpty())
            {
                // An empty or null sections list still clears the view, leaving zero rows.
                NotifyDataSetChanged();
                _isUpdating = false;
                return;
            }
            foreach (var viewModelSection in sections)
            {
                // Sections without a title get no header row, so they have no clickable header.
                if (!TextUtils.IsEmpty(viewModelSection.Title))
                {
                    var titleRow = new TitleRow
                    {
                        Title = viewModelSection.Title,
                        TextAligment = ItemTextAligment.Left
                    };
                    var sectionHead = new KnoRowItem(titleRow)
                    {
                        UiType = viewModelSection.IsExpandable
                                     ? KnoRowItem.UiItemType.ExpandableSectionHeader
                                     : KnoRowItem.UiItemType.HeaderText
                    };
                    _items.Add(sectionHead);
                    // Expanded mirrors the section's state at rebuild time; it changes on screen
                    // because the click handler rebuilds the list.
                    sectionHead.Expanded = !viewModelSection.IsCollapsed;
                    // The click changes the view model's flag and rebuilds from the same sections
                    // list, so the collapse state lives in the SectionItem and not in the adapter.
                    sectionHead.OnClick = () =>
                        {
                            viewModelSection.IsCollapsed = !viewModelSection.IsCollapsed;
                            UpdateItems(sections);
                        };
                }
                // An expandable, collapsed section shows only its header; a non-expandable section
                // shows its rows whatever IsCollapsed holds.
                if (viewModelSection.IsExpandable && viewModelSection.IsCollapsed)
                {
                    continue;
                }

                // The divider is added to the view model's own Rows list, so the check that the
                // last row is not already a DividerRow is what stops a new divider being appended
                // on each rebuild.
                if (viewModelSection.Rows.IsNotNullOrEmpty()
                    && viewModelSection.IsBottomDividerVisible
                    && !(viewModelSection.Rows[viewModelSection.Rows.Count - 1] is DividerRow))
                {
                    viewModelSection.Rows.Add(new DividerRow());
                }

                var childItems = viewModelSection.Rows;

                for (int i = 0, childItemsCount = childItems.Count; i < childItemsCount; i++)
                {
                    var childItem = childItems[i];

                    // On tablets two consecutive ButtonRows become one KnoTwoButtonsRowItem; a
                    // lone button, or one at the end of the section, falls through to the normal
                    // path.
                    if (AppCondition.Instance.IsTablet)
                    {
                        if (childItem is ButtonRow firstButton)
                        {
                            if (i + 1 < childItemsCount)
                            {
                                if (childItems[i + 1] is ButtonRow secondButton)
                                {
                                    _items.Add(new KnoRowItem(new KnoTwoButtonsRowItem(firstButton, secondButton))
                                    {
                                        UiType = KnoRowItem.UiItemType.KnoTwoButtonsRowItem
                                    });
                                    // Skips the second button, which the pair already holds.
                                    // Example: Button A, Button B, Button C on a tablet give one
                                    // pair (A, B), then C alone at index 2 of 3, which gets bottom
                                    // corners.
                                    i++;
                                    continue;
                                }
                            }
                        }
                    }

                    // Index and count are positions within the section's Rows, not within _items,
                    // so the header row does not shift the corner choice.
                    var itemToAdd = CreateKnoRowItem(childItem, i, childItemsCount);
                    _items.Add(itemToAdd);
                }
            }

            // Subscribes every wrapper in the new list, headers included.
            SubscribeRowChange(_items);

            NotifyDataSetChanged();
            _isUpdating = false;
        }

        /// <summary>
        /// Wraps one row and picks its corner style from its place in the section. Example with
        /// three rows: index 0 gets None, index 1 None, index 2 Bottom; a section with a single row
        /// gets Top.
        /// </summary>
        private KnoRowItem CreateKnoRowItem(RowItem row, int index, int rowCount)
        {
            var itemToAdd = new KnoRowItem(row)
            {
                UiType = KnoRowItem.TypeFrom(row, true)
            };
            if (index == 0)
            {
                itemToAdd.Corners = rowCount == index + 1
                                        ? KnoRowItem.Corner.Top
                                        : KnoRowItem.Corner.None;
            }
            else if (index + 1 == rowCount)
            {
                itemToAdd.Corners = KnoRowItem.Corner.Bottom;
            }
            else
            {
                itemToAdd.Corners = KnoRowItem.Corner.None;
            }
            return itemToAdd;
        }

        /// <summary>
        /// Detaches this adapter from every row currently shown; does nothing when the list is
        /// empty.
        /// </summary>
        private void UnsubscribeRowChange()
        {
            if (_items.IsNotNullOrEmpty())
            {
                _items.Select(x => x.RowItem).ToList().ForEach(row =>
                    {
                        row.PropertyChanged -= OnRowPropertyChanged;
                    });
            }
        }

        private void SubscribeRowChange(List<KnoRowItem> items)
        {
            items.Select(x => x.RowItem).ToList().ForEach(row =>
                {
                    row.PropertyChanged += OnRowPropertyChanged;
                });
        }

        /// <summary>
        /// Only changes to ButtonEnabled, TimeToWait or Title refresh a row; every other property
        /// name is ignored.
        /// </summary>
        private void OnRowPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "ButtonEnabled":
                case "TimeToWait":
                case "Title":
                    // Looks the row up by reference, so two distinct rows that compare equal are
                    // not mixed up, and refreshes just that position.
                    int index = _items.Select(x => x.RowItem).ToList().FindIndex(x => ReferenceEquals(x, sender));
                    ProtectedNotifyItemChanged(index);
                    break;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = _items[position];
            ((BaseKnoHolderView)holder).Bind(item, this);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // viewType is the index GetItemViewType returned, so it is mapped back to the enum
            // value at the same position in Enum.GetValues; both sides use the same ordering,
            // which keeps them consistent.
            switch ((KnoRowItem.UiItemType)Enum.GetValues(typeof(KnoRowItem.UiItemType)).ElementAt(viewType))
            {
                case KnoRowItem.UiItemType.Link:
                    return new KnoLinkHolderView(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.KnoLinkRowLayout, parent, false));

                case KnoRowItem.UiItemType.HeaderText:
                    return new KnoGroupHeaderHolderView(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.KnoGroupHeaderRowLayout, parent, false));

                case KnoRowItem.UiItemType.TextBlock:
                    return new KnoTextBlockHolderView(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.KnoTextBlockRowLayout, parent, false));

                case KnoRowItem.UiItemType.GroupTextBlock:
                    return new KnoGroupTextBlockHolderView(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.KnoGroupTextBlockRowLayout, parent, false));

                case KnoRowItem.UiItemType.Status:
                    return new KnoStatusHolderView(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.KnoStatusRowLayout, parent, false));

                case KnoRowItem.UiItemType.StatusAllButton:
                    return new KnoDisclosureHolderView(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.KnoDisclosureRowLayout, parent, false));

                case KnoRowItem.UiItemType.Requirements:
                    return new KnoRequirementsHolderView(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.KnoRequirementsRowLayout, parent, false));

                case KnoRowItem.UiItemType.KeyValue:
                    return new KnoKeyValueHolderView(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.KnoKeyValueRowLayout, parent, false));

                // Reuses the key-value holder class with the reversed layout.
                case KnoRowItem.UiItemType.KeyValueReverse:
                    return new KnoKeyValueHolderView(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.KnoReversedKeyValueRowLayout, parent, false));

                case KnoRowItem.UiItemType.TitleText:
                    return new TitleHolderView(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.KnoTitleRowLayout, parent, false));

                case KnoRowItem.UiItemType.Risk:
                    return new RiskHolderView(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.KnoRiskRowLayout, parent, false));

                case KnoRowItem.UiItemType.Expandable:
                    return new ExpandableHolderView(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.KnoExpandableRowLayout, parent, false), true);

                case KnoRowItem.UiItemType.ExpandableAnswer:
                    return new ExpandableAnswerHolderView(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.KnoExpandableRowAnswerLayout, parent, false));

                case KnoRowItem.UiItemType.ExpandableQuestion:
                    return new ExpandableQuestionHolderView(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.KnoExpandableRowQuestionLayout, parent, false));

                case KnoRowItem.UiItemType.Button:
                    return new ButtonHolderView(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.KnoButtonRowLayout, parent, false));

                case KnoRowItem.UiItemType.HtmlText:
                    return new KnoHtmlTextHolderView(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.KnoHtmlTextRowLayout, parent, false));

                // Plain text rows inflate the same layout as HtmlText but use their own holder.
                case KnoRowItem.UiItemType.Text:
                    return new KnoTextRowViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.KnoHtmlTextRowLayout, parent, false));

                case KnoRowItem.UiItemType.Divider:
                    return new DividerRowViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.DividerRowLayout, parent, false));

                case KnoRowItem.UiItemType.DetectedViolation:
                    return new KnoDetectedViolationHolderView(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.KnoDetectedViolationRowLayout, parent, false));

                case KnoRowItem.UiItemType.ExpandableSectionHeader:
                    return new ExpandableSectionHeaderHolderView(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.KnoExpandableSectionHeaderRowLayout, parent, false));

                case KnoRowItem.UiItemType.Waiting:
                    return new KnoWaitingRowHolderView(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.KnoWaitingRowLayout, parent, false));
                case KnoRowItem.UiItemType.KnoTwoButtonsRowItem:
                    return new KnoTwoButtonsRowItemViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.KnoTwoButtonRowLayout, parent, false), false);

                // Any UiItemType value without a case here throws, so each new value needs its own
                // branch.
                default:
                    throw new Java.Lang.IllegalArgumentException();
            }
        }

        public override int ItemCount => _items.Count;

        /// <summary>
        /// Returns the enum value's position in Enum.GetValues, which is ordered by underlying
        /// value; OnCreateViewHolder reverses this mapping.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return Array.IndexOf(Enum.GetValues(typeof(KnoRowItem.UiItemType)), _items[position].UiType);
        }

        /// <summary>
        /// Detaches the row handlers so the row view models stop calling into this adapter.
        /// </summary>
        public void OnDestroy()
        {
            UnsubscribeRowChange();
        }

        /// <summary>
        /// Sets _isUpdating around the single-item notification so an UpdateItems call made while
        /// it runs returns at once.
        /// </summary>
        private void ProtectedNotifyItemChanged(int index)
        {
            _isUpdating = true;
            NotifyItemChanged(index);
            _isUpdating = false;
        }
    }
}
