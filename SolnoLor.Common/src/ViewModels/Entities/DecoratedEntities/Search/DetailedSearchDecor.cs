/*
 * Adapts a general search result to IDetailedSearchDecor by parsing its navigation string into a
 * view-model type and query parameters. The constructor adds auth parameters to the URL first and
 * parses second, so the fallbackUrl parameter carries the adjusted URL. ViewModelType or
 * NavigationParams can stay null when the string is missing or malformed.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using MvvmCross.Platform;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Navigation;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Search;
using SolnoLor.Utilities;
using MvvmCross.Core.ViewModels;
using System.Linq;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities.Search
{
	public class DetailedSearchDecor : BaseDecoratedEntity<Result>, 
		IDetailedSearchDecor
	{
		public DetailedSearchDecor()
		{
		}

		public DetailedSearchDecor(Result entity)
			: base(entity)
		{
			ModifyFallbackUrlWithAuth();
			InitNavigationParams();
		}

		private void InitNavigationParams()
		{
			if (Entity != null && Entity.NavigationStr.HasValue())
			{
				// Whitespace is stripped first. For example, "Foo ? a=1&b=2" gives the view model
				// FooViewModel and the parameters a=1 and b=2, plus fallbackUrl.
				var fullResult = Regex.Replace(Entity.NavigationStr, @"\s+", string.Empty);
				var resultList = fullResult.Split('?');
				var navParams = new Dictionary<string, string>();

				if (resultList.Length > 1)
				{
					// A pair without '=' or a repeated key throws and is caught, which leaves
					// NavigationParams null; the view-model lookup below still runs.
					try
					{
						foreach (var param in resultList[1].Split('&'))
						{
							var paramParts = param.Split('=');
							navParams.Add(paramParts[0], paramParts[1]);
						}

						if (Entity != null && Entity.Url.HasValue())
							navParams.Add("fallbackUrl", Entity.Url);

						_navParams = navParams;
					}
					catch (Exception)
					{
						Mvx.Trace($"Error parsing search result parameters: {fullResult}");
					}
				}

				var viewModelNameLookup = Mvx.Resolve<IMvxViewModelByNameLookup>();
				if (viewModelNameLookup.TryLookupByName(resultList[0] + "ViewModel", out var viewModelType))
				{
					_viewModelType = viewModelType;
				}
			}
		}

		private void ModifyFallbackUrlWithAuth()
		{
			// Only URLs starting with RequestUrls.BaseGuUrl whose navigation string starts with
			// WebFormService get auth parameters, and the result is written back to Entity.Url.
			if (Url?.StartsWith(RequestUrls.BaseGuUrl) == true)
			{
				if (Entity?.NavigationStr?.StartsWith("WebFormService") == true)
				{
					Url = Settings.GetAuthStringParams(Url);
				}
			}
		}

		#region IDetailedSearchDecor implementation

		public string Id
		{
			get
			{
				return Entity.Gid;
			}
			set
			{
				Entity.Gid = value;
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

		public string IconUrl
		{
			get
			{
				return null;
			}
		}

		public string Title
		{
			get
			{
				return Entity.TitleSpan;
			}
		}

		public string Subtitle
		{
			get
			{
				return Entity.Snippet;
			}
		}

		public EpguType? Type
		{
			get
			{
				// EpguType of the first Fwa entry, or null when the list is empty.
				return Entity.Fwa.FirstOrDefault()?.EpguType;
			}
		}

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
