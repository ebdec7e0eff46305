/*
 * Keeps a list of titled items in single-selection mode. The constructor marks each item whose
 * title equals selectedItem and subscribes to every item's change events. When an item becomes
 * selected, all the others are cleared. If afterwards no item, or every item, is selected, the
 * first item is forced on.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MvvmCross.Core.ViewModels;

namespace SolnoLor.Client.Droid.Dialogs
{
	public class DialogSource
	{
		public DialogSource(string[] items, string selectedItem)
		{
			// If selectedItem matches no title, nothing starts selected. Duplicate titles equal to
			// it all start selected, because the handler only reacts to later changes.
			Source = items.Select(x => new DialogSourceItem { Title = x, IsSelected = x == selectedItem })
						  .ToList();
			foreach (var item in Source)
			{
				item.PropertyChanged += OnPropChanged;
			}
		}

		private void OnPropChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(DialogSourceItem.IsSelected))
			{
				var selectedItem = sender as DialogSourceItem;
				var item = selectedItem;
				// Clearing the other items raises their own change events and re-enters this
				// handler. Those calls see IsSelected false and skip the loop.
				if(item != null && item.IsSelected && (Source != null && Source.Any()))
				{
					foreach(var source in Source)
					{
						var isSelected = source == item;
						if (source.IsSelected != isSelected)
						{
							source.IsSelected = isSelected;
						}
					}
				}
				// Example: deselecting the only selected item of three leaves all false, so the
				// first item is reselected. That change re-enters the handler and clears the rest.
				bool isAllDeselect = Source.All(x => !x.IsSelected);
				bool isAllSelect = Source.All(x => x.IsSelected);
				if(isAllDeselect || isAllSelect)
				{
					Source.FirstOrDefault().IsSelected = true;
				}
			}
		}

		public List<DialogSourceItem> Source { get; set; }
	}

	public class DialogSourceItem : MvxNotifyPropertyChanged
    {
        public string Title { get; set; }

		private bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // Returning early on an unchanged value stops the event, which is what ends the
                // re-entrant chain in DialogSource.
                if (value == _isSelected) return;
                _isSelected = value;
                this.RaisePropertyChanged(() => IsSelected);
            }
        }
    }
}
