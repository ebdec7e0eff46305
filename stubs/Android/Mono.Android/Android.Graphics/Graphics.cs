// Stand-in for Mono.Android (plain host stand-in): Android.Graphics (colors, blank bitmaps with their size, paints and canvases that draw nothing).
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Graphics
{
    /// <summary>
    /// Colors are packed ARGB values, and the other types only hold what they are given. Paints
    /// keep their properties, canvases draw nothing, and a bitmap keeps just a size and, when
    /// decoded from bytes, those bytes. BitmapFactory reads the size from the image header and
    /// applies the sampling and bounds-only options to that size.
    /// </summary>
    public struct Color
    {
        readonly uint argb;

        public Color(int argb)
        {
            this.argb = (uint)argb;
        }

        public Color(int r, int g, int b) : this(r, g, b, 255)
        {
        }

        public Color(int r, int g, int b, int a)
        {
            argb = (uint)(((a & 0xff) << 24) | ((r & 0xff) << 16) | ((g & 0xff) << 8) | (b & 0xff));
        }

        public byte A { get { return (byte)(argb >> 24); } }
        public byte R { get { return (byte)(argb >> 16); } }
        public byte G { get { return (byte)(argb >> 8); } }
        public byte B { get { return (byte)argb; } }

        public int ToArgb() { return (int)argb; }

        public static Color Argb(int alpha, int red, int green, int blue) { return new Color(red, green, blue, alpha); }
        public static Color Rgb(int red, int green, int blue) { return new Color(red, green, blue); }
        public static int GetRedComponent(int color) { return (color >> 16) & 0xff; }
        public static int GetGreenComponent(int color) { return (color >> 8) & 0xff; }
        public static int GetBlueComponent(int color) { return color & 0xff; }

        /// <summary>
        /// Parses "#RRGGBB", "#AARRGGBB" or an Android color name; throws like Android on anything else.
        /// </summary>
        public static Color ParseColor(string colorString)
        {
            if (colorString != null && colorString.StartsWith("#") && (colorString.Length == 7 || colorString.Length == 9))
            {
                long value = Convert.ToInt64(colorString.Substring(1), 16);
                if (colorString.Length == 7)
                {
                    value |= 0xff000000;
                }
                return new Color((int)value);
            }
            // Only these names are known, so lime, maroon, navy, olive, purple, silver and teal,
            // which Android accepts, throw here. A bad hex string throws FormatException rather
            // than Android's NumberFormatException.
            switch (colorString?.ToLowerInvariant())
            {
                case "black": return Black;
                case "darkgray": case "darkgrey": return new Color(unchecked((int)0xff444444));
                case "gray": case "grey": return new Color(unchecked((int)0xff888888));
                case "lightgray": case "lightgrey": return new Color(unchecked((int)0xffcccccc));
                case "white": return White;
                case "red": return Red;
                case "green": return new Color(unchecked((int)0xff00ff00));
                case "blue": return new Color(unchecked((int)0xff0000ff));
                case "yellow": return new Color(unchecked((int)0xffffff00));
                case "cyan": case "aqua": return new Color(unchecked((int)0xff00ffff));
                case "magenta": case "fuchsia": return new Color(unchecked((int)0xffff00ff));
                case "transparent": return Transparent;
            }
            throw new ArgumentException("Unknown color");
        }

        public static implicit operator int(Color color) { return color.ToArgb(); }

        public static bool operator ==(Color left, Color right) { return left.argb == right.argb; }
        public static bool operator !=(Color left, Color right) { return left.argb != right.argb; }
        public override bool Equals(object obj) { return obj is Color c && c.argb == argb; }
        public override int GetHashCode() { return (int)argb; }
        public override string ToString() { return "Color [A=" + A + ", R=" + R + ", G=" + G + ", B=" + B + "]"; }

        public static Color Transparent { get { return new Color(0); } }
        public static Color Black { get { return new Color(unchecked((int)0xff000000)); } }
        public static Color White { get { return new Color(unchecked((int)0xffffffff)); } }
        public static Color Red { get { return new Color(unchecked((int)0xffff0000)); } }
        public static Color DarkGreen { get { return new Color(unchecked((int)0xff006400)); } }
        public static Color DarkSlateBlue { get { return new Color(unchecked((int)0xff483d8b)); } }
        public static Color DimGray { get { return new Color(unchecked((int)0xff696969)); } }
        public static Color LightBlue { get { return new Color(unchecked((int)0xffadd8e6)); } }
        public static Color LightGray { get { return new Color(unchecked((int)0xffd3d3d3)); } }
        public static Color LightSlateGray { get { return new Color(unchecked((int)0xff778899)); } }
        public static Color LightSteelBlue { get { return new Color(unchecked((int)0xffb0c4de)); } }
        public static Color OrangeRed { get { return new Color(unchecked((int)0xffff4500)); } }
        public static Color SkyBlue { get { return new Color(unchecked((int)0xff87ceeb)); } }
        public static Color WhiteSmoke { get { return new Color(unchecked((int)0xfff5f5f5)); } }
    }

    [Flags]
    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3,
    }

    [Flags]
    public enum PaintFlags
    {
        AntiAlias = 1,
        UnderlineText = 8,
        StrikeThruText = 16,
        FakeBoldText = 32,
    }

    public class Typeface : Java.Lang.Object
    {
        protected Typeface(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        Typeface(string family, TypefaceStyle style)
        {
            Family = family;
            Style = style;
        }

        public string Family { get; private set; }
        public TypefaceStyle Style { get; private set; }

        public static Typeface SansSerif { get; } = new Typeface("sans-serif", TypefaceStyle.Normal);

        public static Typeface Create(string familyName, TypefaceStyle style) { return new Typeface(familyName ?? "sans-serif", style); }
        public static Typeface Create(Typeface family, TypefaceStyle style) { return new Typeface(family?.Family ?? "sans-serif", style); }

        /// <summary>
        /// No font file is read: the typeface only remembers the asset path it came from.
        /// </summary>
        public static Typeface CreateFromAsset(AssetManager mgr, string path) { return new Typeface(path, TypefaceStyle.Normal); }
    }

    public class Paint : Java.Lang.Object
    {
        Style style = Style.Fill;

        public Paint()
        {
        }

        public Paint(PaintFlags flags)
        {
            Flags = flags;
        }

        public PaintFlags Flags { get; set; }
        public Color Color { get; set; } = Color.Black;
        public int Alpha { get { return Color.A; } set { Color = new Color(Color.R, Color.G, Color.B, value); } }
        public float TextSize { get; set; } = 12f;
        public float TextSkewX { get; set; }
        public float StrokeWidth { get; set; }
        public Typeface Typeface { get; set; }
        public bool AntiAlias { get { return Has(PaintFlags.AntiAlias); } set { Set(PaintFlags.AntiAlias, value); } }
        public bool UnderlineText { get { return Has(PaintFlags.UnderlineText); } set { Set(PaintFlags.UnderlineText, value); } }
        public bool StrikeThruText { get { return Has(PaintFlags.StrikeThruText); } set { Set(PaintFlags.StrikeThruText, value); } }
        public bool FakeBoldText { get { return Has(PaintFlags.FakeBoldText); } set { Set(PaintFlags.FakeBoldText, value); } }

        bool Has(PaintFlags flag) { return (Flags & flag) != 0; }
        void Set(PaintFlags flag, bool on) { Flags = on ? Flags | flag : Flags & ~flag; }

        public Typeface SetTypeface(Typeface typeface)
        {
            Typeface = typeface;
            return typeface;
        }

        public Style GetStyle() { return style; }
        public void SetStyle(Style style) { this.style = style; }

        public sealed class Style : Java.Lang.Object
        {
            readonly string name;
            Style(string name) { this.name = name; }
            public static Style Fill { get; } = new Style("FILL");
            public static Style Stroke { get; } = new Style("STROKE");
            public override string ToString() { return name; }
        }
    }

    public class Canvas : Java.Lang.Object
    {
        /// <summary>
        /// Save always returns 1 and Restore does nothing, where Android returns a growing save
        /// count; the drawing calls record nothing.
        /// </summary>
        public int Save() { return 1; }
        public void Restore() { }
        public void Translate(float dx, float dy) { }
        public void DrawText(string text, float x, float y, Paint paint) { }
        public void DrawCircle(float cx, float cy, float radius, Paint paint) { }
    }

    public class ColorFilter : Java.Lang.Object
    {
    }

    public class PorterDuffColorFilter : ColorFilter
    {
        public PorterDuffColorFilter(Color color, PorterDuff.Mode mode)
        {
            Color = color;
            Mode = mode;
        }

        public Color Color { get; private set; }
        public PorterDuff.Mode Mode { get; private set; }
    }

    public class PorterDuff : Java.Lang.Object
    {
        public sealed class Mode : Java.Lang.Object
        {
            readonly string name;
            Mode(string name) { this.name = name; }
            public static Mode SrcAtop { get; } = new Mode("SRC_ATOP");
            public static Mode Multiply { get; } = new Mode("MULTIPLY");
            public override string ToString() { return name; }
        }
    }

    public sealed class Bitmap : Java.Lang.Object
    {
        readonly byte[] data;

        Bitmap(int width, int height, byte[] data)
        {
            Width = width;
            Height = height;
            this.data = data;
        }

        public int Width { get; private set; }
        public int Height { get; private set; }

        public void Recycle() { }

        /// <summary>
        /// The source is not read and no pixels are kept, so a null source still gives a blank
        /// bitmap of the asked size.
        /// </summary>
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) { return new Bitmap(dstWidth, dstHeight, null); }

        internal static Bitmap FromData(byte[] data, int width, int height) { return new Bitmap(width, height, data); }

        /// <summary>
        /// Nothing is encoded: a bitmap decoded from bytes writes those bytes back, a blank one writes nothing.
        /// </summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            if (data != null)
            {
                stream.Write(data, 0, data.Length);
            }
            return true;
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            readonly string name;
            CompressFormat(string name) { this.name = name; }
            public static CompressFormat Jpeg { get; } = new CompressFormat("JPEG");
            public override string ToString() { return name; }
        }
    }

    /// <summary>
    /// Decoding reads only the image size (PNG, JPEG or GIF header) and gives a blank bitmap of that
    /// size; data it cannot read gives null, as on Android. Resources give a blank 1x1 bitmap.
    /// </summary>
    public class BitmapFactory : Java.Lang.Object
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            return DecodeByteArray(data, offset, length, null);
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
        {
            if (data == null || length <= 0)
            {
                return null;
            }
            var bytes = new byte[length];
            // An offset and length running past the array throw ArgumentException from Array.Copy,
            // where Android throws ArrayIndexOutOfBoundsException.
            Array.Copy(data, offset, bytes, 0, length);
            bool known = ReadSize(bytes, out int width, out int height);
            return Result(known ? bytes : null, width, height, opts);
        }

        public static Task<Bitmap> DecodeByteArrayAsync(byte[] data, int offset, int length, Options opts)
        {
            // Decoding runs on the calling thread and the task is already finished when it is
            // returned.
            return Task.FromResult(DecodeByteArray(data, offset, length, opts));
        }

        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            if (!File.Exists(pathName))
            {
                return null;
            }
            var bytes = File.ReadAllBytes(pathName);
            return DecodeByteArray(bytes, 0, bytes.Length, opts);
        }

        public static Task<Bitmap> DecodeFileAsync(string pathName, Options opts)
        {
            return Task.FromResult(DecodeFile(pathName, opts));
        }

        public static Bitmap DecodeResource(Resources res, int id)
        {
            return DecodeResource(res, id, null);
        }

        public static Bitmap DecodeResource(Resources res, int id, Options opts)
        {
            return Result(new byte[0], 1, 1, opts);
        }

        static Bitmap Result(byte[] bytes, int width, int height, Options opts)
        {
            if (bytes == null)
            {
                return null;
            }
            // InSampleSize is used as given, where Android rounds it down to a power of two; for
            // example, 3 divides a 10-pixel width into 4 here.
            int sample = opts != null && opts.InSampleSize > 1 ? opts.InSampleSize : 1;
            width = (width + sample - 1) / sample;
            height = (height + sample - 1) / sample;
            if (opts != null)
            {
                opts.OutWidth = width;
                opts.OutHeight = height;
                if (opts.InJustDecodeBounds)
                {
                    return null;
                }
            }
            return Bitmap.FromData(bytes.Length > 0 ? bytes : null, width, height);
        }

        static bool ReadSize(byte[] b, out int width, out int height)
        {
            width = height = 0;
            if (b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
            {
                width = (b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19];
                height = (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23];
                return true;
            }
            if (b.Length >= 10 && b[0] == 'G' && b[1] == 'I' && b[2] == 'F')
            {
                width = b[6] | (b[7] << 8);
                height = b[8] | (b[9] << 8);
                return true;
            }
            if (b.Length >= 4 && b[0] == 0xff && b[1] == 0xd8)
            {
                // Walks the JPEG segments to the first start-of-frame marker, which holds the size.
                int i = 2;
                while (i + 9 < b.Length && b[i] == 0xff)
                {
                    int marker = b[i + 1];
                    int len = (b[i + 2] << 8) | b[i + 3];
                    if (marker >= 0xc0 && marker <= 0xcf && marker != 0xc4 && marker != 0xc8 && marker != 0xcc)
                    {
                        height = (b[i + 5] << 8) | b[i + 6];
                        width = (b[i + 7] << 8) | b[i + 8];
                        return true;
                    }
                    i += 2 + len;
                }
            }
            return false;
        }
    }

    public class Rect : Java.Lang.Object
    {
        public Rect()
        {
        }

        public Rect(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }

        public int Width() { return Right - Left; }
        public int Height() { return Bottom - Top; }
    }

    public class Point : Java.Lang.Object
    {
        public Point()
        {
        }

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; set; }
        public int Y { get; set; }
    }

    public class PointF : Java.Lang.Object
    {
        public PointF()
        {
        }

        public PointF(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }
        public float Y { get; set; }
    }
}
