/*
 * Messenger message announcing an avatar change; Url is set after construction, not by the
 * constructor.
 */
using System;
using MvvmCross.Plugins.Location;
using MvvmCross.Plugins.Messenger;

namespace SolnoLor.Common.Messages
{
	public class AvatarUpdateMessage : MvxMessage
	{
		public AvatarUpdateMessage(object sender) : base(sender)
		{
		}
		public String Url { get; set; }
	}
}
