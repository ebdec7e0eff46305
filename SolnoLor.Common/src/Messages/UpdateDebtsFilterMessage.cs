/*
 * Immutable messenger message telling subscribers which debt type to filter by, fixed at
 * construction.
 */
using MvvmCross.Plugins.Messenger;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Entities.Catalog;

namespace SolnoLor.Common.Messages
{
	public class UpdateDebtsFilterMessage : MvxMessage
	{
		public DebtType FilterType { get; }

		public UpdateDebtsFilterMessage(DebtType filterType, object sender) : base(sender)
		{
			FilterType = filterType;
		}
	}
}
