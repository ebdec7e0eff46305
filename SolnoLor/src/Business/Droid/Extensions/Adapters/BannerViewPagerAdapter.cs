using System.Collections.Generic;
using Android.Support.V4.View;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using SolnoLor.Business.Droid.Converters;
using SolnoLor.Common.ViewModels.Banners;
using SolnoLor.Entities.Banners;
using SolnoLor.Entities.Extensions;
using SolnoLor.SAL.Security;

namespace SolnoLor.Business.Droid.Extensions.Adapters
{
    /// <summary>
    /// One banner card per page (phones); clicks go to the container's commands like in
    /// BannerRecyclerAdapter. Setting Items rebuilds the pages.
    /// </summary>
    public class BannerViewPagerAdapter : PagerAdapter
    {
        private readonly BannersContainer _container;
        private IList<Banner> _items;

        public BannerViewPagerAdapter(BannersContainer container)
        {
            _container = container;
            _items = container?.Banners;
        }

        public IList<Banner> Items
        {
            get { return _items; }
            set
            {
                _items = value;
                NotifyDataSetChanged();
            }
        }

        public override int Count => _items?.Count ?? 0;

        public override bool IsViewFromObject(View view, Java.Lang.Object @object)
        {
            return view == @object;
        }

        public override int GetItemPosition(Java.Lang.Object @object)
        {
            return PositionNone;
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var banner = _items[position];
            var view = LayoutInflater.From(container.Context).Inflate(Resource.Layout.block_banner, container, false);

            var title = view.FindViewById<TextView>(Resource.Id.tv_banner_title);
            title.Text = banner.Header;
            title.SetBooleanVisibility(!string.IsNullOrEmpty(banner.Header));

            var message = view.FindViewById<TextView>(Resource.Id.tv_banner_msg);
            if (banner.Text.HasValue())
            {
                message.SetText(Html.FromHtml(banner.Text), TextView.BufferType.Spannable);
                if (banner.Text.ToLower().Contains("<a"))
                {
                    message.MovementMethod = LinkMovementMethod.Instance;
                }
            }

            var closeButton = view.FindViewById<ImageButton>(Resource.Id.ibtn_banner_close);
            closeButton.Visibility = banner.CanClose ? ViewStates.Visible : ViewStates.Gone;
            closeButton.SetOnClickListener(new BannerOnClickListener(banner, _container.BannersCloseCommand, container.Context, true));
            view.SetOnClickListener(new BannerOnClickListener(banner, _container.BannerSelectCommand, container.Context, false));

            var actionText = view.FindViewById<TextView>(Resource.Id.tv_banner_action);
            actionText.Text = !banner.IsDisclaimer && banner.CanSubscribe
                ? container.Context.Resources.GetText(Resource.String.banners_subscribe)
                : container.Context.Resources.GetText(Resource.String.news_feed_all_events);
            actionText.SetBooleanVisibility(banner.Level == BanerLevel.Warning || banner.CanSubscribe && !banner.IsSubscribed);
            actionText.SetOnClickListener(new BannerOnClickListener(banner, container.Context, false));

            view.FindViewById<ImageView>(Resource.Id.iv_banner_icon)
                .SetImageResource(BannersIconConverter.GetImageId(banner));

            container.AddView(view);
            return view;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            container.RemoveView((View)@object);
        }
    }
}
