/*
 * Form hint kinds with explicit, mostly even values; Undefined takes the odd 13.
 */
namespace SolnoLor.Common.Business.ViewModels
{
	public enum FormHintType
	{
		ChangeOrganizationBusiness = 0,
		ChangeOrganizationLegal = 2,
		EditRights = 4,
		HowCreateAcount = 6,
		GoToPortal = 8,
		CreateSoleProprietorAccount = 10,
		GoToPortalPlanet = 12,
		Undefined = 13,
		Default = 14,
		Gibdd = 16,
		MoscowSmartHouse = 18
	}
}
