/*
 * Names the splash screen kinds, including the after-survey variants.
 */
namespace SolnoLor.Common.ViewModels
{
    public enum SplashType
    {
        None,
        AfterSurvey,
        AfterSurveyError409,
        AfterSurveyErrorBody409,
        No
    }
}
