/*
 * Picks a recycler row layout for each FAQ item; the view type is the layout resource id itself,
 * so GetItemLayoutId returns it unchanged.
 */
using MvvmCross.Droid.Support.V7.RecyclerView.ItemTemplates;
using SolnoLor.Common.Interfaces;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Client;

namespace SolnoLor.Client.Droid
{
    public class SupportFaqTemplateSelector : MvxTemplateSelector<IFaq>
    {
        public override int GetItemLayoutId(int fromViewType)
        {
            return fromViewType;
        }

        protected override int SelectItemViewType(IFaq faq)
        {
            // The child check comes first, so an item matching both types gets the child layout;
            // any other item yields 0.
            if (faq is FaqChildDecor)
                return Resource.Layout.item_support_child_faq;
            if (faq is FaqDecor)
                return Resource.Layout.item_support_faq;
            return 0;
        }
    }
}
