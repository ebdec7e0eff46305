/*
 * Flattens a list of situation categories into one RecyclerView list in which each category row is
 * followed by its situation cards, and serves as the sticky-header source for
 * HeaderItemDecoration. The Items setter builds the flat list and refreshes it. GetItemViewType
 * tells categories from situations by runtime type, and OnBindViewHolder casts each item to match.
 * Tapping a card executes the view model's SelectSituationCommand with that situation, and the
 * header methods let the decoration find and draw the category above any position.
 */
using System;
using System.Collections.Generic;
using CheeseBind;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SolnoLor.Common.Extensions;
using SolnoLor.Entities.Extensions;
using SolnoLor.Common.Business.ViewModels.Catalog;
using SolnoLor.Entities.Catalog;
using System.Linq;
using Android.Net;
using Com.Bumptech.Glide;

namespace SolnoLor.Business.Droid.Extensions.Adapters
{
    public class LifeSituationsAdapter : RecyclerView.Adapter, HeaderItemDecoration.IStickyHeaderInterface
    {
        private enum LifeSituationType
        {
            SituationCategoryType = 0,
            SituationType = 1
        }

        private readonly LifeSituationsCatalogViewModel _viewModel;
        /// <summary>
        /// Holds SituationsCategory and LifeSituationEntry objects mixed together; an item's index
        /// here is its adapter position.
        /// </summary>
        private readonly List<object> _items = new List<object>();

        public LifeSituationsAdapter(LifeSituationsCatalogViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = _items[position];

            if (holder is SituationViewHolder vh)
            {
                var situation = (LifeSituationEntry)item;
                vh.RebindViewHolder(situation);
                // Holders are reused, so the handler from an earlier bind is removed before a new
                // one is added; otherwise one tap would run the command for every situation the
                // holder had shown.
                if (vh.ClickHandler != null)
                {
                    vh.ClickableArea.Click -= vh.ClickHandler;
                }
                vh.ClickHandler = (sender, args) =>
                   _viewModel.SelectSituationCommand?.Execute(item);
                vh.ClickableArea.Click += vh.ClickHandler;
            }

            if (holder is GrpViewHolder gh)
            {
                var grp = (SituationsCategory)item;
                gh.RebindViewHolder(grp.Title);
                // The divider is hidden only for the category at position 0, the top of the list.
                gh.Divider.Visibility = position > 0 ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var inflater = LayoutInflater.From(parent.Context);

            if (viewType == (int)LifeSituationType.SituationCategoryType)
            {
                return new GrpViewHolder(inflater.Inflate(Resource.Layout.view_lifesituation_item_grp, parent, false));
            }
            return new SituationViewHolder(inflater.Inflate(Resource.Layout.view_lifesituation_card, parent, false));
        }

        public override int GetItemViewType(int position)
        {
            return _items[position] is LifeSituationEntry ? (int)LifeSituationType.SituationType : (int)LifeSituationType.SituationCategoryType;
        }

        public List<SituationsCategory> Items
        {
            set
            {
                // Setting null leaves an empty list and still refreshes.
                _items.Clear();

                if (value == null)
                {
                    NotifyDataSetChanged();
                    return;
                }

                // Categories whose Situations are null or empty get no row. Example: A with 2
                // situations, B with none and C with 1 give A, a1, a2, C, c1 at positions 0 to 4.
                foreach (var grp in value.Where(x => x.Situations.IsNotNullOrEmpty()).ToList())
                {
                    _items.Add(grp);
                    _items.AddRange(grp.Situations);
                }

                NotifyDataSetChanged();
            }
        }


        public override int ItemCount => _items.Count;

        /// <summary>
        /// Scans from the start, remembering the last category index seen, and returns it on
        /// reaching itemPosition; for A, a1, a2, C, c1, position 4 gives 3 and position 1 gives 0.
        /// An empty list or a position past the end returns itemPosition unchanged.
        /// </summary>
        public int GetHeaderPositionForItem(int itemPosition)
        {
            if (_items.Count <= 0)
            {
                return itemPosition;
            }

            var lst = 0;
            for (var i = 0; i < _items.Count; i++)
            {
                if (_items[i] is SituationsCategory)
                {
                    lst = i;
                }

                if (i == itemPosition)
                {
                    return lst;
                }
            }

            return itemPosition;
        }

        public int GetHeaderLayout(int headerPosition)
        {
            // The sticky header reuses the category row layout, so BindHeaderData can find the
            // same title view in it.
            return Resource.Layout.view_lifesituation_item_grp;
        }

        public void BindHeaderData(View header, int headerPosition)
        {
            if (_items[headerPosition] is SituationsCategory item)
            {
                header.FindViewById<TextView>(Resource.Id.life_situation_item_grp_title).Text = item.Title;
            }
        }

        public bool IsHeader(int itemPosition)
        {
            return _items[itemPosition] is SituationsCategory;
        }

        public bool HeaderVisible(int itemPosition)
        {
            // False for positions past the end and for category rows.
            return _items.Count > itemPosition && (_items[itemPosition] is LifeSituationEntry);
        }

        public void HeaderClick()
        { }

        public class SituationViewHolder : RecyclerView.ViewHolder
        {
            [BindView(Resource.Id.life_situation_item_icon)]
            private ImageView Icon { get; set; }

            [BindView(Resource.Id.life_situation_item_title)]
            private TextView Title { get; set; }

            [BindView(Resource.Id.life_situation_item_descr)]
            private TextView Description { get; set; }

            [BindView(Resource.Id.life_situation_item_click_area)]
            public View ClickableArea { get; private set; }

            public EventHandler ClickHandler { get; set; }

            private LifeSituationEntry Item { get; set; }

            public SituationViewHolder(View itemView) : base(itemView)
            {
                Cheeseknife.Bind(this, itemView);
            }

            /// <summary>
            /// Items with an ImageUrl load through Glide with the empty_case placeholder; otherwise
            /// the icon's Glide request is cleared before the placeholder is set, so a load started
            /// for an earlier item does not finish into this reused view.
            /// </summary>
            public void RebindViewHolder(LifeSituationEntry item)
            {
                try
                {
                    Item = item;

                    if (item.ImageUrl.HasValue())
                    {
                        Glide.With(ItemView.Context).Load(Android.Net.Uri.Parse(item.ImageUrl))
                            .Placeholder(Resource.Mipmap.empty_case)
                            .Into(Icon);
                    }
                    else
                    {
                        Glide.Clear(Icon);
                        Icon.SetImageResource(Resource.Mipmap.empty_case);
                    }

                    Title.Text = Item.Title;
                    Description.Text = Item.Description;
                }
                catch (Exception e)
                {
                    // Errors are written to the console and rethrown, so they still reach the
                    // caller.
                    Console.WriteLine(e);
                    throw;
                }
            }
        }

        public class GrpViewHolder : RecyclerView.ViewHolder
        {
            [BindView(Resource.Id.life_situation_item_grp_title)]
            private TextView Title { get; set; }

            [BindView(Resource.Id.life_situation_item_grp_divider)]
            public View Divider { get; private set; }

            public GrpViewHolder(View itemView) : base(itemView)
            {
                Cheeseknife.Bind(this, itemView);
            }

            public void RebindViewHolder(string title)
            {
                try
                {
                    Title.Text = title;
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    throw;
                }
            }
        }
    }
}
