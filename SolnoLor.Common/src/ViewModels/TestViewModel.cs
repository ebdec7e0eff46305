/*
 * Holds a single command that calls the order content provider's Test with the fixed argument
 * "AAA". It then passes the response to CheckServiceResponse with false and null.
 */
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders.Face;

namespace SolnoLor.Common.ViewModels
{
    public class TestViewModel : BusyCapableViewModel
    {
        private readonly IUserDialogs _userDialogService;
        private readonly IOrderContentProvider _orderContentProvider;

        public TestViewModel(
            IUserDialogs userDialogService,
            IOrderContentProvider orderContentProvider)
        {
            _userDialogService = userDialogService;
            _orderContentProvider = orderContentProvider;
        }

        private MvxCommand _testCommand;

        public ICommand TestCommand
        {
            get
            {
                _testCommand = _testCommand ?? new MvxCommand(DoTestCommand);
                return _testCommand;
            }
        }

        /// <summary>
        /// Async void, so the command returns before the response arrives, and CheckServiceResponse
        /// runs after the await completes.
        /// </summary>
        private async void DoTestCommand()
        {
            var response = await _orderContentProvider.Test("AAA");
            CheckServiceResponse(response, false, null);
        }
    }
}
