/*
 * Shared base for profile screens. The constructor captures the profile content provider, the
 * shared object cache service, the current user id and the metrics reporter for subclasses.
 * SaveCommand is created once and runs the subclass's DoSaveCommand. The cache helpers read typed
 * responses by type and patch the cached address list in place. The three report helpers send a
 * form name under fixed event names for opening, saving and deleting.
 */
namespace SolnoLor.Common.ViewModels.Profile
{
    using System.Linq;
    using System.Windows.Input;

    using MvvmCross.Core.ViewModels;
    using MvvmCross.Platform;

    using SolnoLor.Common.Helpers;
    using SolnoLor.Common.Services;
    using SolnoLor.Common.ViewModels.Base;
    using SolnoLor.Common.Extensions;
    using SolnoLor.ContentProviders;
    using SolnoLor.Entities.Base;
    using SolnoLor.Entities.Profile;
    using SolnoLor.Utilities;
    using System;
    using SolnoLor.Utilities.Interfaces;

    public abstract class BaseProfileDataViewModel : BusyCapableViewModel
    {
        protected readonly IProfileContentProvider ProfileContentProvider;
        protected readonly ICommonObjectsService CommonObjectService;
        protected readonly string UserOid;

        /// <summary>
        /// Set only through Init(bool) and false until then.
        /// </summary>
        protected bool IsTrusted { get; set; }

        private MvxCommand _saveCommand;
        private bool _isDataModified;
        private static string OPEN_FORM_METRICA_PARAMETER = "Profile_Screen_Open";
        private static string SAVE_FORM_METRICA_PARAMETER = "Profile_Save";
        private static string DELETE_FORM_METRICA_PARAMETER = "Profile_Delete";
        private readonly IMetrica _metrica;

        protected BaseProfileDataViewModel(IProfileContentProvider profileContentProvider, ICommonObjectsService commonObjectsService)
        {
            ProfileContentProvider = profileContentProvider;
            CommonObjectService = commonObjectsService;
            // Read once, when the screen is built. Later changes to Settings.ValnozoOid are not seen
            // through UserOid.
            UserOid = Settings.ValnozoOid;
            _metrica = Mvx.Resolve<IMetrica>();
        }

        /// <summary>
        /// Created on first read and reused, so every binding gets the same command instance.
        /// </summary>
        public ICommand SaveCommand => _saveCommand = _saveCommand ?? new MvxCommand(DoSaveCommand);

        public bool IsDataModified
        {
            get { return _isDataModified; }
            protected set
            {
                _isDataModified = value;
                RaisePropertyChanged(() => IsDataModified);
            }
        }

        protected abstract void DoSaveCommand();

        public void Init(bool trusted)
        {
            IsTrusted = trusted;
        }

        /// <summary>
        /// Asks the cache service for the object stored for T and returns true when one comes back;
        /// on false, data is null.
        /// </summary>
        protected bool TryGetFromCache<T>(out T data) where T: BaseResponse
        {
            data = CommonObjectService.GetObject<T>();

            return data != null;
        }

        /// <summary>
        /// Replaces the cached address that has the same Type by removing the first match and
        /// appending the new address at the end. If the list holds P then Q and the new address
        /// shares Q's type, the result is P then the new address; a list of Q then P gives the same
        /// result, so order can change. A null list is created first, and nothing happens when no
        /// Addresses response is cached.
        /// </summary>
        protected void UpdateAddressInCache(Address address)
        {
            if (TryGetFromCache(out Addresses data))
            {
                var item = data.Elements?.FirstOrDefault(arg => arg.Type == address.Type);

                if (item != null)
                {
                    data.Elements.Remove(item);
                }

                if (data.Elements == null)
                    data.Elements = new System.Collections.Generic.List<Address>();
                data.Elements.Add(address);
            }
        }

        /// <summary>
        /// The three report helpers differ only in the event name; each sends one parameter pair,
        /// keyed by MetrikaEvents.Params.Param, with the form name as its value.
        /// </summary>
        protected void ReportOpenFormEvent(string formName)
        {
            var param = new MetricaParameter
            {
                Parameters = { { MetrikaEvents.Params.Param, formName } }
            };

            _metrica.ReportEvent(OPEN_FORM_METRICA_PARAMETER, param);
        }

        protected void ReportSaveFormEvent(string formName)
        {
            var param = new MetricaParameter
            {
                Parameters = { { MetrikaEvents.Params.Param, formName } }
            };

            _metrica.ReportEvent(SAVE_FORM_METRICA_PARAMETER, param);
        }

        protected void ReportDeleteFormEvent(string formName)
        {
            var param = new MetricaParameter
            {
                Parameters = { { MetrikaEvents.Params.Param, formName } }
            };

            _metrica.ReportEvent(DELETE_FORM_METRICA_PARAMETER, param);
        }
    }
}
