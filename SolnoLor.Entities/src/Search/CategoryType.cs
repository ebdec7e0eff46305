namespace SolnoLor.Entities.Search
{
    /// <summary>
    /// Тип категории
    /// </summary>
    public enum CategoryType
    {
        /// <summary>
        /// Не определен
        /// </summary>
        Undefined,

        /// <summary>
        /// Справочные данные
        /// </summary>
        Passport,

        /// <summary>
        /// Каталог услуг
        /// </summary>
        Target,

        /// <summary>
        /// Часто задаваемые вопросы
        /// </summary>
        Faq,

        /// <summary>
        /// Органы федеральной и муниципальной власти. Госструктуры. Органы.
        /// </summary>
        Person,

        /// <summary>
        /// Новости сайта
        /// </summary>
        LocalHistory,

        /// <summary>
        /// Услуги мэра и Правительства Москвы
        /// </summary>
        Pgu,
        DepartmentService,
        District,
        Info,
        ParentOrg,
        Phrase,
        Referral,
        Service
    }
}
