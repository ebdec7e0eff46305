namespace SolnoLor.Utilities
{
    /// <summary>
    /// Members take the implicit values 0 to 7 in declaration order. Prod is 0, so
    /// default(GuServer) is Prod.
    /// </summary>
    public enum GuServer
    {
        Prod,
        SvcDev,
        Devfed,
        Uat,
        Express,
        Demo1,
        Rc,
        Custom
    }
}
