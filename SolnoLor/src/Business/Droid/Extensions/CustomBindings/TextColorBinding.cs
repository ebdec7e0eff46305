/*
 * Sets a TextView's text colour from the name of a colour resource, looked up by name in the
 * application package and resolved through ContextCompat.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Widget;
using MvvmCross.Binding.Droid.Target;

namespace SolnoLor.Business.Droid.Extensions.CustomBindings
{
    public class TextColorBinding : MvxAndroidTargetBinding
    {
        public override Type TargetType
        {
            get { return typeof(string); }
        }

        public TextColorBinding(object target) : base(target)
        {
        }

        protected override void SetValueImpl(object target, object value)
        {
            // A non-string value, or a target that is not a TextView, is ignored and leaves the
            // colour unchanged.
            var color = value as string;
            if (target is TextView && color != null)
            {
                (target as TextView).SetTextColor(new Color(ContextCompat.GetColor(Application.Context, Application.Context.Resources.GetIdentifier(color, "color", Application.Context.PackageName))));

            }
        }
    }
}
