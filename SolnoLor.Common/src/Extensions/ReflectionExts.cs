/*
 * Reads a public property value by a dotted path through reflection.
 */
using System;
using System.Reflection;
using MvvmCross.Platform;

namespace SolnoLor.Common.Extensions
{
    public static class ReflectionExts
    {
        public static object GetPropValue(this object obj, String name)
        {
            // For "Address.City" it reads Address, then City on that value. A null step or a
            // missing property name returns null, and names are case-sensitive.
            foreach (string part in name.Split('.'))
            {
                if (obj == null)
                {
                    return null;
                }

                PropertyInfo info = obj.GetType().GetProperty(part);
                if (info == null)
                {
                    return null;
                }

                obj = info.GetValue(obj, null);
            }

            return obj;
        }

        public static T GetPropValue<T>(this object obj, String name)
        {
            var retval = GetPropValue(obj, name);
            if (retval == null)
            {
                return default(T);
            }

            // This is a direct cast, so a boxed int requested as long throws InvalidCastException.
            return (T)retval;
        }
    }
}
