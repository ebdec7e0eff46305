/*
 * Displays search results in a RecyclerView, each row holding an optional icon, a title and, for
 * full results, a subtitle. SetItems copies the given collection, resets the endless scroll
 * listener and redraws the whole list. OnBindViewHolder hands each item to its view holder, which
 * picks a full-result or snippet layout by the item's concrete type. Tapping a row runs the
 * adapter's SelectCommand with the item last bound to that holder.
 */
using Android.Support.V7.Widget;
using CheeseBind;
using Net.Braremex.Htmlspanner;
using SolnoLor.Client.Droid.Helpers;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities.Search;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using Com.Bumptech.Glide;
using SolnoLor.Common.Extensions;
using SolnoLor.Entities.Extensions;
using Object = Java.Lang.Object;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Views.Search
{
    internal class SearchResultsRecyclerAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// A holder is reused across positions, and Item is replaced on every rebind.
        /// </summary>
        private class SearchResultViewHolder : RecyclerView.ViewHolder
        {
            private IDetailedSearchDecor Item { get; set; }

            [BindView(Resource.Id.ResultIcon)]
            public ImageView Icon { get; set; }

            [BindView(Resource.Id.ResultTitle)]
            public TextView Title { get; set; }

            [BindView(Resource.Id.ResultSubtitle)]
            public TextView Subtitle { get; set; }

            private readonly HtmlSpanner _htmlSpanner = new HtmlSpanner();

            /// <summary>
            /// The click handler reads Item at click time rather than at construction, so it stays
            /// correct after recycling; Cheeseknife fills Icon, Title and Subtitle from the layout
            /// before the subtitle font is set.
            /// </summary>
            public SearchResultViewHolder(View itemView, SearchResultsRecyclerAdapter adapter) : base(itemView)
            {
                ItemView.Click += (obj, args) =>
                {
                    adapter.SelectCommand.Execute(Item);
                };
                Cheeseknife.Bind(this, itemView);
                CustomFontHelper.ChangeStandartFont(Subtitle, "fonts/Roboto-Regular.ttf");
            }

            /// <summary>
            /// DetailedSearchDecor items get the HTML title and subtitle layout; any other
            /// IDetailedSearchDecor is drawn as a snippet with a bold plain title and no subtitle.
            /// </summary>
            public void RebindViewHolder(IDetailedSearchDecor item)
            {
                Item = item;
                if (item is DetailedSearchDecor)
                    RebindSearchResultViewHolder();
                else
                    RebindSnippetViewHolder();

            }

            /// <summary>
            /// Converts a dimension resource to pixels, dropping the fraction.
            /// </summary>
            private int GetDimen(int id)
            {
                return (int)ItemView.Context.Resources.GetDimension(id);
            }

            /// <summary>
            /// Padding is the same on all four sides because no subtitle follows the title.
            /// </summary>
            private void RebindSnippetViewHolder()
            {
                FillIcon();
                Title.Text = Item.Title;
                CustomFontHelper.ChangeStandartFont(Title, "fonts/Roboto-Bold.ttf", TypefaceStyle.Bold);
                Title.SetPadding(GetDimen(Resource.Dimension.NotificationPadding),
                                    GetDimen(Resource.Dimension.NotificationPadding),
                                    GetDimen(Resource.Dimension.NotificationPadding),
                                    GetDimen(Resource.Dimension.NotificationPadding));
                Subtitle.SetBooleanVisibility(false);
            }

            /// <summary>
            /// Html.FromHtml with a mode flag exists only from API 24 (N); older devices use the
            /// one-argument overload. The title's bottom padding uses a different dimension and the
            /// subtitle has no top padding, which keeps the two lines together.
            /// </summary>
            private void RebindSearchResultViewHolder()
            {
                FillIcon();
                Title.TextFormatted = Build.VERSION.SdkInt >= BuildVersionCodes.N ? Html.FromHtml(Item.Title, FromHtmlOptions.ModeLegacy) : Html.FromHtml(Item.Title);
                CustomFontHelper.ChangeStandartFont(Title, "fonts/Roboto-Regular.ttf");
                Title.SetPadding(GetDimen(Resource.Dimension.NotificationPadding),
                                    GetDimen(Resource.Dimension.NotificationPadding),
                                    GetDimen(Resource.Dimension.NotificationPadding),
                                    GetDimen(Resource.Dimension.CardViewSmallRoundness));
                Subtitle.SetBooleanVisibility(true);
                Subtitle.TextFormatted = Build.VERSION.SdkInt >= BuildVersionCodes.N ? Html.FromHtml(Item.Subtitle, FromHtmlOptions.ModeLegacy) : Html.FromHtml(Item.Subtitle);
                Subtitle.SetPadding(GetDimen(Resource.Dimension.NotificationPadding),
                                    0,
                                    GetDimen(Resource.Dimension.NotificationPadding),
                                    GetDimen(Resource.Dimension.NotificationPadding));
            }

            /// <summary>
            /// Hides the icon when there is no URL. An SVG address is swapped for a PNG one by
            /// appending ".256.png", so "x/logo.svg" becomes "x/logo.svg.256.png"; Glide then loads
            /// it scaled to fit, with a stub drawable shown while loading.
            /// </summary>
            private void FillIcon()
            {
                if (Item.IconUrl.IsNullOrEmpty())
                {
                    Icon.SetBooleanVisibility(false);
                    return;
                }
                Icon.SetBooleanVisibility();
                Glide.With(ItemView.Context)
               .Load(Android.Net.Uri.Parse(
                       (Item.IconUrl.HasValue() && Item.IconUrl.EndsWith(".svg"))
                           ? Item.IconUrl + ".256.png"
                           : Item.IconUrl))
               .FitCenter()
               .Placeholder(Resource.Drawable.NoResourceStub)
               .Into(Icon);
            }
        }

        private readonly EndlessScrollListener _scrollListener;

        public ICommand SelectCommand { get; }

        public List<IDetailedSearchDecor> Items { get; set; }

        public SearchResultsRecyclerAdapter(ICommand selectCommand, EndlessScrollListener scrollListener)
        {
            SelectCommand = selectCommand;
            _scrollListener = scrollListener;
        }

        /// <summary>
        /// A null collection is ignored and the previous items stay. Otherwise the items are copied
        /// into a new list, so later changes to the observable collection show only after the next
        /// SetItems; the scroll listener's previous total is reset before the full redraw.
        /// </summary>
        public void SetItems(ObservableCollection<IDetailedSearchDecor> results)
        {
            if (results != null)
            {
                Items = new List<IDetailedSearchDecor>(results);
                _scrollListener?.ResetPreviousTotal();
                NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Holders of any other type are left unbound.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder != null && holder is SearchResultViewHolder)
                ((SearchResultViewHolder)holder).RebindViewHolder(Items[position]);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new SearchResultViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.search_view_item, parent, false), this);
        }

        /// <summary>
        /// Zero rows until SetItems has received a collection.
        /// </summary>
        public override int ItemCount => Items?.Count ?? 0;
    }
}
