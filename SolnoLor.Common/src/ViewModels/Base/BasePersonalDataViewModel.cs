/*
 * A view model base that loads a user's personal data through a profile content provider and keeps
 * two copies: an editable one in PersonalData and a server snapshot in TempPersData, which
 * together drive IsDataModified. On activation it first restores any in-progress copy saved in
 * Settings, then fetches server data, which always becomes the baseline but becomes the editable
 * copy only when nothing was saved. Gender and citizenship reference books are synced into the
 * editable data by PropertyChanged handlers that are attached after loading in Activated and
 * detached in Deactivated. Deactivated also writes the current edits back to Settings. Setters
 * raise notifications for dependent properties, some by string name.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.ContentProviders;
using SolnoLor.Entities;
using SolnoLor.Entities.Extensions;

namespace SolnoLor.Common.ViewModels.Base
{
    public class BasePersonalDataViewModel : BusyCapableViewModel
    {
        protected readonly IProfileContentProvider ProfileContentProvider;
        private ReferenceBook _genderReferenceBook = new ReferenceBook(ReferenceBookType.Gender);

        private ReferenceBook _idDocumentReferenceBook = new ReferenceBook(ReferenceBookType.IdDocument);

        private DocumentDecor _identityDocument = new DocumentDecor();

        protected string UserOid;
        /// <summary>
        /// Has no initial value, unlike the other books, so it stays null until assigned; every use
        /// below checks for null or an empty dictionary first.
        /// </summary>
        private ReferenceBook _citizenshipReferenceBook;
        private PersonalDataDecor _personalData;


        /// <summary>
        /// Server snapshot used only as the comparison baseline for IsDataModified; it is exposed
        /// through TempPersData.
        /// </summary>
        private PersonalDataDecor _cachedPersData;

        public BasePersonalDataViewModel(IProfileContentProvider profileContentProvider)
        {
            ProfileContentProvider = profileContentProvider;
        }

        public bool IsEditAllowed
        {
            // Editing is allowed when the global setting is on, or when loaded data exists and its
            // profile is unconfirmed. The setter writes only the setting, so after setting false
            // the getter still returns true for an unconfirmed profile.
            get { return Settings.IsEditAllowed || PersonalData != null && !PersonalData.IsConfirmedProfile; }
            set
            {
                Settings.IsEditAllowed = value;
                RaisePropertyChanged(() => IsEditAllowed);
                RaisePropertyChanged("ProceedVisible");
                RaisePropertyChanged("IsInputEnabled");
            }
        }

        public PersonalDataDecor PersonalData
        {
            get { return _personalData; }
            set
            {
                _personalData = value;
                RaisePropertyChanged(() => PersonalData);
                // Syncs the reference books to newly assigned data. Citizenship falls back to
                // "RUS" when the data has none, and it is applied only if the book already has
                // entries.
                if (_personalData != null)
                {
                    GenderReferenceBook?.SetSelectedItemByKey(_personalData.Gender);
                    if (CitizenshipReferenceBook != null && CitizenshipReferenceBook.Dictionary.Any())
                    {
                        CitizenshipReferenceBook.SetSelectedItemByKey(_personalData.Citizenship ?? "RUS");
                    }
                }
                RaisePropertyChanged(() => HasPassport);
                RaisePropertyChanged(() => IsEditAllowed);
                RaisePropertyChanged(() => HasInn);
                RaisePropertyChanged(() => HasSnils);
                RaisePropertyChanged(() => MaleGender);
                RaisePropertyChanged("CanProceed");
                RaisePropertyChanged("NextButtonTitle");
                RaisePropertyChanged(() => IsDataModified);
            }
        }

        public bool HasSnils => PersonalData != null && !string.IsNullOrWhiteSpace(PersonalData.Snils);
        public bool HasInn => PersonalData != null && !string.IsNullOrWhiteSpace(PersonalData.Inn);
        public bool HasPassport => PersonalData?.Passport?.Entity != null;

        public DocumentDecor IdentityDocument
        {
            get { return _identityDocument; }
            set
            {
                _identityDocument = value;
                RaisePropertyChanged(() => IdentityDocument);
                RaisePropertyChanged(() => HasPassport);
            }
        }


        public bool MaleGender
        {
            // True only when the selected key is "M". The setter picks the "M" or "F" entry with
            // First, which throws if the dictionary holds no such key.
            get { return GenderReferenceBook.SelectedItem.Key.Equals("M"); }
            set
            {
                GenderReferenceBook.SelectedItem =
                    GenderReferenceBook.Dictionary.First(x => x.Key.Equals(value ? "M" : "F"));
                RaisePropertyChanged(() => MaleGender);
            }
        }

        public string CitizenshipText => CitizenshipReferenceBook.SelectedItem.Value.ToUpperFirst();

        public ReferenceBook GenderReferenceBook
        {
            get { return _genderReferenceBook; }
            set
            {
                _genderReferenceBook = value;
                RaisePropertyChanged(() => GenderReferenceBook);
            }
        }

        public ReferenceBook CitizenshipReferenceBook
        {
            get { return _citizenshipReferenceBook; }
            set
            {
                _citizenshipReferenceBook = value;
                RaisePropertyChanged(() => CitizenshipReferenceBook);
                RaisePropertyChanged(() => CitizenshipText);
            }
        }

        public ReferenceBook IdDocumentReferenceBook
        {
            get { return _idDocumentReferenceBook; }
            set
            {
                _idDocumentReferenceBook = value;
                RaisePropertyChanged(() => IdDocumentReferenceBook);
            }
        }


        public virtual bool IsDataModified
        {
            // True when the flag is set by a screen, or when both copies exist and
            // CompareByTrackChangesAttribute does not report them equal. Until loading has set
            // both copies, only the flag counts.
            get => _otherDataModified || PersonalData != null && TempPersData != null &&
                                              !PersonalData.CompareByTrackChangesAttribute(TempPersData);
            // Set by screens whose other fields (contacts) changed.
            set
            {
                _otherDataModified = value;
                RaisePropertyChanged(() => IsDataModified);
            }
        }

        private bool _otherDataModified;

        public PersonalDataDecor TempPersData
        {
            get
            {
                return _cachedPersData;
            }
            set
            {
                _cachedPersData = value;
                RaisePropertyChanged(() => TempPersData);
            }
        }




        /// <summary>
        /// An async void override, so callers cannot await it. Handlers are attached only after
        /// loading finishes, so selections made by the PersonalData setter during loading are not
        /// written back. If loading leaves PersonalData null, no handlers are attached at all.
        /// </summary>
        public override async void Activated()
        {
            base.Activated();
            ShowIndicator();
            UserOid = Settings.ValnozoOid;
            await MultipartDataLoadOnViewLoaded();
            HideIndicator();
            if (PersonalData != null)
            {
                PersonalData.PropertyChanged += CheckPersonalDataChanges;

                if (GenderReferenceBook != null)
                {
                    GenderReferenceBook.PropertyChanged += GenderReferenceBookPropertyChanged;
                }

                if (CitizenshipReferenceBook != null)
                {
                    CitizenshipReferenceBook.PropertyChanged += CitizenshipReferenceBookPropertyChanged;
                    if (CitizenshipReferenceBook.Dictionary.Any())
                    {
                        // Unlike the PersonalData setter, there is no "RUS" fallback here; the
                        // data's own Citizenship key is passed as is.
                        CitizenshipReferenceBook.SetSelectedItemByKey(PersonalData.Citizenship);
                    }
                    RaisePropertyChanged(() => CitizenshipText);
                }
            }
        }

        protected virtual async Task MultipartDataLoadOnViewLoaded()
        {
            // A copy saved by an earlier Deactivated call takes precedence as the editable data.
            // It is deep-copied so the stored instance is not edited in place.
            var tempVerPersData = Settings.TempVerificationPersonalData;
            if (tempVerPersData != null) PersonalData = tempVerPersData.DeepCopy();

            ShowIndicator();
            var personalDataResponse = await ProfileContentProvider.GetPersonalData(UserOid);
            // If the response is rejected, the method returns before any baseline is set. A
            // restored copy then stays in place with TempPersData unchanged.
            if (!CheckServiceResponse(personalDataResponse, ViewLoaded))
                return;
            var personalData = personalDataResponse.Data;

            // Separate deep copies keep the baseline and the editable data independent, so edits
            // never alter the snapshot they are compared against.
            TempPersData = new PersonalDataDecor(personalData.DeepCopy());
            // When a saved copy was restored, it is kept, so its edits show as modified against
            // the fresh server baseline.
            if (tempVerPersData == null) PersonalData = new PersonalDataDecor(personalData.DeepCopy());
        }


        /// <summary>
        /// Any property change on the editable data re-raises the properties derived from it, which
        /// keeps the modified state and proceed controls current.
        /// </summary>
        private void CheckPersonalDataChanges(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(() => IsDataModified);
            RaisePropertyChanged("CanProceed");
            RaisePropertyChanged("ProceedVisible");
        }

        private void GenderReferenceBookPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to the selection are copied into the data; other notifications from the
            // book are ignored.
            if (e.PropertyName == "SelectedItem")
            {
                PersonalData.Gender = GenderReferenceBook.SelectedItem.Key;
            }
        }

        private void CitizenshipReferenceBookPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedItem")
            {
                PersonalData.Citizenship = CitizenshipReferenceBook.SelectedItem.Key;
            }
        }

        public override void Deactivated()
        {
            base.Deactivated();

            // The current edits are saved so the next Activated call can restore them instead of
            // the server copy.
            if (PersonalData?.Entity != null)
                Settings.TempVerificationPersonalData = PersonalData.DeepCopy();

            // Mirrors the subscriptions made in Activated, so reactivating does not attach the
            // same handlers twice.
            if (PersonalData != null)
            {
                PersonalData.PropertyChanged -= CheckPersonalDataChanges;
            }
            if (GenderReferenceBook != null)
            {
                GenderReferenceBook.PropertyChanged -= GenderReferenceBookPropertyChanged;
            }
            if (CitizenshipReferenceBook != null)
            {
                CitizenshipReferenceBook.PropertyChanged -= CitizenshipReferenceBookPropertyChanged;
            }
        }
    }
}
