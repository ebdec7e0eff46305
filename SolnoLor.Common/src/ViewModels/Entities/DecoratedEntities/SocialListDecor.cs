/*
 * Turns a social list into exactly three item wrappers, one per channel code in socialIds and in
 * that fixed order. A channel missing from the list's elements gets a new placeholder item with
 * Disabled status, and so do all three when Elements is null. Items therefore has one entry per
 * known channel whatever the list holds.
 */
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Profile;
using System.Collections.Generic;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{
    public class SocialListDecor : BaseDecoratedEntity<SocialList>
    {
        /// <summary>
        /// The order of this list sets the order of Items.
        /// </summary>
        private static List<string> socialIds = new List<string>() { "vk", "vb", "ok"};

        private List<SocialItemDecor> _items = new List<SocialItemDecor>();

        public SocialListDecor(SocialList entity)
        {
            foreach (var socialId in socialIds)
            {
                // Find returns the first match, so any later duplicate entries for a channel are
                // ignored, as are elements with other channels.
                var social = entity.Elements?.Find(x => x.Channel == socialId);
                if (social == null)
                {
                    social = new SocialItem() { Channel = socialId, Status = SolnoLor.Entities.Profile.SocialStatus.Disabled };
                    _items.Add(new SocialItemDecor(social));
                }
                else
                {
                    _items.Add(new SocialItemDecor(social));
                }
            }
        }

        public List<SocialItemDecor> Items
        {
            get
            {
                return _items;
            }
        }
    }
}
