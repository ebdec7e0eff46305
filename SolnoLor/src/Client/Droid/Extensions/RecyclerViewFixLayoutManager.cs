/*
 * Linear layout manager that catches an IndexOutOfBoundsException from child layout, logs it and
 * ends that layout pass instead of letting it propagate.
 */
using Android.Content;
using Android.Support.V7.Widget;
using Android.Runtime;
using Android.Util;
using Java.Lang;

namespace SolnoLor.Client.Droid.Extensions
{
    public class RecyclerViewFixLayoutManager : LinearLayoutManager
    {
        public RecyclerViewFixLayoutManager(Context context) : base(context) { }

        /// <summary>
        /// Only that exception type is caught; others still propagate.
        /// </summary>
        public override void OnLayoutChildren(RecyclerView.Recycler recycler, RecyclerView.State state)
        {
            try
            {
                base.OnLayoutChildren(recycler, state);
            }
            catch (IndexOutOfBoundsException)
            {
                Log.Error("probe", "meet a IOOBE in RecyclerView");
            }
        }
    }
}
