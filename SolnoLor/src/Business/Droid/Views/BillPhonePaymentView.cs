/*
 * Shows the phone bill payment screen as an MvvmCross fragment and keeps the pay button label in
 * step with the view model's total. The label is written once at inflation if a total already
 * exists, and again each time the view model raises PropertyChanged for TotalSumm. The label is a
 * fixed prefix followed by the total formatted by the rouble-with-cents converter.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Shared.Fragments;
using MvvmCross.Droid.Shared.Presenter;
using MvvmCross.Platform;
using Android.Views.InputMethods;
using Android.Text.Style;
using Android.Text;
using Android.Graphics;
using Android.Webkit;
using Task = System.Threading.Tasks.Task;
using Android.Database;
using Android.Provider;
using Android.Views.Animations;
using Android.Support.V4.Content;

using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Business.Droid.Views.Interface;
using SolnoLor.Common.ViewModels;
using MvvmCross.Plugins.Location;
using Android.Gms.Maps.Model;
using Android.Gms.Maps;
using SolnoLor.Common;
using SolnoLor.Common.Business;
using SolnoLor.Common.ViewModels.Common;
using Android.Support.V4.Widget;
using Android.Support.V4.View;
using SolnoLor.Entities.Map;
using Android.Support.V7.Widget;
using Android.Gms.Common;
using Android.Support.V4.App;
using Android.Graphics.Drawables;
using Android.Support.Design.Widget;

namespace SolnoLor.Business.Droid.Views
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, AddToBackStack = true, IsCacheableFragment = true,
        ViewModelType = typeof(BillPhonePaymentViewModel))]
    [Register("solnolor.business.droid.views.BillPhonePaymentView")]
    public class BillPhonePaymentView : BusyCapableMvxFragment<BillPhonePaymentViewModel>
    {
        ListView _payOptionsListView;

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The view from the base call is replaced by the bound inflation on the next line, so
            // the returned layout is fragment_bill_phone_payment with its bindings attached.
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            view = this.BindingInflate(Resource.Layout.fragment_bill_phone_payment, null);
            // This is skipped when there is no view model or no total yet; the PropertyChanged
            // handler fills in the label later.
            if (base.ViewModel?.TotalSumm != null)
                SetPayButton(view);
            return view;
        }


        void SetPayButton(View view)
        {
            // TotalSumm goes through ToString before conversion, so the converter receives its
            // string form.
            view.FindViewById<RubbleTextView>(Resource.Id.payButtonTextView).Text = "Оплатить " + Converters.RoubleWithCentsConverter.GetConvertedValue(ViewModel.TotalSumm.ToString());
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            if (ViewModel != null)
            {
                // The handler matches the property name as a string and writes into the fragment's
                // current root View, not into the local view from OnCreateView.
                ViewModel.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName.Equals("TotalSumm"))
                        SetPayButton(View);
                };
            }
        }
    }
}
