/*
 * Messenger message carrying the id of the selected region, passed as a string at construction.
 */
using MvvmCross.Plugins.Messenger;
using SolnoLor.Entities.Catalog;

namespace SolnoLor.Common.Messages
{
	public class RegionSelectedMessage : MvxMessage
	{
		public string SelectedRegionId { get; set; }

		public RegionSelectedMessage(object sender, string regionId) : base(sender)
		{
			SelectedRegionId = regionId;
		}
	}
}
