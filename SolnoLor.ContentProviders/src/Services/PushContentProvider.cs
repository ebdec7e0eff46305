/*
 * Forwards push-notification and notification-setting operations to remote request objects. Each
 * method wraps its arguments into a request as constructor data, query parameters or a JSON body,
 * awaits Execute and returns the response as is. The class derives from no base class and keeps no
 * state, so calls are independent of each other and of their order.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp.Portable;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Pushes;
using SolnoLor.SAL.Requests.Pushes;

namespace SolnoLor.ContentProviders.Services
{
    public class PushContentProvider : IPushContentProvider
    {
        public async Task<BaseServiceResponse<RegistrationDeviceResponse>> RegisterDevice(PushRegistrationDeviceData data)
        {
            var request = new RegisterDeviceRequest(data);
            var response = await request.Execute();
            return response;
        }

        public async Task<BaseServiceResponse<PushConfigurationDeviceResponse>> ConfigureDevice(long id, bool isActive, bool isActivePush)
        {
            // One device's flags are wrapped in a one-element MobileDeviceConfig list, so each
            // call configures only the device with the given id.
            var parameters = new PushConfigurationDeviceData
            {
                MobileDeviceConfig = new List<MobileDeviceConfig> { new MobileDeviceConfig { Id = id, Active = isActive, ActivePush = isActivePush } }
            };

            var request = new ConfigureDeviceRequest(parameters);
            var response = await request.Execute();
            return response;
        }
        /// <summary>
        /// The reply is typed as TestPushData, the same type that is sent.
        /// </summary>
        public async Task<BaseServiceResponse<TestPushData>> SendTestPush(TestPushData data)
        {
            var request = new SendTestPushRequest(data);
            var response = await request.Execute();
            return response;
        }
        public async Task<BaseServiceResponse<GetNotificationPeriodResponse>> GetNotificationPeriod()
        {
            var request = new GetNotificationPeriodRequest();
            var response = await request.Execute();
            return response;
        }
        public async Task<BaseServiceResponse<GetNotificationSettingsResponse>> GetNotificationSettings()
        {
            var request = new GetNotificationSettingsRequest();
            var response = await request.Execute();
            return response;
        }
        public async Task<BaseServiceResponse> SetNotificationPeriod(int from, int to, int offset)
        {
            var request = new SetNotificationPeriodRequest();
            // The three integers are passed as raw int values rather than formatted strings. No
            // range or order check is made here on from, to or offset; they go out exactly as
            // given.
            Parameter[] parameters = {
                new Parameter() {Name = "from", Value = from, Type = ParameterType.QueryString },
                new Parameter() {Name = "to", Value = to, Type = ParameterType.QueryString },
                new Parameter() {Name = "offset", Value = offset, Type = ParameterType.QueryString },
            };
            var response = await request.Execute(parameters);
            return response;
        }

        /// <summary>
        /// Turns every notification of one transport (for example a social network) on or off.
        /// </summary>
        public async Task<BaseServiceResponse<BaseResponse>> SetAllNotificationSettingsByGroup(bool enable, string transportCode)
        {
            // The enable flag goes into the request constructor, while the transport code is a
            // query parameter. This lets the same request class serve any transport code.
            var request = new SetAllNotificationsRequest(enable);
            var transportParameter = new Parameter { Name = "transport", Value = transportCode, Type = ParameterType.QueryString };
            return await request.Execute(transportParameter);
        }
        public async Task<BaseServiceResponse<BaseResponse>> SetNotificationSettings(List<NotificationPlan> delta)
        {
            // The plans are wrapped in an anonymous object, so the body is an object holding a
            // single delta array rather than a bare array. A null list throws at ToArray before
            // the request is even created.
            var parameter = new JsonParameter { Value = new { delta = delta.ToArray() } };
            var request = new SetNotificationSettingsRequest();
            var response = await request.Execute(parameter);
            return response;
        }

        public async Task<BaseServiceResponse<GetNotificationSettingsBusinessResponse>> GetNotificationSettingsBusiness()
        {
            var request = new GetNotificationSettingsBusinessRequest();
            var response = await request.Execute();
            return response;
        }

        public async Task<BaseServiceResponse> SetNotificationSettingsBusiness(NotificationSettingsBusiness data)
        {
            // The settings object is passed whole as the JSON value, with no JObject conversion
            // and no explicit parameter type.
            var parameter = new JsonParameter { Value = data };
            var request = new SetNotificationSettingsBusinessRequest();
            var response = await request.Execute(parameter);
            return response;
        }
    }
}
