/*
 * Bindable holder for one photo: a file name, a Base64 body that notifies on change, and a click
 * command supplied by the owner.
 */
using System.Windows.Input;
using MvvmCross.Core.ViewModels;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{
	public class GibddPhotoDecor : MvxNotifyPropertyChanged
	{
		public string FileName { get; set; }

		private string _base64Body;
		public string Base64Body
		{ 
			get { return _base64Body; }
			set
			{
				_base64Body = value;
				RaisePropertyChanged(() => Base64Body);
			}
		}

		public ICommand PhotoClickCommand { get; set; }

		public GibddPhotoDecor()
		{
		}
	}
}
