/*
 * Adapts a life-situation search snippet to IDetailedSearchDecor and always opens
 * SituationViewModel with the snippet's code as situationPath.
 */
using System.Collections.Generic;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Navigation;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Search;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities.Search
{
	public class SituationSnippetDecor : BaseDecoratedEntity<SituationSnippet>,
		IDetailedSearchDecor
    {
		public SituationSnippetDecor()
		{

		}
		public SituationSnippetDecor(SituationSnippet entity) 
			: base(entity)
		{   
			// Only situationPath is passed; the parameterless constructor leaves NavigationParams
			// null.
			_navParams = new Dictionary<string, string>
			{
				{"situationPath",Entity.Code}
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

		public string IconUrl { get; }

		public string Title
		{
			get
			{
				return Entity.Title;
			}
		}

		/// <summary>
		/// Always empty, so situation results show no subtitle.
		/// </summary>
		public string Subtitle
		{
			get
			{
				return string.Empty;
			}
		}

		public System.Type ViewModelType
		{
			get
			{
				return typeof(SituationViewModel);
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
