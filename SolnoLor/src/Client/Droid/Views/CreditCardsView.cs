/*
 * Lists the user's payment cards in a ListView whose rows can be swiped out to delete a card.
 * CreditCardsView gives a CreditCardListAdapter the view model's Cards, and each later Cards
 * change hands the new collection to the adapter and refreshes the options menu. The adapter
 * inflates rows, masks each number down to its last four digits and picks a brand image; each
 * row's view holder wraps it in a SwipeOutView. A swipe runs the view model's DeleteCommand, and
 * the view model's RemoveConfirmed event later tells that row whether to finish the dismissal.
 */
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using org.dorvoria.SwipeOutView;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Profile;
using System;
using System.Collections.ObjectModel;

namespace SolnoLor.Client.Droid.Views
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, IsCacheableFragment = true, ViewModelType = typeof(CreditCardsViewModel), AddToBackStack = true)]
    [Register("solnolor.client.droid.views.CreditCardsView")]
    public class CreditCardsView : BusyCapableMvxFragment<CreditCardsViewModel>
    {
        private ListView _creditcardsListView;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            view = this.BindingInflate(Resource.Layout.creditcards_fragment, null);
            _creditcardsListView = view.FindViewById<ListView>(Resource.Id.creditcards_list);

            // The adapter gets the activity as context and the view model, and reads Cards when it
            // is built.
            _creditcardsListView.Adapter = new CreditCardListAdapter(ParentActivity, ViewModel);

            return view;
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            // Only a Cards change refreshes the list; other properties are ignored.
            ViewModel.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName.Equals(nameof(ViewModel.Cards)))
                {
                    UpdateEmptyTextView();
                }
            };
        }

        /// <summary>
        /// Replaces the adapter's collection, which calls NotifyDataSetChanged, then asks the
        /// activity to rebuild its options menu.
        /// </summary>
        private void UpdateEmptyTextView()
        {
            (_creditcardsListView.Adapter as CreditCardListAdapter).Items = ViewModel.Cards;
            ParentActivity.InvalidateOptionsMenu();

            if (_creditcardsListView == null)
            {
                _creditcardsListView = View.FindViewById<ListView>(Resource.Id.creditcards_list);
            }
        }
    }

    /// <summary>
    /// Holds an ObservableCollection; assigning Items notifies the list, but the adapter does not
    /// subscribe to changes inside the collection.
    /// </summary>
    public class CreditCardListAdapter : BaseAdapter<PayInstrumentDecor>
    {

        private readonly Android.Content.Context _context;
        private readonly CreditCardsViewModel _viewModel;
        private ObservableCollection<PayInstrumentDecor> _items;

        /// <summary>
        /// The position is the id, so ids follow list order rather than the card.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override int Count
        {
            get
            {
                // A null collection counts as empty, so the list shows no rows.
                return _items?.Count ?? 0;
            }
        }

        public override PayInstrumentDecor this[int index]
        {
            get
            {
                // Returns null when there is no collection; an out-of-range index still throws
                // from the collection.
                return _items?[index];
            }
        }

        public CreditCardListAdapter(Android.Content.Context context, CreditCardsViewModel creditCardVM)
        {
            _context = context;
            _viewModel = creditCardVM;
            Items = _viewModel.Cards;
        }

        public ObservableCollection<PayInstrumentDecor> Items
        {
            get => _items;
            set
            {
                _items = value;
                NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Uses a recycled row when one is given; otherwise it inflates credit_card_list_item,
        /// builds a holder and stores the holder in the returned view's Tag for later reuse.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            CreditCardViewHolder holder = null;

            if (convertView == null)
            {
                var view = ((LayoutInflater)_context.GetSystemService(Android.Content.Context.LayoutInflaterService)).Inflate(Resource.Layout.credit_card_list_item, null);
                var item = _items[position];
                var cardNumberTextView = view.FindViewById<TextView>(Resource.Id.credit_card_list_item_number_card);
                var cardImageImageView = view.FindViewById<ImageView>(Resource.Id.credit_card_list_item_card_image);
                holder = new CreditCardViewHolder(_context, item, _viewModel, view, parent, cardNumberTextView, cardImageImageView);
                // The holder's View is the SwipeOutView wrapper rather than the inflated layout,
                // so the wrapper is what the list recycles.
                convertView = holder.View;
                convertView.Tag = holder;
            }
            else
            {
                holder = (CreditCardViewHolder)convertView.Tag;
            }

            // Set on every call so that a recycled row deletes the card now shown at its position.
            holder.Item = _items[position];
            // The card number needs at least four characters; for example "1234567890123456"
            // becomes "**** **** **** 3456".
            holder.CardNumber.Text = "**** **** **** " + _items[position].CardNumber.Substring(_items[position].CardNumber.Length - 4, 4);

            // Visa is the default image; "MC" in that exact case selects Mastercard and "mir" in
            // any case selects Mir.
            var cardImageResource = Resource.Drawable.card_visa;
            var cardType = _items[position].Type;

            if (cardType == "MC")
            {
                cardImageResource = Resource.Drawable.card_mastercard;
            }

            if (cardType.ToLower() == "mir")
            {
                cardImageResource = Resource.Drawable.card_mir;
            }

            holder.CardImage.SetImageResource(cardImageResource);

            return convertView;
        }

        /// <summary>
        /// Derives from Java.Lang.Object so it can be stored in a View's Tag.
        /// </summary>
        private class CreditCardViewHolder : Java.Lang.Object
        {
            public PayInstrumentDecor Item { get; set; }
            public TextView CardNumber { get; set; }
            public ImageView CardImage { get; set; }
            public View View { get; set; }

            private Android.Content.Context _context;
            private readonly CreditCardsViewModel _viewModel;

            public CreditCardViewHolder(Android.Content.Context context, PayInstrumentDecor item, CreditCardsViewModel viewModel, View view, ViewGroup container, TextView cardNumber, ImageView cardImage)
            {
                Item = item;
                _viewModel = viewModel;
                _context = context;
                CardNumber = cardNumber;
                CardImage = cardImage;

                // Builds a swipe-out wrapper around the inflated row, with the list passed as the
                // interceptable parent.
                var builder = org.dorvoria.SwipeOutView.SwipeOutView.Builder(view);
                builder.Context = view.Context;
                builder.InterceptableViewGroup = container;
                builder.IndicateColor = Color.OrangeRed;
                builder.BackgroundColor = Color.WhiteSmoke;
                builder.AnimateBackground = true;

                // Both swipe sides show the trash image, so either direction asks to delete.
                if (view != null)
                {
                    var positiveImage = new ImageView(view.Context);
                    positiveImage.SetPadding(20, 8, 20, 8);
                    positiveImage.SetImageResource(Resource.Drawable.trash);
                    var negativeImage = new ImageView(view.Context);
                    negativeImage.SetPadding(20, 8, 20, 8);
                    negativeImage.SetImageResource(Resource.Drawable.trash);
                    builder.PositiveView = positiveImage;
                    builder.NegativeView = negativeImage;
                }

                // From here the view is the built wrapper, not the inflated layout.
                view = builder.Build();

                (view as org.dorvoria.SwipeOutView.SwipeOutView).Callback = DismissCallback;

                View = view;
            }

            /// <summary>
            /// Returns false on every path; the row's outcome comes later through SetResult, once
            /// the view model answers.
            /// </summary>
            private bool DismissCallback(object sender, SwipeToDismissEventArgs args)
            {
                try
                {
                    if (sender is View v)
                    {
                        // Each swipe adds a RemoveConfirmed handler that removes itself on the
                        // answer, so a confirmation reaches only the row swiped for it.
                        EventHandler<bool> handler = null;
                        handler = (s, e) =>
                        {
                            _viewModel.RemoveConfirmed -= handler;
                            (sender as org.dorvoria.SwipeOutView.SwipeOutView).SetResult(e);
                        };
                        _viewModel.RemoveConfirmed += handler;
                        // Item is read when the swipe happens, so it is the card last bound to
                        // this row.
                        _viewModel.DeleteCommand.Execute(Item);
                    }
                    return false;
                }
                catch (Exception e)
                {
                    // Any exception is logged at debug level and swallowed, and the row is not
                    // dismissed.
                    global::Android.Util.Log.Debug("VehiclesListAdapter", e.Message);
                    return false;
                }
            }
        }
    }

}
