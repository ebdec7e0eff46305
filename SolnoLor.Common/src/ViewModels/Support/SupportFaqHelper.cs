/*
 * Flattens a FAQ category tree into a list of FaqDecor items, each tagged with the id of the
 * category that directly holds it. It also finds one item in such a list by question id, category
 * id or code. Items keep tree order, so the list can serve as a linear sequence.
 */
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Entities.Support;
using System.Collections.Generic;
using System.Linq;

namespace SolnoLor.Common.ViewModels.Support
{
	public static class SupportFaqHelper
	{
		public static List<FaqDecor> GetFaqsPlain(List<FaqChild> kids)
		{
			var toReturn = new List<FaqDecor>();
			foreach(FaqChild category in kids)
			{
				// A category with children contributes only its subcategories' FAQs and its own
				// Faqs are ignored; deeper levels are never visited.
				if(category.Children != null && category.Children.Any())
				{
					foreach(FaqChild subCategory in category.Children)
					{
						if(subCategory.Faqs != null && subCategory.Faqs.Any())
						{
							foreach(Faq faq in subCategory.Faqs)
							{
								var faqDecor = new FaqDecor(faq) {CategoryId = subCategory.Id};
								toReturn.Add(faqDecor);
							}
						}
					}
				}
				else if(category.Faqs != null && category.Faqs.Any())
				{
					foreach(Faq faq in category.Faqs)
					{
						var faqDecor = new FaqDecor(faq) {CategoryId = category.Id};
						toReturn.Add(faqDecor);
					}
				}
			}
			return toReturn;
		}

		public static FaqDecor FindFaqItem(List<FaqDecor> faqDecors, string categoryId, string questionId, string code,
		                                   bool simpleSearch)
		{
			// Because && binds tighter than ||, any item with a non-empty Code equal to code
			// matches whatever simpleSearch is. Otherwise simpleSearch matches by question id
			// alone, and without it both ids must match. The first match wins; a null list or no
			// match gives null.
			return faqDecors?.FirstOrDefault(x =>
				(simpleSearch && x.Entity.Id.Equals(questionId)) ||
				(!simpleSearch && x.Entity.Id.Equals(questionId) && x.CategoryId.Equals(categoryId) ||
				 !string.IsNullOrEmpty(x.Entity.Code) && x.Entity.Code.Equals(code)));
		}
	}
}
