/*
 * An edit field on top of a masked-input base class that registers extra mask characters, each
 * tied to a set of allowed characters and an Android input type. Every constructor runs
 * RegisterCompSymbols, and the two constructors that take layout attributes also register the view
 * as its own long-click listener. When the field cannot be edited, a long press opens a dialog
 * that shows its text, with a button that copies it to the clipboard. An editable field keeps the
 * default long-press behavior.
 */
using System;
using Android.Content;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Util;
using Android.Widget;
using System.Collections.Generic;
using Java.Interop;
using Java.IO;
using Java.Lang;
using Java.Util;
using org.dorvoria.Masquarade;
using Android.Graphics;
using System.Linq;
using Android.Views;
using Android.App;
using Android.Support.V7.App;

using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace SolnoLor.Business.Droid.Extensions
{
    [Android.Runtime.Register("SolnoLor.Business.Droid.Extensions.MaskedEditText")]
    public class MaskedEditText : org.dorvoria.Masquarade.MaskedEditText, View.IOnLongClickListener
    {
        /// <summary>
        /// Builds the character sets from Charsets with LINQ Union, which also drops duplicate
        /// characters, then maps each mask letter to a set, a flag and an input type. Upper-case
        /// variants add TextFlagCapCharacters so the keyboard offers capitals. Example: mask 'd'
        /// accepts only Charsets.NUMBERS and requests the phone keypad.
        /// </summary>
        private void RegisterCompSymbols()
        {
            IEnumerable<char> cyrillic =
                    Charsets.CYRYLIC_CHAR.Union(Charsets.CYRYLIC_CHAR_CAP as IEnumerable<char>);
            IEnumerable<char> latin =
                    Charsets.LATIN_CHAR.Union(Charsets.LATIN_CHAR_CAP as IEnumerable<char>);
            IEnumerable<char> latin_cyr = latin.Union(cyrillic) as IEnumerable<char>;
            IEnumerable<char> latincompcyr = Charsets.LATIN_COMP_CYR_CHAR.Union(
                Charsets.LATIN_COMP_CYR_CHAR_CAP) as IEnumerable<char>;

            // Letters of both alphabets plus period, hyphen, backtick and apostrophe, used by the
            // 'n', 'm' and '#' masks.
            IEnumerable<char> delims = latin_cyr.Union(new[] { '.', '-', '`', '\'' }) as IEnumerable<char>;

            // Имя
            MapMaskChararacter('Г', latincompcyr.Union(Charsets.NUMBERS)
                as IEnumerable<char>, false, Android.Text.InputTypes.ClassText);
            // Номер
            MapMaskChararacter('d', Charsets.NUMBERS, false, Android.Text.InputTypes.ClassPhone);
            // Только кириллица (регистр)
            MapMaskChararacter('r', cyrillic, false, Android.Text.InputTypes.ClassText);
            // Только кириллица (верхний)
            MapMaskChararacter('R', cyrillic, false, Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextFlagCapCharacters);
            // Только латинский шрифт (регистр)
            MapMaskChararacter('e', latin, false, Android.Text.InputTypes.ClassText);
            // Только латинский шрифт (верхний)
            MapMaskChararacter('E', latin, false, Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextFlagCapCharacters);
            // Кириллица и Латинский алфавит (регистр)
            MapMaskChararacter('w', latin_cyr, false, Android.Text.InputTypes.ClassText);
            // Кириллица и Латинский алфавит (верхний) 
            MapMaskChararacter('W', latin_cyr, false, Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextFlagCapCharacters);
            // Любой (регистр)
            MapMaskChararacter('a', Charsets.ANY, true, Android.Text.InputTypes.ClassText);
            // Любой (верхний)
            MapMaskChararacter('A', Charsets.ANY, true, Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextFlagCapCharacters);
            // Кириллица, Латинский алфавит, цифры, знаки препинания (регистр)
            MapMaskChararacter('n', delims.Union(Charsets.NUMBERS), true, Android.Text.InputTypes.ClassText);
            // Кириллица и Латинский алфавит, знаки препинания (регистр)
            MapMaskChararacter('m', delims, true, Android.Text.InputTypes.ClassText);
            // Кириллица и Латинский алфавит, знаки препинания (регистр)
            MapMaskChararacter('#', delims, true, Android.Text.InputTypes.ClassText);
            // Кириллица, Латинский алфавит, цифры (регистр)
            MapMaskChararacter('c', latin_cyr.Union(Charsets.NUMBERS)
                                as IEnumerable<char>, false, Android.Text.InputTypes.ClassText);
            // Кириллица, цифры, верхний регистр
            MapMaskChararacter('K', cyrillic.Union(Charsets.NUMBERS)
                                as IEnumerable<char>, false, Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextFlagCapCharacters);
            // Псевдо-кириллица
            MapMaskChararacter('Ф', latincompcyr, false, Android.Text.InputTypes.ClassText);

            // Subscribed in every constructor path, so the logging below runs for each view
            // instance.
            AfterTextChanged += AfterChanged;
        }

        private void AfterChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            // Logs only the current text length, treating null text as 0.
            Android.Util.Log.Debug("MTC", "length " + (Text?.Length ?? 0));
        }

        /// <summary>
        /// The JNI constructor registers the masks but no long-click listener.
        /// </summary>
        public MaskedEditText(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            RegisterCompSymbols();
        }

        public MaskedEditText(Context context) : base(context)
        {
            RegisterCompSymbols();
        }

        public MaskedEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            RegisterCompSymbols();
            SetOnLongClickListener(this);
        }

        public MaskedEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            RegisterCompSymbols();
            SetOnLongClickListener(this);
        }

        public bool OnLongClick(View v)
        {
            // The field is treated as read-only when it is disabled, when its input type is Null,
            // or when it has no key listener. Returning true consumes the long press so no default
            // selection starts, while false leaves editable fields to the system.
            if (!Enabled || InputType == Android.Text.InputTypes.Null || KeyListener == null)
            {
                ShowPopup();
                return true;
            }
            return false;
        }

        private void ShowPopup()
        {
            // Does nothing when no current activity is recorded, since the dialog is built on an
            // activity.
            if (AppCondition.Instance.CurrentActivity != null)
            {
                Utils.Vibrate(20);
                // The inflater comes from the application context, while the dialog itself uses
                // the current activity.
                LayoutInflater inflater = (LayoutInflater)Android.App.Application.Context.GetSystemService(Context.LayoutInflaterService);
                View content = inflater.Inflate(Resource.Layout.popup_textview, null, false);

                TextView t = content.FindViewById<TextView>(Resource.Id.popup_textview);
                t.Text = this.Text;

                AlertDialog.Builder builder = new AlertDialog.Builder(AppCondition.Instance.CurrentActivity);
                builder.SetView(content);
                // The copy button writes the field's text as it is at the time of the tap, not
                // when the dialog opened.
                builder.SetPositiveButton("Копировать", new System.EventHandler<DialogClickEventArgs>((o, e) => {
                    (Context.GetSystemService(Context.ClipboardService) as Android.Text.ClipboardManager).Text = Text;
                }));

                var alert = builder.Create();
                alert.Show();
            }
        }
    }
}
