/*
 * A validator that rejects dates not in the past: a DateTime at or after the current local time
 * yields an error, while null or non-date values yield null. When an alias is given, the message
 * is prefixed with it, as in "Birth date: message".
 */
using System;

namespace SolnoLor.Entities.Validation {
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = true)]
    public class PastDateTimeAttribute : Attribute, IValidateAttribute
    {
        private string _propertyAlias;

        public PastDateTimeAttribute(string propertyAlias = "", string message = "неверная дата")
        {
            Message = message;
            _propertyAlias = propertyAlias;
        }

        protected string Message { get; set; }

        public IErrorInfo Validate(string propertyName, object value)
        {
            // DateTime.Now is read at call time, so a value equal to now counts as invalid and the
            // outcome shifts with the clock.
            if ((value is DateTime) && (((DateTime)value) >= (DateTime.Now)))
            {
                return new ErrorInfo(propertyName,
                    !string.IsNullOrWhiteSpace(_propertyAlias) ? $"{_propertyAlias}: {Message}" : Message);
            }
            if ((value is DateTime?) && (((DateTime?)value) >= (DateTime.Now)))
            {
                return new ErrorInfo(propertyName,
                  !string.IsNullOrWhiteSpace(_propertyAlias) ? $"{_propertyAlias}: {Message}" : Message);
            }
            return null;
        }

        public int GetSortOrder()
        {
            return 0;
        }
    }
}
