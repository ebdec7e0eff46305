// Stand-in for MvvmCross (working replacement): Android target bindings (visibility, click commands, text, checked, rating, images) and the default registrations.
using System;
using System.Windows.Input;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Binding.ExtensionMethods;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;

namespace MvvmCross.Binding.Droid.Target
{
    public abstract class MvxAndroidTargetBinding : MvxConvertingTargetBinding
    {
        protected MvxAndroidTargetBinding(object target)
            : base(target)
        {
        }

        protected IMvxAndroidGlobals AndroidGlobals
        {
            get { return Mvx.Resolve<IMvxAndroidGlobals>(); }
        }
    }

    /// <summary>
    /// Visibility from ViewStates, a bool (false is Gone), an int, or null (Gone).
    /// </summary>
    public class MvxViewVisibilityBinding : MvxAndroidTargetBinding
    {
        public MvxViewVisibilityBinding(View target)
            : base(target)
        {
        }

        public override Type TargetType
        {
            get { return typeof(object); }
        }

        protected override void SetValueImpl(object target, object value)
        {
            ViewStates state;
            if (value is ViewStates)
                state = (ViewStates)value;
            else if (value is int)
                state = (ViewStates)(int)value;
            else
                state = value.ConvertToBoolean() ? ViewStates.Visible : ViewStates.Gone;
            ((View)target).Visibility = state;
        }
    }

    /// <summary>
    /// "Visible" (true shows) and "Hidden" (true hides, as Gone).
    /// </summary>
    public class MvxViewVisibleBinding : MvxAndroidTargetBinding
    {
        private readonly bool _inverted;

        public MvxViewVisibleBinding(View target, bool inverted)
            : base(target)
        {
            _inverted = inverted;
        }

        public override Type TargetType
        {
            get { return typeof(bool); }
        }

        protected override void SetValueImpl(object target, object value)
        {
            ((View)target).Visibility = (bool)value != _inverted ? ViewStates.Visible : ViewStates.Gone;
        }
    }

    /// <summary>
    /// A command run by the view's Click (or LongClick); the view is enabled while the command can execute.
    /// </summary>
    public class MvxViewClickBinding : MvxAndroidTargetBinding
    {
        private readonly bool _longClick;
        private ICommand _command;

        public MvxViewClickBinding(View target, bool longClick = false)
            : base(target)
        {
            _longClick = longClick;
            if (longClick)
                target.LongClick += OnLongClick;
            else
                target.Click += OnClick;
        }

        public override Type TargetType
        {
            get { return typeof(ICommand); }
        }

        private void OnClick(object sender, EventArgs args)
        {
            if (_command != null && _command.CanExecute(null))
                _command.Execute(null);
        }

        private void OnLongClick(object sender, View.LongClickEventArgs args)
        {
            OnClick(sender, args);
        }

        protected override void SetValueImpl(object target, object value)
        {
            if (_command != null)
                _command.CanExecuteChanged -= OnCanExecuteChanged;
            _command = value as ICommand;
            if (_command != null)
                _command.CanExecuteChanged += OnCanExecuteChanged;
            OnCanExecuteChanged(null, EventArgs.Empty);
        }

        private void OnCanExecuteChanged(object sender, EventArgs args)
        {
            var view = Target as View;
            if (view != null && !_longClick)
                view.Enabled = _command == null || _command.CanExecute(null);
        }

        protected override void Dispose(bool isDisposing)
        {
            var view = Target as View;
            if (isDisposing && view != null)
            {
                view.Click -= OnClick;
                view.LongClick -= OnLongClick;
            }
            if (_command != null)
                _command.CanExecuteChanged -= OnCanExecuteChanged;
        }
    }

    /// <summary>
    /// TextView.Text; two-way on an EditText (its typed text goes back to the source).
    /// </summary>
    public class MvxTextViewTextTargetBinding : MvxAndroidTargetBinding
    {
        private bool _subscribed;

        public MvxTextViewTextTargetBinding(TextView target)
            : base(target)
        {
        }

        public override Type TargetType
        {
            get { return typeof(string); }
        }

        public override MvxBindingMode DefaultMode
        {
            get { return Target is EditText ? MvxBindingMode.TwoWay : MvxBindingMode.OneWay; }
        }

        protected override void SetValueImpl(object target, object value)
        {
            var textView = (TextView)target;
            var text = (string)value ?? string.Empty;
            if (textView.Text != text)
                textView.Text = text;
        }

        public override void SubscribeToEvents()
        {
            var textView = Target as TextView;
            if (textView == null || _subscribed)
                return;
            _subscribed = true;
            textView.AfterTextChanged += OnAfterTextChanged;
        }

        private void OnAfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs args)
        {
            FireValueChanged(((TextView)Target).Text);
        }

        protected override void Dispose(bool isDisposing)
        {
            var textView = Target as TextView;
            if (isDisposing && textView != null && _subscribed)
                textView.AfterTextChanged -= OnAfterTextChanged;
        }
    }

    /// <summary>
    /// CompoundButton.Checked, two-way.
    /// </summary>
    public class MvxCompoundButtonCheckedTargetBinding : MvxAndroidTargetBinding
    {
        private bool _subscribed;

        public MvxCompoundButtonCheckedTargetBinding(CompoundButton target)
            : base(target)
        {
        }

        public override Type TargetType
        {
            get { return typeof(bool); }
        }

        public override MvxBindingMode DefaultMode
        {
            get { return MvxBindingMode.TwoWay; }
        }

        protected override void SetValueImpl(object target, object value)
        {
            ((CompoundButton)target).Checked = (bool)value;
        }

        public override void SubscribeToEvents()
        {
            var button = Target as CompoundButton;
            if (button == null || _subscribed)
                return;
            _subscribed = true;
            button.CheckedChange += OnCheckedChange;
        }

        private void OnCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs args)
        {
            FireValueChanged(args.IsChecked);
        }

        protected override void Dispose(bool isDisposing)
        {
            var button = Target as CompoundButton;
            if (isDisposing && button != null && _subscribed)
                button.CheckedChange -= OnCheckedChange;
        }
    }

    /// <summary>
    /// RatingBar.Rating, two-way.
    /// </summary>
    public class MvxRatingBarRatingTargetBinding : MvxAndroidTargetBinding
    {
        private bool _subscribed;

        public MvxRatingBarRatingTargetBinding(RatingBar target)
            : base(target)
        {
        }

        public override Type TargetType
        {
            get { return typeof(float); }
        }

        public override MvxBindingMode DefaultMode
        {
            get { return MvxBindingMode.TwoWay; }
        }

        protected override void SetValueImpl(object target, object value)
        {
            ((RatingBar)target).Rating = (float)value;
        }

        public override void SubscribeToEvents()
        {
            var ratingBar = Target as RatingBar;
            if (ratingBar == null || _subscribed)
                return;
            _subscribed = true;
            ratingBar.RatingBarChange += OnRatingBarChange;
        }

        private void OnRatingBarChange(object sender, RatingBar.RatingBarChangeEventArgs args)
        {
            FireValueChanged(args.Rating);
        }

        protected override void Dispose(bool isDisposing)
        {
            var ratingBar = Target as RatingBar;
            if (isDisposing && ratingBar != null && _subscribed)
                ratingBar.RatingBarChange -= OnRatingBarChange;
        }
    }

    /// <summary>
    /// BackgroundColor from an Android Color (or an int ARGB).
    /// </summary>
    public class MvxViewBackgroundColorBinding : MvxAndroidTargetBinding
    {
        public MvxViewBackgroundColorBinding(View target)
            : base(target)
        {
        }

        public override Type TargetType
        {
            get { return typeof(object); }
        }

        protected override void SetValueImpl(object target, object value)
        {
            if (value is Android.Graphics.Color)
                ((View)target).SetBackgroundColor((Android.Graphics.Color)value);
            else if (value is int)
                ((View)target).SetBackgroundColor(new Android.Graphics.Color((int)value));
        }
    }

    /// <summary>
    /// An image resource id (0 clears).
    /// </summary>
    public class MvxImageViewDrawableTargetBinding : MvxAndroidTargetBinding
    {
        public MvxImageViewDrawableTargetBinding(ImageView imageView)
            : base(imageView)
        {
        }

        public override Type TargetType
        {
            get { return typeof(int); }
        }

        protected override void SetValueImpl(object target, object value)
        {
            ((ImageView)target).SetImageResource((int)value);
        }
    }

    /// <summary>
    /// A drawable resource name, looked up in the app's Resource.Drawable.
    /// </summary>
    public class MvxImageViewDrawableNameTargetBinding : MvxAndroidTargetBinding
    {
        public MvxImageViewDrawableNameTargetBinding(ImageView imageView)
            : base(imageView)
        {
        }

        public override Type TargetType
        {
            get { return typeof(string); }
        }

        protected override void SetValueImpl(object target, object value)
        {
            var imageView = (ImageView)target;
            var name = value as string;
            imageView.SetImageResource(string.IsNullOrEmpty(name) ? 0 : imageView.Resources.GetIdentifier(name, "drawable", imageView.Context?.PackageName));
        }
    }

    /// <summary>
    /// An asset image path; the stand-in image view records it as its URI.
    /// </summary>
    public class MvxImageViewImageTargetBinding : MvxAndroidTargetBinding
    {
        public MvxImageViewImageTargetBinding(ImageView imageView)
            : base(imageView)
        {
        }

        public override Type TargetType
        {
            get { return typeof(string); }
        }

        protected override void SetValueImpl(object target, object value)
        {
            var path = value as string;
            if (string.IsNullOrEmpty(path))
                ((ImageView)target).SetImageDrawable(null);
            else
                ((ImageView)target).SetImageURI(Android.Net.Uri.Parse("file:///android_asset/" + path));
        }
    }

    public static class MvxAndroidBindingBuilder
    {
        /// <summary>
        /// The view properties every layout binds; registered before the app's own, which win over them.
        /// </summary>
        public static void FillDefaultBindings(IMvxTargetBindingFactoryRegistry registry)
        {
            // Only these twelve properties are registered in this stub; MvvmCross's own Android
            // binding builder registers more, such as SeekBar Progress.
            registry.RegisterCustomBindingFactory<View>("Visibility", view => new MvxViewVisibilityBinding(view));
            registry.RegisterCustomBindingFactory<View>("Visible", view => new MvxViewVisibleBinding(view, false));
            registry.RegisterCustomBindingFactory<View>("Hidden", view => new MvxViewVisibleBinding(view, true));
            registry.RegisterCustomBindingFactory<View>("Click", view => new MvxViewClickBinding(view));
            registry.RegisterCustomBindingFactory<View>("LongClick", view => new MvxViewClickBinding(view, true));
            registry.RegisterCustomBindingFactory<View>("BackgroundColor", view => new MvxViewBackgroundColorBinding(view));
            registry.RegisterCustomBindingFactory<TextView>("Text", view => new MvxTextViewTextTargetBinding(view));
            registry.RegisterCustomBindingFactory<CompoundButton>("Checked", view => new MvxCompoundButtonCheckedTargetBinding(view));
            registry.RegisterCustomBindingFactory<RatingBar>("Rating", view => new MvxRatingBarRatingTargetBinding(view));
            registry.RegisterCustomBindingFactory<ImageView>("DrawableId", view => new MvxImageViewDrawableTargetBinding(view));
            registry.RegisterCustomBindingFactory<ImageView>("DrawableName", view => new MvxImageViewDrawableNameTargetBinding(view));
            registry.RegisterCustomBindingFactory<ImageView>("AssetImagePath", view => new MvxImageViewImageTargetBinding(view));
        }
    }
}
