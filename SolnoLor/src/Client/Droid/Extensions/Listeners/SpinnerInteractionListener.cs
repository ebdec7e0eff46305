/*
 * Spinner listener that tracks whether a selection follows a touch. OnTouch sets the flag and
 * returns false so the spinner still handles the touch, and OnItemSelected clears the flag.
 */
using System;
using Android.Widget;
using Java.Lang;
using Android.Views;

namespace SolnoLor.Client.Droid.Extensions.Listeners
{
	public class SpinnerInteractionListener : Java.Lang.Object, AdapterView.IOnItemSelectedListener, View.IOnTouchListener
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

		public void Dispose()
		{
		}
	}
}
