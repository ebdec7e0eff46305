using MvvmCross.Core.ViewModels;

namespace SolnoLor.Client.Droid
{
	/// <summary>
	/// Selectable time-zone row whose property setters always notify, even when the value is
	/// unchanged.
	/// </summary>
	public class GuTimeZone: MvxNotifyPropertyChanged
	{
		public string Name
		{
			get { return _name; }
			set
			{
				_name = value;
				RaisePropertyChanged(nameof(Name));
			}
		}
		string _name;
		public string Id
		{
			get { return _id; }
			set
			{
				_id = value;
				RaisePropertyChanged(nameof(Id));
			}
		}
		string _id;
		public bool ItemChecked
		{
			get { return _itemChecked; }
			set
			{
				_itemChecked = value;
				// Raises a change for every property, so views bound to any field refresh when the
				// checked state changes.
				RaiseAllPropertiesChanged();
			}
		}
		bool _itemChecked;
	}
}
