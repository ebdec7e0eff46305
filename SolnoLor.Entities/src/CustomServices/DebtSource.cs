namespace SolnoLor.Entities.CustomServices
{
    /// <summary>
    /// Where a debt comes from; multipayment allows one source or the fixed mixes only.
    /// </summary>
    public enum DebtSource
    {
        NonSpecific,
        GIBDD,
        ZENDATRA,
        FSSP,
        KU,
        PPO
    }
}
