namespace SolnoLor.Entities.Search
{
    /// <summary>
    /// Тип Epgu объекта
    /// </summary>
    public enum EpguType
    {
        /// <summary>
        /// Все
        /// </summary>
        All,

        /// <summary>
        /// Услуга
        /// </summary>
        Service,

        /// <summary>
        /// Госструктура
        /// </summary>
        StateStructure,

        /// <summary>
        /// Информация
        /// </summary>
        Information,

        /// <summary>
        /// Департамент ЖКХ
        /// </summary>
        Ls
    }
}
