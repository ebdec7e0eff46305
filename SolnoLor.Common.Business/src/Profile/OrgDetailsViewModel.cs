using System.Threading.Tasks;
using SolnoLor.ContentProviders.Orgs;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Orgs;

namespace SolnoLor.Common.Business.ViewModels.Profile
{
    /// <summary>
    /// Экран деталей организации
    /// </summary>
    public abstract class OrgDetailsViewModel : BusyCapableViewModel
    {
        /// <summary>
        /// Провайдер организаций
        /// </summary>
        private readonly IOrganizationsContentProvider _organizationsContentProvider;

        /// <summary>
        /// Сервис для работы с общими данными
        /// </summary>
        private readonly ICommonObjectsService _commonObjectsService;

        /// <summary>
        /// ОИД организации. Либо филиала, либо организации
        /// </summary>
        private string _orgOid;

        /// <summary>
        /// Конструктор
        /// </summary>
        protected OrgDetailsViewModel(IOrganizationsContentProvider organizationsContentProvider,
                                            ICommonObjectsService commonObjectsService)
        {
            _organizationsContentProvider = organizationsContentProvider;
            _commonObjectsService = commonObjectsService;
        }

        /// <summary>
        /// Метод для вывода данных на экрана
        /// </summary>
        /// <param name="details">Детальная информация об организации</param>
        protected abstract void ShowData(OrgDetails details);

        /// <summary>
        /// Интициализация СМ
        /// </summary>
        /// <param name="orgOid">ОИД организации</param>
        public void Init(string orgOid)
        {
            // A null or empty OID closes the screen instead of being stored, so no request is
            // built from an empty identifier.
            if (string.IsNullOrEmpty(orgOid))
            {
                Close(this);
                return;
            }

            _orgOid = orgOid;
        }

        /// <summary>
        /// Метод, вызываемый при каждом показе страницы
        /// </summary>
        public override async void Activated()
        {
            base.Activated();
            // Runs on every activation, so the data is reloaded each time the page is shown. Being
            // async void, exceptions from loading are not returned to the caller.
            await LoadScreenData();
        }

        /// <summary>
        /// Метод, загружающий данные для отображения на странице
        /// </summary>
        /// <returns>Таск загрузки данных</returns>
        private async Task LoadScreenData()
        {
            OrgDetails org;

            // Details cached in the common objects service take priority. They skip both the
            // network call and the loading indicator, whichever OID was passed to Init.
            if (_commonObjectsService.Contains<OrgDetails>())
            {
                org = _commonObjectsService.GetObject<OrgDetails>();
            }
            else
            {
                ShowIndicator(StringResources.Loading);

                // The branch OID comes from the signed-in user's settings rather than from the
                // screen argument, so the request combines both identifiers.
                BaseServiceResponse<OrgDetails> res =
                    await
                        _organizationsContentProvider.GetOrgInfo(_orgOid, Settings.UserOrganization.BranchOid);

                if (res.HasError)
                {
                    HideIndicator();
                    return;
                }

                org = res.Data;
                HideIndicator();
            }

            // ShowData is only ever called with non-null details, so subclasses may rely on a
            // value.
            if (org != null)
            {
                ShowData(org);
            }
        }
    }
}
