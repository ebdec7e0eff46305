/*
 * One-way MvvmCross binding that sets a TextView's typeface from a string naming a font file under
 * fonts/, with an optional style after a pipe.
 */
using Android.Widget;
using SolnoLor.Client.Droid.Helpers;
using System;

namespace SolnoLor.Client.Droid.Extensions.CustomBindings
{
    public class FontFamilyBinding : MvvmCross.Binding.Droid.Target.MvxAndroidTargetBinding
    {
        private readonly TextView _textView;
        public FontFamilyBinding(TextView textView) : base(textView)
        {
            _textView = textView;
        }

        /// <summary>
        /// Accepts "Name" or "Name|Style". "Roboto|Bold" loads fonts/Roboto.ttf in bold, while
        /// "Roboto|Italic", "Roboto|" or "Roboto" load it normal, because the split drops empty
        /// entries. Non-string values and non-TextView targets are ignored.
        /// </summary>
        protected override void SetValueImpl(object target, object value)
        {
            if (value is string)
            {
                var tv = target as TextView;
                if (tv != null)
                {
                    var strVal = value as string;
                    if (strVal.Contains("|"))
                    {
                        var vals = strVal.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                        if (vals.Length > 1 && vals[1] == "Bold")
                        {
                            CustomFontHelper.ChangeStandartFont(tv, $"fonts/{vals[0]}.ttf", Android.Graphics.TypefaceStyle.Bold);
                            return;
                        }
                        else
                        {
                            CustomFontHelper.ChangeStandartFont(tv, $"fonts/{vals[0]}.ttf", Android.Graphics.TypefaceStyle.Normal);
                        }
                    }
                    else
                    {
                        CustomFontHelper.ChangeStandartFont(tv, $"fonts/{value}.ttf", Android.Graphics.TypefaceStyle.Normal);
                    }
                    
                }
            }
        }

        /// <summary>
        /// Declares string as the value type this binding receives.
        /// </summary>
        public override Type TargetType
        {
            get
            {
                return typeof(string);
            }
        }

        /// <summary>
        /// Values flow only from the view model to the view by default.
        /// </summary>
        public override MvvmCross.Binding.MvxBindingMode DefaultMode
        {
            get
            {
                return MvvmCross.Binding.MvxBindingMode.OneWay;
            }
        }
    }
}
