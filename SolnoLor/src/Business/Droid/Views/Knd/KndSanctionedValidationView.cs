/*
 * Screen with an underlined QR code label and an ERP id input. The input accepts at most 14
 * upper-case characters, and its background and text colour follow whether it is empty. The view
 * model moves focus to the input through the IsSearchFieldFocused notification, and Back hides the
 * keyboard first.
 */
using System;
using System.ComponentModel;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Text;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.Business.ViewModels.Knd;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.ViewModels;

namespace SolnoLor.Business.Droid.Views.Knd
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(Common.Business.ViewModels.Knd.KndSanctionedValidationViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.kno.KndSanctionedValidationView")]
    public class KndSanctionedValidationView : BusyCapableMvxFragment<KndSanctionedValidationViewModel>
    {
        [BindView(Resource.Id.knd_sanctioned_validation_qr_tv)]
        protected TextView QrCodeTv;

        [BindView(Resource.Id.knd_sanctioned_validation_erpid_edt)]
        protected EditText ErpidEt;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.knd_sanctioned_validation, null);
            Cheeseknife.Bind(this, view);
            // Handlers are attached only after Cheeseknife.Bind has assigned ErpidEt, so a focus
            // notification always finds the field set.
            ViewModel.PropertyChanged += PropertyChanged;

            ViewModel.OnDataLoaded += OnDataLoad;

            return view;
        }

        public override void OnViewCreated(View view, Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            Utils.SetBooleanUnderline(QrCodeTv, true);

            int maxLength = 14;
            // InputFilterAllCaps turns typed letters into upper case, then InputFilterLengthFilter
            // cuts the text at 14 characters, so a longer pasted id is truncated.
            ErpidEt.SetFilters(new IInputFilter[] { new InputFilterAllCaps(), new InputFilterLengthFilter(maxLength) });

            ErpidEt.AfterTextChanged += ErpidEt_AfterTextChanged;
        }

        void OnDataLoad(object sender, EventArgs e)
        {
        }

        private void PropertyChanged(object o, PropertyChangedEventArgs args)
        {
            var propertyName = args.PropertyName;
            switch (propertyName)
            {
                case "IsSearchFieldFocused":
                    ErpidEt.RequestFocus();

                    // The keyboard is shown 150 ms after the focus request, not at once, so the
                    // field has time to take focus first.
                    ErpidEt.PostDelayed(() =>
                    {
                        ShowKeyboard(ErpidEt);
                    }, 150);
                    break;
            }
        }

        public override bool OnBackPressed()
        {
            // The keyboard is hidden before the base class handles Back, so it does not stay open
            // over the previous screen.
            HideKeyboard();
            return base.OnBackPressed();
        }

        private void ErpidEt_AfterTextChanged(object sender, AfterTextChangedEventArgs args)
        {
            // Empty text picks the not-input background and the second text colour; typing a
            // single character into an empty field switches both to the input variants.
            int drawable = args.Editable.ToString().IsNullOrEmpty() ? Resource.Drawable.background_data_not_input : Resource.Drawable.background_data_input;
            ErpidEt.Background = ContextCompat.GetDrawable(ErpidEt.Context, drawable);

            int colorText = args.Editable.ToString().IsNullOrEmpty() ? Resource.Color.purpose_control_zsto_color_second_text : Resource.Color.purpose_control_zsto_color_frist_text;
            ErpidEt.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(ErpidEt.Context, colorText)));
        }
    }
}
