/*
 * Feeds an ExpandableListView with fines grouped by a string key: one group header per key and one
 * child row per fine. Group views show the key. Child views reuse a holder type from
 * DebtsListAdapter, kept in the view's Tag, and rebind it with the fine unwrapped from its Java
 * wrapper. A group with no fines still reports one child, drawn with an empty-data layout.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using SolnoLor.Business.Droid;
using SolnoLor.Business.Droid.Extensions.Adapters;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Entities.Informers;
using SolnoLor.Entities.CustomServices;
using System.Collections.Generic;
using System.Linq;

namespace SolnoLor.Business.Droid.Extensions.Adapters
{
    public class VehicleDebtListAdapter : BaseExpandableListAdapter
    {
        /// <summary>
        /// A null list counts as zero groups; the other methods index it directly.
        /// </summary>
        private List<IGrouping<string, GibddFine>> _finesGroups = null;
        private DebtsViewModel _viewModel;
        Context _context;
        ViewGroup _ig;

        public VehicleDebtListAdapter(Context context, List<IGrouping<string, GibddFine>> finesGroups, DebtsViewModel viewModel, ViewGroup ig)
        {
            _context = context;
            _finesGroups = finesGroups;
            _viewModel = viewModel;
            _ig = ig;
        }

        public override int GroupCount
        {
            get
            {

                return _finesGroups != null ? _finesGroups.Count : 0;
            }
        }

        public override int GetChildrenCount(int groupPosition)
        {
            var debtsGroup = _finesGroups[groupPosition];

            // Count() enumerates the grouping; zero fines report one child so the empty layout
            // gets a row.
            if (debtsGroup.Count() == 0)
                return 1;
            return debtsGroup.Count();

        }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {

            var debtsGroup = _finesGroups[groupPosition];
            // The override must return a Java.Lang.Object, so the .NET grouping is wrapped with
            // ToJavaObject.
            return _finesGroups[groupPosition].ToJavaObject();

        }

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            var group = _finesGroups[groupPosition];
            return group.ElementAt(childPosition).ToJavaObject();

        }

        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        public override bool HasStableIds
        {
            get
            {
                return true;
            }

        }

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            // A recycled header view is reused as is; only its text is reset.
            if (convertView == null)
            {
                var inflater = _context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater;
                convertView = inflater.Inflate(Resource.Layout.item_debts_header_expandable, null);
            }
            var innerItemTextView = convertView.FindViewById<TextView>(Resource.Id.debts_header_item_id);
            innerItemTextView.Text = _finesGroups[groupPosition].Key;
            isExpanded = true;
            return convertView;
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            var debtsGroup = _finesGroups[groupPosition];

            // The empty layout is inflated fresh on each call, ignoring convertView.
            if (debtsGroup.Count() == 0)
            {
                var inflater = _context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater;
                convertView = inflater.Inflate(Resource.Layout.item_debts_list_empty_data_expandable, null);
            }
            else
            {

                DebtsListAdapter.DebtViewHolder holder;
                // A new view gets a holder stored in its Tag; a recycled one recovers its holder
                // from the Tag.
                if (convertView == null)
                {
                    convertView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_debts_list, null);
                    holder = new DebtsListAdapter.DebtViewHolder(convertView, _viewModel, _ig);
                    convertView.Tag = holder;
                }
                else
                {
                    holder = convertView.Tag.ToNetObject<DebtsListAdapter.DebtViewHolder>();
                }


                // The child is unwrapped as GibddFineDecor; if that or the holder is null, the
                // view is returned without rebinding.
                var fineDecor = ((Java.Lang.Object)(GetChild(groupPosition, childPosition))).ToNetObject<GibddFineDecor>();


                if (holder != null && fineDecor != null)
                {
                    holder.RebindViewHolder(fineDecor, false);
                }
            }
            return convertView;
        }

        /// <summary>
        /// Returning false means children are not selectable, so the list does not treat taps on
        /// child rows as selections.
        /// </summary>
        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return false;
        }
    }
}
