namespace SolnoLor.Entities.KND
{
    /// <summary>
    /// Risk category code; unknown codes read as NoDefinedCategory.
    /// </summary>
    public enum RiskType
    {
        NoDefinedCategory,
        HighRiskCategory,
        LowRiskCategory,
        MiddleRiskCategory,
        NotCertain,
        VeryHighRiskCategory
    }
}
