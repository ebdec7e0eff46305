/*
 * HtmlSpanner handler for list items that starts each item on a new line and attaches a
 * CustomListItemSpan, numbered when the parent is an ol tag and bulleted when it is a ul tag. An
 * item with any other parent, or none, gets the line break but no span.
 */
using Android.Text;
using Java.Lang;
using Net.Braremex.Htmlspanner;
using Org.Htmlcleaner;

namespace SolnoLor.Business.Droid.Extensions.HtmlSpannerExts
{
    public class CustomListItemHandler : TagNodeHandler
    {
        /// <summary>
        /// One-based position among li siblings; text and other tags are skipped. Example: children
        /// [li A, text, li B] give B the index 2. Returns -1 with no parent or when the node is not
        /// found.
        /// </summary>
        private int GetMyIndex(TagNode node)
        {
            if (node.Parent == null)
            {
                return -1;
            }

            var myPosition = 1;

            foreach (var childNode in node.Parent.Children)
            {
                if (childNode == node)
                {
                    return myPosition;
                }
                else if (childNode is TagNode)
                {
                    var tc = (TagNode)childNode;

                    if ("li".Equals(tc.Name))
                    {
                        myPosition++;
                    }
                }
            }

            return -1;
        }

        private string GetParentName(TagNode node)
        {
            if (node.Parent == null)
            {
                return null;
            }

            return node.Parent.Name;
        }

        public override void HandleTagNode(TagNode node, SpannableStringBuilder builder, int start, int end, SpanStack spanStack)
        {
            // We don't want a line seperator on the first item in the list, but for the following ones we want one before the item.
            if (builder.Length() > 0 && builder.CharAt(builder.Length() - 1) != '\n')
            {
                builder.Append("\n");
            }

            if ("ol".Equals(GetParentName(node)))
            {
                var listItemSpan = new CustomListItemSpan(GetMyIndex(node));
                // The span covers the item's own text range, from start to end.
                spanStack.PushSpan(listItemSpan, start, end);
            }
            else if ("ul".Equals(GetParentName(node)))
            {
                var listItemSpan = new CustomListItemSpan();
                spanStack.PushSpan(listItemSpan, start, end);
            }
        }
    }
}
