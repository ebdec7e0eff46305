namespace SolnoLor.Client.Droid.Helpers
{
    using Android.OS;
    using Android.Text;
    #pragma warning disable CS0618

    public static class HtmlHelper
    {
        /// <summary>
        /// Below API 24 (N) flags is ignored, because the older overload takes none; CS0618 is
        /// suppressed for that obsolete call.
        /// </summary>
        public static ISpanned FromHtml (string source, FromHtmlOptions flags = FromHtmlOptions.ModeCompact, Html.IImageGetter imageGetter = null, Html.ITagHandler tagHandler = null)
        {
            if (Build.VERSION.SdkInt < BuildVersionCodes.N) return Html.FromHtml (source, imageGetter, tagHandler);

            return Html.FromHtml (source, flags, imageGetter, tagHandler);
        }
    }
}
