/*
 * Wraps each item view produced by the MvvmCross adapter with a native click listener that passes
 * that item's data context to the adapter's OnItemClick delegate, so a layout filled from a bound
 * list can report which item was tapped.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.Droid.Views;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
    public class BindableLinearLayoutAdapter : MvxAdapterWithChangedEvent 
    {
        public BindableLinearLayoutAdapter(Context context) : base(context)
        {
        }

        protected override View GetBindableView(View convertView, object dataContext, ViewGroup parent, int templateId)
        {
            var view = base.GetBindableView(convertView, dataContext, parent, templateId);
            // The listener captures OnItemClick as it is at this moment, so assigning the delegate
            // later reaches only views built after that assignment.
            view.SetOnClickListener(new BindableLinearLayoutOnClickListener(dataContext, OnItemClick));
            return view;
        }
        public delegate void ItemClickDelegate(object item);
        public ItemClickDelegate OnItemClick;
        private class BindableLinearLayoutOnClickListener : Java.Lang.Object, View.IOnClickListener
        {
            private readonly System.Object _dataContext;
            private readonly ItemClickDelegate _del;
            public BindableLinearLayoutOnClickListener(System.Object dataContext, ItemClickDelegate del)
            {
                _del = del;
                _dataContext = dataContext;
            }


            public void OnClick(View v)
            {
                // Invokes the captured delegate with the item this view was bound to; nothing here
                // checks for a null delegate.
                _del.Invoke(_dataContext);
            }
        }
    }
}
