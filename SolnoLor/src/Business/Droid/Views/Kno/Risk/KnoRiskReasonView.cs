/*
 * Shows the details of one risk: a date row and a reason text. Each row is filled only when
 * RiskItem changes and hidden when its value is null. The subscription to PropertyChanged is made
 * when the view is created and removed in OnDestroyView before the base teardown.
 */
using System.ComponentModel;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.Business;
using SolnoLor.Common.Business.ViewModels.Kno.Risks;
using SolnoLor.Utilities.Helpers;

namespace SolnoLor.Business.Droid.Views.Kno.Risk
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true)]
	[Register("rt.pririvan.business.droid.views.kno.risk.KnoRiskReasonView")]
	public class KnoRiskReasonView : BusyCapableMvxFragment<KnoRiskReasonViewModel>
	{
		[BindView(Resource.Id.RiskReasonDate)]
		protected TextView RiskDate { get; set; }

		[BindView(Resource.Id.RiskReasonTitle)]
		protected TextView RiskReasonTitle { get; set; }

		[BindView(Resource.Id.RiskReason)]
		protected TextView RiskReason { get; set; }

		[BindView(Resource.Id.RiskReasonFooter)]
		protected TextView RiskReasonFooter { get; set; }

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			var view = this.BindingInflate(Resource.Layout.view_kno_risk_reason, null);
			Cheeseknife.Bind(this, view);
			ViewModel.PropertyChanged += PropertyChanged;
			return view;
		}

		public override void OnDestroyView()
		{
			ViewModel.PropertyChanged -= PropertyChanged;
			base.OnDestroyView();
		}

		private void PropertyChanged(object o, PropertyChangedEventArgs args)
		{
			switch (args.PropertyName)
			{
				case nameof(KnoRiskReasonViewModel.RiskItem):
					ShowRiskReason();
					break;
			}
		}

		private void ShowRiskReason()
		{
			// When the date is missing, only the date row is hidden; the reason rows are handled
			// on their own below.
			if (ViewModel.RiskItem.RiskDate != null)
			{
				var title = new SpannableString(StringResources_Business.KNO_RiskReason_ReasonDateRow_Title);
				var greyColor = new Color(ContextCompat.GetColor(Context, Resource.Color.grayText));
				// The span covers the title from 0 to its length. ExclusiveExclusive keeps text
				// added at either edge, such as the date appended next, from taking on the grey
				// colour.
				title.SetSpan(new ForegroundColorSpan(greyColor), 0, title.Length(), SpanTypes.ExclusiveExclusive);

				// The nullable date was checked above, so reading Value is safe here.
				var time = new SpannableString(ViewModel.RiskItem.RiskDate.Value.ToLocalString());
				time.SetSpan(new ForegroundColorSpan(Color.Black), 0, time.Length(), SpanTypes.ExclusiveExclusive);

				var riskSpannableBuilder = new SpannableStringBuilder();
				riskSpannableBuilder.Append(title);
				// Grey title and black date are joined with no separator, so any spacing has to
				// come from the title resource.
				riskSpannableBuilder.Append(time);

				// Passed as Spannable so the two colour spans are kept in the displayed text.
				RiskDate.SetText(riskSpannableBuilder, TextView.BufferType.Spannable);
				RiskDate.Visibility = ViewStates.Visible;
			}
			else
			{
				RiskDate.Visibility = ViewStates.Gone;
			}

			// The reason title is shown and hidden together with the reason, so there is never a
			// heading without text under it.
			if (ViewModel.RiskItem.RiskReason != null)
			{
				RiskReasonTitle.Visibility = ViewStates.Visible;
				RiskReason.Visibility = ViewStates.Visible;
				RiskReason.SetText(ViewModel.RiskItem.RiskReason, TextView.BufferType.Normal);
			}
			else
			{
				RiskReason.Visibility = ViewStates.Gone;
				RiskReasonTitle.Visibility = ViewStates.Gone;
			}
		}
	}
}
