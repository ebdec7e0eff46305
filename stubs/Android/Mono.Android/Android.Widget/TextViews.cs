// Stand-in for Mono.Android (plain host stand-in): Android.Widget text views, buttons and compound buttons (text, hint, checked state and their events).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        Java.Lang.ICharSequence text = new Java.Lang.String(string.Empty);
        Java.Lang.ICharSequence hint;
        readonly List<ITextWatcher> watchers = new List<ITextWatcher>();
        IOnEditorActionListener editorActionListener;

        public TextView(Context context) : base(context) { }

        public TextView(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            if (attrs == null)
                return;
            var t = attrs.GetAttributeValue(XmlAttributeSet.AndroidNs, "text");
            if (t != null)
                text = new Java.Lang.String(Android.Content.Res.Resources.ResolveText(t));
            var h = attrs.GetAttributeValue(XmlAttributeSet.AndroidNs, "hint");
            if (h != null)
                hint = new Java.Lang.String(Android.Content.Res.Resources.ResolveText(h));
            MaxLines = attrs.GetAttributeIntValue(XmlAttributeSet.AndroidNs, "maxLines", int.MaxValue);
            var ime = attrs.GetAttributeValue(XmlAttributeSet.AndroidNs, "imeOptions");
            if (ime != null && ime.StartsWith("action", StringComparison.Ordinal)
                && Enum.TryParse(ime.Substring(6), true, out Android.Views.InputMethods.ImeAction action))
                ImeOptions = action;
        }

        /// <summary>The action of the IME's action key (android:imeOptions "actionSearch" …).</summary>
        public Android.Views.InputMethods.ImeAction ImeOptions { get; set; }

        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public string Text
        {
            get { return text?.ToString() ?? string.Empty; }
            set { SetText(new Java.Lang.String(value ?? string.Empty), BufferType.Normal); }
        }

        public Java.Lang.ICharSequence TextFormatted
        {
            get { return text; }
            set { SetText(value, BufferType.Normal); }
        }

        public string Hint
        {
            get { return hint?.ToString(); }
            set { hint = value == null ? null : new Java.Lang.String(value); }
        }

        /// <summary>
        /// Each read builds a new copy of the text, so edits to it never reach the view, and
        /// AfterTextChanged gets such a copy; on Android an EditText hands out its live buffer.
        /// </summary>
        public virtual IEditable EditableText { get { return new SpannableStringBuilder(text); } }
        public int Length() { return Text.Length; }
        public virtual float TextSize { get; set; } = 14f;
        public virtual GravityFlags Gravity { get; set; }
        public virtual Android.Text.InputTypes InputType { get; set; }
        public virtual int MaxLines { get; set; } = int.MaxValue;
        /// <summary>
        /// Counts newline-separated lines with no wrapping, so empty text gives 1; Android counts
        /// laid-out lines and gives 0 before there is a layout.
        /// </summary>
        public virtual int LineCount { get { return Text.Split('\n').Length; } }
        public virtual Android.Graphics.Typeface Typeface { get; set; }
        public virtual Android.Graphics.PaintFlags PaintFlags { get; set; }
        public TextPaint Paint { get; } = new TextPaint();
        public virtual Android.Text.Method.IMovementMethod MovementMethod { get; set; }
        public virtual Android.Text.Method.IKeyListener KeyListener { get; set; }
        public virtual TextUtils.TruncateAt Ellipsize { get; set; }
        public virtual Android.Text.Layout Layout { get { return null; } }
        /// <summary>-1 as on Android without a layout: there is none here (see Layout).</summary>
        public int GetOffsetForPosition(float x, float y) { return -1; }
        public virtual int CurrentTextColor { get; private set; }
        public virtual Android.Content.Res.ColorStateList TextColors { get; private set; }
        public virtual int CompoundDrawablePadding { get; set; }
        public virtual bool TextIsSelectable { get; set; }
        public virtual bool CursorVisible { get; set; } = true;
        public virtual string Error { get; set; }
        public virtual Java.Lang.ICharSequence ErrorFormatted { get { return Error == null ? null : new Java.Lang.String(Error); } set { Error = value?.ToString(); } }
        public virtual int SelectionStart { get; protected set; }
        public virtual int SelectionEnd { get; protected set; }
        public IInputFilter[] Filters { get; private set; } = new IInputFilter[0];
        public ActionMode.ICallback CustomSelectionActionModeCallback { get; set; }
        /// <summary>
        /// Always four nulls, since the drawable setters below keep nothing; Android returns the
        /// drawables that were set.
        /// </summary>
        public Android.Graphics.Drawables.Drawable[] GetCompoundDrawables() { return new Android.Graphics.Drawables.Drawable[4]; }

        public event EventHandler<TextChangedEventArgs> BeforeTextChanged;
        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;

        public void SetText(string value, BufferType type) { SetText(new Java.Lang.String(value ?? string.Empty), type); }

        public void SetText(int resid) { Text = Context.GetString(resid); }

        public void SetText(char[] value, int start, int len) { Text = new string(value, start, len); }

        public virtual void SetText(Java.Lang.ICharSequence value, BufferType type)
        {
            value = value ?? new Java.Lang.String(string.Empty);
            // Each filter gets the current text as its destination, spanning 0 to its length;
            // Android passes an empty destination, 0 to 0, when text is set.
            foreach (var f in Filters)
                value = f.FilterFormatted(value, 0, value.Length(), new SpannableString(text), 0, text.Length()) ?? value;
            var old = text;
            var oldLength = old?.Length() ?? 0;
            foreach (var w in watchers.ToList())
                w.BeforeTextChanged(old, 0, oldLength, value.Length());
            BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(old, 0, oldLength, value.Length()));
            text = value;
            SelectionStart = SelectionEnd = Math.Min(SelectionEnd, value.Length());
            OnTextChanged(value, 0, oldLength, value.Length());
            foreach (var w in watchers.ToList())
                w.OnTextChanged(value, 0, oldLength, value.Length());
            TextChanged?.Invoke(this, new TextChangedEventArgs(value, 0, oldLength, value.Length()));
            if (watchers.Count > 0 || AfterTextChanged != null)
            {
                var editable = EditableText;
                foreach (var w in watchers.ToList())
                    w.AfterTextChanged(editable);
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(editable));
            }
        }

        public void SetText(Java.Lang.ICharSequence value) { SetText(value, BufferType.Normal); }

        protected virtual void OnTextChanged(Java.Lang.ICharSequence text, int start, int lengthBefore, int lengthAfter) { }

        public void Append(string value) { Text = Text + value; }
        public void Append(Java.Lang.ICharSequence value) { Text = Text + value; }
        public void AddTextChangedListener(ITextWatcher watcher) { watchers.Add(watcher); }
        public void RemoveTextChangedListener(ITextWatcher watcher) { watchers.Remove(watcher); }
        public void SetOnEditorActionListener(IOnEditorActionListener l) { editorActionListener = l; }
        /// <summary>
        /// Ignored here; on Android the text is selected whenever the view gains focus.
        /// </summary>
        public void SetSelectAllOnFocus(bool selectAllOnFocus) { }
        /// <summary>
        /// A null array becomes empty here; Android throws IllegalArgumentException.
        /// </summary>
        public void SetFilters(IInputFilter[] filters) { Filters = filters ?? new IInputFilter[0]; }

        /// <summary>Runs the editor action (as the IME's action key does); true when it was handled.</summary>
        public virtual bool OnEditorAction(Android.Views.InputMethods.ImeAction actionCode)
        {
            // Both the listener and the EditorAction event run, and their results are ORed; in
            // Mono.Android the event uses the same listener slot, so adding a handler replaces a
            // set listener. No key event is passed, and no default action such as moving focus
            // follows.
            var handled = editorActionListener != null && editorActionListener.OnEditorAction(this, actionCode, null);
            if (EditorAction != null)
            {
                var args = new EditorActionEventArgs(true, actionCode, null);
                EditorAction(this, args);
                handled |= args.Handled;
            }
            return handled;
        }

        public void SetTextColor(Android.Graphics.Color color) { CurrentTextColor = color; }
        public void SetTextColor(Android.Content.Res.ColorStateList colors) { TextColors = colors; CurrentTextColor = colors?.DefaultColor ?? 0; }
        /// <summary>
        /// These three drop hint and link colours; Android applies them.
        /// </summary>
        public void SetHintTextColor(Android.Graphics.Color color) { }
        public void SetHintTextColor(Android.Content.Res.ColorStateList colors) { }
        public void SetLinkTextColor(Android.Graphics.Color color) { }
        public void SetTextSize(ComplexUnitType unit, float size) { TextSize = TypedValue.ApplyDimension(unit, size, Resources.DisplayMetrics); }
        /// <summary>
        /// The style is ignored; Android picks or synthesizes bold and italic for the typeface.
        /// </summary>
        public virtual void SetTypeface(Android.Graphics.Typeface tf, Android.Graphics.TypefaceStyle style) { Typeface = tf; }
        public virtual void SetTypeface(Android.Graphics.Typeface tf) { Typeface = tf; }
        public virtual void SetMaxLines(int maxLines) { MaxLines = maxLines; }
        /// <summary>
        /// False leaves MaxLines as it was; Android's setSingleLine(false) sets the limit back to
        /// unlimited lines.
        /// </summary>
        public virtual void SetSingleLine(bool singleLine) { if (singleLine) MaxLines = 1; }
        public void SetSingleLine() { SetSingleLine(true); }
        public virtual void SetLineSpacing(float add, float mult) { }
        public virtual void SetWidth(int pixels) { }
        public virtual void SetHeight(int pixels) { }
        public virtual void SetTextIsSelectable(bool selectable) { TextIsSelectable = selectable; }
        public virtual void SetCursorVisible(bool visible) { CursorVisible = visible; }
        public virtual void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom) { }
        public virtual void SetCompoundDrawablesWithIntrinsicBounds(Android.Graphics.Drawables.Drawable left, Android.Graphics.Drawables.Drawable top, Android.Graphics.Drawables.Drawable right, Android.Graphics.Drawables.Drawable bottom) { }

        public enum BufferType
        {
            Normal = 0,
            Spannable = 1,
            Editable = 2,
        }

        public interface IOnEditorActionListener : IJavaObject
        {
            bool OnEditorAction(TextView v, Android.Views.InputMethods.ImeAction actionId, KeyEvent e);
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, Android.Views.InputMethods.ImeAction actionId, KeyEvent e)
            {
                Handled = handled;
                ActionId = actionId;
                Event = e;
            }

            public bool Handled { get; set; }
            public Android.Views.InputMethods.ImeAction ActionId { get; private set; }
            public KeyEvent Event { get; private set; }
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { Focusable = true; }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { Focusable = true; }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Focusable = true; }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { Focusable = true; }
        protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override Android.Text.Method.IKeyListener KeyListener { get; set; } = new Android.Text.Method.TextKeyListener();

        /// <summary>
        /// Both overloads clamp out-of-range indexes into 0 to Length(), so 10 on a 4-char text
        /// gives 4; Android throws IndexOutOfBoundsException.
        /// </summary>
        public void SetSelection(int index) { SelectionStart = SelectionEnd = Math.Max(0, Math.Min(index, Length())); }

        public void SetSelection(int start, int stop)
        {
            SelectionStart = Math.Max(0, Math.Min(start, Length()));
            SelectionEnd = Math.Max(0, Math.Min(stop, Length()));
        }
    }

    public class AutoCompleteTextView : EditText
    {
        public AutoCompleteTextView(Context context) : base(context) { }
        public AutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AutoCompleteTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected AutoCompleteTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public IListAdapter Adapter { get; set; }
        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;

        public void SetAdapter(IListAdapter adapter) { Adapter = adapter; }
        /// <summary>
        /// Raises ItemClick with null parent and view, uses the position as the id and leaves the
        /// text unchanged; on Android picking a suggestion also replaces the text with it.
        /// </summary>
        public void PerformItemClick(int position) { ItemClick?.Invoke(this, new AdapterView.ItemClickEventArgs(null, null, position, position)); }
    }

    public class MultiAutoCompleteTextView : AutoCompleteTextView
    {
        public MultiAutoCompleteTextView(Context context) : base(context) { }
        public MultiAutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { Clickable = true; }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Clickable = true; }
        public Button(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { Clickable = true; }
        protected Button(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public interface ICheckable : IJavaObject
    {
        bool Checked { get; set; }
        void Toggle();
    }

    public abstract class CompoundButton : Button, ICheckable
    {
        bool isChecked;
        bool broadcasting;
        IOnCheckedChangeListener checkedChangeListener;

        protected CompoundButton(Context context) : base(context) { }
        protected CompoundButton(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        protected CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }

        protected CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            isChecked = attrs != null && attrs.GetAttributeBooleanValue(XmlAttributeSet.AndroidNs, "checked", false);
        }

        protected CompoundButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public virtual bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                if (broadcasting)
                    return;
                broadcasting = true;
                checkedChangeListener?.OnCheckedChanged(this, value);
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
                OnCheckedChangedInternal?.Invoke(this, value);
                broadcasting = false;
            }
        }

        internal Action<CompoundButton, bool> OnCheckedChangedInternal;

        public virtual void Toggle() { Checked = !Checked; }

        public override bool PerformClick()
        {
            Toggle();
            base.PerformClick();
            // Always true, whatever the base click returns; Android's CompoundButton returns the
            // result of the base performClick.
            return true;
        }

        public void SetOnCheckedChangeListener(IOnCheckedChangeListener listener) { checkedChangeListener = listener; }

        public interface IOnCheckedChangeListener : IJavaObject
        {
            void OnCheckedChanged(CompoundButton buttonView, bool isChecked);
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; private set; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public CheckBox(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected CheckBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RadioButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected RadioButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override void Toggle()
        {
            if (!Checked)
                Checked = true;
        }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }
        public Switch(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Switch(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected Switch(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class ToggleButton : CompoundButton
    {
        public ToggleButton(Context context) : base(context) { }
        public ToggleButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ToggleButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class CheckedTextView : TextView, ICheckable
    {
        public CheckedTextView(Context context) : base(context) { }
        public CheckedTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public bool Checked { get; set; }
        public void Toggle() { Checked = !Checked; }
    }
}
