/*
 * Declares a void timer callback delegate that takes one object state argument.
 */
using System;

namespace SolnoLor.Common.Extensions
{
    public delegate void TimerCallback(Object state);
}
