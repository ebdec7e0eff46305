namespace SolnoLor.Entities.Validation
{
    /// <summary>
    /// One validation failure, tied to the property it belongs to.
    /// </summary>
    public interface IErrorInfo
    {
        /// <summary>
        /// Имя свойства
        /// </summary>
        string PropertyName { get; }

        /// <summary>
        /// Сообщение об ошибке
        /// </summary>
        string Message { get; }
    }
}
