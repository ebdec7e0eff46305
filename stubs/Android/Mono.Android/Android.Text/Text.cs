// Stand-in for Mono.Android (plain host stand-in): Android.Text (spannable text with its spans, Html, watchers, filters, input types).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Android.Runtime;
using Java.Lang;
using Org.Xml.Sax;

namespace Android.Text
{
    [Flags]
    public enum SpanTypes
    {
        None = 0,
        MarkMark = 17,
        InclusiveExclusive = 17,
        MarkPoint = 18,
        InclusiveInclusive = 18,
        PointMark = 33,
        ExclusiveExclusive = 33,
        PointPoint = 34,
        ExclusiveInclusive = 34,
    }

    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        ClassNumber = 2,
        ClassPhone = 3,
        ClassDatetime = 4,
        NumberFlagSigned = 4096,
        NumberFlagDecimal = 8192,
        TextFlagCapCharacters = 4096,
        TextFlagCapWords = 8192,
        TextFlagCapSentences = 16384,
        TextFlagMultiLine = 131072,
        TextFlagNoSuggestions = 524288,
        TextVariationEmailAddress = 32,
        TextVariationPassword = 128,
        TextVariationVisiblePassword = 144,
        NumberVariationPassword = 16,
    }

    public enum FromHtmlOptions
    {
        ModeLegacy = 0,
        ModeCompact = 63,
    }

    public interface ISpanned : ICharSequence
    {
        Java.Lang.Object[] GetSpans(int start, int end, Class type);
        int GetSpanStart(Java.Lang.Object tag);
        int GetSpanEnd(Java.Lang.Object tag);
        SpanTypes GetSpanFlags(Java.Lang.Object tag);
    }

    public interface ISpannable : ISpanned
    {
        void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags);
        void RemoveSpan(Java.Lang.Object what);
    }

    public interface IEditable : ISpannable, IAppendable
    {
        IEditable Append(ICharSequence text);
        IEditable Append(string text);
        IEditable Insert(int where, string text);
        IEditable Replace(int st, int en, ICharSequence text);
        IEditable Replace(int st, int en, string text);
        void Clear();
    }

    public interface INoCopySpan : IJavaObject
    {
    }

    public interface IGetChars : ICharSequence
    {
    }

    public interface ITextWatcher : INoCopySpan
    {
        void AfterTextChanged(IEditable s);
        void BeforeTextChanged(ICharSequence s, int start, int count, int after);
        void OnTextChanged(ICharSequence s, int start, int before, int count);
    }

    public interface IInputFilter : IJavaObject
    {
        ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after)
        {
            Text = text;
            Start = start;
            BeforeCount = before;
            AfterCount = after;
        }

        public IEnumerable<char> Text { get; private set; }
        public int Start { get; private set; }
        public int BeforeCount { get; private set; }
        public int AfterCount { get; private set; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable)
        {
            Editable = editable;
        }

        public IEditable Editable { get; private set; }
    }

    /// <summary>
    /// Text and spans shared by SpannableString and SpannableStringBuilder.
    /// </summary>
    public abstract class SpannableStringInternal : Java.Lang.Object, ISpannable
    {
        class Span
        {
            public Java.Lang.Object What;
            public int Start;
            public int End;
            public SpanTypes Flags;
        }

        readonly List<Span> spans = new List<Span>();
        internal System.Text.StringBuilder text;

        protected SpannableStringInternal(ICharSequence source) : this(source?.ToString())
        {
            if (source is ISpanned spanned)
            {
                foreach (var what in spanned.GetSpans(0, text.Length, null))
                {
                    SetSpan(what, spanned.GetSpanStart(what), spanned.GetSpanEnd(what), spanned.GetSpanFlags(what));
                }
            }
        }

        protected SpannableStringInternal(string source)
        {
            text = new System.Text.StringBuilder(source ?? string.Empty);
        }

        protected SpannableStringInternal(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            text = new System.Text.StringBuilder();
        }

        public char CharAt(int index) { return text[index]; }
        public int Length() { return text.Length; }
        public ICharSequence SubSequenceFormatted(int start, int end) { return new SpannableString(this, start, end); }
        public IEnumerator<char> GetEnumerator() { return text.ToString().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        public override string ToString() { return text.ToString(); }

        public virtual void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            if (start < 0 || end < start || end > text.Length)
            {
                // Out-of-range bounds throw ArgumentOutOfRangeException here, where Android's
                // spannable classes throw IndexOutOfBoundsException.
                throw new ArgumentOutOfRangeException(nameof(end), "setSpan (" + start + " ... " + end + ") ends beyond length " + text.Length);
            }
            var span = spans.FirstOrDefault(s => ReferenceEquals(s.What, what));
            if (span == null)
            {
                span = new Span { What = what };
                spans.Add(span);
            }
            span.Start = start;
            span.End = end;
            span.Flags = flags;
        }

        public virtual void RemoveSpan(Java.Lang.Object what)
        {
            spans.RemoveAll(s => ReferenceEquals(s.What, what));
        }

        public Java.Lang.Object[] GetSpans(int start, int end, Class type)
        {
            return spans.Where(s => s.Start <= end && s.End >= start && IsOf(type, s.What))
                .Select(s => s.What).ToArray();
        }

        public int GetSpanStart(Java.Lang.Object tag) { return spans.FirstOrDefault(s => ReferenceEquals(s.What, tag))?.Start ?? -1; }
        public int GetSpanEnd(Java.Lang.Object tag) { return spans.FirstOrDefault(s => ReferenceEquals(s.What, tag))?.End ?? -1; }
        public SpanTypes GetSpanFlags(Java.Lang.Object tag) { return spans.FirstOrDefault(s => ReferenceEquals(s.What, tag))?.Flags ?? SpanTypes.None; }

        static bool IsOf(Class type, Java.Lang.Object what)
        {
            if (type == null) return true;
            for (var t = what.GetType(); t != null; t = t.BaseType)
            {
                if (t.FullName == type.Name) return true;
            }
            return what.GetType().GetInterfaces().Any(i => i.FullName == type.Name);
        }

        // Moves the spans around a replaced range the way Android does: spans after it shift,
        // spans inside it shrink to its start, and an end at the insertion point moves only if it is a POINT.
        internal void Edit(int st, int en, string replacement)
        {
            text.Remove(st, en - st).Insert(st, replacement);
            int delta = replacement.Length - (en - st);
            foreach (var s in spans)
            {
                s.Start = Move(s.Start, st, en, delta, (((int)s.Flags >> 4) & 3) == 2);
                s.End = Move(s.End, st, en, delta, ((int)s.Flags & 3) == 2);
            }
        }

        static int Move(int pos, int st, int en, int delta, bool point)
        {
            if (pos > en || (pos == en && (en > st || point)))
            {
                return pos + delta;
            }
            return pos > st ? st : pos;
        }
    }

    public class SpannableString : SpannableStringInternal, IGetChars
    {
        public SpannableString(ICharSequence source) : base(source)
        {
        }

        public SpannableString(string source) : base(source)
        {
        }

        internal SpannableString(ISpanned source, int start, int end) : base(source.ToString().Substring(start, end - start))
        {
            foreach (var what in source.GetSpans(start, end, null))
            {
                int st = System.Math.Max(source.GetSpanStart(what), start) - start;
                int en = System.Math.Min(source.GetSpanEnd(what), end) - start;
                SetSpan(what, st, en, source.GetSpanFlags(what));
            }
        }

        protected SpannableString(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public class SpannableStringBuilder : SpannableStringInternal, IEditable, IGetChars
    {
        public SpannableStringBuilder() : base(string.Empty)
        {
        }

        public SpannableStringBuilder(ICharSequence text) : base(text)
        {
        }

        public SpannableStringBuilder(string text) : base(text)
        {
        }

        protected SpannableStringBuilder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public SpannableStringBuilder Append(ICharSequence text)
        {
            return (SpannableStringBuilder)Replace(Length(), Length(), text);
        }

        public SpannableStringBuilder Append(string text)
        {
            return (SpannableStringBuilder)Replace(Length(), Length(), text);
        }

        public SpannableStringBuilder Append(ICharSequence text, Java.Lang.Object what, SpanTypes flags)
        {
            int start = Length();
            Append(text);
            SetSpan(what, start, Length(), flags);
            return this;
        }

        public SpannableStringBuilder Append(string text, Java.Lang.Object what, SpanTypes flags)
        {
            return Append(new Java.Lang.String(text), what, flags);
        }

        public IEditable Insert(int where, string text) { return Replace(where, where, text); }

        public IEditable Replace(int st, int en, ICharSequence text)
        {
            int at = st;
            Replace(st, en, text?.ToString());
            if (text is ISpanned spanned)
            {
                foreach (var what in spanned.GetSpans(0, spanned.Length(), null))
                {
                    SetSpan(what, at + spanned.GetSpanStart(what), at + spanned.GetSpanEnd(what), spanned.GetSpanFlags(what));
                }
            }
            return this;
        }

        public IEditable Replace(int st, int en, string text)
        {
            // Unlike Android's SpannableStringBuilder, an edit here neither runs input filters nor
            // notifies ITextWatcher or span-watcher spans attached to the text.
            Edit(st, en, text ?? string.Empty);
            return this;
        }

        public void Clear() { Replace(0, Length(), string.Empty); }

        IEditable IEditable.Append(ICharSequence text) { return Append(text); }
        IEditable IEditable.Append(string text) { return Append(text); }
    }

    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        public InputFilterLengthFilter(int max)
        {
            Max = max;
        }

        public int Max { get; private set; }

        public virtual ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            // Android also steps back one char when the kept part would end on a high surrogate,
            // and returns an empty string if nothing is left; this stub can split a surrogate
            // pair.
            int keep = Max - (dest.Length() - (dend - dstart));
            if (keep <= 0) return new Java.Lang.String(string.Empty);
            if (keep >= end - start) return null;
            return source.SubSequenceFormatted(start, start + keep);
        }
    }

    public class InputFilterAllCaps : Java.Lang.Object, IInputFilter
    {
        public virtual ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            var part = source.ToString().Substring(start, end - start);
            // The uppercased result is a plain string, so any spans on the source are dropped,
            // whereas Android's AllCaps copies them onto the result.
            return part == part.ToUpperInvariant() ? null : new Java.Lang.String(part.ToUpperInvariant());
        }
    }

    public static class TextUtils
    {
        public static bool IsEmpty(string str) { return string.IsNullOrEmpty(str); }

        public sealed class TruncateAt : Java.Lang.Object
        {
            readonly string name;
            TruncateAt(string name) { this.name = name; }
            public static TruncateAt End { get; } = new TruncateAt("END");
            public override string ToString() { return name; }
        }
    }

    public class TextPaint : Android.Graphics.Paint
    {
        public TextPaint()
        {
        }

        public TextPaint(Android.Graphics.PaintFlags flags) : base(flags)
        {
        }

        public int LinkColor { get; set; }
    }

    public abstract class Layout : Java.Lang.Object
    {
        protected Layout(ICharSequence text, TextPaint paint, int width, Alignment align, float spacingMult, float spacingAdd)
        {
            // Paint, width, alignment and spacing are ignored and only the text is kept, so
            // nothing is measured, unlike Android's layouts.
            Text = text?.ToString() ?? string.Empty;
        }

        public string Text { get; private set; }

        /// <summary>
        /// Lines are split at line breaks only; there are no font metrics here to wrap by width.
        /// </summary>
        public int LineCount { get { return Text.Split('\n').Length; } }

        public int GetLineEnd(int line)
        {
            int end = -1;
            for (int i = 0; i <= line && end < Text.Length; i++)
            {
                int next = Text.IndexOf('\n', end + 1);
                end = next < 0 ? Text.Length : next + 1;
            }
            return System.Math.Min(end, Text.Length);
        }

        public sealed class Alignment : Java.Lang.Object
        {
            readonly string name;
            Alignment(string name) { this.name = name; }
            public static Alignment AlignNormal { get; } = new Alignment("ALIGN_NORMAL");
            public static Alignment AlignCenter { get; } = new Alignment("ALIGN_CENTER");
            public override string ToString() { return name; }
        }
    }

    public class StaticLayout : Layout
    {
        public StaticLayout(string source, TextPaint paint, int width, Alignment align, float spacingmult, float spacingadd, bool includepad)
            : base(new Java.Lang.String(source), paint, width, align, spacingmult, spacingadd)
        {
        }
    }

    /// <summary>
    /// Html.FromHtml gives the text with its tags taken out and entities decoded; line breaks and
    /// paragraphs become new lines, and tags it does not know go to the tag handler.
    /// </summary>
    public static class Html
    {
        static readonly string[] Known = { "b", "strong", "i", "em", "cite", "dfn", "u", "a", "font", "big", "small", "tt", "sup", "sub", "strike", "s", "del", "span", "html", "body", "head", "img" };
        static readonly string[] Blocks = { "p", "div", "ul", "li", "blockquote", "h1", "h2", "h3", "h4", "h5", "h6" };

        public interface IImageGetter : IJavaObject
        {
            Android.Graphics.Drawables.Drawable GetDrawable(string source);
        }

        public interface ITagHandler : IJavaObject
        {
            void HandleTag(bool opening, string tag, IEditable output, IXMLReader xmlReader);
        }

        public static ISpanned FromHtml(string source)
        {
            return FromHtml(source, FromHtmlOptions.ModeLegacy, null, null);
        }

        public static ISpanned FromHtml(string source, FromHtmlOptions flags)
        {
            return FromHtml(source, flags, null, null);
        }

        public static ISpanned FromHtml(string source, IImageGetter imageGetter, ITagHandler tagHandler)
        {
            return FromHtml(source, FromHtmlOptions.ModeLegacy, imageGetter, tagHandler);
        }

        public static ISpanned FromHtml(string source, FromHtmlOptions flags, IImageGetter imageGetter, ITagHandler tagHandler)
        {
            var output = new SpannableStringBuilder();
            var parts = Regex.Split(source ?? string.Empty, "(<[^>]*>)");
            foreach (var part in parts)
            {
                var tag = Regex.Match(part, @"^<\s*(/?)\s*([A-Za-z][A-Za-z0-9]*)");
                if (!part.StartsWith("<"))
                {
                    output.Append(WebUtility.HtmlDecode(Regex.Replace(part, @"\s+", " ")));
                }
                else if (tag.Success)
                {
                    var name = tag.Groups[2].Value.ToLowerInvariant();
                    bool opening = tag.Groups[1].Value.Length == 0;
                    // Known tags add no spans here: b, i, u, a, font and the like only vanish, and
                    // img neither calls the image getter nor inserts anything, unlike Android,
                    // which adds style, link, color and image spans.
                    if (name == "br")
                    {
                        output.Append("\n");
                    }
                    else if (Blocks.Contains(name))
                    {
                        if (output.Length() > 0 && output.CharAt(output.Length() - 1) != '\n')
                        {
                            output.Append(flags == FromHtmlOptions.ModeLegacy && name != "li" ? "\n\n" : "\n");
                        }
                    }
                    else if (!Known.Contains(name) && tagHandler != null)
                    {
                        // The tag handler gets null for the XML reader, where Android passes the
                        // reader it parses with.
                        tagHandler.HandleTag(opening, name, output, null);
                    }
                }
            }
            return output;
        }
    }

    public abstract class ClipboardManager : Java.Lang.Object
    {
        public abstract string Text { get; set; }
    }
}
