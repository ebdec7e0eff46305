/*
 * Adapts an information search snippet to IDetailedSearchDecor; a snippet with a category code
 * opens CatalogCategoryServicesViewModel for that category in the current region.
 */
using System;
using System.Collections.Generic;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Navigation;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Search;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities.Search
{

	public class InformationSnippetDecor : BaseDecoratedEntity<InformationSnippet>,
		IDetailedSearchDecor
	{
		public InformationSnippetDecor()
		{
		}

		public InformationSnippetDecor(InformationSnippet entity) : base(entity)
		{
			// Without a Code, neither navigation parameters nor a view-model type are set, so both
			// stay null and the result has no in-app target.
			if (!string.IsNullOrEmpty(Entity.Code))
			{
				// The region is read from Settings at construction, not at navigation time.
				_navParams = new Dictionary<string, string>
				{
					{"categoryCode",Entity.Code},
					{"regionId",Settings.RegionEntry.Code }
				};
				_viewModelType = typeof(CatalogCategoryServicesViewModel);
			}
		}

		#region IDetailedSearchDecor implementation

		private Type _viewModelType;
		public Type ViewModelType
		{
			get
			{
				return _viewModelType;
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

		public string FallbackUrl { get; }

		public string Id { get; }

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
				return Entity.Description;
			}
		}

		#endregion
	}
}
