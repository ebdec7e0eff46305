using System.Collections.Generic;
using System.Threading.Tasks;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.KNO;

namespace SolnoLor.ContentProviders.Face
{
    /// <summary>
    /// Business self-check contract. Every call except the risk-count informer and profiling is
    /// scoped to an agency code.
    /// </summary>
    public interface IKnoBusinessContentProvider
    {
        Task<BaseServiceResponse<KnoProfilingResponse>> GetProfiling();

        /// <summary>
        /// The member name is spelled this way, and callers must match it as it stands.
        /// </summary>
        Task<BaseServiceResponse<KnoRisksCountInformerResponse>> GetRisksInfromerCount();

        /// <summary>
        /// Получить перечень категорий требований
        /// </summary>
        /// <param name="agencyId">Код ведомства</param>
        /// <param name="type">Тип категориий требования</param>
        Task<BaseServiceResponse<KnoReqListResponse>> GetRequirements(long agencyId, KnoReqType type);

        /// <summary>
        /// Перечень рисков
        /// </summary>
        /// <param name="agencyId">Код ведомства</param>
        /// <param name="type">Тип категорий требования</param>
        /// <param name="supId">Id подконтрольного субъекта</param>
        Task<BaseServiceResponse<KnoRisksListResponse>> GetRisks(long agencyId, KnoRiskType type, long? supId, int? page = 1, int? pageSize = 20);

        /// <summary>
        /// Получить требование
        /// </summary>
        /// <param name="agencyId">Код ведомства</param>
        /// <param name="reqListId">Id категории требования</param>
        /// <param name="reqInListId">Id требования</param>
        /// <param name="answersType">Ответы требований: all(доступны все ответы), available(только для выбора), chosen(только выбранные)</param>
        /// <param name="withAnswers">Выгрузить ответ на требование</param>
        /// <param name="withViolations">Выгрузить нарушения на ПК</param>
        Task<BaseServiceResponse<KnoRequirementResponse>> GetRequirement(long agencyId, string reqListId,
            string reqInListId, RequirementAnswersType? answersType = null, bool? withAnswers = null,
            bool? withViolations = null);

        /// <summary>
        /// Self-test answers and declaration answers share one parameter type but go to separate
        /// calls, so choose by intent.
        /// </summary>
        Task<BaseServiceResponse> PostSelftestAnswers(long agencyId, SelftestAnswerParam param);

        Task<BaseServiceResponse> PostDeclareAnswers(long agencyId, SelftestAnswerParam param);

        /// <summary>
        /// Supervisors are listed per agency and not per subject.
        /// </summary>
        Task<BaseServiceResponse<List<KnoSupervisorItemResponse>>> GetSupervisors(long agencyId);
    }
}
