using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Validation;
using SolnoLor.Utilities.Helpers;

namespace SolnoLor.Client.Droid.Extensions
{
    /// <summary>
    /// View, file and text helpers the views call as Utils.X(...) or as extensions.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Visible when true, Gone when false.
        /// </summary>
        public static void SetBooleanVisibility(this View view, bool visible = true)
        {
            view.Visibility = visible ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Density-independent pixels to screen pixels, rounded half up.
        /// </summary>
        public static int GetPixels(int dp)
        {
            return (int)(dp * Application.Context.Resources.DisplayMetrics.Density + 0.5f);
        }

        public static IEnumerable<int> AllIndexesOf(string str, string value)
        {
            return StringExtensions.AllIndexesOf(str, value);
        }

        public static string CapitalizeFirst(string s)
        {
            return TextHelper.CapitalizeFirst(s);
        }

        /// <summary>
        /// The html in a font tag of the given colour, so its text and links show in that colour.
        /// </summary>
        public static string GetHtmlWebLinkStyleString(this string html, string color)
        {
            return string.Format("<font color=\"{0}\">{1}</font>", color, html);
        }

        /// <summary>
        /// The tab's indicator: the simple indicator layout with the title as its text.
        /// </summary>
        public static View GetTabIndicator(TabWidget tabWidget, string title)
        {
            var view = LayoutInflater.From(tabWidget.Context).Inflate(Resource.Layout.view_tab_indicator_simple, tabWidget, false);
            var text = view as TextView;
            if (text != null)
            {
                text.Text = title;
            }
            return view;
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
        /// Total size in bytes of the files in the folder and its subfolders.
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
        /// The largest power of two that keeps both decoded sides at least the requested size.
        /// </summary>
        public static int CalculateInSampleSize(BitmapFactory.Options options, int reqWidth, int reqHeight)
        {
            var height = options.OutHeight;
            var width = options.OutWidth;
            var inSampleSize = 1;
            if (height > reqHeight || width > reqWidth)
            {
                var halfHeight = height / 2;
                var halfWidth = width / 2;
                while ((halfHeight / inSampleSize) >= reqHeight && (halfWidth / inSampleSize) >= reqWidth)
                {
                    inSampleSize *= 2;
                }
            }
            return inSampleSize;
        }

        public static void Vibrate(long milliseconds)
        {
            var vibrator = Application.Context.GetSystemService(Context.VibratorService) as Vibrator;
            vibrator?.Vibrate(milliseconds);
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
        /// The first error of the property's regex attributes for the text, or null when it passes.
        /// </summary>
        public static IErrorInfo CheckRegexAttr(Type type, string propertyName, string text)
        {
            var property = type.GetProperty(propertyName);
            if (property == null)
            {
                return null;
            }
            return property.GetCustomAttributes<RegexAttribute>(true)
                .Select(a => a.Validate(propertyName, text))
                .FirstOrDefault(e => e != null);
        }
    }
}
