using Android.Views;
using Android.Views.Animations;
using System;

namespace SolnoLor.Business.Droid.Helpers.AnimatorHelpers
{
    /// <summary>
    /// Animates a size property chosen by name, using reflection on the layout params.
    /// </summary>
    public class SizeAnimation : Animation
    {
        private int _newValue;
        private int _initialValue;
        private string _property;
        private object _target;
        private View _view;

        public SizeAnimation(View view, string property, int newValue)
        {
            _view = view;
            _property = property;
            _newValue = newValue;
            _target = view.LayoutParameters;
            if (property == "Width" || property == "Height")
            {
                // For Width or Height, a value below 1 (such as MATCH_PARENT at -1 or WRAP_CONTENT
                // at -2) is replaced by the measured size, so there is a real pixel start. For
                // example, -2 becomes a measured 120.
                view.Measure(0, 0);
                var propVal = (int)view.GetType().GetProperty(property).GetValue(view);
                _initialValue = propVal < 1
                    ? (int)view.GetType().GetProperty("Measured" + _property).GetValue(view)
                    : propVal;

                view.LayoutParameters.GetType().GetProperty(property).SetValue(view.LayoutParameters, _initialValue);
            }
            else
                _initialValue = (int)_target.GetType().GetProperty(property).GetValue(_target);
        }

        protected override void ApplyTransformation(float interpolatedTime, Transformation t)
        {
            // Linear blend between start and end values: starting at 100 and ending at 300, an
            // interpolated time of 0.5 sets 200.
            _target.GetType().GetProperty(_property).SetValue(_target,
                (int)(_initialValue + (_newValue - _initialValue) * interpolatedTime));

            _view.RequestLayout();
        }

        public override Boolean WillChangeBounds()
        {
            return true;
        }
    }
}
