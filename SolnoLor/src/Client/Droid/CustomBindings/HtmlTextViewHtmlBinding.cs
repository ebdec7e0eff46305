/*
 * Binds a string of HTML to an HtmlTextView's formatted text, converting it with HtmlSpanner on
 * each update.
 */
using Android.Text;
using Java.Lang;
using MvvmCross.Binding.Droid.Target;
using Net.Braremex.Htmlspanner;
using SolnoLor.Client.Droid.Extensions;
using System;

namespace SolnoLor.Client.Droid.CustomBindings
{
    public class HtmlTextViewHtmlBinding : MvxAndroidTargetBinding
    {
        public HtmlTextViewHtmlBinding(object target) : base(target)
        {
        }

        public override Type TargetType
        {
            get { return typeof(string); }
        }

        protected override void SetValueImpl(object target, object value)
        {
            // Values that are not strings, or targets that are not HtmlTextView, are ignored, so a
            // null value leaves the previous text on screen.
            if (target is HtmlTextView && value is string)
            {
                HtmlTextView textView = target as HtmlTextView;

                ISpannable spannedText = new HtmlSpanner().FromHtml(value as string);

                textView.TextFormatted = spannedText;
            }
        }
    }
}
