/*
 * Two-way MvvmCross binding for a SwitchCompat's checked state: SetValueImpl pushes bool values
 * from the view model, and SubscribeToEvents reports user toggles back.
 */
using MvvmCross.Binding.Droid.Target;
using Android.Support.V7.Widget;
using System;

namespace SolnoLor.Client.Droid.CustomBindings
{
    public class SwitchCompatBinding : MvxAndroidTargetBinding
    {
        public SwitchCompatBinding(object target) : base(target)
        {
        }

        public override Type TargetType
        {
            get { return typeof(bool); }
        }

        protected override void SetValueImpl(object target, object value)
        {
            if (value is bool)
            {
                SwitchCompat sw = target as SwitchCompat;
                if (sw != null)
                    sw.Checked = (bool)value;
            }
        }

        public override void SubscribeToEvents()
        {
            base.SubscribeToEvents();

            SwitchCompat sw = Target as SwitchCompat;
            // This also fires when SetValueImpl changes Checked, so a value set from the source is
            // reported back as a change.
            if (sw != null)
                sw.CheckedChange += (sender, e) => this.FireValueChanged(sw.Checked);
        }
    }
}
