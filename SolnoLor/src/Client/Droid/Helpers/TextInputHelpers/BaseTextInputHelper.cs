/*
 * Holds the state shared by the text input filters: a maximum length, the last accepted text, and
 * the current result that each TextChanged call sets.
 */
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace SolnoLor.Client.Droid.Helpers.TextInputHelpers
{
    public abstract class BaseTextInputHelper
    {
        protected readonly int _maxLenght;
        protected readonly int _fixedLenght;
        protected string _text;
        protected string _oldText = string.Empty;

        protected BaseTextInputHelper(int maxLenght)
        {
            _maxLenght = maxLenght;
        }

        public abstract void TextChanged(string changedText);
    }
}
