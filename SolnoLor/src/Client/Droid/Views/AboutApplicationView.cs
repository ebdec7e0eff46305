/*
 * Shows the about-application screen inside the root view model's content frame. It inflates a
 * data-bound layout, then writes the version text into one label. It reports itself to the main
 * menu as the About section.
 */
using Android.OS;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Client.Droid.Views.Interface;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Common;

namespace SolnoLor.Client.Droid.Views
{
	/// <summary>
	/// MvvmCross shows this fragment in content_frame of the RootViewModel host. It adds the
	/// fragment to the back stack, so Back returns to the previous screen, and the fragment
	/// instance is cached.
	/// </summary>
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(AboutApplicationViewModel))]
	public class AboutApplicationView : BusyCapableMvxFragment<AboutApplicationViewModel>, IMainMenuItem, View.IOnClickListener
	{
		private string TAG = "AboutApplicationView";

		public AboutApplicationView() : base()
		{
			RetainInstance = false;
			HasOptionsMenu = false;
		}

		/// <summary>
		/// Tells the main menu which section this screen belongs to, so that entry can be marked as
		/// current.
		/// </summary>
		public Section Section => Section.About;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			return this.BindingInflate(Resource.Layout.about_application, null);
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			var ver = view.FindViewById<Android.Widget.TextView>(Resource.Id.about_application_version);
			// The label is set after binding inflation, so this version text is written on top of
			// whatever the layout holds.
			ver.Text = "Версия " + AppCondition.Version;
		}

		public void OnClick(View v)
		{
		}
	}
}
