using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Widget;
using Java.Lang;
using Exception = System.Exception;

namespace SolnoLor.Client.Droid.Extensions
{
    /// <summary>
    ///  Кастомный TextView с поддержкой шрифтов linight, medium и т.д. 
    ///  и под умное трехточие с укорачиванием текста в TextView
    /// </summary>
    [Register("solnolor.client.droid.extensions.RobotoTextView")]
    public class RobotoTextView : TextView
    {
        /// <summary>
        /// Written by CreateTypeface, and restored from the style cache when the typeface is taken
        /// from the cache.
        /// </summary>
        private TypefaceStyle m_Style;
        /// <summary>
        /// Used by the runtime to wrap an existing Java object; it skips Initialize, so no custom
        /// typeface is applied.
        /// </summary>
        protected RobotoTextView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
        /// <summary>
        /// Skips Initialize because there are no attributes, so this view keeps the default
        /// typeface.
        /// </summary>
        public RobotoTextView(Context context) : base(context)
        {
        }

        public RobotoTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context, attrs);
        }

        public RobotoTextView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize(context, attrs);
        }

        /// <summary>
        /// Initializes the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="attrs">The attrs.</param>
        private void Initialize(Context context, IAttributeSet attrs)
        {
            // Any failure here is swallowed and leaves the view with its default typeface.
            try
            {
                var ta = context.ObtainStyledAttributes(attrs, Resource.Styleable.RobotoTextView);
                // Reads the first attribute of the styleable. A view that sets no typeface gets
                // Roboto Thin (0).
                var typefaceValue = ta.GetInt(0, RobotoThin);
                // The typed array must be recycled once its value is read; nothing reads from it
                // afterwards.
                ta.Recycle();

                var typeface = ObtainTypeface(context, typefaceValue);
                SetTypeface(typeface, m_Style);
            }
            catch (Exception e)
            {

            }
        }

        private Typeface ObtainTypeface(Context context, int typefaceValue)
        {
            try
            {
                Typeface typeface = null;

                // The cache is static, so each font file is loaded once and shared by every
                // RobotoTextView in the process.
                if (Typefaces.ContainsKey(typefaceValue))
                {
                    typeface = Typefaces[typefaceValue];
                    TypefaceStyles.TryGetValue(typefaceValue, out m_Style);
                }

                if (typeface == null)
                {
                    typeface = CreateTypeface(context, typefaceValue);
                    TypefaceStyles[typefaceValue] = m_Style;
                    Typefaces.Add(typefaceValue, typeface);
                }
                return typeface;

            }
            catch (Exception e)
            {

            }
            return null;
        }

        /// <summary>
        /// Creates the typeface.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="typefaceValue">The typeface value.</param>
        /// <returns></returns>
        private Typeface CreateTypeface(Context context, int typefaceValue)
        {
            try
            {
                Typeface typeface;

                switch (typefaceValue)
                {
                    case RobotoThin:
                        typeface = Typeface.CreateFromAsset(context.Assets, "fonts/Roboto-Thin.ttf");
                        break;

                    case RobotoThinItalic:
                        typeface = Typeface.CreateFromAsset(context.Assets, "fonts/Roboto-ThinItalic.ttf");
                        m_Style = TypefaceStyle.Italic;
                        break;

                    case RobotoLight:
                        typeface = Typeface.CreateFromAsset(context.Assets, "fonts/Roboto-Light.ttf");
                        break;

                    case RobotoLightItalic:
                        typeface = Typeface.CreateFromAsset(context.Assets, "fonts/Roboto-LightItalic.ttf");
                        m_Style = TypefaceStyle.Italic;
                        break;

                    case RobotoRegular:
                        typeface = Typeface.CreateFromAsset(context.Assets, "fonts/Roboto-Regular.ttf");
                        break;

                    case RobotoItalic:
                        typeface = Typeface.CreateFromAsset(context.Assets, "fonts/Roboto-Italic.ttf");
                        m_Style = TypefaceStyle.Italic;
                        break;

                    case RobotoMedium:
                        typeface = Typeface.CreateFromAsset(context.Assets, "fonts/Roboto-Medium.ttf");
                        break;

                    case RobotoMediumItalic:
                        typeface = Typeface.CreateFromAsset(context.Assets, "fonts/Roboto-MediumItalic.ttf");
                        m_Style = TypefaceStyle.Italic;
                        break;

                    case RobotoBold:
                        typeface = Typeface.CreateFromAsset(context.Assets, "fonts/Roboto-Bold.ttf");
                        m_Style = TypefaceStyle.Bold;
                        break;

                    case RobotoBoldItalic:
                        typeface = Typeface.CreateFromAsset(context.Assets, "fonts/Roboto-BoldItalic.ttf");
                        m_Style = TypefaceStyle.BoldItalic;
                        break;

                    case RobotoBlack:
                        typeface = Typeface.CreateFromAsset(context.Assets, "fonts/Roboto-Black.ttf");
                        break;

                    case RobotoBlackItalic:
                        typeface = Typeface.CreateFromAsset(context.Assets, "fonts/Roboto-BlackItalic.ttf");
                        m_Style = TypefaceStyle.Italic;
                        break;

                    case RobotoCondensed:
                        typeface = Typeface.CreateFromAsset(context.Assets, "fonts/Roboto-Condensed.ttf");
                        break;

                    case RobotoCondensedItalic:
                        typeface = Typeface.CreateFromAsset(context.Assets, "fonts/Roboto-CondensedItalic.ttf");
                        m_Style = TypefaceStyle.Italic;
                        break;

                    case RobotoCondensedBold:
                        typeface = Typeface.CreateFromAsset(context.Assets, "fonts/Roboto-BoldCondensed.ttf");
                        m_Style = TypefaceStyle.Bold;
                        break;

                    case RobotoCondensedBoldItalic:
                        typeface = Typeface.CreateFromAsset(context.Assets, "fonts/Roboto-BoldCondensedItalic.ttf");
                        m_Style = TypefaceStyle.BoldItalic;
                        break;

                    default:
                        // Caught below, so an unknown value makes this method return null instead
                        // of crashing inflation.
                        throw new ArgumentException("Unknown typeface attribute value " + typefaceValue);
                }

                return typeface;
            }
            catch (Exception e)
            {

            }
            return null;
        }


        
#region Держит кэш использованных шрифтов
        /// <summary>
        /// These are compared with the integer read from the styleable attribute, so each value
        /// must equal the one the layout attribute declares.
        /// </summary>
        private const int RobotoThin = 0;
        private const int RobotoThinItalic = 1;
        private const int RobotoLight = 2;
        private const int RobotoLightItalic = 3;
        private const int RobotoRegular = 4;
        private const int RobotoItalic = 5;
        private const int RobotoMedium = 6;
        private const int RobotoMediumItalic = 7;
        private const int RobotoBold = 8;
        private const int RobotoBoldItalic = 9;
        private const int RobotoBlack = 10;
        private const int RobotoBlackItalic = 11;
        private const int RobotoCondensed = 12;
        private const int RobotoCondensedItalic = 13;
        private const int RobotoCondensedBold = 14;
        private const int RobotoCondensedBoldItalic = 15;

        /// <summary>
        /// Capacity 16 matches the sixteen constants above.
        /// </summary>
        private static readonly Dictionary<int, Typeface> Typefaces = new Dictionary<int, Typeface>(16);
        private static readonly Dictionary<int, TypefaceStyle> TypefaceStyles = new Dictionary<int, TypefaceStyle>(16);
#endregion
        /// <summary>
        /// This event is raised whenever the ellipsize state of this textview changes.
        /// </summary>
        public event EllipsizeEvent EllipsizeStateChanged;



        /// <summary>
        /// Three separate dots rather than one ellipsis character. Its length is added to the
        /// formatted text length when the ellipsis is appended.
        /// </summary>
        private const string Ellipsis = "...";

        /// <summary>
        /// If this textview's ellipsize state is true.
        /// </summary>
        /// 

        private bool isEllipsized;
        public bool IsEllipsized => isEllipsized;

        private bool isStale;
        private bool programmaticChange;
        private string fullText;
        private ICharSequence fullTextFormatted;
        private bool useTextFormatted;
        /// <summary>
        /// -1 means no limit, and ResetText then leaves the text whole.
        /// </summary>
        private int maxLines = -1;
        private float lineSpacingMultiplier = 1.0f;
        private float lineAdditionalVerticalPadding;

        /// <summary>
        /// Applies the maximum number of lines allowed in this textview.
        /// </summary>
        /// <param name="maxLines">the maximum number of lines to be displayed in this textview.</param>
        public override void SetMaxLines(int maxLines)
        {
            // The base call keeps TextView's own line limit, and the stored copy drives
            // ellipsizing. Marking the view stale makes the next draw re-measure.
            base.SetMaxLines(maxLines);
            this.maxLines = maxLines;
            isStale = true;
        }

        /// <summary>
        /// Gets the set maximum number of lines of this textview.
        /// </summary>
        /// <returns><c>-1</c> by default, otherwise value defined by the user.</returns>
        public int GetMaxLines()
        {
            return maxLines;
        }

        /// <summary>
        /// Applies the specified vertical padding and line multiplier to this textview.
        /// </summary>
        /// <param name="add">the additional vertical padding in pixels.</param>
        /// <param name="mult">the line spacing vertical multiplier. For example, 1.0f, 1.5f, 2.0f.</param>
        public override void SetLineSpacing(float add, float mult)
        {
            // Stored so CreateWorkingLayout measures with the same spacing TextView draws with.
            // Otherwise the computed line counts would not match what is shown.
            lineAdditionalVerticalPadding = add;
            lineSpacingMultiplier = mult;
            base.SetLineSpacing(add, mult);
        }

        /// <summary>
        /// Called by the system when the value in this textview changes.
        /// </summary>
        /// <param name="text">the formatted text.</param>
        /// <param name="start">the start affected index of the text.</param>
        /// <param name="before">the length of the old text.</param>
        /// <param name="after">the length of the new text.</param>
        protected override void OnTextChanged(ICharSequence text, int start, int before, int after)
        {
            base.OnTextChanged(text, start, before, after);
            // ResetText sets Text itself, which calls back here. Without this guard the shortened
            // text would overwrite fullText, and the original could never be restored after a
            // resize.
            if (!programmaticChange)
            {
                fullText = text.ToString();
                fullTextFormatted = text;

                // Spanned text is tracked separately so its styling survives truncation.
                if (text is SpannableStringInternal)
                {
                    useTextFormatted = true;
                }
                else
                {
                    useTextFormatted = false;
                }

                isStale = true;
            }
        }

        protected override void OnDraw(Android.Graphics.Canvas canvas)
        {
            if (isStale)
            {
                // Uses the base setter because this class's own setter ignores assignments. This
                // turns off TextView's built-in ellipsizing so it cannot cut the text a second
                // time.
                base.Ellipsize = null;
                ResetText();
            }
            base.OnDraw(canvas);
        }

        /// <summary>
        /// Contains the main ellipsizing logic.
        /// </summary>
        private void ResetText()
        {
            var maxLines = GetMaxLines();
            var workingText = fullText;
            var workingTextFormatted = fullTextFormatted;
            var ellipsized = false;

            // Only ellipsize if max lines is set
            if (maxLines != -1)
            {
                // Create a layout for the full text
                var layout = CreateWorkingLayout(workingText);

                // GetLineEnd(maxLines - 1) is the offset just past the last character of the last
                // allowed line. With maxLines 2 and a second line ending at offset 40, the first
                // 40 characters are kept.
                if (layout.LineCount > maxLines)
                {
                    // Truncate the text to the last character that fits
                    // in maxLines lines, leaving space for ellipsis
                    workingText = fullText.Substring(0, layout.GetLineEnd(maxLines - 1)).Trim();

                    if (useTextFormatted)
                    {
                        workingTextFormatted = fullTextFormatted.SubSequenceFormatted(0, layout.GetLineEnd(maxLines - 1));
                    }

                    // Shorten the text a word at a time until it fits in
                    // maxLines lines with ellipsis appended
                    while (CreateWorkingLayout(workingText + Ellipsis).LineCount > maxLines)
                    {
                        var lastSpace = workingText.LastIndexOf(' ');
                        // Text with no space cannot be shortened by words. The loop stops, and the
                        // ellipsis is still appended even if the result overflows.
                        if (lastSpace == -1)
                        {
                            break;
                        }

                        workingText = workingText.Substring(0, lastSpace);

                        if (useTextFormatted)
                        {
                            workingTextFormatted = workingTextFormatted.SubSequenceFormatted(0, lastSpace);
                        }
                    }

                    workingText = workingText + Ellipsis;

                    if (useTextFormatted)
                    {
                        var builder = new SpannableStringBuilder(workingTextFormatted);
                        builder.Append(Ellipsis);
                        // The range covers the whole builder, so this only converts it back to
                        // ICharSequence with the ellipsis included.
                        workingTextFormatted = builder.SubSequenceFormatted(0, workingTextFormatted.Length() + Ellipsis.Length);
                    }

                    ellipsized = true;
                }
            }

            // Assigning identical text would trigger another layout pass and redraw for no change.
            if (workingText != Text)
            {
                programmaticChange = true;
                // The finally block resets the flag even if a setter throws. Otherwise later user
                // text changes would be ignored.
                try
                {
                    Text = workingText;

                    if (useTextFormatted)
                    {
                        // Set after the plain Text so the spanned version is what ends up
                        // displayed.
                        TextFormatted = workingTextFormatted;
                    }
                }
                finally
                {
                    programmaticChange = false;
                }
            }

            isStale = false;

            // The event fires only when the ellipsized state flips, not on every redraw.
            if (ellipsized != isEllipsized)
            {
                isEllipsized = ellipsized;
                if (EllipsizeStateChanged != null)
                {
                    EllipsizeStateChanged(ellipsized);
                }
            }
        }

        /// <summary>
        /// Creates a new working layout from the specified text.
        /// </summary>
        /// <param name="workingText">the string that to be used to constructor the new layout</param>
        /// <returns>a <see cref="Android.Text.Layout"/> based on the working string.</returns>
        private Layout CreateWorkingLayout(string workingText)
        {
            // The width excludes horizontal padding because that is the area the text wraps in. It
            // uses the view's current Paint, so font and size must already be applied.
            return new StaticLayout(workingText, Paint, Width - this.PaddingLeft - this.PaddingRight,
                                    Layout.Alignment.AlignNormal, lineSpacingMultiplier, lineAdditionalVerticalPadding, false);
        }

        /// <summary>
        /// Gets or sets the text ellipsizing position of the text.
        /// </summary>
        /// <remarks>
        /// The <see cref="RobotoTextView"/> does not support this. If you want to ellipsize text, please use <see cref="SetMaxLines"/>.
        /// </remarks>
        /// <value>The ellipsize.</value>
        public override TextUtils.TruncateAt Ellipsize
        {
            get
            {
                return base.Ellipsize;
            }
            // Ignored on purpose. Setting ellipsize from XML or code has no effect, and
            // ellipsizing happens only through SetMaxLines.
            set
            {
            }
        }
    }
}
