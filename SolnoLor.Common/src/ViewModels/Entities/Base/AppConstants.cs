namespace SolnoLor.Common.ViewModels.Entities.Base
{
    /// <summary>
    /// Fixed text of the phone input mask.
    /// </summary>
    public static class AppConstants
    {
        public const string PlusSeven = "+7";

        public const string OpenBracket = "(";
    }
}
