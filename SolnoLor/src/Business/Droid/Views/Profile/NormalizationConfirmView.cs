/*
 * Inflates the address normalization confirmation layout and underlines the tail of its info text,
 * from character 32 to the end.
 */
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Profile;
using MvvmCross.Droid.Shared.Attributes;

namespace SolnoLor.Business.Droid.Views.Profile
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(NormalizationConfirmViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	public class NormalizationConfirmView : BusyCapableMvxFragment<NormalizationConfirmViewModel>
	{
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			var view = this.BindingInflate(Resource.Layout.user_profile_normalization_confirm, null);

			TextView normalizationConfirmInfoText = view.FindViewById<TextView>(Resource.Id.normalizationConfirmInfoText);
			
			SpannableString content = new SpannableString(normalizationConfirmInfoText.Text);
			// The span covers character 32 through the end; for a 50-character text it underlines
			// characters 32 to 49, and the text must be at least 32 characters long.
			content.SetSpan(new UnderlineSpan(), 32, normalizationConfirmInfoText.Text.Length, 0);
			// BufferType.Spannable makes the TextView keep the span rather than flattening it to
			// plain text.
			normalizationConfirmInfoText.SetText(content, TextView.BufferType.Spannable);

			return view;
		}
	}
}
