/*
 * Builds a tree of FAQ categories from FaqChild entities for display. Each node wraps its
 * subcategories recursively as FaqChildDecor and its questions as FaqDecor tagged with the node's
 * Id. The last item of every built list is flagged IsLast. Expansion is toggled through
 * ExpandCommand, and selecting a question is forwarded to the owning SupportViewModel's command.
 */
using System.Collections.Generic;
using SolnoLor.Common.Interfaces;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Entities.Support;
using MvvmCross.Core.ViewModels;
using System.Windows.Input;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{
    public class FaqChildDecor : BaseDecoratedEntity<FaqChild>, IFaq
    {
        private List<FaqChildDecor> _children;
        private List<FaqDecor> _faqs;
        private MvxCommand<FaqChildDecor> _expandCommand;
        private bool _isExpanded;
        private readonly SupportViewModel _viewModel;

        public FaqChildDecor(FaqChild e, SupportViewModel viewModel)
            : base(e)
        {
            // Children receive viewModel directly, because _viewModel is assigned only afterwards.
            if (e?.Children != null)
            {
                Children = FillFaqChildDecors(e.Children, viewModel);
            }

            if (e?.Faqs != null)
            {
                Faqs = FillFaqDecors(e.Faqs, e.Id);
            }

            _viewModel = viewModel;
        }

        private static List<FaqChildDecor> FillFaqChildDecors(IList<FaqChild> faqs, SupportViewModel viewModel)
        {
            var newItems = new List<FaqChildDecor>();
            foreach (var faq in faqs)
            {
                // A category whose Faqs list exists but is empty is skipped. One with a null Faqs
                // list is kept, because the null-conditional comparison then yields false.
                if (faq.Faqs?.Count == 0)
                {
                    continue;
                }

                var faqChildDecor = new FaqChildDecor(faq, viewModel);
                if (faq.Children != null)
                {
                    faqChildDecor.Children = FillFaqChildDecors(faq.Children, viewModel);
                }

                newItems.Add(faqChildDecor);
            }

            // The last item gets IsLast in both branches; an empty result has nothing flagged.
            if (newItems.Count == 1)
            {
                newItems[0].IsLast = true;
                return newItems;
            }

            if (newItems.Count > 1)
            {
                newItems.FindLast(x => true).IsLast = true;
            }

            return newItems; 
        }

        private List<FaqDecor> FillFaqDecors(IList<Faq> faqs, string categoryId)
        {
            var newItems = new List<FaqDecor>();
            foreach (var faq in faqs)
            {
                var faqDecor = new FaqDecor(faq);
                // Every question is kept and records the Id of the category that holds it.
                faqDecor.CategoryId = categoryId;

                newItems.Add(faqDecor);
            }

            if (newItems.Count == 1)
            {
                newItems[0].IsLast = true;
                return newItems;
            }

            if (newItems.Count > 1)
            {
                newItems.FindLast(x => true).IsLast = true;
            }

            return newItems;
        }

        /// <summary>
        /// A non-null but empty Children list counts as having no children.
        /// </summary>
        public bool HasChildren
        {
            get { return Children != null && Children.Count != 0; }
        }

        public string Title
        {
            get { return Entity.Title; }
        }

        public bool CanExpand
        {
            get { return Faqs != null && Faqs.Count != 0; }
        }

        public bool IsLast { get; set; }

        public bool Expanded
        {
            get { return _isExpanded; }
            set
            {
                _isExpanded = value;
                RaisePropertyChanged(() => Expanded);
                // Faqs is announced as well, so views bound to the question list refresh when the
                // node opens or closes.
                RaisePropertyChanged(() => Faqs);
            }
        }

        public List<FaqChildDecor> Children
        {
            get { return _children; }
            set
            {
                _children = value;
                RaisePropertyChanged(() => Children);
            }
        }

        public List<FaqDecor> Faqs
        {
            get { return _faqs; }
            set
            {
                _faqs = value;
                RaisePropertyChanged(() => Faqs);
            }
        }

        public ICommand ExpandCommand
        {
            get
            {
                // Created on first read and reused afterwards.
                _expandCommand = _expandCommand ?? new MvxCommand<FaqChildDecor>(DoExpandCommand);
                return _expandCommand;
            }
        }

        /// <summary>
        /// Toggles the entry passed as the command parameter, not necessarily this node; entries
        /// without questions stay as they are.
        /// </summary>
        private void DoExpandCommand(FaqChildDecor entry)
        {
            if (entry.CanExpand)
            {
                entry.Expanded = !entry.Expanded;
            }
        }

        /// <summary>
        /// Null when no view model was supplied.
        /// </summary>
        public ICommand FaqSelectCommand { get { return _viewModel?.FaqSelectCommand; } }
    }
}
