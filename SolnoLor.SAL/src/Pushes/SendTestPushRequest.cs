/*
 * Posts the TestPushData given to the constructor as the request body to the test-push address,
 * and reads the reply back as TestPushData.
 */
using RestSharp.Portable;
using SolnoLor.Entities.Pushes;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Pushes
{
    public class SendTestPushRequest : PostRequestBase<TestPushData>
    {
        public override string Url { get { return RequestUrls.Pushes.SendTestPush; } }

        public SendTestPushRequest(TestPushData data)
        {
            Request.AddBody(data);
        }
    }
}
