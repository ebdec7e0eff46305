namespace SolnoLor.Common.ViewModels.Entities
{
    /// <summary>
    /// Статусы верификации
    /// </summary>
    public enum PersonalDataVerificationStatus
    {
        /// <summary>
        /// Values are explicit; NotStarted is zero and the default.
        /// </summary>
        NotStarted = 0,		// Не начата для пользователя
        InProgress = 1,		// В процессе проверки
        Failed = 2,		// Верификация не пройдена
        Success = 3,		// Успешно подтверждены
    }
}
