/*
 * Describes an untyped GET of the online-quiz check resource under the shared quiz base address.
 */
namespace SolnoLor.SAL.Requests.Quiz
{
    using Utilities;
    using Base;

    public class CheckQuizOnlineRequest : GetRequestBase
    {
        public override string Resource { get { return RequestUrls.Quiz.CheckOnlineQuizV1Resource; } }

        public override string Url { get { return RequestUrls.Quiz.BaseQuiz; } }
    }
}
