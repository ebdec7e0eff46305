/*
 * Shows BiomethricViewModel as a back-stack fragment in the root content frame, with all content
 * and behaviour coming from the bindings of the biomethric layout.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Profile;

namespace SolnoLor.Client.Droid.Views.Profile
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(BiomethricViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.client.droid.views.profile.biomethricview")]
    public class BiomethricView : BusyCapableMvxFragment<BiomethricViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // The base view is not used, and the binding-inflated layout, created with no parent,
            // is returned as is.
            View view = this.BindingInflate(Resource.Layout.biomethric, null);
            return view;
        }
    }
}
