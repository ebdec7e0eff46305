/*
 * Names the stages an ICancellableAction reports through CurrentState.
 */
using Android.OS;
using Android.Util;
using Android.Views.Animations;

namespace org.dorvoria.SwipeOutView
{
    public enum CancellableActionState
    {
        AwaitCommit,
        Done,
        Canceled,
        Perform,
        Idle
    }
}
