namespace SolnoLor.Common
{
    /// <summary>
    /// Категории фильтра сообщений
    /// </summary>
    public static class GepsCategoryConst
    {
        //входящие
        public const string Inbox = "in";
        //исходящие
        public const string Outbox = "out";
        //черновики
        public const string Draft = "draft";
        //Удаленны
        public const string Deleted = "deleted";
    }
}
