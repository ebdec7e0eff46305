/*
 * A FrameLayout that can be dragged sideways and reacts to the gesture states its
 * SwipeToDismissTouchListener reports. The attribute-set constructors read thresholds from XML,
 * then Init creates the listener and subscribes to it. The status handler vibrates when a
 * threshold is crossed. On release it animates the view back to 0, animates it to an anchor, or
 * hands a dismiss to the callback. Move events hold X between -AnchorRight and AnchorLeft, so the
 * anchors bound both the drag and the open position.
 */
using System;
using Android.Animation;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Views.Animations;
using org.dorvoria.SwipeOutView;
using org.dorvoria.core;
using Android.Content.Res;
using SwipeOutView;

namespace org.dorvoria.SwipeOutView
{
    public enum SwipeToDismissDirection
    {
        /// <summary>
        /// Obsolete with error set to true, so naming Vertical in code fails to compile.
        /// </summary>
        [Obsolete("Currently support only horizontal orientation", true)]
        Vertical,
        Horizontal
    }

    /// <summary>
    /// Idle and InteractionStart open a gesture, and the three Ready states are set while dragging
    /// as thresholds are crossed. Dismiss, OpenAction and GoBack are set on release from the
    /// matching Ready state.
    /// </summary>
    public enum SwipeToDismissStates
    {
        Idle,
        InteractionStart,
        ReadyToDismiss,
        ReadyToAction,
        ReadyToGoBack,
        Dismiss,
        OpenAction,
        GoBack,
    }
    public class SimpleSwipeOutView : FrameLayout
    {
        private SwipeToDismissEventArgs _resultArgs;
        private SwipeToDismissParams _params;
        private ViewGroup _interceptableGroup;
        private SwipeToDismissCallback _callback;
        private View _convertView;
        /// <summary>
        /// Unset attributes fall back to the defaults given here, and orientation is always
        /// horizontal. _params must exist before Init runs, because the listener constructor reads
        /// its fields.
        /// </summary>
        private void ParseAttribute(Context context, IAttributeSet attrs){

            var array = context.ObtainStyledAttributes(attrs, Resource.Styleable.SimpleSwipeOutView);
            _params = new SwipeToDismissParams()
            {
                ClickThreshold = array.GetFloat(Resource.Styleable.SimpleSwipeOutView_clickThreshold, 0.95f),
                DismissThreshold = array.GetFloat(Resource.Styleable.SimpleSwipeOutView_dismissThreshold, 0.8f),
                NegativeDirection = array.GetBoolean(Resource.Styleable.SimpleSwipeOutView_negativeDirection, true),
                PositiveDirection = array.GetBoolean(Resource.Styleable.SimpleSwipeOutView_positiveDirection, true),
                Orientation = SwipeToDismissDirection.Horizontal,
                Resistance = array.GetFloat(Resource.Styleable.SimpleSwipeOutView_resistance, 1.0f)
            };

        }
        private string TAG = "SimpleSwipeOutView";
        public SimpleSwipeOutView(Context context) : base(context)
        {

        }

        public SimpleSwipeOutView(Context context, IAttributeSet attrs) : base(context, attrs){
            ParseAttribute(context, attrs);
            Init();
        }

        public SimpleSwipeOutView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle){
            ParseAttribute(context, attrs);
            Init();
        }

        public SimpleSwipeOutView(Context context, View convertView, ViewGroup interceptableGroup = null, SwipeToDismissCallback callback = null, SwipeToDismissParams @params = null) : base(context)
        {
            _callback = callback;
            _interceptableGroup = interceptableGroup;
            _convertView = convertView;
        }

        /// <summary>
        /// Highest X the view may reach, and the X that OpenAction animates to after a positive
        /// drag. It defaults to 0.
        /// </summary>
        public float AnchorLeft { get; set; }

        /// <summary>
        /// X is held at or above the negative of this value, which is also the OpenAction target
        /// after a negative drag.
        /// </summary>
        public float AnchorRight { get; set; }


        /// <summary>
        /// If a parent is already attached, it becomes the group whose touch interception is
        /// blocked during a drag; otherwise _interceptableGroup keeps its value. Touches arrive
        /// only after SetOnTouchListener, so no gesture event is missed by the subscriptions above
        /// it.
        /// </summary>
        private void Init()
        {
            var parent = Parent as ViewGroup;
            if (parent != null)
            {
                _interceptableGroup = parent;
            }
            _listener = new SwipeToDismissTouchListener(this, _callback, _interceptableGroup, _params);
            _listener.StatusChange += OnStatusChangeHandler;
            _listener.PerformClick += ThisPerformClick;
            _listener.Move += ListenerMove;
            
            SetOnTouchListener(_listener);
        }

        private SwipeToDismissTouchListener _listener;
        private bool _fromDummy;

        public SwipeToDismissTouchListener Listener
        {
            get { return _listener; }
        }

        /// <summary>
        /// Runs once for each status assignment the listener makes. The listener sets the Ready
        /// states only when they change, so each vibration marks one threshold crossing.
        /// </summary>
        private void OnStatusChangeHandler(object sender, SwipeToDismissEventArgs e)
        {
            switch (e.Status)
            {
                case SwipeToDismissStates.ReadyToAction:
                    Vibrate();
                    break;
                case SwipeToDismissStates.ReadyToDismiss:
                    Vibrate();
                    break;
                case SwipeToDismissStates.GoBack:
                    StayTune(sender, e);
                    break;
                case SwipeToDismissStates.OpenAction:
                    OpenAction(sender, e);
                    break;
                // With a callback, its bool result decides whether GetOut runs, and the args are
                // kept in _resultArgs either way. With no callback the view snaps straight back.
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
            Android.Util.Log.Debug(TAG, e.Status.ToString());
        }

        private void ThisPerformClick(object sender, EventArgs e)
        {
            this.PerformClick();
        }

        /// <summary>
        /// Clamps after the listener has already called SetX. The listener's own tracked position
        /// is not updated here, so it can run past the anchor while the view stays pinned. Example:
        /// with AnchorLeft 150, an X of 180 becomes 150.
        /// </summary>
        private void ListenerMove(object sender, MotionVector e)
        {
            var isPositive = GetX() > 0;
            if (isPositive){
                if (GetX() > AnchorLeft)
                {
                    SetX(AnchorLeft);
                }
            }
            else
            {
                if (GetX() < -AnchorRight)
                {
                    SetX(-AnchorRight);
                }
            }
       
            
        }


        /// <summary>
        /// Makes the view visible at (0,0) and passes null args to StayTune, which then uses a
        /// zero-length animation.
        /// </summary>
        private void GoBackDummy()
        {
            Visibility = ViewStates.Visible;
            SetX(0);
            SetY(0);
            _fromDummy = true;
            this.StayTune(this, null);
        }

        private void Vibrate()
        {
            var vibrator = (Vibrator)Context.GetSystemService("vibrator");
            if (vibrator.HasVibrator)
            {
                // Pulses for 20 ms. Android requires the VIBRATE permission for this call.
                vibrator.Vibrate(20);
            }
        }


        /// <summary>
        /// Animates X from its current value to 0 on a decelerating curve, over 400 ms or over 0 ms
        /// when e is null. sender is not used, and _fromDummy is cleared.
        /// </summary>
        private void StayTune(object sender, SwipeToDismissEventArgs e)
        {

            _fromDummy = false;
            var animator =  ObjectAnimator.OfFloat(this,
                "x",  GetX(), 0).SetDuration(e == null ? 0 : 400);
            animator.SetInterpolator(new DecelerateInterpolator());

            animator.Update += AnimatorUpdate;
                animator.Start();
        }

        private void GetOut(object sender, SwipeToDismissEventArgs e)
        {


        }

        /// <summary>
        /// The sign of the current X picks the side: a positive X animates to AnchorLeft, and zero
        /// or negative to -AnchorRight, over 400 ms.
        /// </summary>
        private void OpenAction(object sender, SwipeToDismissEventArgs e)
        {
            ObjectAnimator animator;
            var isPositive = GetX() > 0;
            if (isPositive)
            {
                animator = ObjectAnimator.OfFloat(this,
                    "x", GetX(), AnchorLeft);
            }
            else
            {
                animator = ObjectAnimator.OfFloat(this,
                    "x", GetX(), -AnchorRight);
            }
            animator.SetInterpolator(new DecelerateInterpolator());
            animator.SetDuration(400);
            animator.Update += AnimatorUpdate;
            animator.Start();

        }


        private void AnimatorUpdate(object sender, ValueAnimator.AnimatorUpdateEventArgs e)
        {
        }
    }
}
