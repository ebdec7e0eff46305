using System;

namespace SolnoLor.Common.ViewModels.CustomServices
{
    /// <summary>
    /// Bit flags: OrderPayments 1, Uin 2, Gibdd 4, Zendatra 8, Fssp 16. Bill is Fssp|Uin = 18. All is
    /// its own bit, 32, not the union 31.
    /// </summary>
    [Flags]
    public enum DebtType
    {
        OrderPayments = 0x1,
        Uin = OrderPayments << 1,
        Gibdd = Uin << 1,
        Zendatra = Gibdd << 1,
        Fssp = Zendatra << 1,
        Bill = Fssp | Uin,
        All = Fssp << 1,
        Audit = All << 1,
        KnoRisk = Audit << 1,
        Favourite = KnoRisk << 1,
        Communal = Favourite << 1,
        Tax = Communal << 1,
        Education = Tax << 1,
        FinePfr = Education << 1,
        Alimony = FinePfr << 1,
        Finance = Alimony << 1,
        Unknown = 0,
    }
}
