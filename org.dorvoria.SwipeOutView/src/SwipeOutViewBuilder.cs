/*
 * Collects settings for a SwipeOutView and creates it in Build. Build passes the colors, callback,
 * params and touch-intercepting group to the constructor, then fills each side with buttons or a
 * single view. Each side accepts only one of the two, and setting one after the other throws.
 * Unset values keep their defaults: background animation on, an OrangeRed indicator and a
 * LightBlue background.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace org.dorvoria.SwipeOutView
{
	public class SwipeOutViewBuilder
	{
		private readonly View _baseView;

		private SwipeToDismissCallback _callback;

		private ViewGroup _interceptableViewGroup;
		
		private View _positiveView;
		private ButtonFactory _positiveButtons;
		private View _negativeView;
		private ButtonFactory _negativeButtons;
		private SwipeToDismissParams _params;

		public bool AnimateBackground
		{
			get { return _animateBackground; }
			set { _animateBackground = value; }
		}

		public Color IndicateColor
		{
			get { return _indicateColor; }
			set { _indicateColor = value; }
		}

		public Color BackgroundColor
		{
			get { return _backgroundColor; }
			set { _backgroundColor = value; }
		}


		public SwipeToDismissCallback Callback
		{
			get { return _callback; }
			set { _callback = value; }
		}

		/// <summary>
		/// Falls back to the base view's parent when no group was set and that parent is a
		/// ViewGroup. The fallback is cached on first read, and Build reads it, so the parent at
		/// that moment is used.
		/// </summary>
		public ViewGroup InterceptableViewGroup
		{
			get 
			{
				if (_interceptableViewGroup == null && ( _baseView.Parent is ViewGroup)) 
				{
					_interceptableViewGroup = (ViewGroup) _baseView.Parent;
				}
				return _interceptableViewGroup; 
			}
			set { _interceptableViewGroup = value; }
		}

		public Context Context { get; set; }



		public View PositiveView
		{
			get { return _positiveView; }
			set { 
				// The check runs even when the new value is null, so a side cannot be switched
				// once the other kind is set.
				if (PositiveButtons != null)
				{
					throw new Exception("Conflict! SOV can not contains buttons and simple view in one side at the same time.");
				}
				_positiveView = value; 
			}
		}
		public ButtonFactory PositiveButtons
		{
			get { return _positiveButtons; }
			set {
				if (PositiveView != null)
				{
					throw new Exception("Conflict! SOV can not contains buttons and simple view in one side at the same time.");
				} 
				_positiveButtons = value; 
			}
		}
		public View NegativeView
		{
			get { return _negativeView; }
			set { 
				if (NegativeButtons != null)
				{
					throw new Exception("Conflict! SOV can not contains buttons and simple view in one side at the same time.");
				}
				_negativeView = value; 
			}
		}
		public ButtonFactory NegativeButtons
		{
			get { return _negativeButtons; }
			set { 
				if (NegativeView != null)
				{
					throw new Exception("Conflict! SOV can not contains buttons and simple view in one side at the same time.");
				}
				_negativeButtons = value; 
			}
		}

		public SwipeToDismissParams Params
		{
			get { return _params; }
			set { _params = value; }
		}

		private bool _animateBackground = true;
		private Color _indicateColor = Color.OrangeRed;
		private Color _backgroundColor = Color.LightBlue;


		/// <summary>
		/// Instances come from SwipeOutView.Builder; the context defaults to the base view's.
		/// </summary>
		internal SwipeOutViewBuilder(View baseView)
		{
			_baseView = baseView;
			Context = baseView.Context;
		}

		public SwipeOutView Build()
		{
			var result = new SwipeOutView(Context, _baseView, InterceptableViewGroup, _callback, IndicateColor, BackgroundColor, AnimateBackground, _params);
			// Sides left unset keep empty frames and count as button-less.
			if (_positiveButtons != null)
			{
				result.SetPositiveButtons(_positiveButtons);
			} 
			else if (_positiveView != null)
			{
				result.SetPositiveView(_positiveView);
			}
			if (_negativeButtons != null)
			{
				result.SetNegativeButtons(_negativeButtons);
			} 
			else if (_negativeView != null)
			{
				result.SetNegativeView(_negativeView);
			}

			return result;
		}


	}
}
