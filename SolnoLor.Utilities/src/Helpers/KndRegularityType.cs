namespace SolnoLor.Utilities.Helpers
{
    /// <summary>
    /// Regularity of an inspection (planned or not), read from its type string.
    /// </summary>
    public enum KndRegularityType
    {
        Control,
        KZ,
        Planed,
        Planned,
        Prevention,
        Regular,
        Scheduled,
        UnScheduled
    }
}
