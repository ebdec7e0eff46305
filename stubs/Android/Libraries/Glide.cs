// Stand-in for Glide 3.7 (plain host stand-in): the fluent load chain loads nothing; Into shows the placeholder, if any.
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Widget;
using Com.Bumptech.Glide.Load.Engine;
using Com.Bumptech.Glide.Load.Resource.Drawable;
using Com.Bumptech.Glide.Request.Animation;
using Com.Bumptech.Glide.Request.Target;

namespace Com.Bumptech.Glide
{
    public class Glide : Java.Lang.Object
    {
        static readonly Glide instance = new Glide();

        public static RequestManager With(Context context)
        {
            return new RequestManager();
        }

        public static RequestManager With(Android.Support.V4.App.Fragment fragment)
        {
            return new RequestManager();
        }

        public static Glide Get(Context context)
        {
            return instance;
        }

        public void ClearMemory()
        {
        }

        public static void Clear(Android.Views.View view)
        {
        }
    }

    public class RequestManager : Java.Lang.Object
    {
        public DrawableTypeRequest Load(string model)
        {
            return new DrawableTypeRequest(model);
        }

        public DrawableTypeRequest Load(Android.Net.Uri model)
        {
            return new DrawableTypeRequest(model);
        }

        public DrawableTypeRequest Load(byte[] model)
        {
            return new DrawableTypeRequest(model);
        }

        public DrawableTypeRequest Load(int resourceId)
        {
            return new DrawableTypeRequest(resourceId);
        }
    }

    public class GenericRequestBuilder : Java.Lang.Object
    {
        int placeholderId;
        Drawable placeholder;

        public GenericRequestBuilder(object model)
        {
            Model = model;
        }

        public object Model { get; }

        public GenericRequestBuilder Placeholder(int resourceId)
        {
            placeholderId = resourceId;
            placeholder = null;
            return this;
        }

        public GenericRequestBuilder Placeholder(Drawable drawable)
        {
            placeholder = drawable;
            placeholderId = 0;
            return this;
        }

        public GenericRequestBuilder DontAnimate()
        {
            return this;
        }

        public GenericRequestBuilder FitCenter()
        {
            return this;
        }

        public GenericRequestBuilder DiskCacheStrategy(DiskCacheStrategy strategy)
        {
            return this;
        }

        public GenericRequestBuilder Signature(Signature.StringSignature signature)
        {
            return this;
        }

        public ITarget Into(ImageView view)
        {
            var target = new GlideDrawableImageViewTarget(view);
            Into(target);
            return target;
        }

        public ITarget Into(ITarget target)
        {
            var view = (target as ImageViewTarget)?.View;
            if (view != null && placeholderId != 0)
            {
                view.SetImageResource(placeholderId);
            }
            else if (view != null && placeholder != null)
            {
                view.SetImageDrawable(placeholder);
            }
            return target;
        }

        public ITarget Preload(int width, int height)
        {
            return null;
        }
    }

    public class DrawableTypeRequest : GenericRequestBuilder
    {
        public DrawableTypeRequest(object model) : base(model)
        {
        }
    }
}

namespace Com.Bumptech.Glide.Load.Engine
{
    public class DiskCacheStrategy : Java.Lang.Object
    {
        public static readonly DiskCacheStrategy All = new DiskCacheStrategy();
        public static readonly DiskCacheStrategy None = new DiskCacheStrategy();
        public static readonly DiskCacheStrategy Source = new DiskCacheStrategy();
        public static readonly DiskCacheStrategy Result = new DiskCacheStrategy();
    }
}

namespace Com.Bumptech.Glide.Load.Resource.Drawable
{
    public class GlideDrawable : Android.Graphics.Drawables.Drawable
    {
    }
}

namespace Com.Bumptech.Glide.Load.Resource.Bitmap
{
    internal class BitmapNamespace
    {
    }
}

namespace Com.Bumptech.Glide.Request
{
    internal class RequestNamespace
    {
    }
}

namespace Com.Bumptech.Glide.Request.Animation
{
    public interface IGlideAnimation
    {
    }
}

namespace Com.Bumptech.Glide.Request.Target
{
    public interface ITarget
    {
    }

    public class ImageViewTarget : Java.Lang.Object, ITarget
    {
        public ImageViewTarget(ImageView view)
        {
            View = view;
        }

        public ImageView View { get; }
    }

    public class GlideDrawableImageViewTarget : ImageViewTarget
    {
        public GlideDrawableImageViewTarget(ImageView view) : base(view)
        {
        }

        public virtual void OnResourceReady(GlideDrawable resource, IGlideAnimation animation)
        {
            View?.SetImageDrawable(resource);
        }
    }
}

namespace Com.Bumptech.Glide.Signature
{
    public class StringSignature : Java.Lang.Object
    {
        public StringSignature(string signature)
        {
            Value = signature;
        }

        public string Value { get; }
    }
}
