/*
 * Defines a marker attribute with no data, allowed once per property and not inherited.
 */
using System;

namespace SolnoLor.Common.Extensions.Attributes
{
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    sealed class TrackChangesAttribute : Attribute{ }
}
