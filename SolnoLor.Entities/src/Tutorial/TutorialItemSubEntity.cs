/*
 * One expandable sub-section inside a tutorial step.
 */
namespace SolnoLor.Entities.Tutorial
{
    public class TutorialItemSubEntity 
    {
        public string HeaderText;
        public string BodyText;
        public string LinkText;
        public bool IsExpanded;
        public bool CreateIndividual;
    }
}
