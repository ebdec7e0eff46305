using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using System;
using Android.Text;
using Android.Widget;
using System.Linq;
using Android.Graphics.Drawables;
using System.Collections.Generic;

namespace SolnoLor.Client.Droid.Extensions
{

    /// <summary>
    /// Replaces ruble words in the owner's text with the ruble sign drawn in RubbleFont.
    /// </summary>
    public class RubbleTextWatcher : Java.Lang.Object, ITextWatcher
    {
        TextView _owner;

        public RubbleTextWatcher(TextView owner)
        {
            _owner = owner;
        }

        List<int[]> IndexToReplace(string orig_string, string[] replace_value)
        {
            orig_string = orig_string.ToLower();
            var index_list = new List<int[]>();
            foreach (var value in replace_value)
            {
                foreach (var index in Utils.AllIndexesOf(orig_string, value.ToLower()))
                {
                    index_list.Add(new int[] { index, index + value.Length });
                }
            }
            // Replacing from the highest start index down keeps earlier indexes valid as each word
            // shrinks to one character.
            return index_list.OrderByDescending(x => x[0]).ToList();
        }

        public void AfterTextChanged(IEditable s)
        {
            var str = _owner.Text.ToLower();
            // "рубль" and "рубля" each contain "руб" but not "руб.", so terms do not overlap
            // except where a dot follows.
            var replace_list = IndexToReplace(_owner.Text, new string[] { "р.", "руб.", "рублей", "рубля", "рубль" });
            if (replace_list.Count > 0)
            {
                foreach (var index in replace_list)
                {
                    // Setting Text fires this watcher again; the rerun finds no remaining words,
                    // which ends the repetition.
                    _owner.Text = _owner.Text.Remove(index[0], index[1] - index[0]);
                    _owner.Text = _owner.Text.Insert(index[0], '₽'.ToString());
                }

                SpannableStringBuilder spannable = new SpannableStringBuilder(_owner.Text);

                foreach (var index in replace_list)
                {
                    var rublespan = new TypefaceSpanAlt(AltTypeFaces.RubbleFont);
                    // After replacement each sign sits at the word's start index and is one
                    // character long.
                    spannable.SetSpan(rublespan, index[0], index[0] + 1, 0);

                }
                _owner.SetText(spannable, TextView.BufferType.Spannable);

            }
        }


        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
        {
        }

        public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
        {
        }
    }

    public class RubbleTextView : Android.Widget.TextView
    {
        protected RubbleTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public RubbleTextView(Context context) : base(context)
        {
            init();
        }

        public RubbleTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            init();
        }

        public RubbleTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            init();
        }

        private void init()
        {
            AddTextChangedListener(new RubbleTextWatcher(this));
        }
    }
}
