/*
 * Adapter contract holding a settable list of swipe-out view holders and a close call that takes
 * the current holder.
 */
using System.Collections.Generic;

namespace SolnoLor.Business.Droid.Helpers
{
    public interface IAdapterWithSwipeOutViewHolders
    {
        List<ISwipeOutViewHolder> ViewHolders { get; set; }

        void CloseOthersViewHolders(ISwipeOutViewHolder currentViewHolder);
    }
}
