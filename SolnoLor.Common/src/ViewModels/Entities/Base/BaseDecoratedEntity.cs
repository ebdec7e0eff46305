/*
 * Generic wrapper that holds an entity and adds property-change notification plus reflection
 * helpers over the wrapper's own properties marked with TrackChangesAttribute. Properties are
 * looked up on the runtime type, so attributes on subclass overrides are the ones that count. The
 * helpers compare two wrappers by the string form of those properties, copy them from another
 * wrapper, or test whether any string-typed one holds text. A protected helper parses dates in an
 * exact format.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Common.Extensions.Attributes;

namespace SolnoLor.Common.ViewModels.Entities.Base
{
    public class BaseDecoratedEntity<T> : MvxNotifyPropertyChanged where T : class, new()
    {
        private T _entity;

        public T Entity
        {
            get { return _entity; }
            set { _entity = value; }
        }


        public BaseDecoratedEntity()
        {
            _entity = new T();
        }

        public BaseDecoratedEntity(T entity)
        {
            _entity = entity;
        }

        /// <summary>
        /// GetValue is called on objToCompare with properties taken from this instance's type, so
        /// objToCompare must be of that same runtime type, and a null argument throws.
        /// </summary>
        public bool CompareByTrackChangesAttribute(BaseDecoratedEntity<T> objToCompare)
        {
            foreach (PropertyInfo prop in GetType().GetProperties().Where(prop => prop.CustomAttributes.Any(x => x.AttributeType == typeof(TrackChangesAttribute))))
            {
                var thisValue = prop.GetValue(this);
                var entityValue = prop.GetValue(objToCompare);

                // Null and empty string compare equal, so a property that is null here and "" on
                // the other side does not count as a change.
                var thisStr = thisValue?.ToString() ?? string.Empty;
                var entityStr = entityValue?.ToString() ?? string.Empty;
                if (thisStr != entityStr)
                    return false;
            }
            return true;
        }

        public void RestoreTrackingProperties(BaseDecoratedEntity<T> objToCompare)
        {
            if (objToCompare == null) return;
            foreach (PropertyInfo prop in GetType().GetProperties().Where(prop => prop.CustomAttributes.Any(x => x.AttributeType == typeof(TrackChangesAttribute))))
            {
                var entityValue = prop.GetValue(objToCompare);
                // Each value goes through the property's setter, which may raise its own
                // notification in addition to the explicit one below.
                prop.SetValue(this, entityValue);
                RaisePropertyChanged(prop.Name);
            }
        }

        public bool IsEmptyTrackingProperties()
        {
            var result = true;
            foreach (PropertyInfo prop in GetType().GetProperties().Where(prop => prop.CustomAttributes.Any(x => x.AttributeType == typeof(TrackChangesAttribute))))
            {
                // Tracked properties that are not strings are ignored, and whitespace-only text
                // counts as empty; the loop stops at the first string with text.
                var valueStr = prop.GetValue(this) as string;
                if (valueStr != null && !string.IsNullOrWhiteSpace(valueStr))
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        protected DateTime? TryParseDate(string inputDate, string format = "yyyy-MM-dd")
        {
            DateTime dateTemp;
            // Null or empty input, or text that does not match the format exactly under the
            // invariant culture, returns null; with the default format a value that includes a
            // time part returns null.
            return (string.IsNullOrEmpty(inputDate)
                    || !DateTime.TryParseExact(inputDate, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTemp))
                    ? (DateTime?)null
                    : dateTemp;
        }
    }
}
