/*
 * Tracks one form field for validation. Utils.CheckRegexAttr checks the field's text against the
 * stored type and property name, and the field's background is set to the valid or invalid color.
 * An EditText validates itself when it loses focus. DoValidate can also be called directly, and it
 * can move focus and scroll to a failing field.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using SolnoLor.Client.Droid.Extensions.CustomBindings;
using System;

namespace SolnoLor.Client.Droid.Extensions.ValidateHelper
{
	public class ValidateEntity
	{
		private Context _context;

		private ScrollView _scrollView;

		private readonly View _control;

		private readonly Type _type;

		private readonly string _propertyName;

		private object _value;

		public ValidateEntity(View control, Type type, string propertyName, object value, ScrollView scrollView, Context context)
		{
			_control = control;
			_type = type;
			_propertyName = propertyName;
			_value = value;

			_scrollView = scrollView;
			_context = context;
			if (_control is EditText)
			{
				var editText = _control as EditText;
				// On blur, validation passes false so the field is recolored without moving focus
				// or scrolling.
				editText.FocusChange += (object o, View.FocusChangeEventArgs e) =>
				{
					if (!e.HasFocus)
					{
						DoValidate(false);
					}
				};
			}
		}

		public bool DoValidate(bool setFocus)
		{
			// A non-null result from CheckRegexAttr means the text failed, and null means it
			// passed. The control must be an EditText here, because .Text is read through the
			// cast.
			if (Utils.CheckRegexAttr(Type, _propertyName, (_control as EditText).Text) != null)
			{
				_control.SetBackgroundColor(_unValidColor);
				if (setFocus && _control is EditText)
				{
					(_control as EditText).RequestFocus();
					(_control as EditText).Selected = true;

					// Scrolls to 30 pixels above the control's Top; for example, Top 400 scrolls
					// to y 370. Top is measured from the control's parent.
					_scrollView.SmoothScrollTo(0, _control.Top - 30);

					// After focus is requested, the soft keyboard for the control's window is
					// hidden.
					InputMethodManager imm = (InputMethodManager)_context.GetSystemService(Context.InputMethodService);
					imm.HideSoftInputFromWindow(_control.WindowToken, 0);
				}

				return false;
			}

			_control.SetBackgroundColor(_validColor);

			return true;
		}

		public string PropertyName
		{
			get { return _propertyName; }
		}

		public Type Type
		{
			get
			{
				return _type;
			}
		}

		public Color ValidColor {
			get { return _validColor; }
			set { _validColor = value; }
		}

		public Color UnValidColor {
			get { return _unValidColor; }
			set { _unValidColor = value; }
		}

		/// <summary>
		/// The defaults are white for valid and red for invalid. The setters affect only later
		/// DoValidate calls.
		/// </summary>
		private Color _validColor = Color.White;

		private Color _unValidColor = Color.Red;
	}
}
