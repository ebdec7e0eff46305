// Stand-in for MvvmCross (working replacement): Android binding contexts, BindingInflate (layout views created and bound from their MvxBind attributes), view type names and layout attribute helpers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Util;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings;
using MvvmCross.Platform.Core;

namespace MvvmCross.Binding.Droid.BindingContext
{
    public interface IMvxLayoutInflaterHolder
    {
        LayoutInflater LayoutInflater { get; }
    }

    public class MvxSimpleLayoutInflaterHolder : IMvxLayoutInflaterHolder
    {
        public MvxSimpleLayoutInflaterHolder(LayoutInflater layoutInflater)
        {
            LayoutInflater = layoutInflater;
        }

        public LayoutInflater LayoutInflater { get; private set; }
    }

    public interface IMvxAndroidBindingContext : IMvxBindingContext
    {
        IMvxLayoutInflaterHolder LayoutInflaterHolder { get; set; }
        View BindingInflate(int resourceId, ViewGroup viewGroup);
        View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot);
    }

    public class MvxAndroidBindingContext : MvxBindingContext, IMvxAndroidBindingContext
    {
        private readonly Context _droidContext;

        public MvxAndroidBindingContext(Context droidContext, IMvxLayoutInflaterHolder layoutInflaterHolder, object source = null)
            : base(source)
        {
            _droidContext = droidContext;
            LayoutInflaterHolder = layoutInflaterHolder;
        }

        public IMvxLayoutInflaterHolder LayoutInflaterHolder { get; set; }

        public virtual View BindingInflate(int resourceId, ViewGroup viewGroup)
        {
            return BindingInflate(resourceId, viewGroup, viewGroup != null);
        }

        /// <summary>
        /// Inflates the layout; every view with an MvxBind attribute is bound against this context's data context.
        /// </summary>
        public virtual View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot)
        {
            var context = _droidContext ?? LayoutInflaterHolder?.LayoutInflater?.Context ?? Android.App.Application.Context;
            var baseInflater = LayoutInflaterHolder?.LayoutInflater ?? LayoutInflater.From(context);
            var inflater = baseInflater.CloneInContext(context);
            inflater.SetFactory2(new MvxBindingLayoutInflaterFactory(this, inflater));
            return inflater.Inflate(resourceId, viewGroup, attachToRoot);
        }
    }

    /// <summary>
    /// Creates each layout view (namespace abbreviations and Mvx short names resolved), then binds it.
    /// </summary>
    public class MvxBindingLayoutInflaterFactory : Java.Lang.Object, LayoutInflater.IFactory2
    {
        private readonly MvxAndroidBindingContext _context;
        private readonly LayoutInflater _inflater;

        public MvxBindingLayoutInflaterFactory(MvxAndroidBindingContext context, LayoutInflater inflater)
        {
            _context = context;
            _inflater = inflater;
        }

        public View OnCreateView(View parent, string name, Context context, IAttributeSet attrs)
        {
            View view;
            MvxAndroidBindingContextHelpers.Push(_context);
            try
            {
                view = _inflater.CreateView(MvxAndroidViewTypeResolver.Resolve(name), null, attrs);
            }
            finally
            {
                MvxAndroidBindingContextHelpers.Pop();
            }
            var bindText = attrs?.GetAttributeValue(null, "MvxBind");
            if (view != null && !string.IsNullOrWhiteSpace(bindText))
                _context.Bind(view, MvxBindingDescription.Parse(bindText));
            return view;
        }

        public View OnCreateView(string name, Context context, IAttributeSet attrs)
        {
            return OnCreateView(null, name, context, attrs);
        }
    }

    public static class MvxAndroidBindingContextHelpers
    {
        [ThreadStatic]
        private static Stack<IMvxAndroidBindingContext> _stack;

        /// <summary>
        /// The binding context whose layout is being inflated (views made during inflation pick it up), else null.
        /// </summary>
        public static IMvxAndroidBindingContext Current()
        {
            return _stack != null && _stack.Count > 0 ? _stack.Peek() : null;
        }

        internal static void Push(IMvxAndroidBindingContext context)
        {
            (_stack ?? (_stack = new Stack<IMvxAndroidBindingContext>())).Push(context);
        }

        internal static void Pop()
        {
            _stack.Pop();
        }
    }

    public static class MvxAndroidBindingContextOwnerExtensions
    {
        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup)
        {
            return owner.BindingInflate(resourceId, viewGroup, viewGroup != null);
        }

        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup, bool attachToRoot)
        {
            var context = owner.BindingContext as IMvxAndroidBindingContext;
            if (context == null)
                throw new InvalidOperationException("BindingInflate needs an IMvxAndroidBindingContext on " + owner.GetType().Name);
            return context.BindingInflate(resourceId, viewGroup, attachToRoot);
        }
    }

    /// <summary>
    /// Turns a layout tag into the name the inflater finds: abbreviations ("Mvx.MvxListView", "Ext.X") expanded,
    /// and short names of the MvvmCross views given their namespace.
    /// </summary>
    public static class MvxAndroidViewTypeResolver
    {
        private static readonly string[] DefaultNamespaces =
        {
            "Android.Widget", "Android.Views", "Android.Webkit",
            "MvvmCross.Binding.Droid.Views", "MvvmCross.Droid.Support.V7.RecyclerView",
            "MvvmCross.Droid.Support.V7.AppCompat.Widget"
        };

        private static Dictionary<string, Type> _viewTypes;
        private static int _assemblyCount;

        public static IDictionary<string, string> Abbreviations { get; set; } = new Dictionary<string, string>
        {
            { "Mvx", "MvvmCross.Binding.Droid.Views" }
        };

        public static string Resolve(string name)
        {
            if (name == "fragment" || name == "view")
                return name;
            if (name.Contains("."))
            {
                foreach (var abbreviation in Abbreviations)
                {
                    if (name.StartsWith(abbreviation.Key + ".", StringComparison.Ordinal))
                        return abbreviation.Value + name.Substring(abbreviation.Key.Length);
                }
                return name;
            }
            foreach (var ns in DefaultNamespaces.Concat(Abbreviations.Values))
            {
                var full = ns + "." + name;
                if (FindViewType(full) != null)
                    return ns.StartsWith("Android.", StringComparison.Ordinal) ? name : full;
            }
            return name;
        }

        public static Type FindViewType(string fullName)
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            lock (typeof(MvxAndroidViewTypeResolver))
            {
                if (_viewTypes == null || assemblies.Length != _assemblyCount)
                {
                    var map = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                    foreach (var assembly in assemblies)
                    {
                        Type[] types;
                        try
                        {
                            types = assembly.GetTypes();
                        }
                        catch (ReflectionTypeLoadException exception)
                        {
                            types = exception.Types.Where(t => t != null).ToArray();
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                        foreach (var type in types.Where(t => t.FullName != null && typeof(View).IsAssignableFrom(t)))
                            map[type.FullName] = type;
                    }
                    _viewTypes = map;
                    _assemblyCount = assemblies.Length;
                }
                Type found;
                _viewTypes.TryGetValue(fullName, out found);
                return found;
            }
        }
    }
}

namespace MvvmCross.Binding.Droid.ResourceHelpers
{
    /// <summary>
    /// The app's styleable groups for the MvvmCross layout attributes (from its Resource.Styleable class).
    /// </summary>
    public interface IMvxAndroidBindingResource
    {
        int[] ListViewStylableGroupId { get; }
    }

    public class MvxAndroidBindingResource : MvxSingleton<IMvxAndroidBindingResource>, IMvxAndroidBindingResource
    {
        public MvxAndroidBindingResource(Assembly appAssembly)
        {
            Type[] types;
            try
            {
                types = appAssembly?.GetTypes() ?? new Type[0];
            }
            catch (ReflectionTypeLoadException exception)
            {
                types = exception.Types.Where(t => t != null).ToArray();
            }
            var styleable = types.FirstOrDefault(t => t.Name == "Styleable" && t.DeclaringType?.Name == "Resource");
            var field = styleable?.GetField("MvxListView", BindingFlags.Static | BindingFlags.Public);
            // Only this one styleable group is read here, and a missing Resource.Styleable class
            // or MvxListView field gives an empty array. MvvmCross's MvxAndroidBindingResource
            // also exposes other binding attribute ids taken from the app's resources.
            ListViewStylableGroupId = field?.GetValue(null) as int[] ?? new int[0];
        }

        public int[] ListViewStylableGroupId { get; private set; }
    }

    public static class MvxAttributeHelpers
    {
        /// <summary>
        /// The resource id given by the layout attribute at groupId[requiredAttributeId] (its name found from the
        /// app's Resource.Attribute ids), 0 when absent.
        /// </summary>
        public static int ReadAttributeValue(Context context, IAttributeSet attrs, int[] groupId, int requiredAttributeId)
        {
            if (attrs == null || groupId == null || requiredAttributeId < 0 || requiredAttributeId >= groupId.Length)
                return 0;
            // The context argument is never used in this stub. The attribute is found by its
            // resource name in the attribute set, whereas MvvmCross reads it through the context's
            // styled attributes for groupId.
            var name = Android.Content.Res.Resources.GetResourceName("Attribute", groupId[requiredAttributeId]);
            var value = name == null ? null : attrs.GetAttributeValue(null, name);
            return XmlAttributeSet.ResourceValue(value, 0);
        }

        /// <summary>
        /// The resource id written in an MvvmCross attribute ("@layout/item"), 0 when absent.
        /// </summary>
        public static int ReadTemplateId(IAttributeSet attrs, string attributeName)
        {
            return XmlAttributeSet.ResourceValue(attrs?.GetAttributeValue(null, attributeName), 0);
        }
    }
}
