/*
 * One-way MvvmCross target binding that loads an image into an ImageView with Glide. The bound
 * value can be a Base64 string, which is decoded to bytes first, or a raw byte array. All work
 * happens in SetValue after the base call, and SetValueImpl is left empty.
 */
using Android.Widget;
using MvvmCross.Binding.Droid.Target;
using MvvmCross.Binding;
using System;
using Com.Bumptech.Glide;
using SolnoLor.Common;

namespace SolnoLor.Client.Droid.Extensions.CustomBindings
{
	public class ImageVIewGlideByteArrayBinding : MvxAndroidTargetBinding
	{
		private readonly ImageView _imageView;

		public ImageVIewGlideByteArrayBinding(ImageView imageView) : base(imageView)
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

			// A string that is not valid Base64 makes Convert.FromBase64String throw a
			// FormatException before Glide is reached.
			if (value is string && _imageView != null)
			{
				var valueStr = value.ToString();

				Glide.With(_imageView.Context)
				     .Load(Convert.FromBase64String(valueStr))
				     .Into(_imageView);
			}

			// This branch loads the array as is, and any value that is neither a string nor a byte
			// array is ignored.
			if (value is byte[])
			{
				var valueStr = value as byte[];

				Glide.With(_imageView.Context)
				     .Load(valueStr)
				     .Into(_imageView);
			}
		}

		public override Type TargetType => typeof(bool);

		public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

	}
}
