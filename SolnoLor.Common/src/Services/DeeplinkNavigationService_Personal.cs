/*
 * Registers this app's deeplink table: each entry pairs a URL regex with the view model to open
 * and, where given, fixed string parameters. All patterns are built once in the constructor and
 * appended, in a fixed order, to the inherited Patterns list. Each regex accepts http or https and
 * splices in a host taken from RequestUrls with its protocol removed. Most regexes are anchored at
 * both ends, so only whole URLs match. Named groups capture the variable parts of a path, and
 * PatternType or AvailableInConfig mark entries that need special handling.
 */
using System.Collections.Generic;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Navigation;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Geps;
using SolnoLor.Common.ViewModels.Profile;
using SolnoLor.Common.ViewModels.Services;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Common.ViewModels.Verification;
using SolnoLor.Utilities;

namespace SolnoLor.Common.Services
{
    public class DeeplinkNavigationService_Personal : DeeplinkNavigationService
    {
        public DeeplinkNavigationService_Personal()
        {
            // Portal root with nothing after the host opens the services screen with Id set to
            // "1"; because of the $ anchor, a trailing slash does not match.
            Patterns.Add(new DeeplinkPattern($@"^(https|http)://{RemoveProtocolFromUrl(RequestUrls.BetaPortalUrl)}$", typeof(ServicesViewModel), new Dictionary<string, string> { { "Id", 1.ToString() } } ));
            Patterns.Add(new DeeplinkPattern($@"^(https|http)://{RemoveProtocolFromUrl(RequestUrls.BaseValnozo)}/profile/user/personal$", typeof(ProfileViewModel), new Dictionary<string, string> { { "Id", 4.ToString() } } ));
            // The query part is matched literally (the ? is escaped), so the URL must end exactly
            // in ?ident; any further query parameters stop the match.
            Patterns.Add(new DeeplinkPattern($@"^(https|http)://{RemoveProtocolFromUrl(RequestUrls.BaseValnozo)}/profile/user/personal/edit\?ident$", typeof(VerificationPassportViewModel)));
            Patterns.Add(new DeeplinkPattern($@"^(https|http)://{RemoveProtocolFromUrl(RequestUrls.BaseValnozo)}/profile/user/personal/edit\?snils$", typeof(VerificationSnilsViewModel)));
            // Both ?mobile and ?email open the same personal data screen; they differ only in the
            // query text matched.
            Patterns.Add(new DeeplinkPattern($@"^(https|http)://{RemoveProtocolFromUrl(RequestUrls.BaseValnozo)}/profile/user/personal\?mobile$", typeof(PersonalDataViewModel)));
            Patterns.Add(new DeeplinkPattern($@"^(https|http)://{RemoveProtocolFromUrl(RequestUrls.BaseValnozo)}/profile/user/personal\?email$",typeof(PersonalDataViewModel)));
            // shortLinkPath uses .+, so it takes everything after /u/, slashes included, and must
            // be non-empty.
            Patterns.Add(new DeeplinkPattern($@"^(https|http)://{RemoveProtocolFromUrl(RequestUrls.BetaPortalUrl)}/u/(?<shortLinkPath>.+)$", typeof(ServicesViewModel)) { PatternType = DeeplinkPattern.CustomPatternType.ShortLink });
            // These fixed numeric paths also fit the generic digits-only pattern further down;
            // they are registered before it and carry their own fixed parameters instead of a
            // captured epguId.
            Patterns.Add(new DeeplinkPattern($@"^(https|http)://{RemoveProtocolFromUrl(RequestUrls.BetaPortalUrl)}/10005$", typeof(MetaServiceViewModel), new Dictionary<string, string> { { "metaCode", "zagran" } }));
            Patterns.Add(new DeeplinkPattern($@"^(https|http)://{RemoveProtocolFromUrl(RequestUrls.BetaPortalUrl)}/10010$", typeof(ServiceDetailsComplexViewModel), new Dictionary<string, string> { { "epguId", "10051" } }));
            Patterns.Add(new DeeplinkPattern($@"^(https|http)://{RemoveProtocolFromUrl(RequestUrls.BetaPortalUrl)}/10011$", typeof(ServiceDetailsComplexViewModel), new Dictionary<string, string> { { "epguId", "10070" } }));
            Patterns.Add(new DeeplinkPattern($@"^(https|http)://{RemoveProtocolFromUrl(RequestUrls.BetaPortalUrl)}/payment/requisites$", typeof(BillViewModel), new Dictionary<string, string> { { "billSource", StringResources.Deeplink } }) { PatternType = DeeplinkPattern.CustomPatternType.PaymentRequisites });
            // This regex has no $ anchor, so any URL starting with this prefix matches, for
            // example /help/address/anything or /help/addresses.
            Patterns.Add(new DeeplinkPattern($@"^(https|http)://{RemoveProtocolFromUrl(RequestUrls.BetaPortalUrl)}/help/address", typeof(MapViewModel)));
            // AvailableInConfig restricts this entry to the FL configuration.
            Patterns.Add(new DeeplinkPattern($@"^(https|http)://{RemoveProtocolFromUrl(RequestUrls.BetaPortalUrl)}/feedback$", typeof(SupportMessageDetailsViewModel)) { PatternType = DeeplinkPattern.CustomPatternType.Feedback, AvailableInConfig = DeeplinkPattern.AppConfiguration.FL });
            // These two entries use LkPortalUrl instead of BetaPortalUrl as the host.
            Patterns.Add(new DeeplinkPattern($@"^(https|http)://{RemoveProtocolFromUrl(RequestUrls.LkPortalUrl)}/notification-setup$", typeof(PushOptionsViewModel)));
            Patterns.Add(new DeeplinkPattern($@"^(https|http)://{RemoveProtocolFromUrl(RequestUrls.LkPortalUrl)}/mail/delivery$", typeof(MailSettingsViewModel)));
            Patterns.Add(new DeeplinkPattern($@"^(https|http)://{RemoveProtocolFromUrl(RequestUrls.BetaPortalUrl)}/category$", typeof(CatalogDepartmentsViewModel), new Dictionary<string, string> { { "openTab", "categories" } }));
            Patterns.Add(new DeeplinkPattern($@"^(https|http)://{RemoveProtocolFromUrl(RequestUrls.BetaPortalUrl)}/structure$", typeof(CatalogDepartmentsViewModel), new Dictionary<string, string> { { "openTab", "departments" } }));
            Patterns.Add(new DeeplinkPattern($@"^(https|http)://{RemoveProtocolFromUrl(RequestUrls.BetaPortalUrl)}/situation$", typeof(CatalogDepartmentsViewModel), new Dictionary<string, string> { { "openTab", "situations" } }));
            // Settings.RegionEntry.Code is read once, when this constructor runs, so the stored
            // regionId does not follow later region changes; departmentId accepts digits only.
            Patterns.Add(new DeeplinkPattern($@"^(https|http)://{RemoveProtocolFromUrl(RequestUrls.BetaPortalUrl)}/structure/(?<departmentId>\d+)$", typeof(CatalogDepartmentServicesViewModel), new Dictionary<string, string> { { "regionId", Settings.RegionEntry.Code } }));
            // categoryCode uses \w+, which accepts letters, digits and underscore but no hyphen or
            // slash.
            Patterns.Add(new DeeplinkPattern($@"^(https|http)://{RemoveProtocolFromUrl(RequestUrls.BetaPortalUrl)}/category/(?<categoryCode>\w+)$", typeof(CatalogCategoryServicesViewModel), new Dictionary<string, string> { { "regionId", Settings.RegionEntry.Code } }));
            // This has the same regex as the situation entry above, but without the openTab
            // parameter.
            Patterns.Add(new DeeplinkPattern($@"^(https|http)://{RemoveProtocolFromUrl(RequestUrls.BetaPortalUrl)}/situation$", typeof(CatalogDepartmentsViewModel)));
            // Any all-digit path is captured as epguId; fallbackUrl is passed as an empty string.
            Patterns.Add(new DeeplinkPattern($@"^(https|http)://{RemoveProtocolFromUrl(RequestUrls.BetaPortalUrl)}/(?<epguId>\d+)$", typeof(ServiceDetailsComplexViewModel), new Dictionary<string, string> { { "fallbackUrl", ""} }) { PatternType = DeeplinkPattern.CustomPatternType.PassportNavigation });
            // Two digit segments capture the passport and service ids. Because of the $ anchor,
            // this never collides with the /form and /info variants below, which each add one
            // literal segment.
            Patterns.Add(new DeeplinkPattern($@"^(https|http)://{RemoveProtocolFromUrl(RequestUrls.BetaPortalUrl)}/(?<passportEpguId>\d+)/(?<serviceEpguId>\d+)$", typeof(WebFormServiceViewModel), new Dictionary<string, string> { { "fallbackUrl", "" } }));
            // withoutCard is passed as the string "true", not as a bool.
            Patterns.Add(new DeeplinkPattern($@"^(https|http)://{RemoveProtocolFromUrl(RequestUrls.BetaPortalUrl)}/(?<passportEpguId>\d+)/(?<serviceEpguId>\d+)/form$", typeof(WebFormServiceViewModel), new Dictionary<string, string> { { "withoutCard", "true"}, { "fallbackUrl", "" } } ));
            Patterns.Add(new DeeplinkPattern($@"^(https|http)://{RemoveProtocolFromUrl(RequestUrls.BetaPortalUrl)}/(?<passportEpguId>\d+)/(?<serviceEpguId>\d+)/info$", typeof(CatalogSubserviceViewModel), new Dictionary<string, string> { { "fallbackUrl", "" } }));
        }
    }
}
