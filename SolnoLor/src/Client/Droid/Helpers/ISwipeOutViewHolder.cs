/*
 * Contract for a view holder exposing its SimpleSwipeOutView and closing it.
 */
using org.dorvoria.SwipeOutView;

namespace SolnoLor.Client.Droid.Helpers
{
    public interface ISwipeOutViewHolder
    {
        SimpleSwipeOutView SwipedView { get; set; }
        void CloseSwipedView();
    }
}
