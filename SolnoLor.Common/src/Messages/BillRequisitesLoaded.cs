/*
 * Messenger message reporting loaded bill requisites; its state, Value and IdNum are public fields
 * the publisher sets after construction.
 */
using MvvmCross.Plugins.Messenger;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Bill;

namespace SolnoLor.Common.Messages
{
    public class BillRequisitesLoaded : MvxMessage
    {
        public BillRequisitesState Type;
        public string Value;
        public string IdNum;

        public BillRequisitesLoaded(object sender) : base(sender)
        {
        }
    }
}
