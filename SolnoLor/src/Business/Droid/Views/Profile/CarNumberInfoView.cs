/*
 * Shows the car plate number info screen. Its header is the localized info string followed by a
 * fixed underlined link word, styled by Utils.GetHtmlWebLinkStyleString with colour #333840 and
 * parsed as HTML.
 */
using System;
using System.Text;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Profile;
using MvvmCross.Droid.Shared.Attributes;

namespace SolnoLor.Business.Droid.Views.Profile
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(CarNumberInfoViewModel),
        AddToBackStack = true, IsCacheableFragment = true)]
    
    public class CarNumberInfoView : BusyCapableMvxFragment<CarNumberInfoViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {

            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // Replaces the view returned by the base call with the binding-inflated layout.
            view = this.BindingInflate(Resource.Layout.veil_car_number_info, null);

            var _infoHeader = view.FindViewById<TextView>(Resource.Id.veil_info_header);
            // The two interpolated parts are joined with a space, so the link word follows the
            // info text after one space.
            var text = Android.Text.Html.FromHtml(Utils.GetHtmlWebLinkStyleString($"{Resources.GetString(Resource.String.veil_user_form_car_plate_number_info_text)} " + $"<u>Перейти</u>", "#333840"));
            _infoHeader.TextFormatted = text;

            return view;
        }
    }
}
