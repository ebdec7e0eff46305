/*
 * Payload-free messenger message signalling a personal data verification update.
 */
using MvvmCross.Plugins.Messenger;

namespace SolnoLor.Common.Messages
{
	public class VerificationUpdatePersonalDataMessage : MvxMessage
	{
		public VerificationUpdatePersonalDataMessage(object sender) : base(sender)
		{

		}
	}
}
