/*
 * Wraps a short state-organization record so its Name and Code can be bound; each setter writes to
 * the entity and raises its own change notification.
 */
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Orders;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{
    public class StateOrgShortInfoDecor : BaseDecoratedEntity<StateOrgShortInfo>
    {
        public StateOrgShortInfoDecor()
            : base()
        {

        }

        public StateOrgShortInfoDecor(StateOrgShortInfo e)
            : base(e)
        {

        }

        public string Name
        {
            get
            {
                return Entity.Name;
            }

            set
            {
                Entity.Name = value;
                RaisePropertyChanged(() => this.Name);
            }
        }

        public string Code
        {
            get
            {
                return Entity.Code;
            }

            set
            {
                Entity.Code = value;
                RaisePropertyChanged(() => this.Code);
            }
        }
    }
}
