// Stand-in for Mono.Android (plain host stand-in): Android.Animation (animators jump to their end values on the UI queue and report start and end).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Runtime;

namespace Android.Animation
{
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

        readonly List<IAnimatorListener> listeners = new List<IAnimatorListener>();
        bool cancelled;

        protected Animator()
        {
        }

        protected Animator(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler AnimationStart;
        public event EventHandler AnimationEnd;
        public event EventHandler AnimationCancel;
        public event EventHandler AnimationRepeat;

        public virtual long Duration { get; set; } = 300;
        public virtual long StartDelay { get; set; }
        public virtual bool IsRunning { get; private set; }
        public virtual bool IsStarted { get { return IsRunning; } }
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

        public void AddListener(IAnimatorListener listener) { listeners.Add(listener); }
        public void RemoveListener(IAnimatorListener listener) { listeners.Remove(listener); }
        public void RemoveAllListeners() { listeners.Clear(); }

        /// <summary>
        /// Reports the start now and posts the jump to the end values to the UI queue.
        /// </summary>
        public virtual void Start()
        {
            cancelled = false;
            IsRunning = true;
            AnimationStart?.Invoke(this, EventArgs.Empty);
            foreach (var l in listeners.ToList()) l.OnAnimationStart(this);
            new Handler(Looper.MainLooper).Post(() =>
            {
                if (!cancelled && IsRunning)
                {
                    End();
                }
            });
        }

        public virtual void Cancel()
        {
            if (!IsRunning) return;
            cancelled = true;
            AnimationCancel?.Invoke(this, EventArgs.Empty);
            foreach (var l in listeners.ToList()) l.OnAnimationCancel(this);
            Finish();
        }

        public virtual void End()
        {
            if (!IsRunning) Start();
            ApplyEnd();
            Finish();
        }

        void Finish()
        {
            IsRunning = false;
            AnimationEnd?.Invoke(this, EventArgs.Empty);
            foreach (var l in listeners.ToList()) l.OnAnimationEnd(this);
        }

        internal virtual void ApplyEnd()
        {
        }
    }

    public abstract class AnimatorListenerAdapter : Java.Lang.Object, Animator.IAnimatorListener
    {
        public virtual void OnAnimationCancel(Animator animation) { }
        public virtual void OnAnimationEnd(Animator animation) { }
        public virtual void OnAnimationRepeat(Animator animation) { }
        public virtual void OnAnimationStart(Animator animation) { }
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

        readonly List<IAnimatorUpdateListener> updateListeners = new List<IAnimatorUpdateListener>();
        int[] intValues;
        float[] floatValues;

        public ValueAnimator()
        {
        }

        public event EventHandler<AnimatorUpdateEventArgs> Update;

        public Java.Lang.Object AnimatedValue { get; private set; }
        public float AnimatedFraction { get; private set; }

        public static ValueAnimator OfInt(params int[] values)
        {
            var animator = new ValueAnimator();
            animator.SetIntValues(values);
            return animator;
        }

        public static ValueAnimator OfFloat(params float[] values)
        {
            var animator = new ValueAnimator();
            animator.SetFloatValues(values);
            return animator;
        }

        public virtual void SetIntValues(params int[] values)
        {
            intValues = values;
            floatValues = null;
            AnimatedValue = values.Length > 0 ? values[0] : 0;
        }

        public virtual void SetFloatValues(params float[] values)
        {
            floatValues = values;
            intValues = null;
            AnimatedValue = values.Length > 0 ? values[0] : 0f;
        }

        public override Animator SetDuration(long duration)
        {
            Duration = duration;
            return this;
        }

        public void AddUpdateListener(IAnimatorUpdateListener listener) { updateListeners.Add(listener); }
        public void RemoveAllUpdateListeners() { updateListeners.Clear(); }

        internal override void ApplyEnd()
        {
            AnimatedFraction = 1f;
            if (intValues != null && intValues.Length > 0) AnimatedValue = intValues[intValues.Length - 1];
            if (floatValues != null && floatValues.Length > 0) AnimatedValue = floatValues[floatValues.Length - 1];
            ApplyValue();
            Update?.Invoke(this, new AnimatorUpdateEventArgs(this));
            foreach (var l in updateListeners.ToList()) l.OnAnimationUpdate(this);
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

        public static ObjectAnimator OfInt(Java.Lang.Object target, string propertyName, params int[] values)
        {
            var animator = new ObjectAnimator { Target = target, PropertyName = propertyName };
            animator.SetIntValues(values);
            return animator;
        }

        public override Animator SetDuration(long duration)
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
            var property = Target.GetType().GetProperty(name);
            if (property != null && property.CanWrite && property.PropertyType == value.GetType())
            {
                property.SetValue(Target, value);
            }
        }
    }

    public sealed class AnimatorSet : Animator
    {
        readonly List<Animator> children = new List<Animator>();

        public void PlayTogether(params Animator[] items) { children.AddRange(items); }
        public void PlaySequentially(params Animator[] items) { children.AddRange(items); }

        public override Animator SetDuration(long duration)
        {
            Duration = duration;
            foreach (var c in children) c.SetDuration(duration);
            return this;
        }

        internal override void ApplyEnd()
        {
            foreach (var c in children) c.End();
        }
    }
}
