// Stand-in for Acr.UserDialogs (portable API, working replacement): the dialog service interface and its shared instance.
using System;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        IDisposable Alert(AlertConfig config);

        IDisposable Alert(string message, string title = null, string okText = null);

        IDisposable Confirm(ConfirmConfig config);

        Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null);

        IDisposable ActionSheet(ActionSheetConfig config);

        IDisposable Toast(string message);
    }

    public static class UserDialogs
    {
        /// <summary>
        /// Set by the app's setup to its platform implementation.
        /// </summary>
        public static IUserDialogs Instance { get; set; }
    }
}
