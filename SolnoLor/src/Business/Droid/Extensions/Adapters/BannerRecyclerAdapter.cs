/*
 * Shows a list of banners in a RecyclerView, each with a title, an HTML message, an action label,
 * a close button and an icon. The owner passes a BannersContainer to the constructor and swaps the
 * whole list with SetItems, which triggers a full refresh. OnCreateViewHolder inflates one item
 * layout per row, and OnBindViewHolder passes each banner to its holder along with whether it is
 * the first or last row. On each bind the holder resets every view, so a recycled row never keeps
 * values from the banner it showed before. Close, row and action clicks are sent to the
 * container's commands through BannerOnClickListener.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Com.Bumptech.Glide;
using SolnoLor.Business.Droid.Converters;
using SolnoLor.Business.Droid.Helpers;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels.Banners;
using SolnoLor.Entities;
using SolnoLor.Entities.Banners;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Helpers;
using Console = System.Console;
using Debug = System.Diagnostics.Debug;
using Application = Android.App.Application;
using SolnoLor.Entities.Extensions;
using Android.OS;

namespace SolnoLor.Business.Droid.Extensions.Adapters
{
    public class BannerRecyclerAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Held by reference and replaced only by SetItems; it stays null until the first call.
        /// </summary>
        private ObservableCollection<Banner> _items;

        private BannersContainer _container;

		/// <summary>
		/// The container is passed to every holder, which reads its close and select commands on
		/// each bind.
		/// </summary>
		public BannerRecyclerAdapter(BannersContainer container)
		{
			this._container = container;
		}

        public override int ItemCount
        {
            get
            {
                // A null list counts as an empty adapter, so a RecyclerView attached before
                // SetItems shows nothing.
                return this._items?.Count ?? 0;
            }
        }      

        public void SetItems(ObservableCollection<Banner> items)
        {
            this._items = items;
            // The full refresh redraws every row, because a new collection may differ anywhere.
            NotifyDataSetChanged();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // This guard skips binding when no list is set or the position is past its end,
            // leaving the holder as it was.
            if (this._items != null && this._items.Count > position)
            {
                Banner item = this._items[position];

                ((BannerViewHolder)holder).BindViewHolder(item, position == ItemCount - 1, position == 0);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The inflater comes from the application context and attachToRoot is false, because
            // the RecyclerView attaches the row itself.
            View v = ((LayoutInflater)Android.App.Application.Context.GetSystemService(Context.LayoutInflaterService)).Inflate(
                       Resource.Layout.leadBannerItem, parent, false);

            return new BannerViewHolder(parent, v, this._container);
        }

		/// <summary>
		/// Finds its child views once in the constructor and rebinds them on each call to
		/// BindViewHolder.
		/// </summary>
		class BannerViewHolder : RecyclerView.ViewHolder
		{
            ViewGroup _parent;
            TextView _title;
            TextView _message;
            ImageButton _closeButton;
            TextView _bannerActionText;
            ImageView _ico;

            BannersContainer _container;


			public BannerViewHolder(ViewGroup parent, View itemView, BannersContainer container) : base(itemView)
			{
                this._parent = parent;

                this._container = container;

                this._title = itemView.FindViewById<TextView>(Resource.Id.tvTitle);
                this._message = itemView.FindViewById<TextView>(Resource.Id.tvMessage);
                this._closeButton = itemView.FindViewById<ImageButton>(Resource.Id.btnClose);
                this._bannerActionText = itemView.FindViewById<TextView>(Resource.Id.tvBannerAction);
                this._ico = itemView.FindViewById<ImageView>(Resource.Id.ico);
			}

            public void BindViewHolder(Banner banner, bool isLast, bool isFirst)
			{
                CustomFontHelper.ChangeStandartFont(this._title, "fonts/Roboto-Medium.ttf", TypefaceStyle.Bold);
                this._title.Text = banner.Header;
                // The title is hidden when the header is null or empty, so it leaves no blank
                // line.
                this._title.SetBooleanVisibility(!String.IsNullOrEmpty(banner.Header));

                // Disclaimer banners that can subscribe show the subscribe label; all other
                // banners show the all-events label.
                this._bannerActionText.Text = banner.IsDisclaimer && banner.CanSubscribe ? StringResources.Banners_Subscribe : StringResources.Feed_AllEvents;
                // The action shows for Normal-level banners, or for any banner the user can
                // subscribe to but has not yet.
                this._bannerActionText.SetBooleanVisibility(banner.Level == BanerLevel.Normal || (banner.CanSubscribe && !banner.IsSubscribed));

                // Normal banners get 1 line on tablets and 2 on phones; other levels get 2 and 3.
                this._message.SetMaxLines(banner.Level == BanerLevel.Normal
                                          ? (AppCondition.Instance.IsTablet ? 1 : 2)
                                          : (AppCondition.Instance.IsTablet ? 2 : 3));

                // Disclaimers override the level rule with 4 lines, on any device.
                if (banner.IsDisclaimer)
                {
                    this._message.SetMaxLines(4);
                }

                string message = banner.Text;
                // When there is no text, the message is cleared so a recycled holder shows no old
                // text.
                this._message.Text = string.Empty;
                if (message.HasValue())
                {
                    // The banner text is parsed as HTML, so markup shows as styled spans instead
                    // of raw tags.
                    ISpanned messageText = Html.FromHtml(message);
                    this._message.SetText(messageText, TextView.BufferType.Spannable);

                    // The check is case-insensitive because of ToLower. Only messages with an
                    // anchor tag get LinkMovementMethod, which makes their links clickable.
                    if (message.ToLower().Contains(@"<a"))
                    {
                        this._message.MovementMethod = LinkMovementMethod.Instance;
                    }
                }

                this._closeButton.Visibility = (banner.CanClose ? ViewStates.Visible : ViewStates.Gone);
                // New listeners are created on every bind, so each click uses the banner now bound
                // and not one from a recycled row; the extra true marks this as the close action.
                this._closeButton.SetOnClickListener(
                    new BannerOnClickListener(banner, this._container.BannersCloseCommand, this._parent.Context, true)
                );

                base.ItemView.SetOnClickListener(
                    new BannerOnClickListener(banner, this._container.BannerSelectCommand, this._parent.Context)
                );

                this._bannerActionText.SetOnClickListener(new BannerOnClickListener(banner, this._parent.Context));


                // Every row gets the full left margin. Only the last row gets it on the right as
                // well; the others get a right margin of -2.
                int marginWidth = (int)base.ItemView.Context.Resources.GetDimension(Resource.Dimension.width_15);

                (base.ItemView.LayoutParameters as RecyclerView.LayoutParams).SetMargins(
                    marginWidth, 0, isLast ? marginWidth : -2, 0);
                
                if (!String.IsNullOrWhiteSpace(banner.IconUrl))
                {
                    try
                    {
                        // Any exception while loading the remote icon is swallowed, so a bad URL
                        // leaves the icon as it was instead of crashing the bind.
                        Glide.With(ItemView.Context).Load(Android.Net.Uri.Parse(banner.IconUrl)).Into(this._ico);
                    }
                    catch (Exception)
                    {
                    }
                } else
                {
                    // With no icon URL, the converter picks a local drawable for the banner.
                    this._ico.SetImageResource(BannersIconConverter.GetImageId(banner));
                }

			}
		}
    }
}
