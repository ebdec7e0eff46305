/*
 * Two-way binding between a float view-model property and a RatingBar's Rating. User changes
 * arrive through RatingBarChange, are read back from the bar and pushed with FireValueChanged.
 * Values from the view model are unboxed to float and assigned. The handler is attached in
 * SubscribeToEvents and detached in Dispose.
 */
using System;
using Android.OS;
using Android.Widget;
using Android.Widget;
using Java.Lang;
using Java.Lang.Reflect;
using MvvmCross.Binding;
using MvvmCross.Binding.Droid.Target;

namespace SolnoLor.Client.Droid.Extensions.CustomBindings
{
	//Связвает свойство с рейтингом (Rating)
	public class RatingBinding : MvxAndroidTargetBinding
	{
		protected RatingBar RatingBar { get { return (RatingBar)Target; } }

		public RatingBinding(RatingBar target) : base(target)
		{
			// Only on API levels N and O, this sets AbsSeekBar's private mTouchProgressOffset
			// field to 0.4 through Java reflection. Other versions are left untouched, and a
			// missing field makes the constructor throw.
			if ((Build.VERSION.SdkInt == BuildVersionCodes.N || Build.VERSION.SdkInt == BuildVersionCodes.O))
			{
				Field mTouchProgressOffset = Class.FromType(typeof(AbsSeekBar)).GetDeclaredField("mTouchProgressOffset");
				mTouchProgressOffset.Accessible = true;
				mTouchProgressOffset.Set(target, new Java.Lang.Float(0.4f));
			}
		}

		public override void SubscribeToEvents()
		{
			RatingBar.RatingBarChange += RatingBar_RatingBarChange;
		}

		private void RatingBar_RatingBarChange(object sender, RatingBar.RatingBarChangeEventArgs e)
		{
			var ratingBar = base.Target as RatingBar;
			if (ratingBar == null)
			{
				return;
			}

			var newValue = ratingBar.Rating;

			FireValueChanged(newValue);
		}

		/// <summary>
		/// The value must be a boxed float; a boxed double or int makes the unboxing cast throw
		/// InvalidCastException.
		/// </summary>
		protected override void SetValueImpl(object target, object value)
		{
			((RatingBar)target).Rating = (float)value;
		}

		public override Type TargetType => typeof(float);

		public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

		protected override void Dispose(bool isDisposing)
		{
			// The handler is detached only on an explicit dispose, not during finalization. The
			// base dispose runs in both cases.
			var ratingBar = isDisposing ? Target as RatingBar : null;
			if (ratingBar != null)
			{
				ratingBar.RatingBarChange -= RatingBar_RatingBarChange;
			}
			base.Dispose(isDisposing);
		}
	}
}
