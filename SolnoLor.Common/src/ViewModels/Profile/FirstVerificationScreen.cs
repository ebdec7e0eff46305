namespace SolnoLor.Common.ViewModels.Profile
{
    /// <summary>
    /// Отображаемый которым нужно перейти
    /// </summary>
    public enum FirstVerificationScreen
    {
        /// <summary>
        /// Undefined is zero, so an unset value means no first-run screen.
        /// </summary>
        Undefined, // Первый запуск не выполняется
        Passport, // Экран паспорта
        Snils, // Экран СНИЛС
        PersonalData // Экран персональных данных
    }
}
