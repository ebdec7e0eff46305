using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Platform;
using SolnoLor.Common.Business;
using SolnoLor.Common.Business.ViewModels;
using SolnoLor.Common.Business.ViewModels.Employee;
using SolnoLor.Common.Component;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Implementation;
using SolnoLor.Common.Services;
using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Employee;
using SolnoLor.ContentProviders.Orgs;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.OnlineCatalog;
using SolnoLor.Entities.Orgs;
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
            typeof(EmployeeAddViewModel).GetProperty(field).SetValue(form, value);
            form.OnFieldLostFocus(field);
            return (string)typeof(EmployeeAddViewModel).GetProperty(field + "Error").GetValue(form);
        }

        [Fact]
        public void ValidFormCanBeSaved()
        {
            var form = FilledForm();

            Assert.True(form.IsCanSave);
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

            Assert.Equal("поле обязательно для заполнения", ErrorAfterTyping(form, field, " "));
            Assert.False(form.IsCanSave);
        }

        [Fact]
        public void NameWithForbiddenCharactersNamesThem()
        {
            var form = FilledForm();

            Assert.Equal("Символ @ недопустим", ErrorAfterTyping(form, "LastName", "Иванов@"));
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
            Assert.Null(ErrorAfterTyping(form, "FirstName", "Анна,Мария"));
            Assert.True(form.IsCanSave);
        }

        [Fact]
        public void SnilsIsCheckedForDigitsFormatAndChecksum()
        {
            var form = FilledForm();

            Assert.Equal("Используйте цифры", ErrorAfterTyping(form, "Snils", "112-233-44a 95"));
            Assert.Equal("неверный формат поля", ErrorAfterTyping(form, "Snils", "1122334"));
            Assert.Equal(StringResources_Business.SnilsSumError, ErrorAfterTyping(form, "Snils", "112-233-445 96"));
            Assert.False(form.IsCanSave);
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

        /// <summary>
        /// A private person's account opens a service for sole proprietors only: an employee with
        /// edit rights gets the form, one with view rights only gets the edit-rights hint instead.
        /// </summary>
        [Fact]
        public async Task SoleProprietorServiceFormOpensWithEditRightsOnly()
        {
            var edit = SoleProprietorServiceForm(EmployeeAccessRights.EDIT);
            Assert.True(await edit.CheckValnozoLevel());
            Assert.Equal(FormHintType.Default, edit.HintType);

            var view = SoleProprietorServiceForm(EmployeeAccessRights.VIEW);
            Assert.False(await view.CheckValnozoLevel());
            Assert.Equal(FormHintType.EditRights, view.HintType);
        }

        private static WebFormServiceViewModel_Business SoleProprietorServiceForm(EmployeeAccessRights rights)
        {
            new CommonTestPlatform();
            var person = new UserOrganization { Oid = "1", Type = SolnoLor.Entities.Orgs.Type.NaturalPerson };
            Settings.UserOrganization = person;
            var objects = Mvx.Resolve<ICommonObjectsService>();
            objects.SetObject(new AccessRights { Rights = rights });
            objects.SetObject(new UserOrgsListResponse { Elements = new List<UserOrganization> { person } });
            var orgs = new PersonOrgs();
            Mvx.RegisterSingleton<IOrganizationsContentProvider>(orgs);
            Mvx.RegisterSingleton(new AccessRightsLoader());
            var form = new WebFormServiceViewModel_Business(objects, new ProfileContentProvider(), null, orgs);
            typeof(SolnoLor.Common.ViewModels.WebFormServiceViewModel).GetField("_currentService", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(form, new Service { ServiceRecipients = new List<string> { "SOLE_PROPRIETOR" } });
            return form;
        }

        /// <summary>The selected account is a private person's.</summary>
        private sealed class PersonOrgs : IOrganizationsContentProvider
        {
            public Task<BaseServiceResponse<OrgDetails>> GetOrgInfo(string orgId, string branchId) =>
                Task.FromResult(new BaseServiceResponse<OrgDetails> { Data = new OrgDetails { Oid = orgId, Type = SolnoLor.Entities.Orgs.Type.NaturalPerson } });

            public Task<BaseServiceResponse<UserOrgsListResponse>> GetUserOrgs(string usrId) => throw new System.NotSupportedException();
            public Task<BaseServiceResponse<EmployeeGroups>> GetEmployeeGroups(string userId, string orgId) => throw new System.NotSupportedException();
            public Task<BaseServiceResponse<EmployeeAttributes>> GetEmployeeAttributes(string userId, string orgId) => throw new System.NotSupportedException();
            public Task<BaseServiceResponse<FullEmployeeAttributes>> GetEmployeeInfo(string userId, string orgId) => throw new System.NotSupportedException();
            public Task<BaseServiceResponse> ChangeEmail(string orgId, string branchId, OrgContact contact) => throw new System.NotSupportedException();
        }
    }
}
