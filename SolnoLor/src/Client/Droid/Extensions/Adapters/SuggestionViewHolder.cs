/*
 * Shows one address suggestion and passes a tap to the search view model's SelectEntryCommand with
 * the bound address. The trimmed search text is split into words, and every place
 * Utils.AllIndexesOf finds each word in the lowercased address is coloured black.
 */
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using SolnoLor.Common.ViewModels.Map;
using SolnoLor.Entities.Kladr;
using static Android.Views.View;
using SolnoLor.Common.ViewModels;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
    class SuggestionViewHolder : RecyclerView.ViewHolder, IOnClickListener
    {
        #region Constructors

        private SearchAddressViewModel _searchAddressViewModel;

        public SuggestionViewHolder(View itemView, SearchAddressViewModel searchAddressViewModel)
            : base(itemView)
        {
            _searchAddressViewModel = searchAddressViewModel;
            SuggestionsTextView = itemView.FindViewById<TextView>(Resource.Id.name);
            itemView.SetOnClickListener(this);
        }

        #endregion

        #region Properties

        public TextView SuggestionsTextView { get; set; }

        public Address Item { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Stores the address for the click handler. Trimming first keeps leading and trailing
        /// spaces from creating extra tokens.
        /// </summary>
        public void RebindViewHolder(Address address, string filter)
        {
            Item = address;
            var st = filter?.Trim();
            SuggestionsTextView.TextFormatted = GetSpannableText(st, address.AddressString);
        }

        /// <summary>
        /// With a null filter there are no tokens and the plain address comes back. For example,
        /// "lenina 5" yields the tokens "lenina" and "5", each matched without regard to case. Each
        /// span runs from a returned index for the token's length.
        /// </summary>
        private SpannableString GetSpannableText(string filter, string itemText)
        {
            char[] separators = { ' ', '\t' };
            string[] tokens = filter?.Split(separators) ?? new string[0];
            SpannableString ss = new SpannableString(itemText);

            foreach (string str in tokens)
            {
                if (!string.IsNullOrEmpty(filter))
                {
                    var allIndexesOf = Utils.AllIndexesOf(itemText.ToLower(), str.ToLower());

                    foreach (int item in allIndexesOf)
                    {
                        ss.SetSpan(new ForegroundColorSpan(Color.Black), item, item + str.Length, SpanTypes.ExclusiveExclusive);
                    }
                }
            }
            return ss;
        }
        #endregion

        #region Events

        /// <summary>
        /// Passes the address from the most recent bind.
        /// </summary>
        public void OnClick(View v)
        {
            _searchAddressViewModel.SelectEntryCommand.Execute(Item);
        }

        #endregion
    }
}
