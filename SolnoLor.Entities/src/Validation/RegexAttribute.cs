/*
 * A validation attribute that checks string values against a regular expression built once in the
 * constructor. Null, empty and non-string values always pass, and only a non-empty string that
 * fails to match yields an ErrorInfo.
 */
using System;
using System.Text.RegularExpressions;

namespace SolnoLor.Entities.Validation
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RegexAttribute : Attribute, IValidateAttribute
    {
        public RegexAttribute(string regex, string message, string propertyAlias = "", bool ignoreCase = false, int sortOrder = 0)
        {
            _sortOrder = sortOrder;
            _propertyAlias = propertyAlias;
            Message = message;
            if (ignoreCase)
                Regex = new Regex(regex, RegexOptions.IgnoreCase);
            else
                Regex = new Regex(regex);
        }

        /// <summary>
        /// Passes priority on as the sort order, with no alias and case-sensitive matching.
        /// </summary>
        public RegexAttribute(string pattern, string errorMessage, int priority) : this(pattern, errorMessage, "", false, priority)
        {
        }

        protected Regex Regex { get; set; }
        protected string Message { get; set; }

        private readonly string _propertyAlias;
        private int _sortOrder;

        #region IValidateAttribute Members

        /// <summary>
        /// Virtual so derived validators can replace the check; LengthAttribute and
        /// OnlyDigitsAttribute only supply a pattern.
        /// </summary>
        public virtual IErrorInfo Validate(string propertyName, object value)
        {
            if (value != null && value is string && !string.IsNullOrEmpty(value as string))
            {
                    // IsMatch finds a match anywhere unless the pattern is anchored, so "\d"
                    // accepts "a1", while "^\d*$" does not.
                    if (!Regex.IsMatch(value as string))
                    {
                        // With alias "Phone" and message "bad", the error text is "Phone: bad".
                        return new ErrorInfo(propertyName, !string.IsNullOrWhiteSpace(_propertyAlias) ? string.Format("{0}: {1}", _propertyAlias, Message) : Message);
                    }
                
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
