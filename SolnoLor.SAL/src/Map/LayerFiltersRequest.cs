/*
 * GET of layer filters into LayerFilter, addressed as the base URL plus a filter resource path.
 */
using SolnoLor.Entities.Map;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Map
{
    public class LayerFiltersRequest : GetRequestBase<LayerFilter>
    {
        public override string Url
        {
            get { return RequestUrls.BaseGuUrl; }
        }

        public override string Resource
        {
            // The resource from RequestUrls.Map supplies the filter path under BaseGuUrl.
            get { return RequestUrls.Map.FilterByLayerResource; }
        }
    }
}
