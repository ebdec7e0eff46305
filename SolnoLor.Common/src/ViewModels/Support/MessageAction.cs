/*
 * Names the support message actions: create new, reply, feedback and feedback info.
 */
namespace SolnoLor.Common.ViewModels.Support
{
    public enum MessageAction
    {
        None,
        CreateNew,
        Reply,
        Feedback,
        FeedbackInfo
    }
}
