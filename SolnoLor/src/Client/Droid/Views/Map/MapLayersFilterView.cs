/*
 * Shows the map layer filter screen, whose content is the binding-inflated
 * maplayersfilter_fragment layout with no wiring in code. It is declared for both the
 * RootViewModel and the UnauthorizedHostViewModel host, cached and added to the back stack, and
 * only the bound layout is returned, replacing the base view.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Map;

namespace SolnoLor.Client.Droid.Views.Map
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, IsCacheableFragment = true, ViewModelType = typeof(MapLayersFilterViewModel), AddToBackStack = true)]
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, IsCacheableFragment = true, ViewModelType = typeof(MapLayersFilterViewModel), AddToBackStack = true)]
    [Register("solnolor.client.droid.views.map.MapLayersFilterView")]
    public class MapLayersFilterView : BusyCapableMvxFragment<MapLayersFilterViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.maplayersfilter_fragment, null);
            return view;
        }
    }
}
