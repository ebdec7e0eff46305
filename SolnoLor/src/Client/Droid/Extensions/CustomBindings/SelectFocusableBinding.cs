/*
 * Binding that makes an EditText focusable when the bound value is true. A false or non-bool
 * value, or a target that is not an EditText, changes nothing.
 */
using System;
using MvvmCross.Binding.Droid.Target;
using Android.Widget;

namespace SolnoLor.Client.Droid.Extensions.CustomBindings
{
	public class SelectFocusableBinding : MvxAndroidTargetBinding
	{
		public SelectFocusableBinding(EditText editText) : base(editText)
		{
		}

		public override Type TargetType => typeof(bool);

		protected override void SetValueImpl(object target, object value)
		{
			if (target is EditText && value is bool && (bool)value)
			{
				(target as EditText).Focusable = (bool)value;
			}
		}
	}
}
