/*
 * Messenger message carrying an employee's access rights, defaulting to WithoutAccess when none is
 * given.
 */
using MvvmCross.Plugins.Messenger;
using SolnoLor.Entities.Orgs;

namespace SolnoLor.Common.Business.Messages
{
	public class OrgDataLoaded : MvxMessage
	{
		public OrgDataLoaded(object sender, EmployeeAccessRights rights = EmployeeAccessRights.WithoutAccess) : base(sender)
		{
			this.Rights = rights;
		}

		public EmployeeAccessRights Rights { get;}
	}
}
