/*
 * Messenger message carrying an updated address entity and an IsNew flag, both set by the
 * publisher after construction.
 */
using MvvmCross.Plugins.Location;
using MvvmCross.Plugins.Messenger;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;

namespace SolnoLor.Common.Messages
{
	public class GepsAddressUpdatedMessage : MvxMessage
	{
		public DaDataAddressDecor Address { get; set; }
		public bool IsNew { get; set; }

		public GepsAddressUpdatedMessage(object sender) : base(sender)
		{
		}
	}
}
