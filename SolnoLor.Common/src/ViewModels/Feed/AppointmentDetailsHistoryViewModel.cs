/*
 * Shows the history of one appointment feed item, rebuilt from the JSON string passed to Init.
 * Init deserializes the details, flags every history entry as history, orders the entries newest
 * first and gives the earliest entry the event's status. TextComment reads from
 * AppointmentDetails, so Init or the setter must supply details before it is read. A command built
 * on first use opens the support contacts screen.
 */
using System;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using Newtonsoft.Json;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Data;
using SolnoLor.Entities.Common;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Feed;

namespace SolnoLor.Common.ViewModels.Feed
{
    public class AppointmentDetailsHistoryViewModel : BusyCapableViewModel
    {
        public override string PageTitle => StringResources.Appointment_History;

        private FeedItemDetails _appointmentDetails;
        public FeedItemDetails AppointmentDetails
        {
            get { return _appointmentDetails; }
            set
            {
                _appointmentDetails = value;
                RaisePropertyChanged(() => AppointmentDetails);
		        // TextComment is derived from the details, so bindings to it are told to refresh
		        // whenever the details are replaced.
		        RaisePropertyChanged(() => TextComment);
            }
        }

	    public string TextComment => AppointmentDetails.Detail.EqueueDescription;

	    private string _serializedAppointmentDetails;

        public void Init(string serializedAppointmentDetails)
        {
            _serializedAppointmentDetails = serializedAppointmentDetails;
            // With an empty string nothing is deserialized, the field stays null on a new
            // instance, and the check below skips all history work.
            if (_serializedAppointmentDetails.HasValue())
            {
                // The backing field is set directly, so no property-change notification fires
                // here.
                _appointmentDetails = Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<FeedItemDetails>(serializedAppointmentDetails);
            }
            if (_appointmentDetails?.Detail?.Histories?.Any() == true)
            {
                foreach (var history in _appointmentDetails.Detail.Histories)
                {
                    history.IsHistory = true;
                }
                // Sorting by date ascending and then reversing gives newest first: dates 1, 3, 2
                // sort to 1, 2, 3 and reverse to 3, 2, 1, so Last() is the entry dated 1.
                AppointmentDetails.Detail.Histories.Sort((x, y) => x.Date.CompareTo(y.Date));
                AppointmentDetails.Detail.Histories.Reverse();
				AppointmentDetails.Detail.Histories.Last().IsLast = true;
                AppointmentDetails.Detail.Histories.Last().EventStatus = AppointmentDetails.Detail.Event.ExtStatus;
            }
        }

        public override void Activated()
        {
            base.Activated();
            DataLoaded();
        }

        #region supportCommand

        private MvxCommand _supportCommand;

        public ICommand SupportCommand
        {
            get
            {
                // The command is created on the first read and the same instance is returned
                // afterwards.
                _supportCommand = _supportCommand ?? new MvxCommand(DoSupportCommand);
                return _supportCommand;
            }
        }

        private void DoSupportCommand()
        {
            ShowViewModel<SupportContactsViewModel>();
        }
        #endregion
    }
}
