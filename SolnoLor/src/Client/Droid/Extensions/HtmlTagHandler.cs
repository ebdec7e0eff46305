/*
 * Renders list, code and center tags that Html passes to this handler while turning HTML into
 * styled text. An opening code or center tag drops a zero-width marker span at the current end of
 * the output. The matching closing tag finds the newest marker of that kind, removes it, and spans
 * the text written since with a monospace typeface or centered alignment. List tags keep a stack
 * of open list names and saved item counts, and each closing li turns the line just written into a
 * bulleted or numbered item indented by 15 per open list.
 */
using Android.Text;
using Android.Text.Style;
using Java.Lang;
using Org.Xml.Sax;
using SolnoLor.Entities.Extensions;
using System.Linq;
using System.Collections.Generic;

namespace SolnoLor.Client.Droid.Extensions
{
    /// <summary>
    /// ITagHandler implementation.
    /// </summary>
    public class HtmlTagHandler : Java.Lang.Object, Android.Text.Html.ITagHandler
    {
        /// <summary>
        /// mListParents
        /// </summary>
        private readonly List<string> mListParents = new List<string>();

        /// <summary>
        /// mListItemCount
        /// </summary>
        private int mListItemCount = 0;

        /// <summary>
        /// mListItemCounts
        /// </summary>
        private readonly List<int> mListItemCounts = new List<int>();

        /// <summary>
        /// handleTag
        /// </summary>
        public void HandleTag(bool opening, string tag, IEditable output, IXMLReader xmlReader)
        {
            if (opening)
            {
                // ul, ol and dd all count as list parents, so dd adds a nesting level, but
                // HandleListTag gives its items neither bullet nor number.
                if (tag.CompareIgnoreCaseAndTrim("ul") || tag.CompareIgnoreCaseAndTrim("ol") || tag.CompareIgnoreCaseAndTrim("dd"))
                {
                    this.mListParents.Add(tag);
                    // The enclosing list's count is saved before the reset, so a nested ordered
                    // list starts again at 1.
                    mListItemCounts.Add(mListItemCount);
                    mListItemCount = 0;
                }
                else if (tag.CompareIgnoreCaseAndTrim("code"))
                {
                    // The marker records where the code text begins and is replaced by a monospace
                    // span when the tag closes.
                    Start(output, new Code());
                }
                else if (tag.CompareIgnoreCaseAndTrim("center"))
                {
                    Start(output, new Center());
                }
            }
            else
            {
                if (tag.CompareIgnoreCaseAndTrim("ul") || tag.CompareIgnoreCaseAndTrim("ol") || tag.CompareIgnoreCaseAndTrim("dd"))
                {
                    this.mListParents.Remove(tag);
                    // The enclosing list's count is restored, so an ordered list continues its
                    // numbering after a nested list closes.
                    if (mListItemCounts.Count > 0)
                    {
                        mListItemCount = mListItemCounts.Last();
                        mListItemCounts.RemoveAt(mListItemCounts.Count - 1);
                    }
                    else
                    {
                        mListItemCount = 0;
                    }
                }
                else if (tag.CompareIgnoreCaseAndTrim("li"))
                {
                    // Items are decorated on the closing tag, once the item's text is already in
                    // the output.
                    HandleListTag(output);
                }
                else if (tag.CompareIgnoreCaseAndTrim("code"))
                {
                    End(output, Class.FromType(typeof(Code)), new TypefaceSpan("monospace"), false);
                }
                else if (tag.CompareIgnoreCaseAndTrim("center"))
                {
                    End(output, Class.FromType(typeof(Center)), new AlignmentSpanStandard(Android.Text.Layout.Alignment.AlignCenter), true);
                }
            }
        }

        /// <summary>
        /// Start
        /// </summary>
        private void Start(IEditable output, Object mark)
        {
            var len = output.Length();
            // A zero-length MarkMark span stays at this offset while text is appended after it,
            // which records where the tag opened.
            output.SetSpan(mark, len, len, SpanTypes.MarkMark);
        }

        /// <summary>
        /// End
        /// </summary>
        private void End(IEditable output, Class kind, Object repl, bool paragraphStyle)
        {
            // The newest open marker of this kind pairs with this closing tag, so nested tags of
            // the same kind close innermost first.
            var obj = this.GetLast(output, kind);
            var where = output.GetSpanStart(obj);
            var len = output.Length();

            output.RemoveSpan(obj);

            // An element that produced no text gets no style span, though its marker is still
            // removed.
            if (where != len)
            {
                if (paragraphStyle)
                {
                    // The alignment span ends on a line break so it covers a whole line, and len
                    // grows by one to keep that break inside the span.
                    output.Append("\n");
                    len++;
                }

                // ExclusiveExclusive keeps text appended later from extending the style.
                output.SetSpan(repl, where, len, SpanTypes.ExclusiveExclusive);
            }
        }

        /// <summary>
        /// GetLast
        /// </summary>
        private Object GetLast(IEditable text, Class kind)
        {
            var objs = text.GetSpans(0, text.Length(), kind);

            if (objs.Length == 0)
                return null;

            // Scans from the end of the array and returns the last span still flagged MarkMark, or
            // null if none is.
            for (var i = objs.Length; i > 0; i--)
            {
                if (text.GetSpanFlags(objs[i - 1]) == SpanTypes.MarkMark)
                {
                    return objs[i - 1];
                }
            }

            return null;
        }

        /// <summary>
        /// HandleListTag
        /// </summary>
        private void HandleListTag(IEditable output)
        {
            // Only items under ul or ol are decorated; items inside dd stay plain text.
            if (this.mListParents.Last().Equals("ul"))
            {
                output.Append("\n");
                var split = output.ToString().Split('\n');
                var lastIndex = split.Length - 2;
                // Start of the line just finished: the piece before the empty trailing one is
                // that line, so start is length minus its length minus one.
                var start = output.Length() - split[lastIndex].Length - 1;

                // The bullet gap grows with depth: 15 for a top-level list, 30 for a list nested
                // inside another.
                output.SetSpan(new BulletSpan(15 * mListParents.Count), start, output.Length(), 0);
            }
            else if (this.mListParents.Last().Equals("ol"))
            {
                // The count goes up before the prefix is inserted, so the first item reads 1.
                mListItemCount++;

                output.Append("\n");
                string[] split = output.ToString().Split('\n');

                var lastIndex = split.Length - 2;
                // Example: "Intro\nApple" becomes "Intro\nApple\n" with length 12, lastIndex is 1,
                // start is 12 - 5 - 1 = 6, and "1. " is inserted before "Apple".
                var start = output.Length() - split[lastIndex].Length - 1;
                output.Insert(start, mListItemCount + ". ");

                // Numbered items get a leading margin of 15 per open list in place of a bullet.
                output.SetSpan(new LeadingMarginSpanStandard(15 * mListParents.Count), start, output.Length(), 0);
            }
        }

        /// <summary>
        /// Center
        /// </summary>
        private class Center : Object { }

        /// <summary>
        /// Code
        /// </summary>
        private class Code : Object { }
    }
}
