/*
 * Reads enums by name like StringEnumConverter. When the base read throws for any reason, it
 * returns the enum's zero value instead of failing.
 */
using System;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SolnoLor.Entities.JsonConverters
{
    public class DefaultStringEnumConverter : StringEnumConverter
    {
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            try
            {
                return base.ReadJson(reader, objectType, existingValue, serializer);
            }
            catch (Exception)
            {
                var typeInfo = objectType.GetTypeInfo();
                // For a Nullable enum, the zero of the underlying enum is returned, not null.
                if (typeInfo.IsGenericType && (typeInfo.GetGenericTypeDefinition() == typeof (Nullable<>)))
                {
                    return Enum.ToObject(objectType.GenericTypeArguments[0], 0);
                }
                return Enum.ToObject(objectType, 0); 
            }
        }
    }
}
