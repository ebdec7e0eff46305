/*
 * Row view holders for a RecyclerView list of Kno rows. Each class finds its child views once in
 * the constructor. In Bind it copies the row's text, images, colours and visibility onto those
 * views, first casting the wrapped KnoRowItem.RowItem to a concrete row model where it needs that
 * model's fields; a row of another type makes the cast throw InvalidCastException. Every Bind
 * except the section header's calls base.Bind. Most view states are set on every call or in both
 * branches of a check, so a holder reused for another row keeps little of the previous one. Click
 * and check listeners are attached once in constructors and reach the current row only through
 * OnAction or a delegate replaced on each Bind.
 */
using System.Linq;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using SolnoLor.Business.Droid.Extensions.Adapters.Kno;
using SolnoLor.Common.Business;
using SolnoLor.Common.Business.ViewModels.Kno.AgencyDetail;
using SolnoLor.Common.Business.ViewModels.Kno.Base;
using SolnoLor.Common.Business.ViewModels.Kno.Requirements;
using SolnoLor.Common.Business.ViewModels.Kno.Risks;
using SolnoLor.Common.Extensions;
using Android.Flexbox;
using Android.Graphics;
using Android.Support.V4.Content;
using MvvmCross.Plugins.Color.Droid;
using View = Android.Views.View;
using System;
using Android.Support.V7.Widget;

namespace SolnoLor.Business.Droid.Extensions.Adapters.Kno
{

	/// <summary>
	/// Shows a plain title whose text gravity comes from the row's TextAligment through the
	/// inherited GetGravity. It does no cast, so any RowItem can be bound here.
	/// </summary>
	class KnoGroupHeaderHolderView : BaseKnoHolderView
	{
		private readonly TextView _titleTv;

		public KnoGroupHeaderHolderView(View itemView) : base(itemView, false)
		{
			_titleTv = itemView.FindViewById<TextView>(Resource.Id.text1);
		}

		public override void Bind(KnoRowItem item, RecyclerView.Adapter adapter)
		{
			base.Bind(item,adapter);
			_titleTv.Text = item.RowItem.Title;
			_titleTv.Gravity = GetGravity(item.RowItem.TextAligment);
		}
	}
	class KnoLinkHolderView : BaseKnoHolderView
	{
		private readonly TextView _titleTv;

		public KnoLinkHolderView(View itemView) : base(itemView, false)
		{
			_titleTv = itemView.FindViewById<TextView>(Resource.Id.text1);
		}

		public override void Bind(KnoRowItem item, RecyclerView.Adapter adapter)
		{
			base.Bind(item, adapter);
			// Only a LinkRow can be bound here. Its title is always underlined and aligned from
			// its own TextAligment.
			var itemLink = (LinkRow) item.RowItem;
			_titleTv.Text = itemLink.Title;
			Utils.SetBooleanUnderline(_titleTv, true);
			_titleTv.Gravity = GetGravity(itemLink.TextAligment);
		}
	}

	/// <summary>
	/// Per row, only the title and the corner background change; the background is chosen from
	/// item.Corners by the inherited SetCornersBackground.
	/// </summary>
	class KnoDisclosureHolderView : BaseKnoHolderView
	{
		private readonly TextView _titleTv;

		public KnoDisclosureHolderView(View itemView) : base(itemView, false)
		{
			_titleTv = itemView.FindViewById<TextView>(Resource.Id.text1);
		}

		public override void Bind(KnoRowItem item, RecyclerView.Adapter adapter)
		{
			base.Bind(item, adapter);
			SetCornersBackground(item, ItemView);
			_titleTv.Text = item.RowItem.Title;
		}
	}

	/// <summary>
	/// Text row with per-row margins, an optional left and right image and an optional disclosure
	/// arrow.
	/// </summary>
	class KnoTextBlockHolderView : BaseKnoHolderView
	{
		private readonly LinearLayout _container;
		private readonly TextView _titleTv;
		private readonly ImageView _leftImg;
		private readonly ImageView _rightImg;
		private readonly ImageView _arrow;

		public KnoTextBlockHolderView(View itemView) : base(itemView, false)
		{
			_container = itemView.FindViewById<LinearLayout>(Resource.Id.container);
			_titleTv = itemView.FindViewById<TextView>(Resource.Id.text1);
			_leftImg = itemView.FindViewById<ImageView>(Resource.Id.imgLeft);
			_rightImg = itemView.FindViewById<ImageView>(Resource.Id.imgRight);
			_arrow = itemView.FindViewById<ImageView>(Resource.Id.arrow_img);
		}

		public override void Bind(KnoRowItem item, RecyclerView.Adapter adapter)
		{
			base.Bind(item, adapter);
			var itemText = (TextBlockRow)item.RowItem;
			// A fresh layout params object is built on every bind, so no margins from a previous
			// row carry over. Width matches the parent, height wraps the content, and each of the
			// row's four margins goes through Utils.GetPixels before SetMargins.
			var layout = new FlexboxLayoutManager.LayoutParams
				(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
			layout.SetMargins(Utils.GetPixels(itemText.MarginLeft), Utils.GetPixels(itemText.MarginTop),
				Utils.GetPixels(itemText.MarginRight), Utils.GetPixels(itemText.MarginBottom));
			_container.LayoutParameters = layout;

			// All three icons are hidden first and shown again only when the row asks for them, so
			// a recycled holder drops the images and arrow of the row it showed before.
			Utils.SetBooleanVisibility(_leftImg,false);
			Utils.SetBooleanVisibility(_rightImg ,false);
			Utils.SetBooleanVisibility(_arrow, false);
			if (itemText.LeftImage.HasValue)
			{
				Utils.SetBooleanVisibility(_leftImg, true);
				SetImageByType(itemText.LeftImage, _leftImg);
			}
			if (itemText.RightImage.HasValue)
			{
				Utils.SetBooleanVisibility(_rightImg, true);
				SetImageByType(itemText.RightImage, _rightImg);
			}
			if (itemText.ShowDisclosure)
			{
				Utils.SetBooleanVisibility(_arrow, true);
			}
			_titleTv.Text = item.RowItem.Title;
		}
	}

	/// <summary>
	/// Grouped variant of the text block. Its background follows item.Corners and an underline view
	/// is toggled from the same value.
	/// </summary>
	class KnoGroupTextBlockHolderView : BaseKnoHolderView
	{
		private readonly TextView _titleTv;
		private readonly ImageView _leftImg;
		private readonly ImageView _rightImg;
		private readonly ImageView _arrow;
		private readonly View _underline;

		public KnoGroupTextBlockHolderView(View itemView) : base(itemView, false)
		{
			_titleTv = itemView.FindViewById<TextView>(Resource.Id.text1);
			_leftImg = itemView.FindViewById<ImageView>(Resource.Id.imgLeft);
			_rightImg = itemView.FindViewById<ImageView>(Resource.Id.imgRight);
			_arrow = itemView.FindViewById<ImageView>(Resource.Id.arrow_img);
			_underline = itemView.FindViewById<View>(Resource.Id.underline);
		}

		public override void Bind(KnoRowItem item, RecyclerView.Adapter adapter)
		{
			base.Bind(item, adapter);
			var itemText = (TextBlockRow)item.RowItem;
			// The left image is hidden by setting its width to 0 rather than through visibility. A
			// row with LeftImage sets the width back to Utils.GetPixels(64).
			_leftImg.LayoutParameters.Width = 0;
			Utils.SetBooleanVisibility(_rightImg, false);
			Utils.SetBooleanVisibility(_arrow, false);
			SetCornersBackground(item, ItemView);
			if (itemText.LeftImage.HasValue)
			{
				_leftImg.LayoutParameters.Width = Utils.GetPixels(64);
				SetImageByType(itemText.LeftImage, _leftImg);
			}
			if (itemText.RightImage.HasValue)
			{
				Utils.SetBooleanVisibility(_rightImg, true);
				SetImageByType(itemText.RightImage, _rightImg);
			}
			if (itemText.ShowDisclosure)
			{
				Utils.SetBooleanVisibility(_arrow, true);
			}
			_titleTv.Text = item.RowItem.Title;
			// The underline shows only when Corners is Top or None. For three rows bound as Top,
			// None and Bottom, the first two get an underline and the last does not; a row left at
			// All gets none.
			Utils.SetBooleanVisibility(_underline, item.Corners != KnoRowItem.Corner.All &&
			                                       item.Corners != KnoRowItem.Corner.Bottom);
		}
	}

	/// <summary>
	/// Status row with a tinted status icon, a title, a requirement name, an underline and a label
	/// for updated items.
	/// </summary>
	class KnoStatusHolderView : BaseKnoHolderView
	{
		private readonly TextView _statusTitle;
		private readonly TextView _statusDescription;
		private readonly TextView _isNewStatus;
		private readonly ImageView _statusIcon;
		private readonly View _underline;

		public KnoStatusHolderView(View itemView) : base(itemView, false)
		{
			_statusTitle = itemView.FindViewById<TextView>(Resource.Id.textStatusTitle);
			_statusDescription = itemView.FindViewById<TextView>(Resource.Id.textStatusDescription);
			_isNewStatus = itemView.FindViewById<TextView>(Resource.Id.isNewStatus);
			_statusIcon = itemView.FindViewById<ImageView>(Resource.Id.imageStatus);
			_underline = itemView.FindViewById<View>(Resource.Id.underline);
			// The label text is constant, so it is set once here; Bind only toggles its visibility
			// from IsNew.
			_isNewStatus.Text = StringResources_Business.Kno_Updated;
		}

		public override void Bind(KnoRowItem item, RecyclerView.Adapter adapter)
		{
			base.Bind(item,adapter);
			var statusRow = (StatusRow) item.RowItem;
			SetCornersBackground(item, ItemView);
			_statusTitle.Text = statusRow.Title;
			_statusDescription.Text = statusRow.ReqName;
			// The no_status drawable is loaded on every bind and then tinted with the row's colour
			// below, so every status uses the same icon shape.
			var statusDrawable = ContextCompat.GetDrawable(_statusIcon.Context, Resource.Drawable.no_status);
			_statusIcon.SetImageDrawable(statusDrawable);
			// With no status colour the filter is cleared, so a recycled holder keeps no
			// tint of an earlier row.
			if (statusRow.StatusColor != null)
				_statusIcon.SetColorFilter(statusRow.StatusColor.ToAndroidColor());
			else
				_statusIcon.ClearColorFilter();

			// Same underline rule as the grouped text block: it is shown for Top and None corners
			// only.
			Utils.SetBooleanVisibility(_underline, item.Corners != KnoRowItem.Corner.All &&
			                    item.Corners != KnoRowItem.Corner.Bottom);
			Utils.SetBooleanVisibility(_isNewStatus, statusRow.IsNew);
		}
	}

	class KnoRequirementsHolderView : BaseKnoHolderView
	{
		private readonly TextView _statusTitle;
		private readonly TextView _statusDescription;
		private readonly ImageView _statusIcon;

		public KnoRequirementsHolderView(View itemView) : base(itemView, false)
		{
			_statusTitle = itemView.FindViewById<TextView>(Resource.Id.textStatusTitle);
			_statusDescription = itemView.FindViewById<TextView>(Resource.Id.textStatusDescription);
			_statusIcon = itemView.FindViewById<ImageView>(Resource.Id.imageStatus);
		}

		public override void Bind(KnoRowItem item, RecyclerView.Adapter adapter)
		{
			base.Bind(item, adapter);
			var statusRow = (RequirementsRow) item.RowItem;
			_statusTitle.Text = statusRow.Title;
			SetImageByType(statusRow.LeftImage, _statusIcon);

			// A non-empty StatusText is shown plain; otherwise LinkText is shown underlined.
			// Underlining is set in both branches, so a recycled holder does not keep the other
			// state.
			if (statusRow.StatusText.IsNotNullOrEmpty())
			{
				_statusDescription.Text = statusRow.StatusText;
				Utils.SetBooleanUnderline(_statusDescription, false);
			}
			else
			{
				Utils.SetBooleanUnderline(_statusDescription, true);
				_statusDescription.Text = statusRow.LinkText;
			}
		}

	}

	class KnoKeyValueHolderView : BaseKnoHolderView
	{
		private readonly TextView _key;
		private readonly TextView _value;

		public KnoKeyValueHolderView(View itemView) : base(itemView, false)
		{
			_key = itemView.FindViewById<TextView>(Resource.Id.textKey);
			_value = itemView.FindViewById<TextView>(Resource.Id.textValue);
		}

		public override void Bind(KnoRowItem item, RecyclerView.Adapter adapter)
		{
			base.Bind(item, adapter);
			// Title goes to the key view and Subtitle to the value view.
			var statusRow = (KeyValueRow) item.RowItem;
			_key.Text = statusRow.Title;
			_value.Text = statusRow.Subtitle;
		}
	}

	class KnoDetectedViolationHolderView : BaseKnoHolderView
	{
		private readonly TextView _key;
		private readonly TextView _value;
		private readonly TextView _bottom;

		public KnoDetectedViolationHolderView(View itemView) : base(itemView, false)
		{
			_key = itemView.FindViewById<TextView>(Resource.Id.textKey);
			_value = itemView.FindViewById<TextView>(Resource.Id.textValue);
			_bottom = itemView.FindViewById<TextView>(Resource.Id.bottom);
		}

		public override void Bind(KnoRowItem item, RecyclerView.Adapter adapter)
		{
			base.Bind(item, adapter);
			var statusRow = (DetectedViolationRow)item.RowItem;
			_key.Text = statusRow.Title;
			_value.Text = statusRow.ItemsText;
			
			// The bottom line is shown only when EndRowText has text. The else branch hides it
			// again for a holder that showed it for an earlier row.
			if (statusRow.EndRowText.IsNotNullOrEmpty())
			{
				Utils.SetBooleanVisibility(_bottom, true);
				_bottom.Text = statusRow.EndRowText;
			}
			else
			{
				Utils.SetBooleanVisibility(_bottom, false);
			}
		}

	}

	class TitleHolderView : BaseKnoHolderView
	{
		private readonly TextView _title;
		private readonly TextView _hint;

		public TitleHolderView(View itemView) : base(itemView, false)
		{
			_title = itemView.FindViewById<TextView>(Resource.Id.text1);
			_hint = itemView.FindViewById<TextView>(Resource.Id.second_text_hint);
		}

		public override void Bind(KnoRowItem item, RecyclerView.Adapter adapter)
		{
			base.Bind(item, adapter);
			var statusRow = (TitleRow) item.RowItem;
			_title.Text = statusRow.Title;
			// The hint, coloured with SubtitleColor, appears only for a non-empty Subtitle;
			// otherwise it is hidden.
			if (statusRow.Subtitle.IsNotNullOrEmpty())
			{
				Utils.SetBooleanVisibility(_hint, true);
				_hint.Text = statusRow.Subtitle;
				Utils.SetMvxTextColor(_hint, statusRow.SubtitleColor);
			}
			else
			{
				Utils.SetBooleanVisibility(_hint, false);
			}
		}
	}

	class RiskHolderView : BaseKnoHolderView
	{
		private readonly TextView _riskTv;
		private readonly TextView _categoryValueTv;
		private readonly TextView _categoryKeyTv;

		public RiskHolderView(View itemView) : base(itemView, true) {
			_riskTv = itemView.FindViewById<TextView>(Resource.Id.textRisk);
			_categoryValueTv = itemView.FindViewById<TextView>(Resource.Id.textCategoryValue);
			_categoryKeyTv = itemView.FindViewById<TextView>(Resource.Id.textCategoryKey);
		}

		public override void Bind(KnoRowItem item, RecyclerView.Adapter adapter)
		{
			base.Bind(item, adapter);
			var riskRow = (RiskRow) item.RowItem;
			_riskTv.Text = riskRow.Title;
			// The risk title is coloured with the row's StatusColor through Utils.SetMvxTextColor.
			Utils.SetMvxTextColor(_riskTv, riskRow.StatusColor);
			_categoryValueTv.Text = riskRow.RiskClass;
			_categoryKeyTv.Text = riskRow.RiskClassTitle;
		}

	}

	/// <summary>
	/// Builds on ExpandableHolderView and adds an answer label and the answer text.
	/// </summary>
	class ExpandableAnswerHolderView : ExpandableHolderView
	{
		private readonly TextView _answerLabel;
		private readonly TextView _answer;

		public ExpandableAnswerHolderView(View itemView) : base(itemView, true)
		{
			_answerLabel = itemView.FindViewById<TextView>(Resource.Id.answerLabel);
			_answer = itemView.FindViewById<TextView>(Resource.Id.answer);
		}

		public override void Bind(KnoRowItem item, RecyclerView.Adapter adapter)
		{
			base.Bind(item, adapter);
			var row = (ExpandableAnswerRow) item.RowItem;
			_answerLabel.Text = row.AnswerLabelText;
			_answer.Text = row.Answer;
		}
	}

	/// <summary>
	/// Expandable row with a radio group for None, Yes and No, whose choice is written back into
	/// the bound row's Answers.
	/// </summary>
	class ExpandableQuestionHolderView : ExpandableHolderView
	{
		private readonly RadioButton _none;
		private readonly RadioButton _yes;
		private readonly RadioButton _no;
		private readonly RadioGroup _checkFroup;
		/// <summary>
		/// Points at the row that is currently bound. It is replaced on each Bind and stays null
		/// while Bind sets the radio buttons.
		/// </summary>
		private Action<Entities.KNO.KnoAnswerType> _onChecked;

		public ExpandableQuestionHolderView(View itemView) : base(itemView, true)
		{
			_none = itemView.FindViewById<RadioButton>(Resource.Id.none);
			_yes = itemView.FindViewById<RadioButton>(Resource.Id.yes);
			_no = itemView.FindViewById<RadioButton>(Resource.Id.no);
			_checkFroup = itemView.FindViewById<RadioGroup>(Resource.Id.check_froup);
			// Registered once per holder. It maps the checked button id to a KnoAnswerType and
			// forwards it to _onChecked. Any other id, such as the -1 that RadioGroup reports
			// after ClearCheck, forwards nothing.
			_checkFroup.CheckedChange += (sender, args) =>
			{
				switch (args.CheckedId)
				{
					case Resource.Id.none:
						_onChecked?.Invoke(Entities.KNO.KnoAnswerType.None);
						break;
					case Resource.Id.yes:
						_onChecked?.Invoke(Entities.KNO.KnoAnswerType.Yes);
						break;
					case Resource.Id.no:
						_onChecked?.Invoke(Entities.KNO.KnoAnswerType.No);
						break;
				}

			};
		}

		public override void Bind(KnoRowItem item, RecyclerView.Adapter adapter)
		{
			// Cleared before anything else, so that ClearCheck and the Checked assignments below,
			// which raise CheckedChange, do not write into the answers of the row bound before.
			_onChecked = null;
			base.Bind(item, adapter);
			var row = (ExpandableQuestionRow)item.RowItem;
			// All buttons are unchecked first, so only answers with IsSelected true end up
			// checked.
			_checkFroup.ClearCheck();
			row.Answers.ForEach(it =>
			{
				switch (it.AnswerType)
				{
					case Entities.KNO.KnoAnswerType.None:
						if (it.IsSelected)
							_none.Checked = it.IsSelected;
						_none.Text = it.Text;
						break;
					case Entities.KNO.KnoAnswerType.Yes:
						if (it.IsSelected)
							_yes.Checked = it.IsSelected;
						_yes.Text = it.Text;
						break;
					case Entities.KNO.KnoAnswerType.No:
						if (it.IsSelected)
							_no.Checked = it.IsSelected;
						_no.Text = it.Text;
						break;
				}
			});
			// A user's choice marks only the answer of the chosen type as selected and clears the
			// rest, then notifies the row through OnOnSelectItemHandler. If no answer has that
			// type, all of them end up unselected.
			_onChecked = type =>
			{
				row.Answers.ForEach(it => { it.IsSelected = false; });
				var selected = row.Answers.FirstOrDefault(it => it.AnswerType == type);
				if (selected != null)
					selected.IsSelected = true;
				row.OnOnSelectItemHandler();
			};
		}

	}

	class ButtonHolderView : BaseKnoHolderView
	{
		private readonly Button _button;

		public ButtonHolderView(View itemView) : base(itemView, true)
		{
			_button = itemView.FindViewById<Button>(Resource.Id.button);
			// The handler is attached once and calls whatever OnAction holds at click time, so
			// rebinding does not stack handlers.
			_button.Click += (sender, args) =>
			{
				OnAction?.Invoke();
			};
		}

		public override void Bind(KnoRowItem item, RecyclerView.Adapter adapter)
		{
			base.Bind(item, adapter);
			var buttonRow = (ButtonRow)item.RowItem;
			_button.Text = buttonRow.Title;
			SetButtonState(buttonRow);
		}

		/// <summary>
		/// On tablets this returns -1, the flexbox value for no percentage basis; on phones the
		/// base class value applies.
		/// </summary>
		protected override float GetFlexBasisPercent()
		{
			return AppCondition.Instance.IsTablet ? -1f : base.GetFlexBasisPercent();
		}

		private void SetButtonState(ButtonRow row)
		{
			// Primary rows get the green background and all other styles the normal one. The
			// enabled state and the text colour (white when enabled, gray when disabled) are set
			// on every bind, so a recycled button shows the new row's state.
			int type = row.Style == ButtonStyle.Primary
				? Resource.Drawable.green_background
				: Resource.Drawable.button_background_normal;

			_button.Background = ContextCompat.GetDrawable(_button.Context, type);
			_button.Enabled = row.ButtonEnabled;
			_button.SetTextColor(row.ButtonEnabled
				? new Color(ContextCompat.GetColor(_button.Context, Resource.Color.whitePrimary))
				: new Color(ContextCompat.GetColor(_button.Context, Resource.Color.grayPrimary)));
		}
	}

	class ExpandableSectionHeaderHolderView : BaseKnoHolderView
	{
		private readonly TextView _title;
		private readonly ImageView _arrow;

		public ExpandableSectionHeaderHolderView(View itemView) : base(itemView, false)
		{
			_title = itemView.FindViewById<TextView>(Resource.Id.text1);
			_arrow = itemView.FindViewById<ImageView>(Resource.Id.arrow_img);
		}

		public override void Bind(KnoRowItem item, RecyclerView.Adapter adapter)
		{
			// Bind does not call base.Bind. OnAction is set to a lambda that reads item.OnClick
			// only when it runs, so a callback assigned to the row after binding is still used.
			OnAction = () => { item.OnClick?.Invoke(); };
			_title.Text = item.RowItem.Title;
			SetExpandedState(item);
		}

		private void SetExpandedState(KnoRowItem item)
		{
			// The arrow's state follows item.Expanded through the inherited SetArrowState.
			SetArrowState(item.Expanded, _arrow);
		}
	}
}
