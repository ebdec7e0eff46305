/*
 * Helpers that detach a view from its parent, or put one view in another's place.
 */
using Android.Views;

namespace SolnoLor.Client.Droid
{
	public static class ViewGroupUtils
    {
        public static ViewGroup GetParent(View view)
        {
            return (ViewGroup)view.Parent;
        }
        public static void RemoveView(View view)
        {
            ViewGroup group = GetParent(view);
            if (group != null)
                group.RemoveView(view);
        }
        public static void ReplaceView(View currentView, View newView)
        {
            ViewGroup parent = GetParent(currentView);
            if (parent == null)
                return;
            // The index is taken before removal so newView lands in currentView's slot. newView is
            // detached first because a view can have only one parent.
            var index = parent.IndexOfChild(currentView);
            RemoveView(currentView);
            RemoveView(newView);
            parent.AddView(newView, index);
        }
    }
}
