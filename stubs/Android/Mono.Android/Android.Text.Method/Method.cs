// Stand-in for Mono.Android (plain host stand-in): Android.Text.Method (movement methods and key listeners a text view keeps; no keys or touches are handled).
using System;
using Android.Runtime;

namespace Android.Text.Method
{
    public interface IMovementMethod : IJavaObject
    {
    }

    public interface IKeyListener : IJavaObject
    {
    }

    public class TextKeyListener : Java.Lang.Object, IKeyListener
    {
    }

    public class BaseMovementMethod : Java.Lang.Object, IMovementMethod
    {
    }

    public class ScrollingMovementMethod : BaseMovementMethod
    {
    }

    public class LinkMovementMethod : ScrollingMovementMethod
    {
        public static IMovementMethod Instance { get; } = new LinkMovementMethod();
    }

    public class ArrowKeyMovementMethod : BaseMovementMethod
    {
    }
}
