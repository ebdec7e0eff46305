/*
 * Factory methods pair each StartWorkTutorialTabType value used here with its tab title, and each
 * call returns a new descriptor. Employee, Manager, Join and Add take their titles from
 * StringResources_Business.
 */
using SolnoLor.Entities.Tutorial.StartWork;

namespace SolnoLor.Common.Business.ViewModels.Tutorial.StartWork
{
    /// <summary>
    /// Fields are set only through object initializers; the class has no logic and no constructor
    /// of its own.
    /// </summary>
    public class StartWorkTutorialTabItem
    {
        /// <summary>
        /// Public fields, so callers can change a descriptor after creation.
        /// </summary>
        public StartWorkTutorialTabType TabType;
        public string Title;

        public static StartWorkTutorialTabItem CreateEmployeeTabItem() =>
            new StartWorkTutorialTabItem
            {
                TabType = StartWorkTutorialTabType.Employee,
                Title = StringResources_Business.StartWorkTutorialTabEmployee,
            };

        public static StartWorkTutorialTabItem CreateManagerTabItem() =>
            new StartWorkTutorialTabItem
            {
                TabType = StartWorkTutorialTabType.Manager,
                Title = StringResources_Business.StartWorkTutorialTabManager,
            };

        public static StartWorkTutorialTabItem CreateJoinTabItem() =>
            new StartWorkTutorialTabItem
            {
                TabType = StartWorkTutorialTabType.Join,
                Title = StringResources_Business.StartWorkTutorialTabJoin
            };

        public static StartWorkTutorialTabItem CreateAddTabItem() =>
            new StartWorkTutorialTabItem
            {
                TabType = StartWorkTutorialTabType.Add,
                Title = StringResources_Business.StartWorkTutorialTabAdd
            };

        /// <summary>
        /// Wait is the only one of the five with an empty title rather than a resource string.
        /// </summary>
        public static StartWorkTutorialTabItem CreateWaitTabItem() =>
            new StartWorkTutorialTabItem
            {
                TabType = StartWorkTutorialTabType.Wait,
                Title = string.Empty,
            };
    }
}
