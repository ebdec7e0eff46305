/*
 * Wraps a search suggestion for binding and passes each property straight to the entity, except
 * that the Icon getter swaps SVG paths for a PNG rendition.
 */
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Search;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities.Search
{
	public class SearchSuggestDecor : BaseDecoratedEntity<SearchSuggest>
	{
		public SearchSuggestDecor()
		{

		}
		public SearchSuggestDecor(SearchSuggest entity)
			: base(entity)
		{

		}

		#region Properties

		public CategoryType Category
		{
			get
			{
				return Entity.Category;
			}
			set
			{
				Entity.Category = value;
			}
		}

        public string Icon
        {
            get
            {
                // For example, "icons/tax.svg" reads as "icons/tax.svg.256.png". The setter stores
                // the raw path, so for SVGs the value read back differs from the value set.
                if (Entity.Icon.HasValue() &&
                    Entity.Icon.EndsWith(".svg"))
                {
                    return Entity.Icon + ".256.png";
                }
                return Entity.Icon;
            }
            set
            {
                Entity.Icon = value;
            }
        }

		public string Title
		{
			get
			{
				return Entity.Title;
			}
			set
			{
				Entity.Title = value;
			}
		}

		public string Url
		{
			get
			{
				return Entity.Url;
			}
			set
			{
				Entity.Url = value;
			}
		}

		public string NavigationStr
		{
			get
			{
				return Entity.NavigationStr;
			}
			set
			{
				Entity.NavigationStr = value;
			}
		}
		#endregion
	}
}
