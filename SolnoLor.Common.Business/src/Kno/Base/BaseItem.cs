/*
 * Base model for sections and rows: Title raises a property-changed notification only when the
 * value actually differs, and TextAligment starts as Left unless a caller sets it.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.UI;

namespace SolnoLor.Common.Business.ViewModels.Kno.Base
{
    public abstract class BaseItem : MvxNotifyPropertyChanged
    {
        private string _title;

        public string Title
        {
            get { return _title; }
            set
            {
                if (value == _title)
                    return;
                _title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        public ItemTextAligment TextAligment { get; set; }

        public BaseItem()
        {
            TextAligment = ItemTextAligment.Left;
        }
    }
}
