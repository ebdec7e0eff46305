using SolnoLor.ContentProviders.Orgs;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Orgs;
using SolnoLor.Utilities;

namespace SolnoLor.Common.Business.ViewModels.Profile
{
    /// <summary>
    /// СМ для страницы полных реквизитах организации
    /// </summary>
    public class OrgInfoViewModel : OrgDetailsViewModel
    {
        /// <summary>
        /// Реквизиты организации
        /// </summary>
        private OrgDetails _orgDetails;

        public override string PageTitle
        {
            get { return StringResources_Business.Profile_Org_Info_Title; }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="organizationsContentProvider"></param>
        /// <param name="commonObjectsService"></param>
        public OrgInfoViewModel(IOrganizationsContentProvider organizationsContentProvider,
                                ICommonObjectsService commonObjectsService)
            : base(organizationsContentProvider, commonObjectsService)
        {
        }

        /// <summary>
        /// Возвращает реквизиты огранизации
        /// </summary>
        public OrgDetails Details
        {
            get { return _orgDetails; }
        }

        /// <summary>
        /// Возвращае true, если это подразделение организации
        /// </summary>
        public bool IsBranch
        {
            get
            {
                // Without a user organisation the screen is treated as not a branch rather than
                // failing.
                UserOrganization org = Settings.UserOrganization;
                if (org == null) return false;

                return org.BranchOid.HasValue();
            }
        }

        /// <summary>
        /// Возвращает название организации
        /// </summary>
        public string OrganisationName
        {
            // Unlike IsBranch, the name getters assume Settings.UserOrganization is set.
            get { return Settings.UserOrganization.FullName; }
        }

        /// <summary>
        /// Возвращает название филиала
        /// </summary>
        public string OrganisationBranchName
        {
            get { return Settings.UserOrganization.BranchName; }
        }

        /// <summary>
        /// Возвращает ОГРН(ИП)
        /// </summary>
        public string Ogrn
        {
            // Ogrn, Inn, Kpp, TypeOgrn and IsSelfEmployee read _orgDetails, which stays null until
            // ShowData has run. Any binding read before then needs details to be loaded first.
            get { return _orgDetails.Ogrn; }
        }

        /// <summary>
        /// Возвращает ИНН организации
        /// </summary>
        public string Inn
        {
            get { return _orgDetails.Inn; }
        }

        /// <summary>
        /// Возвращает КПП или пустую строку
        /// </summary>
        public string Kpp
        {
            get
            {
                if (IsSelfEmployee) return string.Empty;

                return _orgDetails.Kpp;
            }
        }

        /// <summary>
        /// Возвращает строку "ОГРН" или "ОГРНИП"
        /// </summary>
        public string TypeOgrn
        {
            get { return IsSelfEmployee ? StringResources_Business.Ogrnip_Title : StringResources_Business.Ogrn_Title; }
        }

        
        /// <summary>
        /// Возвращает true, для самозанятых
        /// </summary>
        public bool IsSelfEmployee
        {
            // Both SelfEmployee and NaturalPerson count as self-employed for every property that
            // depends on this one.
            get { return _orgDetails.Type == Type.SelfEmployee || _orgDetails.Type == Type.NaturalPerson; }
        }

        /// <summary>
        /// Возвращает true, если нужно отображать КПП
        /// </summary>
        public bool IsKppVisible
        {
            // KPP is shown only when it has a non-empty value and the organisation is either a
            // branch or not self-employed.
            get { return Kpp.HasValue() && (IsBranch || !IsSelfEmployee); }
        }

        /// <summary>
        /// Метод для вывода данных на экран
        /// </summary>
        /// <param name="details">Детальная информация об организации</param>
        protected override void ShowData(OrgDetails details)
        {
            // Details are stored before DataLoaded and the blanket notification, so every bound
            // getter reads the new values.
            _orgDetails = details;
            DataLoaded();

            RaiseAllPropertiesChanged();
        }
    }
}
