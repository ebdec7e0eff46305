/*
 * Supplies the shared base for row view holders that show KnoRowItem rows in a RecyclerView, plus
 * helpers that turn row settings into Android visuals. The constructor sets the flexbox basis and,
 * unless noBind is true, hooks a click on the whole row view to the OnAction delegate. Bind then
 * points OnAction at the bound row's select handler, and subclasses may replace it. The helpers
 * map text alignment, image type, expanded state and corner style to gravity, drawables and
 * backgrounds. Subclasses call the base constructor before looking up their own child views, and
 * pass noBind when a different view should trigger OnAction.
 */
using System;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Flexbox;
using Android.Graphics;
using SolnoLor.Common.Business.ViewModels.Kno.Base;

namespace SolnoLor.Business.Droid.Extensions.Adapters.Kno
{
    /// <summary>
    /// Base holder view for items in Kno list screens.
    /// If you need additional functionality to your row - add as callback and run it in Bind method
    /// </summary>

    abstract class BaseKnoHolderView : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Stays null until a Bind sets it, and every click handler invokes it with ?., so a tap
        /// before binding does nothing. The constructor attaches the row click handler once, but
        /// the handler reads this field at click time, so rebinding a recycled holder redirects
        /// taps without adding handlers.
        /// </summary>
        protected Action OnAction;

        public virtual void Bind(KnoRowItem row, RecyclerView.Adapter adapter)
        {
            // The closure captures the row being bound now, so a recycled holder always fires the
            // handler of its latest row. Subclasses that override Bind without calling base leave
            // this delegate unset.
            OnAction = () => row.RowItem.OnOnSelectItemHandler();
        }

        protected BaseKnoHolderView(View itemView, bool noBind = false) : base(itemView)
        {
            // Runs before the noBind early return, so every holder gets its flex basis whether or
            // not the row click is wired.
            SetupFlexParams(itemView);
            if (noBind)
            {
                return;
            }

            itemView.Click += (sender, args) =>
            {
                OnAction?.Invoke();
            };
        }

        /// <summary>
        ///  Applies the flex basis percent when the item is laid out by a flexbox layout manager.
        /// </summary>
        private void SetupFlexParams(View itemView)
        {
            // Only flexbox layout params are changed; under any other layout manager the item
            // keeps its layout params as they are.
            if (itemView.LayoutParameters is FlexboxLayoutManager.LayoutParams flexLayoutParams)
            {
                flexLayoutParams.FlexBasisPercent = GetFlexBasisPercent();
            }
        }

        /// <summary>
        /// Flexbox reads the basis as a fraction of the parent's width, so 1 gives each item a full
        /// line. A subclass returning 0.5f would let two items share a line.
        /// </summary>
        protected virtual float GetFlexBasisPercent()
        {
            return 1f;
        }

        /// <summary>
        /// Only Left, Right and Center are mapped; any other alignment value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected GravityFlags GetGravity(ItemTextAligment rowTextAlignment)
        {
            switch (rowTextAlignment)
            {
                case ItemTextAligment.Left: return GravityFlags.Left;
                case ItemTextAligment.Right: return GravityFlags.Right;
                case ItemTextAligment.Center: return GravityFlags.Center;
                default:  throw new ArgumentOutOfRangeException(nameof(rowTextAlignment), rowTextAlignment, null);
            }
        }

        protected void SetImageByType(ImageType? imageType, ImageView imageView)
        {
            // Zero means "no image". A null image type leaves sourceImageId at 0, so the view
            // keeps whatever drawable it already had.
            int sourceImageId = 0;

            switch (imageType)
            {
                case ImageType.Task:
                    sourceImageId = Resource.Drawable.small_checked;
                    break;
                case ImageType.Box:
                    sourceImageId = Resource.Drawable.ic_exclamation_red;
                    break;
                case ImageType.Customer:
                    sourceImageId = Resource.Drawable.exclamation_mark;
                    break;
                case ImageType.Checked:
                    sourceImageId = Resource.Drawable.small_checked_green;
                    break;
                case ImageType.Requirements:
                    sourceImageId = Resource.Drawable.ic_kno_requirements;
                    break;
                case ImageType.RequirementsRequest:
                    sourceImageId = Resource.Drawable.ic_kno_requirements_request;
                    break;
                case ImageType.RedAlert:
                    sourceImageId = Resource.Drawable.ic_icon_order_status_alert;
                    break;
                case ImageType.YellowClock:
                    sourceImageId = Resource.Drawable.ic_support_clock_dark;
                    break;
                case null:
                    break;
                default:
                    // An enum value outside the listed cases throws rather than showing no image.
                    throw new ArgumentOutOfRangeException(nameof(imageType), imageType, null);
            }

            if (sourceImageId != 0)
            {
                imageView.SetImageDrawable(ContextCompat.GetDrawable(imageView.Context, sourceImageId));
            }
        }

        protected void SetArrowState(bool isExpanded, ImageView imageView)
        {
            if (isExpanded)
            {
                imageView.SetImageDrawable(ContextCompat.GetDrawable(imageView.Context, Resource.Drawable.expand_menu_up));
            }
            else
            {
                imageView.SetImageDrawable(ContextCompat.GetDrawable(imageView.Context, Resource.Drawable.expand_menu_down));
            }
        }

        protected void SetCornersBackground(KnoRowItem item, View itemView)
        {
            switch (item.Corners)
            {
                case KnoRowItem.Corner.Top:
                    itemView.Background = ContextCompat.GetDrawable(itemView.Context, Resource.Drawable.background_item_top);
                    break;
                case KnoRowItem.Corner.Bottom:
                    itemView.Background = ContextCompat.GetDrawable(itemView.Context, Resource.Drawable.background_item_bottom);
                    break;
                case KnoRowItem.Corner.All:
                    itemView.Background = ContextCompat.GetDrawable(itemView.Context, Resource.Drawable.background_item_all);
                    break;
                // Any other Corner value gets a flat ColorDrawable in white_two instead of one of
                // the shaped background drawables.
                default:
                    itemView.Background = new ColorDrawable(new Color(ContextCompat.GetColor(itemView.Context, Resource.Color.white_two)));
                    break;
            }
        }
    }
}
