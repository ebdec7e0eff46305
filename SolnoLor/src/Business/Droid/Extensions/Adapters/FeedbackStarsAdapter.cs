/*
 * Shows a fixed row of five star images that is filled up to a rating and can report taps on each
 * star. Setting CurrentRating redraws only the stars whose filled state could have changed. Each
 * star is bound as filled when its position is below the rating. The size flag picks both the
 * layout used for new stars and the drawables used when rebinding, so it should stay the same for
 * the adapter's lifetime. When a click listener is given, every star view gets the same listener,
 * and the caller works out which star was tapped.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace SolnoLor.Business.Droid.Extensions.Adapters
{
	public class FeedbackStarsAdapter : RecyclerView.Adapter
	{
		/// <summary>
		/// Number of filled stars, counted from the left: 0 means none are filled and 5 means all
		/// are.
		/// </summary>
		int currentRating;
		bool _isSmall;
		Android.Views.View.IOnClickListener _itemClickListener;

		public FeedbackStarsAdapter(Android.Views.View.IOnClickListener itemClick, bool isSmall = false)
		{
			_itemClickListener = itemClick;
			_isSmall = isSmall;
		}

		public FeedbackStarsAdapter(bool isSmall = false)
		{
			_isSmall = isSmall;
		}

		public override int ItemCount
		{
			get
			{
				// The star count is fixed, so a rating above 5 fills every star.
				return 5;
			}
		}

		public int CurrentRating
		{
			get
			{
				return currentRating;
			}
			set
			{
				if (currentRating != value)
				{
					int oldRating = currentRating;
					currentRating = value;
					// Rebinds from position 0 up to the larger of the old and new ratings, which
					// covers every star whose state can flip: going from 2 to 4 rebinds positions
					// 0–3, and going from 4 to 1 also rebinds positions 0–3.
					NotifyItemRangeChanged(0, (oldRating > currentRating) ? oldRating : currentRating);
				}
			}
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			// With a rating of 3, positions 0, 1 and 2 are drawn as filled.
			if (holder is StarViewHolder)
			{
				((StarViewHolder)holder).RebindViewHolder(position < CurrentRating, _isSmall);
				if (_itemClickListener != null)
				{
					holder.ItemView.SetOnClickListener(_itemClickListener);
				}
			}
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			int itemLayout = _isSmall ? Resource.Layout.include_asmall_star : Resource.Layout.include_bbig_star;
			View view = LayoutInflater.From(parent.Context).Inflate(itemLayout, parent, false);
			return new StarViewHolder(view);
		}

		class StarViewHolder : RecyclerView.ViewHolder
		{
			[CheeseBind.BindView(Resource.Id.star_image_view)]
			ImageView _starsImage;

			/// <summary>
			/// Null until the first bind, so the first bind always sets an image; after that the
			/// drawable is only replaced when the filled state changes.
			/// </summary>
			bool? _isActive;

			public StarViewHolder(View itemView) : base(itemView)
			{
				ItemView = itemView;
				CheeseBind.Cheeseknife.Bind(this, itemView);
			}

			public void RebindViewHolder(bool isActive, bool isSmall)
			{
				if (!_isActive.HasValue || isActive != _isActive)
				{
					if (isSmall)
					{
						_starsImage.SetImageResource(isActive ? Resource.Drawable.star_small_orange : Resource.Drawable.star_small_gray);
					}
					else
					{
						_starsImage.SetImageResource(isActive ? Resource.Drawable.star_big_orange : Resource.Drawable.star_big_gray);

					}
					_isActive = isActive;
				}
			}
		}
	}
}
