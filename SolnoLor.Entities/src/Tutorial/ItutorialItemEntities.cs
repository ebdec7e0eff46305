/*
 * Members a tutorial tab exposes: an item list, a read-only integer key and five parameterless
 * action methods.
 */
using System.Collections.ObjectModel;

namespace SolnoLor.Entities.Tutorial
{
    public interface ITutorialItemEntities
    {
        /// <summary>
        /// ObservableCollection raises change events, so observers see items as they are added or
        /// removed.
        /// </summary>
        ObservableCollection<TutorialItemEntity> Items { get; set; }

        int TabKey { get; }

        void Activated();

        void OpenClientApplication();

        void OpenWhereSignLink();

        void OpenCreateIP();

        void DoSupportCommand();
    }
}
