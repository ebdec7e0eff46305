namespace SolnoLor.Common.ViewModels.Geps
{
    /// <summary>
    /// Unknown is zero, so an unset type reads as undefined. The other members follow in order.
    /// </summary>
    public enum GepsMessageType
    {
        /// <summary>
        /// Не определен.
        /// </summary>
        Unknown,

        /// <summary>
        /// Входящие сообщения.
        /// </summary>
        Inbox,

        /// <summary>
        /// Исходящие сообщения.
        /// </summary>
        Outbox,

        /// <summary>
        /// Черновики.
        /// </summary>
        Draft,

        /// <summary>
        /// Удаленные сообщения.
        /// </summary>
        Deleted
    }
}
