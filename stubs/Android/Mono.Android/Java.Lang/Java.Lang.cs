// Stand-in for Mono.Android (plain host stand-in): Java.Lang (peer objects, boxed values, exceptions, threads).
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Lang
{
    public interface ICharSequence : IJavaObject, IEnumerable<char>
    {
        char CharAt(int index);
        int Length();
        ICharSequence SubSequenceFormatted(int start, int end);
        string ToString();
    }

    public interface IRunnable : IJavaObject
    {
        void Run();
    }

    public interface IComparable : IJavaObject
    {
        int CompareTo(Java.Lang.Object o);
    }

    public interface ICloneable : IJavaObject
    {
    }

    public interface IAppendable : IJavaObject
    {
    }

    [Register("java/lang/Object", DoNotGenerateAcw = true)]
    public class Object : IJavaObject, IDisposable
    {
        internal static IntPtr java_class_handle;

        public Object()
        {
        }

        /// <summary>
        /// The transfer argument is ignored here; in Mono.Android it decides whether the JNI
        /// reference is copied, taken over or left alone.
        /// </summary>
        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            Handle = handle;
            JNIEnv.RegisterPeer(handle, this);
        }

        public IntPtr Handle { get; private set; }

        internal static IntPtr class_ref { get { return IntPtr.Zero; } }

        protected virtual IntPtr ThresholdClass { get { return IntPtr.Zero; } }

        protected virtual Type ThresholdType { get { return typeof(Object); } }

        public Class Class { get { return Class.FromType(GetType()); } }

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            Handle = value;
            JNIEnv.RegisterPeer(value, this);
        }

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            return JNIEnv.GetObject<T>(handle);
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            return JNIEnv.GetObject<T>(handle);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Releases nothing here; in Mono.Android disposing frees the JNI reference.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Reference equality only; in Mono.Android this calls the Java equals.
        /// </summary>
        public virtual bool Equals(Object obj)
        {
            return ReferenceEquals(this, obj);
        }

        /// <summary>
        /// Gives the .NET type name here, not the result of the Java toString.
        /// </summary>
        public override string ToString()
        {
            return base.ToString();
        }

        public static implicit operator Object(string value) { return value == null ? null : new String(value); }
        public static implicit operator Object(int value) { return new Integer(value); }
        public static implicit operator Object(long value) { return new Long(value); }
        public static implicit operator Object(bool value) { return new Boolean(value); }
        public static implicit operator Object(float value) { return new Float(value); }
        public static implicit operator Object(double value) { return new Double(value); }
        public static implicit operator Object(Object[] value) { return value == null ? null : new JavaObjectArray(value); }
        public static explicit operator string(Object value) { return value?.ToString(); }
        public static explicit operator int(Object value) { return ((Integer)value).IntValue(); }
        public static explicit operator long(Object value) { return ((Long)value).LongValue(); }
        public static explicit operator bool(Object value) { return ((Boolean)value).BooleanValue(); }
        public static explicit operator float(Object value) { return ((Float)value).FloatValue(); }
        public static explicit operator double(Object value) { return ((Double)value).DoubleValue(); }
    }

    /// <summary>A Java array held as one object (what an Object[] converts to).</summary>
    public sealed class JavaObjectArray : Object
    {
        public JavaObjectArray(Object[] items) { Items = items; }
        public Object[] Items { get; private set; }
    }

    public sealed class String : Object, ICharSequence, IComparable
    {
        readonly string value;

        public String() : this(string.Empty) { }

        public String(string value)
        {
            this.value = value ?? string.Empty;
        }

        public char CharAt(int index) { return value[index]; }
        public int Length() { return value.Length; }
        public ICharSequence SubSequenceFormatted(int start, int end) { return new String(value.Substring(start, end - start)); }
        /// <summary>
        /// A null argument gives a positive result here; Java throws NullPointerException.
        /// </summary>
        public int CompareTo(Object o) { return string.CompareOrdinal(value, o?.ToString()); }
        public bool IsEmpty { get { return value.Length == 0; } }
        public IEnumerator<char> GetEnumerator() { return value.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return value.GetEnumerator(); }
        public override string ToString() { return value; }
        /// <summary>
        /// Equal to any object whose ToString matches, so new String("5") equals new Integer(5);
        /// Java's String.equals accepts only strings. The hash is the .NET string hash, not Java's.
        /// </summary>
        public override bool Equals(object obj) { return obj != null && value == obj.ToString(); }
        public override int GetHashCode() { return value.GetHashCode(); }
    }

    public abstract class Number : Object
    {
        protected Number() { }
        protected Number(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public abstract double DoubleValue();
        /// <summary>
        /// The conversion goes through double, so Long.IntValue on a value outside int range does
        /// not keep the low 32 bits the way Java's intValue does.
        /// </summary>
        public virtual int IntValue() { return (int)DoubleValue(); }
        public virtual long LongValue() { return (long)DoubleValue(); }
        public virtual float FloatValue() { return (float)DoubleValue(); }
    }

    public sealed class Integer : Number, IComparable
    {
        readonly int value;
        public const int MaxValue = int.MaxValue;
        public const int MinValue = int.MinValue;
        public Integer(int value) { this.value = value; }
        public override double DoubleValue() { return value; }
        public override int IntValue() { return value; }
        public int CompareTo(Object o) { return value.CompareTo(((Integer)o).value); }
        public static Integer ValueOf(int i) { return new Integer(i); }
        public override string ToString() { return value.ToString(); }
        public override bool Equals(object obj) { return obj is Integer i && i.value == value; }
        public override int GetHashCode() { return value; }
    }

    public sealed class Long : Number, IComparable
    {
        readonly long value;
        public Long(long value) { this.value = value; }
        public override double DoubleValue() { return value; }
        public override long LongValue() { return value; }
        public int CompareTo(Object o) { return value.CompareTo(((Long)o).value); }
        public override string ToString() { return value.ToString(); }
        public override bool Equals(object obj) { return obj is Long l && l.value == value; }
        public override int GetHashCode() { return value.GetHashCode(); }
    }

    public sealed class Float : Number, IComparable
    {
        readonly float value;
        public Float(float value) { this.value = value; }
        public Float(double value) { this.value = (float)value; }
        public override double DoubleValue() { return value; }
        public override float FloatValue() { return value; }
        public int CompareTo(Object o) { return value.CompareTo(((Float)o).value); }
        public override string ToString() { return value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        public override bool Equals(object obj) { return obj is Float f && f.value == value; }
        public override int GetHashCode() { return value.GetHashCode(); }
    }

    public sealed class Double : Number, IComparable
    {
        readonly double value;
        public Double(double value) { this.value = value; }
        public override double DoubleValue() { return value; }
        public int CompareTo(Object o) { return value.CompareTo(((Double)o).value); }
        public override string ToString() { return value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        public override bool Equals(object obj) { return obj is Double d && d.value == value; }
        public override int GetHashCode() { return value.GetHashCode(); }
    }

    public sealed class Boolean : Object, IComparable
    {
        readonly bool value;
        public static readonly Boolean True = new Boolean(true);
        public Boolean(bool value) { this.value = value; }
        public bool BooleanValue() { return value; }
        public int CompareTo(Object o) { return value.CompareTo(((Boolean)o).value); }
        public override string ToString() { return value ? "true" : "false"; }
        public override bool Equals(object obj) { return obj is Boolean b && b.value == value; }
        public override int GetHashCode() { return value ? 1 : 0; }
    }

    public abstract class Enum : Object, IComparable
    {
        protected Enum(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        /// <summary>
        /// Every constant compares equal and has ordinal 0, and Name() returns ToString; Java
        /// compares by ordinal, and name() gives the declared name.
        /// </summary>
        public int CompareTo(Object o) { return 0; }
        public string Name() { return ToString(); }
        public int Ordinal() { return 0; }
    }

    public sealed class Class : Object
    {
        readonly Type type;

        Class(Type type)
        {
            this.type = type;
        }

        public static Class FromType(Type type)
        {
            return new Class(type);
        }

        /// <summary>
        /// The .NET full type name, not the Java class name.
        /// </summary>
        public string Name { get { return type.FullName; } }
        internal Type Type { get { return type; } }
        public ClassLoader ClassLoader { get { return new ClassLoader(); } }

        /// <summary>
        /// Never throws NoSuchFieldException or NoSuchMethodException; the Field and Method made
        /// here read null, write nothing and return null when invoked.
        /// </summary>
        public Reflect.Field GetDeclaredField(string name)
        {
            return new Reflect.Field(name);
        }

        public Reflect.Method GetMethod(string name, params Class[] parameterTypes)
        {
            return new Reflect.Method(name);
        }
    }

    public class ClassLoader : Object
    {
    }

    public class Runnable : Object, IRunnable
    {
        readonly Action handler;

        public Runnable() { }

        public Runnable(Action handler)
        {
            this.handler = handler;
        }

        public virtual void Run()
        {
            handler?.Invoke();
        }
    }

    public class Thread : Object, IRunnable
    {
        readonly Action handler;

        public Thread(Action handler) { this.handler = handler; }

        public Thread(IRunnable runnable) { handler = runnable.Run; }

        public virtual void Run() { handler?.Invoke(); }

        public void Start()
        {
            // Runs on a background thread, so the host process can exit while it is still running;
            // Java threads start as non-daemon. A second Start throws in Java but starts another
            // run here.
            new System.Threading.Thread(Run) { IsBackground = true }.Start();
        }

        public static void Sleep(long millis)
        {
            // The millis are cast to int; -1 sleeps forever and other negatives throw
            // ArgumentOutOfRangeException, where Java throws IllegalArgumentException for any
            // negative value.
            System.Threading.Thread.Sleep((int)millis);
        }
    }

    public class StringBuilder : Object, ICharSequence, IAppendable
    {
        readonly System.Text.StringBuilder builder = new System.Text.StringBuilder();

        public StringBuilder() { }
        public StringBuilder(string s) { builder.Append(s); }
        public StringBuilder Append(string s) { builder.Append(s); return this; }
        public char CharAt(int index) { return builder[index]; }
        public int Length() { return builder.Length; }
        public ICharSequence SubSequenceFormatted(int start, int end) { return new String(builder.ToString(start, end - start)); }
        public IEnumerator<char> GetEnumerator() { return builder.ToString().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        public override string ToString() { return builder.ToString(); }
    }

    /// <summary>
    /// Not synchronized here, unlike Java's StringBuffer.
    /// </summary>
    public class StringBuffer : StringBuilder
    {
        public StringBuffer() { }
        public StringBuffer(string s) : base(s) { }
    }

    public class Throwable : System.Exception, IJavaObject
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public Throwable(string message, Throwable cause) : base(message, cause) { }
        public Throwable(IntPtr handle, JniHandleOwnership transfer) { Handle = handle; }
        public IntPtr Handle { get; private set; }
        protected virtual IntPtr ThresholdClass { get { return IntPtr.Zero; } }
        protected virtual Type ThresholdType { get { return typeof(Throwable); } }
        protected void SetHandle(IntPtr value, JniHandleOwnership transfer) { Handle = value; }
        public Class Class { get { return Class.FromType(GetType()); } }
        public void PrintStackTrace() { Console.Error.WriteLine(ToString()); }
        public void Dispose() { }
    }

    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(string message, Throwable cause) : base(message, cause) { }
        public Exception(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public class Error : Throwable
    {
        public Error() { }
        public Error(string message) : base(message) { }
    }

    public class OutOfMemoryError : Error
    {
        public OutOfMemoryError() { }
        public OutOfMemoryError(string message) : base(message) { }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
        public RuntimeException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException() { }
        public IllegalStateException(string message) : base(message) { }
    }

    public class IndexOutOfBoundsException : RuntimeException
    {
        public IndexOutOfBoundsException() { }
        public IndexOutOfBoundsException(string message) : base(message) { }
    }

    /// <summary>No programs can be started on the host: Exec fails as Android does for a missing binary.</summary>
    public class Runtime : Object
    {
        static readonly Runtime runtime = new Runtime();

        Runtime() { }

        public static Runtime GetRuntime() { return runtime; }

        public Process Exec(string prog)
        {
            throw new Java.IO.IOException("Cannot run program \"" + prog + "\": error=2, No such file or directory");
        }
    }

    public abstract class Process : Object
    {
        public abstract System.IO.Stream InputStream { get; }
        public abstract System.IO.Stream OutputStream { get; }
    }

    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException() { }
        public IllegalArgumentException(string message) : base(message) { }
    }

    public class NullPointerException : RuntimeException
    {
        public NullPointerException() { }
        public NullPointerException(string message) : base(message) { }
    }

    public class ArrayIndexOutOfBoundsException : RuntimeException
    {
        public ArrayIndexOutOfBoundsException() { }
        public ArrayIndexOutOfBoundsException(string message) : base(message) { }
    }

    public class NoSuchMethodException : Exception
    {
        public NoSuchMethodException() { }
        public NoSuchMethodException(string message) : base(message) { }
    }

    public class NoSuchFieldException : Exception
    {
        public NoSuchFieldException() { }
        public NoSuchFieldException(string message) : base(message) { }
    }

    public class ClassNotFoundException : Exception
    {
        public ClassNotFoundException() { }
        public ClassNotFoundException(string message) : base(message) { }
    }

    public class InterruptedException : Exception
    {
        public InterruptedException() { }
        public InterruptedException(string message) : base(message) { }
    }
}

namespace Java.Lang.Reflect
{
    public sealed class Field : Java.Lang.Object
    {
        readonly string name;

        public Field(string name)
        {
            this.name = name;
        }

        public string Name { get { return name; } }
        public bool Accessible { get; set; }
        public Java.Lang.Object Get(Java.Lang.Object obj) { return null; }
        public void Set(Java.Lang.Object obj, Java.Lang.Object value) { }
        public void SetBoolean(Java.Lang.Object obj, bool value) { }
    }

    public sealed class Method : Java.Lang.Object
    {
        public Method(string name) { Name = name; }
        public string Name { get; private set; }
        public bool Accessible { get; set; }
        public Java.Lang.Object Invoke(Java.Lang.Object receiver, params Java.Lang.Object[] args) { return null; }
    }
}
