/*
 * Payload-free messenger message, internal to its assembly, carrying only its sender.
 */
using MvvmCross.Plugins.Messenger;

namespace SolnoLor.Common.Business.Messages
{
	class RegisterIpSuccess : MvxMessage
	{
		public RegisterIpSuccess(object sender) : base(sender)
		{
		}
	}
}
