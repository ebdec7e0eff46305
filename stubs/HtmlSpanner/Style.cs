// Replacement for HtmlSpanner, the Java library that HtmlSpannerBindingLib binds (working replacement): Style (an unchangeable set of text properties) and StyleValue with its units.
using Android.Runtime;

namespace HtmlSpannerJava
{
    /// <summary>net.braremex.htmlspanner.style.Style: each setter returns a changed copy.</summary>
    [JavaClass("net/braremex/htmlspanner/style/Style")]
    public class Style
    {
        /// <summary>
        /// Holds a handler's display style, font weight, font style and bottom margin; each setter
        /// returns a memberwise copy, so a shared Style never changes. StyleValue pairs a number
        /// with a PX, EM or PERCENTAGE unit. These constants are strings, where HtmlSpanner's Style
        /// uses enum values.
        /// </summary>
        public const string Block = "BLOCK";
        public const string Bold = "BOLD";
        public const string Italic = "ITALIC";

        string displayStyle;
        string fontWeight;
        string fontStyle;
        StyleValue marginBottom;

        public Style()
        {
        }

        Style Copy()
        {
            return (Style)MemberwiseClone();
        }

        public string getDisplayStyle()
        {
            return displayStyle;
        }

        public string getFontWeight()
        {
            return fontWeight;
        }

        public string getFontStyle()
        {
            return fontStyle;
        }

        public StyleValue getMarginBottom()
        {
            return marginBottom;
        }

        public Style setDisplayStyle(string value)
        {
            var copy = Copy();
            copy.displayStyle = value;
            return copy;
        }

        public Style setFontWeight(string value)
        {
            var copy = Copy();
            copy.fontWeight = value;
            return copy;
        }

        public Style setFontStyle(string value)
        {
            var copy = Copy();
            copy.fontStyle = value;
            return copy;
        }

        public Style setMarginBottom(StyleValue value)
        {
            var copy = Copy();
            copy.marginBottom = value;
            return copy;
        }
    }

    /// <summary>net.braremex.htmlspanner.style.StyleValue: a length in pixels or in a unit.</summary>
    [JavaClass("net/braremex/htmlspanner/style/StyleValue")]
    public class StyleValue
    {
        readonly float value;
        readonly Unit unit;

        public StyleValue(int pixels)
        {
            value = pixels;
            unit = Unit.PX;
        }

        public StyleValue(float value, Unit unit)
        {
            this.value = value;
            this.unit = unit;
        }

        public float getFloatValue()
        {
            return value;
        }

        public Unit getUnit()
        {
            return unit;
        }

        /// <summary>net.braremex.htmlspanner.style.StyleValue$Unit.</summary>
        [JavaClass("net/braremex/htmlspanner/style/StyleValue$Unit")]
        public sealed class Unit
        {
            public static readonly Unit PX = new Unit("PX");
            public static readonly Unit EM = new Unit("EM");
            public static readonly Unit PERCENTAGE = new Unit("PERCENTAGE");

            readonly string name;

            Unit(string name)
            {
                this.name = name;
            }

            public override string ToString()
            {
                return name;
            }
        }
    }
}
