/*
 * Accepts a new text only when it fits the maximum length and holds nothing but letters and
 * spaces; otherwise the result falls back to the last accepted text.
 */
using Android.Text;
using Android.Views;
using Android.Widget;

namespace SolnoLor.Client.Droid.Helpers.TextInputHelpers
{
    public class MultyWordInputHelper : BaseTextInputHelper
    {
        public MultyWordInputHelper(int maxLenght) : base(maxLenght)
        {
        }

        public string Text => _text;

        public override void TextChanged(string changedText)
        {

            // A maximum of 0 rejects every input, leaving Text empty.
            if (_maxLenght == 0 || changedText.Length > _maxLenght)
            {
                _text = _oldText;
                return;
            }

            foreach (char ch in changedText)
            {
                if (!char.IsLetter(ch) && ch != ' ')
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
