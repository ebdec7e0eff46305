/*
 * Digits-only validation built on RegexAttribute.
 */
using System;


namespace SolnoLor.Entities.Validation
{

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class OnlyDigitsAttribute : RegexAttribute
    {
        /// <summary>
        /// Because of the anchored \d* pattern and the base class skipping empty strings, "" and
        /// null pass while "12a" fails. In .NET, \d also matches non-ASCII Unicode digits.
        /// </summary>
        public OnlyDigitsAttribute(string propertyAlias = "", string message = "поле должно содержать только цифры")
            : base(@"^\d*$", message, propertyAlias)
        {
        }
    }
}
