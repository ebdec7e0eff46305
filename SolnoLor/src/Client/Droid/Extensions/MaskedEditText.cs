/*
 * Extends the Masquarade masked edit field with extra mask characters, each mapped to an allowed
 * character pool, a casing rule and the Android input type requested for the keyboard. Every
 * constructor calls RegisterCompSymbols, so masks using these letters work however the view is
 * created. Constructors taking attributes also install a long-click listener: when the field
 * cannot be edited, a long press vibrates and opens a dialog showing the text with a button that
 * copies it to the clipboard.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using org.dorvoria.Masquarade;
using SolnoLor.Utilities;
using ZXing.Mobile;

namespace SolnoLor.Client.Droid.Extensions
{
    public class MaskedEditText : org.dorvoria.Masquarade.MaskedEditText, View.IOnLongClickListener
    {
        private void RegisterCompSymbols()
        {
            // Pools are built by set union, which also drops duplicates, so a character present in
            // two source sets appears once.
            var CYRYLIC = Charsets.CYRYLIC_CHAR.Union(Charsets.CYRYLIC_CHAR_CAP);
            var LATIN = Charsets.LATIN_CHAR.Union(Charsets.LATIN_CHAR_CAP);
            var LATIN_CYR = LATIN.Union(CYRYLIC);
            var LATIN_CYR_COMP = Charsets.LATIN_COMP_CYR_CHAR.Union(Charsets.LATIN_COMP_CYR_CHAR_CAP);
            // SPECIAL is every Latin and Cyrillic letter plus four punctuation marks.
            var SPECIAL = LATIN_CYR.Union(new char[] {'.','-','`','\''});

            //Компоновка Г д d r R e E w W a A n m # c K
            MapMaskChararacter('Г', LATIN_CYR_COMP.Union(Charsets.NUMBERS), CaseState.CAP_ALWAYS, Android.Text.InputTypes.ClassNumber);
            // GROUPLICATOR is the pool of 'Г' plus the letters 'd' and 'D'; lower-case 'г' uses it
            // without capitalisation.
            var GROUPLICATOR = LATIN_CYR_COMP.Union(Charsets.NUMBERS).Union(new char[] { 'd', 'D' });
            MapMaskChararacter('г', GROUPLICATOR, CaseState.NO_CAP, Android.Text.InputTypes.ClassNumber);
            MapMaskChararacter('d', Charsets.NUMBERS, CaseState.NO_CAP, Android.Text.InputTypes.ClassPhone);
            MapMaskChararacter('r', CYRYLIC, CaseState.NO_CAP, Android.Text.InputTypes.ClassText);
            MapMaskChararacter('R', CYRYLIC, CaseState.CAP_ALWAYS, Android.Text.InputTypes.TextFlagCapCharacters);
            MapMaskChararacter('e', LATIN, CaseState.NO_CAP, Android.Text.InputTypes.ClassText);
            MapMaskChararacter('E', LATIN, CaseState.CAP_ALWAYS, Android.Text.InputTypes.TextFlagCapCharacters);
            MapMaskChararacter('w', LATIN_CYR, CaseState.NO_CAP, Android.Text.InputTypes.ClassText);
            MapMaskChararacter('W', LATIN_CYR, CaseState.CAP_ALWAYS, Android.Text.InputTypes.TextFlagCapCharacters);
            // 'a' and 'A' accept any character and capitalise only the first; they differ only in
            // the input type requested.
            MapMaskChararacter('a', Charsets.ANY, CaseState.FIRST_CHAR_ONLY, Android.Text.InputTypes.ClassText);
            MapMaskChararacter('A', Charsets.ANY, CaseState.FIRST_CHAR_ONLY, Android.Text.InputTypes.TextFlagCapCharacters);
            // 'n' adds digits to the SPECIAL pool that 'm' and '#' use.
            MapMaskChararacter('n', SPECIAL.Union(Charsets.NUMBERS), CaseState.FIRST_CHAR_ONLY, Android.Text.InputTypes.ClassText);
            MapMaskChararacter('m', SPECIAL, CaseState.FIRST_CHAR_ONLY, Android.Text.InputTypes.ClassText);
            MapMaskChararacter('#', SPECIAL, CaseState.FIRST_CHAR_ONLY, Android.Text.InputTypes.ClassText);
            MapMaskChararacter('c', LATIN_CYR.Union(Charsets.NUMBERS), CaseState.NO_CAP, Android.Text.InputTypes.ClassText);
            MapMaskChararacter('K', CYRYLIC.Union(Charsets.NUMBERS), CaseState.CAP_ALWAYS, Android.Text.InputTypes.TextFlagCapCharacters);
            MapMaskChararacter('Ф', LATIN_CYR_COMP, CaseState.NO_CAP, Android.Text.InputTypes.ClassText);
            // Subscribed once per construction; the handler only logs the current text length.
            AfterTextChanged += AfterChanged;
        }

        private void AfterChanged(object sender, AfterTextChangedEventArgs e)
        {
            Android.Util.Log.Debug("MTC", "length " + (Text?.Length ?? 0));
        }

        /// <summary>
        /// Used when the runtime wraps an existing Java instance; it registers the mask characters
        /// but sets no long-click listener.
        /// </summary>
        public MaskedEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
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

        /// <summary>
        /// Consumes the long press only when it opens the popup, that is when the field is disabled
        /// or has no input type or key listener; for an editable field it returns false so default
        /// long-press handling proceeds.
        /// </summary>
        public bool OnLongClick(View v)
        {
            if (!Enabled || InputType == Android.Text.InputTypes.Null || KeyListener == null)
            {
                ShowPopup();
                return true;
            }
            else return false;
        }

        private void ShowPopup()
        {
            // Without a current activity nothing is shown, because the AlertDialog builder needs
            // an activity context.
            if (AppCondition.Instance.CurrentActivity != null)
            {
                Utils.Vibrate(20);
                var Layout = (LayoutInflater)Android.App.Application.Context.GetSystemService(Context.LayoutInflaterService);

                //INFLATE
                var InnerView = Layout.Inflate(Resource.Layout.dialog_masked_long_press, null) as View;
                var innerView = InnerView.FindViewById<TextView>(Resource.Id.text);

                innerView.Text = Text;
                var alert = new Android.Support.V7.App.AlertDialog.Builder(AppCondition.Instance.CurrentActivity);
                alert.SetView(InnerView);

                // Text is read when the button is pressed, so the clipboard gets the value at that
                // moment.
                alert.SetPositiveButton("Копировать", (o, e) =>
                {
                    var clip = (Android.Content.ClipboardManager)this.Context.GetSystemService(Context.ClipboardService);
                    clip.Text = Text;
                });

                Android.App.Dialog dialog = alert.Create();
                dialog.Show();
            }
        }
    }
}
