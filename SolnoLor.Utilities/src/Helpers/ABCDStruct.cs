/*
 * Four unsigned 32-bit words, A to D, grouped as one mutable value type.
 */
using System;

namespace SolnoLor.Utilities.Helpers
{
    internal struct ABCDStruct
    {
        public UInt32 A;
        public UInt32 B;
        public UInt32 C;
        public UInt32 D;
    }
}
