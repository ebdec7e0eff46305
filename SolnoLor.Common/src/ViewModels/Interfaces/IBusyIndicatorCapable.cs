/*
 * Describes a disposable view model that notifies on property changes and drives foreground and
 * background busy indicators. It signals data loading, blocking popups and failed form validation
 * through events. Show and Hide methods come in pairs for each indicator kind, alongside matching
 * start and end events, and IsBusy exposes the busy state.
 */
using System;
using System.ComponentModel;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Validation;
using SolnoLor.Entities.Validation;

namespace SolnoLor.Common.ViewModels.Interfaces
{
    public interface IBusyIndicatorCapable : IDisposable, INotifyPropertyChanged
    {
        event EventHandler<StringEventArgs> OnBusyStart;

        event EventHandler<StringEventArgs> OnBackgroundBusyStart;

        event EventHandler OnBusyEnd;

        event EventHandler OnBackgroundBusyEnd;

        event EventHandler OnDataLoaded;

        event EventHandler<CommonErrorDecor> OnShowBlockingPopup;

        event EventHandler OnHideBlockingPopup;

        event EventHandler<IErrorCollection> OnFormNotValid;

        void ViewLoaded();

        void ShowIndicator(string text);

        void HideIndicator();

        bool IsBusy { get; }

        void ShowBackgroundIndicator(string text);

        void HideBackgroundIndicator();
    }
}
