/*
 * Glide target that shows the loaded drawable as the base target does, then passes that same
 * drawable to a caller-supplied callback.
 */
using System;
using Android.Graphics;
using Android.Widget;
using Com.Bumptech.Glide.Load.Resource.Drawable;
using Com.Bumptech.Glide.Request.Animation;
using Com.Bumptech.Glide.Request.Target;
using Java.Lang;

namespace SolnoLor.Client.Droid.Extensions
{
	public class GlideSavingPlaceholderTarget : GlideDrawableImageViewTarget
	{
		public Action<GlideDrawable> OnComplete { get; set; }

		public GlideSavingPlaceholderTarget(ImageView img, Action<GlideDrawable> onComplete) : base(img)
		{
			OnComplete = onComplete;
		}

		/// <summary>
		/// OnComplete runs only after the drawable is set, and must be non-null.
		/// </summary>
		public override void OnResourceReady(GlideDrawable p0, IGlideAnimation p1)
		{
			base.OnResourceReady(p0, p1);
			OnComplete(p0);
		}
	}
}
