namespace SolnoLor.Entities.Geps
{
    /// <summary>
    /// Статусы согласия заказчика на получение уведомлений через ГЕПС
    /// </summary>
    public enum AgreementStatus
    {
        /// <summary>
        /// Получение уведомлений разрешено
        /// </summary>
        SUBSCRIBED,

        /// <summary>
        /// Получение уведомлений запрещено
        /// </summary>
        UNSUBSCRIBED,

        /// <summary>
        /// Ответ о получении уведомлений не получен
        /// </summary>
        NOT_SUBSCRIBED,

        /// <summary>
        /// Заказчик отказался от получения уведомлений через ГЕПС
        /// </summary>
        DENY_SUBSCRIPTION,

        /// <summary>
        /// Заказчик решил отложить ответ
        /// </summary>
        REMIND_LATER,
        NeedAcceptToUpdate
    }
}
