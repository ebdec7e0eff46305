/*
 * Messenger message that carries a set of validation errors together with the object that sent it.
 */
namespace SolnoLor.Common.ViewModels.Validation
{
	using MvvmCross.Plugins.Messenger;

	public class ValidationMessage : MvxMessage
    {
        public ValidationMessage(IErrorCollection validation, object sender)
            : base(sender)
        {
            this.Validation = validation;
        }

        public IErrorCollection Validation { get; private set; }
    }
}
