using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Platform.UI;
using SolnoLor.Common.Business.ViewModels.Kno.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Validation;

namespace SolnoLor.Business.Droid
{
    /// <summary>
    /// Small view, text and file helpers shared by the app's views and adapters.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Visible when true, Gone (takes no space) when false.
        /// </summary>
        public static void SetBooleanVisibility(this View view, bool visible)
        {
            view.Visibility = visible ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Adds or removes the underline flag, keeping the other paint flags.
        /// </summary>
        public static void SetBooleanUnderline(TextView textView, bool underline)
        {
            textView.PaintFlags = underline ? textView.PaintFlags | PaintFlags.UnderlineText : textView.PaintFlags & ~PaintFlags.UnderlineText;
        }

        public static void SetMvxTextColor(TextView textView, MvxColor color)
        {
            textView.SetTextColor(new Color(color.R, color.G, color.B, color.A));
        }

        /// <summary>
        /// Density-independent pixels to screen pixels, rounded: 10 at density 1.5 gives 15.
        /// </summary>
        public static int GetPixels(int dp)
        {
            return (int)(dp * Application.Context.Resources.DisplayMetrics.Density + 0.5f);
        }

        /// <summary>
        /// A named row margin in screen pixels: Small 4, Short 8, Regular 16, Big 24 dp.
        /// </summary>
        public static int GetPixels(MarginValue margin)
        {
            switch (margin)
            {
                case MarginValue.Small:
                    return GetPixels(4);
                case MarginValue.Short:
                    return GetPixels(8);
                case MarginValue.Big:
                    return GetPixels(24);
                default:
                    return GetPixels(16);
            }
        }

        public static void Vibrate(int milliseconds)
        {
            var vibrator = Application.Context.GetSystemService(Context.VibratorService) as Vibrator;
            vibrator?.Vibrate(milliseconds);
        }

        /// <summary>
        /// A plain text view with the tab's title, used as a TabHost tab indicator.
        /// </summary>
        public static View GetTabIndicator(this TabWidget tabWidget, string title)
        {
            return new TextView(tabWidget.Context) { Text = title, Gravity = GravityFlags.Center };
        }

        /// <summary>
        /// The html in the given colour, e.g. ("a &lt;u&gt;b&lt;/u&gt;", "#333840") gives
        /// "&lt;font color="#333840"&gt;a &lt;u&gt;b&lt;/u&gt;&lt;/font&gt;".
        /// </summary>
        public static string GetHtmlWebLinkStyleString(string html, string color)
        {
            return $"<font color=\"{color}\">{html}</font>";
        }

        public static IEnumerable<int> AllIndexesOf(this string text, string value)
        {
            return StringExtensions.AllIndexesOf(text, value);
        }

        /// <summary>
        /// Runs the Regex attributes of the property on the value; the first error, or null when
        /// the value passes (or the property has none).
        /// </summary>
        public static IErrorInfo CheckRegexAttr(Type type, string propertyName, string value)
        {
            var property = type.GetProperty(propertyName);
            if (property == null)
            {
                return null;
            }
            return property.GetCustomAttributes<RegexAttribute>(true)
                .Select(attr => attr.Validate(propertyName, value))
                .FirstOrDefault(error => error != null);
        }

        /// <summary>
        /// "850 м" under a kilometre, else kilometres with one decimal, e.g. 2500 gives "2,5 км".
        /// </summary>
        public static string MeterDistanceToText(int meters)
        {
            return meters < 1000 ? $"{meters} м" : $"{Math.Round(meters / 1000.0, 1)} км";
        }

        /// <summary>
        /// Whole minutes, with hours above an hour, e.g. 600 gives "10 мин", 4500 "1 ч 15 мин".
        /// </summary>
        public static string SecondsDurationToText(int seconds)
        {
            var minutes = seconds / 60;
            return minutes < 60 ? $"{minutes} мин" : $"{minutes / 60} ч {minutes % 60} мин";
        }

        /// <summary>
        /// Decodes a Google encoded polyline into its points.
        /// </summary>
        public static List<LatLng> decodePoly(string encoded)
        {
            var poly = new List<LatLng>();
            int index = 0, lat = 0, lng = 0;
            while (index < encoded.Length)
            {
                lat += DecodeNext(encoded, ref index);
                lng += DecodeNext(encoded, ref index);
                poly.Add(new LatLng(lat / 1E5, lng / 1E5));
            }
            return poly;
        }

        private static int DecodeNext(string encoded, ref int index)
        {
            int b, shift = 0, result = 0;
            do
            {
                b = encoded[index++] - 63;
                result |= (b & 0x1f) << shift;
                shift += 5;
            }
            while (b >= 0x20);
            return (result & 1) != 0 ? ~(result >> 1) : result >> 1;
        }

        public static byte[] ReadToEnd(Stream stream)
        {
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }

        /// <summary>
        /// Deletes a file, or a folder with everything in it.
        /// </summary>
        public static void DeleteRecursive(Java.IO.File fileOrDirectory)
        {
            if (fileOrDirectory.IsDirectory)
            {
                foreach (var child in fileOrDirectory.ListFiles() ?? new Java.IO.File[0])
                {
                    DeleteRecursive(child);
                }
            }
            fileOrDirectory.Delete();
        }

        /// <summary>
        /// Total size in bytes of the files in a folder and all its subfolders.
        /// </summary>
        public static long FolderWeightRecursive(Java.IO.File folder)
        {
            long size = 0;
            foreach (var file in folder.ListFiles() ?? new Java.IO.File[0])
            {
                size += file.IsDirectory ? FolderWeightRecursive(file) : file.Length();
            }
            return size;
        }

        /// <summary>
        /// The largest power of two that keeps both sides of the decoded bitmap at least the
        /// requested size.
        /// </summary>
        public static int CalculateInSampleSize(BitmapFactory.Options options, int reqWidth, int reqHeight)
        {
            var inSampleSize = 1;
            if (options.OutHeight > reqHeight || options.OutWidth > reqWidth)
            {
                var halfHeight = options.OutHeight / 2;
                var halfWidth = options.OutWidth / 2;
                while (halfHeight / inSampleSize >= reqHeight && halfWidth / inSampleSize >= reqWidth)
                {
                    inSampleSize *= 2;
                }
            }
            return inSampleSize;
        }
    }
}
