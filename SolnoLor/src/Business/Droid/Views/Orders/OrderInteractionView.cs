/*
 * Shows an order's interaction messages as a chat list in a RecyclerView. OnCreateView inflates
 * the layout, gives the list a vertical layout manager, and then rebuilds the adapter at four
 * points: when the InteractionMessages property is replaced, when the view model reports its data
 * loaded, whenever that collection changes, and once right away if the data is already there. Each
 * rebuild makes a new OrderInteractionChatAdapter over a copied list, so the adapter never sees
 * later collection edits until the next rebuild. The adapter picks an incoming or sent row layout
 * per message, and its holder fills in the text and author.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;

using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Orders;

namespace SolnoLor.Business.Droid.Views.Orders
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, AddToBackStack = true, ViewModelType = typeof(SolnoLor.Common.ViewModels.Orders.OrderInteractionViewModel), IsCacheableFragment = true)]
    [global::Android.Runtime.Register("solnolor.business.droid.views.orders.OrderInteractionView")]
    public class OrderInteractionView
        : BusyCapableMvxFragment<OrderInteractionViewModel>
    {
        /// <summary>
        /// Assigned by InitRecyclerView; CreateOrUpdateAdapter relies on it being set first.
        /// </summary>
        private RecyclerView _recyclerView;
        /// <summary>
        /// Replaced with a new instance on every rebuild.
        /// </summary>
        private OrderInteractionChatAdapter _adapter;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base call is kept for its setup; its view is overwritten by the bound layout on
            // the next line.
            var result = base.OnCreateView(inflater, container, savedInstanceState);

            result = this.BindingInflate(Resource.Layout.fragment_order_interactions, null);

            // Must run before any CreateOrUpdateAdapter call below, since that method uses
            // _recyclerView.
            InitRecyclerView(result);

            ViewModel.PropertyChanged += (object sender, PropertyChangedEventArgs e) =>
            {
                // Only a change to the InteractionMessages property triggers a rebuild; other
                // property names are ignored.
                if (e.PropertyName.Equals("InteractionMessages"))
                {
                    CreateOrUpdateAdapter();
                }
            };

            // C# events do not replay earlier raises, so data loaded before this view existed is
            // shown here instead of through OnDataLoaded.
            if (ViewModel.IsDataLoaded)
            {
                CreateOrUpdateAdapter();
            }

            ViewModel.OnDataLoaded += (sender, e) =>
            {
                CreateOrUpdateAdapter();
            };

            // Any add, remove or reset in the collection rebuilds the whole adapter rather than
            // notifying single positions.
            ViewModel.InteractionMessages.CollectionChanged += (sender, e) => CreateOrUpdateAdapter();
            return result;
        }

        private void InitRecyclerView(View view)
        {
            _recyclerView = view.FindViewById<RecyclerView>(Resource.Id.order_interactions_sign_docs_recyclerview);

            // Vertical and not reversed, so messages appear top to bottom in list order.
            var layoutManager = new LinearLayoutManager(ParentActivity, LinearLayoutManager.Vertical, false);
            _recyclerView.SetLayoutManager(layoutManager);
        }

        private void CreateOrUpdateAdapter()
        {
            // A fresh adapter is built on every call, so the list is redrawn entirely from the
            // snapshot below.
            _adapter = new OrderInteractionChatAdapter();
            _recyclerView.SetAdapter(_adapter);

            if (ViewModel.InteractionMessages != null)
            {
                // ToList copies the items into a new list, so the adapter holds a snapshot; with a
                // null collection the adapter stays empty and ItemCount reports 0.
                _adapter.SetItems(ViewModel.InteractionMessages.ToList());
            }
        }
    }

    /// <summary>
    /// Turns a list of TextMessageDecor items into chat rows with two view types, one for incoming
    /// messages and one for sent messages.
    /// </summary>
    class OrderInteractionChatAdapter : RecyclerView.Adapter
    {
        private List<SolnoLor.Common.ViewModels.Entities.Orders.TextMessageDecor> _items;

        /// <summary>
        /// Replaces the whole list and tells the RecyclerView that every row may have changed.
        /// </summary>
        public void SetItems(List<SolnoLor.Common.ViewModels.Entities.Orders.TextMessageDecor> items)
        {
            _items = items;
            NotifyDataSetChanged();
        }

        public override int ItemCount
        {
            get
            {
                // Before SetItems runs, the list is null and 0 rows are reported, so
                // GetItemViewType and OnBindViewHolder are never asked for a position.
                return _items?.Count ?? 0;
            }
        }

        public const int INCOMING_ITEM_VIEW_TYPE = 0;
        public const int SENDED_ITEM_VIEW_TYPE = 1;

        /// <summary>
        /// For example, an item with IsIncoming true returns 0 and gets the incoming layout; with
        /// false it returns 1 and gets the sent layout.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return _items[position].IsIncoming ? INCOMING_ITEM_VIEW_TYPE : SENDED_ITEM_VIEW_TYPE;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var inflater = LayoutInflater.From(parent.Context);
            // Inflating against the parent without attaching lets the row take the RecyclerView's
            // layout params, while RecyclerView attaches the row itself.
            if (viewType == INCOMING_ITEM_VIEW_TYPE)
                return new ViewHolder(inflater.Inflate(Resource.Layout.recycler_order_signdoc_interaction_chat_incoming_message, parent, false));
            return new ViewHolder(inflater.Inflate(Resource.Layout.recycler_order_signdoc_interaction_chat_sended_message, parent, false));
        }

        /// <summary>
        /// Every holder comes from OnCreateViewHolder as this adapter's ViewHolder, so the cast
        /// below matches.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            (holder as ViewHolder).RebindViewHolder(_items[position]);
        }

        /// <summary>
        /// Looks up its views once when created, and on each bind copies one message's comment and
        /// author into them.
        /// </summary>
        private class ViewHolder : RecyclerView.ViewHolder
        {
            private SolnoLor.Common.ViewModels.Entities.Orders.TextMessageDecor Item { get; set; }
            public TextView Message { get; set; }
            public TextView Date { get; set; }
            public TextView Author { get; set; }

            public ImageView DoneIcon { get; set; }

            public ViewHolder(View itemView) : base(itemView)
            {
                Message = itemView.FindViewById<TextView>(Resource.Id.tv_order_interaction_message);
                // The date container is hidden and the author label shown once per holder;
                // RebindViewHolder never changes either, so recycled rows keep this state.
                Utils.SetBooleanVisibility(itemView.FindViewById<LinearLayout>(Resource.Id.date_container), false);
                DoneIcon = itemView.FindViewById<ImageView>(Resource.Id.done_icon);
                Author = itemView.FindViewById<TextView>(Resource.Id.author_name);
                Utils.SetBooleanVisibility(Author, true);
            }

            public void RebindViewHolder(SolnoLor.Common.ViewModels.Entities.Orders.TextMessageDecor item)
            {
                Item = item;
                Message.Text = Item.Comment;
                Author.Text = Item.Author;

                // The done icon is made visible on every bind, whatever the item's content.
                Utils.SetBooleanVisibility(DoneIcon, true);
            }
        }
    }
}
