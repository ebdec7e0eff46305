/*
 * Binds an ImageView to an image address from the view model and loads it with Glide, optionally
 * with a placeholder drawable named in the same string. SetValue does the work after the base
 * call, while SetValueImpl is empty.
 */
using System;
using Android.Net;
using Android.Widget;
using Com.Bumptech.Glide;
using MvvmCross.Binding;
using MvvmCross.Binding.Droid.Target;
using Uri = Android.Net.Uri;

namespace SolnoLor.Business.Droid.Extensions.CustomBindings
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
            // ignore
        }

        public override void SetValue(object value)
        {
            base.SetValue(value);

            if (value is string && _imageView != null)
            {
                var url = value.ToString();

                // A value of the form A|B loads URI A with the drawable named B, looked up in the
                // app package, as placeholder; parts after the second are ignored. Empty parts are
                // dropped, so A| or |B leaves one part and nothing is loaded.
                if (url.Contains("|"))
                {
                    var urlGroup = url.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

                    if (urlGroup.Length >= 2)
                    {
                        Glide.With(_imageView.Context)
                            .Load(Uri.Parse(urlGroup[0]))
                            .Placeholder(_imageView.Context.Resources.GetIdentifier(urlGroup[1], "drawable", AndroidGlobals.ApplicationContext.PackageName))
                            .Into(_imageView);
                    }
                }
                else
                {
                    // Without a separator the whole string is parsed as the URI; non-string values
                    // load nothing.
                    Glide.With(_imageView.Context)
                        .Load(Uri.Parse(url))
                        .Into(_imageView);
                }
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
