/*
 * Builds banner and disclaimer requests, runs them and returns the service responses, changing
 * them only to set a subscription flag. Each fetch method builds a JSON body with a one-item
 * mnemonic list, the lower-cased user agent and the app version, then executes a newly created
 * request object. GetMainBanners, GetTargetBanners and GetDepartmentBanners then call
 * CheckDisclaimer once for each notification-enabled banner, awaiting each call in turn, and set
 * IsSubscribed from its error code. The class keeps no state between calls, and every method
 * creates its own parameters and request.
 */
namespace SolnoLor.ContentProviders.Banner
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using Entities.Banners;

    using RestSharp.Portable;

    using Base;
    using Entities.Base;
    using Face;

    using SAL.Requests.Banners;

    public class BannersContentProvider : BaseContentProvider, IBannersContentProvider
    {
        /// <summary>
        /// Sends the banner id and view as two JSON entries and returns the service response
        /// without inspecting it.
        /// </summary>
        public async Task<BaseServiceResponse> SubscribeDisclaimer(string id, string view)
        {
            var parameter = new JsonParameter();
            parameter.AddEntry("id", id);
            parameter.AddEntry("view", view);
            var request = new SubscribeDisclaimerRequest();
            var response = await request.Execute(parameter);
            return response;
        }

        /// <summary>
        /// Sends the id as the banner_id query-string value and returns the raw response. The
        /// banner loaders below treat an error code of "409" in that response as meaning the user
        /// is already subscribed.
        /// </summary>
        public async Task<BaseServiceResponse> CheckDisclaimer(string id)
        {
            CheckDisclaimerSubscriptionRequest request = new CheckDisclaimerSubscriptionRequest();
            Parameter parameter = new Parameter
                                      {
                                          Type = ParameterType.QueryString,
                                          Name = "banner_id",
                                          Value = id
                                      };

            BaseServiceResponse response = await request.Execute(parameter);
            return response;
        }

        public async Task<BaseServiceResponse<List<Banner>>> GetDisclaimers(
            string userAgent,
            string appVersion,
            string mnemonic)
        {
            // userAgent must not be null, because ToLower is called on it. Only the user agent is
            // lower-cased; appVersion and mnemonic are sent as given.
            var parameter = new JsonParameter();
            // The service takes a list of mnemonics, but here it always holds exactly one, with no
            // Entities set.
            parameter.AddEntry(
                "mnemonics",
                new List<Mnemonic>
                    {
                        new Mnemonic()
                            {
                                MnemonicName
                                    =
                                    mnemonic
                            }
                    });
            parameter.AddEntry("userAgent", userAgent.ToLower());
            parameter.AddEntry("appVersion", appVersion);
            var request = new DisclaimersGetRequest();
            var response = await request.Execute(parameter);
            return response;
        }

        /// <summary>
        /// Sends the same body as GetDisclaimers, but through DisclaimersGetRequestV2, and returns
        /// BannerNewVersion items.
        /// </summary>
        public async Task<BaseServiceResponse<List<BannerNewVersion>>> GetDisclaimersV2(
            string userAgent,
            string appVersion,
            string mnemonic)
        {
            var parameter = new JsonParameter();
            parameter.AddEntry(
                "mnemonics",
                new List<Mnemonic>
                    {
                        new Mnemonic()
                            {
                                MnemonicName
                                    =
                                    mnemonic
                            }
                    });
            parameter.AddEntry("userAgent", userAgent.ToLower());
            parameter.AddEntry("appVersion", appVersion);
            var request = new DisclaimersGetRequestV2();
            var response = await request.Execute(parameter);
            return response;
        }

        /// <summary>
        /// Behaves like GetDisclaimers with the fixed mnemonic "SMU_FOS" and does no subscription
        /// check itself.
        /// </summary>
        public async Task<BaseServiceResponse<List<Banner>>> GetFosBanners(
            string userAgent,
            string appVersion)
        {
            var parameter = new JsonParameter();
            parameter.AddEntry(
                "mnemonics",
                new List<Mnemonic>
                    {
                        new Mnemonic()
                            {
                                MnemonicName
                                    =
                                    "SMU_FOS"
                            }
                    });
            parameter.AddEntry("userAgent", userAgent.ToLower());
            parameter.AddEntry("appVersion", appVersion);
            var request = new DisclaimersGetRequest();
            var response = await request.Execute(parameter);
            return response;
        }

        public async Task<BaseServiceResponse<List<Banner>>> GetMainBanners(
            string userAgent,
            string appVersion)
        {
            var response = await GetFosBanners(userAgent, appVersion);
            // Null, failed or empty responses are returned untouched, so callers still have to
            // check HasError and Data.
            if (response != null && !response.HasError && response.Data != null && response.Data.Any())
            {
                foreach (Banner banner in response.Data)
                {
                    // Banners with notifications turned off keep whatever IsSubscribed value came
                    // from the service.
                    if (banner.NotificationEnabled == false)
                    {
                        continue;
                    }

                    // Makes one CheckDisclaimer call for each remaining banner and awaits each in
                    // turn, so ten enabled banners cost ten sequential round trips.
                    var checkDisclaimerResponse = await CheckDisclaimer(banner.Id);
                    // Only an error with code "409" counts as subscribed. A successful check, any
                    // other error or a null response gives false. For example, a check that
                    // returns error 409 sets true, and one that returns no error sets false.
                    banner.IsSubscribed = checkDisclaimerResponse?.Error?.Code == "409" ? true : false;
                }
            }

            return response;
        }

        public async Task<BaseServiceResponse<List<Banner>>> GetTargetBanners(
            string userAgent,
            string appVersion,
            string serviceId)
        {
            var parameter = new JsonParameter();
            parameter.AddEntry(
                "mnemonics",
                new List<Mnemonic>
                    {
                        new Mnemonic()
                            {
                                // Entities holds the caller's service id first, followed by the
                                // literal "SERVICE".
                                MnemonicName = "SMU_SERVICE",
                                Entities = new List<string>() { serviceId, "SERVICE" }
                            }
                    });
            parameter.AddEntry("userAgent", userAgent.ToLower());
            parameter.AddEntry("appVersion", appVersion);
            var request = new DisclaimersGetRequest();
            var response = await request.Execute(parameter);
            // Sets subscription flags the same way as GetMainBanners: disabled banners are
            // skipped, and "409" means subscribed.
            if (response != null && !response.HasError && response.Data != null && response.Data.Any())
            {
                foreach (Banner banner in response.Data)
                {
                    if (banner.NotificationEnabled == false)
                    {
                        continue;
                    }

                    var checkDisclaimerResponse = await CheckDisclaimer(banner.Id);
                    banner.IsSubscribed = checkDisclaimerResponse?.Error?.Code == "409" ? true : false;
                }
            }

            return response;
        }

        public async Task<BaseServiceResponse<List<Banner>>> GetDepartmentBanners(
            string userAgent,
            string appVersion,
            string deparmentId)
        {
            var parameter = new JsonParameter();
            parameter.AddEntry(
                "mnemonics",
                new List<Mnemonic>
                    {
                        new Mnemonic()
                            {
                                // Has the same shape as GetTargetBanners, with the department id
                                // followed by "DEPARTMENT".
                                MnemonicName = "SMU_DEPARTMENT",
                                Entities = new List<string>() { deparmentId, "DEPARTMENT" }
                            }
                    });
            parameter.AddEntry("userAgent", userAgent.ToLower());
            parameter.AddEntry("appVersion", appVersion);
            var request = new DisclaimersGetRequest();
            var response = await request.Execute(parameter);
            if (response != null && !response.HasError && response.Data != null && response.Data.Any())
            {
                foreach (Banner banner in response.Data)
                {
                    if (banner.NotificationEnabled == false)
                    {
                        continue;
                    }

                    var checkDisclaimerResponse = await CheckDisclaimer(banner.Id);
                    banner.IsSubscribed = checkDisclaimerResponse?.Error?.Code == "409" ? true : false;
                }
            }

            return response;
        }

        public async Task<BaseServiceResponse<List<TargetingBannersGroup>>> GetTargetingBanners(string mnemonic, string regionId)
        {
            var request = new TargetingBannersGetRequest();
            // The mnemonic string goes into the request body under the name "groups".
            var groupsParameter = new JsonParameter
                                      {
                                          Name = "groups",
                                          Value = mnemonic,
                                          Type = ParameterType.RequestBody
                                      };
            // The region header is added only when regionId is non-empty; otherwise the request
            // carries only the groups body.
            if (!string.IsNullOrEmpty(regionId))
            {
                var regionParameter = new JsonParameter
                                          {
                                              Type = ParameterType.HttpHeader,
                                              Value = regionId,
                                              Name = ParameterNames.Catalog.UserSelectedRegion
                                          };
                return await request.Execute(groupsParameter, regionParameter);
            }

            return await request.Execute(groupsParameter);
        }

        public async Task<BaseServiceResponse> CloseTargetingBanners(string singleBannerMnemonic)
        {
            // The mnemonic is passed to the request's constructor, so Execute is called with no
            // parameters.
            var request = new CloseTargetingBannerRequest(singleBannerMnemonic);
            var response = await request.Execute();
            return response;
        }
    }
}
