// Replacement for HtmlSpanner, the Java library that HtmlSpannerBindingLib binds (working replacement): the tag handlers (styled text, wrapping attribute handlers, lists, links, line breaks) and the styles they apply.
using System;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;

namespace HtmlSpannerJava
{
    /// <summary>net.braremex.htmlspanner.TagNodeHandler: what one tag does to the text; the app's subclasses override handleTagNode.</summary>
    [JavaClass("net/braremex/htmlspanner/TagNodeHandler")]
    public class TagNodeHandler
    {
        HtmlSpanner spanner;

        public HtmlSpanner getSpanner()
        {
            return spanner;
        }

        public void setSpanner(HtmlSpanner value)
        {
            spanner = value;
        }

        public virtual bool rendersContent()
        {
            return false;
        }

        public virtual void beforeChildren(TagNode node, SpannableStringBuilder builder, SpanStack spanStack)
        {
        }

        public virtual void handleTagNode(TagNode node, SpannableStringBuilder builder, int start, int end, SpanStack spanStack)
        {
        }

        /// <summary>Starts a new line unless the text is empty or already ends with one.</summary>
        public bool appendNewLine(SpannableStringBuilder builder)
        {
            var length = builder.Length();
            if (length > 0 && builder.CharAt(length - 1) != '\n')
            {
                builder.Append("\n");
                return true;
            }
            return false;
        }
    }

    /// <summary>net.braremex.htmlspanner.handlers.StyledTextHandler: a block starts and ends a line (and keeps its bottom margin as a blank line); bold and italic become spans.</summary>
    [JavaClass("net/braremex/htmlspanner/handlers/StyledTextHandler")]
    public class StyledTextHandler : TagNodeHandler
    {
        readonly Style style;

        public StyledTextHandler()
            : this(new Style())
        {
        }

        public StyledTextHandler(Style style)
        {
            this.style = style ?? new Style();
        }

        public virtual Style getStyle()
        {
            return style;
        }

        public override void beforeChildren(TagNode node, SpannableStringBuilder builder, SpanStack spanStack)
        {
            if (getStyle().getDisplayStyle() == Style.Block)
                appendNewLine(builder);
        }

        public override void handleTagNode(TagNode node, SpannableStringBuilder builder, int start, int end, SpanStack spanStack)
        {
            handleTagNode(node, builder, start, end, getStyle(), spanStack);
        }

        public virtual void handleTagNode(TagNode node, SpannableStringBuilder builder, int start, int end, Style useStyle, SpanStack spanStack)
        {
            if (useStyle.getFontWeight() == Style.Bold)
                spanStack.pushSpan(new StyleSpan(TypefaceStyle.Bold), start, end);
            if (useStyle.getFontStyle() == Style.Italic)
                spanStack.pushSpan(new StyleSpan(TypefaceStyle.Italic), start, end);
            // A bottom margin ends the paragraph as a blank line, block or not.
            var margin = useStyle.getMarginBottom();
            var spaced = margin != null && margin.getFloatValue() > 0;
            if (useStyle.getDisplayStyle() != Style.Block && !spaced)
                return;
            appendNewLine(builder);
            if (spaced && builder.Length() > 0)
                builder.Append("\n");
        }
    }

    /// <summary>net.braremex.htmlspanner.handlers.attributes.WrappingStyleHandler: hands the tag to the handler it wraps.</summary>
    [JavaClass("net/braremex/htmlspanner/handlers/attributes/WrappingStyleHandler")]
    public class WrappingStyleHandler : StyledTextHandler
    {
        readonly StyledTextHandler wrapped;

        public WrappingStyleHandler(StyledTextHandler wrappedHandler)
        {
            wrapped = wrappedHandler;
        }

        public StyledTextHandler getWrappedHandler()
        {
            return wrapped;
        }

        public override Style getStyle()
        {
            return wrapped?.getStyle() ?? base.getStyle();
        }

        public override bool rendersContent()
        {
            return wrapped != null && wrapped.rendersContent();
        }

        public override void beforeChildren(TagNode node, SpannableStringBuilder builder, SpanStack spanStack)
        {
            wrapped?.beforeChildren(node, builder, spanStack);
        }

        public override void handleTagNode(TagNode node, SpannableStringBuilder builder, int start, int end, Style useStyle, SpanStack spanStack)
        {
            if (wrapped != null)
                wrapped.handleTagNode(node, builder, start, end, useStyle, spanStack);
        }
    }

    /// <summary>net.braremex.htmlspanner.handlers.attributes.BorderAttributeHandler (borders draw nothing here).</summary>
    [JavaClass("net/braremex/htmlspanner/handlers/attributes/BorderAttributeHandler")]
    public class BorderAttributeHandler : WrappingStyleHandler
    {
        public BorderAttributeHandler(StyledTextHandler wrappedHandler)
            : base(wrappedHandler)
        {
        }
    }

    /// <summary>net.braremex.htmlspanner.handlers.attributes.StyleAttributeHandler: the tag's style attribute adds bold and italic.</summary>
    [JavaClass("net/braremex/htmlspanner/handlers/attributes/StyleAttributeHandler")]
    public class StyleAttributeHandler : WrappingStyleHandler
    {
        public StyleAttributeHandler(StyledTextHandler wrappedHandler)
            : base(wrappedHandler)
        {
        }

        public override void handleTagNode(TagNode node, SpannableStringBuilder builder, int start, int end, Style useStyle, SpanStack spanStack)
        {
            var css = (node.getAttributeByName("style") ?? string.Empty).Replace(" ", string.Empty).ToLowerInvariant();
            if (css.Contains("font-weight:bold"))
                useStyle = useStyle.setFontWeight(Style.Bold);
            if (css.Contains("font-style:italic"))
                useStyle = useStyle.setFontStyle(Style.Italic);
            base.handleTagNode(node, builder, start, end, useStyle, spanStack);
        }
    }

    /// <summary>net.braremex.htmlspanner.handlers.attributes.AlignmentAttributeHandler (alignment changes no text here).</summary>
    [JavaClass("net/braremex/htmlspanner/handlers/attributes/AlignmentAttributeHandler")]
    public class AlignmentAttributeHandler : WrappingStyleHandler
    {
        public AlignmentAttributeHandler(StyledTextHandler wrappedHandler)
            : base(wrappedHandler)
        {
        }
    }

    /// <summary>A tag whose content is not text (script, style, head).</summary>
    public class IgnoredHandler : TagNodeHandler
    {
        public override bool rendersContent()
        {
            return true;
        }
    }

    /// <summary>A tag that puts one span over its content (u).</summary>
    public class SpanHandler : TagNodeHandler
    {
        readonly Func<Java.Lang.Object> make;

        public SpanHandler(Func<Java.Lang.Object> make)
        {
            this.make = make;
        }

        public override void handleTagNode(TagNode node, SpannableStringBuilder builder, int start, int end, SpanStack spanStack)
        {
            spanStack.pushSpan(make(), start, end);
        }
    }

    /// <summary>br: a line break.</summary>
    public class NewLineHandler : TagNodeHandler
    {
        public override void handleTagNode(TagNode node, SpannableStringBuilder builder, int start, int end, SpanStack spanStack)
        {
            builder.Append("\n");
        }
    }

    /// <summary>li: an item on its own line, with a bullet span.</summary>
    public class ListItemHandler : TagNodeHandler
    {
        public override void beforeChildren(TagNode node, SpannableStringBuilder builder, SpanStack spanStack)
        {
            appendNewLine(builder);
        }

        public override void handleTagNode(TagNode node, SpannableStringBuilder builder, int start, int end, SpanStack spanStack)
        {
            spanStack.pushSpan(new BulletSpan(HtmlSpanner.HorizontalEmWidth), start, end);
            appendNewLine(builder);
        }
    }

    /// <summary>a: a link span to the href.</summary>
    public class LinkHandler : TagNodeHandler
    {
        public override void handleTagNode(TagNode node, SpannableStringBuilder builder, int start, int end, SpanStack spanStack)
        {
            var href = node.getAttributeByName("href");
            if (href != null)
                spanStack.pushSpan(new URLSpan(href), start, end);
        }
    }
}
