/*
 * Lists address suggestions for the address search view model, using one row type backed by
 * SuggestionViewHolder. SetItems swaps in a new list and refreshes everything. Each bind passes
 * the view model's current SearchText to the holder, which uses it to highlight the matching parts
 * of the address.
 */
using Android.Support.V7.Widget;
using Android.Views;
using SolnoLor.Common.ViewModels.Map;
using SolnoLor.Entities.Kladr;
using System.Collections.Generic;
using SolnoLor.Common.ViewModels;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
    public class MapSearchAddressAdapter : RecyclerView.Adapter
    {
        #region Fields

        private List<Address> _suggestions;
        private SearchAddressViewModel _searchAddressViewModel;

        #endregion

        #region Constructor

        public MapSearchAddressAdapter(SearchAddressViewModel searchAddressViewModel)
        {
            _searchAddressViewModel = searchAddressViewModel;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Keeps the given list reference rather than a copy. Passing null empties the list,
        /// because ItemCount then returns 0.
        /// </summary>
        public void SetItems(List<Address> suggestions)
        {
            _suggestions = suggestions;
            NotifyDataSetChanged();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var suggestionsVH = holder as SuggestionViewHolder;
            if (suggestionsVH != null)
            {
                // SearchText is read at bind time, so rows refresh their highlighting only when
                // they are bound again.
                suggestionsVH.RebindViewHolder(_suggestions[position], _searchAddressViewModel.SearchText);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var inflater = LayoutInflater.From(parent.Context);
            return new SuggestionViewHolder(inflater.Inflate(Resource.Layout.item_search_suggestion, parent, false), _searchAddressViewModel);
        }

        #endregion

        #region Properties

        public override int ItemCount
        {
            get
            {
                return _suggestions?.Count ?? 0;
            }
        }

        #endregion
    }
}
