namespace SolnoLor.Entities.Banners
{
    /// <summary>
    /// Level of a banner or app block; banners sort in this order.
    /// </summary>
    public enum BanerLevel
    {
        None,
        Additional,
        AirTicket,
        Completed,
        Critical,
        DebtsBanner,
        Disclaimer,
        EMPTY,
        Error,
        Essential,
        FalloutUpdate,
        HARDCODE,
        HARDCODE_ICON,
        Info,
        INFO,
        Mandatory,
        Normal,
        OldUpdate,
        Optional,
        Permission,
        Success,
        TARGETING,
        V60,
        WARN,
        Warning
    }
}
