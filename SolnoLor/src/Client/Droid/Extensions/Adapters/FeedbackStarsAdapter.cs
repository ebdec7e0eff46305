/*
 * Shows a fixed row of five stars as a RecyclerView list, where items before CurrentRating get the
 * active drawable and the rest get the empty one. The small or regular size is picked once in the
 * constructor and drives both the inflated layout and the drawables. Setting CurrentRating
 * notifies a range of items so they rebind. Each StarViewHolder remembers its last active state to
 * skip repeated image loads. An optional click listener given to the constructor is attached to
 * every item view on bind.
 */
using Android.Animation;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CheeseBind;
using SolnoLor.Client.Droid.Extensions.Adapters;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
    public class FeedbackStarsAdapter : RecyclerView.Adapter
    {
        private class StarViewHolder : RecyclerView.ViewHolder
        {
            [BindView(Resource.Id.feedbackStars_starImage)]
            ImageView _starsImage;

            /// <summary>
            /// Starts as null so the first RebindViewHolder call always sets an image; after that
            /// it holds the state last drawn.
            /// </summary>
            bool? _isActive = null;

            public StarViewHolder(View itemView) : base(itemView)
            {
                ItemView = itemView;
                Cheeseknife.Bind(this, itemView);
            }

            public void RebindViewHolder(bool isActive, bool isSmall)
            {
                // Skips the drawable change when this holder already shows the requested state.
                // Size is not part of this check; it comes from the adapter's _isSmall, which is
                // set once per adapter.
                if (_isActive.HasValue && isActive == _isActive && _isActive != null)
                    return;

                if (isSmall)
                {
                    _starsImage.SetImageResource(
                       isActive ?
                       Resource.Drawable.star_small_active :
                       Resource.Drawable.star_small_empty);
                }
                else
                {
                    _starsImage.SetImageResource(
                    isActive ?
                    Resource.Drawable.star_active :
                    Resource.Drawable.star_empty);
                }

                _isActive = isActive;
            }
        }

        private int currentRating = 0;

        private bool _isSmall;

        public override int ItemCount => 5;

        public int CurrentRating
        {
            get { return currentRating; }
            set
            {
                if (currentRating != value)
                {
                    var prev = currentRating;
                    currentRating = value;
                    // Notifies positions from 0 up to the larger of the old and new rating, which
                    // covers every star whose state can change. For example, going from 2 to 4 or
                    // from 4 to 2 both call NotifyItemRangeChanged(0, 4), rebinding positions 0 to
                    // 3.
                    NotifyItemRangeChanged(0, prev > currentRating ? prev : currentRating);
                }
            }
        }

        private Android.Views.View.IOnClickListener _itemClickListener;

        public FeedbackStarsAdapter(Android.Views.View.IOnClickListener itemClick, bool isSmall = false)
        {
            _itemClickListener = itemClick;
            _isSmall = isSmall;
        }

        public FeedbackStarsAdapter(bool isSmall = false)
        {
            _isSmall = isSmall;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, [GeneratedEnum] int position)
        {
            // A star is active when its zero-based position is below the rating, so a rating of 3
            // lights positions 0, 1 and 2 and a rating of 0 lights none.
            if (holder is StarViewHolder)
            {
                ((StarViewHolder)holder).RebindViewHolder(position < CurrentRating, _isSmall);

                if (_itemClickListener != null)
                {
                    holder.ItemView.SetOnClickListener(_itemClickListener);
                }
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, [GeneratedEnum]int viewType)
        {
            // The inflated layout follows the same _isSmall flag that RebindViewHolder uses to
            // choose drawables.
            return new StarViewHolder(LayoutInflater.From(parent.Context)
                    .Inflate(_isSmall ? Resource.Layout.feedback_star_view_small : Resource.Layout.feedback_star_view, parent, false));
        }
    }
}
