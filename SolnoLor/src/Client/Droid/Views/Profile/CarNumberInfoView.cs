/*
 * Shows the car number info screen by inflating its bound layout, filling one text view with
 * styled text and returning that layout as the fragment's view. The text is a string resource plus
 * an underlined fixed word.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Text;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels.Profile;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Views.Profile
{
	[MvvmCross.Droid.Shared.Attributes.MvxFragment(typeof(Common.ViewModels.RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(CarNumberInfoViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	public class CarNumberInfoView
		: BusyCapableMvxFragment<CarNumberInfoViewModel>
	{
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = base.OnCreateView(inflater, container, savedInstanceState);
			var view1 = this.BindingInflate(Resource.Layout.view_car_number_info, null);
            var textLink = view1.FindViewById<TextView>(Resource.Id.text_link);

            // Html.FromHtml turns the markup from the helper into styled text, so the word inside
            // the u tags appears underlined. The color string is passed to the helper along with
            // the text.
            var str = Html.FromHtml(Utils.GetHtmlWebLinkStyleString(Resources.GetString(Resource.String.Carnumber_Info_Link_Text) + " <u>Перейти</u>", "#333840"));
            textLink.TextFormatted = str;

			return view1;
		}
	}
}
