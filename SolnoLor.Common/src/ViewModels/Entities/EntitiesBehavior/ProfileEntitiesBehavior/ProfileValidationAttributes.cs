/*
 * Profile-form versions of the shared required and regex validation attributes. Each takes the
 * field title first and passes all arguments on to its base.
 */
using System;

namespace SolnoLor.Common.ViewModels.Entities.EntitiesBehavior.ProfileEntitiesBehavior
{
    // Validation attributes of the profile document forms: Title names the field in the message.

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class IsRequiredAttribute : SolnoLor.Entities.Validation.IsRequiredAttribute
    {
        public IsRequiredAttribute(string Title, string Message)
            : base(Title, Message)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RegexAttribute : SolnoLor.Entities.Validation.RegexAttribute
    {
        /// <summary>
        /// The base takes its arguments in a different order (pattern, message, title), so the
        /// order here differs from the base constructor on purpose.
        /// </summary>
        public RegexAttribute(string Title, string Message, string Pattern)
            : base(Pattern, Message, Title)
        {
        }
    }
}
