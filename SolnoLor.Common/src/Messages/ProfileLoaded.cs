/*
 * Messenger message with no payload, signalling only that the profile has loaded.
 */
using MvvmCross.Plugins.Messenger;
using SolnoLor.Entities.Profile;

namespace SolnoLor.Common.Messages
{
    public class ProfileLoaded : MvxMessage
    {
        public ProfileLoaded(object sender) : base(sender)
        {
        }
    }
}
