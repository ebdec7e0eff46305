/*
 * Holds the app's persisted and in-memory settings in one static class. Values live in two stores:
 * AppSettings, from the cross-platform settings plugin, and SharedPrefs, resolved lazily from the
 * MvvmCross container. GetSharedVaue reads a key from SharedPrefs and, if the key is missing
 * there, takes the value from AppSettings and copies it across. Typed properties turn stored
 * strings into dates, JSON objects, time spans or an encrypted access token, and some setters
 * raise refresh flags read elsewhere. ClearAuthorizationData resets sign-in state,
 * CheckPincodeTime and ShouldRequestPincode track pincode timing, and GetAuthStringParams adds
 * signed auth parameters to a URL.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Messages;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Banners;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Informers;
using SolnoLor.Common.ViewModels.Social;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Data.Repository;
using SolnoLor.Entities;
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.Common;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Feed;
using SolnoLor.Entities.Map;
using SolnoLor.SAL.Security;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Cryptography;
using SolnoLor.Utilities.Helpers;
using SolnoLor.Utilities.TargetPlatform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;
using Plugin.Settings.Abstractions;

namespace SolnoLor.Common.Helpers
{
    public static class Settings
    {
        /// <summary>
        /// Cached instance. Read it only through SharedPrefs so the lazy resolve runs first.
        /// </summary>
        private static ISharedPrefs _sharedPrefs;
        /// <summary>
        /// Resolved on the first CreateEntToken call and reused after that.
        /// </summary>
        private static ITargetPlatform _targetPlatform;
        /// <summary>
        /// Set or cleared by CheckPincodeTime, consumed once by ShouldRequestPincode, and cleared
        /// by ResetRequestPincode and ClearAuthorizationData.
        /// </summary>
        private static bool _needEnterPincode;

        /// <summary>
        /// Признак того что юзер незарегистрирован
        /// </summary>
        public static bool IsNotConfirmedContact { get; set; }

        #region Persist Values

        /// <summary>
        /// These strings are the storage keys. Changing one leaves any value already stored under
        /// the old key unreachable.
        /// </summary>
        private const string LastCatalogUpdateDateKey = "LastCatalogUpdateDate_key";
        private static readonly string AppVersionKey = "AppVersion";

        private const string ValnozoOidKey = "ValnozoOid_key";
        private const string ServerTimeShiftKey = "ServerTimeShiftKey_key";
        private const string DeviceUidKey = "DeviceUid_key";

        private const string RegionKey = "CatalogRegion_key";
        /// <summary>
        /// JSON parsed by the RegionEntry getter when no user region is stored.
        /// </summary>
        private const string RegionDefault = "{ \"Id\"  : \"00000000000\", \"Title\" : \"Российская Федерация\" }";

        private const string RegistrationRequestIdKey = "RegistrationRequestId_key";
        private const string RegistrationTokenKey = "RegistrationToken_key";
        private const string RegistrationOnUsedPhoneAttemptCountKey = "RegistrationOnUsedPhoneAttemptCount_key";
        private const string UserPhoneNumberKey = "UserPhoneNumber_key";

        private const string UserPincodeKey = "UserPincode_key";
        private const string UseTouchIdAuthenticationKey = "UseTouchId_key";

        private const string ServerTypeKey = "GuServerType_key";
        /// <summary>
        /// ServerType stores the enum as its int through GetSharedVaue.
        /// </summary>
        const GuServer ServerTypeDefault = GuServer.Prod;

        private const string DeviceTokenKey = "DeviceToken_key";

        private const string IsFirstLaunchKey = "IsFirstLaunch_key";
        private const bool IsFirstLaunchDefault = true;

        private const string VerificationRequestIdsKey = "VerificationRequestIds_key";
        private const string VerificationFailedKey = "VerificationFailed_key";
        /// <summary>
        /// An empty JSON object, so VerificationRequestIds reads as an empty dictionary when
        /// nothing is stored.
        /// </summary>
        private const string VerificationRequestIdsDefault = "{}";

        private const string UserPushSubscriptionDictionaryKey = "UserPushSubscriptionDictionary_key";
        private const string UserPushSubscriptionDictionaryDefault = "{}";

        private const string GepsNearbyMessagesKey = "GepsNearbyMessages_key";

        private const string IsAppGeolocationEnabledKey = "LocationConsent";
        private const bool IsAppGeolocationEnabledDefault = true;

        private const string ZendatraOverdueCautionVisibilityKey = "ZendatraOverdueCautionVisibility";

        private const string EmailResendVerificationTimeKey = "EmailResendVerificationTime_key";

        private const string MobileCodeResendTimeKey = "MobileCodeResendTime_key";

        private const string IsNewUserKey = "NewUserKey_key";

        private const string VerificationPersonalDataKey = "VerificationPersonalData_key";

        /// <summary>
        /// Plain static fields, not persisted, so they reset on every process start.
        /// ClearAuthorizationData also sets MainScreenOpenCount back to 0.
        /// </summary>
        public static bool EnableTransitionConstraints = false;

        public static int MainScreenOpenCount = 0;

        private const string InformationBlocksEnabledMaskKey = "InformationBlocksEnabledMask_key";
        /// <summary>
        /// 0x1F is 31, with bits 0 to 4 set. ClearAuthorizationData writes this value back.
        /// </summary>
        private const int InformationBlocksEnabledMaskDefault = 0x1F;

        #endregion Persist Values

        #region Shared Keys

        /// <summary>
        /// Keys in this group are used with both stores. RefreshToken and AccessToken go through
        /// AppSettings directly, while Salt, PincodeAddition and AccessTokenEncrypted go through
        /// SharedPrefs.
        /// </summary>
        private const string LastSeenLocationKey = "LastSeenLocation_key";
        private const string PincodeSendKey = "PincodeSend_key";
        private const string PincodeMobileSendKey = "PincodeMobileSend_key";
        private const string RefreshTokenKey = "RefreshToken_key";
        private const string AccessTokenKey = "AccessToken_key";

        private const string AccessTokenEncryptedKey = "AccessTokenEncrypted_key";
        private const string SaltKey = "Salt_key";
        private const string PincodeAdditionKey = "PincodeAddition_key";
        private const string CipherSettingsKey = "CipherSettings_key";
        private const string AuthSharedKey = "AuthShared_key";
        private const string NeedToAuthClearKey = "NeedToClearAuth_key";

        private const bool UseTouchIdDefault = true;

        private const string TaxDebtPaymentWarningBannerVisibleKey = "TaxDebtPaymentWarningBannerVisible_key";

        private const string AvatarUrlKey = "AvatarUrlKey";
        private const string FirstNameKey = "FirstNameKey";

        private const string DeviceAvailableMemoryKey = "DeviceAvailableMemory_key";

        private const string CatalogDownloadIndexKey = "CatalogDownloadIndex_key";

        private const string UserRegionKey = "UserRegionKey_key";
        private const string UserDbRegionKey = "UserDbRegion_key";
        private const string IsDebtsGroupedKey = "IsDebtsGrouped_key";

        private const string LastPincodeEnterDateKey = "LastPincodeEnterDate_key";

        private const string BaseGuUrlKey = "BaseGuUrl_key";
        private const string BetaPortalUrlKey = "BetaPortalUrl_key";
        private const string LkPortalUrlKey = "LkPortalUrl_key";
        private const string BaseValnozoKey = "BaseValnozo_key";

        private const string NotificationPermissionDiscardedKey = "NotificationPermissionDiscardedKey_key";
        private const string LocationPermissionDiscardedKey = "LocationPermissionDiscardedKey_key";
        private const string NotificationsPermissionRequestedKey = "NotificationsPermissionRequested_key";
        private const string LocationServiceRequestedKey = "LocationServiceRequestedKey";

        private const string RemovedBannerIdsKey = "RemovedBannerIds_key";
        private const string PushEnableKey = "PushEnable_key";
        /// <summary>
        /// default for bool is false, so push reads as off until it is written.
        /// </summary>
        private const bool PushEnableDefault = default;

        private const string SearchSettingsOnlineOnlyKey = "SearchSettingsOnlineOnly_key";
        private const string SearchSettingsServiceTypeKey = "SearchSettingsServiceType_key";

        #endregion Shared Keys

        /// <summary>
        /// Backing field for TempAccessToken. It lives only in memory and nothing in this class
        /// clears it.
        /// </summary>
        private static string _accessTokenTemp;

        #region Filters

        /// <summary>
        /// Static fields, not persisted. ClearStaticData nulls EmailConfirmationId; the other two
        /// are not reset here.
        /// </summary>
        public static string EmailConfirmationId;
        public static DebtType? CurrentFilter;
        public static Tuple<Type, Dictionary<string, string>> BannerShowViewModelCache;

        #endregion Filters

        /// <summary>
        /// Evaluated on every access rather than cached, so it always returns the current
        /// GuCrossSettings instance.
        /// </summary>
        public static ISettings AppSettings => GuCrossSettings.Current;

        public static ISharedPrefs SharedPrefs
        {
            get
            {
                // Resolved once, on first use, and kept for all later calls.
                if (_sharedPrefs == null)
                {
                    _sharedPrefs = Mvx.Resolve<ISharedPrefs>();
                }
                return _sharedPrefs;
            }
        }

        public static FeedType? FeedFilter { get; set; }

        public static FeedType LastFeedFilter { get; set; }

        public static string TransitionSource { get; set; }

        public static bool? LastFeedUnreadFilter { get; set; }

        public static string Pincode { get; set; }

        public static bool IsEmail { get; set; }

        public static PersonalDataDecor TempVerificationPersonalData { get; set; }

        public static bool IsEditAllowed { get; set; } = true;

        public static DocumentDecor TempIdentityDocument { get; set; }

        public static DebtType? ChangeDebtsFilter { get; set; }

        public static bool NeedToUpdateBanners { get; set; }

        public static bool NeedResetInformersOrder { get; set; }

        public static bool ShowBanners { get; set; } = default;

        /// <summary>
        /// These Need flags start true so the first load after launch fetches data. ClearStaticData
        /// sets them all back to true.
        /// </summary>
        public static bool NeedUpdateRegionServices { get; set; } = true;

        public static bool NeedToDetectRegion { get; set; } = true;

        public static bool NeedUpdateDashboardFeed { get; set; } = true;

        public static bool NeedUpdateDashboardOrderPayments { get; set; } = true;

        private static bool needUpdateFaqs = true;

        public static bool NeedUpdateFaqs
        {
            get
            {
                return needUpdateFaqs;
            }

            // Every write, true or false, also sets NeedUpdateFaqsMain to true. Touching the FAQ
            // flag therefore always requests the main-screen FAQ refresh as well.
            set
            {
                needUpdateFaqs = value;
                NeedUpdateFaqsMain = true;
            }
        }

        public static bool NeedUpdateFaqsMain { get; set; } = true;

        /// <summary>
        /// In memory only. It starts empty in each process, and ClearAuthorizationData does not
        /// clear it.
        /// </summary>
        public static List<string> SessionPaidDebtUins { get; set; } = new List<string>();

        /// <summary>
        /// Флаг необходимости запустить экран создания пинкода
        /// </summary>
        public static bool AppBlocked { get; set; } = true;

        #region Common

        /// <summary>
        /// Reads a bool from SharedPrefs when the key exists there. Otherwise it takes the value
        /// from AppSettings, falling back to def, and writes it into SharedPrefs so the next read
        /// takes the first branch. For example, a key held only in AppSettings as true returns true
        /// on the first call, and that true is then copied into SharedPrefs.
        /// </summary>
        private static bool GetSharedVaue(string name, bool def)
        {
            if (SharedPrefs != null && SharedPrefs.ContainsKey<bool>(name, false))
            {
                return SharedPrefs.GetSharedVaue(name, def);
            }
            else
            {
                var value = AppSettings.GetValueOrDefault<bool>(name, def);
                SharedPrefs.SetSharedVaue(name, value);
                AppSettings.AddOrUpdateValue<bool>(name, def);
                return value;
            }
        }

        /// <summary>
        /// Int overload with the same read-then-copy rule. ServerType, UserOrganizationCount and
        /// the organization reset depend on it.
        /// </summary>
        private static int GetSharedVaue(string name, int def)
        {
            if (SharedPrefs != null && SharedPrefs.ContainsKey<int>(name, default(int)))
            {
                return SharedPrefs.GetSharedVaue(name, def);
            }
            else
            {
                var value = AppSettings.GetValueOrDefault<int>(name, def);
                SharedPrefs.SetSharedVaue(name, value);
                AppSettings.AddOrUpdateValue<int>(name, def);
                return value;
            }
        }

        /// <summary>
        /// String overload with the same rule. A null def makes a key that is missing from both
        /// stores read as null.
        /// </summary>
        private static string GetSharedVaue(string name, string def)
        {
            if (SharedPrefs != null && SharedPrefs.ContainsKey<string>(name, null))
            {
                return SharedPrefs.GetSharedVaue(name, def);
            }
            else
            {
                var value = AppSettings.GetValueOrDefault<string>(name, def);
                SharedPrefs.SetSharedVaue(name, value);
                AppSettings.AddOrUpdateValue<string>(name, def);
                return value;
            }
        }

        /// <summary>
        /// Dates are stored as JSON text. The non-generic DeserializeObject turns a Json.NET date
        /// string back into a boxed DateTime, which the cast unwraps. Setting null stores the text
        /// null, which reads back as null; it does not take the missing-key branch.
        /// </summary>
        public static DateTime? LastCatalogUpdateDate
        {
            get
            {
                var result = AppSettings.GetValueOrDefault(LastCatalogUpdateDateKey, null as string);
                if (result != null)
                {
                    return (DateTime?)JsonConvert.DeserializeObject(result);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                AppSettings.AddOrUpdateValue(LastCatalogUpdateDateKey, JsonConvert.SerializeObject(value));
            }
        }

        /// <summary>
        /// No default is passed, so a version that was never set reads as null.
        /// </summary>
        public static string AppVersion
        {
            get
            {
                return AppSettings.GetValueOrDefault<string>(AppVersionKey);
            }
            set
            {
                AppSettings.AddOrUpdateValue(AppVersionKey, value);
            }
        }

        /// <summary>
        /// Stored as JSON text like LastCatalogUpdateDate. CheckPincodeTime compares it with the
        /// current time to decide whether the pincode must be entered again.
        /// </summary>
        public static DateTime? LastPincodeEnterDate
        {
            get
            {
                var result = AppSettings.GetValueOrDefault(LastPincodeEnterDateKey, null as string);
                if (result != null)
                {
                    return (DateTime?)JsonConvert.DeserializeObject(result);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                AppSettings.AddOrUpdateValue(LastPincodeEnterDateKey, JsonConvert.SerializeObject(value));
            }
        }

        /// <summary>
        /// Same JSON date storage as LastCatalogUpdateDate. A missing key and a stored null both
        /// read as null.
        /// </summary>
        public static DateTime? PincodeSendTime
        {
            get
            {
                var result = AppSettings.GetValueOrDefault(PincodeSendKey, null as string);
                if (result != null)
                {
                    return (DateTime?)JsonConvert.DeserializeObject(result);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                AppSettings.AddOrUpdateValue(PincodeSendKey, JsonConvert.SerializeObject(value));
            }
        }

        /// <summary>
        /// Same JSON date storage, kept separately from PincodeSendTime for the mobile channel.
        /// </summary>
        public static DateTime? PincodeMobileSendTime
        {
            get
            {
                var result = AppSettings.GetValueOrDefault(PincodeMobileSendKey, null as string);
                if (result != null)
                {
                    return (DateTime?)JsonConvert.DeserializeObject(result);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                AppSettings.AddOrUpdateValue(PincodeMobileSendKey, JsonConvert.SerializeObject(value));
            }
        }

        /// <summary>
        /// Uses an inline key string that no constant in this class shares. It reads false until
        /// written.
        /// </summary>
        public static bool IsTimerStarted
        {
            get
            {
                return AppSettings.GetValueOrDefault<bool>("IsTimerStarted_key", false);
            }
            set
            {
                AppSettings.AddOrUpdateValue("IsTimerStarted_key", value);
            }
        }

        #endregion Common

        #region Tokens

        /// <summary>
        /// True only when the stored pincode has at least 4 characters. For example, 123 gives
        /// false and 1234 gives true. Each UserPincode read goes through GetSharedVaue.
        /// </summary>
        public static bool IsUserAuthorizedOnDevice
        {
            get
            {
                return !string.IsNullOrEmpty(UserPincode) && UserPincode.Length >=4;
            }
        }

        public static string RefreshToken
        {
            get
            {
                return AppSettings.GetValueOrDefault<string>(RefreshTokenKey);
            }
            set
            {
                AppSettings.AddOrUpdateValue(RefreshTokenKey, value);
            }
        }

        /// <summary>
        /// Base64 text. The AccessToken accessors decode it and pass it, together with Pincode, to
        /// RSACryptoHelper. It must be set before a token can be stored encrypted.
        /// </summary>
        public static string Salt
        {
            get
            {
                return GetSharedVaue(SaltKey, null as string);
            }
            set
            {
                SharedPrefs.SetSharedVaue(SaltKey, value);
            }
        }

        /// <summary>
        /// Reads true when never set.
        /// </summary>
        public static bool IsDebtsListGrouped
        {
            get
            {
                return AppSettings.GetValueOrDefault(IsDebtsGroupedKey, true);
            }
            set
            {
                AppSettings.AddOrUpdateValue(IsDebtsGroupedKey, value);
            }
        }

        /// <summary>
        /// Kept in SharedPrefs with the null default.
        /// </summary>
        public static string PincodeAddition
        {
            get
            {
                return GetSharedVaue(PincodeAdditionKey, null as string);
            }
            set
            {
                SharedPrefs.SetSharedVaue(PincodeAdditionKey, value);
            }
        }

        public static string CipherSettings
        {
            get
            {
                return AppSettings.GetValueOrDefault<string>(CipherSettingsKey);
            }
            set
            {
                AppSettings.AddOrUpdateValue(CipherSettingsKey, value);
            }
        }

        /// <summary>
        /// The AccessToken setter keeps this in step with AccessTokenEncrypted: it becomes true
        /// exactly when an encrypted token is stored.
        /// </summary>
        public static bool AuthShared
        {
            get
            {
                return GetSharedVaue(AuthSharedKey, false);
            }
            set
            {
                SharedPrefs.SetSharedVaue(AuthSharedKey, value);
            }
        }

        public static string AccessTokenEncrypted
        {
            get
            {
                return GetSharedVaue(AccessTokenEncryptedKey, null as string);
            }
            set
            {
                SharedPrefs.SetSharedVaue(AccessTokenEncryptedKey, value);
            }
        }

        /// <summary>
        /// Sources are tried in order. A plain token still present under AccessTokenKey wins.
        /// Otherwise the encrypted copy is decrypted with the in-memory Pincode and the stored
        /// Salt. If any of those three is missing, the result is null. Pincode is not persisted, so
        /// after a restart the encrypted token cannot be read until Pincode is set again.
        /// </summary>
        public static string AccessToken
        {
            get
            {
                if (AppSettings.Contains(AccessTokenKey))
                {
                    return AppSettings.GetValueOrDefault<string>(AccessTokenKey);
                }
                else if (AccessTokenEncrypted.HasValue() && Salt.HasValue() && Pincode.HasValue())
                {
                    return RSACryptoHelper.DecryptAes(Convert.FromBase64String(AccessTokenEncrypted), Pincode, Convert.FromBase64String(Salt));
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // This setter never writes AccessTokenKey. Without both Salt and Pincode, no
                // encrypted value is written and the previous AccessTokenEncrypted stays as it
                // was.
                if (Salt.HasValue() && Pincode.HasValue())
                {
                    AccessTokenEncrypted = Convert.ToBase64String(RSACryptoHelper.EncryptAes(value, Pincode, Convert.FromBase64String(Salt)));
                }
                // Runs whether or not encryption happened, so AuthShared always matches whatever
                // encrypted token is now stored.
                AuthShared = AccessTokenEncrypted.HasValue();
            }
        }

        /// <summary>
        /// Removes only the plain token. The AccessToken getter then falls through to the encrypted
        /// copy.
        /// </summary>
        public static void ClearOldAccessToken()
        {
            AppSettings.Remove(AccessTokenKey);
        }

        /// <summary>
        /// Reads only the plain stored token and never tries decryption.
        /// </summary>
        public static string GetOldAccessToken()
        {
            return AppSettings.GetValueOrDefault<string>(AccessTokenKey);
        }

        public static string TempAccessToken
        {
            get
            {
                return _accessTokenTemp;
            }
            set
            {
                _accessTokenTemp = value;
            }
        }

        /// <summary>
        /// A missing or unparsable value leaves timeShift at zero, so both branches return
        /// TimeSpan.Zero when parsing fails. The setter stores TimeSpan.ToString text, for example
        /// 01:30:00 for ninety minutes, which TryParse reads back.
        /// </summary>
        public static TimeSpan ServerTimeShift
        {
            get
            {
                TimeSpan timeShift = new TimeSpan();
                if (TimeSpan.TryParse(AppSettings.GetValueOrDefault<string>(ServerTimeShiftKey, string.Empty), out timeShift))
                {
                    return timeShift;
                }
                else
                {
                    return timeShift;
                }
            }
            set
            {
                AppSettings.AddOrUpdateValue<string>(ServerTimeShiftKey, value.ToString());
            }
        }

        /// <summary>
        /// Per-user key for VerificationRequestId and the u parameter of GetAuthStringParams.
        /// ClearAuthorizationData sets it to null.
        /// </summary>
        public static string ValnozoOid
        {
            get
            {
                return GetSharedVaue(ValnozoOidKey, null as string);
            }
            set
            {
                SharedPrefs.SetSharedVaue(ValnozoOidKey, value);
            }
        }

        /// <summary>
        /// Default is the empty string, unlike FirstName, whose default is null.
        /// </summary>
        public static string AvatarUrl
        {
            get
            {
                return GetSharedVaue(AvatarUrlKey, "");
            }
            set
            {
                SharedPrefs.SetSharedVaue(AvatarUrlKey, value);
            }
        }

        public static string FirstName
        {
            get
            {
                return GetSharedVaue(FirstNameKey, null as string);
            }
            set
            {
                SharedPrefs.SetSharedVaue(FirstNameKey, value);
            }
        }

        /// <summary>
        /// A stored user region wins when its JSON is not empty. Stored JSON text of null yields a
        /// blank RegionEntry rather than null. Otherwise the default region is parsed from
        /// RegionDefault, with Id mapped to Code and Title to Name. The getter therefore never
        /// returns null.
        /// </summary>
        public static RegionEntry RegionEntry
        {
            get
            {
                if (AppSettings.Contains(UserRegionKey))
                {
                    string userRegionEntry = AppSettings.GetValueOrDefault<string>(UserRegionKey, string.Empty);
                    if (userRegionEntry != string.Empty)
                    {
                        return JsonConvert.DeserializeObject<RegionEntry>(userRegionEntry) ?? new RegionEntry();
                    }
                }
                var defaultRegion = JsonConvert.DeserializeObject<Region>(RegionDefault);
                return new RegionEntry { Code = defaultRegion.Id, Name = defaultRegion.Title };
            }
            set
            {
                // The refresh runs only when the region code actually changes. Setting a region
                // with the same code leaves the flags and the catalog date untouched.
                if (RegionEntry?.Code != value?.Code)
                {
                    NeedUpdateRegionServices = true;
                    LastCatalogUpdateDate = null; // для принудительного обновления каталога
                    NeedToUpdateService = true;
                }
                // Null removes the key, so the next read falls back to the default region.
                if (value == null)
                {
                    AppSettings.Remove(UserRegionKey);
                }
                else
                {
                    AppSettings.AddOrUpdateValue(UserRegionKey, JsonConvert.SerializeObject(value));
                }
            }
        }

        public static bool IsRegionAutodetected
        {
            get
            {
                return AppSettings.GetValueOrDefault<bool>("IsRegionAutodetected_key", false);
            }

            set
            {
                AppSettings.AddOrUpdateValue("IsRegionAutodetected_key", value);
            }
        }

        public static string RegistrationRequestId
        {
            get
            {
                return AppSettings.GetValueOrDefault<string>(RegistrationRequestIdKey);
            }
            set
            {
                AppSettings.AddOrUpdateValue(RegistrationRequestIdKey, value);
            }
        }

        public static string RegistrationToken
        {
            get
            {
                return AppSettings.GetValueOrDefault<string>(RegistrationTokenKey);
            }
            set
            {
                AppSettings.AddOrUpdateValue(RegistrationTokenKey, value);
            }
        }

        /// <summary>
        /// Reads 0 until written; nothing in this class changes it.
        /// </summary>
        public static int RegistrationOnUsedPhoneAttemptCount
        {
            get
            {
                return AppSettings.GetValueOrDefault<int>(RegistrationOnUsedPhoneAttemptCountKey, 0);
            }
            set
            {
                AppSettings.AddOrUpdateValue(RegistrationOnUsedPhoneAttemptCountKey, value);
            }
        }

        public static string UserPhoneNumber
        {
            get
            {
                return AppSettings.GetValueOrDefault<string>(UserPhoneNumberKey);
            }
            set
            {
                AppSettings.AddOrUpdateValue(UserPhoneNumberKey, value);
            }
        }

        /// <summary>
        /// Stored in SharedPrefs. IsUserAuthorizedOnDevice and CheckPincodeTime both read it, and
        /// ClearAuthorizationData sets it to null.
        /// </summary>
        public static string UserPincode
        {
            get
            {
                return GetSharedVaue(UserPincodeKey, null as string);
            }
            set
            {
                SharedPrefs.SetSharedVaue(UserPincodeKey, value);
            }
        }

        public static string UserPincodeFingerPrint
        {
            get
            {
                return AppSettings.GetValueOrDefault<string>("UserPincode_Fingerprint");
            }
            set
            {
                AppSettings.AddOrUpdateValue("UserPincode_Fingerprint", value);
            }
        }

        public static bool UseTouchIdAuthentication
        {
            get
            {
                return GetSharedVaue(UseTouchIdAuthenticationKey, UseTouchIdDefault);
            }
            set
            {
                SharedPrefs.SetSharedVaue(UseTouchIdAuthenticationKey, value);
            }
        }

        public static bool IsNewUser
        {
            get
            {
                return AppSettings.GetValueOrDefault(IsNewUserKey, false);
            }
            set
            {
                AppSettings.AddOrUpdateValue(IsNewUserKey, value);
            }
        }

        /// <summary>
        /// Stored as an int. A stored number that matches no GuServer member is still cast through
        /// unchanged.
        /// </summary>
        public static GuServer ServerType
        {
            get
            {
                return (GuServer)GetSharedVaue(ServerTypeKey, (int)ServerTypeDefault);
            }
            set
            {
                SharedPrefs.SetSharedVaue(ServerTypeKey, (int)value);
            }
        }

        public static string PushToken
        {
            get
            {
                return AppSettings.GetValueOrDefault<string>(DeviceTokenKey);
            }
            set
            {
                AppSettings.AddOrUpdateValue(DeviceTokenKey, value);
            }
        }

        /// <summary>
        /// Reads true until something writes false.
        /// </summary>
        public static bool IsFirstLaunch
        {
            get
            {
                return GetSharedVaue(IsFirstLaunchKey, IsFirstLaunchDefault);
            }
            set
            {
                SharedPrefs.SetSharedVaue(IsFirstLaunchKey, value);
            }
        }

        /// <summary>
        /// Migration flags are read through GetSharedVaue and default to false.
        /// </summary>
        public static bool MigrationToSharedKeyChainCompleted
        {
            get
            {
                return GetSharedVaue("MigrationToSharedKeyChainCompleted_key", false);
            }
            set
            {
                SharedPrefs.SetSharedVaue("MigrationToSharedKeyChainCompleted_key", value);
            }
        }

        public static bool MigrationToSharedKeyChainCompleted_Business
        {
            get
            {
                return GetSharedVaue("MigrationToSharedKeyChainCompletedBusiness_key", false);
            }
            set
            {
                SharedPrefs.SetSharedVaue("MigrationToSharedKeyChainCompletedBusiness_key", value);
            }
        }

        public static bool NeedFeedUpdate
        {
            get { return AppSettings.GetValueOrDefault("NeedFeedUpdateKey", false); }
            // Every write, including false, also sets NeedUpdateDashboardFeed to true.
            set
            {
                NeedUpdateDashboardFeed = true;
                AppSettings.AddOrUpdateValue("NeedFeedUpdateKey", value);
            }
        }

        public static string CachedPersonalDataEtag
        {
            get
            {
                return AppSettings.GetValueOrDefault<string>("CachedPersonalDataEtag_key");
            }
            set
            {
                AppSettings.AddOrUpdateValue("CachedPersonalDataEtag_key", value);
            }
        }

        /// <summary>
        /// Maps ValnozoOid to a verification request id, stored as one JSON object. The default is
        /// an empty object, so the first read yields an empty dictionary.
        /// </summary>
        private static Dictionary<string, string> VerificationRequestIds
        {
            get
            {
                var json = AppSettings.GetValueOrDefault(VerificationRequestIdsKey, VerificationRequestIdsDefault);
                if (json != null)
                {
                    return JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
                }
                return null;
            }
            set
            {
                AppSettings.AddOrUpdateValue(VerificationRequestIdsKey, JsonConvert.SerializeObject(value));
            }
        }

        public static string VerificationRequestId
        {
            get
            {
                // Returns null when there is no ValnozoOid or no entry for it. The whole
                // dictionary is deserialized again on every access here.
                if (!ValnozoOid.HasValue() || !VerificationRequestIds.ContainsKey(ValnozoOid))
                {
                    return null;
                }
                else
                {
                    return VerificationRequestIds[ValnozoOid];
                }
            }
            set
            {
                if (ValnozoOid.HasValue())
                {
                    // Read-modify-write: the whole dictionary is loaded, one entry is replaced,
                    // and the result is serialized back. Without a ValnozoOid nothing is stored,
                    // but IsVerificationFailed is still reset below.
                    var verIdsTemp = VerificationRequestIds;
                    verIdsTemp[ValnozoOid] = value;
                    VerificationRequestIds = verIdsTemp;
                }
                IsVerificationFailed = false;
            }
        }

        /// <summary>
        /// True while a non-null id is recorded for the current user. Writing null to
        /// VerificationRequestId stores null under the user's key, which makes this false.
        /// </summary>
        public static bool VerifiсationInProgress
        {
            get
            {
                return VerificationRequestId != null;
            }
        }

        public static PersonalData VerificationPersonalData
        {
            get
            {
                var json = AppSettings.GetValueOrDefault(VerificationPersonalDataKey, string.Empty);

                // Null is stored as an empty string, and an empty string reads back as null, so
                // the two round-trip.
                return json.HasValue() ? JsonConvert.DeserializeObject<PersonalData>(json) : null;
            }
            set
            {
                AppSettings.AddOrUpdateValue(VerificationPersonalDataKey, value == null ? string.Empty : JsonConvert.SerializeObject(value));
            }
        }

        public static long[] GepsNearbyMessages
        {
            get
            {
                // A missing key reads as null. Setting null stores the text null, which also
                // deserializes to null.
                var json = AppSettings.GetValueOrDefault(GepsNearbyMessagesKey, null as string);
                if (json != null)
                {
                    return JsonConvert.DeserializeObject<long[]>(json);
                }
                return null;
            }

            set
            {
                AppSettings.AddOrUpdateValue(GepsNearbyMessagesKey, JsonConvert.SerializeObject(value));
            }
        }

        public static bool IsAppGeolocationEnabled
        {
            get
            {
                return AppSettings.GetValueOrDefault(IsAppGeolocationEnabledKey, IsAppGeolocationEnabledDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(IsAppGeolocationEnabledKey, value);
            }
        }

        public static bool ZendatraOverdueCautionVisibility
        {
            get { return AppSettings.GetValueOrDefault(ZendatraOverdueCautionVisibilityKey, false); }
            set { AppSettings.AddOrUpdateValue(ZendatraOverdueCautionVisibilityKey, value); }
        }

        public static DateTime? EmailResendVerificationTime
        {
            get
            {
                var result = AppSettings.GetValueOrDefault(EmailResendVerificationTimeKey, null as string);
                if (result != null)
                {
                    return (DateTime?)JsonConvert.DeserializeObject(result);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                AppSettings.AddOrUpdateValue(EmailResendVerificationTimeKey, JsonConvert.SerializeObject(value));
            }
        }

        public static DateTime? MobileCodeResendTime
        {
            get
            {
                var result = AppSettings.GetValueOrDefault(MobileCodeResendTimeKey, null as string);
                if (result != null)
                {
                    return (DateTime?)JsonConvert.DeserializeObject(result);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                AppSettings.AddOrUpdateValue(MobileCodeResendTimeKey, JsonConvert.SerializeObject(value));
            }
        }

        /// <summary>
        /// Still written by ClearAuthorizationData, which restores the default mask.
        /// </summary>
        [Obsolete]
        public static int InformationBlocksEnabledMask
        {
            get
            {
                return AppSettings.GetValueOrDefault(InformationBlocksEnabledMaskKey, InformationBlocksEnabledMaskDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(InformationBlocksEnabledMaskKey, value);
            }
        }

        public static bool TaxDebtPaymentWarningBannerVisible
        {
            get
            {
                // Reads true until hidden. ClearAuthorizationData sets it back to true.
                return AppSettings.GetValueOrDefault(TaxDebtPaymentWarningBannerVisibleKey, true);
            }
            set
            {
                AppSettings.AddOrUpdateValue(TaxDebtPaymentWarningBannerVisibleKey, value);
            }
        }

        public static bool JudicialDebtPersonalDataBannerVisible
        {
            get
            {
                return AppSettings.GetValueOrDefault("JudicialDebtPersonalDataBannerVisible_key", true);
            }
            set
            {
                AppSettings.AddOrUpdateValue("JudicialDebtPersonalDataBannerVisible_key", value);
            }
        }

        /// <summary>
        /// Organisation the business user works for; cleared with the authorization data.
        /// </summary>
        public static SolnoLor.Entities.Orgs.UserOrganization UserOrganization
        {
            get
            {
                var json = GetSharedVaue("UseOrganization_key", null as string);
                // Empty or missing JSON reads as null. The setter stores a null string for a null
                // organization.
                return string.IsNullOrEmpty(json) ? null : JsonConvert.DeserializeObject<SolnoLor.Entities.Orgs.UserOrganization>(json);
            }
            set
            {
                SharedPrefs.SetSharedVaue("UseOrganization_key", value == null ? null as string : JsonConvert.SerializeObject(value));
            }
        }

        public static int UserOrganizationCount
        {
            get
            {
                // Int read through GetSharedVaue with 0 as default. ClearAuthorizationData writes
                // 0 directly.
                return GetSharedVaue("UseOrganizationCount_key", 0);
            }
            set
            {
                SharedPrefs.SetSharedVaue("UseOrganizationCount_key", value);
            }
        }

        public static string UserFirstName
        {
            get
            {
                return AppSettings.GetValueOrDefault("UserFirstName_key", null as string);
            }
            set
            {
                AppSettings.AddOrUpdateValue("UserFirstName_key", value);
            }
        }

        public static string UserLastName
        {
            get
            {
                return AppSettings.GetValueOrDefault("UserLastName_key", null as string);
            }
            set
            {
                AppSettings.AddOrUpdateValue("UserLastName_key", value);
            }
        }

        /// <summary>
        /// Request of the last individual-entrepreneur registration, kept to repeat it.
        /// </summary>
        public static SolnoLor.SAL.Requests.Tutorial.Registration.RegistrationIpRequestBody LastRegisterIpRequestBody
        {
            get
            {
                var json = AppSettings.GetValueOrDefault("LastRegisterIpRequestBody_key", null as string);
                // Nothing sent yet reads as the empty body that callers store to clear it.
                return string.IsNullOrEmpty(json) ? new SolnoLor.SAL.Requests.Tutorial.Registration.RegistrationIpRequestBody(string.Empty, string.Empty) : JsonConvert.DeserializeObject<SolnoLor.SAL.Requests.Tutorial.Registration.RegistrationIpRequestBody>(json);
            }
            set
            {
                AppSettings.AddOrUpdateValue("LastRegisterIpRequestBody_key", value == null ? null as string : JsonConvert.SerializeObject(value));
            }
        }

        /// <summary>
        /// Set once the fingerprint dialog has been offered, so it is not offered again.
        /// </summary>
        public static bool AndroidUseFingerPrintDialog
        {
            get
            {
                return GetSharedVaue("AndroidUseFingerPrintDialog_key", false);
            }
            set
            {
                SharedPrefs.SetSharedVaue("AndroidUseFingerPrintDialog_key", value);
            }
        }

        public static long DeviceAvailableMemory
        {
            get
            {
                // The 0L literal selects the long overload, so the value is stored as a long.
                return AppSettings.GetValueOrDefault(DeviceAvailableMemoryKey, 0L);
            }
            set
            {
                AppSettings.AddOrUpdateValue(DeviceAvailableMemoryKey, value);
            }
        }

        public static Tuple<double, double> LastSeenLocation
        {
            get
            {
                var value = AppSettings.GetValueOrDefault(LastSeenLocationKey, null as string);
                if (value != null)
                {
                    // Stored in Json.NET's Tuple form with Item1 and Item2. A missing key reads as
                    // null.
                    return JsonConvert.DeserializeObject<Tuple<double, double>>(value);
                }
                return null;
            }
            set
            {
                AppSettings.AddOrUpdateValue(LastSeenLocationKey, JsonConvert.SerializeObject(value));
            }
        }

        public static string PushParameterToNavigate
        {
            get
            {
                return AppSettings.GetValueOrDefault<string>("PushParameterOnAppLaunch_key");
            }
            set
            {
                AppSettings.AddOrUpdateValue("PushParameterOnAppLaunch_key", value);
            }
        }

        public static bool NeedUpdateSupport
        {
            get
            {
                return AppSettings.GetValueOrDefault("NeedUpdateSupport_key", false);
            }
            set
            {
                AppSettings.AddOrUpdateValue("NeedUpdateSupport_key", value);
            }
        }

        public static bool IsFirstTimeCommunicationQulityService
        {
            get
            {
                // Reads true until written. ClearAuthorizationData sets it back to true.
                return AppSettings.GetValueOrDefault("communicationService_key", true);
            }
            set
            {
                AppSettings.AddOrUpdateValue("communicationService_key", value);
            }
        }

        public static bool IsVerificationFailed
        {
            get
            {
                return AppSettings.GetValueOrDefault(VerificationFailedKey, false);
            }
            set
            {
                AppSettings.AddOrUpdateValue(VerificationFailedKey, value);
            }
        }

        public static bool IsAppRated
        {
            get
            {
                return AppSettings.GetValueOrDefault("IsAppRated_key", false);
            }
            set
            {
                AppSettings.AddOrUpdateValue("IsAppRated_key", value);
            }
        }

        public static int LoginCount
        {
            get
            {
                return AppSettings.GetValueOrDefault("LoginCount_key", 0);
            }
            set
            {
                AppSettings.AddOrUpdateValue("LoginCount_key", value);
            }
        }

        #endregion Tokens

        /// <summary>
        /// Defaults to true, and ClearAuthorizationData sets it back to true.
        /// </summary>
        public static bool AndroidUseFingerPrint
        {
            get
            {
                return GetSharedVaue("AndroidUseFingerPrint_key", true);
            }
            set
            {
                SharedPrefs.SetSharedVaue("AndroidUseFingerPrint_key", value);
            }
        }

        public static int CatalogDownloadIndex
        {
            get
            {
                return AppSettings.GetValueOrDefault<int>(CatalogDownloadIndexKey, 0);
            }
            set
            {
                AppSettings.AddOrUpdateValue(CatalogDownloadIndexKey, value);
            }
        }

        public static string GetAuthStringParams(string url)
        {
            // The url is returned untouched unless the url, the session id and the access token
            // are all present.
            if (url.HasValue() && Session.Instance.SessionId.HasValue() && Session.Instance.AccessToken.HasValue())
            {
                var targetPlatform = Mvx.Resolve<ITargetPlatform>();
                // The timestamp is the current UTC time minus the session's server time
                // difference.
                var timeStamp = DateTime.Now.ToUniversalTime() - Session.Instance.ServerTimeDiff;
                string cryptedAccessParams = CreateAuthParamsString(DeviceAuthId, Session.Instance.SessionId, Session.Instance.AccessToken, ValnozoOid, timeStamp);

                // The separator depends on the url. A path /p becomes /p?token=..., /p?a=1 becomes
                // /p?a=1&token=..., and /p? becomes /p?token=... with no extra separator. If
                // CreateAuthParamsString fails it returns an empty string, so /p becomes just /p?.
                if (url.Contains("?"))
                {
                    if (!url.EndsWith("?"))
                    {
                        return $"{url}&{cryptedAccessParams}";
                    }
                    return $"{url}{cryptedAccessParams}";
                }
                return $"{url}?{cryptedAccessParams}";
            }

            return url;
        }

        /// <summary>
        /// An empty string means no custom URL has been set.
        /// </summary>
        public static string CustomBaseGuUrl
        {
            get
            {
                return AppSettings.GetValueOrDefault(BaseGuUrlKey, string.Empty);
            }
            set
            {
                AppSettings.AddOrUpdateValue(BaseGuUrlKey, value);
            }
        }

        public static string CustomBetaPortalUrl
        {
            get
            {
                return AppSettings.GetValueOrDefault(BetaPortalUrlKey, string.Empty);
            }
            set
            {
                AppSettings.AddOrUpdateValue(BetaPortalUrlKey, value);
            }
        }

        public static string CustomLkPortalUrl
        {
            get
            {
                return AppSettings.GetValueOrDefault(LkPortalUrlKey, string.Empty);
            }
            set
            {
                AppSettings.AddOrUpdateValue(LkPortalUrlKey, value);
            }
        }

        public static string CustomBaseValnozo
        {
            get
            {
                return AppSettings.GetValueOrDefault(BaseValnozoKey, string.Empty);
            }
            set
            {
                AppSettings.AddOrUpdateValue(BaseValnozoKey, value);
            }
        }

        public static bool NotificationPermissionDiscarded
        {
            get
            {
                return AppSettings.GetValueOrDefault(NotificationPermissionDiscardedKey, false);
            }

            set
            {
                AppSettings.AddOrUpdateValue(NotificationPermissionDiscardedKey, value);
            }
        }

        public static bool LocationPermissionDiscarded
        {
            get
            {
                return AppSettings.GetValueOrDefault(LocationPermissionDiscardedKey, false);
            }

            set
            {
                AppSettings.AddOrUpdateValue(LocationPermissionDiscardedKey, value);
            }
        }

        public static bool NotificationsPermissionRequested
        {
            get
            {
                return AppSettings.GetValueOrDefault(NotificationsPermissionRequestedKey, false);
            }
            set
            {
                AppSettings.AddOrUpdateValue(NotificationsPermissionRequestedKey, value);
            }
        }

        public static bool LocationServiceRequested
        {
            get
            {
                return AppSettings.GetValueOrDefault(LocationServiceRequestedKey, false);
            }
            set
            {
                AppSettings.AddOrUpdateValue(LocationServiceRequestedKey, value);
            }
        }

        public static string MobileDeviceId
        {
            get
            {
                return GetSharedVaue("MobileDeviceId_key", null as string);
            }
            set
            {
                SharedPrefs.SetSharedVaue("MobileDeviceId_key", value);
            }
        }

        public static string MobileDeviceIdBusiness
        {
            get
            {
                return GetSharedVaue("MobileDeviceIdBusiness_key", null as string);
            }
            set
            {
                SharedPrefs.SetSharedVaue("MobileDeviceIdBusiness_key", value);
            }
        }

        public static string UserDbRegion
        {
            get
            {
                return AppSettings.GetValueOrDefault(UserDbRegionKey, string.Empty);
            }
            set
            {
                AppSettings.AddOrUpdateValue(UserDbRegionKey, value);
            }
        }

        public static List<string> RemovedUnauthBannerIds
        {
            get
            {
                var json = AppSettings.GetValueOrDefault(RemovedBannerIdsKey, null as string);
                // A missing key reads as a new empty list. The list is deserialized fresh on each
                // read, so changes must be written back through the setter.
                return json == null ? new List<string>() : JsonConvert.DeserializeObject<List<string>>(json);
            }
            set
            {
                AppSettings.AddOrUpdateValue(RemovedBannerIdsKey, JsonConvert.SerializeObject(value));
            }
        }

        public static bool PushEnable
        {
            get
            {
                return AppSettings.GetValueOrDefault(PushEnableKey, PushEnableDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(PushEnableKey, value);
            }
        }

        public static bool IsFirebasePushEnabled
        {
            get
            {
                return AppSettings.GetValueOrDefault("IsFirebasePushEnabled_key", false);
            }
            set
            {
                AppSettings.AddOrUpdateValue("IsFirebasePushEnabled_key", value);
            }
        }

        public static bool IsFirebaseVALNOZOPushTokenSent
        {
            get
            {
                return AppSettings.GetValueOrDefault("IsFirebaseVALNOZOPushTokenSent_key", false);
            }
            set
            {
                AppSettings.AddOrUpdateValue("IsFirebaseVALNOZOPushTokenSent_key", value);
            }
        }

        public static string EntToken
        {
            get
            {
                var token = AppSettings.GetValueOrDefault("EntToken_key", null as string);
                // Created on first read and persisted immediately, so later reads return the same
                // token until it is overwritten.
                if (token == null)
                {
                    token = CreateEntToken();
                    EntToken = token;
                }
                return token;
            }
            set
            {
                AppSettings.AddOrUpdateValue("EntToken_key", value);
            }
        }

        public static string DeviceAuthId
        {
            get
            {
                // If the stored id is null, empty or whitespace, the platform DeviceUid is saved
                // first. The value is then read again through GetSharedVaue, so the result is
                // whatever the store now holds.
                if (string.IsNullOrWhiteSpace(GetSharedVaue("DeviceAuthId_key", null as string)))
                {
                    SharedPrefs.SetSharedVaue("DeviceAuthId_key", Mvx.Resolve<ITargetPlatform>().DeviceUid);
                }
                return GetSharedVaue("DeviceAuthId_key", null as string);
            }
            set
            {
                SharedPrefs.SetSharedVaue("DeviceAuthId_key", value);
            }
        }

        public static string[] ClosedTargetingBannersMnemonics
        {
            get
            {
                string json = AppSettings.GetValueOrDefault("ClosedTargetingBannersMnemonics_key", null as string);
                // A missing key reads as an empty array.
                return json == null ? new string[0] : JsonConvert.DeserializeObject<string[]>(json);
            }
            set
            {
                AppSettings.AddOrUpdateValue("ClosedTargetingBannersMnemonics_key", JsonConvert.SerializeObject(value));
            }
        }

        public static bool ValnozoPushTokenSent
        {
            get
            {
                return GetSharedVaue("ValnozoPushTokenSent_key", false);
            }
            set
            {
                SharedPrefs.SetSharedVaue("ValnozoPushTokenSent_key", value);
            }
        }

        public static bool ValnozoPushTokenSentBusiness
        {
            get
            {
                return GetSharedVaue("ValnozoPushTokenSentBusiness_key", false);
            }
            set
            {
                SharedPrefs.SetSharedVaue("ValnozoPushTokenSentBusiness_key", value);
            }
        }

        public static int LastPermissionCount
        {
            get { return AppSettings.GetValueOrDefault("LastPermissionCount_key", 0); }
            set { AppSettings.AddOrUpdateValue("LastPermissionCount_key", value); }
        }

        public static bool SearchSettingsOnlineOnly
        {
            get { return AppSettings.GetValueOrDefault(SearchSettingsOnlineOnlyKey, true); }
            set { AppSettings.AddOrUpdateValue(SearchSettingsOnlineOnlyKey, value); }
        }

        public static string SearchSettingsServiceType
        {
            get { return AppSettings.GetValueOrDefault(SearchSettingsServiceTypeKey, "ALL"); }
            set { AppSettings.AddOrUpdateValue(SearchSettingsServiceTypeKey, value); }
        }

        public static string DeeplinkUrl { get; set; }

        public static string DeeplinkTempUrl { get; internal set; }

        public static bool NeedToUpdateService { get; set; }

        /// <summary>
        /// Signs the user out locally. It reconfigures each stored push device id through the push
        /// provider, unregisters push, drops profile and avatar subscriptions, resets the session,
        /// and clears tokens, pincode, device ids, organization and caches, then calls
        /// ClearStaticData. Because the method is async void, callers cannot await it, and every
        /// step after the first await runs only when that push call completes.
        /// </summary>
        public static async void ClearAuthorizationData()
        {
            if (!string.IsNullOrEmpty(MobileDeviceId))
            {
                // Convert.ToInt64 requires the stored id to be numeric text.
                await Mvx.Resolve<IPushContentProvider>().ConfigureDevice(Convert.ToInt64(MobileDeviceId), false, false);
            }
            if (!string.IsNullOrEmpty(MobileDeviceIdBusiness))
            {
                await Mvx.Resolve<IPushContentProvider>().ConfigureDevice(Convert.ToInt64(MobileDeviceIdBusiness), false, false);
            }

            Mvx.Resolve<IPushDataService>().Unregister();

            InformationBlocksEnabledMask = InformationBlocksEnabledMaskDefault;

            var messenger = Mvx.Resolve<IMvxMessenger>();
            // Tokens collected by SubscribeForProfileLoaded are released here. The list is then
            // replaced with an empty one so later subscriptions start fresh.
            foreach (MvxSubscriptionToken token in _profileLoadedSubscription)
            {
                messenger.Unsubscribe<ProfileLoaded>(token);
            }
            if (AvatarUpdateMessageToken != null)
            {
                messenger.Unsubscribe<AvatarUpdateMessage>(AvatarUpdateMessageToken);
            }
            _profileLoadedSubscription = new List<MvxSubscriptionToken>();

            Mvx.Resolve<BadgeContainer>().Flush();

            // Session fields are cleared in memory before the persisted values below.
            Session.Instance.AccessToken = null;
            Session.Instance.SessionId = null;
            Session.Instance.JSessionId = null;
            Session.Instance.UserId = null;
            Session.Instance.IsRevoke = false;
            Session.Instance.NeedClearSession = false;

            ValnozoPushTokenSent = false;
            ValnozoPushTokenSentBusiness = false;
            PushEnable = false;
            IsFirebasePushEnabled = false;

            AndroidUseFingerPrint = true;
            LastCatalogUpdateDate = null; // для принудительного обновления каталога
            VerificationPersonalData = null;
            MainScreenOpenCount = 0;
            RefreshToken = null;
            AccessTokenEncrypted = null;
            UserPincode = null;
            UserPincodeFingerPrint = null;
            LastPincodeEnterDate = null;

            // Writes the device id keys directly rather than through the MobileDeviceId setters.
            SharedPrefs.SetSharedVaue("MobileDeviceId_key", null as string);
            SharedPrefs.SetSharedVaue("MobileDeviceIdBusiness_key", null as string);

            ValnozoOid = null;
            PushParameterToNavigate = null;
            TaxDebtPaymentWarningBannerVisible = true;
            IsFirstTimeCommunicationQulityService = true;
            IsVerificationFailed = false;
            // Clears any pending pincode request so ShouldRequestPincode returns false after
            // sign-out.
            ResetRequestPincode();
            LocationPermissionDiscarded = false;
            ClosedTargetingBannersMnemonics = new string[0];

            SharedPrefs.SetSharedVaue("UseOrganization_key", null as string);
            SharedPrefs.SetSharedVaue("UseOrganizationCount_key", 0);
            
            // Errors inside ClearCache are traced and swallowed, so the steps after it still run.
            ClearCache();

            AvatarUrl = null;
            FirstName = null;

            SharedPrefs.SetSharedVaue(NeedToAuthClearKey, true);

            SharedPrefs.SetSharedVaue("UseOrganization_key", null as string);
            SharedPrefs.SetSharedVaue("UseOrganizationCount_key", 0);

            UserDbRegion = string.Empty;

            Mvx.Resolve<InformersContainer>()?.ClearInformersState();

            // Runs last, after every persisted value has been reset.
            ClearStaticData();
        }

        /// <summary>
        /// Resets in-memory containers and raises the refresh flags so each screen reloads its
        /// data; it touches no tokens. Setting NeedFeedUpdate and NeedUpdateFaqs also raises their
        /// linked flags through their setters.
        /// </summary>
        public static void ClearStaticData()
        {
            Mvx.Resolve<ICommonObjectsService>().Clear();

            Mvx.Resolve<BannersContainer>().ResetBannersState();
            Mvx.Resolve<SocialContainer>().Clear();
            Mvx.Resolve<CatalogServicesContainer>().ClearCatalogs();

            NeedFeedUpdate = true;
            NeedToDetectRegion = true;
            NeedToUpdateBanners = true;
            NeedUpdateDashboardFeed = true;
            NeedUpdateDashboardOrderPayments = true;
            NeedUpdateRegionServices = true;
            NeedUpdateSupport = true;
            NeedUpdateFaqs = true;
            TempVerificationPersonalData = null;
            EmailConfirmationId = null;
            NeedResetInformersOrder = true;
        }

        /// <summary>
        /// Builds a JSON object from a fresh random GUID, the DeviceAuthId and platform details,
        /// then returns its UTF-8 bytes as Base64. The GUID makes every call return a different
        /// token. Reading DeviceAuthId may store a device id as a side effect.
        /// </summary>
        public static string CreateEntToken()
        {
            var dict = new JObject();
            _targetPlatform = _targetPlatform ?? Mvx.Resolve<ITargetPlatform>();

            dict.Add("rnd_id", Guid.NewGuid().ToString());
            dict.Add("persistent", JToken.FromObject(new { id = DeviceAuthId }));
            dict.Add("app_name", "gosuslugi_mob");
            dict.Add("phone_model", _targetPlatform.DeviceModel);
            dict.Add("os_type", _targetPlatform.OsName);
            dict.Add("os_version", _targetPlatform.OsVersion);

            // JObject.ToString produces indented JSON, and that exact text is what gets encoded.
            string src = dict.ToString();
            var bytes = Encoding.UTF8.GetBytes(src);
            return Convert.ToBase64String(bytes);
        }

        public static void SetSearchSettingsToDefault()
        {
            SearchSettingsOnlineOnly = true;
            SearchSettingsServiceType = "ALL";
        }

        public static void CheckPincodeTime()
        {
            // Needs both a pincode and a recorded entry date. More than 20 minutes since that date
            // sets the flag; anything else clears it. An entry at 10:00 checked at 10:21 gives 21
            // minutes, so the flag is set. Checked at 10:20 it is exactly 20, which is not more,
            // so the flag is cleared.
            if (UserPincode.HasValue() && LastPincodeEnterDate.HasValue &&
                (DateTime.Now - LastPincodeEnterDate.Value).TotalMinutes > 20)
            {
                _needEnterPincode = true;
            }
            else
            {
                _needEnterPincode = false;
            }
        }

        public static bool ShouldRequestPincode()
        {
            // Test-and-clear under the lock. It returns true once for each CheckPincodeTime that
            // set the flag, and any caller after that gets false.
            lock (_needPincodeLock)
            {
                if (_needEnterPincode)
                {
                    ResetRequestPincode();
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public static void ResetRequestPincode()
        {
            _needEnterPincode = false;
        }

        /// <summary>
        /// Filled by SubscribeForProfileLoaded and emptied by ClearAuthorizationData.
        /// </summary>
        private static List<MvxSubscriptionToken> _profileLoadedSubscription = new List<MvxSubscriptionToken>();

        public static void SubscribeForProfileLoaded(Action<ProfileLoaded> action)
        {
            var token = Mvx.Resolve<IMvxMessenger>().SubscribeOnMainThread<ProfileLoaded>(action);
            // A token that is already in the list is not added a second time.
            if (!_profileLoadedSubscription.Contains(token))
            {
                _profileLoadedSubscription.Add(token);
            }
        }

        /// <summary>
        /// ClearAuthorizationData unsubscribes this token when it is not null but leaves the
        /// property set.
        /// </summary>
        public static MvxSubscriptionToken AvatarUpdateMessageToken { get; set; }

        /// <summary>
        /// Guards only the test-and-clear in ShouldRequestPincode.
        /// </summary>
        private static object _needPincodeLock = new object();

        private static void ClearCache()
        {
            // Deletes all cached request records and all search history. Any failure is traced and
            // ignored so sign-out can continue.
            try
            {
                var cacheResponses = Mvx.Resolve<IBaseEntityRepository<CacheRequestRecord>>();
                var searchHistories = Mvx.Resolve<IBaseEntityRepository<SearchHistoryService>>();

                cacheResponses.DeleteAllEntities();
                searchHistories.DeleteAllEntities();
            }
            catch (Exception)
            {
                Mvx.Trace("Error while trying to clear cache");
            }
        }

        /// <summary>
        /// Builds the token, u and deviceId query parameters. The session id and timestamp text are
        /// passed to RSACryptoHelper.EncryptAes2 with the CryptoHelper.MD5Hash results of the
        /// access token and the device id, and the result is URL-escaped. Any exception yields an
        /// empty string.
        /// </summary>
        private static string CreateAuthParamsString(string deviceId, string sessionId, string access, string userId, DateTime time)
        {
            try
            {
                byte[] secretKey = CryptoHelper.MD5Hash(deviceId);
                byte[] md5 = CryptoHelper.MD5Hash(access);

                // The time has no offset or fraction, and the T in the pattern is copied
                // literally, giving sessionId|yyyy-MM-ddTHH:mm:ss.
                string src = $"{sessionId}|{time.ToString("yyyy-MM-ddTHH:mm:ss")}";

                string token = Uri.EscapeDataString(RSACryptoHelper.EncryptAes2(md5, secretKey, src));
                string eDeviceId = Uri.EscapeDataString(deviceId);
                return $"token={token}&u={userId}&deviceId={eDeviceId}";
            }
            catch (Exception ex)
            {
                Mvx.Trace("Error while trying create auth params", ex);
            }
            return string.Empty;
        }
    }
}
