/*
 * Binds a bool source value two ways to an Android Switch: values from the source set Checked, and
 * the switch's CheckedChange event pushes Checked back to the source through FireValueChanged.
 */
using Android.Widget;
using MvvmCross.Binding.Droid.Target;
using System;

namespace SolnoLor.Client.Droid.CustomBindings
{
    public class SwitchBinding : MvxAndroidTargetBinding
    {
        public SwitchBinding(object target) : base(target)
        {
            _switchCompat = target as Android.Widget.Switch;
        }

        public override Type TargetType
        {
            get { return typeof(bool); }
        }

        private Android.Widget.Switch _switchCompat { get; set; }

        /// <summary>
        /// Refreshes the field from the target passed in on each set.
        /// </summary>
        protected override void SetValueImpl(object target, object value)
        {
            // SubscribeToEvents also uses this field.
            _switchCompat = target as Android.Widget.Switch;

            // Values that are not bool, including null, are ignored and leave the switch's state
            // unchanged.
            if (target is Android.Widget.Switch && value is bool)
            {
                _switchCompat.Checked = (bool)value;
            }
        }

        public override void SubscribeToEvents()
        {
            base.SubscribeToEvents();

            // Setting Checked from the source also raises CheckedChange, which sends the value
            // back to the source.
            _switchCompat.CheckedChange += (sender, e) => this.FireValueChanged(_switchCompat.Checked);
        }
    }
}
