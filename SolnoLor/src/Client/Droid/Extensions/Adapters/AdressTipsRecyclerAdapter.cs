/*
 * Shows address suggestions in a RecyclerView list made of a header hint, the address rows and a
 * footer for manual entry. The owner passes a list through SetItems and sets FilterString,
 * HeaderHint and FooterVisible. Each row colors black every place where a word of FilterString
 * occurs in its address text. The adapter keeps the header and footer holders it creates, so
 * setting HeaderHint or FooterVisible updates them at once, and later binds read the same stored
 * values. A row click runs SelectCommand with that row's Address, and a footer click runs the
 * manual-edit command with a null parameter.
 */
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SolnoLor.Entities.Kladr;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
    /// <summary>
    /// Адаптер для рекомендаций по адресам
    /// </summary>
    public class AdressTipsRecyclerAdapter : UniversalRecyclerAdapter
    {
        /// <summary>
        /// Адрес
        /// </summary>
        public ICommand SelectCommand { get; set; }

        /// <summary>
        /// Items
        /// </summary>
        public List<Address> Items { get; set; }

        /// <summary>
        /// Фильтрующая строка
        /// </summary>
        public string FilterString { get; set; }

        /// <summary>
        /// Ручной ввод
        /// </summary>
        public ICommand ManualEditCommand { get; set; }

        /// <summary>
        /// Backing value for HeaderHint, kept so that a header created or rebound later shows the
        /// latest hint.
        /// </summary>
        private string _headerHint;
        /// <summary>
        /// Хинт хедера
        /// </summary>
        public string HeaderHint
        {
            get
            {
                return _headerHint;
            }
            set
            {
                _headerHint = value;
                // The header holder exists only after OnCreateHeaderViewHolder has run. Before
                // that only the field changes, and OnBindHeaderViewHolder shows the value when the
                // header is bound.
                if (_headerViewHolder != null)
                {
                    _headerViewHolder.RebindViewHolder(value);
                }
            }
        }

        private bool _footerVisible;
        /// <summary>
        /// Видимость футера
        /// </summary>
        public bool FooterVisible
        {
            get
            {
                return _footerVisible;
            }
            set
            {
                _footerVisible = value;
                // The value goes straight to the live footer holder if one was created; otherwise
                // OnBindFooterViewHolder applies it when the footer is bound.
                if (_footerViewHolder != null)
                    _footerViewHolder.RebindViewHolder(value);
            }
        }

        /// <summary>
        /// Set when the base adapter asks for the header and footer holders, so the property
        /// setters above can update them in place.
        /// </summary>
        private HeaderViewHolder _headerViewHolder;
        private FooterViewHolder _footerViewHolder;

        private Context _context;

        /// <summary>
        /// Header and footer are switched on first. HeaderHint is set while no header holder
        /// exists, so only its backing field changes. FilterString starts empty so that row
        /// highlighting always has a string to split.
        /// </summary>
        public AdressTipsRecyclerAdapter(Context context, ICommand selectCommand, ICommand manualEditCommand)
        {
            EnableHeader = true;
            EnableFooter = true;

            SelectCommand = selectCommand;
            ManualEditCommand = manualEditCommand;

            _context = context;
            FilterString = string.Empty;
            HeaderHint = string.Empty;
        }

        /// <summary>
        /// A null list is ignored and the current items stay. Otherwise the list is copied, so
        /// later changes to the caller's list are not seen until SetItems is called again, and the
        /// whole list is refreshed.
        /// </summary>
        public void SetItems(List<Address> addresses)
        {
            if (addresses != null)
            {
                Items = new List<Address>(addresses);
                NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Every row reports the same type 1; the detail hooks below do nothing or return null.
        /// </summary>
        protected override int GetStandartOrDetailItemType(int positionInBaseList)
        {
            return 1;
        }

        /// <summary>
        /// Counts only the address rows; a null Items gives zero.
        /// </summary>
        protected override int GetItemCount()
        {
            if (Items != null)
                return Items.Count;

            return 0;
        }

        protected override void OnBindHeaderViewHolder(RecyclerView.ViewHolder holder)
        {
            (holder as HeaderViewHolder).RebindViewHolder(HeaderHint);
        }

        protected override void OnBindStandartViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var regHolder = holder as RegularViewHolder;

            // Position 0 is not an address here. Row n maps to Items[n - 1], so position 3 shows
            // Items[2], and position 0 is left unbound.
            if (position >= 1)
                regHolder.RebindViewHolder(Items[position - 1]);
        }

        protected override void OnBindDetailViewHolder(RecyclerView.ViewHolder holder, int position)
        {
        }

        protected override void OnBindFooterViewHolder(RecyclerView.ViewHolder holder)
        {
            (holder as FooterViewHolder).RebindViewHolder(FooterVisible);
        }

        protected override RecyclerView.ViewHolder OnCreateHeaderViewHolder(ViewGroup parent)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.search_section_header, parent, false);
            // Kept in a field so the HeaderHint setter can rewrite this holder's text.
            _headerViewHolder = new HeaderViewHolder(view, this);

            return _headerViewHolder;
        }

        protected override RecyclerView.ViewHolder OnCreateStandartViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.search_section_for_header_regular, parent, false);
            return new RegularViewHolder(view, this);
        }

        protected override RecyclerView.ViewHolder OnCreateDetailViewHolder(ViewGroup parent, int viewType)
        {
            return null;
        }

        protected override RecyclerView.ViewHolder OnCreateFooterViewHolder(ViewGroup parent)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.address_tips_footer, parent, false);
            // The footer takes the command value present at this moment, so assigning
            // ManualEditCommand later does not reach a footer that already exists.
            _footerViewHolder = new FooterViewHolder(view, ManualEditCommand);
            return _footerViewHolder;
        }

        /// <summary>
        /// Row holder. It keeps the adapter so it can read FilterString and SelectCommand at bind
        /// time and at click time.
        /// </summary>
        private class RegularViewHolder : RecyclerView.ViewHolder
        {
            public TextView AdressTip { get; set; }

            public Address Item { get; set; }

            private AdressTipsRecyclerAdapter _adapter;

            public RegularViewHolder(View itemView, AdressTipsRecyclerAdapter adapter)
                : base(itemView)
            {
                _adapter = adapter;

                AdressTip = itemView.FindViewById<TextView>(Resource.Id.headerTv);
                // The handler is attached once per holder, and a click passes whichever Address
                // was bound last.
                ItemView.Click += ItemView_Click;
            }

            public void RebindViewHolder(Address item)
            {
                Item = item;

                var addressString = Item.AddressString;
                // The filter is split on spaces and tabs. Repeated separators produce empty words,
                // which the check below skips.
                var splitFilterString = _adapter.FilterString.Split(new[] { ' ', '\t' });
                var spannable = new Android.Text.SpannableString(addressString);
                foreach (var word in splitFilterString)
                {
                    if (!string.IsNullOrEmpty(word))
                    {
                        // Case is ignored by lowering both strings, and each reported index is
                        // colored for the word's length. For example, with filter "main" and
                        // address "12 Main St", if index 3 is reported, characters 3 to 6 are
                        // colored (end index 7 is exclusive).
                        foreach (var index in Utils.AllIndexesOf(addressString.ToLower(), word.ToLower()))
                        {
                            spannable.SetSpan(new Android.Text.Style.ForegroundColorSpan(Android.Graphics.Color.Black),
                                index, index + word.Length, Android.Text.SpanTypes.ExclusiveExclusive);
                        }
                    }
                }
                AdressTip.TextFormatted = spannable;
            }

            private void ItemView_Click(object sender, EventArgs e)
            {
                // SelectCommand is read at click time, so reassigning it on the adapter also
                // affects rows that already exist.
                _adapter.SelectCommand.Execute(Item);
            }
        }

        /// <summary>
        /// Header holder; its text is set only through RebindViewHolder.
        /// </summary>
        private class HeaderViewHolder : RecyclerView.ViewHolder
        {
            public TextView HeaderTextView { get; set; }

            private AdressTipsRecyclerAdapter _adapter;

            public HeaderViewHolder(View itemView, AdressTipsRecyclerAdapter adapter)
                : base(itemView)
            {
                _adapter = adapter;

                HeaderTextView = itemView.FindViewById<TextView>(Resource.Id.headerTv);
            }

            public void RebindViewHolder(string text)
            {
                HeaderTextView.Text = text;
            }
        }

        private class FooterViewHolder : RecyclerView.ViewHolder
        {
            private ICommand _clickCommand;

            public FooterViewHolder(View itemView, ICommand clickCommand)
                : base(itemView)
            {
                _clickCommand = clickCommand;

                // The stored command runs with a null parameter on every footer click.
                itemView.Click += delegate
                {
                    _clickCommand.Execute(null);
                };
            }

            /// <summary>
            /// Устанавливает видимость футера
            /// </summary>
            /// <param name="isVibile"></param>
            public void RebindViewHolder(bool isVibile)
            {
                // Gone is used rather than Invisible, so a hidden footer takes no space in the
                // list.
                ItemView.Visibility = isVibile ? ViewStates.Visible : ViewStates.Gone;
            }
        }
    }
}
