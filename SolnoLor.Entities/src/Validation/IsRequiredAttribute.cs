/*
 * A required-field validation attribute. Validate returns an ErrorInfo when a value counts as
 * empty, otherwise null, and GetSortOrder gives the order position set in the constructor. A
 * non-empty alias is put before the message as "alias: message".
 */
using System;

namespace SolnoLor.Entities.Validation
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class IsRequiredAttribute : Attribute, IValidateAttribute
    {
        public IsRequiredAttribute(string propertyAlias = "", string message = "поле обязательно для заполнения", int sortOrder = 0)
        {
            Message = message;
            this._propertyAlias = propertyAlias;
            this._sortOrder = sortOrder;
        }

        /// <summary>
        /// Has no alias, so the error text is the message alone.
        /// </summary>
        public IsRequiredAttribute(string errorMessage, int priority) : this("", errorMessage, priority)
        {
        }
        protected string Message { get; set; }

        #region IValidateAttribute Members

        private string _propertyAlias;
        private int _sortOrder;

        public IErrorInfo Validate(string propertyName, object value)
        {
            // A null value is not a string, so it fails this test and is caught by the null branch
            // below. A string of spaces only counts as empty.
            if (value is string && string.IsNullOrWhiteSpace((value as string)))
            {
                return new ErrorInfo(propertyName, !string.IsNullOrWhiteSpace(_propertyAlias) ? string.Format("{0}: {1}", _propertyAlias, Message) : Message);
            }
            else if (value is DateTime && (DateTime)value == DateTime.MinValue)
            {
                return new ErrorInfo(propertyName, !string.IsNullOrWhiteSpace(_propertyAlias) ? string.Format("{0}: {1}", _propertyAlias, Message) : Message);
            }
            else if (value == null)
            {
                return new ErrorInfo(propertyName, !string.IsNullOrWhiteSpace(_propertyAlias) ? string.Format("{0}: {1}", _propertyAlias, Message) : Message);
            }
            else if (value is bool && !(bool)value)
            {
                return new ErrorInfo(propertyName, !string.IsNullOrWhiteSpace(_propertyAlias) ? string.Format("{0}: {1}", _propertyAlias, Message) : Message);
            }

            return null;
        }




        public int GetSortOrder()
        {
            return _sortOrder;
        }
        #endregion
    }
}
