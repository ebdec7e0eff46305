// Stand-in for Mono.Android (plain host stand-in): Android.Views.LayoutInflater (inflates the app's Resources/layout/NAME.axml into stand-in views) and MenuInflater.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        static Dictionary<string, Type> viewTypes;
        static int assemblyCount;

        protected LayoutInflater(Context context)
        {
            Context = context;
        }

        protected LayoutInflater(LayoutInflater original, Context newContext)
        {
            Context = newContext;
            Factory = original.Factory;
            Factory2 = original.Factory2;
        }

        protected LayoutInflater(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Context Context { get; private set; }
        public IFactory Factory { get; private set; }
        public IFactory2 Factory2 { get; private set; }

        public static LayoutInflater From(Context context)
        {
            // A new inflater is made on each call, so a factory set on one does not reach the
            // next. Android hands back the context's own inflater.
            return new LayoutInflater(context);
        }

        public static LayoutInflater FromContext(Context context)
        {
            return From(context);
        }

        public virtual LayoutInflater CloneInContext(Context newContext)
        {
            return new LayoutInflater(this, newContext);
        }

        public void SetFactory(IFactory factory) { Factory = factory; }

        public void SetFactory2(IFactory2 factory) { Factory2 = factory; }

        public View Inflate(int resource, ViewGroup root)
        {
            return Inflate(resource, root, root != null);
        }

        /// <summary>Inflates Resources/layout/NAME.axml (NAME = the app's Resource.Layout constant with this id).</summary>
        public virtual View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            // Layouts are read as XML text from the resources folder at run time, not as Android's
            // compiled resources.
            var element = LoadLayout(resource);
            if (element == null)
                throw new Android.Views.InflateException("Layout resource ID #0x" + resource.ToString("x") + " (" + (Android.Content.Res.Resources.GetResourceName("Layout", resource) ?? "unknown") + ") not found");
            return Inflate(element, root, attachToRoot);
        }

        public virtual View Inflate(System.Xml.XmlReader parser, ViewGroup root, bool attachToRoot)
        {
            return Inflate(XElement.Load(parser), root, attachToRoot);
        }

        static XElement LoadLayout(int resource)
        {
            var name = Android.Content.Res.Resources.GetResourceName("Layout", resource);
            var dir = Android.App.Application.ResourcesDirectory;
            if (name == null || dir == null)
                return null;
            foreach (var ext in new[] { ".axml", ".xml" })
            {
                var path = System.IO.Path.Combine(dir, "layout", name + ext);
                if (System.IO.File.Exists(path))
                    return XDocument.Load(path).Root;
            }
            return null;
        }

        View Inflate(XElement element, ViewGroup root, bool attachToRoot)
        {
            if (element.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot)
                    throw new Android.Views.InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                InflateChildren(element, root);
                return root;
            }
            var attrs = new XmlAttributeSet(element);
            var view = CreateViewFromTag(root, element, attrs);
            ViewGroup.LayoutParams lp = null;
            if (root != null)
            {
                lp = root.GenerateLayoutParamsFor(attrs);
                if (!attachToRoot)
                    view.LayoutParameters = lp;
            }
            if (view is ViewGroup group)
                InflateChildren(element, group);
            view.FinishInflate();
            if (root != null && attachToRoot)
            {
                root.AddView(view, lp);
                return root;
            }
            return view;
        }

        void InflateChildren(XElement parentElement, ViewGroup parent)
        {
            foreach (var child in parentElement.Elements())
            {
                var tag = child.Name.LocalName;
                // These tags are skipped here, while Android makes the parent request focus or
                // sets a keyed tag on it.
                if (tag == "requestFocus" || tag == "tag")
                    continue;
                if (tag == "include")
                {
                    var layout = (string)child.Attribute("layout");
                    var included = LoadLayout(XmlAttributeSet.ResourceValue(layout, 0));
                    // An include whose layout is not found is skipped here; Android throws
                    // instead.
                    if (included == null)
                        continue;
                    if (included.Name.LocalName == "merge")
                    {
                        InflateChildren(included, parent);
                        continue;
                    }
                    var includeAttrs = new XmlAttributeSet(child);
                    var includedView = Inflate(included, parent, false);
                    var id = includeAttrs.GetAttributeValue(XmlAttributeSet.AndroidNs, "id");
                    if (id != null)
                        includedView.Id = XmlAttributeSet.IdValue(id);
                    if (includeAttrs.GetAttributeValue(XmlAttributeSet.AndroidNs, "layout_width") != null)
                        includedView.LayoutParameters = parent.GenerateLayoutParamsFor(includeAttrs);
                    var visibility = includeAttrs.GetAttributeValue(XmlAttributeSet.AndroidNs, "visibility");
                    if (visibility == "gone")
                        includedView.Visibility = ViewStates.Gone;
                    else if (visibility == "invisible")
                        includedView.Visibility = ViewStates.Invisible;
                    parent.AddView(includedView);
                    continue;
                }
                Inflate(child, parent, true);
            }
        }

        View CreateViewFromTag(View parent, XElement element, IAttributeSet attrs)
        {
            var name = element.Name.LocalName;
            if (name == "view")
                name = (string)element.Attribute("class") ?? "View";
            View view = null;
            if (Factory2 != null)
                view = Factory2.OnCreateView(parent, name, Context, attrs);
            if (view == null && Factory != null)
                view = Factory.OnCreateView(name, Context, attrs);
            if (view == null)
                view = OnCreateView(parent, name, attrs);
            return view;
        }

        protected virtual View OnCreateView(View parent, string name, IAttributeSet attrs)
        {
            return OnCreateView(name, attrs);
        }

        protected virtual View OnCreateView(string name, IAttributeSet attrs)
        {
            return CreateView(name, null, attrs);
        }

        /// <summary>Creates the view a layout tag names: a short Android widget name, or a full class name (Java-style lower-case namespace allowed), through its (Context, IAttributeSet) constructor.</summary>
        public View CreateView(string name, string prefix, IAttributeSet attrs)
        {
            var type = FindViewType(name);
            // A fragment tag that no factory created becomes an empty FrameLayout here. On
            // Android, the activity's factory creates the fragment and returns its view.
            if (type == null && name == "fragment")
                type = typeof(Android.Widget.FrameLayout);
            if (type == null)
                throw new InflateException("Binary XML file: Error inflating class " + name);
            View view;
            var ctor = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(Context), typeof(IAttributeSet) }, null);
            if (ctor != null)
            {
                view = (View)ctor.Invoke(new object[] { Context, attrs });
            }
            else
            {
                // Android needs the (Context, IAttributeSet) constructor and fails without it.
                // This stub falls back to a (Context) constructor and drops the attributes.
                ctor = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(Context) }, null);
                if (ctor == null)
                    throw new InflateException("Binary XML file: Error inflating class " + name + " (no (Context, IAttributeSet) constructor)");
                view = (View)ctor.Invoke(new object[] { Context });
            }
            var id = attrs?.GetAttributeValue(XmlAttributeSet.AndroidNs, "id");
            if (id != null && view.Id == View.NoId)
                view.Id = XmlAttributeSet.IdValue(id);
            return view;
        }

        static Type FindViewType(string name)
        {
            var type = FindLoadedViewType(name);
            if (type == null && name.Contains("."))
            {
                // A view class of a library that no code has touched yet: load what the loaded assemblies reference.
                foreach (var reference in AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetReferencedAssemblies()).ToList())
                {
                    try
                    {
                        Assembly.Load(reference);
                    }
                    catch (Exception)
                    {
                    }
                }
                type = FindLoadedViewType(name);
            }
            return type;
        }

        static Type FindLoadedViewType(string name)
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            lock (typeof(LayoutInflater))
            {
                if (viewTypes == null || assemblies.Length != assemblyCount)
                {
                    // Class names match regardless of case here, while Android's class lookup is
                    // case-sensitive.
                    var map = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                    foreach (var asm in assemblies)
                    {
                        Type[] types;
                        try
                        {
                            types = asm.GetTypes();
                        }
                        catch (ReflectionTypeLoadException e)
                        {
                            types = e.Types.Where(t => t != null).ToArray();
                        }
                        catch
                        {
                            continue;
                        }
                        foreach (var t in types)
                        {
                            if (t.IsAbstract || t.IsGenericTypeDefinition || !typeof(View).IsAssignableFrom(t) || t.FullName == null)
                                continue;
                            map[t.FullName.Replace('+', '$')] = t;
                            if (t.Assembly == typeof(View).Assembly && (t.Namespace == "Android.Widget" || t.Namespace == "Android.Views" || t.Namespace == "Android.Webkit") && t.DeclaringType == null)
                                map[t.Name] = t;
                        }
                    }
                    viewTypes = map;
                    assemblyCount = assemblies.Length;
                }
                if (!viewTypes.TryGetValue(name, out var type) && LoadReferencedAssemblies())
                    return FindViewType(name);
                return type;
            }
        }

        /// <summary>Loads the assemblies that the loaded ones reference (a view class of a library the app has not touched yet); true when one was new.</summary>
        static bool LoadReferencedAssemblies()
        {
            var loaded = new HashSet<string>(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetName().Name));
            var any = false;
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (var reference in asm.GetReferencedAssemblies())
                {
                    if (!loaded.Add(reference.Name))
                        continue;
                    try
                    {
                        Assembly.Load(reference);
                        any = true;
                    }
                    catch
                    {
                    }
                }
            }
            return any;
        }

        public interface IFactory : IJavaObject
        {
            View OnCreateView(string name, Context context, IAttributeSet attrs);
        }

        public interface IFactory2 : IFactory
        {
            View OnCreateView(View parent, string name, Context context, IAttributeSet attrs);
        }
    }

    public class InflateException : Java.Lang.RuntimeException
    {
        public InflateException() { }
        public InflateException(string message) : base(message) { }
    }

    public class MenuInflater : Java.Lang.Object
    {
        readonly Context context;

        public MenuInflater(Context context)
        {
            this.context = context;
        }

        /// <summary>Adds the items of Resources/menu/NAME.xml (NAME = the app's Resource.Menu constant with this id), if that file exists.</summary>
        public virtual void Inflate(int menuRes, IMenu menu)
        {
            var name = Android.Content.Res.Resources.GetResourceName("Menu", menuRes);
            var dir = Android.App.Application.ResourcesDirectory;
            // A menu id with no name or file adds nothing here; Android throws for a missing
            // resource.
            if (name == null || dir == null)
                return;
            var path = System.IO.Path.Combine(dir, "menu", name + ".xml");
            if (!System.IO.File.Exists(path))
                return;
            AddItems(XDocument.Load(path).Root, menu, 0, context);
        }

        static void AddItems(XElement parent, IMenu menu, int groupId, Context context)
        {
            foreach (var e in parent.Elements())
            {
                var attrs = new XmlAttributeSet(e);
                if (e.Name.LocalName == "group")
                {
                    // Only the group's id is read here. Android also applies the group's checkable
                    // behavior, visibility and enabled state to its items.
                    AddItems(e, menu, attrs.GetIdAttributeResourceValue(0), context);
                    continue;
                }
                if (e.Name.LocalName != "item")
                    continue;
                var title = Android.Content.Res.Resources.ResolveText(attrs.GetAttributeValue(XmlAttributeSet.AndroidNs, "title"));
                var subMenu = e.Elements().FirstOrDefault(x => x.Name.LocalName == "menu");
                if (subMenu != null)
                {
                    var sub = menu.AddSubMenu(groupId, attrs.GetIdAttributeResourceValue(0), attrs.GetAttributeIntValue(XmlAttributeSet.AndroidNs, "orderInCategory", 0), new Java.Lang.String(title ?? string.Empty));
                    AddItems(subMenu, sub, 0, context);
                    continue;
                }
                var item = menu.Add(groupId, attrs.GetIdAttributeResourceValue(0), attrs.GetAttributeIntValue(XmlAttributeSet.AndroidNs, "orderInCategory", 0), new Java.Lang.String(title ?? string.Empty));
                // Icon, showAsAction and the other item attributes that Android reads are not read
                // here.
                item.SetVisible(attrs.GetAttributeBooleanValue(XmlAttributeSet.AndroidNs, "visible", true));
                item.SetEnabled(attrs.GetAttributeBooleanValue(XmlAttributeSet.AndroidNs, "enabled", true));
                item.SetCheckable(attrs.GetAttributeBooleanValue(XmlAttributeSet.AndroidNs, "checkable", false));
                item.SetChecked(attrs.GetAttributeBooleanValue(XmlAttributeSet.AndroidNs, "checked", false));
                // app:actionViewClass: the item's action view (a search field), made from its class name.
                var actionViewClass = (string)e.Attributes().FirstOrDefault(a => a.Name.LocalName == "actionViewClass");
                if (actionViewClass != null)
                    item.SetActionView(LayoutInflater.From(context).CreateView(actionViewClass, null, null));
            }
        }
    }
}
