/*
 * Lists vehicle fines for a RecyclerView as groups of fines keyed by string, flattened into rows.
 * A group with fines takes a header row plus one row per fine, and an empty group takes a header
 * row plus a single empty-state row. ItemCount, GetItemViewType, GetItemByPosition and
 * GetIsLastItemByPosition each walk the groups in order to map a flat position onto this layout,
 * so all four must count rows the same way. OnCreateViewHolder builds a header, fine or empty
 * holder from the view type and registers fine holders with the swipeable base adapter. The view
 * model sits in a static field shared by all instances, and the empty-row holder uses it for its
 * verification link.
 */
namespace SolnoLor.Business.Droid.Extensions.Adapters
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Android.Support.V7.Widget;
    using Android.Views;
    using Android.Widget;
    using Common;
    using Common.ViewModels;
    using Common.ViewModels.CustomServices;
    using Common.ViewModels.Entities.Informers;
    using Android.Content;
    using Entities.CustomServices;
    using Helpers;
    using Java.Lang;

    public class VehicleDebtRecyclerAdapter : SwipeableRecyclerAdapter
    {
        /// <summary>
        /// The group list is stored by reference and read again on every position lookup.
        /// </summary>
        public VehicleDebtRecyclerAdapter(Context context, DebtsViewModel vm, ViewGroup ig, List<IGrouping<string, GibddFine>> finesGroups)
        {
            _finesGroups = finesGroups;
            _context = context;
            _viewModel = vm;
            _ig = ig;
        }

        public const int HEADER_ITEM_VIEW_TYPE = 0;
        public const int STANDART_ITEM_VIEW_TYPE = 1;
        public const int EMPTY_ITEM_VIEW_TYPE = 2;
        private List<IGrouping<string, GibddFine>> _finesGroups;
        private Context _context;
        /// <summary>
        /// Static so that the nested empty-row holder can reach it; every instance uses the view
        /// model of the most recently constructed adapter.
        /// </summary>
        private static DebtsViewModel _viewModel;
        private ViewGroup _ig;

        private FinesGroup _finesGroupParam;

        /// <summary>
        /// Exposes the live group list, not a copy.
        /// </summary>
        public List<IGrouping<string, GibddFine>> Groups => _finesGroups;

        /// <summary>
        /// Replaces the groups and asks the RecyclerView to rebind every row.
        /// </summary>
        public void SetItems(List<IGrouping<string, GibddFine>> finesGroups)
        {
            _finesGroups = finesGroups;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Reports whether the fine at position is the last one in its group, counting rows the
        /// same way as GetItemByPosition. With a group of 3 fines followed by an empty group,
        /// position 3 reaches the third fine and returns true, while position 1 returns false.
        /// </summary>
        private bool GetIsLastItemByPosition(int position)
        {
            var listIterator = 0;
            foreach (var item in _finesGroups)
            {
                // An empty group takes two rows: its header and its empty-state row.
                if (!item.ToList().Any())
                {
                    listIterator += 2;
                    continue;
                }

                // ReSharper disable once LoopCanBeConvertedToQuery
                foreach (var val in item.ToList())
                {
                    if (++listIterator >= position)
                    {
                        return item.Last() == val;
                    }
                }

                // Accounts for the row taken by the next group's header.
                listIterator++;
            }

            return false;
        }

        /// <summary>
        /// Returns the group for a header position or the fine for a fine position. With a group of
        /// 3 fines followed by an empty group, 0 gives the first group, 1 to 3 give the fines, 4
        /// gives the empty group and 5 gives null, which is why the empty row is bound from
        /// position - 1.
        /// </summary>
        private object GetItemByPosition(int position)
        {
            var listIterator = 0;

            foreach (var item in _finesGroups)
            {
                if (listIterator >= position)
                {
                    return item;
                }

                if (!item.ToList().Any())
                {
                    listIterator += 2;
                    continue;
                }

                // ReSharper disable once LoopCanBeConvertedToQuery
                foreach (var val in item.ToList())
                {
                    if (++listIterator >= position)
                    {
                        return val;
                    }
                }

                listIterator++;
            }

            return null;
        }

        /// <summary>
        /// Repeats the row walk to choose an ItemViewType value. With 3 fines followed by an empty
        /// group, 0 is Header, 1 to 3 are Standert, 4 is Header and 5 is Empty.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            var returnType = ItemViewType.Header;
            var count = 0;
            foreach (var list in _finesGroups)
            {
                returnType = ItemViewType.Header;
                if (count >= position)
                {
                    return (int)returnType;
                }

                if (list.Any())
                {
                    count += list.Count();
                    returnType = ItemViewType.Standert;
                }
                else
                {
                    count++;
                    returnType = ItemViewType.Empty;
                }

                // Compares against the group's last row, then moves count on to the next group's
                // header row.
                if (count++ >= position)
                {
                    return (int)returnType;
                }
            }

            return (int)returnType;
        }

        /// <summary>
        /// Binds by holder type. A fine row also learns whether it ends its group, a header gets
        /// its group, and an empty row looks up its group one row earlier, at the header.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is DebtsListAdapter.DebtViewHolder)
            {
                var item = (GibddFineDecor)GetItemByPosition(position);
                (holder as DebtsListAdapter.DebtViewHolder).RebindViewHolder(item, GetIsLastItemByPosition(position));
            }
            else if (holder is GibddDebtHeaderViewHolder)
            {
                var group = (IGrouping<string, GibddFine>)GetItemByPosition(position);
                (holder as GibddDebtHeaderViewHolder).RebindViewHolder(group);
            }
            else if (holder is GibddDebtEmptyViewHolder)
            {
                var item = (IGrouping<string, GibddFine>)GetItemByPosition(position - 1);
                (holder as GibddDebtEmptyViewHolder).RebindViewHolder(item);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            RecyclerView.ViewHolder viewHolder;
            var inflater = LayoutInflater.From(parent.Context);

            switch ((ItemViewType)viewType)
            {
                case ItemViewType.Header:
                    viewHolder = new GibddDebtHeaderViewHolder(inflater.Inflate(Resource.Layout.GIBDD_DebtHeader, parent, false));
                    break;

                case ItemViewType.Standert:
                    // Fine rows reuse the debt detail layout and holder and are registered with
                    // the base adapter's swipe handling.
                    viewHolder = new DebtsListAdapter.DebtViewHolder(inflater.Inflate(Resource.Layout.MGKH_DebtDetailItem, parent, false), _viewModel, _ig);

                    AddViewHolderToList(viewHolder as ISwipeOutViewHolder);
                    break;

                case ItemViewType.Empty:
                    viewHolder = new GibddDebtEmptyViewHolder(inflater.Inflate(Resource.Layout.GIBDD_DebtEmptyHeader, parent, false));
                    break;

                default:
                    viewHolder = new GibddDebtEmptyViewHolder(inflater.Inflate(Resource.Layout.GIBDD_DebtEmptyHeader, parent, false));
                    break;
            }

            return viewHolder;
        }

        /// <summary>
        /// Each group counts its fines plus its header, or 2 rows when empty; groups of 3 fines and
        /// of none give 4 + 2 = 6.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                var count = 0;
                if (_finesGroups == null)
                {
                    return count;
                }

                foreach (var group in _finesGroups)
                {
                    if (!group.Any())
                    {
                        count += 2;
                    }
                    else
                    {
                        count += group.Count() + 1;
                    }
                }

                return count;
            }
        }

        public class GibddDebtHeaderViewHolder : RecyclerView.ViewHolder
        {
            public GibddDebtHeaderViewHolder(View itemView)
                : base(itemView)
            {
                HeaderTextView = itemView.FindViewById<TextView>(Resource.Id.transport_debt_header_text);
            }

            public IGrouping<string, GibddFine> Item { get; set; }

            public TextView HeaderTextView { get; set; }

            /// <summary>
            /// A FinesGroup shows its Title; any other grouping falls back to its key.
            /// </summary>
            public void RebindViewHolder(IGrouping<string, GibddFine> item)
            {
                Item = item;
                if (item is FinesGroup finesGroup)
                {
                    HeaderTextView.Text = finesGroup.Title;
                }
                else
                {
                    HeaderTextView.Text = Item.Key;
                }
            }
        }

        public class GibddDebtEmptyViewHolder : RecyclerView.ViewHolder
        {
            public GibddDebtEmptyViewHolder(View itemView)
                : base(itemView)
            {
                VerificationDebtsTextView = itemView.FindViewById<TextView>(Resource.Id.fragment_debt_empty_verification_debts);
                EmptyDebtText = itemView.FindViewById<TextView>(Resource.Id.emptyDebtTextView);
            }

            public IGrouping<string, GibddFine> Item { get; set; }

            public TextView VerificationDebtsTextView { get; set; }

            public TextView EmptyDebtText { get; set; }

            private void OnVerificationDebtsClick(object sender, EventArgs e)
            {
                // Runs against the static view model with a null parameter.
                _viewModel.GoToCarsCommand.Execute(null);
            }

            /// <summary>
            /// Picks one of three empty-state texts: one for keys containing the marker string, the
            /// verification link when a FinesGroup has IsStsOrNumberIncorrect set, and a generic
            /// message otherwise. In each case one of the two text views is hidden.
            /// </summary>
            public void RebindViewHolder(IGrouping<string, GibddFine> item)
            {
                if (item.Key.Contains("ВУ"))
                {
                    EmptyDebtText.Visibility = ViewStates.Visible;
                    VerificationDebtsTextView.Visibility = ViewStates.Gone;
                    EmptyDebtText.Text = StringResources.FineEmptyVuGroupMessage;
                }
                else if (item is FinesGroup finesGroup && finesGroup.IsStsOrNumberIncorrect)
                {
                    VerificationDebtsTextView.Visibility = ViewStates.Visible;
                    EmptyDebtText.Visibility = ViewStates.Gone;
                    var messageString = $"{"Указанные вами \"Госномер\" и \"СТС\" относятся к разным ТС. Пожалуйста, "} <u>проверьте их правильность еще раз</u>";
                    // The underlined part is HTML markup; after the helper applies the color,
                    // Html.FromHtml turns it into styled text.
                    var formattedString = Android.Text.Html.FromHtml(Utils.GetHtmlWebLinkStyleString(messageString, "#333840"));
                    VerificationDebtsTextView.TextFormatted = formattedString;
                    // The handler is detached before it is attached, so a recycled holder runs the
                    // command once per tap.
                    VerificationDebtsTextView.Click -= OnVerificationDebtsClick;
                    VerificationDebtsTextView.Click += OnVerificationDebtsClick;
                }
                else
                {
                    EmptyDebtText.Visibility = ViewStates.Visible;
                    VerificationDebtsTextView.Visibility = ViewStates.Gone;
                    EmptyDebtText.Text = StringResources.FineEmptyGroupMessage;
                }
            }
        }

        /// <summary>
        /// Values start at 1; GetItemViewType returns them and OnCreateViewHolder casts them back.
        /// </summary>
        private enum ItemViewType
        {
            Header = 1,
            Standert,
            Empty
        }
    }
}
