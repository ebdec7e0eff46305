/*
 * Named bindable group of date filter items. Assigning Items replaces the whole collection and
 * notifies bindings, while edits inside it are reported by the ObservableCollection itself.
 */
using System.Collections.ObjectModel;
using MvvmCross.Core.ViewModels;

namespace SolnoLor.Common.Business.ViewModels.Knd
{
    public class KndFilterSection : MvxViewModel
    {
        public string SectionName { get; set; }
        ObservableCollection<KndFilterDateItem> _items;

        public ObservableCollection<KndFilterDateItem> Items
        {
            get { return _items; }
            set
            {
                _items = value;
                RaisePropertyChanged(() => Items);
            }
        }
    }
}
