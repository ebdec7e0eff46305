/*
 * Tells user-driven spinner selections from programmatic ones: a touch sets userSelect, and the
 * next item selection consumes it. OnTouch returns false so the spinner still handles the touch
 * normally.
 */
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace SolnoLor.Business.Droid.Extensions.Listeners
{
    public class SpinnerInteractionListener : Object, AdapterView.IOnItemSelectedListener, View.IOnTouchListener
    {
        private bool userSelect = false;

        public bool OnTouch(View v, MotionEvent e)
        {
            userSelect = true;
            return false;
        }

        public void OnItemSelected(AdapterView parent, View view, int position, long id)
        {
            if (userSelect)
            {
                userSelect = false;
            }
        }

        public void OnNothingSelected(AdapterView parent)
        {

        }

        public new void Dispose()
        {
        }
    }
}
