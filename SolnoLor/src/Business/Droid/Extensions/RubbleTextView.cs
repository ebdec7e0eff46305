/*
 * Replaces ruble words in a TextView with the ₽ sign and draws each sign in a separate typeface.
 * RubbleTextView attaches a RubbleTextWatcher in its public constructors. After every change the
 * watcher finds the words, rewrites the text and sets it back with a TypefaceSpanAlt over each
 * sign. The font comes from AltTypeFaces.RubbleFont, which must be assigned before any replaced
 * text is drawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Widget;
using Android.OS;

namespace SolnoLor.Business.Droid.Extensions
{
    public static class AltTypeFaces
    {
        public static Typeface RubbleFont { get; set; }
        public static Typeface RobotoLightFont { get; set; }     
    }

    public class RubbleTextWatcher : Java.Lang.Object, ITextWatcher, INoCopySpan
    {
        private readonly TextView _owner;
        
        public RubbleTextWatcher(TextView owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Finds case-insensitive matches that start the string or follow a non-letter and returns
        /// them as start and end pairs. Example: "Цена 100 руб." gives [9, 13].
        /// </summary>
        private List<int[]> IndexToReplace(string origString, IEnumerable<string> replaceValue)
        {
            origString = origString.ToLower();
            var result = new List<int[]>();
            foreach (var val in replaceValue)
            {
                result.AddRange(Utils.AllIndexesOf(origString, val.ToLower()).Where(ind1 => ind1 == 0 || !char.IsLetter(origString[ind1 - 1])).Select(ind1 => new[] { ind1, ind1 + val.Length }));
            }
            // Тк рубль заменяется на символ уникода, длина замененных слов может изменяться.
            // Работа происходит справа налево, чтобы в левой части не сбить индексы
            return result.OrderByDescending(x => x[0]).ToList();
        }
        /// <summary>
        /// Works on the owner's current text rather than on s. Setting the text at the end fires
        /// this method again, and the early return is what ends that repeated pass once no word is
        /// found.
        /// </summary>
        public void AfterTextChanged(IEditable s)
        {
            var indexes = IndexToReplace(_owner.Text, new[] { "р.", "руб.", "рублей", "рубля", "рубль" });
            if (indexes.Count <= 0)
            {
                return;
            }
            var text = _owner.Text;
            foreach (var ind in indexes)
            {
                text = text.Remove(ind[0], ind[1] - ind[0]);
                text = text.Insert(ind[0], '₽'.ToString());
            }

            var spannable = new SpannableStringBuilder(text);
            var shift = 0;
            // Walks the matches left to right; shift adds up how much earlier replacements
            // shortened the text, which maps each original start to the sign's new position.
            // Example: "5 р. и 7 руб." has matches at 2 and 9, so the first sign stays at 2, shift
            // becomes 1, and the second sign lands at 8.
            foreach (var ind in Enumerable.Reverse(indexes))
            {
                var custom = new TypefaceSpanAlt(AltTypeFaces.RubbleFont);
                spannable.SetSpan(custom, ind[0] - shift, ind[0] - shift + 1, 0);
                shift += ind[1] - ind[0] - 1;
            }
            _owner.SetText(spannable, TextView.BufferType.Spannable);
        }

        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
        {
        }

        public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
        {
        }
        
    }

    
    [Register("solnolor.business.droid.extensions.RubbleTextView")]
    public class RubbleTextView : TextView
    {
        /// <summary>
        /// This constructor, used when the view is created from the Java side, attaches no watcher.
        /// </summary>
        protected RubbleTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            
        }
        public RubbleTextView(Context context) : base(context)
        {
            init();
        }

        public RubbleTextView(Context context, IAttributeSet attrs) : base(context,attrs)
        {
            init();
        }

        public RubbleTextView(Context context, IAttributeSet attrs, int defStyleAttr) :base(context,attrs,defStyleAttr)
        {
            init();
        }

        private void init()
        {
            AddTextChangedListener(new RubbleTextWatcher(this));
        }


    }


}
