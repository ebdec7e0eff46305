/*
 * Renders HTML list items as leading-margin spans showing a number or bullet. For each li node,
 * the handler ends the preceding text with a newline. It pushes a numbered span under ol or a
 * bullet span under ul; the span draws its marker once and reserves a fixed margin.
 */
using Android.Support.V4.App;
using Android.Text.Style;
using Android.Text;
using Net.Braremex.Htmlspanner;
using Org.Htmlcleaner;

using Java.Lang;

using Exception = System.Exception;
using Object = Java.Lang.Object;

namespace SolnoLor.Client.Droid.Extensions.HtmlSpannerExts
{
	public class CustomListItemSpan : Object, ILeadingMarginSpan
	{
		private static readonly int BULLET_RADIUS = 5;
		private static readonly int NUMBER_RADIUS = 5;
		public static readonly int STANDARD_GAP_WIDTH = 50;

		private readonly int mNumber;

		public CustomListItemSpan()
		{
			// -1 marks a bullet; any other value is drawn as "n.".
			mNumber = -1;
		}

		public CustomListItemSpan(int number)
		{
			mNumber = number;
		}

		public void DrawLeadingMargin(Android.Graphics.Canvas c, Android.Graphics.Paint p, int x, int dir, int top,
			int baseline, int bottom, ICharSequence text, int start, int end, bool first, Android.Text.Layout layout)
		{
			var spannable = (text is SpannableString) ? (SpannableString)text : new SpannableString(text);

			int spanStart = spannable.GetSpanStart(this);
			// Only the line where the span begins gets the marker, so wrapped lines stay indented
			// without repeating it. The paint style is switched to Fill and restored afterwards.
			if (spanStart == start)
			{
				Android.Graphics.Paint.Style style = p.GetStyle();
				p.SetStyle(Android.Graphics.Paint.Style.Fill);

				if (mNumber != -1)
				{
					c.DrawText(mNumber + ".", x + dir, baseline, p);
				}
				else
				{
					c.DrawText("•", x + dir, baseline, p);
				}

				p.SetStyle(style);
			}
		}

		/// <summary>
		/// Both kinds reserve 2 × 5 + 50 = 60 pixels.
		/// </summary>
		public int GetLeadingMargin(bool first)
		{
			if (mNumber != -1)
			{
				return 2 * NUMBER_RADIUS + STANDARD_GAP_WIDTH;
			}
			else
			{
				return 2 * BULLET_RADIUS + STANDARD_GAP_WIDTH;
			}
		}
	}

	public class CustomListItemHandler : TagNodeHandler
	{
		/// <summary>
		/// Counts from 1 over the parent's li children only; for example, an li after a text node
		/// and one li gets 2. Without a parent it returns -1, which draws a bullet.
		/// </summary>
		int GetMyIndex(TagNode node)
		{
			if (node.Parent == null)
			{
				return -1;
			}

			int index = 1;
			foreach (object child in node.Parent.Children)
			{
				if (child == (object)node)
				{
					return index;
				}
				else if (child is TagNode)
				{
					TagNode childTag = (TagNode)child;

					if ("li".Equals(childTag.Name))
					{
						index++;
					}
				}
			}

			return -1;
		}

		string GetParentName(TagNode node)
		{
			if (node.Parent == null)
			{
				return null;
			}
			else
			{
				return node.Parent.Name;
			}
		}

		public override void HandleTagNode(TagNode node, SpannableStringBuilder builder, int start, int end,
			SpanStack spanStack)
		{
			// Normally, when li items end, a newline will be added automatically
			// However, when that li contains a sublist, this mechanism does not work
			// To be safe, we add a newline if it doesn't end with one.
			if (builder.Length() > 0 && builder.CharAt(builder.Length() - 1) != '\n')
			{
				builder.Append("\n");
			}

			if ("ol".Equals(GetParentName(node)))
			{
				CustomListItemSpan nls = new CustomListItemSpan(GetMyIndex(node));
				spanStack.PushSpan(nls, start, end);
			}
			else if ("ul".Equals(GetParentName(node)))
			{
				CustomListItemSpan nls = new CustomListItemSpan();
				spanStack.PushSpan(nls, start, end);
			}
		}
	}
}
