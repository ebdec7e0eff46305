// Stand-in for Mono.Android (plain host stand-in): Android.Views.Animations (view animations jump to their end on the UI queue and report start and end; interpolators).
using System;
using Android.Animation;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Views.Animations
{
    public enum Dimension
    {
        Absolute = 0,
        RelativeToSelf = 1,
        RelativeToParent = 2,
    }

    public interface IInterpolator : ITimeInterpolator
    {
    }

    public class Transformation : Java.Lang.Object
    {
        public float Alpha { get; set; } = 1f;
    }

    public abstract class Animation : Java.Lang.Object
    {
        public interface IAnimationListener : IJavaObject
        {
            void OnAnimationEnd(Animation animation);
            void OnAnimationRepeat(Animation animation);
            void OnAnimationStart(Animation animation);
        }

        public class AnimationStartEventArgs : EventArgs
        {
            public AnimationStartEventArgs(Animation animation) { Animation = animation; }
            public Animation Animation { get; private set; }
        }

        public class AnimationEndEventArgs : EventArgs
        {
            public AnimationEndEventArgs(Animation animation) { Animation = animation; }
            public Animation Animation { get; private set; }
        }

        IAnimationListener listener;

        protected Animation()
        {
        }

        protected Animation(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler<AnimationStartEventArgs> AnimationStart;
        public event EventHandler<AnimationEndEventArgs> AnimationEnd;

        public virtual long Duration { get; set; }
        public virtual bool FillAfter { get; set; }
        public IInterpolator Interpolator { get; set; }
        public bool HasStarted { get; private set; }
        public bool HasEnded { get; private set; }

        public virtual bool WillChangeBounds() { return true; }

        public void SetAnimationListener(IAnimationListener listener) { this.listener = listener; }

        protected virtual void ApplyTransformation(float interpolatedTime, Transformation t)
        {
        }

        /// <summary>
        /// Reports the start now, and on the UI queue applies the end state and reports the end.
        /// </summary>
        public virtual void Start()
        {
            HasStarted = true;
            HasEnded = false;
            AnimationStart?.Invoke(this, new AnimationStartEventArgs(this));
            listener?.OnAnimationStart(this);
            // Start ends the animation by itself on the main looper, with no frames in between. On
            // Android, an animation advances only while the view it belongs to is drawn.
            new Handler(Looper.MainLooper).Post(() =>
            {
                if (HasEnded) return;
                HasEnded = true;
                ApplyTransformation(Interpolator?.GetInterpolation(1f) ?? 1f, new Transformation());
                AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this));
                listener?.OnAnimationEnd(this);
            });
        }

        public virtual void Cancel()
        {
            if (!HasStarted || HasEnded) return;
            HasEnded = true;
            AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this));
            listener?.OnAnimationEnd(this);
        }
    }

    public class TranslateAnimation : Animation
    {
        public TranslateAnimation(float fromXDelta, float toXDelta, float fromYDelta, float toYDelta)
            : this(Dimension.Absolute, fromXDelta, Dimension.Absolute, toXDelta, Dimension.Absolute, fromYDelta, Dimension.Absolute, toYDelta)
        {
        }

        public TranslateAnimation(Dimension fromXType, float fromXValue, Dimension toXType, float toXValue, Dimension fromYType, float fromYValue, Dimension toYType, float toYValue)
        {
            // Only the end values are kept. The from values and the dimension types are dropped
            // here, while Android uses them for the start position and for sizes relative to the
            // view or its parent.
            ToXValue = toXValue;
            ToYValue = toYValue;
        }

        public float ToXValue { get; private set; }
        public float ToYValue { get; private set; }
    }

    public class ScaleAnimation : Animation
    {
        public ScaleAnimation(float fromX, float toX, float fromY, float toY)
        {
            ToX = toX;
            ToY = toY;
        }

        public ScaleAnimation(float fromX, float toX, float fromY, float toY, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue)
        {
            ToX = toX;
            ToY = toY;
        }

        public float ToX { get; private set; }
        public float ToY { get; private set; }
    }

    public class AlphaAnimation : Animation
    {
        public AlphaAnimation(float fromAlpha, float toAlpha)
        {
            ToAlpha = toAlpha;
        }

        public float ToAlpha { get; private set; }

        protected override void ApplyTransformation(float interpolatedTime, Transformation t)
        {
            // This sets the end alpha whatever the time. Android blends from the start alpha to
            // the end alpha by the interpolated time.
            t.Alpha = ToAlpha;
        }
    }

    public static class AnimationUtils
    {
        /// <summary>
        /// There are no animation resources here: every id gives an animation that keeps the view as it is.
        /// </summary>
        public static Animation LoadAnimation(Context context, int id)
        {
            return new AlphaAnimation(1f, 1f);
        }

        public static LayoutAnimationController LoadLayoutAnimation(Context context, int id)
        {
            return new LayoutAnimationController(LoadAnimation(context, id));
        }
    }

    public class LayoutAnimationController : Java.Lang.Object
    {
        public LayoutAnimationController(Animation animation)
        {
            Animation = animation;
        }

        public Animation Animation { get; set; }
    }

    /// <summary>
    /// Interpolators keep only their settings: animations here jump to their end, where every curve gives 1.
    /// </summary>
    public class BaseInterpolator : Java.Lang.Object, IInterpolator
    {
        /// <summary>
        /// All subclasses here return the input unchanged. Android's decelerate, overshoot and
        /// bounce curves differ from the input between the ends.
        /// </summary>
        public virtual float GetInterpolation(float input) { return input; }
    }

    public class DecelerateInterpolator : BaseInterpolator
    {
        public DecelerateInterpolator()
        {
        }

        public DecelerateInterpolator(float factor)
        {
        }
    }

    public class AccelerateDecelerateInterpolator : BaseInterpolator
    {
    }

    public class OvershootInterpolator : BaseInterpolator
    {
        public OvershootInterpolator()
        {
        }

        public OvershootInterpolator(float tension)
        {
        }
    }

    public class BounceInterpolator : BaseInterpolator
    {
    }
}
