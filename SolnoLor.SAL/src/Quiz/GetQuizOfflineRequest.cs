/*
 * Describes a GET of the offline quiz, read as a QuizResponse, under the shared quiz base address.
 */
using RestSharp.Portable;
using RestSharp.Portable.Deserializers;
using SolnoLor.Entities.Quiz;
using SolnoLor.Utilities;
using SolnoLor.SAL.Requests.Base;

namespace SolnoLor.SAL.Requests.Quiz
{
    public class GetQuizOfflineRequest : GetRequestBase<QuizResponse>
    {
        public override string Resource { get { return RequestUrls.Quiz.GetOfflineQuizV1Resource; } }

        public override string Url { get { return RequestUrls.Quiz.BaseQuiz; } }

        public GetQuizOfflineRequest()
        {
            // Status codes are ignored, and a JSON deserializer is registered for every content
            // type, so any labelled reply is parsed as JSON.
            Client.IgnoreResponseStatusCode = true;
            Client.AddHandler("*", new JsonDeserializer());
        }
    }
}
