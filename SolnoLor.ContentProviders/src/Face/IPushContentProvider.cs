/*
 * Declares asynchronous push and notification calls: device registration, a test push, device
 * configuration, and reading or writing the notification period and settings, for both the regular
 * and business variants.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Pushes;

namespace SolnoLor.ContentProviders.Face
{
    public interface IPushContentProvider
    {
        Task<BaseServiceResponse<RegistrationDeviceResponse>> RegisterDevice(PushRegistrationDeviceData data);

        Task<BaseServiceResponse<TestPushData>> SendTestPush(TestPushData data);

        /// <summary>
        /// id selects the device, and both isActive and isActivePush must be supplied.
        /// </summary>
        Task<BaseServiceResponse<PushConfigurationDeviceResponse>> ConfigureDevice(long id, bool isActive,
            bool isActivePush);

        Task<BaseServiceResponse<GetNotificationPeriodResponse>> GetNotificationPeriod();

        Task<BaseServiceResponse<GetNotificationSettingsResponse>> GetNotificationSettings();

        Task<BaseServiceResponse<BaseResponse>> SetNotificationSettings(List<NotificationPlan> delta);

        /// <summary>
        /// Returns a bare BaseServiceResponse, while SetNotificationSettings and
        /// SetAllNotificationSettingsByGroup return a BaseResponse payload.
        /// </summary>
        Task<BaseServiceResponse> SetNotificationPeriod(int from, int to, int offset);

        Task<BaseServiceResponse<BaseResponse>> SetAllNotificationSettingsByGroup(bool enable, string transportCode);

        Task<BaseServiceResponse<GetNotificationSettingsBusinessResponse>> GetNotificationSettingsBusiness();
        
        Task<BaseServiceResponse> SetNotificationSettingsBusiness(NotificationSettingsBusiness data);
    }
}
