// Stand-in for Mono.Android (plain host stand-in): Android.Annotation (only imported by the code).
using System;

namespace Android.Annotation
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class TargetApiAttribute : Attribute
    {
        public int Value { get; set; }
    }
}
