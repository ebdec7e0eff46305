/*
 * A tutorial step that also carries a wait message.
 */
namespace SolnoLor.Entities.Tutorial
{
    public class TutorialWaitItem : TutorialItemEntity 
    {
        public string Message { get; set; }
    }
}
