namespace SolnoLor.Common.ViewModels.Common
{
    /// <summary>
    /// Unknown is explicitly zero; Exit is last at 13.
    /// </summary>
    public enum Section
    {
        Unknown = 0,
        Services,
        Feed,
        OnMap,
        Profile,
        AboutApp,
        Frgu,
        Support,
        Payments,
        Orders,
        Geps,
        Catalog,
        Debts,
        Exit
    }
}
