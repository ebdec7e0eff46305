/*
 * Wraps the events SAL requests. GetNotificationsList passes its two size limits as URL segments
 * named maxSize and sizeByOrg. GetNotificationDetails hands the type and id to the request's
 * constructor and executes it with no parameters. Both return the request's result unchanged.
 */
using RestSharp.Portable;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Events;
using SolnoLor.SAL.Requests.Events;
using System.Threading.Tasks;

namespace SolnoLor.ContentProviders.Services
{
    /// <summary>
    ///  Контент провайдер для работы с событиями
    /// </summary>
    public class EventsContentProvider : IEventsContentProvider
    {
        public async Task<BaseServiceResponse<NotificationListResponse>> GetNotificationsList(int maxSize = 100, int sizeByOrg = 50)
        {
            var request = new GetNotificationsListRequest();
            // The Name values must match the segment placeholders in the request's URL.
            var @params = new Parameter[] {
                new Parameter { Type = ParameterType.UrlSegment, Value = maxSize, Name = "maxSize" },
                new Parameter { Type = ParameterType.UrlSegment, Value = sizeByOrg, Name = "sizeByOrg" }
            };
            return await request.Execute(@params);
        }

        public async Task<BaseServiceResponse<NotificationDetailsResponse>> GetNotificationDetails(string type, int notifId)
        {
            var request = new GetNotificationDetails(type, notifId);
            return await request.Execute();
        }
    }
}
