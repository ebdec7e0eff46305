using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using CheeseBind;
using org.dorvoria.SwipeOutView;
using Masquarade;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Support.V7.RecyclerView;
using SolnoLor.Business.Droid.Converters;
using SolnoLor.Business.Droid.Helpers;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Feed;
using SolnoLor.Entities;
using SolnoLor.Entities.Feed;

namespace SolnoLor.Business.Droid.Extensions.Adapters
{
    /// <summary>
    /// Feed list with an optional notice banner at position 0, followed by the feed items.
    /// </summary>
    public class FeedViewAdapter : SwipeableRecyclerAdapter
    {
        const int BANNER_ITEM_VIEW_TYPE = 0;
        const int FEED_ITEM_VIEW_TYPE = 1;

        readonly FeedViewModel _viewModel;
        readonly Android.Views.ViewGroup _parent;
        readonly EndlessScrollListener _scrollListener;
        readonly MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext _bindingContext;

        private ObservableCollection<FeedItemDecor> _items;

        public override int GetItemViewType(int position)
        {
            // Position 0 is a feed item whenever the banner is hidden, so all feed indexes depend
            // on IsBannerVisible.
            if (position == 0 && _viewModel.IsBannerVisible)
            {
                return BANNER_ITEM_VIEW_TYPE;
            }

            return FEED_ITEM_VIEW_TYPE;
        }

        public override Android.Support.V7.Widget.RecyclerView.ViewHolder OnCreateViewHolder(Android.Views.ViewGroup parent, int viewType)
        {
            LayoutInflater inflater = (LayoutInflater)Android.App.Application.Context.GetSystemService(Context.LayoutInflaterService);

            if (viewType == BANNER_ITEM_VIEW_TYPE)
            {
                // The banner gets its own MvvmCross binding context on the feed view model, so the
                // layout's bindings resolve against the view model.
                var mBindingContext = new MvvmCross.Binding.Droid.BindingContext.MvxAndroidBindingContext(parent.Context, _bindingContext.LayoutInflaterHolder, _viewModel);
                return new MvxRecyclerViewHolder(mBindingContext.BindingInflate(Resource.Layout.item_banner_notification, parent, false), mBindingContext);
            }
            else
            {
                // Feed holders are registered with the swipeable base adapter.
                var vh = new FeedViewHolder(inflater.Inflate(Resource.Layout.item_feed, null), _parent, _viewModel);
                AddViewHolderToList(vh);
                return vh;
            }
        }

        public override void OnBindViewHolder(Android.Support.V7.Widget.RecyclerView.ViewHolder holder, int position)
        {
            if (_viewModel == null)
            {
                return;
            }

            // НЕ МЕНЯТЬ: защита от рассинхронизации размеров Items при фильтрации
            if (holder is FeedViewHolder feedVh)
            {
                // Remove the banner offset: with the banner shown, position 1 is _items[0].
                var actualPosition = position - (_viewModel.IsBannerVisible ? 1 : 0);

                if (_items.Count > actualPosition && actualPosition >= 0)
                {
                    feedVh.RebindViewHolder(_items[actualPosition]);
                }
            }

            var bHolder = holder as MvxRecyclerViewHolder;
            var bHeaderText = (holder as MvxRecyclerViewHolder)?.ItemView.FindViewById<TextView>(Resource.Id.item_banner_notification_title);
            var bBodyText = bHolder?.ItemView.FindViewById<TextView>(Resource.Id.item_banner_notification_body);
            var bIcon = bHolder?.ItemView.FindViewById<ImageView>(Resource.Id.item_banner_notification_triangle);
            var bCard = bHolder?.ItemView.FindViewById<CardView>(Resource.Id.item_banner_notification);
            // The handler is removed before it is added, so a banner holder that is bound again
            // does not fire the command more than once per tap.
            if (bCard != null)
            {
                bCard.Click -= OnBannerClick;
                bCard.Click += OnBannerClick;
            }

            if (bHeaderText != null)
            {
                bHeaderText.Text = _viewModel.BannerHeader;
                bHeaderText.SetBooleanVisibility(!string.IsNullOrEmpty(_viewModel.BannerHeader));
            }

            if (bBodyText != null)
            {
                bBodyText.Text = _viewModel.BannerText;
            }

            if (bIcon != null)
            {
                // Any other notification type leaves whichever icon the recycled view already had.
                switch (_viewModel.NotificationType)
                {
                    case FeedNotificationType.Warning:
                        bIcon.SetImageResource(Resource.Drawable.ic_banner_warning);
                        break;
                    case FeedNotificationType.Error:
                    case FeedNotificationType.BlockError:
                        bIcon.SetImageResource(Resource.Drawable.ic_banner_error);
                        break;
                    case FeedNotificationType.Success:
                        bIcon.SetImageResource(Resource.Drawable.ic_banner_success);
                        break;
                    case FeedNotificationType.Info:
                        bIcon.SetImageResource(Resource.Drawable.ic_banner_info);
                        break;
                    default:
                        break;
                }
            }
        }

        public FeedViewAdapter(FeedViewModel viewModel, Android.Views.ViewGroup parent, EndlessScrollListener sl, MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext bindingContext)
        {
            _viewModel = viewModel;
            _bindingContext = bindingContext;

            _parent = parent;
            _scrollListener = sl;

            // Subscribed for the adapter's lifetime; this code never unsubscribes.
            _viewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(FeedViewModel.IsBannerVisible):
                    // Toggling the banner changes the item count and the meaning of position 0.
                    // The whole list is refreshed here.
                    NotifyDataSetChanged();
                    break;

                default:
                    break;
            }
        }

        public void SetItems(ObservableCollection<FeedItemDecor> items)
        {
            // A null argument keeps the previous list but still resets paging and refreshes the
            // list.
            if (items != null)
            {
                _items = items;
            }

            // The endless scroll counter is reset because the total changes with a new list, which
            // lets the next page load trigger again.
            _scrollListener?.ResetPreviousTotal();

            NotifyDataSetChanged();
        }

        /// <summary>
        /// Before any items are set, the list can contain only the banner.
        /// </summary>
        public override int ItemCount => (_items?.Count ?? 0) + (_viewModel.IsBannerVisible ? 1 : 0);

        private void OnBannerClick(object sender, EventArgs args)
        {
            _viewModel.SelectNotificationCommand.Execute(null);
        }

        private class FeedViewHolder : Android.Support.V7.Widget.RecyclerView.ViewHolder, ISwipeOutViewHolder
        {
            private readonly FeedViewModel _viewModel;
            private MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext _bindingContext;

            [BindView(Resource.Id.item_feed_status_image)]
            private ImageView StatusImage { get; set; }

            [BindView(Resource.Id.item_feed_red_flag)]
            private ImageView RedFlagImage { get; set; }

            [BindView(Resource.Id.item_feed_title)]
            private TextView Title { get; set; }

            [BindView(Resource.Id.item_feed_subTitle)]
            private TextView SubTitle { get; set; }

            [BindView(Resource.Id.item_feed_date)]
            private TextView Date { get; set; }

            [BindView(Resource.Id.item_amount)]
            private TextView Amount { get; set; }

            [BindView(Resource.Id.item_delete)]
            private Button DeleteButton { get; set; }

            private FeedItemDecor Item { get; set; }

            public FeedViewHolder(View itemView, Android.Views.ViewGroup parent, FeedViewModel viewModel) : base(itemView)
            {
                _viewModel = viewModel;

                Cheeseknife.Bind(this, itemView);

                // Each holder subscribes to the view model and never unsubscribes, so the view
                // model keeps a reference to every holder created.
                ItemView = itemView;

                var anchorRight = itemView.Resources.GetDimension(Resource.Dimension.item_feed_delete_anchor);

                DeleteButton.Click += DeleteOrder;

                if (_viewModel != null)
                {
                    _viewModel.PropertyChanged += ViewModelOnPropertyChanged;
                }

                SwipedView = itemView.FindViewById<SimpleSwipeOutView>(Resource.Id.item_feed_swipedview_layout);
                SwipedView.AnchorRight = anchorRight;
                // The parent view group is passed so the swipe listener can take touch events from
                // the scrolling list during a horizontal swipe.
                SwipedView.Listener.InterceptableViewGroup = parent;
                SwipedView.Listener.Callback = Callback;
                SwipedView.Click += ItemView_Click;
            }

            private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                switch (e.PropertyName)
                {
                    case nameof(FeedViewModel.BannerText):

                        break;

                    default:
                        break;
                }
            }

            private bool Callback(object sender, SwipeToDismissEventArgs args)
            {
                // The item view is passed as the sender, so the check in DeleteOrder
                // succeeds and a completed swipe issues the delete command.
                DeleteOrder(ItemView, null);
                return true;
            }

            private void DeleteOrder(object sender, EventArgs e)
            {
                try
                {
                    if (sender is View v )
                    {
                        // A new handler is added on every delete, so after repeated deletes one
                        // DeleteRestore closes the swipe several times.
                        _viewModel.DeleteRestore += (s, args) => CloseSwipedView();
                        _viewModel.DeleteItemCommand.Execute(Item);
                    }
                }
                catch (Exception ex)
                {
                    Log.Debug(nameof(FeedViewAdapter), ex.Message);
                }
            }

            public void RebindViewHolder(FeedItemDecor item)
            {
                Item = item;
                Title.Text = Item.Title;

                if (Item.HasCompactSize || string.IsNullOrEmpty(Item.SubTitle))
                {
                    SubTitle.Visibility = ViewStates.Gone;
                }
                else
                {
                    SubTitle.Visibility = ViewStates.Visible;
                    SubTitle.Text = Item.SubTitle;
                }

                if (string.IsNullOrEmpty(Item.Amount))
                {
                    Amount.Visibility = ViewStates.Gone;
                }
                else
                {
                    Amount.Visibility = ViewStates.Visible;
                    Amount.Text = $"{Item.Amount} ₽";
                }

                if (Item.Unread)
                {
                    // The Tag records the font currently applied, so the font and colour are only
                    // changed when the read state actually flips on a recycled view.
                    if (Title?.Tag?.ToString() != "medium")
                    {
                        Title.Tag = "medium";
                        CustomFontHelper.ChangeStandartFont(Title, "fonts/Roboto-Medium.ttf", TypefaceStyle.Bold);

                        // Unread rows get a bold medium title and a darker-grey date. Read rows
                        // get a regular title and a black date.
                        var darkerGrayColor = ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.darker_gray);
                        Date.SetTextColor(new Color(darkerGrayColor));
                    }
                }
                else if (Title?.Tag?.ToString() != "regular")
                {
                    Title.Tag = "regular";
                    CustomFontHelper.ChangeStandartFont(Title, "fonts/Roboto-Regular.ttf", TypefaceStyle.Normal);

                    var blackColor = ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.black);
                    Date.SetTextColor(new Color(blackColor));
                }

                if (SubTitle?.Tag?.ToString() != "regular")
                {
                    CustomFontHelper.ChangeStandartFont(SubTitle, "fonts/Roboto-Regular.ttf", TypefaceStyle.Normal);
                    SubTitle.Tag = "regular";
                }

                if (Date?.Tag?.ToString() != "regular")
                {
                    CustomFontHelper.ChangeStandartFont(Date, "fonts/Roboto-Regular.ttf", TypefaceStyle.Normal);
                    Date.Tag = "regular";
                }

                if (Amount?.Tag?.ToString() != "regular")
                {
                    // The amount uses the medium font, but its Tag is still "regular". The tag
                    // only means the font has already been set.
                    CustomFontHelper.ChangeStandartFont(Amount, "fonts/Roboto-Medium.ttf", TypefaceStyle.Normal);
                    Amount.Tag = "regular";
                }

                StatusImage.SetImageResource(FeedStatusToImageConverter.GetResourcesIdByStatus(Item.Status, Item.FeedType == FeedType.OrderBailiff, false, Item));

                if (Item.Date != null)
                {
                    Date.Visibility = ViewStates.Visible;
                    Date.Text = Item.DateFormattedAndroid;
                }
                else
                {
                    // Invisible rather than Gone keeps the row height the same whether or not
                    // there is a date.
                    Date.Visibility = ViewStates.Invisible;
                }

                RedFlagImage.SetBooleanVisibility(Item.HasRegLetter || Item.IsGepsPostRussia == true);

                // Filter
                var mStringFilterList = _viewModel.SearchText;

                // The title is set again here with highlighting, which overrides the plain text
                // set earlier.
                var sb = new SpannableString(Item.Title);

                if (!string.IsNullOrEmpty(mStringFilterList))
                {
                    // Matching is done on lower-cased copies. The span offsets assume lower-casing
                    // does not change the length of the string.
                    var categoryLowerCase = Item.Title.ToLower();
                    var filterLowerCase = mStringFilterList.ToLower();

                    var indexes = Utils.AllIndexesOf(categoryLowerCase, filterLowerCase);
                    
                    foreach (int i in indexes)
                    {
                        // The span length is the filter's own length, so each match is coloured
                        // exactly: filter "нал" at index 4 colours 4 to 7.
                        sb.SetSpan(new ForegroundColorSpan(new Color(ContextCompat.GetColor(ItemView.Context, Resource.Color.blue))), i, i + mStringFilterList.Length, SpanTypes.ExclusiveExclusive);
                    }
                }

                Title.SetText(sb, TextView.BufferType.Normal);

                // Only drafts can be deleted. For other items the button stays visible but is
                // disabled.
                DeleteButton.Enabled = Item.IsDraft;
                DeleteButton.Text = Item.IsDraft ? "Удалить" : "Нельзя удалить";
            }

            private void ItemView_Click(object sender, EventArgs e)
            {
                if (_viewModel != null)
                {
                    _viewModel.SelectFeedItemCommand.Execute(Item);
                }
            }

            public void CloseSwipedView()
            {
                SwipedView.Listener.InvokeStatus(SwipeToDismissStates.GoBack);
            }

            public SimpleSwipeOutView SwipedView { get; set; }
        }
    }
}
