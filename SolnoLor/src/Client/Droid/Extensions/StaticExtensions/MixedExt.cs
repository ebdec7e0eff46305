/*
 * Turns an AppCompat SearchView into a full-width, always-expanded search field. It turns off
 * iconified mode, removes the background and the left padding of the view, its edit frame and its
 * text box, hides the close button, and shrinks the search hint icon to nothing. Every step runs
 * inside one try block, so the first exception skips all later steps and is only written to
 * Mvx.Trace, leaving the view partly set up.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using Java.Lang.Reflect;
using Android.Views.InputMethods;
using MvvmCross.Platform;

namespace SolnoLor.Client.Droid.Extensions.StaticExtensions
{
	public static class MixedExt
	{
		public static void PrepareSearchViews(this Android.Support.V7.Widget.SearchView _searchView)
		{
				try
				{
					// Both settings are needed: the default keeps the view from collapsing back to
					// an icon, and Iconified = false expands it now.
					_searchView.SetIconifiedByDefault(false);
					_searchView.Iconified = false;
					_searchView.SetBackgroundResource(0);
					_searchView.Focusable = true;
					_searchView.SetPadding(0, _searchView.PaddingTop, _searchView.PaddingRight, _searchView.PaddingBottom);
					// -1 and -2 are MATCH_PARENT and WRAP_CONTENT, so the view takes the full
					// width and only the height it needs. MaxWidth of Int32.MaxValue removes any
					// width cap.
					_searchView.LayoutParameters = new Android.Widget.LinearLayout.LayoutParams(-1, -2);
					_searchView.MaxWidth = Int32.MaxValue;
					// These are AppCompat's internal child ids. Each lookup may return null, so
					// each result is checked before use.
					LinearLayout layoutSearchField = _searchView.FindViewById<LinearLayout>(Resource.Id.search_edit_frame);
					EditText tvSearchField = _searchView.FindViewById<EditText>(Resource.Id.search_src_text);


					if (layoutSearchField != null)
					{
						// Only the left padding and left margin are set to zero; the other sides
						// keep their values.
						layoutSearchField.SetPadding(0, layoutSearchField.PaddingTop, layoutSearchField.PaddingRight, layoutSearchField.PaddingBottom);
						(layoutSearchField.LayoutParameters as Android.Widget.LinearLayout.LayoutParams).LeftMargin = 0;
						layoutSearchField.LayoutParameters.Width = -1;
					}

					if (tvSearchField != null)
					{
						tvSearchField.SetPadding(0, tvSearchField.PaddingTop, tvSearchField.PaddingRight, tvSearchField.PaddingBottom);
						tvSearchField.LayoutParameters.Width = -1;
						tvSearchField.SetBackgroundColor(Color.Transparent);
					}

					var hintIconic = _searchView.FindViewById(Resource.Id.search_mag_icon);

					if (hintIconic != null)
					{
						hintIconic.SetBackgroundColor(Color.Transparent);
					}

					// The close button gets 0 by 0 layout params and is passed to
					// Utils.SetBooleanVisibility with false.
					var clearButtonIconic = _searchView.FindViewById(Resource.Id.search_close_btn);

					clearButtonIconic.LayoutParameters = new LinearLayout.LayoutParams(0, 0);

					Utils.SetBooleanVisibility(clearButtonIconic, false);

					// GetDeclaredField searches only the runtime class's own fields, not those of
					// its superclasses, so for a SearchView subclass this throws and the catch
					// handles it. Setting the bounds to zero leaves the drawable with no size.
					Field magField = _searchView.Class.GetDeclaredField("mSearchHintIcon");
					magField.Accessible = true;
					((Drawable)magField.Get(_searchView)).SetBounds(0, 0, 0, 0);
				}
				catch (Exception e)
				{
					Mvx.Trace("PrepareSearchViews error " + e.Message);
				}
			}
	}
}
