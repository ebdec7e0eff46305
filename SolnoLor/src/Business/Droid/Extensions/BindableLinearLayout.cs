/*
 * A bindable linear layout that forwards taps on its adapter's items to a bindable ItemClick
 * command. The constructor wires the adapter's callback to OnItemClick, which runs the command
 * only when it is set and CanExecute allows the item.
 */
using System.Windows.Input;
using Android.Content;
using Android.Util;
using MvvmCross.Binding.Droid.Views;
using SolnoLor.Business.Droid.Extensions.Adapters;

namespace SolnoLor.Business.Droid.Extensions
{
    public class BindableLinearLayout : MvxLinearLayout
    {
        public ICommand ItemClick
        {
            get;
            set;
        }


        public BindableLinearLayout(Context context, IAttributeSet attrs)
            : this(context, attrs, new BindableLinearLayoutAdapter(context))
        {
        }

        public BindableLinearLayout(Context context, IAttributeSet attrs, BindableLinearLayoutAdapter adapter)
            : base(context, attrs, adapter)
        {
            (Adapter as BindableLinearLayoutAdapter).OnItemClick = OnItemClick;
        }

        /// <summary>
        /// When ItemClick is null nothing happens; otherwise CanExecute decides whether Execute
        /// runs.
        /// </summary>
        public void OnItemClick(object item)
        {
            bool canExec = true;
            if (ItemClick != null)
            {
                canExec = ItemClick.CanExecute(item);
            }
            if (canExec && ItemClick != null)
            {
                ItemClick.Execute(item);
            }
        }
    }
}
