/*
 * Lets any .NET object pass through APIs that only accept Java.Lang.Object by wrapping it in a
 * JavaHolder and unwrapping it later. ToJavaObject and ToNetObject are meant as a pair, and
 * unwrapping disposes the holder, so each wrapped value can be read back once.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Com.Yandex.Metrica;
using Java.Interop;
using System.Net.Http;
using RestSharp.Portable.HttpClientImpl;
using RestSharp.Portable;
using Android.Runtime;

namespace SolnoLor.Business.Droid
{
    public class JavaHolder : Java.Lang.Object
    {
        public readonly object Instance;

        public JavaHolder(object instance)
        {
            Instance = instance;
        }
    }
     

    public static class ObjectExtensions
    {
        /// <summary>
        /// Преобразовать контейнер в .NET объект.
        /// Контейнер уничтожается после выполнения
        /// </summary>
        /// <returns>Оригинальный объект</returns>
        public static TObject ToNetObject<TObject>(this Java.Lang.Object value)
        {
            // A null holder gives default(TObject), and any Java object not made by ToJavaObject
            // throws instead of being cast.
            if (value == null) return default(TObject);
            else
                if (!(value is JavaHolder))
                throw new InvalidOperationException("Unable to convert to .NET object. Only Java.Lang.Object created with .ToJavaObject() can be converted.");
            try 
            {
                return (TObject)((JavaHolder)value).Instance;
            }
            finally 
            {
                // Disposal runs even when the cast throws, and the holder must not be used
                // afterwards.
                value.Dispose();
            }
        }

        /// <summary>
        /// Положить .NET объект в контейнер Java.
        /// </summary>
        /// <returns>контейнер</returns>
        public static Java.Lang.Object ToJavaObject<TObject>(this TObject value)
        {
            // Only a null reference maps to null; value types are always wrapped, so 0 or false
            // still comes back as a holder.
            if (Object.Equals(value, default(TObject)) && !typeof(TObject).IsValueType)
                return null;
            return new JavaHolder(value);
        }
    }
}
