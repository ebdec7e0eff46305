/*
 * Row for the waiting state: TimeToWait raises a notification only when its text changes, so it
 * can be updated after display; the title defaults to WhiteWith70Alpha and the time to White.
 */
using MvvmCross.Platform.UI;
using SolnoLor.Common.Business.ViewModels.Kno.Base;

namespace SolnoLor.Common.Business.ViewModels.Kno.Requirements
{
    public class WaitingRow : RowItem
    {
        public MvxColor TitleColor { get; set; } = Colors.WhiteWith70Alpha;

        private string _timeToWait;

        public string TimeToWait
        {
            get { return _timeToWait; }
            set
            {
                if (value == _timeToWait)
                    return;
                _timeToWait = value;
                RaisePropertyChanged(() => TimeToWait);
            }
        }

        public MvxColor TimeToWaitColor { get; set; } = Colors.White;
    }
}
