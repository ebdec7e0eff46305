// Stand-in for CheeseBind (working replacement): [BindView] fields and properties and [OnClick] methods bound by reflection over FindViewById.
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Views;

namespace CheeseBind
{
    /// <summary>
    /// Fills [BindView] fields and properties with views found by id, and hooks [OnClick] methods
    /// to Click, by reflection over the target's type and its bases up to object. A member is set
    /// only when its view exists and fits its type; a click method gets sender and args only if it
    /// takes two parameters.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class BindView : Attribute
    {
        public BindView(int resourceId)
        {
            ResourceId = resourceId;
        }

        public int ResourceId { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class OnClick : Attribute
    {
        public OnClick(int resourceId)
        {
            ResourceId = resourceId;
        }

        public int ResourceId { get; private set; }
    }

    public static class Cheeseknife
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>
        /// Fills the target's [BindView] members with the views of that id under the view, and hooks its
        /// [OnClick] methods to their views' Click.
        /// </summary>
        public static void Bind(object target, View view)
        {
            Bind(target, view.FindViewById);
        }

        public static void Bind(Activity activity)
        {
            Bind(activity, activity.FindViewById);
        }

        public static void Bind(object target, Activity activity)
        {
            Bind(target, activity.FindViewById);
        }

        private static void Bind(object target, Func<int, View> find)
        {
            for (var type = target.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                foreach (var field in type.GetFields(Members))
                {
                    var attribute = field.GetCustomAttribute<BindView>();
                    var view = attribute == null ? null : find(attribute.ResourceId);
                    if (view != null && field.FieldType.IsInstanceOfType(view))
                        field.SetValue(target, view);
                }
                foreach (var property in type.GetProperties(Members))
                {
                    var attribute = property.GetCustomAttribute<BindView>();
                    var view = attribute == null ? null : find(attribute.ResourceId);
                    var setter = property.GetSetMethod(true);
                    if (view != null && setter != null && property.PropertyType.IsInstanceOfType(view))
                        setter.Invoke(target, new object[] { view });
                }
                foreach (var method in type.GetMethods(Members))
                {
                    var attribute = method.GetCustomAttribute<OnClick>();
                    var view = attribute == null ? null : find(attribute.ResourceId);
                    if (view == null)
                        continue;
                    var boundMethod = method;
                    view.Click += (sender, args) =>
                        boundMethod.Invoke(target, boundMethod.GetParameters().Length == 2 ? new[] { sender, args } : new object[0]);
                }
            }
        }
    }
}
