/*
 * Lets a view be dragged by touch and, when it is released far enough from its start, asks a
 * callback whether to dismiss it. On Down, OnTouch records the start position and size. On Move,
 * it shifts the view and fades it by the fraction still overlapping its start. On Up or Cancel, it
 * performs a click, dismisses the view, or snaps it back. The fraction kept in _percent drives
 * those choices: above 0.95 counts as a tap, below _threshold as a dismissal.
 * InterceptableContainer, when set, is asked to stop intercepting once a drag starts and is
 * released when the gesture ends.
 */
namespace SolnoLor.Client.Droid.Helpers
{
    using Android.Graphics;
    using Android.Graphics.Drawables;
    using Android.Support.V4.View;
    using Android.Util;
    using Android.Views;
    using Android.Views.Animations;
    using System;

    internal class SwipeToDismissTouchListener : Java.Lang.Object, View.IOnTouchListener, Animation.IAnimationListener
    {
        /// <summary>
        /// Takes each direction separately, but only the vertical flags come from arguments;
        /// _toLeft and _toRight stay false, and _direction keeps its default value.
        /// </summary>
        public SwipeToDismissTouchListener(SwipeDismissCallback callback,
                                           Guid guid,
                                           View convertView,
                                           float resistance,
                                           float threshold,
                                           bool toBottom,
                                           bool toTop,
                                           bool mustGoneOnDismis)
        {
            _currentView = convertView;
            _callback = callback;
            _guid = guid;
            _threshold = threshold;
            _resistance = resistance;
            _toBottom = toBottom;
            _toTop = toTop;
            _mustGoneOnDismis = mustGoneOnDismis;
        }

        /// <summary>
        /// Horizontal enables left and right moves, and Vertical enables up and down. Any other
        /// value enables neither, so the view would not move, although _percent still changes.
        /// </summary>
        public SwipeToDismissTouchListener(SwipeDismissCallback callback,
                                           Guid guid,
                                           View convertView,
                                           SwipeToDismissDirection direction,
                                           float resistance,
                                           float threshold,
                                           bool mustGoneOnDismis)
        {
            _currentView = convertView;
            _callback = callback;
            _guid = guid;
            _direction = direction;
            _threshold = threshold;
            _resistance = resistance;

            if (direction == SwipeToDismissDirection.Horizontal)
            {
                _toRight = true;
                _toLeft = true;
            }
            else if (direction == SwipeToDismissDirection.Vertical)
            {
                _toBottom = true;
                _toTop = true;
            }

            _mustGoneOnDismis = mustGoneOnDismis;
        }

        /// <summary>
        /// Position of the active pointer at the previous event; each Move uses the difference from
        /// it, so the drag is applied incrementally.
        /// </summary>
        private float _lastTouchX;

        private float _lastTouchY;

        /// <summary>
        /// Target position built up from scaled finger deltas. It keeps changing even when the view
        /// is not moved because that direction is disabled.
        /// </summary>
        private float _viewX;
        
        private float _viewY;

        /// <summary>
        /// Start Y at Down, restored on every release that does not end with a click.
        /// </summary>
        private float _initialY;

        /// <summary>
        /// Measured height at Down, the denominator of the vertical fraction; a height of zero
        /// makes that fraction NaN or infinite.
        /// </summary>
        private int _viewHeight;

        /// <summary>
        /// Start X at Down, restored on every release that does not end with a click.
        /// </summary>
        private float _initialX;

        private int _viewWidth;

        private float _initTouchY;

        private float _initTouchX;

        private readonly SwipeDismissCallback _callback;

        private readonly Guid _guid;

        private readonly View _currentView;

        /// <summary>
        /// -1 means no pointer is tracked. Down sets it to the first pointer's id, and PointerUp
        /// moves it to a remaining pointer.
        /// </summary>
        private int _activePointerId = -1;

        private bool _toRight;

        private bool _toLeft;

        private bool _toBottom;

        private bool _toTop;

        /// <summary>
        /// Fraction below which a release asks the callback to dismiss the view and the view is
        /// tinted orange-red while dragging.
        /// </summary>
        private readonly float _threshold;

        /// <summary>
        /// Scale from finger movement to view movement: with 0.5, a 40 px finger move shifts the
        /// view 20 px.
        /// </summary>
        private readonly float _resistance;

        /// <summary>
        /// Visible fraction (size - |offset from start|) / size, reset to 1 on Down. Example: width 400
        /// dragged 100 px to the left gives 300 / 400 = 0.75.
        /// </summary>
        private float _percent;

        private bool _mustGoneOnDismis;

        /// <summary>
        /// Set on Down and cleared once a drag passes 5% of the size while a container is set; a
        /// click on Up needs it to be true.
        /// </summary>
        private bool _performClick;

        private SwipeToDismissDirection _direction;

        /// <summary>
        /// Background at Down, or a white drawable when the view has none.
        /// </summary>
        private Drawable _normalBackground;

        /// <summary>
        /// Passes each event to the view's own handler first, then runs the drag logic. Returns
        /// true so the gesture keeps arriving, except after a tap-click, where it returns false.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            v.OnTouchEvent(e);

            // Clickable is cleared on every event after the view's handler runs; taps are raised
            // by the PerformClick call in the Up branch.
            _currentView.Clickable = false;

            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    {
                        // Each gesture starts as a possible tap at full visibility: _percent is
                        // reset to 1 and _performClick to true.
                        var pointerIndex = MotionEventCompat.GetActionIndex(e);
                        var x = MotionEventCompat.GetX(e, pointerIndex);
                        var y = MotionEventCompat.GetY(e, pointerIndex);

                        _normalBackground = _currentView.Background;
                        if (_normalBackground == null)
                        {
                            _normalBackground = new ColorDrawable(Color.White);
                        }

                        _performClick = true;
                        _percent = 1;

                        _lastTouchX = x;
                        _lastTouchY = y;

                        _initTouchX = x;
                        _initTouchY = y;

                        // In a Down event, index 0 is the only pointer.
                        _activePointerId = MotionEventCompat.GetPointerId(e, 0);

                        _viewX = _currentView.GetX();
                        _viewY = _currentView.GetY();

                        _initialX = _viewX;
                        _initialY = _viewY;
                        // Sizes are read here, so the fraction uses the size the view had when the
                        // gesture started.
                        _viewHeight = _currentView.MeasuredHeight;
                        _viewWidth = _currentView.MeasuredWidth;

                        Log.Info("LOG_SWIPE", $"initial X: { _initialX } initial Y: { _initialY }");
                    }
                break;

                case MotionEventActions.Move:
                    {
                        // The tracked pointer is looked up by id because its index can shift as
                        // other fingers go down or up.
                        var activePointerIndex = MotionEventCompat.FindPointerIndex(e, _activePointerId);
                        var x = MotionEventCompat.GetX(e, activePointerIndex);
                        var y = MotionEventCompat.GetY(e, activePointerIndex);

                        var distanceX = x - _lastTouchX;
                        // The sign flips twice: distanceX becomes -(dx × resistance), and
                        // subtracting it adds dx × resistance, so the view follows the finger.
                        distanceX = -(distanceX * _resistance);
                        _viewX -= distanceX;

                        var distanceY = y - _lastTouchY;
                        distanceY = -(distanceY * _resistance);
                        _viewY -= distanceY;

                        if (_direction == SwipeToDismissDirection.Horizontal)
                        {
                            // Example: width 400, start 0, view at -240 gives (400 - 240) / 400 =
                            // 0.4. The view moves left only if _toLeft is set, but _percent takes
                            // 0.4 either way.
                            var perc = (float)(_viewWidth - Math.Abs(_viewX - _initialX)) / _viewWidth;
                            if (_viewX < _initialX && _toLeft)
                            {
                                _currentView.SetX(_viewX);
                                _currentView.Alpha = perc;
                            }
                            else if (_viewX > _initialX && _toRight)
                            {
                                _currentView.SetX(_viewX);
                                _currentView.Alpha = perc;
                            }

                            Log.Debug("LOG_SWIPE", $"X: { _viewX }" + $"P: { perc }");
                            _percent = perc;
                        }
                        else
                        {
                            // Any direction other than Horizontal is handled vertically here, with
                            // the same formula on Y and height.
                            var percY = (float)(_viewHeight - Math.Abs(_viewY - _initialY)) / _viewHeight;
                            if (_viewY < _initialY && _toTop)
                            {
                                _currentView.SetY(_viewY);
                                _currentView.Alpha = percY;
                            }
                            else if (_viewY > _initialY && _toBottom)
                            {
                                _currentView.SetY(_viewY);
                                _currentView.Alpha = percY;
                            }

                            Log.Debug("LOG_SWIPE", $"Y: { _viewY }" + $"P: { percY }");
                            _percent = percY;
                        }

                        // Once the view has moved more than 5% of its size, the container is told
                        // not to intercept, so a scrolling parent cannot take over, and the
                        // gesture no longer counts as a tap.
                        if (_percent <= 0.95 && InterceptableContainer != null)
                        {
                            _currentView.Clickable = false;
                            InterceptableContainer.RequestDisallowInterceptTouchEvent(true);
                            _performClick = false;
                        }

                        // The tint previews the outcome. With threshold 0.6 and width 400, a 200
                        // px offset gives 0.5, so the view turns orange-red, and releasing now
                        // would dismiss it.
                        if (_percent < _threshold)
                        {
                            _currentView.SetBackgroundColor(Color.OrangeRed);
                        }
                        else
                        {
                            _currentView.SetBackgroundColor(Color.White);
                        }

                        _currentView.Invalidate();

                        // Stored so the next Move computes only the new movement.
                        _lastTouchX = x;
                        _lastTouchY = y;
                    }

                break;

                // Up and Cancel share the release logic; a click can happen only on Up because of
                // the Action check below.
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    Log.Debug("LOG_SWIPE", "UP/CANCEL");
                    if (InterceptableContainer != null)
                    {
                        // Gives interception back to the container at the end of the gesture.
                        InterceptableContainer.RequestDisallowInterceptTouchEvent(false);
                    }

                    _activePointerId = -1;
                    _currentView.SetBackgroundColor(Color.White);

                    // Tap: the view moved less than 5% and no drag cleared _performClick. For
                    // example, 15 px on a width of 400 gives 0.9625, so the view is clicked and
                    // put back.
                    if (_percent > 0.95 && e.Action == MotionEventActions.Up && _performClick)
                    {
                        _currentView.PerformClick();

                        if (_direction == SwipeToDismissDirection.Horizontal)
                        {
                            _currentView.SetX(_initialX);
                        }
                        else
                        {
                            _currentView.SetY(_initialY);
                        }

                        _currentView.Alpha = 1;

                        return false;
                    }

                    if (_percent < _threshold)
                    {
                        Log.Debug("LOG_SWIPE", "MUST DISMIS");
                        // The callback receives the view and its guid. When it returns true and
                        // _mustGoneOnDismis is set, the view is hidden with Gone. Position on the
                        // active axis and alpha are reset whether the callback returns true or
                        // false.
                        if (_callback(_currentView, _guid))
                        {
                            if (_mustGoneOnDismis)
                            {
                                _currentView.Visibility = ViewStates.Gone;
                            }

                            if (_direction == SwipeToDismissDirection.Horizontal)
                            {
                                _currentView.SetX(_initialX);
                            }
                            else
                            {
                                _currentView.SetY(_initialY);
                            }

                            _currentView.Alpha = 1;
                        }
                        else
                        {
                            Log.Debug("LOG_SWIPE", "BUT NOPE! GO BACK");
                            if (_direction == SwipeToDismissDirection.Horizontal)
                            {
                                _currentView.SetX(_initialX);
                            }
                            else
                            {
                                _currentView.SetY(_initialY);
                            }

                            _currentView.Alpha = 1;
                        }
                    }
                    else
                    {
                        Log.Debug("LOG_SWIPE", "GO BACK");
                        if (_direction == SwipeToDismissDirection.Horizontal)
                        {
                            _currentView.SetX(_initialX);
                        }
                        else
                        {
                            _currentView.SetY(_initialY);
                        }

                        _currentView.Alpha = 1;
                    }

                    break;
                case MotionEventActions.PointerUp:
                    {
                        Log.Debug("LOG_SWIPE", "POINTER UP");
                        var pointerIndex = MotionEventCompat.GetActionIndex(e);
                        var pointerId = MotionEventCompat.GetPointerId(e, pointerIndex);

                        if (pointerId == _activePointerId)
                        {
                            // When the tracked finger lifts, tracking moves to the other of the
                            // first two pointers. _lastTouch is reset to that pointer's position
                            // so the next Move does not jump.
                            var newPointerIndex = pointerIndex == 0 ? 1 : 0;
                            _lastTouchX = MotionEventCompat.GetX(e, newPointerIndex);
                            _lastTouchY = MotionEventCompat.GetY(e, newPointerIndex);
                            _activePointerId = MotionEventCompat.GetPointerId(e, newPointerIndex);
                        }

                        if (InterceptableContainer != null)
                        {
                            // Interception is also given back whenever any secondary pointer
                            // lifts.
                            InterceptableContainer.RequestDisallowInterceptTouchEvent(false);
                        }
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Starts a 500 ms bounce-interpolated TranslateAnimation on v with this object as
        /// listener, so OnAnimationEnd runs when it finishes; FillAfter keeps the final transform
        /// applied.
        /// </summary>
        private void Anim(View v, float from, float to)
        {
            var width = v.MeasuredWidth;
            var hegth = v.MeasuredHeight;

            var anim = new TranslateAnimation(Dimension.RelativeToParent, 0,
                                              Dimension.RelativeToParent, 0,
                                              Dimension.RelativeToSelf, 0,
                                              Dimension.RelativeToParent, 0);

            anim.Interpolator = new BounceInterpolator();
            anim.SetAnimationListener(this);
            anim.Duration = 500;
            anim.FillAfter = true;
            v.StartAnimation(anim);
        }

        /// <summary>
        /// Optional parent that is told to stop intercepting touches during a drag. When it is
        /// null, movement never clears _performClick, and the 0.95 check alone decides taps.
        /// </summary>
        public ViewGroup InterceptableContainer { get; set; }

        /// <summary>
        /// Restores full opacity and redraws after an animation started with this listener; setting
        /// Y to its current value leaves the position unchanged.
        /// </summary>
        public void OnAnimationEnd(Animation animation)
        {
            var y = _currentView.GetY();
            _currentView.SetY(y);
            _currentView.Alpha = 1;
            _currentView.Invalidate();
        }

        public void OnAnimationRepeat(Animation animation)
        {
            
        }

        public void OnAnimationStart(Animation animation)
        {
            
        }
    }
}
