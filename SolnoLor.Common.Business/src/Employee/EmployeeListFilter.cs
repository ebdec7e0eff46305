/*
 * Filter choices for an employee list by power-of-attorney status.
 */
namespace SolnoLor.Common.Business.ViewModels.Employee
{
	public enum EmployeeListFilter
	{
		All,
		PowerOfAttorney,
		WithoutPowerOfAttorney
	}
}
