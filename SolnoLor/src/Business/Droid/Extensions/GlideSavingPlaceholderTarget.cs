/*
 * A Glide image target that shows the loaded drawable as its base class does and then hands that
 * same drawable to the OnComplete callback, so the caller receives each drawable after it is
 * displayed.
 */
using System;
using Android.Graphics;
using Android.Widget;
using Com.Bumptech.Glide.Load.Resource.Drawable;
using Com.Bumptech.Glide.Request.Animation;
using Com.Bumptech.Glide.Request.Target;
using Java.Lang;
using Exception = System.Exception;

namespace SolnoLor.Business.Droid.Extensions {
	
	public class GlideSavingPlaceholderTarget : GlideDrawableImageViewTarget {
		public Action<GlideDrawable> OnComplete { get; set; }

		public GlideSavingPlaceholderTarget(ImageView img, Action<GlideDrawable> onComplete)
			: base(img) {
			OnComplete = onComplete;
		}

		public override void OnResourceReady(GlideDrawable p0, IGlideAnimation p1) {
			base.OnResourceReady(p0, p1);
			OnComplete(p0);
		}
	}
}
