/*
 * A TextInputLayout that clears the color filter on its edit text's background after every
 * drawable-state change and every error change. This keeps the field background in its own colors
 * rather than the layout's state or error tint.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Util;
using Java.Lang;

namespace SolnoLor.Business.Droid.Extensions
{
    public class NotTintInputLayout : TextInputLayout
    {
        protected NotTintInputLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public NotTintInputLayout(Context context) : base(context)
        {
        }

        public NotTintInputLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public NotTintInputLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
        }

        protected override void DrawableStateChanged()
        {
            base.DrawableStateChanged();

            ClearEditTextBackground();
        }

        public override ICharSequence ErrorFormatted
        {
            get
            {
                return base.ErrorFormatted;
            }
            set
            {
                base.ErrorFormatted = value;

                ClearEditTextBackground();
            }
        }

        private void ClearEditTextBackground()
        {
            // Does nothing when the layout has no edit text or the edit text has no background.
            EditText?.Background?.ClearColorFilter();
        }
    }
}
