/*
 * Binding that sets a TextView's text color from a string that names a color resource. The name is
 * resolved with GetIdentifier in the application package and then read with
 * ContextCompat.GetColor. Non-string values and non-TextView targets are ignored.
 */
using System;
using Android.Widget;
using MvvmCross.Binding.Droid.Target;
using Android.Graphics;
using Android.App;
using Android.Support.V4.Content;

namespace SolnoLor.Client.Droid.Extensions.CustomBindings
{
	public class TextColorBinding : MvxAndroidTargetBinding
	{
		public override Type TargetType
		{
			get
			{
				return typeof(string);
			}
		}

		public TextColorBinding(object target) : base(target)
		{
		}

		protected override void SetValueImpl(object target, object value)
		{
			string stringValue = value as string;

			// An unknown name yields identifier 0, for which GetColor throws
			// Resources.NotFoundException.
			if (target is TextView && stringValue != null)
			{
				(target as TextView).SetTextColor(new Color(ContextCompat.GetColor(Application.Context, Application.Context.Resources.GetIdentifier(stringValue, "color", Application.Context.PackageName))));
			}
		}
	}
}
