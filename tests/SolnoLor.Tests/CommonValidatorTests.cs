/*
 * Exercises Validator against OrderMailResultViewModel, whose Email property carries validation
 * attributes. Validate returns a result whose Format joins the messages of the broken rules with a
 * CRLF between them. IsRequired tells whether a named property has any validation attribute at
 * all. A CommonTestPlatform is built first, so the container and settings exist before the view
 * model is created.
 */
using SolnoLor.Common.ViewModels.Orders;
using SolnoLor.Common.ViewModels.Validation;
using SolnoLor.ContentProviders.Services;
using Xunit;

namespace SolnoLor.Tests
{
    /// <summary>
    /// The validator collects the errors of every validation attribute on a subject's properties
    /// (here the e-mail field of the screen that mails an order's results).
    /// </summary>
    public class CommonValidatorTests
    {
        [Fact]
        public void EachBrokenRuleOfAPropertyGivesItsMessage()
        {
            new CommonTestPlatform();
            var validator = new Validator();
            var subject = new OrderMailResultViewModel(new OrderContentProvider());

            // A blank address breaks both rules: the required message comes first and the format
            // message second, joined by a CRLF. A malformed address breaks only the format rule.
            subject.Email = " ";
            var missing = validator.Validate(subject);
            subject.Email = "not-an-address";
            var malformed = validator.Validate(subject);
            subject.Email = "user@example.ru";
            var valid = validator.Validate(subject);

            Assert.Equal("Пожалуйста, введите e-mail адрес, чтобы мы могли отправить письмо.\r\nАдрес электронной почты: неверный формат поля", missing.Format());
            Assert.Equal("Адрес электронной почты: неверный формат поля", malformed.Format());
            Assert.True(valid.IsValid);
        }

        [Fact]
        public void OnlyPropertiesWithValidationAttributesAreRequired()
        {
            new CommonTestPlatform();
            var subject = new OrderMailResultViewModel(new OrderContentProvider());

            // IsValid is a property of the view model but carries no validation attribute, so it
            // is not required.
            Assert.True(new Validator().IsRequired(subject, "Email"));
            Assert.False(new Validator().IsRequired(subject, "IsValid"));
        }
    }
}
