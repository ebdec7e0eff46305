namespace SolnoLor.Entities.CustomServices
{
    /// <summary>
    /// Supplier a traffic-police bill comes from; None when the supplier is not one of the known ones.
    /// </summary>
    public enum GIBDDBillSource
    {
        None,
        AMPP,
        FKU,
        GIBDD,
        MADI
    }
}
