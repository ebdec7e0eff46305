/*
 * Immutable messenger message carrying an address string and a HasNoFlat flag, both fixed at
 * construction.
 */
using MvvmCross.Plugins.Messenger;

namespace SolnoLor.Common.Messages
{
	public class UpdateAddressStringMessage : MvxMessage
	{
		public string AddressString { get; }
		public bool HasNoFlat { get; }

		/// <summary>
		/// This overload leaves HasNoFlat at its default, false.
		/// </summary>
		public UpdateAddressStringMessage(string addressString, object sender) : base(sender)
		{
			AddressString = addressString;
		}

		public UpdateAddressStringMessage(string addressString, bool hasNoFlat, object sender) : base(sender)
		{
			AddressString = addressString;
			HasNoFlat = hasNoFlat;
		}
	}
}
