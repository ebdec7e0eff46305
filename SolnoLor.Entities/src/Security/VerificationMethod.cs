namespace SolnoLor.Entities.Security
{
    /// <summary>
    /// The contact a verification code goes to.
    /// </summary>
    public enum VerificationMethod
    {
        MobilePhone
    }
}
