/*
 * Backs the profile screen that lists the user's vehicles, each wrapped in a
 * PrivateDataTransportViewModel card with its own edit state. Activated fills Transports from the
 * cache or the profile provider and subscribes to every card, so a change to a card's
 * ValuesModified updates IsDataModified and IsFieldsFilledAndValidated. The add, edit and delete
 * commands change the list locally, and adding first saves any pending cards. Saving runs through
 * CreateOrUpdateAllVehicles, which validates the cards, updates modified existing cards, creates
 * new ones and refreshes the list's parent etag. The _savingInProgress flag guards saving against
 * re-entry, and OnSaveComplete, RemoveConfirmed and TransportAdded tell the view about each
 * outcome.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.ContentProviders;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Entities;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Profile;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Helpers;
using SolnoLor.Utilities.TargetPlatform;

namespace SolnoLor.Common.ViewModels.Profile
{
    public class VehiclesViewModel : BaseProfileDataViewModel
    {
        #region Fields
        /// <summary>
        ///     Интерфейс сервиса диалогов
        /// </summary>
        private readonly IUserDialogs _userDialogService;

        /// <summary>
        ///     Команда удаления
        /// </summary>
        private MvxCommand<PrivateDataTransportViewModel> _deleteCommand;

        /// <summary>
        ///     Команда редактирования
        /// </summary>
        private MvxCommand<PrivateDataTransportViewModel> _editCommand;

        /// <summary>
        ///     Команда добавления
        /// </summary>
        private MvxCommand _addCommand;

        /// <summary>
        ///     Команда открытия экрана с информацией о гос. номере а/м
        /// </summary>
        private MvxCommand _showCarNumberInfoCommand;

        /// <summary>
        ///     Etag-записи всех ТС в Профиле
        /// </summary>
        private string _parentEtag;

        /// <summary>
        ///     Показывают, доступна ли кнопка "Сохранить"
        /// </summary>
        private bool _canSave;

        /// <summary>
        ///     Назначение этого поля - предотвратить повторное срабатывание сохранения транспорта 
        ///     для случаев, когда пользователь на странице транспорта пинает популярную кнопку
        /// </summary>
        private bool _savingInProgress;
        #endregion

        #region Events
        /// <summary>
        /// Событие, сигнализирующее о завершении сохранения сведений транспорта (успешном или неуспешном).
        /// Первый параметр: true - при успешной записи, false - при неудачной записи
        /// </summary>
        public event EventHandler<bool> OnSaveComplete;

        /// <summary>
        /// Событие, сигнализирующее о подтверждении удаления транспорта
        /// Первый параметр: true - при удалении, false - при отмене удаления
        /// </summary>
        public event EventHandler<bool> RemoveConfirmed;

        /// <summary>
        /// Событие, сигнализирующее о добавлении транспорта
        /// </summary>
        public event EventHandler TransportAdded;
        #endregion

        #region Properties
        /// <summary>
        ///     Нужно ли перезапросить Данные
        /// </summary>
        public bool NeedUpdate { get; set; } = true;

        /// <summary>
        ///     Показывает, доступна ли кнопка "Сохранить"
        /// </summary>
        public bool CanSave
        {
            get { return _canSave; }
            set
            {
                // The notification is raised on every assignment, even when the value is
                // unchanged.
                _canSave = value;
                RaisePropertyChanged(() => CanSave);
            }
        }

        /// <summary>
        ///     Важные ТС
        /// </summary>
        private ResettableObservableCollection<PrivateDataTransportViewModel> _transports =
            new ResettableObservableCollection<PrivateDataTransportViewModel>();

        /// <summary>
        ///     Тайтл страницы
        /// </summary>
        public override string PageTitle
        {
            get { return StringResources.PrivateDataTransportVehicles; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The dialog service is used for the delete confirmation, the add refusal and the
        /// duplicate-STS alert. The other two services go to the base class.
        /// </summary>
        public VehiclesViewModel(IUserDialogs userDialogService, IProfileContentProvider profileContentProvider, ICommonObjectsService commonObjectsService)
            : base(profileContentProvider, commonObjectsService)
        {
            _userDialogService = userDialogService;
        }

        /// <summary>
        ///   Транспорты
        /// </summary>
        public ResettableObservableCollection<PrivateDataTransportViewModel> Transports
        {
            get { return _transports; }
            set
            {
                // Assigning a new collection subscribes each of its cards, so changes inside cards
                // loaded later still reach IsDataModified. DataLoaded is called even when the
                // value is null.
                _transports = value;
                RaisePropertyChanged(() => Transports);

                if (_transports != null)
                {
                    foreach (var c in _transports)
                    {
                        SubscribeVehicleToPropertyCahnged(c);
                    }
                }

                DataLoaded();
            }
        }

        /// <summary>
        ///   Заполнено ли хоть одно поле во всех карточках ТС (+валидно)
        /// </summary>
        public bool IsFieldsFilledAndValidated
        {
            get
            {
                // Validation runs here without alerts, because bindings read this property often.
                // An empty list gives false, since Any finds no modified card.
                return Validate(false)
                    && Transports.Any(x => x.ValuesModified);
            }
        }
        #endregion

        #region Commands
        /// <summary>
        ///     Команда удаления
        /// </summary>
        public ICommand DeleteCommand
        {
            // Each command is created on first access and then reused.
            get { return _deleteCommand = _deleteCommand ?? new MvxCommand<PrivateDataTransportViewModel>(DoDeleteCommand); }
        }

        /// <summary>
        ///     Команда добавления
        /// </summary>
        public ICommand AddCommand
        {
            get { return _addCommand = _addCommand ?? new MvxCommand(DoAddCommand); }
        }

        /// <summary>
        ///     Команда редактирования
        /// </summary>
        public ICommand EditCommand
        {
            get { return _editCommand = _editCommand ?? new MvxCommand<PrivateDataTransportViewModel>(DoEditCommand); }
        }

        /// <summary>
        ///     Команда открытия экрана с информацией о гос. номере а/м
        /// </summary>
        public ICommand ShowCarNumberInfoCommand
        {
            get { return _showCarNumberInfoCommand = _showCarNumberInfoCommand ?? new MvxCommand(DoShowCarNumberInfoCommand); }
        }
        #endregion

        /// <summary>
        ///     Действие при нажатии на удаление
        /// </summary>
        /// <param name="veh">Транспорт</param>
        private void DoDeleteCommand(PrivateDataTransportViewModel veh)
        {
            //Если выбранный транспорт на редактировании, то кнопка "Сохранить" недоступна
            if (veh.SelectedForEdit)
            {
                // Deleting the card that is open for editing leaves nothing to save, so the Save
                // button is turned off.
                CanSave = false;
            }

            //Если данные ТС передавались на сервер
            if (!veh.IsNew)
            {
                // A card already stored on the server needs confirmation and a server call. A new
                // card is dropped at once in the else branch.
                _userDialogService.Confirm(new ConfirmConfig
                {
                    Message = string.Format(StringResources.Vehicles_ConfirmDeleteFormat, veh.RegistrationNumber),
                    OkText = StringResources.Yes,
                    CancelText = StringResources.Cancel,
                    OnAction = async okPressed =>
                    {
                        if (okPressed)
                        {
                            ShowIndicator();
                            var res = await ProfileContentProvider.DeleteVehicle(veh.Entity, UserOid);
                            HideIndicator();

                            // RemoveConfirmed(true) fires as soon as the call returns, whether the
                            // server accepted the deletion or not.
                            RemoveConfirmed?.Invoke(this, true);

                            if (CheckServiceResponse(res, false))
                            {
                                // The card leaves the list only when the service response passes
                                // the check, so a failed deletion keeps it visible.
                                Transports.Remove(veh);
                                RaisePropertyChanged(() => Transports);
                            }

                            // The deletion changes the list's etag on the server, and the next
                            // creation must send the fresh one.
                            await RefreshEtag(UserOid);
                            RaisePropertyChanged(() => IsFieldsFilledAndValidated);
                        }
                        else
                        {
                            RemoveConfirmed?.Invoke(this, false);
                        }
                    }
                });
            }
            else
            {
                // A card with IsNew set was never sent, so no server call or confirmation is
                // needed.
                Transports.Remove(veh);
                RaisePropertyChanged(() => Transports);
                RaisePropertyChanged(() => IsFieldsFilledAndValidated);
            }
        }

        /// <summary>
        ///     Действие при нажатии на добавление
        /// </summary>
        private async void DoAddCommand()
        {
            if (Transports == null)
                return;

            // CanSave is set before the checks below, so it stays true even when the add is then
            // refused.
            CanSave = true;

            // A new card is refused while the last card still lacks a registration number or an
            // STS. An empty list skips this check.
            var last = Transports.LastOrDefault();
            if (last != null
                && (!last.RegistrationNumber.HasValue() || !last.Sts.HasValue()))
            {
                _userDialogService.Alert(StringResources.Vehicles_CantAdd);
                return;
            }

            // Validation here shows its alerts, so the user learns why nothing was added.
            if (!Validate(true))
                return;

            // Pending cards are saved before the blank card exists, so the blank card is never
            // part of this save. The new card is added whatever the save outcome, since the task
            // returns no result.
            await CreateOrUpdateAllVehicles();

            // The blank card opens in edit mode and carries a placeholder name until the user
            // fills it.
            var veh = new PrivateDataTransportViewModel
            {
                SelectedForEdit = true,
                Name = StringResources.Vehicles_DummyName
            };

            // Without this subscription, edits to the new card would not update IsDataModified.
            SubscribeVehicleToPropertyCahnged(veh);

            Transports.Add(veh);
            RaisePropertyChanged(() => Transports);

            TransportAdded?.Invoke(this, new EventArgs());
        }

        /// <summary>
        ///     Действие при нажатии на редактирование
        /// </summary>
        private void DoEditCommand(PrivateDataTransportViewModel veh)
        {
            // Several cards can be in edit mode at once, because other cards are not switched off
            // here.
            veh.SelectedForEdit = true;

            CanSave = true;

            // The collection itself does not change here, so a forced reset makes the bound list
            // redraw the card in its edit state.
            Transports.ForceReset();
        }

        #region Methods
        /// <summary>
        ///     Действие при нажатии "Сохранить"
        /// </summary>
        protected override async void DoSaveCommand()
        {
            // The reachability check receives this method as its argument, and the save runs only
            // when the check returns true.
            if (CheckHostReachability(DoSaveCommand))
            {
                await CreateOrUpdateAllVehicles();
            }
        }

        /// <summary>
        ///     Действие при нажатии на команду "Узнать гос. номер а/м"
        /// </summary>
        private void DoShowCarNumberInfoCommand()
        {
            ShowViewModel<CarNumberInfoViewModel>();
        }

        /// <summary>
        ///     Создать или обновить все переданные карточки ТС
        /// </summary>
        private async Task CreateOrUpdateAllVehicles()
        {
            // Validation runs silently, and a failure is still reported through
            // OnSaveComplete(false) so the view can react. This happens before the re-entry guard,
            // so a failing call is reported even while another save is running.
            if (!Validate(false))
            {
                OnSaveComplete?.Invoke(this, false);
                return;
            }

            // A second call while a save is awaiting returns at once and raises no event, so the
            // running save's completion is the only one reported.
            if (_savingInProgress)
                return;
            _savingInProgress = true;

            #region Изменение на "транс" многие латинские буквы, которые вводит пользователь
            foreach (var t in Transports)
            {
                // Every card is normalised, modified or not, so the values sent and stored use
                // Cyrillic letters.
                t.RegistrationNumber = TextHelper.ReplaceLatinWithCyrillic(t.RegistrationNumber);
                t.Sts = TextHelper.ReplaceLatinWithCyrillic(t.Sts);
            }
            #endregion

            // When the host is unreachable, only the guard flag is cleared. No indicator was shown
            // yet, and no event fires.
            if (CheckHostReachability(DoSaveCommand))
            {
                // Existing cards are sent only when modified. New cards are always created, even
                // if untouched.
                var notNew = Transports.Where(x => !x.IsNew && x.ValuesModified).ToArray();
                var isNew = Transports.Where(x => x.IsNew).ToArray();

                // The indicator and the first etag refresh happen only when there is something to
                // send.
                if (notNew.Any() || isNew.Any())
                {
                    ShowIndicator(StringResources.SavingData);

                    await RefreshEtag(UserOid);
                }

                var isError = false;
                Error anError = null;

                if (notNew.Any())
                {
                    foreach (var vehicle in notNew)
                    {
                        // Updates run one after another. A failed card stays in edit mode, and a
                        // later error overwrites anError, so only the last one is shown.
                        var res = await ProfileContentProvider.UpdateVehicle(vehicle.Entity, UserOid);

                        if (res.HasError)
                        {
                            isError = true;
                            anError = res.Error;
                        }
                        else
                        {
                            // The server's new ETag is kept on the card so that its next update
                            // matches the stored version.
                            vehicle.Entity.ETag = res.Data.ETag;
                            vehicle.SelectedForEdit = false;
                            vehicle.ResetInitialValues();
                        }
                    }

                    // Updates change the list's parent etag, which the creations below must send.
                    // The result is ignored here.
                    await RefreshEtag(UserOid);
                }

                if (isNew.Any())
                {
                    foreach (var vehicle in isNew)
                    {
                        // Each creation sends the current _parentEtag and changes it on the
                        // server. That is why the etag is refreshed after every successful
                        // creation, before the next one.
                        var res = await CreateVehicle(vehicle, false);

                        if (res == null)
                        {
                            // A successful creation refreshes the etag. A failed refresh sets
                            // isError, and an error from an earlier update or creation is kept.
                            isError = await RefreshEtag(UserOid) || isError;
                        }
                        else
                        {
                            anError = res;
                            isError = true;
                        }
                    }
                }

                RaisePropertyChanged(() => Transports);

                if (isError)
                {
                    // An Error object means a server call failed. With no Error object, only an
                    // etag refresh failed. For example, if all calls succeed but the last refresh
                    // fails, the blocking 503 popup is shown.
                    if (anError != null)
                    {
                        ShowAlert(anError.Message, StringResources.Close, null,
                                string.Format("Ошибка сохранения данных {0}", anError.Code));
                    }
                    else
                    {
                        ShowBlockingPopup(new Error
                        {
                            Code = "503",
                            Message = CommonStrings.ServiceNotAvailable_VehiclesEdit,
                            Title = string.Empty
                        });
                    }

                    // On failure, cards that were not saved keep SelectedForEdit and their
                    // modified values, so the user can retry.
                    OnSaveComplete?.Invoke(this, false);
                }
                else
                {
                    // After a full success, every card leaves edit mode, including unmodified ones
                    // the user only opened.
                    foreach (var t in Transports.Where(x => x.SelectedForEdit))
                    {
                        t.SelectedForEdit = false;
                        t.ResetInitialValues();
                    }

                    OnSaveComplete?.Invoke(this, true);

                    RaisePropertyChanged(() => IsFieldsFilledAndValidated);
                }
                // Cards changed edit state in place, so a reset redraws them in both outcomes.
                Transports.ForceReset();

                // IsDataModified stays set after an error, so the screen still counts as having
                // unsaved data.
                if (!isError)
                    IsDataModified = false;

                // CanSave is cleared even after an error.
                CanSave = false;

                // The guard is cleared before the indicator is hidden, and both run on success and
                // on error.
                _savingInProgress = false;
                HideIndicator();
            }
            else
            {
                _savingInProgress = false;
            }
        }

        /// <summary>
        ///     Создать ТС в member-content
        /// </summary>
        private async Task<Error> CreateVehicle(PrivateDataTransportViewModel vehicle, bool showAlert)
        {
            // The parent etag of the whole list goes with the request. On error, the card is left
            // untouched and still counts as new.
            var resp = await ProfileContentProvider.CreateVehicle(vehicle.Entity, UserOid, _parentEtag);

            if (resp.HasError)
            {
                return resp.Error;
            }

            // Taking the server Id turns the card into an existing one (no longer IsNew), so later
            // saves update it rather than create it again.
            vehicle.SelectedForEdit = false;
            vehicle.Id = resp.Data.Id;
            vehicle.Entity.ETag = resp.Data.ETag;
            vehicle.ResetInitialValues();

            return null;
        }

        /// <summary>
        /// The method is async void, so the view does not wait for the load to finish.
        /// </summary>
        public override async void Activated()
        {
            base.Activated();

            // NeedUpdate stays true when nothing was loaded, so the next activation tries again.
            if (NeedUpdate)
            {
                Vehicles vehicles;
                // The cache is tried first, and the network is called only on a cache miss.
                var getFromCache = TryGetFromCache(out vehicles);

                if (!getFromCache)
                {
                    ShowIndicator();

                    var resp = await ProfileContentProvider.GetVehicles(UserOid);

                    HideIndicator();

                    if (CheckServiceResponse(resp))
                    {
                        vehicles = resp.Data;
                    }
                }

                // On a failed request vehicles stays null and the current list is kept.
                if (vehicles != null)
                {
                    NeedUpdate = false;

                    // Assigning through the property subscribes every card and calls DataLoaded.
                    Transports = new ResettableObservableCollection<PrivateDataTransportViewModel>(vehicles.Elements.Select(x => new PrivateDataTransportViewModel(x)).ToList());
                    _parentEtag = vehicles.ETag;
                }

                // On Android an empty list opens a blank card at once. This runs even when loading
                // failed and the list is still the initial empty one.
                if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.Droid
                    && !Transports.Any())
                {
                    DoAddCommand();
                }
            }
        }

        /// <summary>
        ///     Проверка уникальности СТС среди ТС
        /// </summary>
        private bool ValidateSorIdentityInTransports(bool showAlert)
        {
            // With zero or one card there is nothing to compare.
            if (Transports.Count <= 1)
                return true;

            // Each pair is compared once. With three cards the pairs are (0,1), (0,2) and (1,2),
            // and the scan stops at the first match.
            for (var i = 0; i < Transports.Count - 1; i++)
            {
                for (var j = i + 1; j < Transports.Count; j++)
                {
                    // This is plain string equality, so two cards whose STS are both null, or both
                    // the same empty string, count as duplicates.
                    if (Transports[i].Sts == Transports[j].Sts)
                    {
                        if (showAlert)
                        {
                            var message = string.Format(StringResources.GibddFinesRequest_EqualSorFormat,
                                    Transports[i].Name, Transports[j].Name);
                            _userDialogService.Alert(message, null, StringResources.OK);
                        }

                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// This is the only place cards get the handler. Both load-time cards and cards added by
        /// DoAddCommand pass through here.
        /// </summary>
        private void SubscribeVehicleToPropertyCahnged(PrivateDataTransportViewModel vehicle)
        {
            vehicle.PropertyChanged += VehiclePropertyChanged;
        }

        public override bool Validate(bool showAlert)
        {
            // Base validation runs first, and its failure stops the card checks. A null or empty
            // list passes on the base result alone.
            if (!base.Validate(showAlert))
                return false;

            if (_transports != null
                && _transports.Any())
            {
                // Each card is validated through the base overload for collections first, and then
                // STS uniqueness is checked across cards.
                if (!Validate(_transports, showAlert, ""))
                    return false;

                if (!ValidateSorIdentityInTransports(showAlert))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Reloads the vehicle list only to take its etags, and keeps the local card values.
        /// </summary>
        public async Task<bool> RefreshEtag(string oid)
        {
            var resp = await ProfileContentProvider.GetVehicles(oid);

            // Returns true when the list request fails and false on success, so the result means
            // "an error occurred". CreateOrUpdateAllVehicles adds it to isError after each
            // successful creation.
            if (resp.HasError)
                return true;

            // The list's parent etag is what CreateVehicle sends with the next creation.
            _parentEtag = resp.Data.ETag;

            if (resp.Data != null)
            {
                // The fresh list is stored through the container-resolved common objects service.
                Mvx.Resolve<ICommonObjectsService>().SetObject(resp.Data);
                foreach (var vehicle in _transports)
                {
                    // New cards have no server Id and are skipped. A card missing from the
                    // response keeps its old ETag.
                    if (vehicle.IsNew) continue;
                    var respVehicle = resp.Data.Elements.FirstOrDefault(x => x.Id == vehicle.Id);
                    if (respVehicle != null)
                    {
                        // The card's ETag is updated so that its next UpdateVehicle carries the
                        // current version.
                        vehicle.ETag = respVehicle.ETag;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The property name is compared as a string, so only ValuesModified changes are handled.
        /// </summary>
        private void VehiclePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ValuesModified")
            {
                // IsDataModified follows only the card that raised the event. For example, if card
                // A becomes modified and card B then returns to unmodified, IsDataModified ends as
                // false while A is still modified.
                IsDataModified = ((PrivateDataTransportViewModel)sender).ValuesModified;
                RaisePropertyChanged(() => IsFieldsFilledAndValidated);
            }
        }
        #endregion
    }
}
