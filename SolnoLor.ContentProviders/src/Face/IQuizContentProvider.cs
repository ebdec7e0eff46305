/*
 * Declares getting a quiz by id with an isHardcode flag, submitting QaItem answers under order,
 * quiz and service ids, and checking by betaId.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Quiz;

namespace SolnoLor.ContentProviders.Face
{
    public interface IQuizContentProvider
    {
        Task<BaseServiceResponse<QuizResponse>> GetQuiz(bool isHardcode, string id);

        Task<BaseServiceResponse> SubmitQuiz(string orderId, string quizCode,
            string serviceId,
            IList<QaItem> answers);

        Task<BaseServiceResponse> CheckQuiz(string betaId);
    }
}
