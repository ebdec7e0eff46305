using System;

namespace SolnoLor.Entities.Validation
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class LengthAttribute : RegexAttribute
    {
        /// <summary>
        ///     Встроенный валидатор на длину поля
        /// </summary>
        /// <param name="maxLength">
        ///     Максимальная длина поля
        /// </param>
        /// <param name="minLength">
        ///     Минимальная длина поля
        /// </param>
        /// <param name="message">
        ///     Сообщение об ошибке, которе отображается рядом с полем
        /// </param>
        public LengthAttribute(int maxLength, int minLength, string propertyAlias = "", string message = "")
            : base("", message, propertyAlias)
        {
            // The "(^$)" alternative lets an empty string match, although the base Validate never
            // runs the pattern on "" anyway. With minLength 2 and maxLength 10 the pattern becomes
            // "(^.{2,10}$)|(^$)".
            Regex = new System.Text.RegularExpressions.Regex("(^.{" + minLength + "," + maxLength + "}$)|(^$)",
                                                              System.Text.RegularExpressions.RegexOptions.Multiline);

            // An explicit message is kept; the generated text depends only on whether minLength is
            // zero.
            if (string.IsNullOrWhiteSpace(message))
                Message = minLength == 0
                              ? string.Format("длина поля должна быть не более {0} символов", maxLength)
                              : string.Format("длина поля должна быть не менее {0} и не более {1} символов", minLength, maxLength);
        }

        /// <summary>
        ///     Встроенный валидатор на длину поля
        /// </summary>
        /// <param name="length">
        ///     Длина поля
        /// </param>
        /// <param name="message">
        ///     Сообщение об ошибке, которе отображается рядом с полем
        /// </param>
        public LengthAttribute(int length, string propertyAlias = "", string message = "")
            : base("", message, propertyAlias)
        {
            // With length 5 the pattern becomes "^(.{5}$)|(^$)", which matches exactly five
            // characters on some line.
            Regex = new System.Text.RegularExpressions.Regex("^(.{" + length + "}$)|(^$)",
                                                              System.Text.RegularExpressions.RegexOptions.Multiline);

            if (string.IsNullOrWhiteSpace(message)) Message = string.Format("длина поля должна быть {0} символов", length);

        }
    }
}
