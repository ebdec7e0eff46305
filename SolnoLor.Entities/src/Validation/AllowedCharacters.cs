/*
 * A property validator that reports characters outside an allowed set. The pattern matches allowed
 * text, so Validate deletes every match and treats the deduplicated remainder as the offending
 * characters. A single offending character, or a single one left after spaces are dropped, gets
 * the one-character message; otherwise the plural message lists them all. Templates take the
 * characters in place of <@>, and priority is returned by GetSortOrder.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace SolnoLor.Entities.Validation
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class AllowedCharacters : Attribute, IValidateAttribute
    {
        private readonly Regex _allowedCharsRegex;
        private readonly string _errorMessageTemplateMany;
        private readonly string _errorMessageTemplateOne;
        private readonly int _sortOrder;
        public AllowedCharacters(string pattern,
            string errorMessage = "Символ <@> недопустим",
            string errorMessageForMultipleChars = "Символы <@> недопустимы",
            int priority = 0)
        {
            _allowedCharsRegex = new Regex(pattern);
            _errorMessageTemplateOne = errorMessage;
            _errorMessageTemplateMany = errorMessageForMultipleChars;
            _sortOrder = priority;
        }

        public IErrorInfo Validate(string propertyName, object value)
        {
            // Non-string values become null here and, like empty strings, pass validation.
            var str = value as string;

            if (value == null || string.IsNullOrEmpty(str))
            {
                return null;
            }

            // With pattern "[a-z]" and input "ab1c1!", the letters are removed, leaving "11!",
            // which deduplicates to '1' and '!' and goes to PrintMany.
            var notValidChars = _allowedCharsRegex.Replace(str, string.Empty);
            var uniqNotValidChars = notValidChars.ToCharArray().Distinct().ToList();

            if (uniqNotValidChars.Count == 0)
            {
                return null;
            }

            return uniqNotValidChars.Count == 1
                ? PrintOne(propertyName, uniqNotValidChars[0])
                : PrintMany(propertyName, uniqNotValidChars);
        }

        private IErrorInfo PrintMany(string propertyName, System.Collections.Generic.List<char> uniqNotValidChars)
        {
            // Spaces are dropped only here. For "a b!" under a letters-only pattern, ' ' and '!'
            // remain, so only '!' is reported, through PrintOne.
            var filteredUniqNonAllowedChars = uniqNotValidChars.Where(ch => ch != ' ').ToList();
            if (filteredUniqNonAllowedChars.Count() == 1)
            {
                return PrintOne(propertyName, filteredUniqNonAllowedChars[0]);
            }

            var chars = string.Join(" ", filteredUniqNonAllowedChars);
            return new ErrorInfo(propertyName, _errorMessageTemplateMany.Replace("<@>", chars));
        }

        private IErrorInfo PrintOne(string propertyName, char notValidChar)
        {
            // A space gets its own fixed message because it would be invisible inside the
            // template.
            var message = notValidChar == ' '
                ? "Пробел недопустим"
                : _errorMessageTemplateOne.Replace("<@>", notValidChar.ToString());

            return new ErrorInfo(propertyName, message);
        }

        public int GetSortOrder() => _sortOrder;
    }
}
