// Stand-in for Mono.Android (plain host stand-in): Android.Animation (animators jump to their end values on the UI queue and report start and end).
using System;
using System.Linq;
using Android.OS;
using Android.Runtime;

namespace Android.Animation
{
    /// <summary>
    /// Duration and Interpolator are only stored: where Android steps an animator through its
    /// values frame by frame, here the one posted end step sets the last value, calls ApplyValue
    /// and raises Update just once before AnimationEnd.
    /// </summary>
    public interface ITimeInterpolator : IJavaObject
    {
        float GetInterpolation(float input);
    }

    public abstract class Animator : Java.Lang.Object
    {
        public interface IAnimatorListener : IJavaObject
        {
            void OnAnimationCancel(Animator animation);
            void OnAnimationEnd(Animator animation);
            void OnAnimationRepeat(Animator animation);
            void OnAnimationStart(Animator animation);
        }

        protected Animator()
        {
        }

        protected Animator(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler AnimationStart;
        public event EventHandler AnimationEnd;

        public virtual long Duration { get; set; } = 300;
        public bool IsRunning { get; private set; }
        public ITimeInterpolator Interpolator { get; private set; }

        public virtual Animator SetDuration(long duration)
        {
            Duration = duration;
            return this;
        }

        public virtual void SetInterpolator(ITimeInterpolator value)
        {
            Interpolator = value;
        }

        /// <summary>
        /// Reports the start now and posts the jump to the end values to the UI queue.
        /// </summary>
        public virtual void Start()
        {
            IsRunning = true;
            AnimationStart?.Invoke(this, EventArgs.Empty);
            new Handler(Looper.MainLooper).Post(() =>
            {
                if (IsRunning)
                {
                    ApplyEnd();
                    IsRunning = false;
                    AnimationEnd?.Invoke(this, EventArgs.Empty);
                }
            });
        }

        internal virtual void ApplyEnd()
        {
        }
    }

    public class ValueAnimator : Animator
    {
        public interface IAnimatorUpdateListener : IJavaObject
        {
            void OnAnimationUpdate(ValueAnimator animation);
        }

        public class AnimatorUpdateEventArgs : EventArgs
        {
            public AnimatorUpdateEventArgs(ValueAnimator animation)
            {
                Animation = animation;
            }

            public ValueAnimator Animation { get; private set; }
        }

        int[] intValues;
        float[] floatValues;

        public ValueAnimator()
        {
        }

        public event EventHandler<AnimatorUpdateEventArgs> Update;

        public Java.Lang.Object AnimatedValue { get; private set; }

        public static ValueAnimator OfInt(params int[] values)
        {
            var animator = new ValueAnimator();
            animator.SetIntValues(values);
            return animator;
        }

        internal void SetIntValues(params int[] values)
        {
            intValues = values;
            floatValues = null;
            AnimatedValue = values.Length > 0 ? values[0] : 0;
        }

        internal void SetFloatValues(params float[] values)
        {
            floatValues = values;
            intValues = null;
            AnimatedValue = values.Length > 0 ? values[0] : 0f;
        }

        public override ValueAnimator SetDuration(long duration)
        {
            Duration = duration;
            return this;
        }

        internal override void ApplyEnd()
        {
            if (intValues != null && intValues.Length > 0) AnimatedValue = intValues[intValues.Length - 1];
            if (floatValues != null && floatValues.Length > 0) AnimatedValue = floatValues[floatValues.Length - 1];
            ApplyValue();
            Update?.Invoke(this, new AnimatorUpdateEventArgs(this));
        }

        internal virtual void ApplyValue()
        {
        }
    }

    public sealed class ObjectAnimator : ValueAnimator
    {
        public Java.Lang.Object Target { get; set; }
        public string PropertyName { get; set; }

        public static ObjectAnimator OfFloat(Java.Lang.Object target, string propertyName, params float[] values)
        {
            var animator = new ObjectAnimator { Target = target, PropertyName = propertyName };
            animator.SetFloatValues(values);
            return animator;
        }

        public override ObjectAnimator SetDuration(long duration)
        {
            Duration = duration;
            return this;
        }

        /// <summary>
        /// Sets the end value on the target through its setter (SetX for "x") or property, if it has one.
        /// </summary>
        internal override void ApplyValue()
        {
            if (Target == null || string.IsNullOrEmpty(PropertyName)) return;
            var name = char.ToUpperInvariant(PropertyName[0]) + PropertyName.Substring(1);
            object value = AnimatedValue is Java.Lang.Float f ? (object)f.FloatValue() : AnimatedValue is Java.Lang.Integer i ? i.IntValue() : null;
            if (value == null) return;
            var setter = Target.GetType().GetMethods().FirstOrDefault(m => m.Name == "Set" + name && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == value.GetType());
            if (setter != null)
            {
                setter.Invoke(Target, new[] { value });
                return;
            }
            // Falling back to a writable property of the same name is this stub's own step;
            // Android looks only for the setter and logs a warning when none is found.
            var property = Target.GetType().GetProperties().FirstOrDefault(p => p.Name == name && p.CanWrite && p.PropertyType == value.GetType());
            if (property != null)
            {
                property.SetValue(Target, value);
            }
        }
    }
}
