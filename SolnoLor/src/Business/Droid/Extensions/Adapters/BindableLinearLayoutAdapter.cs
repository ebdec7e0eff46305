/*
 * Extends the MvvmCross adapter so every view it binds gets a click listener that passes that
 * view's data context to OnItemClick. The delegate's value is captured when a view is bound, so it
 * must be set before binding for clicks on that view to reach it.
 */
using Android.Content;
using Android.Views;
using MvvmCross.Binding.Droid.Views;

namespace SolnoLor.Business.Droid.Extensions.Adapters
{
    public class BindableLinearLayoutAdapter : MvxAdapterWithChangedEvent
    {
        public ItemClickDelegate OnItemClick;

        public BindableLinearLayoutAdapter(Context context) : base(context)
        {
        }

        protected override View GetBindableView(View convertView, object dataContext, ViewGroup parent, int templateId)
        {
            var view = base.GetBindableView(convertView, dataContext, parent, templateId);
            // A new listener is attached on every bind, recycled convertViews included, and
            // replaces the old one, so a click reports the item the view shows now.
            view.SetOnClickListener(new BindableLinearLayoutOnClickListener(dataContext, OnItemClick));
            return view;
        }

        private class BindableLinearLayoutOnClickListener : Java.Lang.Object, View.IOnClickListener
        {
            private readonly object _dataContext;
            private readonly ItemClickDelegate _del;

            public BindableLinearLayoutOnClickListener(object dataContext, ItemClickDelegate del)
            {
                _del = del;
                _dataContext = dataContext;
            }

            public void OnClick(View v)
            {
                _del.Invoke(_dataContext);
            }
        }

        public delegate void ItemClickDelegate(object item);

    }
}
