using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Security
{
    public class AuthorizationVALNOZOResendPinCodeResult : BaseResponse
    {
    }
}
