/*
 * Contract for adapters keeping a list of swipe-out view holders and closing the others relative
 * to a given holder.
 */
using System.Collections.Generic;

namespace SolnoLor.Client.Droid.Helpers
{
    public interface IAdapterWithSwipeOutViewHolders
    {
        List<ISwipeOutViewHolder> ViewHolders { get; set; }
        void CloseOthersViewHolders(ISwipeOutViewHolder currentViewHolder);
    }
}
