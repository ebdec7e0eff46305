/*
 * Lets the user block a third-party service: the check box writes its state into the view model,
 * and a Save menu action runs the view model's ready command. The description is built from the
 * view model's HTML info text, with a colored, underlined tail and a trailing icon. It is rebuilt
 * whenever the view model reports InfoTextDroid as changed.
 */
using System.ComponentModel;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using CheeseBind;
using Java.Lang;
using SolnoLor.Business.Droid.Views.Base;
using Net.Braremex.Htmlspanner;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Binding.Droid.BindingContext;
using SolnoLor.Common.ViewModels.Orders;

namespace SolnoLor.Business.Droid.Views.Orders
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true)]
	[Register("solnolor.business.droid.views.orders.ThirdPartyOrderRejectionView")]
	public class ThirdPartyOrderRejectionView : BusyCapableMvxFragment<ThirdPartyOrderRejectionViewModel>, View.IOnClickListener, CompoundButton.IOnCheckedChangeListener
	{
		private TextView _saveText;
		private TextView _descText;
		private AppCompatCheckBox _checkReject;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = base.OnCreateView(inflater, container, savedInstanceState);

			// Replaces the base view with the binding-inflated layout.
			view = this.BindingInflate(Resource.Layout.ThirdPartyOrderRejectionLayout, null);
			_descText = view.FindViewById<TextView>(Resource.Id.thirdPartyOrderRejectionDesc);
			_checkReject = view.FindViewById<AppCompatCheckBox>(Resource.Id.checkReject);

			_checkReject.SetOnCheckedChangeListener(this);

			AddLinkSymbol();
			// Without this, Android does not call this fragment's OnCreateOptionsMenu, so the Save
			// action would not appear.
			HasOptionsMenu = true;

			ViewModel.PropertyChanged += OnViewModelPropertyChanged;

			return view;
		}

		private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(ViewModel.InfoTextDroid))
			{
				AddLinkSymbol();
			}
		}

		public void OnCheckedChanged(CompoundButton buttonView, bool isChecked)
		{
			if (ViewModel != null)
			{
				ViewModel.IsServiceBlocked = isChecked;
			}
		}

		private void AddLinkSymbol()
		{
			// Blank or null info text leaves the current description unchanged.
			if (!string.IsNullOrWhiteSpace(ViewModel.InfoText))
			{
				var htmlSpanner = new HtmlSpanner();
				// The appended space and hash become the last two characters, and the hash is then
				// covered by the icon span.
				ISpannable text = htmlSpanner.FromHtml(ViewModel.InfoText + " #");

				// Offsets count back from the end. With a length of 60, color and underline cover
				// characters 46 to 57, the twelve before the space and hash, and the icon covers
				// character 59, the hash.
				text.SetSpan(new ForegroundColorSpan(Color.ParseColor("#0065b1")), text.Length() - 14, text.Length() - 2, SpanTypes.InclusiveInclusive);
				text.SetSpan(new ImageSpan(ParentActivity, Resource.Drawable.ic_logout, SpanAlign.Baseline), text.Length() - 1, text.Length(), SpanTypes.InclusiveInclusive);
				text.SetSpan(new UnderlineSpan(), text.Length() - 14, text.Length() - 2, SpanTypes.InclusiveInclusive);

				// Lets clickable spans coming from the HTML respond to taps.
				_descText.MovementMethod = LinkMovementMethod.Instance;
				_descText.TextFormatted = text;
			}
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			base.OnCreateOptionsMenu(menu, inflater);

			var item = menu.Add(StringResources.Save);
			item.SetActionView(Resource.Layout.SaveMenuActionView);
			item.SetShowAsAction(ShowAsAction.Always);

			_saveText = item.ActionView.FindViewById<TextView>(Resource.Id.saveMenuText);
			_saveText.SetText(Resource.String.save);
			// Keeps a rebuilt menu from attaching the listener a second time.
			if (!_saveText.HasOnClickListeners)
			{
				_saveText.SetOnClickListener(this);
			}
		}

		public void OnClick(View v)
		{
			// Only the Save text runs the ready command, which receives a null parameter.
			if (_saveText == v)
			{
				ViewModel.ReadyCommand.Execute(null);
			}
		}
	}
}
