/*
 * Lists region suggestions in a RecyclerView and highlights the parts of each title that match the
 * words in FilterString. SetItems copies the given list and refreshes it. Each row's holder keeps
 * a reference to the adapter, so it reads the current FilterString at bind time and runs
 * SelectCommand with its region when tapped.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using SolnoLor.Entities.Map;
using String = Java.Lang.String;

namespace SolnoLor.Business.Droid.Extensions.Adapters
{
    internal class RegionsTipsRecyclerAdapter : RecyclerView.Adapter
    {
        public ICommand SelectCommand { get; set; }

        public List<RegionEntry> Items { get; set; }

        /// <summary>
        /// Setting it does not notify the adapter; highlighting only changes when rows are bound
        /// again.
        /// </summary>
        public string FilterString { get; set; }

        public ICommand ManualEditCommand { get; set; }

        private Context _context;

        public RegionsTipsRecyclerAdapter(Context context, ICommand selectCommand, ICommand manualEditCommand = null)
        {
            SelectCommand = selectCommand;
            ManualEditCommand = manualEditCommand;
            _context = context;
            FilterString = string.Empty;
        }

        public void SetItems(List<RegionEntry> regions)
        {
            // A null list is ignored and the previous items stay shown.
            if (regions != null)
            {
                // A copy is kept, so later changes to the caller's list do not reach the adapter
                // until SetItems is called again.
                Items = new List<RegionEntry>(regions);
                NotifyDataSetChanged();
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if ((holder != null) && (holder is RegionTipViewHolder))
            {
                ((RegionTipViewHolder)holder).RebindViewHolder(Items[position]);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new RegionTipViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.view_regions_list_item, parent, false), this);
        }

        public override int ItemCount
        {
            get
            {
                if (Items != null)
                {
                    return Items.Count;
                }
                return 0;
            }
        }

        private class RegionTipViewHolder : RecyclerView.ViewHolder
        {
            private RegionsTipsRecyclerAdapter _adapter;

            private ImageView IsSelected { get; set; }

            private TextView AddressTip { get; set; }

            private RegionEntry Item { get; set; }

            public RegionTipViewHolder(View itemView, RegionsTipsRecyclerAdapter adapter) : base(itemView)
            {
                _adapter = adapter;
                AddressTip = itemView.FindViewById<TextView>(Resource.Id.region_tip);
                IsSelected = itemView.FindViewById<ImageView>(Resource.Id.is_selected);
                // Attached once per holder; the handler reads Item at tap time, so it acts on
                // whichever region was bound last.
                ItemView.Click += ItemView_Click;
            }

            public void RebindViewHolder(RegionEntry item)
            {
                Item = item;
                var targetString = Item.Title;
                // Split on spaces and tabs; empty tokens from repeated separators are skipped
                // below.
                var filters = _adapter.FilterString?.Split(new char[] { ' ', '\t' });

                var spanString = new SpannableString(targetString);

                if (filters != null)
                {
                    foreach (var filter in filters)
                    {
                        if (!string.IsNullOrEmpty(filter))
                        {
                            // Both sides are lowercased so matching ignores case, and each span
                            // runs from an index given by Utils.AllIndexesOf for the token's
                            // length. Example: title North Region with filter "no re", if the
                            // indexes are 0 for no and 6 for re, black spans cover 0 to 2 and 6 to
                            // 8.
                            var indexes = Utils.AllIndexesOf(targetString.ToLower(), filter.ToLower());

                            foreach (var index in indexes)
                            {
                                spanString.SetSpan(new ForegroundColorSpan(Color.Black), index, index + filter.Length, SpanTypes.ExclusiveExclusive);
                            }
                        }
                    }
                }

                AddressTip.TextFormatted = spanString;
                // A resource id of 0 clears the background, so unselected rows show no check mark.
                IsSelected.SetBackgroundResource(item.IsSelected ? Resource.Mipmap.check_mark : 0);
            }

            private void ItemView_Click(object sender, System.EventArgs e)
            {
                _adapter.SelectCommand.Execute(Item);
            }
        }
    }
}
