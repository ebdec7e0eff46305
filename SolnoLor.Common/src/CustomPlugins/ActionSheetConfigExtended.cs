using System;
using Acr.UserDialogs;

namespace SolnoLor.Common.CustomPlugins
{
    public class ActionSheetConfigExtended : ActionSheetConfig
    {
        /// <summary>
        /// Параметр потоком проходящий через вызов диалогового окна
        /// </summary>
        public object Parameter { get; set; }

        /// <summary>
        /// Для сохранения выбранной опции
        /// </summary>
        public string SelectedText { get; set; }

        public bool UseDefaultSheet { get; set; }

        /// <summary>
        /// Run instead of the standard cancel handling when set.
        /// </summary>
        public Action CustomCancelAction { get; set; }
    }
}
