/*
 * Plain settable description of one button, read by ButtonFactory. TextSize pairs a unit with a
 * value. Label, Background and the two callbacks are the properties GetButtons applies.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Java.Interop;
using Java.Lang;

namespace org.dorvoria.SwipeOutView
{
    public class ButtonTemplate
    {
        public string Label { get; set; }
        public int DrawableResource { get; set; }
        public Drawable Background { get; set; }
        public Color TextColor { get; set; }
        public Tuple<ComplexUnitType, float> TextSize { get; set; }
        public Gravity Gravity { get; set; }
        public Java.Lang.Object Tag { get; set; }
        /// <summary>
        /// Attached to the built button's Click event.
        /// </summary>
        public EventHandler OnClickCallback { get; set; }
        public EventHandler<View.LongClickEventArgs> OnLongClickCallback { get; set; }
    }
}
