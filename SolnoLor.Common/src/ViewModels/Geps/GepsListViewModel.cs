/*
 * Shows a paged list of message threads for one folder type, loading them from the content
 * provider in portions and merging each portion into the bound Messages collection, newest first.
 * Activated checks host reachability and fetches personal data. It then either loads the first
 * portion for a confirmed profile or shows a not-allowed text chosen from the profile and
 * verification settings. Search, refresh and show-more all go through LoadMessagePortion, which
 * shares a paging cursor taken from the last merged item. Delete and restore go through a
 * confirmation dialog, remove matching threads locally, raise DeleteRestore and force the badge
 * counters to update.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Common.Component;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Map;
using SolnoLor.Common.ViewModels.Profile;
using SolnoLor.Common.ViewModels.Verification;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Geps;
using SolnoLor.Utilities.TargetPlatform;

namespace SolnoLor.Common.ViewModels.Geps
{
	public class GepsListViewModel : BaseGepsListViewModel
	{
		/// <summary>
		/// Number of items requested per call; a returned portion with at least this many items
		/// turns CanShowMore on.
		/// </summary>
		private const int PORTION_SIZE = 20;

		private readonly ICommonObjectsService _commonObjectsService;

		private bool _canShowMore;
		private MvxCommand<CoreMessage> _deleteRestoreThreadCommand;
		private bool _gepsNotAllowed;
		private string _gepsNotAllowedText;
		/// <summary>
		/// Paging cursor: the id and update time of the last item in Messages after a merge, both
		/// reset to null when a load starts from scratch.
		/// </summary>
		private long? _lastMessageId;

		private long? _lastUpdateTime;
		private GepsMessageType _listType;
		private string _loadStatus;
		private MvxCommand _noDataBannerCommand;
		private PersonalDataDecor _personalData;
		private MvxCommand _searchCommand;
		private string _searchText;
		private MvxCommand<CoreMessage> _showDetailsCommand;
		private MvxCommand _showMoreCommand;
		private MvxCommand _showFoldersCommand;

		public GepsListViewModel(IGepsContentProvider gepsContentProvider, ICommonObjectsService commonOjbectsService)
			: base(gepsContentProvider)
		{
			_commonObjectsService = commonOjbectsService;
			Messages = new ObservableCollection<CoreMessage>();
		}

		#region Properties

		public string LoadStatus
		{
			get { return _loadStatus; }
			set
			{
				_loadStatus = value;
				RaisePropertyChanged(() => LoadStatus);
			}
		}

		public bool IsEmptyMessagesStringVisible
		{
			// True only when the list is empty and SearchText.HasValue() holds, so this flag
			// concerns an empty search result rather than an empty folder.
			get { return Messages != null && Messages.Count == 0 && SearchText.HasValue(); }
		}

		public GepsMessageType ListType
		{
			get { return _listType; }
			set
			{
				_listType = value;
				RaisePropertyChanged(() => ListType);
				// PageTitle is derived from ListType, so it is raised here too.
				RaisePropertyChanged(() => PageTitle);
			}
		}

		public override string PageTitle
		{
			get { return GepsMessageTypeHelper.GetFriendlyNameByType(ListType); }
		}

		public bool GepsNotAllowed
		{
			get { return _gepsNotAllowed; }
			set
			{
				_gepsNotAllowed = value;

				RaisePropertyChanged(() => GepsNotAllowed);
			}
		}

		public string GepsNotAllowedText
		{
			get { return _gepsNotAllowedText; }
			set
			{
				_gepsNotAllowedText = value;

				RaisePropertyChanged(() => GepsNotAllowedText);
			}
		}

		public string SearchText
		{
			get { return _searchText; }
			set
			{
				// The comparison ignores case, so changing only letter case stores nothing and
				// raises nothing; the first assignment always stores because _searchText starts as
				// null.
				if (_searchText == null || !_searchText.Equals(value, StringComparison.OrdinalIgnoreCase))
				{
					_searchText = value;

					RaisePropertyChanged(() => SearchText);
					RaisePropertyChanged(() => EmptyMessagesString);
				}
			}
		}

		public ObservableCollection<CoreMessage> Messages { get; private set; }

		public bool IsArchivedMessages
		{
			get { return ListType == GepsMessageType.Deleted; }
		}

		[Obsolete("Не ипользовать, т.к. из-за бага на беке в одном списке могут быть и удаленные и неудаленные")]
		public string DeleteRestoreButtonText
		{
			get
			{
				return IsArchivedMessages
					? StringResources.Restore
					: StringResources.Delete;
			}
		}

		public ICommand ShowFoldersCommand
		{
			get
			{
				// Commands are created on first access and then reused.
				_showFoldersCommand = _showFoldersCommand ?? new MvxCommand(DoShowFoldersCommand);
				return _showFoldersCommand;
			}
		}

		#region Commands

		public ICommand SearchCommand
		{
			get
			{
				_searchCommand = _searchCommand ?? new MvxCommand(DoSearchCommand);
				return _searchCommand;
			}
		}

		public ICommand ShowMoreCommand
		{
			get
			{
				_showMoreCommand = _showMoreCommand ?? new MvxCommand(DoShowMoreCommand);
				return _showMoreCommand;
			}
		}

		public ICommand ShowDetailsCommand
		{
			get
			{
				_showDetailsCommand = _showDetailsCommand ?? new MvxCommand<CoreMessage>(DoShowDetailsCommand);
				return _showDetailsCommand;
			}
		}

		public ICommand DeleteRestoreThreadCommand
		{
			get
			{
				_deleteRestoreThreadCommand = _deleteRestoreThreadCommand ?? new MvxCommand<CoreMessage>(DoDeleteRestoreThreadCommand);
				return _deleteRestoreThreadCommand;
			}
		}

		public ICommand NoDataBannerCommand
		{
			get
			{
				_noDataBannerCommand = _noDataBannerCommand ?? new MvxCommand(DoNoDataBannerCommand);
				return _noDataBannerCommand;
			}
		}

		#endregion

		#endregion

		public bool CanShowMore
		{
			get { return _canShowMore; }
			set
			{
				_canShowMore = value;
				RaisePropertyChanged(() => CanShowMore);
			}
		}

		public string EmptyMessagesString
		{
			get
			{
				// An empty list with search text gives the search-no-data text; otherwise the text
				// depends on the folder, with Unknown sharing the inbox text.
				if (Messages.Count == 0 && !string.IsNullOrEmpty(SearchText))
					return StringResources.SearchNoData;
				switch (ListType)
				{
					case GepsMessageType.Unknown:
						return StringResources.GepsList_NoInboxLetters;
					case GepsMessageType.Inbox:
						return StringResources.GepsList_NoInboxLetters;
					case GepsMessageType.Outbox:
						return StringResources.GepsList_NoOutboxLetters;
					case GepsMessageType.Draft:
						return StringResources.GepsList_NoDrafts;
					case GepsMessageType.Deleted:
						return StringResources.GepsList_NoDeletedLetters;
					default:
						return StringResources.SearchNoData;
				}
			}
		}

		public void Init(int typeNumber)
		{
			// The number is cast straight to the enum with no range check; a value with no named
			// member falls to the default branch of EmptyMessagesString.
			ListType = (GepsMessageType)typeNumber;
		}

		private void DoShowFoldersCommand()
		{
			// На iOS основной список ГЭПСа не закрывается при переходе в просмотр папок
			if (Mvx.Resolve<ITargetPlatform>().Platform != Utilities.TargetPlatform.Platform.Droid)
			{
				// On platforms other than Android only the inbox opens the folder view; any other
				// list type closes this view model instead.
				if (_listType == GepsMessageType.Inbox)
				{
					ShowViewModel<GepsFolderViewModel>(new {type = (int)ListType});
				}
				else
				{
					Close(this);
				}
			}
			else
			{
				ShowViewModel<GepsFolderViewModel>(new {type = (int)ListType});
			}
		}

		private void DoNoDataBannerCommand()
		{
			// Relies on _personalData having been assigned in Activated. A lite profile goes to
			// the profile view while verification is in progress and to passport verification
			// otherwise; a standard profile goes to the map; other profiles do nothing.
			if (_personalData.IsLiteProfile)
			{
				if (Helpers.Settings.VerifiсationInProgress)
				{
					ShowViewModel<ProfileViewModel>();
					return;
				}

				ShowViewModel<VerificationPassportViewModel>();
				return;
			}
			if (_personalData.IsStandardProfile)
			{
				ShowViewModel<Map.MapViewModel>();
			}
		}

		/// <summary>
		/// Handlers receive false when the confirmation is cancelled and true after a confirmed
		/// action.
		/// </summary>
		public EventHandler<bool> DeleteRestore;

		private void CallDeleteRestore(bool value)
		{
			// EmptyMessagesString is raised only when a handler is attached, while the badge
			// counters are refreshed in both cases.
			if (DeleteRestore != null)
			{
				DeleteRestore(this, value);
				RaisePropertyChanged(() => EmptyMessagesString);
			}
			Mvx.Resolve<BadgeContainer>().UpdateCounters(forceUpdate: true, badgeType: BadgeType.Geps);
		}

		private void DoDeleteRestoreThreadCommand(CoreMessage thread)
		{
			// The category decides the prompt: a draft gets the draft-deletion text, a deleted
			// thread is offered a move back to the folder named from its DirectionCode, and
			// anything else is offered a move to the deleted folder.
			GepsMessageType messCode = GepsMessageTypeHelper.GetTypeByMnemonic(thread.CategoryCode);
			Mvx.Resolve<Acr.UserDialogs.IUserDialogs>()
				.Confirm(new Acr.UserDialogs.ConfirmConfig
				{
					Message = messCode == GepsMessageType.Draft
							? StringResources.GepsList_DraftWillBeDeleted : string.Format(StringResources.GepsList_WannaMoveToFormat,
							  messCode == GepsMessageType.Deleted
								  ? GepsMessageTypeHelper.GetFriendlyNameByType(GepsMessageTypeHelper.GetTypeByMnemonic(thread.DirectionCode))
								  : StringResources.GepsFolderName_Deleted),
					OnAction = async confirmed =>
					{
						if (!confirmed)
						{
							CallDeleteRestore(false);
							return;
						}

						BaseServiceResponse<BaseResponse> deleteRestoreResponse;
						// Only a thread from the deleted category calls RestoreThread; a missing
						// ThreadId is sent as -1.
						if (messCode == GepsMessageType.Deleted)
						{
							ShowIndicator(StringResources.Restoring);
							deleteRestoreResponse = await GepsContentProvider.RestoreThread(new[] { thread.ThreadId ?? -1 });
						}
						else
						{
							ShowIndicator(StringResources.Deleting);
							deleteRestoreResponse = null;
						}

						HideIndicator();
						// Threads are removed locally only when the response passes
						// CheckServiceResponse, but CallDeleteRestore(true) runs either way.
						if (CheckServiceResponse(deleteRestoreResponse, false))
						{
							RemoveMessagesByThreadId(thread.ThreadId);
						}

						CallDeleteRestore(true);
						RaisePropertyChanged(() => Messages);
					},
					OkText = StringResources.Yes,
					CancelText = StringResources.Cancel
				});
		}

		private async void DoSearchCommand()
		{
			ShowBackgroundIndicator();
			// Restarts from the first page with a forced update, using the background indicator
			// instead of the loading one.
			await LoadMessagePortion(true, showIndicator: false, forceUpdate: true);
			HideBackgroundIndicator();
		}

		private void DoShowDetailsCommand(CoreMessage thread)
		{
			// Stores the ids of every listed thread in list order, with a missing id as -1, before
			// opening the details; a missing MessageId is passed as 0.
			Helpers.Settings.GepsNearbyMessages = Messages.Select(x => x.ThreadId ?? -1).ToArray();
			ShowViewModel<GepsMessageDetailsViewModel>(new
			{
				threadId = thread.ThreadId ?? -1,
				messageType = (int)ListType,
				lastMessageId = thread.MessageId ?? 0
			});
		}

		private async void DoShowMoreCommand()
		{
			// Appends the next portion after the current cursor, with the loading indicator shown.
			await LoadMessagePortion(false, true);
		}

		protected override async void DoRefreshCommand()
		{
			// When the host is unreachable the method returns early and the base refresh is
			// skipped as well.
			if (!CheckHostReachability(true, null, "http://ya.ru/"))
				return;

			// Reloads from scratch only if data was loaded before; the base refresh runs after
			// that in every reachable case.
			if (IsDataLoaded)
				await LoadMessagePortion(true, true, true);

			base.DoRefreshCommand();
		}

		/// <summary>
		/// Automatic reporting is off because Activated reports its own event with the folder name
		/// as parameter.
		/// </summary>
		protected override bool AutoReportToMetricaOnActivated
		{
			get { return false; }
		}

		public override async void Activated()
		{
			base.Activated();

			ReportMetricaEvent(MetrikaEvents.GepsList, GepsMessageTypeHelper.GetFriendlyNameByType(ListType), "parameter");

			if (!CheckHostReachability(true, null, "http://ya.ru/"))
				return;

			ShowIndicator(StringResources.Loading);

			_personalData = await Mvx.Resolve<IProfileComponent>().GetPersonalData();
			if (_personalData == null)
			{
				HideIndicator();
				Close(this);
				return;
			}
			if (_personalData.IsConfirmedProfile)
			{
				CheckOlineGepsStatus();
				GepsNotAllowed = false;
				// The first activation with an empty list loads a portion. Later activations only
				// drop a thread whose id is stored under "geps_deleted_id", and the key is cleared
				// first so that id is handled once.
				if (Messages == null || !Messages.Any())
				{
					await LoadMessagePortion(true, true);
				}
				else
				{
					var deletedThreadId = _commonObjectsService.GetObjectByKey<long?>("geps_deleted_id");
					if (deletedThreadId != null && deletedThreadId > 0)
					{
						_commonObjectsService.ClearValueByKey<long?>("geps_deleted_id");
						RemoveMessagesByThreadId(deletedThreadId);
					}
				}
			}
			else
			{
				// For an unconfirmed profile, a SNILS value gives the level 2 alert; otherwise the
				// level 1 alert is used, replaced by the failed or in-progress text when a
				// verification request id is stored.
				if (_personalData.Snils.HasValue())
					GepsNotAllowedText = StringResources.GepsList_Level2Alert;
				else
				{
					GepsNotAllowedText = StringResources.GepsList_Level1Alert;
					if (!string.IsNullOrEmpty(Helpers.Settings.VerificationRequestId))
						GepsNotAllowedText = Helpers.Settings.IsVerificationFailed
							? StringResources.GepsVerificationFailed : StringResources.GepsVerificationInProgress;
				}
				GepsNotAllowed = true;
				// Marks data as loaded even though nothing was fetched for this profile.
				DataLoaded();
			}

			HideIndicator();
		}

		private void RemoveMessagesByThreadId(long? threadId)
		{
			if (!threadId.HasValue)
			{
				return;
			}

			// Matches are copied to a list first, since removing items from the collection while
			// the Where query is still enumerating it would throw.
			foreach (
				CoreMessage thread in
					Messages.Where(y => y.ThreadId.HasValue && y.ThreadId == threadId).ToList())
			{
				Messages.Remove(thread);
			}

			RaisePropertyChanged(() => Messages);
		}

		private async Task LoadMessagePortion(bool clearLoad, bool showIndicator, bool forceUpdate = false)
		{
			if (showIndicator)
				ShowIndicator(StringResources.Loading);

			LoadStatus = StringResources.DebtsStatusBarUpdating;
			// Resetting the cursor makes the provider receive null id and time, i.e. a request for
			// the first page.
			if (clearLoad)
			{
				_lastMessageId = null;
				_lastUpdateTime = null;
			}
			BaseServiceResponse<GepsGetByCategoryResponse> response = await GepsContentProvider.GetMessagesByCategory(
				GepsMessageTypeHelper.GetMnemonicByType(ListType),
				_lastMessageId,
				PORTION_SIZE,
				SearchText,
				false,
				_lastUpdateTime,
				forceUpdate);

			if (CheckServiceResponse(response))
			{
				// Messages is cleared only after a successful response, so a failed reload keeps
				// the old list and shows the error status.
				if (clearLoad)
					Messages.Clear();

				SetData(response.Data);
			}
			else
			{
				LoadStatus = StringResources.DebtsStatusBarError;
			}

			// The indicator is hidden and DataLoaded and PortionLoaded are raised on success and
			// failure alike, even when no indicator was shown.
			HideIndicator();
			DataLoaded();

			if (PortionLoaded != null)
				PortionLoaded(this, null);
		}

		public EventHandler PortionLoaded;

		private void SetData(GepsGetByCategoryResponse data)
		{
			// MergeMessages replaces Messages with a new collection, which is why Messages is
			// raised below.
			MergeMessages(data.MessageList);
			if (Messages.Any())
			{
				var lastMethod = Messages.Last();
				_lastMessageId = lastMethod.MessageId;
				_lastUpdateTime = lastMethod.UpdateDateMilliseconds;
			}

			// For example, 20 returned items enable show-more and 13 disable it; a final page of
			// exactly 20 leaves it on for one more request.
			CanShowMore = data.MessageList.Count >= PORTION_SIZE;
			RaisePropertyChanged(() => Messages);
			RaisePropertyChanged(() => CanShowMore);

			LoadStatus = GetLoadStatus(data.CacheCreateDate);
		}

		/// <summary>
		/// Worked cases: null gives the recent text. With a cache at 09:00 today, 09:03 gives
		/// recent, 09:07 gives the five-minute text and 09:30 gives the time format. Any cache from
		/// another day gives the date format, whatever the difference.
		/// </summary>
		private string GetLoadStatus(DateTime? cacheDate)
		{
			if (cacheDate != null)
			{
				TimeSpan timeDiff = DateTime.Now - cacheDate.Value;

				if (timeDiff.TotalMinutes >= 5 && timeDiff.TotalMinutes <= 10)
					return StringResources.DebtsStatusBarFiveMin;

				if (timeDiff.TotalMinutes > 10)
				{
					if (cacheDate.Value.Date == DateTime.Today)
						return string.Format(StringResources.DebtsStatusBarUpdateTime, cacheDate);
				}

				if (cacheDate.Value.Date != DateTime.Today)
					return string.Format(StringResources.DebtsStatusBarUpdateDate, cacheDate);
			}

			return StringResources.DebtsStatusBarRecent;
		}

		private void MergeMessages(IEnumerable<CoreMessage> items)
		{
			// Starts from the current items and adds only incoming ones whose MessageId is not
			// already present.
			var sumThreads = Messages.ToList();

			if (_comparer == null)
				_comparer = new GepsListMesageEqualityComparer();

			foreach (CoreMessage item in items)
			{
				if (!sumThreads.Contains(item, _comparer))
					sumThreads.Add(item);
			}

			// Sorts by UpdateDateMilliseconds descending; items without a time go after all items
			// that have one, and two items without a time compare equal.
			sumThreads.Sort((x, y) =>
			{
				if (!y.UpdateDateMilliseconds.HasValue)
					return x.UpdateDateMilliseconds.HasValue ? -1 : 0;

				if (x.UpdateDateMilliseconds > y.UpdateDateMilliseconds)
					return -1;

				return x.UpdateDateMilliseconds == y.UpdateDateMilliseconds ? 0 : 1;
			});

			// The list is replaced rather than updated in place, so bindings must pick up the new
			// Messages instance.
			Messages = sumThreads.ToObservableCollection();
		}

		#region Класс GepsListMesageEqualityComparer

		private
			/// <summary>
			/// Класс для определения равенства элементов списка сообщений
			/// </summary>
			class GepsListMesageEqualityComparer : IEqualityComparer<CoreMessage>
		{
			/// <summary>
			/// Messages with the same MessageId count as equal, including two messages whose ids
			/// are both null.
			/// </summary>
			public bool Equals(CoreMessage x, CoreMessage y)
			{
				return x.MessageId == y.MessageId;
			}

			public int GetHashCode(CoreMessage obj)
			{
				return obj.GetHashCode();
			}
		}

		/// <summary>
		/// Created on the first merge and reused afterwards.
		/// </summary>
		private GepsListMesageEqualityComparer _comparer;

		#endregion
	}
}
