/*
 * Adapts a department search snippet to IDetailedSearchDecor. It opens
 * CatalogDepartmentServicesViewModel with the department's id, name, icon and current region as
 * navigation parameters, and uses the settable Url as its fallback.
 */
using System.Collections.Generic;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Navigation;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Search;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities.Search
{
    public class DepartmentSnippetDecor : BaseDecoratedEntity<DepartmentSnippet>,
        IDetailedSearchDecor
    {

		public DepartmentSnippetDecor()
		{

		}

		public DepartmentSnippetDecor(DepartmentSnippet entity) 
			: base(entity)
        {
			// Built once here, so the region is the one selected in Settings at construction. The
			// parameterless constructor leaves NavigationParams null.
			_navParams = new Dictionary<string, string>
			{
				{"departmentId",Id},
				{"deptName",Title},
				{"regionId",Settings.RegionEntry.Code},
				{"iconPath",IconUrl }
			};
        }

		#region IDetailedSearchDecor implementation


		public string Id
		{
			get
			{
				return Entity.Id;
			}
		}

		public string Url { get; set; }

		public string IconUrl
		{
			get
			{
				return Entity.ImageUrl;
			}
		}

		public string Title
		{
			get
			{
				return Entity.Title;
			}
		}

		public string Subtitle
		{
			get
			{
				return Entity.ShortTitle;
			}
		}

		public System.Type ViewModelType
		{
			get
			{
				return typeof(CatalogDepartmentServicesViewModel);
			}	
		}

		private Dictionary<string, string> _navParams;
		public Dictionary<string, string> NavigationParams
		{
			get
			{
				return _navParams;
			}
		}

		/// <summary>
		/// Mirrors Url, which stays null until a caller assigns it.
		/// </summary>
		public string FallbackUrl
		{
			get
			{
				return Url;
			}
		}

		#endregion
    }
}
