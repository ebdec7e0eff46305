/*
 * Names app sections by integer value. The trailing aliases reuse existing values rather than
 * adding new ones, so an alias and its target compare equal, and Enum.GetName or ToString may
 * return either name.
 */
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
        Exit,
        Login,
        Knd,
        KnoAgency,
        Settings,
        Header,
        Dashboard,
        Debt,
        Mgkh,
        MarkerCheckup,
        Mvd,
        GIBDD,
        ZendatraFl,
        Notification,
        Appeal,
        File,
        Message,
        Documents,
        Location,
        News,
        Subscriptions,

        // Other names of the sections above.
        None = Unknown,
        /// <summary>
        /// Main and MyApplications both equal Services (1), so a switch cannot give them separate
        /// case labels because duplicate labels do not compile.
        /// </summary>
        Main = Services,
        MyApplications = Services,
        Profiles = Profile,
        Map = OnMap,
        About = AboutApp,
        AboutApplication = AboutApp,
        ServicesCatalog = Catalog,
        CustomServices = Debts,
        kndListView = Knd,
        KnoAgencyList = KnoAgency
    }
}
