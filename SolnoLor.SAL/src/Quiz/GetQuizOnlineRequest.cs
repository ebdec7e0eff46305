/*
 * Describes a GET of the online quiz as a QuizResponse, without the offline request's status-code
 * and deserializer overrides.
 */
namespace SolnoLor.SAL.Requests.Quiz
{
    using Entities.Quiz;
    using Utilities;
    using Base;

    public class GetQuizOnlineRequest : GetRequestBase<QuizResponse>
    {
        public override string Resource { get { return RequestUrls.Quiz.GetOnlineQuizV1Resource; } }

        public override string Url { get { return RequestUrls.Quiz.BaseQuiz; } }
    }
}
