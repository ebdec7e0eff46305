/*
 * Business deeplink setup that adds a beta-portal situation pattern, needing no authorization,
 * which opens LifeSituationDetailViewModel. It also rewrites the URL pattern of an existing FAQ
 * deeplink to match beta-portal FAQ addresses.
 */
using SolnoLor.Common.Business.ViewModels.Catalog;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Map;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Entities.OnlineCatalog;
using SolnoLor.Utilities;
using System.Linq;

namespace SolnoLor.Common.Business.Services
{
	public class DeeplinkNavigationService_Business : DeeplinkNavigationService
	{
		public DeeplinkNavigationService_Business()
		{
			// Accepts http or https, and captures situationPath from word characters and slashes.
			Patterns.Add(new DeeplinkPattern(@"^(https|http)://" + RemoveProtocolFromUrl(RequestUrls.BetaPortalUrl) + "/situation/(?<situationPath>[\\w/]+)$", typeof(LifeSituationDetailViewModel))
			{
				AuthorizationRequired = false
			});

			var patternFaq = Patterns.FirstOrDefault(x => x.ViewModelType == typeof(SupportQuestionDetailsViewModel));
			// The subject may not start with "popular", questionId must be digits, and the whole
			// URL is captured as link. The rewrite happens only if a FAQ pattern is already
			// registered.
			if (patternFaq != null)
				patternFaq.UrlPattern = @"^(?<link>(https|http)://" + RemoveProtocolFromUrl(RequestUrls.BetaPortalUrl) + "/help/faq/(?<subject>(?!popular)\\w+)/(?<questionId>\\d+))$";
		}
	}
}
