namespace SolnoLor.Utilities
{
    /// <summary>
    /// Members take the implicit values 0 to 9 in declaration order (Custom is 7). Prod is 0, so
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
        Custom,
        Test,
        Specified
    }
}
