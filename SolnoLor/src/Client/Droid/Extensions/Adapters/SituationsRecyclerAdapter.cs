/*
 * Shows categories of situations as one flat list: each category object is followed by its
 * situations, as view type 0 and view type 1 rows. The adapter also serves a sticky header
 * decoration. GetHeaderPositionForItem counts categories up to a position, and BindHeaderData uses
 * that count as an index into the view model's SituationsCategories. The list passed to SetItems
 * and that view model list therefore need the same categories in the same order. Taps on situation
 * rows go to the view model's SelectSituationCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using CheeseBind;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Request;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Entities.Catalog;
using SolnoLor.Entities.Extensions;
using Uri = Android.Net.Uri;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
	public class SituationsRecyclerAdapter : RecyclerView.Adapter, HeaderItemDecoration.IStickyHeaderInterface
	{
		#region Properties

		private CatalogDepartmentsViewModel _catalogDepartmentsViewModel;

		public List<object> Items { get; set; }


		#endregion

		public void SetItems(List<SituationsCategory> situations)
		{
		    try
		    {
                if (situations != null)
				{
                    // Categories A (situations a1, a2) and B (b1) flatten to [A, a1, a2, B, b1].
                    Items = situations
                        .SelectMany(x =>
                        {
                            var objectList = new List<object> { x };
                            objectList.AddRange(x.Situations);
                            return objectList;
                        }).ToList();
                    NotifyDataSetChanged();
				}
		    }
		    catch (Exception e)
		    {
                // A failure, such as a category whose Situations is null, is only logged. Items
                // keeps its previous value and no refresh is sent.
                Log.Debug("SituationsRecyclerAdapter.SetItems", e.Message);
		    }


		}

		public SituationsRecyclerAdapter(CatalogDepartmentsViewModel catalogDepartmentsViewModel)
		{
			_catalogDepartmentsViewModel = catalogDepartmentsViewModel;
		}

		public override int GetItemViewType(int position)
		{
		    // Type 0 marks a category row and type 1 everything else. OnCreateViewHolder inflates
		    // the matching layout for each.
		    if (Items[position] is SituationsCategory)
            {
                return 0;
		    }
            return 1;
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			LayoutInflater inflater = LayoutInflater.From(parent.Context);
            if (viewType == 0)
			{
				View itemEmpty = inflater.Inflate(Resource.Layout.item_situation_grp, parent, false);

				return new GrpViewHolder(itemEmpty);
            }
            else
            {
				View itemEmpty = inflater.Inflate(Resource.Layout.item_situation, parent, false);

				return new SituationViewHolder(itemEmpty, _catalogDepartmentsViewModel);
			}
		}


		public override async void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			var employee = Items[position];
			var situation = holder as SituationViewHolder;

			if (employee is LifeSituationEntry)
			{
				// A situation item is bound only if the holder is a SituationViewHolder. Any other
				// item is treated as a category and its holder as a GrpViewHolder.
				if (situation != null) 
                    await situation.RebindViewHolder(employee as LifeSituationEntry);
			}
			else
			{
				var grp = holder as GrpViewHolder;
				await grp.RebindViewHolder((employee as SituationsCategory).Title);
			}
		}

		public override int ItemCount
		{
			get { return Items?.Count ?? 0; }
		}

		public class SituationViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
		{
			private SituationsRecyclerAdapter _adapter;
			private CatalogDepartmentsViewModel _catalogDepartmentsViewModel;

			[BindView(Resource.Id.icon)]
			private ImageView Icon { get; set; }

			[BindView(Resource.Id.title)]
			private TextView Title { get; set; }

			[BindView(Resource.Id.description)]
			private TextView Description { get; set; }

			[BindView(Resource.Id.groupTitleLayout)]
			private FrameLayout GroupLayout { get; set; }

            public List<string> SortedSituation;

			private LifeSituationEntry Item { get; set; }

			public SituationViewHolder(View itemView, CatalogDepartmentsViewModel catalogDepartmentsViewModel) : base(itemView)
			{
				_catalogDepartmentsViewModel = catalogDepartmentsViewModel;

				Cheeseknife.Bind(this, itemView);

				itemView.SetOnClickListener(this);
			}

			public async Task RebindViewHolder(LifeSituationEntry item)
			{
				try
				{
				    Item = item;
				    // Holders are reused. Glide.Clear drops any load still aimed at Icon before
				    // the placeholder is set, so a previous row's image can't replace it later.
				    if (item.ImageUrl.HasValue())
				    {
				        Glide.With(ItemView.Context)
				            .Load(Uri.Parse(item.ImageUrl))
				            .Placeholder(Resource.Drawable.default_government_service)
				            .Into(Icon);
				    }
				    else
				    {
				        Glide.Clear(Icon);
				        Icon.SetImageResource(Resource.Drawable.default_government_service);
				    }
				    Title.Text = Item.Title;
				    Description.Text = Item.Description;
				}
				catch (Exception e)
				{
					// Errors are written to the console and rethrown to the caller.
					Console.WriteLine(e);
					throw;
				}
			}

			public void OnClick(View v)
			{
				// If the view model or its command is null, the tap does nothing.
				_catalogDepartmentsViewModel?.SelectSituationCommand?.Execute(Item);
			}

		}

		public class GrpViewHolder : RecyclerView.ViewHolder
		{
			[BindView(Resource.Id.titleSituation)]
			private TextView Title { get; set; }

			public GrpViewHolder(View itemView) : base(itemView)
			{
				Cheeseknife.Bind(this, itemView);
			}

			public async Task RebindViewHolder(string title)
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

        /// <summary>
        /// With [A, a1, a2, B, b1], position 2 returns 0 and position 3 returns 1. A position past
        /// the end returns 0.
        /// </summary>
        public int GetHeaderPositionForItem(int itemPosition){
            int tmpSeditionPos = -1;

            for (int i = 0; i < ItemCount; i++)
            {
                if (Items[i] is SituationsCategory)
                {
                    tmpSeditionPos++;
                }
                if (i == itemPosition)
                {
                    return tmpSeditionPos;
                }
            }

            return 0;
        }

        public int GetHeaderLayout(int headerPosition)
        {
            // Every sticky header uses the same layout as category rows.
            return Resource.Layout.item_situation_grp;
        }

        public void BindHeaderData(View header, int headerPosition)
        {
            var textView = header.FindViewById<TextView>(Resource.Id.titleSituation);
            // The title comes from the view model's list, not from Items. If that list is null or
            // empty, the header keeps its previous text.
            if (_catalogDepartmentsViewModel.SituationsCategories != null && _catalogDepartmentsViewModel.SituationsCategories.Any())
			{
                textView.Text = _catalogDepartmentsViewModel.SituationsCategories[headerPosition].Title;

			}
          

        }

        public bool IsHeader(int itemPosition)
        {
            // Category objects are exactly the rows the decoration treats as headers.
            return Items[itemPosition] is SituationsCategory;

        }

        public bool HeaderVisible(int itemPosition)
        {
            return true;
        }

        public void HeaderClick()
        {
        }
	}
}
