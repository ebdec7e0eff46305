namespace SolnoLor.Entities.Constants
{
    /// <summary>
    /// Question types of a quiz, as the question's Type string carries them.
    /// </summary>
    public static class EQuizType
    {
        public const string RADIO = "RADIO";
        public const string TEXTAREA = "TEXTAREA";
        public const string TEXTAREA1 = "TEXTAREA1";
        public const string STRING = "STRING";
        public const string TEXT = "TEXT";
        public const string RATING = "RATING";
        public const string CHECKBOX = "CHECKBOX";
    }
}
