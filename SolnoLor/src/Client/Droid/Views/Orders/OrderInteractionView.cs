/*
 * Shows an order's chat: messages sit in a bottom-anchored RecyclerView, and an input area appears
 * only when the view model allows sending. The list is refreshed from InteractionMessages when the
 * collection changes, when data loads, and when the property itself is replaced. Each refresh
 * hands the adapter a fresh list copy and scrolls down. The adapter inserts an unread marker row
 * before the first new message, so adapter positions run one ahead of message indices past that
 * point. Touching the list hides the keyboard.
 */
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Autofac;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MvvmCross.Binding.Droid.BindingContext;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Entities.Orders;
using SolnoLor.Common.ViewModels.Orders;
using static Android.Views.SoftInput;
using Fragment = MvvmCross.Droid.Shared.Attributes.MvxFragmentAttribute;
using View = Android.Views.View;

namespace SolnoLor.Client.Droid.Views.Orders
{
    [Fragment (typeof (RootViewModel), Resource.Id.content_frame, false,
        ViewModelType = typeof (OrderInteractionViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    public class OrderInteractionView : BusyCapableMvxFragment<OrderInteractionViewModel>,
        View.IOnTouchListener
    {

        private RecyclerView _recyclerView;
        private OrderInteractionChatAdapter _adapter;

        public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView (inflater, container, savedInstanceState);

            var view = this.BindingInflate (Resource.Layout.Order_Interaction, null);

            InitRecyclerView (view);

            VisibilitySending(view);

            UpdateAdapter ();

            // AdjustResize makes the window shrink when the soft keyboard opens, so the input
            // field and the latest messages stay visible.
            Activity.Window.SetSoftInputMode (AdjustResize);

            AddListeners ();

            return view;
        }

        private void VisibilitySending(View view)
        {
            Utils.SetBooleanVisibility(view.FindViewById<RelativeLayout>(Resource.Id.order_interaction_edit_text_root),
                ViewModel.AllowedSendingMessages);
        }

        private void AddListeners ()
        {
            ViewModel.InteractionMessages.CollectionChanged += (s, e) => { UpdateAdapter(); };
            ViewModel.OnDataLoaded += ViewModelOnDataLoaded;
            ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
        }
        public override void OnDestroy()
        {
            base.OnDestroy();
            ViewModel.OnDataLoaded -= ViewModelOnDataLoaded;
            ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
        }

        private void ViewModelOnPropertyChanged (object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals (nameof (ViewModel.InteractionMessages)))
            {
                UpdateAdapter ();
            }

        }

        private void ViewModelOnDataLoaded (object sender, EventArgs e)
        {
            UpdateAdapter ();
        }

        private void InitRecyclerView (View view)
        {
            _recyclerView = view.FindViewById<RecyclerView> (Resource.Id.message_list);
            // StackFromEnd anchors the content to the bottom, so a short history sits just above
            // the input area.
            var layout = new LinearLayoutManager (ParentActivity, LinearLayoutManager.Vertical, false) {StackFromEnd = true};
            _recyclerView.SetLayoutManager (layout);
            _recyclerView.SetOnTouchListener (this);

            _adapter = new OrderInteractionChatAdapter();
            _recyclerView.SetAdapter (_adapter);
        }

        private void UpdateAdapter ()
        {
            if (ViewModel.InteractionMessages != null)
            {
                // ToList hands over a snapshot, so later collection changes do not reach the
                // adapter until the next refresh.
                _adapter.SetItems (ViewModel.InteractionMessages.ToList ());
                _recyclerView.ScrollToPosition (ViewModel.InteractionMessages.Count - 1);
            }
        }

        /// <summary>
        /// Returning false leaves the touch unconsumed, so the list still scrolls; the keyboard is
        /// hidden on every touch.
        /// </summary>
        public bool OnTouch (View v, MotionEvent e)
        {
            HideKeyboard ();
            return false;
        }
    }


    class OrderInteractionChatAdapter : RecyclerView.Adapter
    {
        private List<TextMessageDecor> _items;
        private const int INCOMING_ITEM_VIEW_TYPE = 0;
        private const int SENDED_ITEM_VIEW_TYPE = 1;
        private const int UNREAD_MARK_ITEM_VIEW_TYPE = 2;

        public void SetItems(List<TextMessageDecor> items)
        {
            _items = items;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Gives one row per message, plus one marker row when any message is flagged IsFirstNew;
        /// null items give zero. Example: 5 messages with the third flagged gives 6 rows.
        /// </summary>
        public override int ItemCount => _items?.Count + (_items?.Any(x => x.IsFirstNew) == true ? 1 : 0) ?? 0;

        /// <summary>
        /// The position equal to the first-new index is the marker, and later positions shift back
        /// by one to reach their message. Example with index 2 flagged: positions 0 and 1 map
        /// directly, position 2 is the marker, position 3 shows message 2, and position 5 shows
        /// message 4.
        /// </summary>
        public override int GetItemViewType (int position)
        {
            var newMessageIndex = _items.FindIndex (y => y.IsFirstNew);
            if (newMessageIndex == position)
            {
                return UNREAD_MARK_ITEM_VIEW_TYPE;
            }

            var index = position;

            if (newMessageIndex != -1 && position > newMessageIndex)
            {
                index--;
            }

            return _items[index].IsIncoming ? INCOMING_ITEM_VIEW_TYPE : SENDED_ITEM_VIEW_TYPE;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var layoutInflater = LayoutInflater.From(parent.Context);

            // Any type other than incoming or sent falls to the marker layout, whose holder
            // carries no data.
            switch (viewType)
            {
                case INCOMING_ITEM_VIEW_TYPE:
                    return new ViewHolder(layoutInflater.Inflate(Resource.Layout.Order_Interaction_Row, parent, false));
                case SENDED_ITEM_VIEW_TYPE:
                    return new ViewHolder(layoutInflater.Inflate(Resource.Layout.Order_Interaction_Row2, parent, false));

                // unreadViewHolder
                default:
                    return new UnreadViewHolder(layoutInflater.Inflate(Resource.Layout.Order_Interaction_Unread_View, parent, false));
            }

        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Marker rows are UnreadViewHolder and skip binding; message rows repeat the
            // position-to-index shift from GetItemViewType.
            if (holder is ViewHolder viewHolder)
            {
                var index = position;
                var newMessageIndex = _items.FindIndex (x => x.IsFirstNew);

                if (newMessageIndex != -1 && position > newMessageIndex)
                {
                    index--;
                }

                var viewModel = _items[index];
                viewHolder.RebindViewHolder(viewModel);
            }
        }

        private class ViewHolder : RecyclerView.ViewHolder
        {
            private TextMessageDecor Item { get; set; }
            private TextView Message { get; }
            private TextView Date { get; set; }

            /// <summary>
            /// Hides the parts of the row layout that this chat does not use, then caches the
            /// message and date text views.
            /// </summary>
            public ViewHolder(View itemView) : base(itemView)
            {
                Utils.SetBooleanVisibility(itemView.FindViewById<LinearLayout>(Resource.Id.body), false);
                itemView.FindViewById<ImageView>(Resource.Id.row_body_accessory_arrow).Visibility = ViewStates.Gone;
                Utils.SetBooleanVisibility(itemView.FindViewById<ImageView>(Resource.Id.imageView3), false);
                Utils.SetBooleanVisibility(itemView.FindViewById<TextView>(Resource.Id.imageView), false);

                Message = itemView.FindViewById<TextView>(Resource.Id.order_interaction_message);
                Date = itemView.FindViewById<TextView>(Resource.Id.order_interaction_date);
            }

            public void RebindViewHolder(TextMessageDecor item)
            {
                Item = item;
                Message.Text  = Item.Comment;
                // A null date leaves the date text as it was. The format string starts with a
                // space, so the text begins with one before day.month.year hour:minute.
                if (item.Date.HasValue)
                {
                    Date.Text = $"{Item.Date: dd.MM.yyyy HH:mm}";
                }
            }
        }

        class UnreadViewHolder : RecyclerView.ViewHolder
        {
            /// <summary>
            /// This IntPtr and JniHandleOwnership constructor is the form Xamarin.Android uses to
            /// wrap an existing Java object.
            /// </summary>
            public UnreadViewHolder(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public UnreadViewHolder(View itemView) : base(itemView)
            {
            }
        }

    }
}
