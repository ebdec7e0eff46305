/*
 * Binds an ImageView to image data from the view model and loads either a base64 string or a raw
 * byte array through Glide. The work happens in SetValue after the base call, while SetValueImpl
 * is left empty.
 */
using System;
using Android.Widget;
using Com.Bumptech.Glide;
using MvvmCross.Binding;
using MvvmCross.Binding.Droid.Target;

namespace SolnoLor.Business.Droid.Extensions.CustomBindings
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
            //do nothing
        }

        public override void SetValue(object value)
        {
            base.SetValue(value);
            // A string is decoded as base64 before loading; text that is not valid base64 makes
            // Convert.FromBase64String throw.
            if (value is string && _imageView != null)
            {

                var imgBase64 = value.ToString();

                Glide.With(_imageView.Context)
                     .Load(Convert.FromBase64String(imgBase64))
                     .Into(_imageView);

            }

            // Values of other types, null included, load nothing and leave the current image in
            // place.
            if (value is byte[])
            {
                var bytes = value as byte[];
                Glide.With(_imageView.Context)
                     .Load(bytes)
                     .Into(_imageView);

            }
        }

        public override Type TargetType
        {
            get { return typeof(bool); }
        }

        public override MvxBindingMode DefaultMode
        {
            get { return MvxBindingMode.OneWay; }
        }
    }
}
