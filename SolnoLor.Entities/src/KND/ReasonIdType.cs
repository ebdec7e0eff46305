namespace SolnoLor.Entities.KND
{
    /// <summary>
    /// Why an inspection was changed or cancelled.
    /// </summary>
    public enum ReasonIdType
    {
        ApprovedChanges,
        MotivatedPetition,
        Other,
        PaymentFail,
        RecallByCustomer
    }
}
