/*
 * Names the bill requisite kinds SNILS, INN and passport, plus None.
 */
namespace SolnoLor.Common.ViewModels.Bill
{
    public enum BillRequisitesState
    {
        Snils,
        Inn,
        Passport,
        None
    }
}
