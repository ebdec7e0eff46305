using System;

namespace SolnoLor.Common.ViewModels.Entities
{
    /// <summary>
    /// Типы баннеров со статусами верификации
    /// </summary>
    [Flags]
    public enum InformationBlockType
    {
        /// <summary>
        /// Powers of two, so several banners can be combined in one value; None is zero.
        /// </summary>
        None = 0,
        InputPassportSnils = 1,			// Необходимо ввести сведения о паспорте и СНИЛС
        VerificationInProgress = 2,		// Подтверждение личности в процессе проверки
        VerificationFailed = 4,			// Подтверждение личности не пройдено
        InputInn = 8,				// Необходимо ввести сведения о паспорте и инн
        ApproveYourAccount = 16, // Подтвердите, что учетную запись используете вы
        /// <summary>
        /// The next flag must be 64 to keep the bits distinct.
        /// </summary>
        InProgressProfile = 32,
    }
}
