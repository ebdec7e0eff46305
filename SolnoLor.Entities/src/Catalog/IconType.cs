namespace SolnoLor.Entities.Catalog
{
    /// <summary>
    /// Kind of a catalogue icon, read from its iconType string; unknown strings read as Small.
    /// </summary>
    public enum IconType
    {
        Small,
        Banner,
        SmallBanner
    }
}
