/*
 * Wraps a single Faq for display: Question passes straight through, Answer is run through
 * HtmlHelper.GetStyledHtml on every read, and IsLast and CategoryId are set by the parent
 * FaqChildDecor.
 */
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Interfaces;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Support;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{
    public class FaqDecor : BaseDecoratedEntity<Faq>, IFaq
    {
        public FaqDecor(Faq e)
            : base(e)
        {
        }

        public string Question
        {
            get { return Entity.Question; }
        }

        public string Answer
        {
            get { return HtmlHelper.GetStyledHtml(Entity.Answer); }
        }

        public bool IsLast { get; set; }

        public string CategoryId { get; set; } 
    }
}
