/*
 * A RecyclerView adapter that draws the inspection list straight from a KndListViewModel's Items.
 * It has no list of its own, so ItemCount and binding always show the model's current contents.
 * Each bind fills the title, date, type label and colour, and the authority name. It then runs
 * three helpers that show or hide the status marker, the violations comment and the deadline
 * warning. Taps on a row are routed back to the view model's GoToDetail. The Context passed in is
 * used to resolve colours and drawables.
 */
using System;
using System.Linq;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Android.Support.V4.Content;
using SolnoLor.Business.Droid;
using SolnoLor.Common.Business.ViewModels.Knd;
using SolnoLor.Entities.KND;
using SolnoLor.Utilities.Helpers;
using SolnoLor.Common.Business;

namespace SolnoLor.Business.Droid.Extensions.Adapters.Tabs
{
	public class KndListViewAdapter : RecyclerView.Adapter
	{
		private readonly KndListViewModel _viewModel;
		private readonly Android.Content.Context _context;


		public override int ItemCount => _viewModel.Items.Count;
	

		public KndListViewAdapter(KndListViewModel viewModel, Android.Content.Context context)
		{
			_viewModel = viewModel;
			_context = context;
		}


		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			KndItemHolderView vh = holder as KndItemHolderView;

			// The item is read before the holder check, so the position must be inside Items even
			// for a holder of another class.
			var item = _viewModel.Items[position];

			if (vh == null) return;

			// For example, with Erpid 123 the title is the prefix resource, a space, then 123.
			vh.Title.Text = StringResources_Business.Knd_KndList_ItemTitlePrefix + " " + item.Erpid;
			vh.Date.Text = item.InspDateFormatted;

			switch (item.Type)
			{
				case KndRegularityType.Planed:
					vh.Type.Text = StringResources_Business.Knd_Type1;
					vh.Type.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.color_primary)));
					break;
				case KndRegularityType.Control:
					vh.Type.Text = StringResources_Business.Knd_Type2;
					vh.Type.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.text_red_color)));
					break;
				case KndRegularityType.Prevention:
					vh.Type.Text = StringResources_Business.Knd_Type3;
					vh.Type.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_context, Resource.Color.text_green_color)));
					break;
				default:
					break;
			}

			// Shows the first authority's organisation name; a null or empty authority list, or a
			// null name, gives an empty string.
			vh.Detail.Text = item.Autority?.FirstOrDefault()?.CtrlOrgName ?? "";

			ShowInspectionStatus(vh, item);

			ShowComments(vh, item);

			ShowAlertMessage(vh, item);
		}

		private void ShowAlertMessage(KndItemHolderView vh, KndItemNew item)
		{
			// The warning needs both a deadline date and a day count; if either is missing the
			// whole container is hidden.
			if (item.DeadLineDate != null && item.DeadLineDays.HasValue)
			{
				vh.WarningContainer.Visibility = ViewStates.Visible;
				vh.WarningHeader.Text = GetDaysString(item.DeadLineDays.Value);

				var text = string.Format("{0} {1}", StringResources_Business.Knd_KndList_ItemDeadlineDate, item.DeadLineDate.Value.ToLocalTime().ToLocalString());
				vh.WarningText.Text = text;
			}
			else
			{
				vh.WarningContainer.Visibility = ViewStates.Gone;
			}
		}

		private string GetDaysString(int cntDays)
		{
			// Zero days shows the "today" resource. Any other count, negative included, is shown
			// as prefix, number and the day word chosen by GetDeclension from the three forms
			// passed.
			if (cntDays == 0)
			{
				return StringResources_Business.Knd_KndList_ItemDeadlineToday;
			}
			else
			{
				string text = string.Format("{0} {1} {2}", StringResources_Business.Knd_KndList_ItemDeadlineDays, cntDays, cntDays.GetDeclension(StringResources_Business.Knd_DayGenetiv, StringResources_Business.Knd_DayPlural, StringResources_Business.Knd_DayPlural));

				return text;
			}
		}

		private void ShowComments(KndItemHolderView vh, KndItemNew item)
		{
			// The comment shows only for items with an inspection result, and only when the view
			// model lists planned inspections.
			if (item.InspResult != null && _viewModel.Type == KndType.Planed)
			{
				vh.Comment.Visibility = ViewStates.Visible;

				string violationString = item.OverallViolNumber.GetDeclension(StringResources_Business.Violation_Template1, 
					StringResources_Business.Violation_Template2, StringResources_Business.Violation_Template3);
				// A positive count colours the text red and shows "count word", e.g. 2 plus the
				// declined violation word. A count of 0 or less turns blue and shows the
				// upper-cased "no violations" resource.
				vh.Comment.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(_context, item.OverallViolNumber > 0
					? Resource.Color.text_red_color
					: Resource.Color.text_blue_color)));
				vh.Comment.Text = item.OverallViolNumber > 0
					? string.Format("{0} {1}", item.OverallViolNumber, violationString)
					: Common.StringResources.Violation_None.ToUpper();
			}
			else
			{
				vh.Comment.Visibility = ViewStates.Gone;
			}
		}

		private void ShowInspectionStatus(KndItemHolderView vh, KndItemNew item)
		{
			// A null status hides both the text and the marker, so the row leaves no empty space
			// for them.
			if (item.InspStatus == null)
			{
				vh.Status.Visibility = ViewStates.Gone;
				vh.StatusMarker.Visibility = ViewStates.Gone;

				return;
			}

			vh.Status.Visibility = ViewStates.Visible;
			vh.StatusMarker.Visibility = ViewStates.Visible;

			vh.Status.Text = item.InspStatus;
			vh.StatusMarker.SetImageDrawable(getStatusDrawable(item.InspStatusCode));
		}

		private Android.Graphics.Drawables.Drawable getStatusDrawable(KndInspStatus inspStatusCode)
		{
			// Any status code not listed below keeps this status2 drawable.
			int drawableId = Resource.Drawable.app_item_circle_status2;

			switch (inspStatusCode)
			{
				case KndInspStatus.AssignDecision:
				case KndInspStatus.DecisionProjectIsPrepare:
				case KndInspStatus.DecisionProjectAssigned:
					drawableId = Resource.Drawable.app_item_circle_status1; 
					break;
				case KndInspStatus.OnInterview:
				case KndInspStatus.Closed:
					drawableId = Resource.Drawable.app_item_circle_status4;
					break;
				case KndInspStatus.LowRisk:
				case KndInspStatus.Lawsuit:
					drawableId = Resource.Drawable.app_item_circle_status5;
					break;
				case KndInspStatus.Notistion:
				case KndInspStatus.Prevent:
					drawableId = Resource.Drawable.app_item_circle_status3;
					break;
				default:
					break;
			}

			return ContextCompat.GetDrawable(_context, drawableId);
		}


		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			var vh = new KndItemHolderView(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.app_item_knd, parent, false));
			// Attached once, when the holder is created, not on each bind. The position is read at
			// tap time, so the handler follows the holder to whatever item it shows now.
			// NoPosition (for example, while a removal is pending) means there is no item to open,
			// so the tap is ignored.
			vh.ItemView.Click += (sender, args) =>
			{
				if (vh.AdapterPosition == RecyclerView.NoPosition) return;
				_viewModel.GoToDetail(_viewModel.Items[vh.AdapterPosition]);
			};
			return vh;
		}


	}
}
