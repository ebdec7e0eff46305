namespace SolnoLor.Data.Payment
{
    /// <summary>
    /// Why a bill for a debt could not be prepared; None when there was no error.
    /// </summary>
    public enum BillErrors
    {
        None,
        CantCreateBill,
        BillServiceDown,
        BillRequisiteIsNotCorrect
    }
}
