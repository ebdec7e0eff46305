/*
 * Shows the normalization confirm screen and underlines the tail of the select-own-address text,
 * from character index 32 to the end.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Text.Style;
using Android.Text;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels.Profile;

namespace SolnoLor.Client.Droid.Views.Profile
{
    [MvvmCross.Droid.Shared.Attributes.MvxFragment(typeof(Common.ViewModels.RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(NormalizationConfirmViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    public class NormalizationConfirmView
		: BusyCapableMvxFragment<NormalizationConfirmViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            var view1 = this.BindingInflate(Resource.Layout.view_normalization_confirm, null);
            var selectOwnAddressTextView = view1.FindViewById<TextView>(Resource.Id.select_own_address_text_view);

            // The span needs the text to be at least 32 characters long. With a 50-character text,
            // characters 32 through 49 are underlined. The spannable copy then replaces the view's
            // text.
            var text = new SpannableString(selectOwnAddressTextView.Text);
            text.SetSpan(new UnderlineSpan(), 32, selectOwnAddressTextView.Text.Length, 0);

            selectOwnAddressTextView.SetText(text, TextView.BufferType.Spannable);

            return view1;
        }
    }
}
