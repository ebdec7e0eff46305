/*
 * Drives EmployeeAddViewModel the way the form's views do: a property is set, OnFieldLostFocus is
 * called for it, and the matching Error property is read. FilledForm returns a form whose five
 * fields all pass, so each test changes one field and checks both that field's message and
 * IsCanSave.
 */
using SolnoLor.Common.Business;
using SolnoLor.Common.Business.ViewModels.Employee;
using SolnoLor.Common.Implementation;
using SolnoLor.ContentProviders.Employee;
using Xunit;

namespace SolnoLor.Tests
{
    /// <summary>
    /// The add-employee form checks each field as it is typed, shows the message when the field
    /// loses focus and allows saving only when every field passes.
    /// </summary>
    public class BusinessEmployeeFormTests
    {
        private static EmployeeAddViewModel FilledForm()
        {
            new CommonTestPlatform();
            var form = new EmployeeAddViewModel(new EmployeeContentProvider(), new CommonObjectsService());
            form.Init(new Parameter());
            form.LastName = "Иванов";
            form.FirstName = "Иван";
            form.MiddleName = "Иванович";
            form.Snils = "112-233-445 95";
            form.CorporateContact = "ivanov@firma.ru";
            return form;
        }

        private static string ErrorAfterTyping(EmployeeAddViewModel form, string field, string value)
        {
            // Reflection relies on each field having a property of that name with an Error
            // property beside it. A misspelt name makes GetProperty return null and the call
            // throw.
            typeof(EmployeeAddViewModel).GetProperty(field).SetValue(form, value);
            form.OnFieldLostFocus(field);
            return (string)typeof(EmployeeAddViewModel).GetProperty(field + "Error").GetValue(form);
        }

        [Fact]
        public void ValidFormCanBeSaved()
        {
            var form = FilledForm();

            Assert.True(form.IsCanSave);
            // MiddleName may be emptied without error, unlike the fields in the next test.
            Assert.Null(ErrorAfterTyping(form, "MiddleName", string.Empty));
            Assert.True(form.IsCanSave);
        }

        [Theory]
        [InlineData("LastName")]
        [InlineData("FirstName")]
        [InlineData("CorporateContact")]
        public void RequiredFieldLeftEmptyIsReported(string field)
        {
            var form = FilledForm();

            // A single space counts as empty for the required fields.
            Assert.Equal("поле обязательно для заполнения", ErrorAfterTyping(form, field, " "));
            Assert.False(form.IsCanSave);
        }

        [Fact]
        public void NameWithForbiddenCharactersNamesThem()
        {
            var form = FilledForm();

            Assert.Equal("Символ @ недопустим", ErrorAfterTyping(form, "LastName", "Иванов@"));
            // Several forbidden characters are named in the order they appear, with the plural
            // wording.
            Assert.Equal("Символы # ! недопустимы", ErrorAfterTyping(form, "MiddleName", "Ива#нович!"));
            Assert.False(form.IsCanSave);
        }

        [Theory]
        [InlineData("LastName")]
        [InlineData("FirstName")]
        [InlineData("MiddleName")]
        public void NameMixingAlphabetsIsReported(string field)
        {
            var form = FilledForm();

            Assert.Equal("Используйте буквы только русского или только английского алфавита", ErrorAfterTyping(form, field, "Ivanов"));
        }

        [Fact]
        public void CommaInFirstNameIsAllowedOnlyInside()
        {
            var form = FilledForm();

            Assert.Equal("Запятая допустима только в середине слова", ErrorAfterTyping(form, "FirstName", ",Анна"));
            Assert.Equal("Запятая допустима только в середине слова", ErrorAfterTyping(form, "FirstName", "Анна,"));
            // A comma between two names passes and clears the earlier error, so saving is allowed
            // again.
            Assert.Null(ErrorAfterTyping(form, "FirstName", "Анна,Мария"));
            Assert.True(form.IsCanSave);
        }

        [Fact]
        public void SnilsIsCheckedForDigitsFormatAndChecksum()
        {
            var form = FilledForm();

            Assert.Equal("Используйте цифры", ErrorAfterTyping(form, "Snils", "112-233-44a 95"));
            Assert.Equal("неверный формат поля", ErrorAfterTyping(form, "Snils", "1122334"));
            // The first nine digits weighted 9 down to 1 give 1·9+1·8+2·7+2·6+3·5+3·4+4·3+4·2+5·1
            // = 95, the control number the valid value ends in, so 96 fails only the checksum.
            Assert.Equal(StringResources_Business.SnilsSumError, ErrorAfterTyping(form, "Snils", "112-233-445 96"));
            Assert.False(form.IsCanSave);
            // Separators are optional: the same eleven digits without dashes or a space pass.
            Assert.Null(ErrorAfterTyping(form, "Snils", "11223344595"));
            Assert.True(form.IsCanSave);
        }

        [Fact]
        public void CorporateContactMustBeAnEmailAddress()
        {
            var form = FilledForm();

            Assert.Equal("Проверьте правильность введенного адреса", ErrorAfterTyping(form, "CorporateContact", "ivanov.firma.ru"));
            Assert.False(form.IsCanSave);
        }
    }
}
