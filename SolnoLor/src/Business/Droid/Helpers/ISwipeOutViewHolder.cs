/*
 * View holder contract exposing its SimpleSwipeOutView and a method to close it.
 */
using org.dorvoria.SwipeOutView;

namespace SolnoLor.Business.Droid.Helpers
{
    public interface ISwipeOutViewHolder
    {
        SimpleSwipeOutView SwipedView { get; set; }
        void CloseSwipedView();
    }
}
