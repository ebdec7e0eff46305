// Stand-in for Mono.Android (plain host stand-in): Android.Runtime (JNI layer: calls reach the replacements in stubs/ of a bound library's Java classes; other classes are absent, so their calls give null/0).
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
        public JValue(IJavaObject value) { this.value = (long)JNIEnv.HandleOf(value); }

        internal long Raw { get { return value; } }
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// Returns the delegate unchanged; Mono.Android wraps it so that managed exceptions are
        /// passed on to Java, which does not happen here.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg)
        {
            return dlg;
        }
    }

    /// <summary>
    /// Marks a class in stubs/ that replaces the Java side of a bound library: the JNIEnv stand-in creates it for the Java class
    /// NAME and calls its members by their Java names.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class JavaClassAttribute : Attribute
    {
        public JavaClassAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>
    /// The JNI calls of bindings. Java classes that a replacement in stubs/ stands for ([JavaClass]) get objects behind
    /// handles, and calls by method id reach the replacement's members of the same Java name; a virtual call on an object
    /// whose managed peer is a managed subclass reaches the peer's override through the binding's connector, as from Java.
    /// Any other class is absent: no handle, calls give null/0.
    /// </summary>
    public static class JNIEnv
    {
        sealed class Member
        {
            public string Class;
            public string Name;
            public string Signature;
        }

        static readonly object gate = new object();
        static readonly Dictionary<IntPtr, object> objects = new Dictionary<IntPtr, object>();
        static readonly Dictionary<object, IntPtr> handles = new Dictionary<object, IntPtr>(ReferenceEqualityComparer.Instance);
        static readonly Dictionary<IntPtr, Java.Lang.Object> peers = new Dictionary<IntPtr, Java.Lang.Object>();
        static readonly Dictionary<string, IntPtr> classes = new Dictionary<string, IntPtr>();
        static readonly Dictionary<IntPtr, string> classNames = new Dictionary<IntPtr, string>();
        static readonly Dictionary<string, IntPtr> memberIds = new Dictionary<string, IntPtr>();
        static readonly Dictionary<IntPtr, Member> members = new Dictionary<IntPtr, Member>();
        static Dictionary<string, Type> replacements;
        static Dictionary<string, Type> bindings;
        static int scannedAssemblies;
        static long next = 0x10000;

        /// <summary>
        /// Always zero: no Java VM runs, and every JNI call below is served from the managed tables
        /// of this class.
        /// </summary>
        public static IntPtr Handle { get { return IntPtr.Zero; } }

        static IntPtr NewHandle()
        {
            // Handles are plain counters from 0x10001 upward, never reused and never pointing at
            // memory.
            return new IntPtr(System.Threading.Interlocked.Increment(ref next));
        }

        /// <summary>The replacement types ([JavaClass]) and binding types ([Register] with DoNotGenerateAcw) of the loaded assemblies, of those they reference and of the *.Java.dll beside the program.</summary>
        static void Scan()
        {
            // The *.Java.dll files are loaded only on the first scan; later calls rescan types
            // only when the number of loaded assemblies has changed.
            if (replacements == null)
            {
                // The Java sides of bound libraries (stubs/, named *.Java.dll) lie beside the program; nothing references them by type.
                foreach (var file in System.IO.Directory.GetFiles(AppContext.BaseDirectory, "*.Java.dll"))
                {
                    try
                    {
                        System.Reflection.Assembly.LoadFrom(file);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            var loaded = AppDomain.CurrentDomain.GetAssemblies();
            if (replacements != null && loaded.Length == scannedAssemblies)
                return;
            foreach (var assembly in loaded.ToList())
            {
                if (assembly.IsDynamic || !assembly.GetReferencedAssemblies().Any(a => a.Name == "Mono.Android"))
                    continue;
                foreach (var name in assembly.GetReferencedAssemblies())
                {
                    if (loaded.Any(a => a.GetName().Name == name.Name))
                        continue;
                    try
                    {
                        System.Reflection.Assembly.Load(name);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            loaded = AppDomain.CurrentDomain.GetAssemblies();
            var found = new Dictionary<string, Type>();
            var bound = new Dictionary<string, Type>();
            foreach (var assembly in loaded.Where(a => !a.IsDynamic && (a.GetName().Name == "Mono.Android" || a.GetReferencedAssemblies().Any(r => r.Name == "Mono.Android"))))
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (System.Reflection.ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                foreach (var type in types)
                {
                    var java = (JavaClassAttribute)Attribute.GetCustomAttribute(type, typeof(JavaClassAttribute), false);
                    if (java != null)
                        found[java.Name] = type;
                    var register = (RegisterAttribute)Attribute.GetCustomAttribute(type, typeof(RegisterAttribute), false);
                    // When several binding types claim one Java name, the first one found keeps
                    // it.
                    if (register != null && register.DoNotGenerateAcw && !type.IsInterface && !bound.ContainsKey(register.Name))
                        bound[register.Name] = type;
                }
            }
            replacements = found;
            bindings = bound;
            scannedAssemblies = loaded.Length;
        }

        static Type Replacement(string className)
        {
            lock (gate)
            {
                if (className == null)
                    return null;
                Scan();
                replacements.TryGetValue(className, out var type);
                return type;
            }
        }

        static string JavaName(object javaObject)
        {
            return ((JavaClassAttribute)Attribute.GetCustomAttribute(javaObject.GetType(), typeof(JavaClassAttribute), true))?.Name;
        }

        /// <summary>The handle of an object (allocated on first use for objects that have none).</summary>
        internal static IntPtr HandleOf(object value)
        {
            if (value == null)
                return IntPtr.Zero;
            if (value is IJavaObject java && java.Handle != IntPtr.Zero)
                return java.Handle;
            lock (gate)
            {
                if (handles.TryGetValue(value, out var handle))
                    return handle;
                handle = NewHandle();
                handles[value] = handle;
                objects[handle] = value;
                return handle;
            }
        }

        internal static object ObjectOf(IntPtr handle)
        {
            lock (gate)
            {
                return handle != IntPtr.Zero && objects.TryGetValue(handle, out var value) ? value : null;
            }
        }

        /// <summary>A managed object now stands for the handle's Java object (a binding's instance, or a managed subclass).</summary>
        internal static void RegisterPeer(IntPtr handle, Java.Lang.Object peer)
        {
            if (handle == IntPtr.Zero)
                return;
            lock (gate)
            {
                if (objects.ContainsKey(handle) && !peers.ContainsKey(handle))
                    peers[handle] = peer;
            }
        }

        /// <summary>The managed object for a handle: its peer, the object itself, or a new binding instance wrapping the Java object.</summary>
        internal static T GetObject<T>(IntPtr handle) where T : class, IJavaObject
        {
            var value = ToManaged(handle, typeof(T));
            return value as T;
        }

        static object ToManaged(IntPtr handle, Type wanted)
        {
            if (handle == IntPtr.Zero)
                return null;
            object value;
            lock (gate)
            {
                if (peers.TryGetValue(handle, out var peer))
                    return peer;
                if (!objects.TryGetValue(handle, out value))
                    return null;
            }
            var className = JavaName(value);
            if (className == null)
                return value;
            Type type;
            lock (gate)
            {
                Scan();
                bindings.TryGetValue(className, out type);
            }
            if (type == null || !wanted.IsAssignableFrom(type))
                type = wanted;
            if (type.IsInterface || type.IsAbstract)
                type = type.Assembly.GetType(type.FullName + "Invoker") ?? type;
            if (type.IsInterface || type.IsAbstract)
                return null;
            var made = Activator.CreateInstance(type, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic,
                null, new object[] { handle, JniHandleOwnership.DoNotTransfer }, null);
            lock (gate)
            {
                return peers.TryGetValue(handle, out var peer) ? peer : made;
            }
        }

        public static IntPtr FindClass(string classname)
        {
            // A class with no [JavaClass] type gives a zero handle here, where Mono.Android's
            // FindClass throws for a class the VM cannot load.
            if (Replacement(classname) == null)
                return IntPtr.Zero;
            lock (gate)
            {
                if (!classes.TryGetValue(classname, out var handle))
                {
                    handle = NewHandle();
                    classes[classname] = handle;
                    classNames[handle] = classname;
                }
                return handle;
            }
        }

        public static IntPtr FindClass(string classname, ref IntPtr cachedJniClassHandle)
        {
            if (cachedJniClassHandle == IntPtr.Zero)
                cachedJniClassHandle = FindClass(classname);
            return cachedJniClassHandle;
        }

        public static IntPtr FindClass(Type type) { return FindClass(GetJniName(type)); }

        public static string GetJniName(Type type)
        {
            if (type == null)
                return null;
            var register = (RegisterAttribute)Attribute.GetCustomAttribute(type, typeof(RegisterAttribute), false);
            return register?.Name ?? type.FullName.Replace('.', '/');
        }

        public static string GetClassNameFromInstance(IntPtr jobject)
        {
            var value = ObjectOf(jobject);
            return value == null ? null : (JavaName(value) ?? value.GetType().FullName).Replace('/', '.');
        }

        public static IntPtr GetObjectClass(IntPtr jobject)
        {
            var value = ObjectOf(jobject);
            return value == null ? IntPtr.Zero : FindClass(JavaName(value));
        }

        /// <summary>
        /// The class is ignored: any object these tables know counts as an instance of every class,
        /// unlike JNI's IsInstanceOf.
        /// </summary>
        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz) { return ObjectOf(obj) != null; }

        static string ClassName(IntPtr kls)
        {
            lock (gate)
            {
                return classNames.TryGetValue(kls, out var name) ? name : null;
            }
        }

        static IntPtr MemberId(IntPtr kls, string name, string signature)
        {
            var className = ClassName(kls);
            if (className == null)
                return IntPtr.Zero;
            var key = className + "." + name + signature;
            lock (gate)
            {
                if (!memberIds.TryGetValue(key, out var id))
                {
                    id = NewHandle();
                    memberIds[key] = id;
                    members[id] = new Member { Class = className, Name = name, Signature = signature };
                }
                return id;
            }
        }

        static Member MemberOf(IntPtr id)
        {
            lock (gate)
            {
                return members.TryGetValue(id, out var member) ? member : null;
            }
        }

        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) { return MemberId(kls, name, signature); }
        public static IntPtr GetStaticMethodID(IntPtr kls, string name, string signature) { return MemberId(kls, name, signature); }
        public static IntPtr GetFieldID(IntPtr kls, string name, string signature) { return MemberId(kls, name, signature); }
        public static IntPtr GetStaticFieldID(IntPtr kls, string name, string signature) { return MemberId(kls, name, signature); }

        /// <summary>
        /// A global reference is the same handle, and deleting one does nothing, so no object is
        /// freed through references here.
        /// </summary>
        public static IntPtr NewGlobalRef(IntPtr jobject) { return jobject; }
        public static void DeleteGlobalRef(IntPtr jobject) { }

        /// <summary>
        /// Only string handles are released; every other object keeps its handle and stays
        /// reachable from these tables for the life of the process.
        /// </summary>
        public static void DeleteLocalRef(IntPtr jobject)
        {
            lock (gate)
            {
                if (objects.TryGetValue(jobject, out var value) && value is string)
                {
                    objects.Remove(jobject);
                    handles.Remove(value);
                }
            }
        }

        public static IntPtr ToLocalJniHandle(IJavaObject value) { return HandleOf(value); }
        /// <summary>
        /// A fresh string copy is stored so that each call gets its own handle, since handles are
        /// keyed by reference and equal strings could otherwise share one that DeleteLocalRef would
        /// then remove.
        /// </summary>
        public static IntPtr NewString(string text) { return text == null ? IntPtr.Zero : HandleOf(new string(text.AsSpan())); }
        public static IntPtr NewString(Java.Lang.ICharSequence text) { return text == null ? IntPtr.Zero : NewString(text.ToString()); }
        public static string GetString(IntPtr value, JniHandleOwnership transfer) { return ObjectOf(value)?.ToString(); }

        /// <summary>The parameter types of a JNI signature, one code each: Z B C S I J F D, or L for objects and arrays.</summary>
        static List<char> Parameters(string signature)
        {
            var kinds = new List<char>();
            // For "(I[JLjava/lang/String;)V" the codes come out as I, L (the long array) and ';'
            // (the String, whose scan ends on its ';'), which FromJValue treats like L; without a
            // '(' the index is 0 and the list stays empty.
            var i = signature.IndexOf('(') + 1;
            while (i > 0 && i < signature.Length && signature[i] != ')')
            {
                var array = false;
                while (signature[i] == '[')
                {
                    array = true;
                    i++;
                }
                if (signature[i] == 'L')
                    i = signature.IndexOf(';', i);
                kinds.Add(array ? 'L' : signature[i]);
                i++;
            }
            return kinds;
        }

        static char ReturnKind(string signature)
        {
            var c = signature[signature.IndexOf(')') + 1];
            return c == '[' ? 'L' : c;
        }

        static object FromJValue(JValue value, char kind)
        {
            switch (kind)
            {
                case 'Z': return value.Raw != 0;
                case 'B': return (sbyte)value.Raw;
                case 'C': return (char)value.Raw;
                case 'S': return (short)value.Raw;
                case 'I': return (int)value.Raw;
                case 'J': return value.Raw;
                case 'F': return BitConverter.Int32BitsToSingle((int)value.Raw);
                case 'D': return BitConverter.Int64BitsToDouble(value.Raw);
                default: return ObjectOf(new IntPtr(value.Raw));
            }
        }

        static unsafe JValue[] Copy(JValue* parms, string signature)
        {
            var count = signature == null ? 0 : Parameters(signature).Count;
            var copy = new JValue[count];
            for (var i = 0; i < count && parms != null; i++)
                copy[i] = parms[i];
            return copy;
        }

        static object[] Arguments(JValue[] parms, string signature)
        {
            var kinds = Parameters(signature);
            return kinds.Select((kind, i) => i < (parms?.Length ?? 0) ? FromJValue(parms[i], kind) : null).ToArray();
        }

        static object Coerce(object value, Type type)
        {
            if (value == null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value))
                return value;
            if (type == typeof(string))
                return value.ToString();
            if (type.IsValueType)
                return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
            return value;
        }

        static bool Fits(object value, Type type)
        {
            return value == null ? !type.IsValueType : type.IsInstanceOfType(value) || type == typeof(string) || (type.IsPrimitive && value.GetType().IsPrimitive);
        }

        static object Create(string className, string signature, object[] args)
        {
            var type = Replacement(className);
            if (type == null)
                return null;
            // Constructors are matched by argument count and Fits, which lets any primitive fit
            // any primitive parameter; Coerce then converts, so a long 5 for an int parameter
            // becomes 5 through Convert.ChangeType.
            var ctor = type.GetConstructors().FirstOrDefault(c => c.GetParameters().Length == args.Length && c.GetParameters().Select((p, i) => Fits(args[i], p.ParameterType)).All(f => f));
            if (ctor == null)
                throw new MissingMethodException(className + ".<init>" + signature + " is not in the replacement " + type.Name);
            return ctor.Invoke(ctor.GetParameters().Select((p, i) => Coerce(args[i], p.ParameterType)).ToArray());
        }

        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature, params JValue[] constructorParameters)
        {
            // Walks up from the managed type to the first base whose [Register] name has a
            // [JavaClass] type, so a managed subclass gets an instance of its bound base's Java
            // class; no such base gives a zero handle.
            for (var t = type; t != null; t = t.BaseType)
            {
                var name = ((RegisterAttribute)Attribute.GetCustomAttribute(t, typeof(RegisterAttribute), false))?.Name;
                if (name != null && Replacement(name) != null)
                    return HandleOf(Create(name, jniCtorSignature, Arguments(constructorParameters, jniCtorSignature)));
            }
            return IntPtr.Zero;
        }

        public static unsafe IntPtr StartCreateInstance(Type type, string jniCtorSignature, JValue* constructorParameters)
        {
            return StartCreateInstance(type, jniCtorSignature, Copy(constructorParameters, jniCtorSignature));
        }

        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
        {
            var ctor = MemberOf(constructorId);
            return ctor == null ? IntPtr.Zero : HandleOf(Create(ctor.Class, ctor.Signature, Arguments(constructorParameters, ctor.Signature)));
        }

        public static unsafe IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
        {
            return StartCreateInstance(jclass, constructorId, Copy(constructorParameters, MemberOf(constructorId)?.Signature));
        }

        public static IntPtr StartCreateInstance(string jniClassName, string jniCtorSignature, params JValue[] constructorParameters)
        {
            return HandleOf(Create(jniClassName, jniCtorSignature, Arguments(constructorParameters, jniCtorSignature)));
        }

        /// <summary>
        /// These do nothing: the object is already fully built by StartCreateInstance.
        /// </summary>
        public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters) { }
        public static unsafe void FinishCreateInstance(IntPtr instance, string jniCtorSignature, JValue* constructorParameters) { }
        public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters) { }
        public static unsafe void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) { }

        /// <summary>
        /// Java code's call of a method on a Java object: a managed subclass's peer takes it through the binding's connector
        /// (its override, or the binding's own member), else the replacement's member of that Java name runs.
        /// </summary>
        public static object CallVirtual(object target, string name, string signature, params object[] args)
        {
            if (target == null)
                throw new NullReferenceException("Java call of " + name + " on null");
            Java.Lang.Object peer = null;
            var handle = HandleOf(target);
            lock (gate)
                peers.TryGetValue(handle, out peer);
            if (peer != null && IsManagedSubclass(peer))
                return CallPeer(peer, handle, name, signature, args);
            return Invoke(target, name, signature, args);
        }

        /// <summary>A managed subclass (no binding type of the library): Java's calls on it reach its managed overrides.</summary>
        static bool IsManagedSubclass(Java.Lang.Object peer)
        {
            var register = (RegisterAttribute)Attribute.GetCustomAttribute(peer.GetType(), typeof(RegisterAttribute), false);
            return register == null || !register.DoNotGenerateAcw;
        }

        static object CallPeer(Java.Lang.Object peer, IntPtr handle, string name, string signature, object[] args)
        {
            for (var type = peer.GetType(); type != null; type = type.BaseType)
            {
                foreach (var method in type.GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    var register = (RegisterAttribute)Attribute.GetCustomAttribute(method, typeof(RegisterAttribute), false);
                    if (register == null || register.Name != name || register.Signature != signature || string.IsNullOrEmpty(register.Connector))
                        continue;
                    // The connector name is the part before ':'; its static method returns the
                    // delegate Java would call, which takes the JNI environment (zero here) and
                    // the object handle ahead of the Java arguments.
                    var connector = type.GetMethod(register.Connector.Split(':')[0], System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                    if (connector == null)
                        continue;
                    var callback = (Delegate)connector.Invoke(null, null);
                    var parameters = callback.Method.GetParameters();
                    var values = new object[parameters.Length];
                    values[0] = IntPtr.Zero;
                    values[1] = handle;
                    for (var i = 2; i < parameters.Length; i++)
                    {
                        var arg = i - 2 < args.Length ? args[i - 2] : null;
                        values[i] = parameters[i].ParameterType == typeof(IntPtr) ? HandleOf(arg) : Coerce(arg, parameters[i].ParameterType);
                    }
                    var result = callback.DynamicInvoke(values);
                    // A handle returned by the callback is turned back into its object.
                    return result is IntPtr pointer ? ObjectOf(pointer) : result;
                }
            }
            // No registered method of that name and signature: the Java-side object's own member
            // runs instead.
            return Invoke(ObjectOf(handle), name, signature, args);
        }

        /// <summary>Runs the replacement's member of the Java name (a method, else a Java getter/setter as a property).</summary>
        static object Invoke(object target, string name, string signature, object[] args)
        {
            if (target == null)
                return null;
            var candidates = target.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public)
                .Where(m => m.Name == name && m.GetParameters().Length == args.Length).ToList();
            // Candidates share the Java name and argument count; the first whose parameters all
            // fit wins, else the first of that count, whose arguments Coerce then converts or
            // passes through.
            var chosen = candidates.FirstOrDefault(m => m.GetParameters().Select((p, i) => Fits(args[i], p.ParameterType)).All(f => f)) ?? candidates.FirstOrDefault();
            if (chosen == null)
                throw new MissingMethodException((JavaName(target) ?? target.GetType().Name) + "." + name + signature + " is not in the replacement " + target.GetType().Name);
            return chosen.Invoke(chosen.IsStatic ? null : target, chosen.GetParameters().Select((p, i) => Coerce(args[i], p.ParameterType)).ToArray());
        }

        static object Call(IntPtr jobject, IntPtr jmethod, JValue[] parms, bool isVirtual)
        {
            var method = MemberOf(jmethod);
            var target = ObjectOf(jobject);
            if (method == null || target == null)
                return null;
            var args = Arguments(parms, method.Signature);
            return isVirtual ? CallVirtual(target, method.Name, method.Signature, args) : Invoke(target, method.Name, method.Signature, args);
        }

        static unsafe object Call(IntPtr jobject, IntPtr jmethod, JValue* parms, bool isVirtual)
        {
            return Call(jobject, jmethod, Copy(parms, MemberOf(jmethod)?.Signature), isVirtual);
        }

        static T As<T>(object value)
        {
            // A null result gives the default (false, 0); any other result goes through
            // Convert.ChangeType, which throws when it cannot convert.
            return value == null ? default(T) : (T)Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
        }

        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return HandleOf(Call(jobject, jmethod, parms, true)); }
        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) { return HandleOf(Call(jobject, jmethod, parms, true)); }
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) { Call(jobject, jmethod, parms, true); }
        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) { Call(jobject, jmethod, parms, true); }
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return As<bool>(Call(jobject, jmethod, parms, true)); }
        public static unsafe bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) { return As<bool>(Call(jobject, jmethod, parms, true)); }
        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return As<int>(Call(jobject, jmethod, parms, true)); }
        public static unsafe int CallIntMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) { return As<int>(Call(jobject, jmethod, parms, true)); }
        public static float CallFloatMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return As<float>(Call(jobject, jmethod, parms, true)); }
        public static unsafe float CallFloatMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) { return As<float>(Call(jobject, jmethod, parms, true)); }

        /// <summary>
        /// Nonvirtual calls go straight to Invoke, so a managed subclass's overrides are not
        /// reached.
        /// </summary>
        public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return HandleOf(Call(jobject, jmethod, parms, false)); }
        public static unsafe IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return HandleOf(Call(jobject, jmethod, parms, false)); }
        public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { Call(jobject, jmethod, parms, false); }
        public static unsafe void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { Call(jobject, jmethod, parms, false); }
        public static bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return As<bool>(Call(jobject, jmethod, parms, false)); }
        public static unsafe bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return As<bool>(Call(jobject, jmethod, parms, false)); }
        public static int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return As<int>(Call(jobject, jmethod, parms, false)); }
        public static unsafe int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return As<int>(Call(jobject, jmethod, parms, false)); }
        public static float CallNonvirtualFloatMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return As<float>(Call(jobject, jmethod, parms, false)); }
        public static unsafe float CallNonvirtualFloatMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return As<float>(Call(jobject, jmethod, parms, false)); }

        static object CallStatic(IntPtr jclass, IntPtr jmethod, JValue[] parms)
        {
            var method = MemberOf(jmethod);
            var type = method == null ? null : Replacement(method.Class);
            if (type == null)
                return null;
            var args = Arguments(parms, method.Signature);
            // Static methods are picked by name and argument count only; of several overloads with
            // the same count, the first that reflection lists runs.
            var chosen = type.GetMethods(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public).FirstOrDefault(m => m.Name == method.Name && m.GetParameters().Length == args.Length);
            if (chosen == null)
                throw new MissingMethodException(method.Class + "." + method.Name + method.Signature + " is not in the replacement " + type.Name);
            return chosen.Invoke(null, chosen.GetParameters().Select((p, i) => Coerce(args[i], p.ParameterType)).ToArray());
        }

        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return HandleOf(CallStatic(jclass, jmethod, parms)); }
        public static unsafe IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) { return HandleOf(CallStatic(jclass, jmethod, Copy(parms, MemberOf(jmethod)?.Signature))); }
        public static void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) { CallStatic(jclass, jmethod, parms); }
        public static unsafe void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) { CallStatic(jclass, jmethod, Copy(parms, MemberOf(jmethod)?.Signature)); }
        public static bool CallStaticBooleanMethod(IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return As<bool>(CallStatic(jclass, jmethod, parms)); }
        public static unsafe bool CallStaticBooleanMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) { return As<bool>(CallStatic(jclass, jmethod, Copy(parms, MemberOf(jmethod)?.Signature))); }

        static object Field(object target, Type type, string name)
        {
            // A public field of that name is read first, else a public property.
            var field = type?.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            if (field != null)
                return field.GetValue(field.IsStatic ? null : target);
            var property = type?.GetProperty(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            return property?.GetValue(property.GetMethod.IsStatic ? null : target);
        }

        static void SetFieldValue(object target, Type type, string name, object value)
        {
            var field = type?.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            // Only public fields are written; a name that is a property or unknown is ignored.
            if (field != null)
                field.SetValue(field.IsStatic ? null : target, Coerce(value, field.FieldType));
        }

        public static IntPtr GetObjectField(IntPtr jobject, IntPtr jfieldID) { var t = ObjectOf(jobject); return HandleOf(Field(t, t?.GetType(), MemberOf(jfieldID)?.Name)); }
        public static bool GetBooleanField(IntPtr jobject, IntPtr jfieldID) { var t = ObjectOf(jobject); return As<bool>(Field(t, t?.GetType(), MemberOf(jfieldID)?.Name)); }
        public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr jfieldID) { var f = MemberOf(jfieldID); return HandleOf(f == null ? null : Field(null, Replacement(f.Class), f.Name)); }
        public static void SetField(IntPtr jobject, IntPtr jfieldID, IntPtr val) { var t = ObjectOf(jobject); SetFieldValue(t, t?.GetType(), MemberOf(jfieldID)?.Name, ObjectOf(val)); }
        public static void SetField(IntPtr jobject, IntPtr jfieldID, bool val) { var t = ObjectOf(jobject); SetFieldValue(t, t?.GetType(), MemberOf(jfieldID)?.Name, val); }
        public static void SetField(IntPtr jobject, IntPtr jfieldID, int val) { var t = ObjectOf(jobject); SetFieldValue(t, t?.GetType(), MemberOf(jfieldID)?.Name, val); }
        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, IntPtr val) { var f = MemberOf(jfieldID); if (f != null) SetFieldValue(null, Replacement(f.Class), f.Name, ObjectOf(val)); }
        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, bool val) { var f = MemberOf(jfieldID); if (f != null) SetFieldValue(null, Replacement(f.Class), f.Name, val); }
        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, int val) { var f = MemberOf(jfieldID); if (f != null) SetFieldValue(null, Replacement(f.Class), f.Name, val); }

        /// <summary>A Java array (or list) as managed elements of the element type.</summary>
        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
        {
            // Works on any enumerable the handle stands for, including lists made by
            // JavaList.ToLocalJniHandle; any other object gives null.
            var items = (ObjectOf(array_ptr) as IEnumerable)?.Cast<object>().ToList();
            if (items == null)
                return null;
            var array = Array.CreateInstance(element_type, items.Count);
            for (var i = 0; i < items.Count; i++)
                array.SetValue(Managed(items[i], element_type), i);
            return array;
        }

        public static T[] GetArray<T>(IntPtr array_ptr) { return (T[])GetArray(array_ptr, JniHandleOwnership.DoNotTransfer, typeof(T)); }
        public static IntPtr NewArray<T>(T[] array) { return array == null ? IntPtr.Zero : HandleOf(array.Cast<object>().Select(JavaSide).ToArray()); }
        /// <summary>
        /// Both CopyArray overloads do nothing, unlike Mono.Android, which copies the elements
        /// between the Java and managed arrays.
        /// </summary>
        public static void CopyArray<T>(IntPtr src, T[] dest) { }
        public static void CopyArray<T>(T[] src, IntPtr dest) { }

        /// <summary>An element handed from Java to managed code: a Java object of a replacement becomes its binding instance.</summary>
        internal static object Managed(object value, Type wanted)
        {
            if (value == null || JavaName(value) == null)
                return value;
            return ToManaged(HandleOf(value), typeof(IJavaObject).IsAssignableFrom(wanted) ? wanted : typeof(Java.Lang.Object));
        }

        /// <summary>A value handed from managed code to Java: a binding instance becomes the Java object behind it.</summary>
        internal static object JavaSide(object value)
        {
            if (value is IJavaObject java && java.Handle != IntPtr.Zero)
                return ObjectOf(java.Handle) ?? value;
            return value;
        }
    }

    public static class TypeManager
    {
        /// <summary>
        /// Registration is ignored and every lookup gives null: there is no Java type map here.
        /// </summary>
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
        public static IList FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            var items = JNIEnv.ObjectOf(handle) as IEnumerable;
            return items == null ? null : items.Cast<object>().Select(item => JNIEnv.Managed(item, typeof(Java.Lang.Object))).ToList();
        }

        public static IntPtr ToLocalJniHandle(IList items) { return items == null ? IntPtr.Zero : JNIEnv.HandleOf(items.Cast<object>().Select(JNIEnv.JavaSide).ToList()); }
    }

    public class JavaDictionary : Java.Lang.Object
    {
        /// <summary>
        /// Dictionaries are not carried across here: always null and a zero handle.
        /// </summary>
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
        /// <summary>
        /// Streams are not carried across here: the invokers always give null and the adapters zero
        /// handles.
        /// </summary>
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
            // A plain as cast: a mismatched type gives null, where Mono.Android checks the Java
            // type and throws InvalidCastException.
            return instance as TResult;
        }

        public static T[] ToArray<T>(this Java.Lang.Object value)
        {
            // Only a JavaObjectArray gives elements; any other object, or null, gives null.
            return (value as Java.Lang.JavaObjectArray)?.Items.Cast<T>().ToArray();
        }
    }
}
