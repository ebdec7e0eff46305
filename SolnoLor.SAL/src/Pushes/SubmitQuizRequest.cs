/*
 * Describes an untyped POST to the submit resource under the same quiz base address the quiz GET
 * requests use.
 */
using SolnoLor.Entities.Base;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Pushes
{
    public class SubmitQuizRequest : PostRequestBase
    {
        public override string Url { get { return RequestUrls.Quiz.BaseQuiz; } }

        public override string Resource { get { return RequestUrls.Quiz.SubmitQuiz; } }
    }
}
