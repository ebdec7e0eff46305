// Replacement for HtmlSpanner, the Java library that HtmlSpannerBindingLib binds (working replacement): HTML to spanned text through tag handlers the app may replace, parsed with HtmlAgilityPack; the JNIEnv stand-in runs these classes for the Java ones.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using HtmlAgilityPack;

namespace HtmlSpannerJava
{
    /// <summary>net.braremex.htmlspanner.HtmlSpanner: the handlers by tag name, and fromHtml.</summary>
    [JavaClass("net/braremex/htmlspanner/HtmlSpanner")]
    public class HtmlSpanner
    {
        /// <summary>
        /// Turns an HTML string into a SpannableStringBuilder. HtmlAgilityPack parses the string,
        /// TagNode.From copies the parsed tree into TagNode and ContentNode objects, and Handle
        /// walks that tree depth first, collapsing white space in text the way a browser does. For
        /// a tag with a registered handler, beforeChildren runs first, then the children unless
        /// rendersContent is true, then handleTagNode with the tag's start and end offsets, all
        /// through JNIEnv.CallVirtual so the app's handlers can take part. Handlers push spans onto
        /// a SpanStack, which applies them in reverse push order after trailing white space is cut
        /// and spans are clipped to the text. A tag without a handler keeps only its children's
        /// text.
        /// </summary>
        public const int HorizontalEmWidth = 10;

        const string HandleTagNodeSignature = "(Lorg/htmlcleaner/TagNode;Landroid/text/SpannableStringBuilder;IILnet/braremex/htmlspanner/SpanStack;)V";
        const string BeforeChildrenSignature = "(Lorg/htmlcleaner/TagNode;Landroid/text/SpannableStringBuilder;Lnet/braremex/htmlspanner/SpanStack;)V";

        readonly Dictionary<string, object> handlers = new Dictionary<string, object>();

        public HtmlSpanner()
        {
            var bold = new StyledTextHandler(new Style().setFontWeight(Style.Bold));
            var italic = new StyledTextHandler(new Style().setFontStyle(Style.Italic));
            var paragraph = new StyledTextHandler(new Style().setDisplayStyle(Style.Block).setMarginBottom(new StyleValue(1f, StyleValue.Unit.EM)));
            var block = new StyledTextHandler(new Style().setDisplayStyle(Style.Block));
            var heading = new StyledTextHandler(new Style().setDisplayStyle(Style.Block).setFontWeight(Style.Bold).setMarginBottom(new StyleValue(1f, StyleValue.Unit.EM)));
            // Fewer tags get handlers here than in HtmlSpanner, which also covers img, sub, sup
            // and pre; in this stub those tags yield only their children's text.
            foreach (var tag in new[] { "b", "strong" })
                registerHandler(tag, bold);
            foreach (var tag in new[] { "i", "em", "cite", "dfn" })
                registerHandler(tag, italic);
            foreach (var tag in new[] { "p", "blockquote" })
                registerHandler(tag, paragraph);
            foreach (var tag in new[] { "div", "ul", "ol", "tr", "table" })
                registerHandler(tag, block);
            foreach (var tag in new[] { "h1", "h2", "h3", "h4", "h5", "h6" })
                registerHandler(tag, heading);
            foreach (var tag in new[] { "script", "style", "title", "head" })
                registerHandler(tag, new IgnoredHandler());
            registerHandler("u", new SpanHandler(() => new UnderlineSpan()));
            registerHandler("br", new NewLineHandler());
            registerHandler("li", new ListItemHandler());
            registerHandler("a", new LinkHandler());
        }

        public void registerHandler(string tagName, object handler)
        {
            handlers[tagName] = handler;
            JNIEnv.CallVirtual(handler, "setSpanner", "(Lnet/braremex/htmlspanner/HtmlSpanner;)V", this);
        }

        public object getHandlerFor(string tagName)
        {
            return handlers.TryGetValue(tagName, out var handler) ? handler : null;
        }

        public void unregisterHandler(string tagName)
        {
            handlers.Remove(tagName);
        }

        public SpannableStringBuilder fromHtml(string html)
        {
            var document = new HtmlDocument();
            document.LoadHtml(html ?? string.Empty);
            return fromTagNode(TagNode.From(document.DocumentNode, null));
        }

        public SpannableStringBuilder fromTagNode(TagNode node)
        {
            var result = new SpannableStringBuilder();
            var stack = new SpanStack();
            Handle(result, node, stack);
            // Trailing blank lines and spaces go, as the spans that reached into them are cut to the text.
            var text = result.ToString();
            var length = text.TrimEnd().Length;
            if (length < text.Length)
                result.Replace(length, text.Length, string.Empty);
            stack.applySpans(this, result);
            return result;
        }

        void Handle(SpannableStringBuilder builder, object node, SpanStack stack)
        {
            if (node is ContentNode content)
            {
                AppendText(builder, content.getContent().ToString());
                return;
            }
            var tag = node as TagNode;
            if (tag == null)
                return;
            var handler = tag.getName() == null ? null : getHandlerFor(tag.getName());
            if (handler == null)
            {
                foreach (var child in tag.getChildren())
                    Handle(builder, child, stack);
                return;
            }
            var start = builder.Length();
            JNIEnv.CallVirtual(handler, "beforeChildren", BeforeChildrenSignature, tag, builder, stack);
            if (!(bool)JNIEnv.CallVirtual(handler, "rendersContent", "()Z"))
            {
                foreach (var child in tag.getChildren())
                    Handle(builder, child, stack);
            }
            JNIEnv.CallVirtual(handler, "handleTagNode", HandleTagNodeSignature, tag, builder, start, builder.Length(), stack);
        }

        /// <summary>Text as a browser lays it out: runs of white space become one space, none at the start of a line.</summary>
        static void AppendText(SpannableStringBuilder builder, string text)
        {
            var collapsed = new StringBuilder();
            var last = builder.Length() == 0 ? '\n' : builder.CharAt(builder.Length() - 1);
            foreach (var c in HtmlEntity.DeEntitize(text))
            {
                var space = char.IsWhiteSpace(c) && c != '\u00a0';
                if (space && (last == ' ' || last == '\n'))
                    continue;
                last = space ? ' ' : c;
                collapsed.Append(last);
            }
            if (collapsed.Length > 0)
                builder.Append(collapsed.ToString());
        }
    }

    /// <summary>net.braremex.htmlspanner.SpanStack: spans pushed while the tree is walked, set on the text at the end.</summary>
    [JavaClass("net/braremex/htmlspanner/SpanStack")]
    public class SpanStack
    {
        readonly List<Tuple<Java.Lang.Object, int, int>> spans = new List<Tuple<Java.Lang.Object, int, int>>();

        public void pushSpan(Java.Lang.Object span, int start, int end)
        {
            if (span != null && end > start)
                spans.Add(Tuple.Create(span, start, end));
        }

        public void applySpans(HtmlSpanner spanner, SpannableStringBuilder builder)
        {
            var length = builder.Length();
            foreach (var span in Enumerable.Reverse(spans))
            {
                var end = Math.Min(span.Item3, length);
                if (span.Item2 < end)
                    builder.SetSpan(span.Item1, span.Item2, end, SpanTypes.ExclusiveExclusive);
            }
        }
    }

    /// <summary>org.htmlcleaner.TagToken: a tag's name.</summary>
    [JavaClass("org/htmlcleaner/TagToken")]
    public abstract class TagToken
    {
        protected string name;

        public string getName()
        {
            return name;
        }
    }

    /// <summary>org.htmlcleaner.TagNode: an element with its name, attributes, parent and children (tags and text).</summary>
    [JavaClass("org/htmlcleaner/TagNode")]
    public class TagNode : TagToken
    {
        readonly Dictionary<string, string> attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly List<object> children = new List<object>();
        readonly TagNode parent;

        TagNode(string name, TagNode parent)
        {
            this.name = name;
            this.parent = parent;
        }

        internal static TagNode From(HtmlNode node, TagNode parent)
        {
            var tag = new TagNode(node.NodeType == HtmlNodeType.Document ? null : node.Name.ToLowerInvariant(), parent);
            foreach (var attribute in node.Attributes)
                tag.attributes[attribute.Name] = HtmlEntity.DeEntitize(attribute.Value);
            foreach (var child in node.ChildNodes)
            {
                if (child.NodeType == HtmlNodeType.Element)
                    tag.children.Add(From(child, tag));
                else if (child.NodeType == HtmlNodeType.Text)
                    tag.children.Add(new ContentNode(((HtmlTextNode)child).Text));
            }
            return tag;
        }

        public string getAttributeByName(string attributeName)
        {
            return attributeName != null && attributes.TryGetValue(attributeName, out var value) ? value : null;
        }

        public TagNode getParent()
        {
            return parent;
        }

        public List<object> getChildren()
        {
            return children;
        }

        public TagNode[] getChildTags()
        {
            return children.OfType<TagNode>().ToArray();
        }

        /// <summary>The text of the element and everything in it.</summary>
        public Java.Lang.StringBuffer getText()
        {
            var text = new StringBuilder();
            Collect(text);
            return new Java.Lang.StringBuffer(text.ToString());
        }

        void Collect(StringBuilder text)
        {
            foreach (var child in children)
            {
                if (child is ContentNode content)
                    text.Append(HtmlEntity.DeEntitize(content.getContent().ToString()));
                else
                    ((TagNode)child).Collect(text);
            }
        }
    }

    /// <summary>org.htmlcleaner.ContentNode: text between tags.</summary>
    [JavaClass("org/htmlcleaner/ContentNode")]
    public class ContentNode
    {
        readonly string content;

        public ContentNode(string content)
        {
            this.content = content ?? string.Empty;
        }

        public Java.Lang.StringBuilder getContent()
        {
            return new Java.Lang.StringBuilder(content);
        }
    }
}
