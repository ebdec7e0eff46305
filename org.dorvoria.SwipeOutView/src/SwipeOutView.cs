/*
 * Builds a swipeable row: a background strip split into a left (positive) half and a right
 * (negative) half, each holding buttons or one plain view, with the front view stacked on top. A
 * SwipeToDismissTouchListener on the front view raises status changes, moves and clicks.
 * OnStatusChangeHandler turns those into animations that snap the front view back, open it halfway
 * to reveal buttons, or slide it out and collapse the row. Each move and animation frame
 * repositions the revealed buttons. While WaitResult is true, the final step is held and its event
 * stored until SetResult decides it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Animation;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using org.dorvoria.core;

namespace org.dorvoria.SwipeOutView
{
	public class SwipeOutView : FrameLayout
	{
		private const string TAG = "SwipeOutView";

		private readonly Context _context;
		private readonly LinearLayout _backgroundView;
		private readonly ViewGroup _interceptableGroup;
		private readonly View _frontView;
		
		private List<Button> _positiveButtons;
		private List<Button> _negativeButtons;

		private bool _waitResult;
		private bool _fromDummy;
		private bool _buttonsChanged;
		
		/// <summary>
		/// Event kept from the last dismiss, open or held snap-back; SetResult later replays it
		/// into GetOut or StayTune.
		/// </summary>
		private SwipeToDismissEventArgs _resultArgs;

		private SwipeToDismissCallback _callback;

		private FrameLayout _positiveFrame;
		private FrameLayout _negativeFrame;
	

		private Color _indicateColor;
		private Color _backgroundColor;
		private SwipeToDismissTouchListener _listener;

		/// <summary>
		/// When false, GetOut slides the front view out but leaves the row visible instead of
		/// collapsing it.
		/// </summary>
		private bool _animateBackground;

		private SwipeToDismissParams _params;
		
		public Context Context
		{
			get { return _context; }
		}

		/// <summary>
		/// The first two constructors don't run Init, so the button lists, frames and listener stay
		/// unset.
		/// </summary>
		internal SwipeOutView(Context context) : base(context)
		{
			_context = context;
		}

		internal SwipeOutView(Context context, View convertView) : base(context)
		{
			_context = context;
			_frontView = convertView;
		}

		internal SwipeOutView (Context context, View convertView, ViewGroup interceptableGroup, SwipeToDismissCallback callback, Color indicateColor, Color bgColor, bool animateBackground = true, SwipeToDismissParams @params = null)
				: base(context)
		{
			_context = context;
			_backgroundView = new LinearLayout(context);
			_callback = callback;
			// Missing params get defaults. Params that are passed in are forced to horizontal,
			// which changes the caller's object because it is stored, not copied.
			if (@params == null)
			{
				_params = new SwipeToDismissParams
			    {
			        ClickThreshold = 0.95f,
			        DismissThreshold = 0.80f,
			        NegativeDirection = true,
			        PositiveDirection = true,
			        Orientation = SwipeToDismissDirection.Horizontal,
			        Resistance = 1.0f
			    };
			}
			else
			{
				_params = @params;
				_params.Orientation = SwipeToDismissDirection.Horizontal;
			}
			_indicateColor = indicateColor;
			_animateBackground = animateBackground;

			_backgroundView.Orientation = Orientation.Horizontal;

			_interceptableGroup = interceptableGroup;
            
			var measuredWidth = _interceptableGroup.Width;
			var measuredwidth = _interceptableGroup.MeasuredWidth;
			
			_backgroundColor = bgColor;
			_frontView = convertView;


			Init ();
		}

		/// <summary>
		/// Adds the background before the front view so the front view draws over it. Both frames
		/// get width 1 and weight 0.5, so the row is split roughly in half between them. The
		/// listener is attached to the front view, and its events drive the rest of the class.
		/// </summary>
		private void Init() {
			RemoveAllViews();
			
			var bgLayoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			_backgroundView.LayoutParameters = bgLayoutParams;
			_backgroundView.SetBackgroundColor(_backgroundColor);

			_listener = new SwipeToDismissTouchListener(this, _callback, _interceptableGroup, _params);
			
			_listener.StatusChange += OnStatusChangeHandler;
		    _listener.PerformClick += ThisPerformClick;
            _listener.Move += ListenerMove;
			_frontView.SetOnTouchListener(_listener);

			var positiveLayoutParam = new LinearLayout.LayoutParams (1, ViewGroup.LayoutParams.MatchParent, 0.5f);
			positiveLayoutParam.Gravity = GravityFlags.CenterVertical | GravityFlags.Left;
            
            var negativeLayoutParam = new LinearLayout.LayoutParams (1, ViewGroup.LayoutParams.MatchParent, 0.5f);
			negativeLayoutParam.Gravity = GravityFlags.CenterVertical | GravityFlags.Right;


            _positiveFrame = new FrameLayout(_context);
            _negativeFrame = new FrameLayout(_context);
			_positiveFrame.LayoutParameters = positiveLayoutParam;
		    _negativeFrame.LayoutParameters = negativeLayoutParam;
            
			AddView (_backgroundView);
			_backgroundView.AddView(_positiveFrame);
			_backgroundView.AddView(_negativeFrame);
            AddView (_frontView);
			if (_positiveButtons == null)
			{
				_positiveButtons = new List<Button> ();
			}

			if (_negativeButtons == null)
			{
				_negativeButtons = new List<Button> ();
			}
		}

		public static SwipeOutViewBuilder Builder(View v)
		{
			return new SwipeOutViewBuilder(v);
		}

		protected override void OnLayout (bool changed, int left, int top, int right, int bottom)
		{
			base.OnLayout (changed, left, top, right, bottom);
			// Buttons are added only on a layout change or after they were replaced, because their size comes from the
			// measured frame. Example: a 300px frame with 3 buttons gives each button 100px.
			// AddView throws if a button already has a parent, and that is swallowed so a repeated
			// layout does not add it twice.
			if (changed || _buttonsChanged)
			{
				_buttonsChanged = false;
				int measuredWidth = _positiveFrame.MeasuredWidth;
				int measuredHeight = _positiveFrame.MeasuredHeight;
				if (_positiveButtons.Count > 0)
				{
					// Integer division drops the remainder: 100px over 3 buttons gives 33px each,
					// leaving 1px unused.
					int w = measuredWidth / _positiveButtons.Count;
					// Buttons are added last to first, and later FrameLayout children draw on top,
					// so button 0 ends up above the others where they overlap.
					for (int i = _positiveButtons.Count - 1; i >= 0; i--)
					{
						_positiveButtons[i].LayoutParameters = new FrameLayout.LayoutParams (w, measuredHeight);
						try
						{
							_positiveFrame.AddView(_positiveButtons[i]);
			
						}
						catch (Exception)
						{
							//ignore
						}
					}
				}

				int negativeMeasuredWidth = _negativeFrame.MeasuredWidth;
				int negativeMeasuredHeight = _negativeFrame.MeasuredHeight;

				if (_negativeButtons.Count > 0)
				{

					int w = negativeMeasuredWidth / _negativeButtons.Count;

					for (int i = _negativeButtons.Count - 1; i >= 0; i--)
					{

						_negativeButtons[i].LayoutParameters = new FrameLayout.LayoutParams (w, negativeMeasuredHeight);


						_negativeButtons[i].Left = 0;
						_negativeButtons[i].Top = 0;

						try
						{
							_negativeFrame.AddView (_negativeButtons [i]);
						}
						catch (Exception)
						{
							//ignore
						}
					}
				}
			}
		}


		/// <summary>
		/// Makes the views visible again after GetOut hid them and resets their positions. Null
		/// event args make StayTune's animation zero-length, so the snap back is immediate unless
		/// WaitResult holds it.
		/// </summary>
		public void GoBackDummy ()
		{
			_frontView.Visibility = ViewStates.Visible;
			_backgroundView.Visibility = ViewStates.Visible;

			Visibility = ViewStates.Visible;

			_backgroundView.SetX (0);
			_backgroundView.SetY (0);
			_frontView.SetX (0.0f);
			_frontView.SetY (0.0f);
			_fromDummy = true;
			StayTune (this, null);
		}


	    /// <summary>
	    /// The front view's x decides the side: above zero, the positive buttons on the left follow
	    /// it; otherwise the negative ones do.
	    /// </summary>
	    private void ListenerMove(object sender, MotionVector e)
	    {
	        var swipedRight = (_frontView.GetX() > 0);
	        if (swipedRight)
	        {
	            UpdateButtonsPosition(_positiveButtons, _frontView.GetX());
	        }
	        else
	        {
                UpdateButtonsPosition(_negativeButtons, _frontView.GetX());
	        }
	    }

	    private void UpdateButtonsPosition(IList<Button> buttons, float targetPosition)
	    {
	        var swipedRight = (_frontView.GetX() > 0);

	        // Only the frame on the swiped side is shown; the other frame is made fully
	        // transparent.
	        if (swipedRight)
	        {
                _negativeFrame.Alpha = 0;
                _positiveFrame.Alpha = 1;
	        }
	        else
	        {
                _negativeFrame.Alpha = 1;
                _positiveFrame.Alpha = 0;
	        }

            // Ratio of the swipe to half this view's width; at 1 or more the buttons keep their
            // last positions. Example: 600px wide with x = -200 gives 0.67, so the buttons still
            // move.
            var convertValue = Math.Abs(targetPosition) / (MeasuredWidth / 2.0f);
			if (convertValue < 1.0)
			{
				var count = buttons.Count;
				for (var i = 0; i < count; i++)
				{
					var width = buttons[i].MeasuredWidth;
					float position = 0;
					float scale = 1.0f;

					if (swipedRight)
					{
						// convert left
						position = _frontView.GetX() - (width*(i + 1));
						// Button i sits i+1 widths left of the front view's left edge. A button
						// that would pass 0 is pinned there and shrunk by its overshoot over six
						// widths. Example: x = 150 and width 100 put button 0 at 50 and button 1
						// at -50, which is pinned to 0 with scale 1 - 50/600 ≈ 0.92.
						if (position < 0)
						{
							scale = (1.0f - (-position / (buttons[i].MeasuredWidth * 6)));
							position = 0;
						}
					}
					else
					{
						// convert right
						position = _frontView.GetX() + _negativeFrame.MeasuredWidth;
						position += width*(i);

						// A button that would end past the frame's right side is pinned in its
						// last slot and shrunk. Example: frame 300, width 100, x = -150 puts
						// button 0 at 150. Button 1 would be at 250, beyond 200, so it is pinned
						// at 200 with scale 1 - (200 - 150)/600 ≈ 0.92.
						if (position > _negativeFrame.MeasuredWidth - width)
						{
							var p = width * (i+1) + _frontView.GetX();
							scale = (1.0f - (p / (buttons[i].MeasuredWidth * 6)));
							position = _negativeFrame.MeasuredWidth - width;
						}
					}

					buttons[i].ScaleX = buttons[i].ScaleY = scale;
					buttons [i].SetX (position);
				}
			}
		}

		/// <summary>
		/// Only the list is replaced here; the buttons are added to the frame on the next
		/// layout.
		/// </summary>
		public void SetPositiveButtons(ButtonFactory buttons)
		{
			_positiveFrame.RemoveAllViews();
			buttons.Context = Context;
			_positiveButtons = buttons.GetButtons ();
			// Without this flag, OnLayout would skip the new buttons whenever the layout size is
			// unchanged.
			_buttonsChanged = true;
			RequestLayout ();

		}

		public void SetNegativeButtons(ButtonFactory buttons)
		{
		    _negativeFrame.RemoveAllViews ();
			buttons.Context = Context;

			_negativeButtons = buttons.GetButtons ();
			_buttonsChanged = true;
			RequestLayout ();
		}

		/// <summary>
		/// Returns the first button with this tag, or null; the list is null only after the
		/// constructors that skip Init.
		/// </summary>
		public Button GetNegativeButtonByTag (Java.Lang.Object tag)
		{
			if (_negativeButtons == null)
                return null;
			return _negativeButtons.FirstOrDefault(b => b.Tag == tag);
		}

		public Button GetPositiveButtonByTag (Java.Lang.Object tag)
		{
			if (_positiveButtons == null)
				return null;
			return _positiveButtons.FirstOrDefault(b => b.Tag == tag);
		}

		public Button GetNegativeButtonByLabel (String label)
		{
			if (_negativeButtons == null)
				return null;
			return _negativeButtons.FirstOrDefault(b => b.Text == label);
		}

		public Button GetPositiveButtonByLabel (String label)
		{
			if (_positiveButtons == null)
				return null;
			return _positiveButtons.FirstOrDefault(b => b.Text == label);
		}

		public SwipeToDismissCallback Callback
		{
			get { return _callback; }
			set { _callback = value; }
		}
		
		/// <summary>
		/// Unless a result is awaited, animates the front view back to x = 0 and restores the base
		/// background color when done. The animation takes 400ms for a real event and no time for
		/// null args. While waiting, it only stores the event for SetResult.
		/// </summary>
		private void StayTune (object sender, SwipeToDismissEventArgs e)
		{

            if (!_waitResult)
			{
                _fromDummy = false;
				var translateXAnimator = ObjectAnimator.OfFloat (_frontView, "x", _frontView.GetX(), 0);
				translateXAnimator.AnimationEnd += delegate(object s, EventArgs ex) {
					_backgroundView.SetBackgroundColor(_backgroundColor);
				};
				translateXAnimator.SetInterpolator (new DecelerateInterpolator ());
                if (e == null)
	                translateXAnimator.SetDuration (0);
	            else
                    translateXAnimator.SetDuration(400);

                translateXAnimator.Update += AnimatorUpdate;
				translateXAnimator.Start ();
			}
			else
			{
				_resultArgs = e;
			}
		}

		/// <summary>
		/// Slides the front view half its own width toward the side already swiped, revealing that
		/// side's buttons.
		/// </summary>
		private void OpenAction (object sender, SwipeToDismissEventArgs e)
		{
            var objAnimator = (_frontView.GetX() > 0) ? ObjectAnimator.OfFloat(_frontView, "x", _frontView.GetX(), _frontView.MeasuredWidth / 2.0f) : ObjectAnimator.OfFloat(_frontView, "x", _frontView.GetX(), -(_frontView.MeasuredWidth / 2.0f));
			objAnimator.SetInterpolator (new DecelerateInterpolator ());
			objAnimator.SetDuration (400);
			objAnimator.Update += AnimatorUpdate;
			objAnimator.Start ();
		}

		/// <summary>
		/// When set, StayTune and the end of GetOut's slide only record their event, so the row
		/// neither snaps back nor collapses until SetResult.
		/// </summary>
		public bool WaitResult
		{
			get { return _waitResult; }
			set { _waitResult = value; }
		}

		/// <summary>
		/// Clears the wait first so the replayed call animates: true slides the row out with the
		/// stored event, false snaps it back.
		/// </summary>
		public void SetResult (bool result)
		{
			WaitResult = false;
			if (result)
			{
				GetOut (this, _resultArgs);
			}
			else 
			{
				StayTune (this, _resultArgs);
			}
		}

		/// <summary>
		/// Slides the front view off by its full width toward the swiped side in 400ms. When that
		/// ends and a result is awaited, the event is recorded instead. Otherwise, if background
		/// animation is on, the background rises by its height in 200ms, and then the front view,
		/// the background and this view become Gone.
		/// </summary>
		private void GetOut(object sender, SwipeToDismissEventArgs ev)
		{
			
			var swipedRight = (_frontView.GetX () > 0);
			
			var animatorBackground = ObjectAnimator.OfFloat (_backgroundView, "y", _backgroundView.GetY (), -_backgroundView.MeasuredHeight);
			animatorBackground.SetDuration (200);
			animatorBackground.AnimationEnd +=  delegate (object s, EventArgs e) {
				_frontView.Visibility = ViewStates.Gone;
				_backgroundView.Visibility = ViewStates.Gone;

				Visibility = ViewStates.Gone;
			};
			var animator = swipedRight ? ObjectAnimator.OfFloat (_frontView, "x", _frontView.GetX (), _frontView.MeasuredWidth) : ObjectAnimator.OfFloat (_frontView, "x", _frontView.GetX (), -_frontView.MeasuredWidth);
			animator.SetInterpolator (new DecelerateInterpolator ());
			animator.SetDuration (400);
			animator.AnimationEnd += delegate(object s, EventArgs e) {
				if (_waitResult)
				{
					_resultArgs = ev;
				}
				else
				{
					if (_animateBackground) {
						animatorBackground.Start();
					}
				}
			};
			animator.Start ();
		}

		private void AnimatorUpdate (object sender, ValueAnimator.AnimatorUpdateEventArgs e)
		{
            var swipedRight = (_frontView.GetX() > 0);
            if (swipedRight)
            {
                UpdateButtonsPosition(_positiveButtons, _frontView.GetX());
            }
            else
            {
                UpdateButtonsPosition(_negativeButtons, _frontView.GetX());
            }
		}

		private void SetBackground ()
		{
			var px = _frontView.GetX ();
			_backgroundView.SetBackgroundColor(_backgroundColor);
		}

		private void SetBackground (Color color)
		{
			_backgroundView.SetBackgroundColor(color);
		}

		/// <summary>
		/// True when the swiped side has no buttons, meaning it holds a plain view or nothing; such
		/// sides act on the swipe directly instead of opening to show buttons.
		/// </summary>
		private bool IsLegacyAction (SwipeToDismissEventArgs e)
		{
			return (e.IsPositive && _positiveButtons.Count == 0) || (!e.IsPositive && _negativeButtons.Count == 0);
		}

		private void OnStatusChangeHandler (object sender, SwipeToDismissEventArgs e)
		{
			switch (e.Status)
			{
				// Every side vibrates here; button-less sides also show the indicate color.
				case SwipeToDismissStates.ReadyToAction:
					Vibrate ();
					if (IsLegacyAction (e))
						SetBackground (_indicateColor);
					break;
				case SwipeToDismissStates.ReadyToDismiss:
					if (!IsLegacyAction (e))
					{
						Vibrate ();
						SetBackground ();
					}
					break;
				case SwipeToDismissStates.ReadyToGoBack:
					SetBackground (_backgroundColor);
					break;
				case SwipeToDismissStates.GoBack:
					StayTune (sender, e);
					break;
				case SwipeToDismissStates.OpenAction:
					// Button sides open halfway. Button-less sides go straight to the callback,
					// and a true answer slides the row out.
					if (!IsLegacyAction (e))
						OpenAction (sender, e);
					else 
					{
						if (_callback != null)
						{
							if (_callback(this, e))
							{
								GetOut (sender, e);
							}

							// The event is kept whatever the callback answered, for a later
							// SetResult.
							_resultArgs = e;
						}
						else
						{
							GoBackDummy();
						}
						
					}
					break;
				case SwipeToDismissStates.Dismiss:
					if (_callback != null)
					{
						if (_callback(this, e))
						{
							GetOut(sender, e);
						}

						_resultArgs = e;
					}
					else 
					{
						GoBackDummy();
					}
					break;
				case SwipeToDismissStates.Idle:
					break;
				case SwipeToDismissStates.InteractionStart:
					break;
			}
			Log.Debug(TAG, e.Status.ToString());
		}

        /// <summary>
        /// Passes the listener's tap on to this view's PerformClick, so a click listener set on the
        /// SwipeOutView receives it.
        /// </summary>
        private void ThisPerformClick(object sender, EventArgs e)
        {
            PerformClick();
        }

		protected override void Dispose (bool disposing)
		{
			Log.Debug (TAG, "Dispose");
			base.Dispose (disposing);
		}

		/// <summary>
		/// Empties the button list so IsLegacyAction treats this side as button-less, then places
		/// the view at the left edge, vertically centered, with a left margin.
		/// </summary>
		public void SetPositiveView(View view)
		{
			_positiveButtons.Clear();
			_positiveFrame.RemoveAllViews();

			var margin = Utils.GetDiP(8);
			var lp = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
			lp.Gravity = GravityFlags.CenterVertical | GravityFlags.Left;
			lp.LeftMargin = margin;
			view.LayoutParameters = lp;
            
			_positiveFrame.AddView(view);
		}

		/// <summary>
		/// Mirror of SetPositiveView on the right edge, with a right margin.
		/// </summary>
		public void SetNegativeView(View view)
		{
			_negativeButtons.Clear();
			_negativeFrame.RemoveAllViews();

			var margin = Utils.GetDiP(8);
			var lp = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
			lp.Gravity = GravityFlags.CenterVertical | GravityFlags.Right;
            lp.RightMargin = margin;
			view.LayoutParameters = lp;

			_negativeFrame.AddView(view);
		}

        /// <summary>
        /// A 20ms pulse, skipped on devices without a vibrator.
        /// </summary>
        private void Vibrate()
        {
            var vibrator = (Vibrator)_context.GetSystemService(Context.VibratorService);
            if (vibrator.HasVibrator)
                vibrator.Vibrate(20);
        }
	}
}
