using Android.Views;
using Java.Interop;
using Java.Lang;

namespace org.dorvoria.SwipeOutView
{
    public class SwipeToDismissEventArgs
    {
        /// <summary>
        /// True when the drag moved toward smaller coordinates, i.e. _offset &gt; 0 is false.
        /// </summary>
        public bool IsPositive { get; set; }
        public SwipeToDismissStates Status { get; set; }
    }
}
