/*
 * One-way binding that loads an image into an ImageView with Glide from a URI string. A value of
 * the form "uri|name" also uses the drawable resource with that name as the placeholder while
 * loading.
 */
using Android.Widget;
using System;
using MvvmCross.Binding;
using MvvmCross.Binding.Droid.Target;
using Android.Net;
using Com.Bumptech.Glide;

namespace SolnoLor.Client.Droid.Extensions.CustomBindings
{
	public class ImageViewGlideUrlBinding : MvxAndroidTargetBinding
	{
		private readonly ImageView _imageView;

		public ImageViewGlideUrlBinding(ImageView imageView) : base(imageView)
		{
			_imageView = imageView;
		}

		protected override void SetValueImpl(object target, object value)
		{
			//DO NOTHING
		}

		public override void SetValue(object value)
		{
			base.SetValue(value);

			if (value is string && _imageView != null)
			{
				var valueStr = value.ToString();

				// For example, "a|stub" splits into "a", which is parsed as the URI, and "stub",
				// which is looked up as a drawable in the application's package.
				if (valueStr.Contains("|"))
				{
					var values = valueStr.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

					// RemoveEmptyEntries drops empty pieces, so "|stub" or "a|" leaves fewer than
					// two parts and nothing is loaded. Extra parts after the second are ignored.
					if (values.Length >= 2)
					{
						Glide.With(_imageView.Context)
						     .Load(Android.Net.Uri.Parse(values[0]))
								.Placeholder(_imageView.Context.Resources.GetIdentifier(values[1], "drawable", AndroidGlobals.ApplicationContext.PackageName))
								.Into(_imageView);
					}
				}
				else
				{
					Glide.With(_imageView.Context)
					     .Load(Android.Net.Uri.Parse(valueStr))
					     .Into(_imageView);
				}
			}
		}

		public override Type TargetType
		{
			get
			{
				return typeof(bool);
			}
		}

		public override MvxBindingMode DefaultMode
		{
			get
			{
				return MvxBindingMode.OneWay;
			}
		}
	}
}
