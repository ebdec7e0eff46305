namespace SolnoLor.Entities.Validation
{
    public interface IValidateAttribute
    {
        /// <summary>
        /// Проверка валидности свойства
        /// </summary>
        /// <param name="propertyName">Имя свойства</param>
        /// <param name="value">Значение свойства</param>
        IErrorInfo Validate(string propertyName, object value);

        /// <summary>
        /// Gives the order in which validation attributes run or report when a property has more
        /// than one.
        /// </summary>
        int GetSortOrder();
    }
}
