/*
 * Wraps one social-network binding for display. The constructor fixes a status and, from the
 * channel code, a title and a network type, and these stay cached even if the entity later
 * changes. Id, Code and Channel pass straight through to the entity without change notifications,
 * and Code is read and written through a SocialAddResponse view of the entity.
 */
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Profile;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{
    public class SocialItemDecor : BaseDecoratedEntity<SocialItem>
    {
        private string _title;
        private SocialType _type;
        private SocialStatus _socialStatus;

        public SocialItemDecor(SocialItem entity) : base(entity)
        {
            InitStatus();
            InitTypeAndTitle();
        }

        /// <summary>
        /// Maps the three known channel codes to a title and a type; any other or null channel
        /// leaves the title null and the type at its default value.
        /// </summary>
        private void InitTypeAndTitle()
        {
            switch (Entity?.Channel)
            {
                case "vk":
                    _title = StringResources.VKontakte;
                    _type = SocialType.Vkontakte;
                    break;
                case "vb":
                    _type = SocialType.Viber;
                    _title = StringResources.Viber;
                    break;
                case "ok":
                    _type = SocialType.Odniklassniki;
                    _title = StringResources.Odnoklassniki;
                    break;
            }
        }

        /// <summary>
        /// Status is decided in order: no entity gives Disabled; a Code value gives unverified
        /// whatever the stored status is; no Code with a stored unverified status gives Disabled;
        /// anything else keeps the stored status. For example, a stored unverified with no code
        /// shows as Disabled.
        /// </summary>
        private void InitStatus()
        {
            if (Entity == null)
            {
                _socialStatus = SocialStatus.Disabled;
            }
            else
            {
                if (((SocialAddResponse)Entity).Code.HasValue())
                {
                    _socialStatus = SocialStatus.unverified;
                }
                else if (!((SocialAddResponse)Entity).Code.HasValue() && Entity.Status == SocialStatus.unverified)
                {
                    _socialStatus = SocialStatus.Disabled;
                }
                else
                    _socialStatus = Entity.Status;
            }
        }

        public int Id
        {
            get
            {
                return Entity.Id;
            }

            set
            {
                Entity.Id = value;
            }
        }

        public string Code
        {
            get
            {
                return ((SocialAddResponse)Entity).Code;
            }

            set
            {
                ((SocialAddResponse)Entity).Code = value; 
            }
        }

        /// <summary>
        /// Holds the value from InitStatus. Setting it changes only this cached value, not
        /// Entity.Status, and raises no notification.
        /// </summary>
        public SocialStatus Status
        {
            get
            {
                return _socialStatus;
            }

            set
            {
                _socialStatus = value;
            }
        }
        public string Channel
        {
            get
            {
                return Entity.Channel;
            }

            set
            {
                Entity.Channel = value;
            }
        }

        public string Title => _title;

        public SocialType Type => _type;

        /// <summary>
        /// Not derived from the entity; it is left for the caller to set.
        /// </summary>
        public bool IsLast { get; set; }
    }
}
