/*
 * Notification details response that adds no members beyond BaseResponse.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Events
{
    public class NotificationDetailsResponse : BaseResponse
    {
    }
}
