/*
 * Exposes RecyclerView scroll-state changes as .NET events. EventedScrollListener raises its event
 * with each new state and then calls the base method. ScrollEventedAdapter, when attached to a
 * RecyclerView, adds such a listener and relays each state first to its virtual OnScrollChanged
 * and then to its own event. Subclasses must override the view-holder and count members, which
 * throw here.
 */
using System;

using Android.Support.V7.Widget;

namespace SolnoLor.Client.Droid.Helpers
{
    public class EventedScrollListener : RecyclerView.OnScrollListener
    {
        public event EventHandler<int> ScrollStateChanged;

        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
        {
            if (ScrollStateChanged != null)
            {
                ScrollStateChanged(this, newState);
            }
            base.OnScrollStateChanged(recyclerView, newState);
        }
    }

    public class ScrollEventedAdapter : RecyclerView.Adapter
    {
        private EventedScrollListener _listener;

        public event EventHandler<int> ScrollStateChanged;

        public override void OnAttachedToRecyclerView(RecyclerView recyclerView)
        {
            // Each attach creates and adds a new listener to that RecyclerView; the field keeps
            // only the latest one.
            _listener = new EventedScrollListener();
            _listener.ScrollStateChanged += _listener_ScrollStateChanged;
            recyclerView.AddOnScrollListener(_listener);
            base.OnAttachedToRecyclerView(recyclerView);
        }

        private void _listener_ScrollStateChanged(object sender, int e)
        {
            OnScrollChanged(e);
            if (ScrollStateChanged != null)
            {
                ScrollStateChanged(this, e);
            }
        }

        /// <summary>
        /// Hook for subclasses, called with the new scroll state before ScrollStateChanged
        /// subscribers run.
        /// </summary>
        public virtual void OnScrollChanged(int scrollState)
        {
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            throw new NotImplementedException("need to implement in your class");
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(global::Android.Views.ViewGroup parent, int viewType)
        {
            throw new NotImplementedException("need to implement in your class");
        }

        public override int ItemCount
        {
            get { throw new NotImplementedException("need to implement in your class"); }
        }
    }
}
