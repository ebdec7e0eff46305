/*
 * Shows region entries in a RecyclerView and highlights the typed filter words in each title.
 * SetItems copies the given list and refreshes the whole list. Each row's holder colours every
 * case-insensitive match of each whitespace-separated word of FilterString black, and shows a
 * check icon for selected entries. Tapping a row runs SelectCommand with the entry last bound to
 * it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using CheeseBind;
using SolnoLor.Common.Extensions;
using SolnoLor.Entities.Catalog;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Map;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
	internal class RegionsTipsRecyclerAdapter : RecyclerView.Adapter
	{
		#region Properties

		public ICommand SelectCommand { get; set; }

		public List<RegionEntry> Items { get; set; }

		public string FilterString { get; set; }

		public ICommand ManualEditCommand { get; set; }
		#endregion

		#region Private fields

		private Context _context;

		#endregion

		public RegionsTipsRecyclerAdapter(Context context, ICommand selectCommand, ICommand manualEditCommand = null)
		{
			SelectCommand = selectCommand;
			ManualEditCommand = manualEditCommand;
			_context = context;
			FilterString = string.Empty;
		}

		public void SetItems(List<RegionEntry> regions)
		{
			// A null list is ignored and the current items stay. Otherwise a copy is taken, so
			// later changes to the caller's list only show up after another SetItems.
			if (regions != null)
			{
				Items = new List<RegionEntry>(regions);
				NotifyDataSetChanged();
			}
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			if (holder != null && holder is RegionTipViewHolder)
			{
				((RegionTipViewHolder)holder).RebindViewHolder(Items[position]);
			}
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_address_tip, parent, false);

			return new RegionTipViewHolder(itemView, this);
		}

		public override int ItemCount
		{
			// Before the first SetItems, Items is null and the list shows no rows.
			get { return Items != null ? Items.Count : 0; }
		}

		private class RegionTipViewHolder : RecyclerView.ViewHolder
		{
			private RegionsTipsRecyclerAdapter _adapter;

			private ImageView IsSelected { get; set; }
			private TextView AddressTip { get; set; }

			private RegionEntry Item { get; set; }

			public RegionTipViewHolder(View itemView, RegionsTipsRecyclerAdapter adapter)
				: base(itemView)
			{
				_adapter = adapter;
				AddressTip = itemView.FindViewById<TextView>(Resource.Id.addressTip);
				IsSelected = itemView.FindViewById<ImageView>(Resource.Id.selected);
				ItemView.Click += ItemView_Click;
			}

			public void RebindViewHolder(RegionEntry item)
			{
				Item = item;
				var addressString = Item.Title;
				char[] delimiterChars = { ' ', '\t' };
				// For example, FilterString "red  sq" splits into "red", "", "sq". The empty word
				// from the double space is skipped below.
				var addressArray = _adapter.FilterString?.Split(delimiterChars);
				var spanString = new Android.Text.SpannableString(addressString);

				if (addressArray != null)
				{
					foreach (var word in addressArray)
					{
						if (string.IsNullOrEmpty(word)) continue;
						// Both strings are lower-cased, so matching ignores case. Each span ends
						// at k plus the word's length: for title "Red Square" and word "sq", an
						// index of 4 colours characters 4 to 6.
						foreach (var k in addressString.ToLower().AllIndexesOf(word.ToLower()))
						{
							spanString.SetSpan(new ForegroundColorSpan(Color.Black), k, k + word.Length,
							                   SpanTypes.ExclusiveExclusive);
						}
					}
				}

				AddressTip.TextFormatted = spanString;
				// Resource 0 clears the check for unselected rows. Holders are reused, so an old
				// check would otherwise stay.
				IsSelected.SetBackgroundResource(item.IsSelected ? Resource.Drawable.ic_small_checked : 0);
			}

			void ItemView_Click(object sender, EventArgs e)
			{
				// Item is whatever RebindViewHolder stored last, so the command gets the entry
				// currently shown in this row.
				_adapter.SelectCommand.Execute(Item);
			}
		}
	}
}
