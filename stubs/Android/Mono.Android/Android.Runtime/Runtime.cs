// Stand-in for Mono.Android (plain host stand-in): Android.Runtime (JNI layer; no Java code runs, so calls give null/0).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public RegisterAttribute(string name, string signature, string connector)
        {
            Name = name;
            Signature = signature;
            Connector = connector;
        }

        public string Name { get; set; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
    }

    [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Field)]
    public class GeneratedEnumAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public class PreserveAttribute : Attribute
    {
    }

    public struct JValue
    {
        public static readonly JValue Zero = new JValue(IntPtr.Zero);

        readonly long value;

        public JValue(bool value) { this.value = value ? 1 : 0; }
        public JValue(sbyte value) { this.value = value; }
        public JValue(char value) { this.value = value; }
        public JValue(short value) { this.value = value; }
        public JValue(int value) { this.value = value; }
        public JValue(long value) { this.value = value; }
        public JValue(float value) { this.value = BitConverter.SingleToInt32Bits(value); }
        public JValue(double value) { this.value = BitConverter.DoubleToInt64Bits(value); }
        public JValue(IntPtr value) { this.value = (long)value; }
        public JValue(IJavaObject value) { this.value = value == null ? 0 : (long)value.Handle; }
    }

    public static class JNINativeWrapper
    {
        public static Delegate CreateDelegate(Delegate dlg)
        {
            return dlg;
        }
    }

    public static class JNIEnv
    {
        public static IntPtr Handle { get { return IntPtr.Zero; } }

        public static IntPtr FindClass(string classname) { return IntPtr.Zero; }
        public static IntPtr FindClass(string classname, ref IntPtr cachedJniClassHandle) { return cachedJniClassHandle; }
        public static IntPtr FindClass(Type type) { return IntPtr.Zero; }
        public static string GetJniName(Type type) { return type == null ? null : type.FullName.Replace('.', '/'); }
        public static string GetClassNameFromInstance(IntPtr jobject) { return null; }
        public static IntPtr GetObjectClass(IntPtr jobject) { return IntPtr.Zero; }
        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz) { return false; }

        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) { return IntPtr.Zero; }
        public static IntPtr GetStaticMethodID(IntPtr kls, string name, string signature) { return IntPtr.Zero; }
        public static IntPtr GetFieldID(IntPtr kls, string name, string signature) { return IntPtr.Zero; }
        public static IntPtr GetStaticFieldID(IntPtr kls, string name, string signature) { return IntPtr.Zero; }

        public static IntPtr NewGlobalRef(IntPtr jobject) { return jobject; }
        public static void DeleteGlobalRef(IntPtr jobject) { }
        public static void DeleteLocalRef(IntPtr jobject) { }
        public static IntPtr ToLocalJniHandle(IJavaObject value) { return value == null ? IntPtr.Zero : value.Handle; }
        public static IntPtr NewString(string text) { return IntPtr.Zero; }
        public static IntPtr NewString(Java.Lang.ICharSequence text) { return IntPtr.Zero; }
        public static string GetString(IntPtr value, JniHandleOwnership transfer) { return null; }

        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature, params JValue[] constructorParameters) { return IntPtr.Zero; }
        public static unsafe IntPtr StartCreateInstance(Type type, string jniCtorSignature, JValue* constructorParameters) { return IntPtr.Zero; }
        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters) { return IntPtr.Zero; }
        public static unsafe IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) { return IntPtr.Zero; }
        public static IntPtr StartCreateInstance(string jniClassName, string jniCtorSignature, params JValue[] constructorParameters) { return IntPtr.Zero; }
        public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters) { }
        public static unsafe void FinishCreateInstance(IntPtr instance, string jniCtorSignature, JValue* constructorParameters) { }
        public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters) { }
        public static unsafe void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) { }

        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return IntPtr.Zero; }
        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) { return IntPtr.Zero; }
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) { }
        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) { }
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return false; }
        public static unsafe bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) { return false; }
        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static unsafe int CallIntMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) { return 0; }
        public static float CallFloatMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static unsafe float CallFloatMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) { return 0; }

        public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return IntPtr.Zero; }
        public static unsafe IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return IntPtr.Zero; }
        public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { }
        public static unsafe void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { }
        public static bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return false; }
        public static unsafe bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return false; }
        public static int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static unsafe int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return 0; }
        public static float CallNonvirtualFloatMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static unsafe float CallNonvirtualFloatMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return 0; }

        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return IntPtr.Zero; }
        public static unsafe IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) { return IntPtr.Zero; }
        public static void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) { }
        public static unsafe void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) { }
        public static bool CallStaticBooleanMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return false; }
        public static unsafe bool CallStaticBooleanMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) { return false; }

        public static IntPtr GetObjectField(IntPtr jobject, IntPtr jfieldID) { return IntPtr.Zero; }
        public static bool GetBooleanField(IntPtr jobject, IntPtr jfieldID) { return false; }
        public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr jfieldID) { return IntPtr.Zero; }
        public static void SetField(IntPtr jobject, IntPtr jfieldID, IntPtr val) { }
        public static void SetField(IntPtr jobject, IntPtr jfieldID, bool val) { }
        public static void SetField(IntPtr jobject, IntPtr jfieldID, int val) { }
        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, IntPtr val) { }
        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, bool val) { }
        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, int val) { }

        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type) { return null; }
        public static T[] GetArray<T>(IntPtr array_ptr) { return null; }
        public static IntPtr NewArray<T>(T[] array) { return IntPtr.Zero; }
        public static void CopyArray<T>(IntPtr src, T[] dest) { }
        public static void CopyArray<T>(T[] src, IntPtr dest) { }
    }

    public static class TypeManager
    {
        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups) { }

        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            return null;
        }
    }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }

    public class JavaList : Java.Lang.Object
    {
        public static IList FromJniHandle(IntPtr handle, JniHandleOwnership transfer) { return null; }
        public static IntPtr ToLocalJniHandle(IList items) { return IntPtr.Zero; }
    }

    public class JavaDictionary : Java.Lang.Object
    {
        public static IDictionary FromJniHandle(IntPtr handle, JniHandleOwnership transfer) { return null; }
        public static IntPtr ToLocalJniHandle(IDictionary dictionary) { return IntPtr.Zero; }
    }

    public class JavaDictionary<K, V> : Java.Lang.Object
    {
        public static IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) { return null; }
        public static IntPtr ToLocalJniHandle(IDictionary<K, V> dictionary) { return IntPtr.Zero; }
    }

    public static class InputStreamInvoker
    {
        public static System.IO.Stream FromJniHandle(IntPtr handle, JniHandleOwnership transfer) { return null; }
    }

    public static class OutputStreamInvoker
    {
        public static System.IO.Stream FromJniHandle(IntPtr handle, JniHandleOwnership transfer) { return null; }
    }

    public static class InputStreamAdapter
    {
        public static IntPtr ToLocalJniHandle(System.IO.Stream value) { return IntPtr.Zero; }
    }

    public static class OutputStreamAdapter
    {
        public static IntPtr ToLocalJniHandle(System.IO.Stream value) { return IntPtr.Zero; }
    }

    public static class Extensions
    {
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
        {
            return instance as TResult;
        }

        public static T[] ToArray<T>(this Java.Lang.Object value)
        {
            return (value as Java.Lang.JavaObjectArray)?.Items.Cast<T>().ToArray();
        }
    }
}
