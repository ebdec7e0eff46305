/*
 * Linear layout manager that catches an IndexOutOfBoundsException thrown during child layout and
 * logs it, so that layout pass ends without crashing the app.
 */
using Android.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Java.Lang;

namespace SolnoLor.Business.Droid.Extensions
{
    public class RecyclerViewFixLayoutManager : LinearLayoutManager
    {
        public RecyclerViewFixLayoutManager(Context context) : base(context)
        {
        }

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
