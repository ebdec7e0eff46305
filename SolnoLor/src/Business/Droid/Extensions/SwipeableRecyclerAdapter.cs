using System.Collections.Generic;
using org.dorvoria.SwipeOutView;
using SolnoLor.Business.Droid.Helpers;

namespace SolnoLor.Business.Droid.Extensions
{
    /// <summary>
    /// Keeps every registered holder so that opening one swiped row closes all the others.
    /// </summary>
    public class SwipeableRecyclerAdapter : ScrollEventedAdapter, IAdapterWithSwipeOutViewHolders
    {
        public SwipeableRecyclerAdapter()
        {
            ViewHolders = new List<ISwipeOutViewHolder>();
        }

        protected void AddViewHolderToList(ISwipeOutViewHolder viewHolder)
        {
            ViewHolders.Add(viewHolder);
            // Reacts only to the Open state, so closing rows does not cascade.
            viewHolder.SwipedView.Listener.StatusChange += (sender, e) =>
            {
                if (e.Status == SwipeToDismissStates.OpenAction)
                {
                    CloseOthersViewHolders(viewHolder);
                }
            };
        }

        public List<ISwipeOutViewHolder> ViewHolders { get; set; }

        public void CloseOthersViewHolders(ISwipeOutViewHolder currentViewHolder)
        {
            foreach (var viewHolder in ViewHolders)
            {
                if (viewHolder != currentViewHolder)
                {
                    viewHolder.CloseSwipedView();
                }
            }
        }
    }
}
