/*
 * Adapts a service passport snippet to IDetailedSearchDecor. It always targets
 * ServiceDetailsComplexViewModel with the EPGU id, and builds its fallback URL from
 * RequestUrls.BetaPortalUrl plus that id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Navigation;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Search;
using SolnoLor.Utilities;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities.Search
{

public class PassportSnippetDecor : BaseDecoratedEntity<SnippetPassport>,
        IDetailedSearchDecor
    {
        public PassportSnippetDecor()
        {

        }

        public PassportSnippetDecor(SnippetPassport entity)
            : base(entity)
        {
            // FallbackUrl gets auth parameters from Settings.GetAuthStringParams, while the
            // fallbackUrl navigation parameter keeps the plain URL. For example, id 123 gives
            // BetaPortalUrl + "123" in both, with auth added only to FallbackUrl.
            _fallBackUrl = Settings.GetAuthStringParams($"{RequestUrls.BetaPortalUrl}{this.Entity.EpguId}");
            this._navParams = new Dictionary<string, string>
            {
                {"fallbackUrl",$"{RequestUrls.BetaPortalUrl}{this.Entity.EpguId}"},
                {"epguId",this.Entity.EpguId}
            };
            this._viewModelType = typeof(ServiceDetailsComplexViewModel);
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

        private string _fallBackUrl;
        public string FallbackUrl
        {
            get
            {
                return _fallBackUrl;
            }
        }

        #region IDetailedSearchDecor implementation

        /// <summary>
        /// The same EPGU id that is passed as the epguId navigation parameter.
        /// </summary>
        public string Id
        {
            get
            {
                return Entity.EpguId;
            }
        }

        /// <summary>
        /// FallbackUrl here does not read this property.
        /// </summary>
        public string Url { get; set; }

        public string IconUrl
        {
            get
            {
                // Prefers the icon of type "mobile", then "small". It returns null if neither
                // exists, but an empty string when there is no icon list at all.
                if (Entity.Icons != null)
                {
                    return Entity.Icons?.FirstOrDefault(x => x.IconType == "mobile")?.Path ??
                           Entity.Icons?.FirstOrDefault(x => x.IconType == "small")?.Path;
                }
                return string.Empty;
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


        #endregion


    }
}
