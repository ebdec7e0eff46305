/*
 * An edit text that stays focusable and long-clickable while "disabled". Setting Enabled to false
 * keeps the view enabled but strips its input type and key listener, saving both so that setting
 * Enabled to true restores them. A long click on a field that cannot be edited vibrates and shows
 * a dialog with the text and a button that copies it to the clipboard. An editable field keeps the
 * normal long-click behaviour.
 */
using System.Security.Cryptography;
using Android.App;
using Android.Util;
using Android.Views;
using SolnoLor.Common;
using SolnoLor.Entities.Extensions;
using Java.Lang;
using String = System.String;

namespace SolnoLor.Business.Droid.Extensions
{
    public class ContextableEditText : Android.Widget.EditText, View.IOnLongClickListener, View.IOnTouchListener
    {
        /// <summary>
        /// Non-null only while the field is in its read-only state; this is how Enabled = true
        /// knows there is something to restore.
        /// </summary>
        private Android.Text.InputTypes? savedInputType;
        private Android.Text.Method.IKeyListener savedKeyListener;

        public ContextableEditText(Android.Content.Context context) : base(context)
        {
            init();
        }

        public ContextableEditText(Android.Content.Context context, IAttributeSet attrs) : base(context, attrs)
        {
            init();
        }

        public override bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                if (!value)
                {
                    Focusable = true;
                    FocusableInTouchMode = true;
                    SetOnTouchListener(this);
                    // This assignment sets base.Enabled to true directly.
                    base.Enabled = true;
                    // Values are saved only when the current type is real, so a second Enabled =
                    // false does not overwrite them with Null.
                    if (InputType != Android.Text.InputTypes.Null)
                    {
                        savedInputType = InputType;
                        savedKeyListener = KeyListener;
                    }
                    InputType = Android.Text.InputTypes.Null;
                    SetOnKeyListener(null);
                }
                else
                {
                    base.Enabled = value;
                    // Restores only when a read-only state was saved; enabling a field that is
                    // already enabled changes nothing else.
                    if (savedInputType.HasValue)
                    {
                        SetOnTouchListener(null);
                        InputType = savedInputType.Value;
                        if (savedKeyListener != null)
                        {
                            KeyListener = savedKeyListener;
                        }
                        savedInputType = null;
                        savedKeyListener = null;
                    }
                }

            }
        }

        private void init()
        {
            FocusableInTouchMode = true;
            Focusable = true;
            // The long-click listener is attached on the first text change, not in the
            // constructor, and set again on every later change.
            AfterTextChanged += (sender, e) =>
            {
                LongClickable = true;
                SetOnLongClickListener(this);
            };
        }

        /// <summary>
        /// Installed only by the read-only state. It consumes every touch (returns true), so taps
        /// neither place a cursor nor open the keyboard; the action is only logged.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            Log.Debug("CET", e.Action.ToString());

            return true;
        }

        public bool OnLongClick(View v)
        {

            // Returning false leaves the long click to default handling for a field that is
            // enabled and editable.
            if (Enabled && InputType != Android.Text.InputTypes.Null &&
                KeyListener != null)
            {
                return false;
            }

            ShowPopup();
            return true;
        }

        private void ShowPopup()
        {
            // Without a current activity there is nothing to host the dialog, so the long click is
            // consumed but nothing is shown.
            if (AppCondition.Instance.CurrentActivity != null)
            {
                Utils.Vibrate(20);
                var view = ((Android.Views.LayoutInflater)Application.Context.GetSystemService("layout_inflater")).Inflate(Resource.Layout.pass_view, null);
                view.FindViewById<Android.Widget.TextView>(Resource.Id.text_view_pass).Text = Text;
                var builder = new Android.App.AlertDialog.Builder(AppCondition.Instance.CurrentActivity);
                builder.SetView(view);
                builder.SetPositiveButton("Копировать", (o, e) =>
                {
                    AppCondition.Instance.SetClipboardText(Text);
                });
                builder.Create().Show();
                return;
            }
        }
    }
}
