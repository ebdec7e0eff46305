// Stand-in for Acr.UserDialogs (portable API, working replacement): the dialog configs the callers fill in.
using System;
using System.Collections.Generic;

namespace Acr.UserDialogs
{
    public class AlertConfig
    {
        public string Title { get; set; }

        public string Message { get; set; }

        public string OkText { get; set; }

        public Action OnAction { get; set; }
    }

    public class ConfirmConfig
    {
        public string Title { get; set; }

        public string Message { get; set; }

        public string OkText { get; set; }

        public string CancelText { get; set; }

        /// <summary>
        /// Called with true for OK and false for Cancel.
        /// </summary>
        public Action<bool> OnAction { get; set; }

        public int? AndroidStyleId { get; set; }
    }

    public class ActionSheetConfig
    {
        public string Title { get; set; }

        public IList<ActionSheetOption> Options { get; set; } = new List<ActionSheetOption>();

        public ActionSheetOption Cancel { get; set; }

        public bool UseBottomSheet { get; set; }
    }

    public class ActionSheetOption
    {
        public ActionSheetOption(string text, Action action = null, string itemIcon = null)
        {
            Text = text;
            Action = action;
            ItemIcon = itemIcon;
        }

        public string Text { get; set; }

        public Action Action { get; set; }

        public string ItemIcon { get; set; }
    }
}
