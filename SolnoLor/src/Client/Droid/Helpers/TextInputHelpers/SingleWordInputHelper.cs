/*
 * Accepts a new text only when it fits the maximum length and consists of letters alone; otherwise
 * the result falls back to the last accepted text.
 */
using Android.Text;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace SolnoLor.Client.Droid.Helpers.TextInputHelpers
{
    public class SingleWordInputHelper : BaseTextInputHelper
    {
        public bool WordCap { get; set; }
        public SingleWordInputHelper(int maxLenght) : base(maxLenght)
        {
            WordCap = false;
        }

        public SingleWordInputHelper(int maxLenght, bool wordCap) : base(maxLenght)
        {
            WordCap = wordCap;
        }


        public string Text => _text;

        public override void TextChanged(string changedText)
        {

            if (_maxLenght == 0 || changedText.Length > _maxLenght)
            {
                _text = _oldText;
                return;
            }

            // Any Unicode letter passes. With a maximum of 5, "Anna" is accepted, while "An na" or
            // "Ann4" restores the previous text. An empty string passes and is stored.
            foreach (char ch in changedText)
            {
                if (!char.IsLetter(ch))
                {
                    _text = _oldText;
                    return;
                }
            }
            _oldText = changedText;
            _text = changedText;
        }
    }
}
