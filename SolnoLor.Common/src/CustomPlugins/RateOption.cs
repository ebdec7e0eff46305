/*
 * Models one button of a rating dialog: a title, an action, a main-action flag and a bindable
 * command that runs the action.
 */
using System;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;

namespace SolnoLor.Common.CustomPlugins
{
    /// <summary>
    /// Модель ответа для диалога
    /// </summary>
    public class RateOption
    {
        private MvxCommand _actionCommand;

        public string Title { get; set; }

        public Action Action { get; set; }

        public bool IsMainAction { get; set; }

        public ICommand ActionCommand
        {
            get
            {
                // The command is created on first read and then cached. The lambda reads Action
                // only when the command executes, so reassigning Action later still takes effect.
                _actionCommand = _actionCommand ??
                                 new MvxCommand(() =>
                                 {
                                     this.Action();
                                 });

                return _actionCommand;
            }
        }

        /// <summary>
        /// All arguments are optional, so a parameterless construction gives an empty title and no
        /// action.
        /// </summary>
        public RateOption(
            string title = "",
            Action action = null,
            bool isMainAction = false
            )
        {
            Title = title;
            Action = action;
            IsMainAction = isMainAction;
        }
    }
}
