/*
 * A text view that, on long click, vibrates and shows a dialog with its text and a
 * copy-to-clipboard button. MaskedWatcher is a text watcher that reformats its owner's text
 * through a MaskHelper after each change. Views built from XML read the mask from the first
 * attribute of the MaskedEditText styleable and attach the watcher, while the code-only
 * constructor attaches none.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Views;
using SolnoLor.Common;
using SolnoLor.Common.Helpers;
using SolnoLor.Entities.Extensions;
using Java.Lang;

namespace SolnoLor.Business.Droid.Extensions
{
    public class ContextableTextView : Android.Widget.TextView, View.IOnLongClickListener
    {
        public ContextableTextView(Context context) : base (context)
        {
            init();
        }

        public ContextableTextView(Context context, IAttributeSet attrs) : base(context, attrs) 
        {
            init();
            // Index 0 of the MaskedEditText styleable holds the mask string used by the watcher.
            var mask = context.ObtainStyledAttributes(attrs, Resource.Styleable.MaskedEditText).GetString(0);
            AddTextChangedListener(new MaskedWatcher(mask , this));
        }

        public ContextableTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) 
        {
            init();
            var mask = context.ObtainStyledAttributes(attrs, Resource.Styleable.MaskedEditText).GetString(0);
            AddTextChangedListener(new MaskedWatcher(mask , this));
        }

        private void init()
        {
            LongClickable = true;
            SetSelectAllOnFocus(true);
            SetOnLongClickListener(this);
        }

        /// <summary>
        /// The long click is always consumed and always opens the copy dialog.
        /// </summary>
        public bool OnLongClick(View v)
        {
            yarrrSelection();
            return true;
        }

        private void yarrrSelection()
        {
            SetCursorVisible(true);
            ShowPopup();
            return;
        }

        private void ShowPopup()
        {
            Utils.Vibrate(20);
            var view = ((LayoutInflater)Application.Context.GetSystemService("layout_inflater")).Inflate(Resource.Layout.pass_view, null);
            view.FindViewById<Android.Widget.TextView>(Resource.Id.text_view_pass).Text = Text;
            var builder = new Android.App.AlertDialog.Builder(AppCondition.Instance.CurrentActivity);
            builder.SetView(view);
            builder.SetPositiveButton("Копировать", (o, e) =>
            {
                AppCondition.Instance.SetClipboardText(Text);
            });
            builder.Create().Show();
        }
    }

    /// <summary>
    /// Rewrites its owner's text into masked form after each change. INoCopySpan keeps the watcher
    /// from being copied along with the text's spans when the text is sliced or copied.
    /// </summary>
    public class MaskedWatcher : Java.Lang.Object, Android.Text.ITextWatcher, Android.Text.INoCopySpan
    {

        private string _mask;
        /// <summary>
        /// Created on the first masked change and then reused, so mask state carries over between
        /// edits.
        /// </summary>
        private MaskHelper _maskHelper;
        private View _owner;
        public MaskedWatcher(string mask, View owner)
        {
            _mask = mask;
            _owner = owner;
        }

        public void AfterTextChanged(Android.Text.IEditable s)
        {
            string txt = MakeMaskedText(s.ToString());
            try
            {
            // Writing the text back fires AfterTextChanged again. On that second pass the text
            // already matches the helper's output, so the comparison stops the recursion.
            if (txt != s.ToString())
            {
                    // EditText is tested first because it derives from TextView; only an edit text
                    // gets its cursor moved to the end of the new text.
                    if (_owner is Android.Widget.EditText)
                    {
                        (_owner as Android.Widget.EditText).Text = txt;
                        (_owner as Android.Widget.EditText).SetSelection(txt.Length);
                    }
                    else if (_owner is Android.Widget.TextView)
                    {
                        (_owner as Android.Widget.TextView).Text = txt;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Failures while writing the text back are only logged and swallowed.
                Android.Util.Log.Debug("MaskedEditText_OnTextChanged", ex.Message);
            }
        }

        public void BeforeTextChanged(ICharSequence s, int start, int count, int after)
        {
        }

        public void OnTextChanged(ICharSequence s, int start, int before, int count)
        {
        }

        private string MakeMaskedText(string s)
        {
            // When HasValue reports no mask, the text passes through unchanged.
            if (_mask.HasValue())
            {
                _maskHelper = _maskHelper ?? new MaskHelper(_mask);
                // The helper is fed only when the text differs from its last output, so its own
                // result is never reprocessed.
                if (_maskHelper.Text != s)
                {
                    _maskHelper.TextChanged(s);
                    return _maskHelper.Text;
                }
                else
                    return s;
            }
            else
                return s;
        }
    }
}
