/*
 * Turns raw touch events on one view into a drag along one axis and a sequence of
 * SwipeToDismissStates. Down records the start. Each Move advances the tracked position by a
 * scaled finger delta, filters and clamps it, sets the view's X or Y, and recomputes the fraction
 * of width or height still covered. Crossing certain fractions sets the Ready states. Up or Cancel
 * turns the last Ready state into its release state, or fires PerformClick for a tap. Every Status
 * assignment raises StatusChange, and each Move raises Move with the before and after positions.
 */
using System;
using Android.Widget;
using Android.Views;
using Android.Views.Animations;
using org.dorvoria.core;

namespace org.dorvoria.SwipeOutView
{
    /// <summary>
    /// Receives the dismiss args; SimpleSwipeOutView uses the returned bool to decide whether the
    /// view leaves.
    /// </summary>
    public delegate bool SwipeToDismissCallback(object sender, SwipeToDismissEventArgs args);

    public sealed class SwipeToDismissTouchListener : Java.Lang.Object, View.IOnTouchListener
    {
        /// <summary>
        /// Id of the pointer driving the drag; it is -1 between gestures.
        /// </summary>
        private int _activePointerId = -1;
        private const string TAG = "SwipeToDismissTouchListener";
        private readonly KalmanFilterSimple _kalmanFilter;

        private SwipeToDismissStates _status;

        public SwipeToDismissCallback Callback
        {
            get { return _callback; }
            set { _callback = value; }
        }

        public ViewGroup InterceptableViewGroup
        {
            get { return _interceptableContainer; }
            set { _interceptableContainer = value; }
        }

        public event EventHandler<SwipeToDismissEventArgs> StatusChange;
        public event EventHandler<MotionVector> Move;

        /// <summary>
        /// The setter raises StatusChange on every assignment, even when the value is unchanged.
        /// The event carries the direction last computed in Move. Move compares before assigning
        /// the Ready states, so those fire once per crossing.
        /// </summary>
        public SwipeToDismissStates Status
        {
            get { return _status; }
            private set
            {
                _status = value;
                if (StatusChange != null)
                {
                    StatusChange(this, new SwipeToDismissEventArgs() { IsPositive = isPositive, Status = value });
                }
            }
        }

        /// <summary>
        /// Lets outside code force a state together with its StatusChange event.
        /// </summary>
        public void InvokeStatus(SwipeToDismissStates status)
        {
            this.Status = status;
        }

        private float _lastTouchX;
        private float _lastTouchY;

        /// <summary>
        /// Position the listener last set on the view, in parent space. It is the base for
        /// converting pointer coordinates in Move.
        /// </summary>
        private float _viewX;
        private float _viewY;

        private float _initialY;
        private int _viewHeight;
        private float _initialX;
        private int _viewWidth;

        private float _initTouchY;
        private float _initTouchX;

        /// <summary>
        /// Start position minus current position on the drag axis; a negative value means the view
        /// moved in the positive direction.
        /// </summary>
        private float _offset;

        private MotionVector _motionVector;

        private SwipeToDismissCallback _callback;
        private ViewGroup _interceptableContainer;

        private bool _positive;
        private bool _negative;

        private float _dismissThreshold;
        private float _clickThreshold;

        private float _resistance;

        /// <summary>
        /// Fraction of the view's width or height not yet shifted away: 1 at position 0, and 0 when
        /// moved by a full width.
        /// </summary>
        private float _percent;

        /// <summary>
        /// True from Down until the drag passes the click threshold; only while it is true can Up
        /// count as a click.
        /// </summary>
        private bool _performClick;

        private SwipeToDismissDirection _direction;

        private Android.Views.View _owner;

        public SwipeToDismissTouchListener(Android.Views.View owner, SwipeToDismissCallback callback, ViewGroup interceptableGroup, SwipeToDismissParams @params)
        {
           
            _owner = owner;
            this.Status = SwipeToDismissStates.Idle;
            _callback = callback;
            _interceptableContainer = interceptableGroup;

            _dismissThreshold = @params.DismissThreshold;
            _clickThreshold = @params.ClickThreshold;
            _resistance = @params.Resistance;
            _direction = @params.Orientation;
            _positive = @params.PositiveDirection;
            _negative = @params.NegativeDirection;
            _kalmanFilter = new KalmanFilterSimple(1f, 5.0f, 1f, 1f);

        }

        private bool isPositive;
        
        public bool OnTouch(View v, MotionEvent e)
        {
            // The view's own OnTouchEvent sees every event first, before the listener changes
            // Clickable or the position.
            v.OnTouchEvent(e);
            var action = e.ActionMasked;
            switch (action){
                case MotionEventActions.Down:
                    v.Clickable = false;
                    {
                        var pointerIndex = e.ActionIndex;
                        var pointerCoords = new MotionEvent.PointerCoords();
                        e.GetPointerCoords(pointerIndex, pointerCoords);
                        // The current view position turns the view-relative touch into parent
                        // space, the same way Move does.
                        var x = pointerCoords.X + v.GetX();
                        var y = pointerCoords.Y + v.GetY();
                        _performClick = true;
                        // Starting at 1 lets a tap with no Move still pass the click check on Up.
                        _percent = 1;
                        _lastTouchX = x;
                        _lastTouchY = y;
                        _initTouchX = x;
                        _initTouchY = y;
                        _activePointerId = e.GetPointerId(0);

                        _viewX = v.GetX();
                        _viewY = v.GetY();

                        _initialX = _viewX;
                        _initialY = _viewY;

                        _viewHeight = v.MeasuredHeight;
                        _viewWidth = v.MeasuredWidth;


                        // SetState seeds the filter with the start position on the drag axis.
                        if (_direction == SwipeToDismissDirection.Horizontal)
                        {
                            _kalmanFilter.SetState(_viewX, 0.1f);
                        }
                        else
                        {
                            _kalmanFilter.SetState(_viewY, 0.1f);
                        }


                        Android.Util.Log.Info(TAG, "initial X: " + _initialX + " initial Y: " + _initialY);
                        this.Status = SwipeToDismissStates.InteractionStart;
                            
                    }
                    break;
                case MotionEventActions.Move:
                    {
                        var oviewX = _viewX;
                        var oviewY = _viewY;
                        var pointerIndex = e.FindPointerIndex(_activePointerId);
                        MotionEvent.PointerCoords pointerCoords = new MotionEvent.PointerCoords();
                        e.GetPointerCoords(pointerIndex, pointerCoords);
                            
                            
                        // Pointer coordinates are relative to the view, so the position from
                        // before this move is added to put them in parent space.
                        var x = pointerCoords.X + oviewX;
                        var y = pointerCoords.Y + oviewY;

                        var dx = x - _lastTouchX;
                        // The touch delta is doubled, then scaled by _resistance. With a
                        // resistance of 1 the view moves twice as fast as the finger; below 1 it
                        // moves more slowly.
                        _viewX = _viewX + dx *  2 * _resistance;
                            
  
                        var dy = y - _lastTouchY;
                        _viewY = _viewY + dy * 2 * _resistance;

                        _motionVector = new MotionVector(oviewX, oviewY, _viewX, _viewY);                        

                        float percent;
                        if (_direction == SwipeToDismissDirection.Horizontal)
                        {
                            _offset = _initialX - _viewX;
                            
                            // Example: width 400 and raw X 200 give (400-200)/400 = 0.5. The
                            // fraction uses the position before filtering and clamping. Float
                            // division means a zero width yields NaN or infinity instead of
                            // throwing.
                            percent = (_viewWidth - Math.Abs(_viewX)) / _viewWidth;
                            _percent = percent;
                            // The tracked X is replaced by the filter's State after Correct, and
                            // that value, not the raw sum, is what reaches the view.
                            _kalmanFilter.Correct(_viewX);
                            _viewX = _kalmanFilter.State;

                            // A blocked direction is clamped at 0, not at the start position.
                            if (!_positive && _viewX > 0)
                            {
                                _viewX = 0;
                            }
                            else if (!_negative && _viewX < 0)
                            {
                                _viewX = 0;
                            }

                            v.SetX(_viewX);
           
                        }
                        else
                        {
                            _offset = _initialY - _viewY;
                            percent = (_viewHeight - Math.Abs(_viewY)) / _viewHeight;
                            _percent = percent;
                            _kalmanFilter.Correct(_viewY);
                            _viewY = _kalmanFilter.State;

                            if (!_positive && _viewY > 0)
                            {
                                _viewY = 0;
                            }
                            else if (!_negative && _viewY < 0)
                            {
                                _viewY = 0;
                            }
                            v.SetY(_viewY);
                        }

                        // With the default 0.95 and width 400, once the view is more than 20 px
                        // from 0 the gesture counts as a drag. The parent may then no longer
                        // intercept it, and Up will not click.
                        if (_percent <= _clickThreshold)
                        {
                            v.Clickable = false;

                            if (_interceptableContainer != null)
                            {
                                this._interceptableContainer.RequestDisallowInterceptTouchEvent(true);
                            }
                            _performClick = false;
                        }

                        // Set before the status checks, so the events raised below carry this
                        // move's direction.
                        isPositive = _offset < 0;
                        Android.Util.Log.Debug(TAG, _offset + " :: " + (oviewX - _viewX));
               

                        // Bands, with the default dismiss threshold 0.8: [0.4, 0.7) is
                        // ReadyToAction, below 0.4 is ReadyToDismiss, and 0.8 and above is
                        // ReadyToGoBack. Between 0.7 and 0.8 the status is left as it was.
                        // Example: width 400 and raw X -300 give 0.25, which is ReadyToDismiss.
                        if (this.Status != SwipeToDismissStates.ReadyToAction && _percent < 0.7f && _percent >= 0.4f)
                        {
                            this.Status = SwipeToDismissStates.ReadyToAction;
                        }
                        else if (this.Status != SwipeToDismissStates.ReadyToDismiss && _percent < 0.4f)
                        {
                            this.Status = SwipeToDismissStates.ReadyToDismiss;
                        }
                        else if (this.Status != SwipeToDismissStates.ReadyToGoBack && _percent >= _dismissThreshold)
                        {
                            this.Status = SwipeToDismissStates.ReadyToGoBack;
                        }
                        // Stored after use, so the next Move's delta is measured from here.
                        _lastTouchX = x;
                        _lastTouchY = y;

                        if (Move != null)
                        {
                            Move(this, _motionVector);
                        }
                    }
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    // _motionVector is only set by Move, so an Up with no prior Move logs the default
                    // (zero) vector.
                    Android.Util.Log.Debug(TAG, "Vector: " + _motionVector.Magnitude);
                    Android.Util.Log.Debug(TAG, "UP/CANCEL");
                    // Lets the parent intercept touches again.
                    if (_interceptableContainer != null)
                    {
                        _interceptableContainer.RequestDisallowInterceptTouchEvent(false);
                    }
                    _activePointerId = -1;

                    // A click needs a real Up rather than Cancel, a fraction above the click
                    // threshold, and no earlier drag past it. A click snaps the view back to its
                    // start and returns false without changing Status.
                    if (_percent > _clickThreshold && e.Action == MotionEventActions.Up && _performClick)
                    {
                        Android.Util.Log.Debug(TAG, "Perform Click");
                        if (PerformClick != null)
                        {
                            PerformClick(this, null);
                        }
                        if (_direction == SwipeToDismissDirection.Horizontal)
                        {
                            v.SetX(_initialX);
                        }
                        else
                        {
                            v.SetY(_initialY);
                        }
                        return false;
                    }

                    // Release maps each Ready state to its action. Any other state, such as
                    // InteractionStart after a short drag, becomes Idle.
                    switch (this.Status)
                    {
                        case SwipeToDismissStates.ReadyToAction:
                            this.Status = SwipeToDismissStates.OpenAction;
                            break;
                        case SwipeToDismissStates.ReadyToDismiss:
                            this.Status = SwipeToDismissStates.Dismiss;
                            break;
                        case SwipeToDismissStates.ReadyToGoBack:
                            this.Status = SwipeToDismissStates.GoBack;
                            break;
                        default:
                            this.Status = SwipeToDismissStates.Idle;
                            break;
                    }

                    break;
                case MotionEventActions.PointerUp:
                    {
                        Android.Util.Log.Debug(TAG, "POINTER UP");
                        // If the lifted pointer was the active one, the other of the first two
                        // pointers becomes active, and the last touch point moves to it.
                        var pointerIndex = e.ActionIndex;
                        var pointerId = e.GetPointerId(pointerIndex);
                        if (pointerId == _activePointerId)
                        {
                            var newPointerIndex = pointerIndex == 0 ? 1 : 0;
                            _lastTouchX = e.GetX(newPointerIndex);
                            _lastTouchY = e.GetY(newPointerIndex);
                            _activePointerId = e.GetPointerId(newPointerIndex);
                        }
                        if (_interceptableContainer != null)
                        {
                            _interceptableContainer.RequestDisallowInterceptTouchEvent(false);
                        }
                    }
                    break;

            }
            // Apart from the click path, every event is consumed.
            return true;
        }

        /// <summary>
        /// Raised on a tap; SimpleSwipeOutView forwards it to the view's PerformClick.
        /// </summary>
        public EventHandler PerformClick;
    }
}
