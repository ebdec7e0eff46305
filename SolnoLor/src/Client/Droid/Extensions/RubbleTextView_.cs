/*
 * Replaces the rouble words "р.", "руб.", "рублей", "рубля" and "рубль" in a TextView with the "₽"
 * sign and draws each sign in AltTypeFaces.RubbleFont. RubbleTextView attaches a RubbleTextWatcher
 * in its public constructors; after each change the watcher finds the words, rewrites the text
 * from back to front and applies one TypefaceSpanAlt per sign.
 */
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

    public class RubbleTextWatcher : Java.Lang.Object, ITextWatcher
    {
        TextView _owner;

        public RubbleTextWatcher(TextView owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Returns [start, end) pairs of case-insensitive matches that begin the string or follow a
        /// non-letter, sorted by start from last to first so removing a later match never moves an
        /// earlier one's indexes.
        /// </summary>
        List<int[]> IndexToReplace(string orig_string, string[] replace_value)
        {
            orig_string = orig_string.ToLower();
            var index_list = new List<int[]>();
            foreach (var value in replace_value)
            {
                foreach (var index in Utils.AllIndexesOf(orig_string, value.ToLower()))
                {
                    if (index > 0 && char.IsLetter(orig_string[index - 1]))
                        continue;
                    index_list.Add(new int[] { index, index + value.Length });
                }
            }
            return index_list.OrderByDescending(x => x[0]).ToList();
        }

        public void AfterTextChanged(IEditable s)
        {
            var str = _owner.Text.ToLower();
            var replace_list = IndexToReplace(_owner.Text, new string[] { "р.", "руб.", "рублей", "рубля", "рубль" });
            if (replace_list.Count > 0)
            {
                var text = _owner.Text;
                foreach (var index in replace_list)
                {
                    // The text is built locally; setting it below fires this watcher again, and the
                    // rerun finds no remaining words, which ends the repetition.
                    text = text.Remove(index[0], index[1] - index[0]);
                    text = text.Insert(index[0], '₽'.ToString());
                }

                // Example: "5 руб. 3 р." gives [9,11] and [2,6] and becomes "5 ₽ 3 ₽"; the second
                // sign's span starts at 9 - (6 - 2 - 1) = 6.
                SpannableStringBuilder spannable = new SpannableStringBuilder(text);

                foreach (var index in replace_list)
                {
                    var rublespan = new TypefaceSpanAlt(AltTypeFaces.RubbleFont);
                    // After replacement each sign is one character long and sits at the word's start
                    // index, shifted left by the shrinkage of all words before it.
                    var start = index[0] - replace_list.Where(x => x[0] < index[0]).Sum(x => x[1] - x[0] - 1);
                    spannable.SetSpan(rublespan, start, start + 1, 0);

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
        /// <summary>
        /// The runtime wrapping constructor attaches no watcher.
        /// </summary>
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
            // The watcher holds this view as its owner and rewrites its text after every change.
            AddTextChangedListener(new RubbleTextWatcher(this));
        }
    }
}
