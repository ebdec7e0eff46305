/*
 * GET of the layer list into LayerList from one URL.
 */
using SolnoLor.Entities.Map;
using SolnoLor.SAL.Requests.Base;
using SolnoLor.Utilities;

namespace SolnoLor.SAL.Requests.Map
{
    public class MapLayersRequest : GetRequestBase<LayerList>
    {
        public override string Url
        {
            // BaseMap and Layers are concatenated with no separator added.
            get { return RequestUrls.Map.BaseMap + RequestUrls.Map.Layers; }
        }
    }
}
