/*
 * Screen for rating a support answer with an optional comment. Init stores the identifier that is
 * sent with the rating, and a RateValue above zero reveals the comment field. SendFeedbackCommand
 * shows a loading indicator, reports an analytics event with the rate, and sends the comment, rate
 * and identifier through the support provider. It closes the screen when the response passes
 * CheckServiceResponse, and otherwise reports an error event.
 */
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Utilities;
using System.Windows.Input;

namespace SolnoLor.Common.ViewModels.Support
{
    public class SupportFeedbackViewModel : BusyCapableViewModel
    {
        private ISupportContentProvider _supportContentProvider;
        private MvxCommand _sendFeedbackCommand;
        private string _commentary;
        private string _skufId;
        private long _messageId;
        private int _rateValue;
        private bool _isCommentVisible;

        public SupportFeedbackViewModel(ISupportContentProvider supportContentProvider)
        {
            _supportContentProvider = supportContentProvider;
        }

        public void Init(string skufId)
        {
            _skufId = skufId;
        }

        public override string PageTitle
        {
            get { return StringResources.SupportFeedback_PageTitle; }
        }

        public int RateValue
        {
            get { return _rateValue; }
            set
            {
                // Only a real change notifies; setting the rating back to 0 hides the comment
                // field again.
                if (_rateValue != value)
                {
                    _rateValue = value;
                    RaisePropertyChanged(() => RateValue);
                    IsCommentVisible = value > 0;
                }
            }
        }

        public bool IsCommentVisible
        {
            get { return _isCommentVisible; }
            set
            {
                _isCommentVisible = value;
                RaisePropertyChanged(() => IsCommentVisible);
            }
        }

        public string Commentary
        {
            get { return _commentary; }
            set
            {
                _commentary = value;
                RaisePropertyChanged(() => Commentary);
            }
        }

        public ICommand SendFeedbackCommand
        {
            get { _sendFeedbackCommand = _sendFeedbackCommand ?? new MvxCommand(DoSendFeedbackCommand); return _sendFeedbackCommand; }
        }

        private async void DoSendFeedbackCommand()
        {
            ShowIndicator(StringResources.Loading);
            ReportMetricaEvent(MetrikaEvents.GiveFeedback, RateValue.ToString(), "parameter");
            // Commentary is passed as it stands and is null if the user never typed a comment.
            var response = await _supportContentProvider.RateMessage(Commentary, RateValue, _skufId);
            HideIndicator();
            if (CheckServiceResponse(response))
            {
                Close(this);
            }
            else
            {
                ReportMetricaEvent(MetrikaEvents.GiveFeedbackError);
            }
        }

        public override bool CheckServiceResponse(BaseServiceResponse response, bool blockingPopup = false, string title = null)
        {
            // A null response, or an error whose code is neither "401" nor "6", shows the network
            // alert and returns false. Those two codes and successful responses are left to the
            // base check.
            if (response == null || (response.HasError && response.Error.Code != "401" && response.Error.Code != "6"))
            {
                ShowAlert(StringResources.SupportFeedback_NetworkError, okText: StringResources.Close, title: StringResources.NetworkErrorTitle);
                return false;
            }
            return base.CheckServiceResponse(response, blockingPopup);
        }

        public void Init(long messageId)
        {
            _messageId = messageId;
        }
    }
}
