using System.Text.RegularExpressions;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Net.Braremex.Htmlspanner;
using Org.Htmlcleaner;

namespace SolnoLor.Business.Droid.Extensions.HtmlSpannerExts
{
    /// <summary>
    /// Colours the text of a span with the colour of its style attribute, e.g.
    /// &lt;span style="color:#ff0000"&gt;; other style properties are left out.
    /// </summary>
    public class CustomSpanHandler : TagNodeHandler
    {
        public override void HandleTagNode(TagNode node, SpannableStringBuilder builder, int start, int end, SpanStack spanStack)
        {
            var match = Regex.Match(node.GetAttributeByName("style") ?? string.Empty, @"color\s*:\s*(#[0-9a-fA-F]{6})");
            if (match.Success && end > start)
            {
                spanStack.PushSpan(new ForegroundColorSpan(Color.ParseColor(match.Groups[1].Value)), start, end);
            }
        }
    }
}
