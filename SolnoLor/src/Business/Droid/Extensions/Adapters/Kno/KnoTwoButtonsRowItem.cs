/*
 * Holds the left and right ButtonRow for a row that shows two buttons side by side. Both are set
 * once in the constructor and exposed read-only.
 */
using SolnoLor.Common.Business.ViewModels.Kno.Base;

namespace SolnoLor.Business.Droid.Extensions.Adapters.Kno
{
    public class KnoTwoButtonsRowItem : RowItem
    {
        private ButtonRow _leftButton;
        private ButtonRow _rightButton;

        public KnoTwoButtonsRowItem(ButtonRow leftButton, ButtonRow rightButton)
        {
            _leftButton = leftButton;
            _rightButton = rightButton;
        }

        public ButtonRow LeftButton => _leftButton;
        public ButtonRow RightButton => _rightButton;
    }
}
