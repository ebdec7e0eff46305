/*
 * Lists banner kinds; names mix styles and include non-ASCII letters, which C# allows in
 * identifiers.
 */
namespace SolnoLor.Entities.Banners
{
    /// <summary>
    /// What a banner is about; set by the app, not read from JSON.
    /// </summary>
    public enum BannerType
    {
        /// <summary>
        /// Values follow declaration order, so BILLING is 0 and is what an unset BannerType holds;
        /// inserting a member shifts every later value.
        /// </summary>
        BILLING,
        DebtsLayer,
        DeepLink,
        DriverLicense,
        EGISSO,
        EGISSO_UPGRADE,
        Election,
        FamilyApparel,
        Fines,
        GIBDD_DETAILS,
        HelpInfo,
        InfoLayer,
        InsurancePolicies,
        JudicialDebts,
        KoncBetyTest,
        KorektnostDatDitete,
        KorektnostDatMladistve,
        KorektnostDatOstatni,
        KorektnostDatPrimluvce,
        LongAppapValidityPassports,
        MobileOperator,
        NotifiedText,
        /// <summary>
        /// Identifiers with accented letters must be typed exactly, diacritics included, wherever
        /// they are referenced.
        /// </summary>
        NotifikaceZtrátyÚdajů,
        Občanský,
        Payment,
        Permission_HardcodePassport_Bad,
        Permission_Location,
        Permission_Notification,
        PROMO,
        PROMO_SO,
        Ps,
        PushNotification,
        RegistrationMigrations,
        Splnomocenství,
        Suggestion,
        Support,
        Taxes,
        Technické,
        Unauth_Service_Banner,
        Vs,
        ZENDATRA_DETAILS
    }
}
