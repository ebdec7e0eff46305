namespace SolnoLor.Entities.KND
{
    /// <summary>
    /// Tab (period or kind) an inspection is listed under.
    /// </summary>
    public enum KndType
    {
        APP2,
        APP3,
        Current,
        KNDOpened,
        Last,
        Past,
        Planed,
        Precept,
        Proactive,
        Upcoming
    }
}
