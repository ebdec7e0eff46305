/*
 * Shows the payment requisites screen inside the root view model's content frame, adds it to the
 * back stack, and lets the user toggle two hint images by tapping their question icons.
 * OnCreateView inflates the bound layout and binds the four image fields through Cheeseknife. It
 * then attaches one click handler per icon, and each handler flips its own flag and applies it as
 * that hint's visibility.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;

using CheeseBind;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Shared.Attributes;

using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.Business;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Bill;

namespace SolnoLor.Business.Droid.Views.Payments
{
    [
        MvxFragment(
                typeof(RootViewModel), 
                Resource.Id.content_frame,
                AddToBackStack = true,
                IsCacheableFragment = true,
                ViewModelType = typeof(BillRequisitesViewModel))]
    [
        Register("solnolor.business.droid.views.payments.BillRequisitesView")]
    public class BillRequisitesView : BusyCapableMvxFragment<BillRequisitesViewModel>
    {
        [BindView(Resource.Id.requisites_inn_img_question)]
        protected ImageView InnImageQuestion;
        [BindView(Resource.Id.requisites_snils_img_question)]
        protected ImageView SnilsImageQuestion;
        [BindView(Resource.Id.info_snils)]
        protected ImageView SnilsImageInfo;
        [BindView(Resource.Id.requisites_inn_descr)]
        protected ImageView InnImageInfo;

        /// <summary>
        /// Toggle flags for the two hints. They start false, so the first tap on an icon passes
        /// true, and each later tap alternates whatever the hint's visibility in the layout was.
        /// </summary>
        private bool _isVisible;
        private bool _isSnilsVisible;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var rootView = this.BindingInflate(Resource.Layout.payment_requisites_view, null);


            Cheeseknife.Bind(this, rootView);

            InnImageQuestion.Click += (sender, args) => { InnImageInfo.SetBooleanVisibility(_isVisible = !_isVisible); };
            SnilsImageQuestion.Click += (sender, args) => { SnilsImageInfo.SetBooleanVisibility(_isSnilsVisible = !_isSnilsVisible); };

            return rootView;
        }
    }
}
