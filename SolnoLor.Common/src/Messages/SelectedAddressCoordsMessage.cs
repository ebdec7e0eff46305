/*
 * Messenger message carrying the latitude and longitude of a selected address as plain doubles set
 * after construction.
 */
using MvvmCross.Plugins.Location;
using MvvmCross.Plugins.Messenger;

namespace SolnoLor.Common.Messages
{
	public class SelectedAddressCoordsMessage : MvxMessage
	{
		public SelectedAddressCoordsMessage(object sender) : base(sender)
		{
		}

		public double Latitude { get; set; }
		public double Longitude { get; set; }
	}
}
