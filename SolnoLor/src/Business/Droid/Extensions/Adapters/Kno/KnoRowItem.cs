/*
 * Wraps a RowItem model for the Kno list adapter, together with per-row display state: the chosen
 * view type, its corner position, whether it is expanded, and a click callback. TypeFrom picks the
 * view type from the model's runtime type and, for some types, from its fields, so one model type
 * can map to different views.
 */
using System;
using SolnoLor.Common.Business.ViewModels.Kno.AgencyDetail;
using SolnoLor.Common.Business.ViewModels.Kno.Base;
using SolnoLor.Common.Business.ViewModels.Kno.Requirements;
using SolnoLor.Common.Business.ViewModels.Kno.Risks;

namespace SolnoLor.Business.Droid.Extensions.Adapters.Kno
{
	public class KnoRowItem
	{
		/// <summary>
		/// The holders pass this to SetCornersBackground, and the grouped ones hide their underline
		/// for Bottom and All.
		/// </summary>
		public enum Corner { Top, Bottom, All, None}

		/// <summary>
		/// Типы строк на UI соответствуют различным view-представлениям, 
		/// при это могут соответствовать одной и той же Row-модели
		/// </summary>
		public enum UiItemType
		{
			Link,
			TitleText,
			HeaderText,
			TextBlock,
			GroupTextBlock,
			Status,
			StatusAllButton,
			Requirements,
			Risk,
			KeyValue,
			KeyValueReverse,
			Expandable,
			ExpandableAnswer,
			ExpandableQuestion,
			ExpandableSectionHeader,
			Button,
			HtmlText,
			Text,
			Divider,
			DetectedViolation,
			Waiting,
			KnoTwoButtonsRowItem
		}

		public readonly RowItem RowItem;

		public UiItemType UiType;
		public Corner Corners;
		public bool Expanded;
		public Action OnClick;

		/// <summary>
		/// Cases are tested from top to bottom and the first type match wins, so a model that is an
		/// instance of two listed types gets the earlier case. inGroup matters only for GroupRow,
		/// where it gives GroupTextBlock instead of TextBlock.
		/// </summary>
		public static UiItemType TypeFrom(RowItem type, bool inGroup = false)
		{
			switch (type)
			{
				case GroupRow _:
					return inGroup ? UiItemType.GroupTextBlock : UiItemType.TextBlock;
				case RequirementsRow _:
					return UiItemType.Requirements;
				case TextBlockRow b:
					// A centre-aligned TextBlockRow becomes StatusAllButton; any other alignment
					// gives a plain TextBlock.
					return b.TextAligment == ItemTextAligment.Center ? UiItemType.StatusAllButton : UiItemType.TextBlock;
				case StatusRow _:
					return UiItemType.Status;
				case RiskRow _:
					return UiItemType.Risk;
				case TitleRow _:
					return UiItemType.TitleText;
				case ExpandableRow _:
					return UiItemType.Expandable;
				case ExpandableAnswerRow _:
					return UiItemType.ExpandableAnswer;
				case ExpandableQuestionRow _:
					return UiItemType.ExpandableQuestion;
				case KeyValueRow keyValueRow:
					return KeyValueRowStyle.KeyLeft == keyValueRow.ItemStyle
						? UiItemType.KeyValue
						: UiItemType.KeyValueReverse;
				case LinkRow _:
					return UiItemType.Link;
				case ButtonRow _:
					return UiItemType.Button;
				case HtmlTextRow _:
					return UiItemType.HtmlText;
				case TextRow _:
					return UiItemType.Text;
				case DividerRow _:
					return UiItemType.Divider;
				case DetectedViolationRow _:
					return UiItemType.DetectedViolation;
				case WaitingRow _:
					return UiItemType.Waiting;
				case KnoTwoButtonsRowItem _:
					return UiItemType.KnoTwoButtonsRowItem;
				// A null row also ends here, because type patterns never match null.
				default:
					throw new ArgumentOutOfRangeException(nameof(type), type, "Неизвестный тип");
			}
		}

		public KnoRowItem(RowItem item)
		{
			RowItem = item;
			// New rows start at Corner.All, which hides the grouped holders' underline until the
			// caller sets another corner.
			Corners = Corner.All;
		}
	}
}
