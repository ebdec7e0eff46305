/*
 * A numbered tutorial step with text, an expanded flag and sub-items.
 */
using System.Collections.Generic;

namespace SolnoLor.Entities.Tutorial
{
    public class TutorialItemEntity
    {
        public int Number;
        public string InfoText;
        public string SubText;
        public string SubBodyText;
        public bool IsExpanded;


        /// <summary>
        /// Starts empty, so items can be added to it at once.
        /// </summary>
        public List<TutorialItemSubEntity> SubEntities = new List<TutorialItemSubEntity>();
        public string DownloadText;
    }
}
