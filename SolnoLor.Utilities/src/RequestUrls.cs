/*
 * Builds every server address the app calls from one selected environment. CurrentServer picks the
 * host for the main portal, the beta portal, the personal cabinet portal and the VALNOZO service,
 * or reads user-set hosts from settings when it is Custom. Nearly all other members are
 * expression-bodied properties that chain onto those hosts, so each read recomputes the address
 * and follows a server switch at once. The nested static classes group endpoints by feature and
 * read the outer class's private bases directly. Strings ending in "Resource" or "Format" carry
 * named or positional placeholders for the caller to fill.
 */
using System;
using MvvmCross.Platform;
using Plugin.Settings.Abstractions;

namespace SolnoLor.Utilities
{
    public static class RequestUrls
    {
        /// <summary>
        /// Unlike the properties below, this static field is computed only once, when the class is
        /// first used, from whatever CurrentServer holds at that moment. Reading it therefore runs
        /// BaseApi and BaseGuUrl during type initialization, and later server switches do not
        /// change it.
        /// </summary>
        private static string BaseApiInternalV1 = BaseApi + "/internal/v1/";

        /// <summary>
        /// There is no validation here; the value is read on every URL property access. The enum's
        /// default value applies until something assigns it.
        /// </summary>
        public static GuServer CurrentServer { get; set; }

        /// <summary>
        /// Resolved from the MvvmCross container on every read rather than cached. It is only
        /// touched for the Custom server, so an ISettings registration is needed before Custom is
        /// selected.
        /// </summary>
        private static ISettings Settings => Mvx.Resolve<ISettings>();

        public static string BaseGuUrl
        {
            get
            {
                // Rc and Prod map to the same production host. Every relative API base in this
                // class (BaseApi, BaseGateway, BasePgu) derives from this value.
                switch (CurrentServer)
                {
                    case GuServer.Devfed:
                        return "https://pgu-devfed.test.pririvan.ru/";
                    case GuServer.SvcDev:
                        return "https://svcdev-pgu.test.pririvan.ru/";
                    case GuServer.Rc:
                        return "https://www.pririvan.ru/";
                    case GuServer.Prod:
                        return "https://www.pririvan.ru/";
                    case GuServer.Uat:
                        return "https://pgu-uat-fed.test.pririvan.ru/";
                    case GuServer.Express:
                        return "https://pgu-express-fed.test.pririvan.ru/";
                    case GuServer.Demo1:
                        return "https://www-demo1.pririvan.ru/";
                    case GuServer.Custom:
                        // The Custom host comes from settings and falls back to an empty string
                        // when the key is absent. In that case derived addresses lose their host:
                        // BaseApi becomes "api/" and BaseApiLkV1 becomes "api/lk/v1/".
                        return Settings.GetValueOrDefault("BaseGuUrl_key", string.Empty);
                    default:
                        // Reached only by enum values without a case here, such as an integer cast
                        // into GuServer.
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        public static string BetaPortalUrl
        {
            get
            {
                // The host used for each server differs from BaseGuUrl for several servers. For
                // example, Rc gets its own beta test host here, while BaseGuUrl gives Rc the
                // production host.
                switch (CurrentServer)
                {
                    case GuServer.Devfed:
                        return "https://beta-dev.test.pririvan.ru/";
                    case GuServer.SvcDev:
                        return "https://svcdev-beta.test.pririvan.ru/";
                    case GuServer.Prod:
                        return "https://www.pririvan.ru/";
                    case GuServer.Uat:
                        return "https://pgu-uat-fed.test.pririvan.ru/";
                    case GuServer.Express:
                        return "https://pgu-express-beta.test.pririvan.ru/";
                    case GuServer.Demo1:
                        return "https://www-demo1.pririvan.ru/";
                    case GuServer.Rc:
                        return "https://betarc.test.pririvan.ru/";
                    case GuServer.Custom:
                        return Settings.GetValueOrDefault("BetaPortalUrl_key", string.Empty);
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        public static string LkPortalUrl
        {
            get
            {
                switch (CurrentServer)
                {
                    case GuServer.Devfed:
                        return "https://lk-dev.test.pririvan.ru/";
                    case GuServer.SvcDev:
                        return "https://svcdev-betalk.test.pririvan.ru/";
                    case GuServer.Prod:
                        return "https://lk.pririvan.ru/";
                    case GuServer.Uat:
                        return "https://pgu-uat-betalk.test.pririvan.ru/";
                    case GuServer.Express:
                        return "https://pgu-express-betalk.test.pririvan.ru/";
                    case GuServer.Demo1:
                    // Demo1 and Rc fall through to the same cabinet address.
                    case GuServer.Rc:
                        return "https://betarc-lk.test.pririvan.ru/";
                    case GuServer.Custom:
                        // Uses its own settings key, so each portal host can be customised
                        // independently; an unset key yields an empty string.
                        return Settings.GetValueOrDefault("LkPortalUrl_key", string.Empty);
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        public static string BaseValnozo
        {
            get
            {
                // Unlike the other host switches, this one never throws.
                switch (CurrentServer)
                {
                    case GuServer.Prod:
                    case GuServer.Rc:
                        return "https://valnozo.pririvan.ru/";
                    case GuServer.Demo1:
                        return "https://valnozo-portal2.test.pririvan.ru/";
                    case GuServer.Express:
                        return "https://valnozo-uat.test.pririvan.ru/";
                    case GuServer.Custom:
                        return Settings.GetValueOrDefault("BaseValnozo_key", string.Empty);
                    default:
                        // Devfed, SvcDev, Uat and any unlisted value all fall through to this same
                        // test host.
                        return "https://valnozo-portal1.test.pririvan.ru/";
                }
            }
        }

        /// <summary>
        /// Custom, like the test servers, gets the portal1 test address; unlisted values throw.
        /// </summary>
        public static string FgisdoUrl
        {
            get
            {
                switch (CurrentServer)
                {
                    case GuServer.Prod:
                        return "https://do.pririvan.ru/";
                    case GuServer.Devfed:
                    case GuServer.SvcDev:
                    case GuServer.Rc:
                    case GuServer.Uat:
                    case GuServer.Express:
                    case GuServer.Demo1:
                    case GuServer.Custom:
                        return "https://do-portal1.test.pririvan.ru/";
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Only a path, with no host, so whoever uses it must supply the base. Only Rc selects the
        /// separate catalog file; every other server, Custom included, gets the common one.
        /// </summary>
        public static string SmucatalogUrl => CurrentServer == GuServer.Rc
            ? "/mobile/data/v3/smucatalog_rc.json"
            : "/mobile/data/v3/smucatalog.json";

        /// <summary>
        /// Builds on BaseValnozo, so it follows the same fallback rules: Devfed, for instance, gets
        /// the default test VALNOZO host plus this page path.
        /// </summary>
        public static string LkBannedServices => $"{BaseValnozo}profile/user/blkorgs.xhtml";

        public static string RedirectUrl => $"{BaseGuUrl}tut-nichego-net";

        /// <summary>
        /// Every base below ends with "/", so later segments can be appended without a separator.
        /// </summary>
        private static string BaseGateway => $"{BaseGuUrl}gateway/";

        private static string BaseApi => $"{BaseGuUrl}api/";

        public static string BaseApiLk => $"{BaseApi}lk/";

        /// <summary>
        /// Traced for Devfed, this resolves to the Devfed portal host followed by "api/lk/v1/". The
        /// chain runs through BaseApi, BaseApiLk and then this property.
        /// </summary>
        private static string BaseApiLkV1 => $"{BaseApiLk}v1/";

        private static string BaseApiLkV2 => $"{BaseApiLk}v2/";

        /// <summary>
        /// Several public members elsewhere in this class spell this same prefix differently, for
        /// example Payment.ApiLkV1Paygate and Profile.PaymentInstrumentApi, and resolve to the
        /// identical string.
        /// </summary>
        private static string BaseApiLkV1PaygateBeta => $"{BaseApiLkV1}paygate/beta/";

        private static string BaseGatewayWsapi => $"{BaseGateway}wsapi/";

        private static string BaseGatewayApi => $"{BaseGateway}api/";

        private static string BaseGatewayGepsapi => $"{BaseGateway}gepsapi/";

        private static string BaseGatewayMobapi => $"{BaseGateway}mobapi/";

        private static string BaseGatewayBeta => $"{BaseGateway}beta/";

        private static string BasePgu => $"{BaseGuUrl}pgu/";

        private static string BasePguWsapi => $"{BasePgu}wsapi/";

        private static string BasePguCat => $"{BasePgu}cat/";

        private static string BasePguKladr => $"{BasePgu}kladr/";

        private static string BaseApiNsi => $"{BaseApi}nsi/";

        private static string BaseApiNsiV1 => $"{BaseApiNsi}v1/";

        private static string BaseApiSfV1 => $"{BaseApi}sf/v1/";

        /// <summary>
        /// Several Valnozo and Profile members write out this same prefix after BaseValnozo instead
        /// of referencing it; both forms give the same text.
        /// </summary>
        public static string ValnozoRsApiPublicV1 => $"{BaseValnozo}valnozo-rs/api/public/v1/";

        /// <summary>
        /// Nested static classes can read the outer class's private members, which is how they
        /// reach BaseApi, BaseGateway and the other private bases.
        /// </summary>
        public static class Yandex
        {

            /// <summary>
            /// A fixed external geocoder address over plain http; it does not depend on
            /// CurrentServer.
            /// </summary>
            public static string Geocode => "http://geocode-maps.yandex.ru/1.x/";
        }

        public static class NSI
        {
            /// <summary>
            /// Spelled out from BaseGuUrl, but the result equals BaseApiNsiV1 followed by the
            /// dictionary path.
            /// </summary>
            public static string GetWhiteList => $"{BaseGuUrl}api/nsi/v1/dictionary/VIOLATION_SOURCE_WHITE_LIST";
        }

        public static class Banners
        {
            /// <summary>
            /// GetBanners goes through the gateway's mobapi area, while the other banner endpoints
            /// go through the api tree.
            /// </summary>
            public static string GetBanners => $"{BaseGateway}mobapi/banners/getbanners/";
            public static string GetTargetingBanners => $"{BaseApi}quadrupel/v1/mobile/banners";
            public static string GetDisclaimers => $"{BaseApi}cms/v1/disclaimers/mobile";
            public static string SubscribeDisclaimer => $"{BaseApi}notification/v1/subscribe/mobile/disclaimer/";
            public static string GetElectionBanners => $"{BaseApi}cms/v1/elections/mobile";
        }

        public static class Catalog
        {
            /// <summary>
            /// Fixed production host: members built on BaseProd ignore CurrentServer, so
            /// GetCatalogFullUrlFormat and OnlineServices always point at production.
            /// </summary>
            static string BaseProd = "https://www.pririvan.ru/";
			/// <summary>
			/// A public mutable field set once, when Catalog is initialised, to the same production
			/// host.
			/// </summary>
			public static string BaseGuCatalog = BaseProd;

            static string PguCat = "pgu/cat/";

            static string Mobile = "mobile/";

            /// <summary>
            /// A static property rather than a field, so it follows the current server even though
            /// the neighbouring fields are fixed.
            /// </summary>
            static string ApiCatalogVer => BaseApi + "catalog/v2/";

            [Obsolete("use DepartmentsV1 instead")]
            public static string Departments => BasePguCat + "STATE_STRUCTURE.json";

            /// <summary>
            /// These relative paths use named placeholders, such as {region_id}, which must be
            /// substituted before use.
            /// </summary>
            public static string RegionsResource => PguCat + "TERRITORY/{region_id}/children.json";

            public static string CatalogsLengthResource => Mobile + "{region_id}/STATE_STRUCTURE.meta";

            public static string GetCatalogResource => Mobile + "{region_id}/STATE_STRUCTURE/{department_id}.zip";

            /// <summary>
            /// Uses positional items for string.Format. For example, with region "77" and
            /// department "5", it becomes the production host plus
            /// "mobile/77/STATE_STRUCTURE/5.zip".
            /// </summary>
            public static string GetCatalogFullUrlFormat => BaseProd + Mobile +"{0}/STATE_STRUCTURE/{1}.zip";

            public static string OnlineServices => BaseProd + "pgu/service.json";

            /// <summary>
            /// The doubled braces in the interpolated string leave a literal "{service_id}" in the
            /// result, after the current portal host.
            /// </summary>
            public static string OnlineServiceResource => $"{BaseGuUrl}pgu/service/v3/{{service_id}}.json";
            /// <summary>
            /// Starts with "/" and has no host, so it is resolved against whatever base the caller
            /// uses. The verbatim interpolation still turns "{{epgu_id}}" into a literal
            /// "{epgu_id}".
            /// </summary>
            public static string OnlineServiceNewResource => $@"/api/catalog/v3/services/{{epgu_id}}";

            public static string CatalogCategories => $"{ApiCatalogVer}categories/";
            public static string RegionCategoryServices => $"{ApiCatalogVer}passports/region/categories/";
            public static string DepartmentsV2 => $"{ApiCatalogVer}departments/";
            public static string PassportDetails => $"{ApiCatalogVer}passports/";
            /// <summary>
            /// The interpolation turns "{{0}}" into "{0}", which string.Format later replaces with
            /// a service identifier.
            /// </summary>
            public static string OfficesFormat => $"{ApiCatalogVer}services/{{0}}/offices";

            public static string LifeSituations => $"{ApiCatalogVer}situations/category";

            /// <summary>
            /// Identical to BaseApiNsiV1; the matching resource below supplies the region and
            /// service segments after it.
            /// </summary>
            public static string ServiceLocationDependendency => $"{RequestUrls.BaseApiNsiV1}";
            public static string ServiceLocationDependendencyResource => $"epgu/region/{{region_id}}/service/{{service_id}}";

            /// <summary>
            /// Relative to BaseGuUrl, like OnlineServiceNewResource.
            /// </summary>
            public static string CheckServiceNewResource => $@"/api/catalog/v3/services/{{passport_id}}/online";
        }

        public static class CustomServices
        {
            /// <summary>
            /// Resolves to the gateway's beta area followed by "a/wsapi/".
            /// </summary>
            public static string CustomServiceGet => $"{BaseGatewayBeta}a/wsapi/";
        }

        public static class Valnozo
        {
            /// <summary>
            /// Sign-in calls go through the portal host (BaseGuUrl), not the VALNOZO host.
            /// </summary>
            static string BaseGatewayValnozo => $"{BaseGuUrl}auth-provider/mobile/";
            /// <summary>
            /// Sign, Register, CreateSessionV2, SaveTokens, GetFatCode and RepeatCode all share the
            /// BaseGuUrl-based prefix above.
            /// </summary>
            public static string Sign => $"{BaseGatewayValnozo}sign";
            public static string Register => $"{BaseGatewayValnozo}register";
            /// <summary>
            /// The scope strings use a fixed http host and do not follow BaseValnozo or CurrentServer.
            /// </summary>
            public static string Scope => "http://valnozo.pririvan.ru/" + "usr_inf?mode=w";
            public static string ScopeTrm => "http://valnozo.pririvan.ru/" + "usr_trm?mode=w";
            /// <summary>
            /// Oauth and FatCode instead go to the VALNOZO host, so they follow BaseValnozo's
            /// server mapping.
            /// </summary>
            public static string Oauth => $"{BaseValnozo}aas/oauth2/te";
            public static string FatCode => $"{BaseValnozo}aas/oauth2/ac";
            public static string CreateSessionV2 => $"{BaseGatewayValnozo}v2/createSession";
            public static string SaveTokens => $"{BaseGatewayValnozo}saveToken";

            public static string GetFatCode => $"{BaseGatewayValnozo}getFatCode";

            public static string RepeatCode => $"{BaseGatewayValnozo}repeatCode";

            public static string EditRights => $"{BaseValnozo}profile/org/perms_grp.xhtml";

            /// <summary>
            /// Ping, AttachEnt, Revoke, SendPushToken and Authmd produce the same prefix as
            /// ValnozoRsApiPublicV1, followed by "trm/" and the action.
            /// </summary>
            public static string Ping => $"{BaseValnozo}valnozo-rs/api/public/v1/trm/ping";
            public static string AttachEnt => $"{BaseValnozo}valnozo-rs/api/public/v1/trm/attachEnt";
            public static string Revoke => $"{BaseValnozo}valnozo-rs/api/public/v1/trm/revoke";
            /// <summary>
            /// Only a placeholder for the device identifier, with no path segments of its own.
            /// </summary>
            public static string RevokeResource => "{device_id}";

            public static string SendPushToken => $"{BaseValnozo}valnozo-rs/api/public/v1/trm/push";

            public static string Authmd => $"{BaseValnozo}valnozo-rs/api/public/v1/trm/authmd";

            public static string CheckConfirmMobileResource => $"{ValnozoRsApiPublicV1}ctt/check-cfm-mobile";
            public static string DictCountries => $"{ValnozoRsApiPublicV1}dict/countries";
        }

        public static class Geps
        {
            /// <summary>
            /// Most message calls go through the gateway's gepsapi area.
            /// </summary>
            public static string GetThreadMessages => $"{BaseGatewayGepsapi}getMessages/";
            public static string MarkAsRead => $"{BaseGatewayGepsapi}markAsRead/";
            /// <summary>
            /// Deletion instead uses the cabinet API tree.
            /// </summary>
            public static string DeleteThread => $"{BaseApiLk}geps/messages/thread/";
            public static string RestoreThread => $"{BaseGatewayGepsapi}restoreThread/";
            public static string GetFile => $"{BaseGatewayGepsapi}getFile/";
            public static string GetByCategory => $"{BaseGatewayGepsapi}messagesByCategory/";
            /// <summary>
            /// Equivalent to BaseApiLk followed by "geps/rp/json/", because BaseApiLk is BaseGuUrl
            /// plus "api/lk/".
            /// </summary>
            static string BaseGepsNewMethods => $"{BaseGuUrl}api/lk/geps/rp/json/";

            public static string GetAgreementStatus => $"{BaseGepsNewMethods}agreement/status";
            public static string SetAgreementStatus => $"{BaseGepsNewMethods}agreement";
            public static string RegisterUserRuMail => $"{BaseGepsNewMethods}new";
            /// <summary>
            /// GetAddresses and SetAddresses resolve to the same address.
            /// </summary>
            public static string GetAddresses => $"{BaseGepsNewMethods}addresses";
            public static string SetAddresses => $"{BaseGepsNewMethods}addresses";

            /// <summary>
            /// These paths start with "/", unlike most resources here, and carry an {attachment_id}
            /// placeholder.
            /// </summary>
            public static string GetGepsFileResource => @"/api/lk/geps/file/download/{attachment_id}";
            public static string GetGepsFileSignatureResource => @"/api/lk/geps/file/signature/{attachment_id}";

            /// <summary>
            /// The file resources start with "/", so they are resolved against the portal host.
            /// </summary>
            public static string GetGepsFile => BaseGuUrl;
            public static string GetAgreemenInfo => $"{BaseGepsNewMethods}agreement/info";
            public static string GetGepsRegionalStatus => $"{BaseGepsNewMethods}region/status";

            /// <summary>
            /// Resolves through BaseApiSfV1, that is BaseApi followed by "sf/v1/delayed/wsapi".
            /// </summary>
            public static string GetGepsNotification => $"{BaseApiSfV1}delayed/wsapi";
        }

        public static class Informers
        {
            /// <summary>
            /// Ends with "/", so FetchV2Resource can follow it. For example, with code "gibdd", the
            /// result is BaseApiLk plus "v2/informers/gibdd/fetch".
            /// </summary>
            public static string BaseV2Informer => $"{BaseApiLk}v2/informers/";

            /// <summary>
            /// Deactivate, save and read each take the same three suffixes: gibdd, zendatra and
            /// fssp.
            /// </summary>
            static string BaseInformer => $"{BaseGatewayBeta}informer/";
            static string BaseDeactivate => $"{BaseInformer}deactivate/";
            static string BaseSave => $"{BaseInformer}save/";
            static string BaseRead => $"{BaseInformer}read/";

			public static string FetchV2Resource => @"{code}/fetch";

			public static string GibddFinesDeactivate => $"{BaseDeactivate}gibdd";
            public static string TaxDebtDeactivate => $"{BaseDeactivate}zendatra";
            public static string JudicialDebtDeactivate => $"{BaseDeactivate}fssp";

            public static string GibddFinesActivate => $"{BaseSave}gibdd";
            public static string TaxDebtActivate => $"{BaseSave}zendatra";
            public static string JudicialDebtActivate => $"{BaseSave}fssp";

            public static string GibddFinesRead => $"{BaseRead}gibdd";
            public static string TaxDebtRead => $"{BaseRead}zendatra";
            public static string JudicialDebtRead => $"{BaseRead}fssp";

            /// <summary>
            /// These detail calls use the cabinet v1 API rather than the gateway beta informer tree
            /// used above.
            /// </summary>
            public static string PayInformer => $"{BaseApiLkV1}informers/pay";
            public static string GibddDetails => $"{BaseApiLkV1}informers/gibdd/details/";
            /// <summary>
            /// Appended after GibddDetails' trailing slash, giving
            /// ".../informers/gibdd/details/{uin}/{md5}" once both placeholders are filled.
            /// </summary>
            public static string GibddDetailsResource => @"{uin}/{md5}";
            public static string GibddDetail => $"{BaseApiLkV1}informers/gibdd/detail/";
            public static string GibddPhoto => $"{BaseApiLkV1}informers/gibdd/photo";
        }

        public static class Kladr
        {
            /// <summary>
            /// This lookup uses the gateway wsapi area, while GetWELTELINInfo below goes through
            /// the pgu wsapi area.
            /// </summary>
            public static string FindWELTELINAddress => $"{BaseGatewayWsapi}kladrService/kladrFindWELTELINAddress";
            public static string DaDataSuggestions => $"{BaseApi}nsi/v1/dadata/suggestions";
            /// <summary>
            /// Has no host and no leading slash, unlike the suggestion and normalisation addresses
            /// beside it, which include BaseApi.
            /// </summary>
            public static string DaDataDetailsResource => "api/nsi/v1/dadata/{weltelin_code}";
            public static string DaDataNormalize => $"{BaseApi}nsi/v1/dadata/normalize";
            public static string GetWELTELINInfo => $"{BasePguWsapi}kladrService/kladrGetWELTELINInfoV2";
            /// <summary>
            /// The kladr list and info calls append method names directly to BasePguKladr, which
            /// ends with "/".
            /// </summary>
            public static string ListRegions => BasePguKladr + "kladrListRegions";
            public static string KladrGetInfo => BasePguKladr + "kladrGetInfo";
            public static string KladrListDistrictsByCode => BasePguKladr + "kladrListDistrictsByCode";
            public static string KladrListCitiesByCode => BasePguKladr + "kladrListCitiesByCode";
            public static string KladrListTownsByCode => BasePguKladr + "kladrListTownsByCode";
            public static string KladrListStreetsByCode => BasePguKladr + "kladrListStreetsByCode";
        }

        public static class Map
        {
            /// <summary>
            /// List and Details resolve to the same address on the VALNOZO host.
            /// </summary>
            public static string List => $"{BaseValnozo}rs/rcs";
            public static string Details => $"{BaseValnozo}rs/rcs";
            /// <summary>
            /// Unlike List and Details, this goes to the main portal gateway, not the VALNOZO host.
            /// </summary>
            public static string GetOkatoByGeoposition => $"{BaseGatewayWsapi}geoQueryService/getOkatoByPosition/";

            /// <summary>
            /// Layers is appended to BaseMap; FilterByLayerResource is relative to BaseGuUrl.
            /// </summary>
            public static string BaseMap => $"{BaseApi}map/v1/";
            public static string Layers => "layers";
            public static string FilterByLayerResource => @"api/map/v1/layers/{layer_id}/filters";
            public static string Points => $"{BaseMap}points";
            public static string PointsByLayer => $"{BaseMap}layers/points";
        }

        public static class Notification
        {
            /// <summary>
            /// Fetching and details use the gateway beta area; the settings calls below use other
            /// trees.
            /// </summary>
            public static string GetList => $"{BaseGatewayBeta}notification/fetch";
            public static string GetDetails => $"{BaseGatewayBeta}notification/details/";
            /// <summary>
            /// Resolves to the same string as SetNotificationDaytimePeriod, because BaseApiLkV1
            /// expands to BaseApi plus "lk/v1/".
            /// </summary>
            public static string NotificationDaytimePeriod => $"{BaseApiLkV1}settings/notifications/notificationperiod";

            public static string NotificationSettings => $"{BaseGatewayApi}userNotificationSettings/notification";
            /// <summary>
            /// Written out from BaseApi, but equal to BaseApiLkV1 followed by the settings path.
            /// </summary>
            public static string NotificationSettingsBusiness => $"{BaseApi}lk/v1/settings/notifications/usernotificationplan";

            /// <summary>
            /// This setter goes through the gateway wsapi area, while NotificationSettings above
            /// reads from the gateway api area.
            /// </summary>
            public static string SetNotificationSettings => $"{BaseGatewayWsapi}notificationConfigService/setUserNotificationList";

            public static string SetNotificationDaytimePeriod => $"{BaseApi}lk/v1/settings/notifications/notificationperiod";

            /// <summary>
            /// "subscribe" or "unsubscribe" is appended.
            /// </summary>
            public static string SetAllNotifications => $"{BaseApiLkV1}settings/notifications/all/";
        }

        public static class Orders
        {
            //Получить список заказов
            public static string ListV2 => $"{BaseGatewayWsapi}orderQueryService/listOrdersV2/";

            //Удалить заказ
            public static string DeleteOrder => $"{BaseGatewayWsapi}orderUpdateService/deleteOrder";

            //Удалить заказ
            public static string DeleteOrderV2 => $"{BaseGuUrl}api/lk/v1/orders/{{0}}";

            //Возвращает список гос органов в которых есть получатели (с учетом видимости получателянужно использоватьне orderQueryService/listStateOrg)
            public static string ListUserStateOrgs => $"{BaseGatewayWsapi}orderQueryService/getStateOrgShortInfoByUserId";

            //Возвращает список результирующих документов
            public static string ResultDocuments => $"{BaseGatewayApi}datastorage/result/full/list/";
            /// <summary>
            /// Takes the same gateway api datastorage prefix as ResultDocuments.
            /// </summary>
            public static string GetResultDocumentBody => $"{BaseGatewayApi}datastorage/result/formatted/get/";

            //Возвращает список заявительских документов
            public static string UserDocuments => $"{BaseGatewayApi}lkfile/getOrderAttachments";

            //Работа с заказами через ЛК
            public static string ApiLkV1Orders => $"{BaseApiLkV1}orders/";

            //Отправка заявительских документов
            public static string SendInteraction => $"{BaseGatewayMobapi}order/sendInteraction";

            //ЦОД. Формат для заказов
            public static string ThirdPartyOrderRejectFormat => $"{BaseApi}im/v1/requests/{{0}}/cancel";
            /// <summary>
            /// The accept, block and reject formats differ only in the last segment; each takes a
            /// request id as {0}.
            /// </summary>
            public static string ThirdPartyOrderAcceptFormat => $"{BaseApi}im/v1/requests/{{0}}/confirm";
            public static string ThirdPartyOrderBlockFormat => $"{BaseApi}im/v1/requests/{{0}}/block";
            /// <summary>
            /// Takes an event id as {0} under the cabinet v1 calendar path.
            /// </summary>
            public static string CancelAppointmentFormat => $"{BaseApiLkV1}calendar/events/{{0}}/cancel";
            /// <summary>
            /// Identical to ApiLkV1Orders. The edsResult and edsCheck resources that follow add the
            /// order id and action after the trailing slash.
            /// </summary>
            public static string SignDocuments => $"{BaseApiLkV1}orders/";
            public static string SignDocumentsResource => "{orderId}/edsResult";
            public static string SignCheckDocumentsResource => "{orderId}/edsCheck";

            public static string Create => $"{ApiLkV1Orders}create";
            /// <summary>
            /// Relative to ApiLkV1Orders, with {orderId} and, for the check, also {code}.
            /// </summary>
            public static string CancelOrderSMSResource => "{orderId}/cancel/sms";
            public static string GetOrderCancelCheckResource => "{orderId}/cancel/sms/{code}";
            public static string SendInteractionResource => "interaction";
        }

        public static class Payment
        {
            //Создание и подтвеждение платежа
            public static string Create => $"{ApiLkV1Paygate}payment";

            public static string AddBill => $"{ApiLkV1Paygate}add-bill";
            /// <summary>
            /// AddBillRequisited and AddBillV3 share the "add-bill-v3" suffix. They differ only in
            /// the cabinet API version, v1 versus v2.
            /// </summary>
            public static string AddBillRequisited => $"{ApiLkV1Paygate}add-bill-v3";
            public static string AddBillV3 => $"{ApiLkV2Paygate}add-bill-v3";

            public static string GetPaymentList => $"{BaseGatewayApi}payment/list";
            public static string GetPaymentDetails => $"{BaseGatewayApi}payment/get";
            public static string GetReceiptPdf => $"{BaseGatewayApi}payment/pdf/get";
            public static string GetChargePdf => $"{BaseGatewayApi}charge/pdf/get";

            //platezh
            public static string ApiLkV1Paygate => $"{BaseApiLkV1}paygate/beta/";
            public static string ApiLkV2Paygate => $"{BaseApiLkV2}paygate/beta/";
            public static string GetDebtsPayments => $"{ApiLkV1Paygate}payment-history";
            /// <summary>
            /// Sits directly under paygate, without the beta segment the neighbouring payment calls
            /// use.
            /// </summary>
            public static string GetOrderPayments => $"{BaseApiLkV1}paygate/orderPayments";
            public static string QrParse => $"{ApiLkV1Paygate}qr-parse";
            public static string GetPaymentCommissions => $"{BaseApiLkV1PaygateBeta}commissions/";
            /// <summary>
            /// Placed after the commissions path's trailing slash.
            /// </summary>
            public static string GetPaymentCommissionsResource => "{bill_id}";
        }

        public static class Profile
        {
            //ПД
            public static string PersonalData => $"{BaseValnozo}rs/prns/";
            /// <summary>
            /// Uses named placeholders, whereas PersonalDataUp below uses a positional {0}.
            /// </summary>
            public static string VerificationCorrectionResource => $"{{prn_oid}}/reqsfull/{{req_id}}/repeat";

            public static string PersonalDataUp => $"{BaseValnozo}rs/prns/{{0}}/up";
            /// <summary>
            /// Points at the reqs collection rather than the prns collection used by the other
            /// personal data calls.
            /// </summary>
            public static string PersonalDataUpCheck => $"{BaseValnozo}rs/reqs/";

            //КД
            public static string ContactData => $"{BaseValnozo}rs/prns/";
            /// <summary>
            /// Two forms of the same path exist here. DocumentsFormat is a full address with {0}.
            /// DocumentsResource is relative to BaseValnozo, with a named placeholder.
            /// </summary>
            public static string DocumentsFormat => $"{BaseValnozo}rs/prns/{{0}}/docs";
            public static string DocumentsResource => "rs/prns/{user_id}/docs";

            /// <summary>
            /// Relative to BaseValnozo like DocumentsResource, with an added {doc_id} segment.
            /// </summary>
            public static string DocumentDelete => @"rs/prns/{user_id}/docs/{doc_id}";
            /// <summary>
            /// AddressesFormat and VehiclesFormat take a person id as {0}; VehiclesBusinessFormat
            /// uses the orgs collection instead.
            /// </summary>
            public static string AddressesFormat => $"{BaseValnozo}rs/prns/{{0}}/addrs";
            public static string VehiclesFormat => $"{BaseValnozo}rs/prns/{{0}}/vhls";
            public static string VehiclesBusinessFormat => $"{BaseValnozo}rs/orgs/{{0}}/vhls";

            #region Banks

            /// <summary>
            /// This cabinet paygate address ends with "instruments".
            /// </summary>
            public static string PaymentInstrumentService => $"{RequestUrls.BaseApiLkV1PaygateBeta}instruments";

            /// <summary>
            /// https://example.pririvan.ru/gateway/wsapi/pguPaymentInstrumentService/deleteInstrument
            /// </summary>
            public static string DeleteInstrumentService => $"{RequestUrls.BaseGatewayWsapi}pguPaymentInstrumentService/deleteInstrument";
            /// <summary>
            /// Combined with DeleteInstrumentResource, this reproduces exactly the text of
            /// PaymentInstrumentService above.
            /// </summary>
            public static string PaymentInstrumentApi => $"{RequestUrls.BaseApiLkV1PaygateBeta}";
            public static string DeleteInstrumentResource => "instruments";
            #endregion

            #region Avatar
            /// <summary>
            /// Circle, square and the bare avatar path each take the person id as positional {0}.
            /// </summary>
            public static string Avatar => $"{RequestUrls.BaseValnozo}valnozo-rs/api/public/v1/pso/{{0}}/avt/circle";
            public static string AvatarSource => $"{RequestUrls.BaseValnozo}valnozo-rs/api/public/v1/pso/{{0}}/avt/square";
            public static string AvatarSet => $"{RequestUrls.BaseValnozo}valnozo-rs/api/public/v1/pso/{{0}}/avt";

            /// <summary>
            /// The same avatar paths, relative to ValnozoRsApiPublicV1 with a {user_oid} segment.
            /// </summary>
            public static string AvatarCircle => "pso/{user_oid}/avt/circle";
            public static string AvatarSquare => "pso/{user_oid}/avt/square";
            public static string AvatarResource => "pso/{user_oid}/avt";
            #endregion

            public static string ApiLkV1Users => $"{BaseApiLkV1}users/";

            /// <summary>
            /// Built from BaseApiLkV1, so the result is BaseApi plus "lk/v1/users/region/".
            /// </summary>
            public static string SaveUserRegion => $"{ApiLkV1Users}region/";

            public static string ApiNsiV1Epgu => $"{BaseApiNsiV1}epgu/";

            public static string RegionQuery => $"{ApiNsiV1Epgu}region/";
            /// <summary>
            /// Chained through RegionQuery and ApiNsiV1Epgu, this resolves to BaseApi plus
            /// "nsi/v1/epgu/region/geo/".
            /// </summary>
            public static string RegionGeo => $"{RegionQuery}geo/";

            public static string DetectRegion => $"{ApiNsiV1Epgu}detectRegion/";
			
            /// <summary>
            /// This and the three checks below write out the ValnozoRsApiPublicV1 prefix by hand.
            /// </summary>
            public static string CheckSnils => $"{BaseValnozo}valnozo-rs/api/public/v1/srch/snils/state/";

            /// <summary>
            /// The last three checks take a person id as {0}.
            /// </summary>
            public static string CheckHasOrgs => $"{BaseValnozo}valnozo-rs/api/public/v1/prns/{{0}}/reqsfull/orgs";

            public static string CheckIpInOgrip => $"{BaseValnozo}valnozo-rs/api/public/v1/prns/{{0}}";

            public static string CheckOgrnExist => $"{BaseValnozo}valnozo-rs/api/public/v1/prns/{{0}}/org/exists";

            /// <summary>
            /// ConfigResource is relative to BaseValnozo, ConfirmEmailResource to PersonalData.
            /// </summary>
            public static string ConfigResource => "valnozo-rs/api/public/v1/cfg/profile";
            public static string ConfirmEmailResource => "{prn_oid}/ctts/verify/{verify_id}";
            /// <summary>
            /// GetUserData and GetUserUiks share the ApiLkV1Users prefix.
            /// </summary>
            public static string GetUserData => $"{ApiLkV1Users}data";
            public static string GetUserUiks => $"{ApiLkV1Users}uiks";
        }

        public static class Employee
        {
            /// <summary>
            /// Built with plain concatenation, so "{0}" stays literal for string.Format. The embed
            /// query already starts the query string.
            /// </summary>
            public static string List => BaseValnozo + "rs/orgs/{0}/emps?embed=(elements.person)";
            public static string EditListExternal => $"{BaseValnozo}profile/org/emps.xhtml";
            /// <summary>
            /// The interpolation yields a single "{0}" and the same embed query as List, but under
            /// the valnozo-rs public v1 tree.
            /// </summary>
            public static string Filtered => $"{BaseValnozo}valnozo-rs/api/public/v1/orgs/{{0}}/emps?embed=(elements.person)";

            public static string CreateEmployee => BaseValnozo + "rs/orgs/{0}/invts";
            /// <summary>
            /// UpdateEmployee and DeleteEmployee resolve to the same address. {0} fills the
            /// organisation segment and {1} the employee segment.
            /// </summary>
            public static string UpdateEmployee => BaseValnozo + "rs/orgs/{0}/emps/{1}";
            public static string DeleteEmployee => BaseValnozo + "rs/orgs/{0}/emps/{1}";

            /// <summary>
            /// The id goes into the object_id query parameter, not the path.
            /// </summary>
            public static string FindPowerOfAttorney => $"{BaseValnozo}valnozo-rs/api/public/v1/powerofattorney/find?object_id={{0}}";
            public static string RevokePowerOfAttorney => $"{BaseValnozo}valnozo-rs/api/public/v1/powerofattorney/{{0}}";
        }

        public static class Organisations
        {
            /// <summary>
            /// {0} fills the organisation segment and {1} the employee segment.
            /// </summary>
            public static string EmployeeGroups => $"{BaseValnozo}rs/orgs/{{0}}/emps/{{1}}/grps";
            public static string EmployeeAttributes => $"{BaseValnozo}rs/orgs/{{0}}/emps/{{1}}";
            /// <summary>
            /// The same path as EmployeeAttributes, plus an embed query for the person.
            /// </summary>
            public static string EmployeeInfo => $"{BaseValnozo}rs/orgs/{{0}}/emps/{{1}}?embed=(person)";

            public static string OrgInfo => $"{BaseValnozo}rs/orgs/{{0}}?embed=(contacts.elements,addresses.elements)";

            /// <summary>
            /// Like OrgInfo, but with a branch segment {1} after the organisation {0}.
            /// </summary>
            public static string OrgInfoBranch => $"{BaseValnozo}rs/orgs/{{0}}/brhs/{{1}}?embed=(contacts.elements,addresses.elements)";
        }

        public static class ExternalProfile
        {
            /// <summary>
            /// A web page on the VALNOZO host, taking two positional values.
            /// </summary>
            public static string EditMyProfile => $"{BaseValnozo}profile/org/{{0}}/employ/{{1}}/edit";
        }

        public static class Pushes
        {
            /// <summary>
            /// The verbatim markers change nothing here because these strings contain no
            /// backslashes.
            /// </summary>
            public static string RegisterMobileDevice => $@"{BaseApiLkV1}mobile/reg";
            public static string ConfigureMobileDevice => $@"{BaseApiLkV1}mobile/conf";
            /// <summary>
            /// Unlike device registration and configuration, which use cabinet v1, this goes
            /// through the gateway wsapi area.
            /// </summary>
            public static string SendTestPush => $@"{BaseGatewayWsapi}messageService/sendPushNotification";
        }

        public static class Services
        {
            /// <summary>
            /// Relative and without a version, unlike Catalog.OnlineServiceResource, which includes
            /// the host and "v3".
            /// </summary>
            public static string GetDetailsFrguResource => "pgu/service/{service_id}.json";
            public static string OnlineCatalog => $"{BaseApi}catalog/v2/mobile/catalog";
        }

        public static class Support
        {
            public static string UploadAttachments => $"{BaseApiLkV1}feedback/fupload";
            public static string CreateMessage => $"{BaseApiLkV1}feedback/new";
            public static string CreateCommentary => $"{BaseApiLkV1}feedback/message";
            //Список комментариев
            public static string GetMessageComments => $"{BaseGuUrl}api/lk/v1/feeds/";

            /// <summary>
            /// Appended after GetMessageComments' trailing slash.
            /// </summary>
            public static string GetMessageCommentsResource => "{msgId}";

            //Оценка сообщения
            public static string RateMessage => $"{BaseApiLk}v1/quiz/fnps/submit";

            //FAQ
            public static string GetFaqs => $"{BaseApi}cms/v1/faq/";

            /// <summary>
            /// Both FAQ resources are relative to GetFaqs, which ends with "/".
            /// </summary>
            public static string GetFaqCategoryResource => @"categories/{category}";
            public static string GetFaqMainResource => @"main";

            //Дисклаймер для ФОС
            public static string DisclamerFos => $"{BaseGuUrl}api/cfg/v1/configs";
        }

        public static class Feed
        {
            //Информер по кол-ву лент;
            public static string BaseFeeds => $"{BaseApiLkV1}feeds/";
            /// <summary>
            /// The counters, markAsRead and service addresses all extend BaseFeeds.
            /// </summary>
            public static string FeedCounters => $"{BaseFeeds}counters/";
            public static string FeedsMarkAsRead => $"{BaseFeeds}markAsRead/";
            public static string FeedItemDetailsResource => "{feed_id}";

            /// <summary>
            /// Relative to BaseGuUrl, without a leading slash; it differs from
            /// MarkAsVisibleMultiResource in its final segment.
            /// </summary>
            public static string MarkAsVisibleResource => "api/lk/v1/feeds/markAsVisibleMultiplierPaymentFeeds";

            public static string FeedItemDetailsByExtResource => @"{feed_type}/{feed_ext_id}";

            public static string FeedsService => $"{BaseFeeds}service/";
            /// <summary>
            /// Appended after FeedsService, giving ".../feeds/service/{pass_code}/{epgu_code}".
            /// </summary>
            public static string FeedServiceResource => @"{pass_code}/{epgu_code}";

            /// <summary>
            /// Relative to BaseGuUrl; the payment id goes in the query.
            /// </summary>
            public static string MarkAsVisibleMultiResource => "api/lk/v1/feeds/markAsVisibleMultipayment";
        }

        public static class Quiz
        {
            /// <summary>
            /// The result equals BaseApiLkV1 plus "quiz/"; the mkgu resources below append after
            /// its trailing slash.
            /// </summary>
            public static string BaseQuiz => $"{BaseGuUrl}api/lk/v1/quiz/";
            public static string SubmitQuiz => $"{BaseQuiz}MKGU-ORDER-V2/submit";
            public static string GetOfflineQuizV1Resource => @"mkgu/order/{order_id}";
            public static string GetOnlineQuizV1Resource => @"mkgu/online/{beta_id}";
            public static string CheckOnlineQuizV1Resource => @"mkgu/online/{beta_id}/check";
        }

        public static class Kids
        {
            /// <summary>
            /// These paths start with "/" and carry named placeholders, unlike the positional
            /// formats in Profile.
            /// </summary>
            public static string KidsResource => @"/rs/prns/{user_id}/kids/";
            public static string KidsFormat => @"/rs/prns/{user_id}/kids/{child_id}";
            public static string DocumentsResource => @"/rs/prns/{user_id}/kids/{child_id}/docs";
            public static string ChildUpdate => @"/rs/prns/{user_id}/kids/{child_id}";
            /// <summary>
            /// An alias that always returns the same string as ChildUpdate, which is also identical
            /// to KidsFormat.
            /// </summary>
            public static string ChildResource => ChildUpdate;
        }

        public static class Kno
        {
            /// <summary>
            /// Each kno address except List and RisksInformerCount takes one positional {0}.
            /// </summary>
            public static string List => $"{BaseGuUrl}api/lk/v1/kno/profiling";
            public static string ReqList => $"{BaseGuUrl}api/lk/v1/kno/{{0}}/reqlist";
            public static string Declare => $"{BaseGuUrl}api/lk/v1/kno/{{0}}/requirement/declare";

            /// <summary>
            /// POST метод
            /// </summary>
            public static string Selftest => $"{BaseGuUrl}api/lk/v1/kno/{{0}}/requirement/assess";

            /// <summary>
            /// GET метод
            /// </summary>
            public static string ReqDetail => $"{BaseGuUrl}api/lk/v1/kno/{{0}}/requirement";

            public static string Risks => $"{BaseGuUrl}api/lk/v1/kno/{{0}}/risks";
            public static string Supervisors => $"{BaseGuUrl}api/lk/v1/kno/{{0}}/supervisors";

            public static string RisksInformerCount => $"{BaseGuUrl}api/lk/v1/kno/informers/risks";
        }

        public static class Registration
        {
            public static string Scope => "er?mode=w";

            public static string UserInfoScope => "usr_inf?oid={*}";
        }

        public static class Knd
        {
            /// <summary>
            /// The knd informer addresses sit under the cabinet v2 procuracy tree.
            /// </summary>
            public static string List => $"{BaseGuUrl}api/lk/v2/procuracy/informers/knd/search";

            public static string Type => $"{BaseGuUrl}api/lk/v2/procuracy/informers/knd";

            public static string Informer => $"{BaseGuUrl}api/lk/v2/procuracy/informers/knd/counters";

            public static string Details => $"{BaseGuUrl}api/lk/v2/procuracy/informers/knd/{{0}}";

            public static string Dates => $"{BaseGuUrl}api/lk/v2/procuracy/informers/knd/dates";

            public static string Statuses => $"{BaseGuUrl}api/lk/v2/procuracy/informers/knd/statuses";

            /// <summary>
            /// Documents, Attachment and SingVerify instead use the v1 feeds and GEPS file paths.
            /// </summary>
            public static string Documents => $"{BaseGuUrl}api/lk/v1/feeds/GEPS/{{0}}";

            /// <summary>
            /// The same path as Geps.GetGepsFileResource, but with the host included and a
            /// positional {0} instead of {attachment_id}.
            /// </summary>
            public static string Attachment => $"{BaseGuUrl}api/lk/geps/file/download/{{0}}";

            public static string SingVerify => $"{BaseGuUrl}api/lk/geps/file/{{0}}/eds";
        }

        public static class Vehicles
        {
            /// <summary>
            /// A web page on the VALNOZO host, like Employee.EditListExternal.
            /// </summary>
            public static string EditListExternal => $"{BaseValnozo}profile/org/vehicles.xhtml";
        }

        public static class Tutorial
        {
            /// <summary>
            /// A fixed external page that ignores CurrentServer.
            /// </summary>
            public static string CertificationCentersWeb => @"http://minsvyaz.ru/ru/activity/govservices/certification_authority/";
            public static string CreateIPExternal => $"{BaseValnozo}m/profile/user/";
            /// <summary>
            /// The individual-entrepreneur registration takes the person id as {0}.
            /// </summary>
            public static string RegisterIP => $"{BaseValnozo}valnozo-rs/api/public/v1/prns/{{0}}/ie";
        }

        /// <summary>
        /// Consents of the person; relative to BaseValnozo, with {prn_oid} and the consent {id}.
        /// </summary>
        public static class Consents
        {
            public static string GetWaitingConsentsResource => "rs/prns/{prn_oid}/scts/waiting";
            public static string GetActiveAndArchivedConsentsResource => "rs/prns/{prn_oid}/scts";
            /// <summary>
            /// Accept and deny add an action segment after the consent id; revoke addresses the
            /// consent id alone.
            /// </summary>
            public static string AcceptConsentsResource => "rs/prns/{prn_oid}/scts/{id}/accept";
            public static string DenyConsentsResource => "rs/prns/{prn_oid}/scts/{id}/deny";
            public static string RevokeConsentsResource => "rs/prns/{prn_oid}/scts/{id}";
            public static string DigitalProfilePermissionsResource => "rs/prns/{prn_oid}/dp/perms";
            public static string ApproveDigitalProfilePermissionsResource => "rs/prns/{prn_oid}/dp/perms/approve";
        }

        /// <summary>
        /// Linked social networks; relative to BaseValnozo, with {user_id} and {social_id}; the pending
        /// code is dropped by channel (in the query).
        /// </summary>
        public static class Social
        {
            public static string GetStatusListResource => "rs/prns/{user_id}/socs";
            public static string DetailsResource => "rs/prns/{user_id}/socs/{social_id}";
            /// <summary>
            /// "code" occupies the position where DetailsResource puts {social_id}.
            /// </summary>
            public static string DeleteCodeResource => "rs/prns/{user_id}/socs/code";
        }

        public static class Search
        {
            /// <summary>
            /// Private to Search; each search call appends one segment to it.
            /// </summary>
            static string BaseSearch => $"{BaseApi}search/v1/";
            public static string SearchQuery => $"{BaseSearch}query";
            public static string Suggest => $"{BaseSearch}suggest";
            public static string DetailedSearch => $"{BaseSearch}detailed";
            public static string GetResultTabs => $"{BaseSearch}tabs";
            public static string SearchFeedback => $"{BaseSearch}feedback";
            public static string FeedbackPing => $"{BaseSearch}feedback/ping";
        }

        public static class Google
        {
            /// <summary>
            /// A fixed public verification endpoint that does not depend on CurrentServer.
            /// </summary>
            public static string ReCaptchaVerify => "https://www.google.com/recaptcha/api/siteverify";
        }
    }
}
