using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Extensions.Adapters;

namespace SolnoLor.Client.Droid.Views.CustomServices
{
    public partial class DebtsTabFragment
    {
        /// <summary>
        /// Shows the tab's current Source in the list: the adapter is made once per fragment, its
        /// rows are rebuilt from Source, and the sticky header decoration is put back on.
        /// </summary>
        private void UpdateDebtsRecyclerAdapter()
        {
            if (DebtsTabEntity == null || DebtsRecyclerView == null)
            {
                return;
            }
            if (_adapter == null)
            {
                _adapter = new DebtsListAdapter(Context, DebtsTabEntity, DebtsRecyclerView);
            }
            if (DebtsRecyclerView.GetAdapter() != _adapter)
            {
                DebtsRecyclerView.SetAdapter(_adapter);
            }
            ClearItemDecorations();
            DebtsRecyclerView.AddItemDecoration(new HeaderItemDecoration(DebtsRecyclerView, _adapter));
            _adapter.SetItems(DebtsTabEntity.Source);
            UpdateRecyclerViewPaddings();
        }
    }
}
