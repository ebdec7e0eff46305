/*
 * ViewPager whose swiping can be switched off and whose current page survives state save and
 * restore through its own parcelable SavedState. Touches reach the base pager only while paging is
 * enabled. The extension methods step pages by code, which _enable does not block.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Interop;
using Java.Lang;
using MvvmCross.Plugins.Messenger;

using Object = Java.Lang.Object;

namespace SolnoLor.Client.Droid.Extensions
{
	[Register("solnolor.client.droid.extensions.FirstUsageViewPager")]
	public class FirstUsageViewPager : ViewPager
	{
		/// <summary>
		/// _enable keeps its default false here, so paging starts disabled; the XML constructor
		/// enables it.
		/// </summary>
		public FirstUsageViewPager(Context context) : base(context)
		{
		}

		private bool _enable;

		public FirstUsageViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			_enable = true;
		}

		/// <summary>
		/// While disabled, neither this method nor the intercept override passes events to the base
		/// pager, so swipes cannot change pages.
		/// </summary>
		public override bool OnTouchEvent(MotionEvent e)
		{
			return _enable && base.OnTouchEvent(e);
		}

		public override bool OnInterceptTouchEvent(MotionEvent e)
		{
			return _enable && base.OnInterceptTouchEvent(e);
		}

		public void SetPagingEnabled(bool enabled)
		{
			_enable = enabled;
		}

		public override IParcelable OnSaveInstanceState()
		{
			return new SavedState(base.OnSaveInstanceState()) { CurrentPage = CurrentItem };
		}

		/// <summary>
		/// The page is set from SavedState before the base call, and any Java exception from the
		/// base restore is traced and swallowed.
		/// </summary>
		public override void OnRestoreInstanceState(IParcelable state)
		{
			if (state != null)
			{
				var ss = state as SavedState;
				if (ss != null)
				{
					SetCurrentItem(ss.CurrentPage, false);
				}
			}

			try
			{
				base.OnRestoreInstanceState(state);
			}
			catch (Java.Lang.Exception e)
			{
				MvvmCross.Platform.Mvx.Trace(e.Message);
			}
		}

		public class SavedState : View.BaseSavedState
		{
			public int CurrentPage { get; set; }

			public SavedState(IParcelable superState)
				: base(superState)
			{
			}

			/// <summary>
			/// Android finds a parcelable's creator through a static CREATOR field, which
			/// ExportField exposes from this method.
			/// </summary>
			[ExportField("CREATOR")]
			public static SavedStateCreator InitializeCreator()
			{
				return new SavedStateCreator();
			}

			/// <summary>
			/// Reads the page after the base state, matching the order WriteToParcel writes them.
			/// </summary>
			private SavedState(Parcel parcel, ClassLoader loader)
				: base(parcel, loader)
			{
				CurrentPage = parcel.ReadInt();
			}

			public override void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags)
			{
				base.WriteToParcel(dest, flags);
				dest.WriteInt(CurrentPage);
			}

			public class SavedStateCreator : Object, IParcelableCreator
			{
				public Object CreateFromParcel(Parcel source)
				{
					return new SavedState(source, base.Class.ClassLoader);
				}


				public Object[] NewArray(int size)
				{
					Object[] array = new SavedState[size];
					return array;
				}
			}
		}
	}

	public static class ViewPagerExtensions
	{
		public static void NextPage(this FirstUsageViewPager viewPager)
		{
			if (viewPager != null)
			{
				viewPager.SetCurrentItem(viewPager.CurrentItem + 1, true);
			}
		}

		public static void PrevPage(this FirstUsageViewPager viewPager)
		{
			if (viewPager != null)
			{
				viewPager.SetCurrentItem(viewPager.CurrentItem - 1, true);
			}
		}
	}
}
