/*
 * Bridge object that the web page's JavaScript calls to report its HTML; when the markup looks
 * like rendered content and not a noscript fallback, it tells listeners the loading indicator may
 * be hidden.
 */
using Java.Interop;
using System;
using System.Linq;

namespace SolnoLor.Business.Droid.Views
{
    public class TrickJSInterface : Java.Lang.Object
    {
        public event EventHandler<bool> MayHideIndicator;

        /// <summary>
        /// Exported to JavaScript under the name processHTML.
        /// </summary>
        [Export("processHTML")]
        [Android.Webkit.JavascriptInterface]
        public void processHTML(Java.Lang.String value)
        {
            if (value != null)
            {
                string convertedValue = value.ToString();
                // These are plain substring checks, so "<a" also matches tags such as "<abbr" and
                // "<p" matches "<pre".
                bool hasVisibleItems = convertedValue.Contains("<div") ||
                    convertedValue.Contains("<p") ||
                    convertedValue.Contains("<h1") ||
                    convertedValue.Contains("<h2") ||
                    convertedValue.Contains("<h3") ||
                    convertedValue.Contains("<h4") ||
                    convertedValue.Contains("<a") ||
                    convertedValue.Contains("<li");
                bool hasNotScriptBloced = convertedValue.Contains("<noscript");

                if (hasVisibleItems && !hasNotScriptBloced)
                {
                    if (this.MayHideIndicator != null)
                    {
                        this.MayHideIndicator(this, true);
                    }
                }
            }
        }
    }
}
