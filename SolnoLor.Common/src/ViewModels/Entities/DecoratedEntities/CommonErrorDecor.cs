/*
 * Wraps an Error entity so views can bind to its message, title and code as read-only strings, and
 * carries a retry callback alongside it.
 */
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{

    public class CommonErrorDecor : BaseDecoratedEntity<Error>
    {
        protected CommonErrorDecor()
        {
        }

        public CommonErrorDecor(Error error)
        {
            Entity = error;
        }

        public string Message
        {
            get { return Entity.Message; }
        }

        public string Title
        {
            get { return Entity.Title; }
        }

        public string ErrorCode
        {
            get { return Entity.Code; }
        }

        /// <summary>
        /// Not invoked here; whoever shows the error assigns it and decides when to call it.
        /// </summary>
        public System.Action OnRepeat { get; set; }
    }
}
