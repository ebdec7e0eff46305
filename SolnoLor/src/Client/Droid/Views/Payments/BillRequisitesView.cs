/*
 * Shows bill requisites through a bound layout and lets the user toggle two explanatory images,
 * one for the INN field and one for the SNILS field, by tapping their question icons. Each icon
 * keeps its own flag, so the two panels open and close independently of each other.
 */
using Android.OS;
using Android.Support.V7.App;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Attributes;

using Android.Views;
using Android.Widget;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Bill;

using SolnoLor.Entities.Extensions;
using Android.Runtime;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Views.Payments
{
    /// <summary>
    /// Hosted in the root view model's content frame, added to the back stack and cached, so the
    /// same fragment instance can be reused when navigating back.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true,
        ViewModelType = typeof(BillRequisitesViewModel), IsCacheableFragment = true)]
    [Register("solnolor.client.droid.views.payments.BillRequisitesView")]
    public class BillRequisitesView : BusyCapableMvxFragment<BillRequisitesViewModel>
    {
        [BindView(Resource.Id.iconSniils)]
        protected ImageView SnilsImageQuestion;
        
        [BindView(Resource.Id.lockInfoBlock)]
        protected ImageView SnilsImageInfo;

        [BindView(Resource.Id.iconInn)]
        protected ImageView InnImageQuestion;

        [BindView(Resource.Id.iconInnLockInfoBlock)]
        protected ImageView InnImageInfo;


        /// <summary>
        /// Toggle state for the INN info image; it starts false, so the first tap passes true.
        /// </summary>
        bool _isVisible;
        bool _isSnilsVisible;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.requisites_layout, null);
            Cheeseknife.Bind(this, view);

            InnImageQuestion.Click += (sender, args) =>
            {
                // The assignment flips the flag first and then passes the new value, so successive
                // taps alternate show, hide, show.
                Utils.SetBooleanVisibility(InnImageInfo, _isVisible = !_isVisible); 
            };

            SnilsImageQuestion.Click += (sender, args) =>
            {
                Utils.SetBooleanVisibility(SnilsImageInfo, _isSnilsVisible = !_isSnilsVisible); 
            };

            return view;
        }
    }
}
