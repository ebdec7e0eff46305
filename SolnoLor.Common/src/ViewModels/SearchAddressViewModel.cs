/*
 * Drives an address search screen where typing more than three characters starts a delayed lookup
 * of address suggestions, and choosing a suggestion normalizes it to coordinates, publishes them
 * through the messenger and closes the screen. SearchText is the entry point: its setter either
 * resets the screen or schedules Search. Search fills Suggestions and SearchTip and toggles
 * IsIndicatorVisible around the request. DoSelectEntryCommand ends by clearing SearchText, which
 * also resets the tip and empties the suggestion list before the screen closes.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Kladr;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Messages;

namespace SolnoLor.Common.ViewModels
{
    public class SearchAddressViewModel : BusyCapableViewModel
    {
        readonly IMvxMessenger _messenger;
        readonly IKladrContentProvider _kladrContentProvider;
        Timer _searchDelayTimer;
        
        ICommand _cancelCommand;
        ICommand _selectEntryCommand;

        #region Свойства
        #region ICommand
        public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new MvxCommand(DoCancelCommand));
        public ICommand SelectEntryCommand => _selectEntryCommand ?? (_selectEntryCommand = new MvxCommand<Address>(DoSelectEntryCommand));
        #endregion

        #region private properties
        string _searchString;
        string _searchTip;
        List<Address> _suggestions;
        bool _isIndicatorVisible;
        /// <summary>
        /// Fallback passed to GetDouble; a coordinate equal to it is treated as not found, so no
        /// message is published for it.
        /// </summary>
        double _defaultCoord;
        #endregion

        #region Public properties
        public string SearchText
        {
            get
            {
                return _searchString;
            }

            set
            {
                // Assigning the same text again is ignored, so it neither reschedules a search nor
                // clears the list.
                if (_searchString != value)
                {
                    _searchString = value;

                    // Null or empty text shows the start tip and clears suggestions; text of one
                    // to three characters does nothing more, leaving the earlier suggestions and
                    // tip in place.
                    if (string.IsNullOrEmpty(value))
                    {
                        SearchTip = StringResources.StartSearchTip;
                        Suggestions = new List<Address>();
                    }
                    else if (value.Length > 3)
                    {
                        // Each longer edit cancels the pending timer and starts a new one, so fast
                        // typing postpones the lookup instead of queuing one per keystroke.
                        if (_searchDelayTimer != null)
                                _searchDelayTimer.Cancel();

                        _searchDelayTimer = new Timer((obj) =>
                        {
                            // The callback cancels the current timer before searching, and reads
                            // _searchString when it fires rather than at scheduling, so it
                            // searches the latest text.
                            if (_searchDelayTimer != null)
                                _searchDelayTimer.Cancel();

                            Search(_searchString);

                        }, null, 1000, 1000, false);

                        
                    }
                }
            }
        }

        public string SearchTip
        {
            get { return _searchTip; }
            set
            {
                _searchTip = value;
                RaisePropertyChanged(() => SearchTip);
            }
        }

        public bool IsIndicatorVisible
        {
            get { return _isIndicatorVisible; }
            set
            {
                _isIndicatorVisible = value;
                RaisePropertyChanged(() => IsIndicatorVisible);
            }
        }

        public List<Address> Suggestions
        {
            get { return _suggestions; }
            set
            {
                _suggestions = value;
                RaisePropertyChanged(() => Suggestions);
            }
        }
        #endregion
        #endregion

        #region Конструктор
        public SearchAddressViewModel(IKladrContentProvider kladrContentProvider, IMvxMessenger messenger)
        {
            _kladrContentProvider = kladrContentProvider;
            _messenger = messenger;
        }
        #endregion

        #region Управление жизненным циклом
        /// <summary>
        /// Вызывается при повторном переключении на вкладку.
        /// </summary>
        public override void Activated()
        {
            base.Activated();

            // The start tip is restored only when there is no search text, so a no-data tip from
            // an earlier search stays visible.
            if (string.IsNullOrEmpty(_searchString))
            {
                SearchTip = StringResources.StartSearchTip;
            }
        }
        #endregion

        #region Команды
        void DoCancelCommand()
        {
            Close(this);
        }

        async void DoSelectEntryCommand(Address entry)
        {
            ShowIndicator(null);

            var response = await _kladrContentProvider.DaDataNormalize(entry.AddressString, null);

            HideIndicator();

            // A message goes out only when the request succeeded and both coordinates are present
            // and parse to values other than _defaultCoord; in every other case the screen still
            // closes, just without a selection.
            if (!response.HasError)
            {
                if (response.Data?.Latitude != null && response.Data?.Longitude != null)
                {
                    var lat = GetDouble(response.Data.Latitude, _defaultCoord);
                    var lon = GetDouble(response.Data.Longitude, _defaultCoord);
                    if (lat != _defaultCoord && lon != _defaultCoord)
                    {
                        _messenger.Publish(new SelectedAddressCoordsMessage(this)
                        {
                            Latitude = lat,
                            Longitude = lon
                        });
                    }
                }
            }

            // Clearing the text runs the setter's empty branch, resetting the tip and suggestions
            // before closing.
            SearchText = string.Empty;
            Close(this);
        }
        #endregion

        #region Вспомогательные методы
        /// <summary>
        /// Tries the current culture first, then the invariant culture, so "55.75" still parses
        /// where the current culture uses a comma as decimal separator; if no attempt succeeds,
        /// defaultValue is returned.
        /// </summary>
        private double GetDouble(string value, double defaultValue)
        {
            double result;
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out result))
            {
                if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
                {
                    if (!double.TryParse(value, NumberStyles.AllowDecimalPoint, CultureInfo.CurrentCulture, out result))
                    {
                        if (!double.TryParse(value, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out result))
                        {
                            result = defaultValue;
                        }
                    }
                }
            }

            return result;
        }

        #endregion

        #region Запросы к сервису

        async void Search(string searchString)
        {
            IsIndicatorVisible = true;

            // The query is sent together with the code of the region held in Settings.RegionEntry.
            var queryStringResult = await _kladrContentProvider.DaDataSuggestionByQuery(searchString, Settings.RegionEntry.Code);

            // On error or missing data only the tip changes to the no-data text; the previous
            // suggestions stay in the list.
            if (!queryStringResult.HasError && queryStringResult.Data != null && queryStringResult.Data.Addresses != null)
            {
                Suggestions = queryStringResult.Data.Addresses.Addresses;
                SearchTip = string.Empty;
            }
            else
            {
                SearchTip = StringResources.SearchNoData;
            }

            IsIndicatorVisible = false;
        }
        #endregion
    }
}
