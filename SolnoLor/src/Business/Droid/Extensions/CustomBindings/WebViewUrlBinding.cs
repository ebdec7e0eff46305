using System;
using Android.Webkit;
using MvvmCross.Binding.Droid.Target;

namespace SolnoLor.Business.Droid.Extensions.CustomBindings
{
    /// <summary>
    /// Copy of the Client app's binding: a string bound to a WebView's "Url" is loaded into it.
    /// This also loads the URL after the base call, which may call SetValueImpl and load the same
    /// URL a second time.
    /// </summary>
    public class WebViewUrlBinding : MvxAndroidTargetBinding
    {
        public WebViewUrlBinding(object target)
            : base(target)
        {
        }

        public override void SetValue(object value)
        {
            base.SetValue(value);

            if (((Object)Target) is WebView && value is string)
            {
                ((WebView)Target).LoadUrl(value.ToString());
            }
        }

        public override Type TargetType { get { return typeof(string); } }

        protected override void SetValueImpl(object target, object value)
        {
            if (((Object)Target) is WebView && value is string)
            {
                ((WebView)Target).LoadUrl(value.ToString());
            }
        }
    }
}
