/*
 * Shows a user's list of children, first from a shared object cache and then refreshed from the
 * kids content provider. On activation any cached list is shown at once. LoadKids then fetches the
 * children, and the documents of each child that has an Id, and writes the new list back to the
 * cache. LoadingKids, Kids, HasItems and IsBannerVisible all derive from the same list and are
 * re-announced together in DataLoaded. Choosing a child with a current certificate, or adding a
 * child, navigates to ChildViewModel.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Profile;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Common.Services;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using MvvmCross.Plugins.WebBrowser;
using SolnoLor.Utilities.Interfaces;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Utilities;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;

namespace SolnoLor.Common.ViewModels.Profile
{
    public class KidsListViewModel : BusyCapableViewModel
    {
        private readonly IKidsContentProvider _kidsContentProvider;
        /// <summary>
        /// Read once from the ValnozoOid setting at construction, and used for every request
        /// LoadKids makes.
        /// </summary>
        private readonly string _userOid;
        /// <summary>
        /// Holds the last loaded List&lt;ChildDecor&gt;. LoadKids writes it and GetCachedOjects
        /// reads it back on a later activation.
        /// </summary>
        private readonly ICommonObjectsService _commonObjectsService;

        private MvxCommand<ChildDecor> _selectChildCommand;    

        private MvxCommand _addChildCommand;

        /// <summary>
        /// Event name reported once per successful activation, with the page title as its
        /// parameter.
        /// </summary>
        private static string OPEN_FORM_METRICA_PARAMETER = "Profile_Screen_Open";
        private readonly IMetrica _metrica;

        public KidsListViewModel(IKidsContentProvider kidsContentProvider,
            ICommonObjectsService commonObjectsService)
        {
            _commonObjectsService = commonObjectsService;
            _kidsContentProvider = kidsContentProvider;
            _userOid = Helpers.Settings.ValnozoOid;            
            // Resolved from the Mvx container rather than injected, so IMetrica must be registered
            // before this view model is built.
            _metrica = Mvx.Resolve<IMetrica>();
        }

        public override string PageTitle { get { return StringResources.Profile_Kids; } }

        private bool _loadingKids;

        public bool LoadingKids
        {
            get { return _loadingKids; }
            set
            {
                if (value != _loadingKids)
                {
                    _loadingKids = value;
                    RaisePropertyChanged(() => LoadingKids);
                    // HasItems reads LoadingKids, so it must be re-raised whenever the flag
                    // changes.
                    RaisePropertyChanged(() => HasItems);
                }
            }
        }

        private List<ChildDecor> _kids = new List<ChildDecor>();

        public bool IsBannerVisible
        {
            get
            {
                // True exactly when the list is empty, for example when there was no cache and the
                // service returned no children.
                return !Kids.Any();
            }
        }

        public override async void Activated()
        {
            base.Activated();
            try
            {
                ShowIndicator();

                // True means nothing was cached, so the indicator stays on. Otherwise the cached
                // list is already bound, so the screen is marked loaded and the indicator hidden
                // before the network refresh starts.
                if (GetCachedOjects())
                {
                    ShowIndicator();
                }
                else
                {
                    DataLoaded();
                    HideIndicator();
                }

                await LoadKids();
                // With a cache, the indicator was already hidden above, so it is hidden here only
                // if still busy.
                if (IsBusy)
                {
                    HideIndicator();
                }
                DataLoaded();

                var metricaParams = new MetricaParameter
                {
                    Parameters =
                    {
                        {
                            MetrikaEvents.Params.Param,
                            PageTitle
                        }
                    }
                };

                _metrica.ReportEvent(OPEN_FORM_METRICA_PARAMETER, metricaParams);
            }
            catch (Exception e)
            {
                // Any exception, from loading or from reporting, is logged and then closes the
                // screen.
                MvxTrace.Error(e.Message);
                Close(this);
            }
        }

        private async System.Threading.Tasks.Task LoadKids()
        {
            // The loading state is shown only when there is nothing to display yet. Cached
            // children stay visible while the refresh runs.
            if (Kids.Count == 0)
            {
                LoadingKids = true;
            }

            // Set through the field, not the setter, so bindings hear nothing until DataLoaded
            // raises Kids.
            _kids = new List<ChildDecor>();

            var response = await _kidsContentProvider.GetKids(_userOid);

            // The callback reruns LoadKids and then DataLoaded. The body runs only when
            // CheckServiceResponse returns true.
            if (CheckServiceResponse(response, async () => { await LoadKids(); DataLoaded(); }, CommonStrings.ServiceNotAvailable_Kids))
            {
                var child = response.Data;
                if (child != null)
                {
                    foreach (var kid in child.Elements)
                    {
                        var decoratedKid = new ChildDecor(kid);
                        _kids.Add(decoratedKid);
                       
                        if (decoratedKid.Id != null)
                        {
                            var doc = await _kidsContentProvider.GetDocuments(_userOid, decoratedKid.Id.Value);
                            // A failed document request leaves that child's Documents unset and
                            // the loop goes on.
                            if (!doc.HasError)
                            {
                                // Kids returns _kids, the list being filled. If an earlier element
                                // has the same Id, Find returns it and the documents are attached
                                // there.
                                var currentKid = Kids.Find(x => x.Id == decoratedKid.Id);
                                currentKid.Documents = new Documents()
                                {
                                    Elements = doc.Data.Elements
                                };
                            }
                        }
                    }

                    // The cache is updated only when the response passed the check and carried
                    // data.
                    _commonObjectsService.SetObject(_kids);
                }
            }
        }

        public List<ChildDecor> Kids
        {
            get { return _kids; }
            set
            {
                _kids = value;
                RaisePropertyChanged(() => Kids);
                RaisePropertyChanged(() => IsBannerVisible);
            }
        }

        public bool HasItems
        {
            // For example, with LoadingKids true and zero children this is still true. It is false
            // only when not loading and the list is empty.
            get { return LoadingKids || Kids.Count != 0; }
        }

        public System.Windows.Input.ICommand SelectChildCommand
        {
            get
            {
                _selectChildCommand = _selectChildCommand ?? new MvxCommand<ChildDecor>(DoSelectChildCommand);
                return _selectChildCommand;
            }
        }

        private void DoSelectChildCommand(ChildDecor childDecor)
        {
            // Taps are ignored while busy or before the first DataLoaded.
            if (IsBusy) return;
            if (!IsDataLoaded) return;
            if (childDecor.CurrentCertificate != null)
            {

                var serialized = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(childDecor.Entity);
                // The child's Entity is passed as JSON along with the current tick count.
                ShowViewModel<ChildViewModel>(new { serializedChild = serialized, number = System.DateTime.Now.Ticks });
            }
        }

        public System.Windows.Input.ICommand AddChildCommand
        {
            get
            {
                _addChildCommand = _addChildCommand ?? new MvxCommand(DoAddChildCommand);
                return _addChildCommand;
            }
        }

        private void DoAddChildCommand()
        {
            // Only a tick-based id is passed, with no serialized child.
            ShowViewModel<ChildViewModel>(new { id = System.DateTime.Now.Ticks });
        }

        private bool GetCachedOjects()
        {
            // Despite its name, this ends up true when no list is cached.
            var isNotEmpty = false;

            var kids = _commonObjectsService.GetObject<List<ChildDecor>>();
            if (kids == null)
            {
                isNotEmpty = true;
            }
            else
            {
                // Goes through the setter, so Kids and IsBannerVisible notify.
                Kids = kids;
            }

            return isNotEmpty;
        }

        protected override void DataLoaded()
        {
            base.DataLoaded();
            // Clearing LoadingKids also raises HasItems through its setter. Kids is raised
            // explicitly because LoadKids replaced the field directly.
            LoadingKids = false;
            RaisePropertyChanged(() => Kids);
            RaisePropertyChanged(() => HasItems);
            RaisePropertyChanged(() => IsBannerVisible);
        }
    }
}
