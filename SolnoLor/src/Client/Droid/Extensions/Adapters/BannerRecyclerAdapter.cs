/*
 * Binds a collection of Banner items to RecyclerView rows inflated from the block_banner layout.
 * SetItems swaps the list and refreshes every row; ItemCount and binding both tolerate a null
 * list. Each view holder keeps the BannersContainer, so the close button and a tap on the row send
 * the banner to the container's close and select commands. Binding resets each part of a recycled
 * row from its banner: font, title, action text, message, listeners, margins and icon.
 */
using Android.Support.V7.Widget;
using Android.Views;
using SolnoLor.Common.ViewModels.Banners;
using SolnoLor.Entities.Banners;
using System.Collections.ObjectModel;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Text;
using Android.Text.Method;
using Android.Widget;
using Com.Bumptech.Glide;
using SolnoLor.SAL.Security;
using SolnoLor.Client.Droid.Converters;
using SolnoLor.Client.Droid.Helpers;
using SolnoLor.Entities.Extensions;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
    public class BannerRecyclerAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// The collection is held by reference, and no CollectionChanged handler is attached here;
        /// only SetItems triggers a refresh.
        /// </summary>
        ObservableCollection<Banner> _items;
        private readonly BannersContainer _container;

        public BannerRecyclerAdapter(BannersContainer container)
        {
            _container = container;
        }

        /// <summary>
        /// A null list counts as zero rows, so the adapter can be attached before SetItems is
        /// called.
        /// </summary>
        public override int ItemCount => _items?.Count ?? 0;

        public void SetItems(ObservableCollection<Banner> items)
        {
            _items = items;
            NotifyDataSetChanged();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Binding is skipped when the position is past the end of the current list.
            if (_items != null && _items.Count > position)
            {
                // isLast and isFirst are computed from the position; only isLast is used, to set
                // the right margin.
                var banner = _items[position];
                ((BannerViewHolder)holder).BindViewHolder(banner, position == ItemCount - 1, position == 0);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The view is inflated with the application context and attachToRoot false, because
            // the RecyclerView attaches rows itself.
            var itemView = ((LayoutInflater) Application.Context.GetSystemService(Context.LayoutInflaterService))
                .Inflate(Resource.Layout.block_banner, parent, false);
            return new BannerViewHolder(parent, itemView, _container);
        }

        class BannerViewHolder : RecyclerView.ViewHolder
        {
            private readonly ViewGroup _parent;
            private readonly TextView _title;
            private readonly TextView _message;
            private readonly ImageButton _closeButton;
            private readonly TextView _bannerActionText;
            private readonly ImageView _ico;

            private readonly BannersContainer _container;

            public BannerViewHolder(ViewGroup parent, View itemView, BannersContainer container) : base(itemView)
            {
                _parent = parent;
                _container = container;

                _title = itemView.FindViewById<TextView>(Resource.Id.tv_banner_title);
                _message = itemView.FindViewById<TextView>(Resource.Id.tv_banner_msg);
                _closeButton = itemView.FindViewById<ImageButton>(Resource.Id.ibtn_banner_close);
                _bannerActionText = itemView.FindViewById<TextView>(Resource.Id.tv_banner_action);
                _ico = itemView.FindViewById<ImageView>(Resource.Id.iv_banner_icon);
            }

            public void BindViewHolder(Banner banner, bool isLast, bool isFirst)
            {
                // The font is applied on every bind, so recycled rows always get the bold medium
                // face.
                _title.ChangeStandartFont("fonts/Roboto-Medium.ttf", TypefaceStyle.Bold);

                _title.Text = banner.Header;
                _title.SetBooleanVisibility(!string.IsNullOrEmpty(banner.Header));

                // Only a subscribable banner that is not a disclaimer gets the subscribe text;
                // every other banner gets the all-events text.
                _bannerActionText.Text = !banner.IsDisclaimer && banner.CanSubscribe
                    ? _parent.Context.Resources.GetText(Resource.String.banners_subscribe)
                    : _parent.Context.Resources.GetText(Resource.String.news_feed_all_events);

                // Because && binds tighter than ||, the action shows for any warning, or for a
                // subscribable banner that is not subscribed yet.
                _bannerActionText.SetBooleanVisibility(
                    banner.Level == BanerLevel.Warning ||
                    banner.CanSubscribe && !banner.IsSubscribed);

                // Warnings get 1 line on tablets and 2 on phones, other levels 2 and 3; for
                // example, an info banner on a phone shows at most 3 lines.
                _message.SetMaxLines(banner.Level == BanerLevel.Warning
                    ? AppCondition.Instance.IsTablet ? 1 : 2
                    : AppCondition.Instance.IsTablet ? 2 : 3);

                if (banner.IsDisclaimer)
                {
                    // Disclaimers override the level-based limit with 4 lines on every device.
                    _message.SetMaxLines(4);
                }

                var bannerText = banner.Text;
                // With empty text, the message is cleared so the recycled view shows no old text.
                _message.Text = string.Empty;
                if (bannerText.HasValue())
                {
                    // The banner text is treated as HTML, so its markup is rendered as spans
                    // instead of shown as raw tags.
                    ISpanned spanned = Html.FromHtml(bannerText);
                    _message.SetText(spanned, TextView.BufferType.Spannable);

                    // добавляем возможность кликать на ссылки в баннере
                    if (bannerText.ToLower().Contains("<a")) // если Текст содержит теги <a>
                    {
                        // Lower-casing the text first makes upper-case <A tags count too, so links
                        // in either case become tappable.
                        _message.MovementMethod = LinkMovementMethod.Instance;
                    }
                }

                _closeButton.Visibility = banner.CanClose ? ViewStates.Visible : ViewStates.Gone;
                // The close button and the row share one listener type, told apart by the command
                // and the final flag; the action text uses the overload without a command.
                _closeButton.SetOnClickListener(new BannerOnClickListener(banner,
                    _container.BannersCloseCommand, _parent.Context, true));
                ItemView.SetOnClickListener(new BannerOnClickListener(banner,
                    _container.BannerSelectCommand, _parent.Context, false));
                _bannerActionText.SetOnClickListener(new BannerOnClickListener(banner, _parent.Context, false));

                // GetDimension returns pixels, so every row gets Dimen8 on the left, and only the
                // last row gets Dimen8 on the right; the others get -2 px, which pulls the next
                // row 2 px closer.
                int hexmargin =(int)ItemView.Context.Resources.GetDimension(Resource.Dimension.Dimen8);
                ((RecyclerView.LayoutParams)ItemView.LayoutParameters).SetMargins(hexmargin, 0, isLast ? hexmargin : -2, 0);

                // Whether an access token is present is used only to pick the local fallback icon.
                bool isAuthenticated = Session.Instance.AccessToken.HasValue();
                if (!string.IsNullOrWhiteSpace(banner.IconUrl))
                {
                    try
                    {
                        // Any exception thrown while starting the Glide load is swallowed, so a
                        // malformed URL does not stop the row from binding.
                        Glide.With(ItemView.Context).Load(Uri.Parse(banner.IconUrl)).Into(_ico);
                    }
                    catch (System.Exception)
                    {
                        // ignored
                    }
                }
                else
                {
                    // Without an icon URL, BannersIconConverter chooses a local resource from the
                    // banner and the sign-in state.
                    _ico.SetImageResource(BannersIconConverter.GetImageId(banner, isAuthenticated));
                }
            }
        }
    }
}
