/*
 * Clickable button row whose ButtonEnabled change raises a notification; its EventHandler-shaped
 * overload forwards a tap to the selection event only while enabled.
 */
using System;

namespace SolnoLor.Common.Business.ViewModels.Kno.Base
{
    public class ButtonRow : RowItem
    {
        public ButtonStyle Style { get; set; }

        private bool _buttonEnabled;

        public bool ButtonEnabled
        {
            get { return _buttonEnabled; }
            set
            {
                if (value == _buttonEnabled)
                    return;
                _buttonEnabled = value;
                RaisePropertyChanged(() => ButtonEnabled);
            }
        }

        /// <summary>
        /// Matches the EventHandler signature; while _buttonEnabled is false the tap is dropped and
        /// no selection event fires.
        /// </summary>
        public void OnOnSelectItemHandler(object sender, EventArgs args)
        {
            if (_buttonEnabled)
                base.OnOnSelectItemHandler();
        }
    }
}
