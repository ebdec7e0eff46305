/*
 * Exposes the Java class org/htmlcleaner/XmlSerializer to managed code through JNI, and lets Java
 * call back into managed subclasses. Each bound Java method has three parts. The first is a cached
 * method ID that the managed virtual method uses to call into Java. The second is a static n_
 * callback that Java reaches when a managed subclass overrides that method. The third is a
 * Get…Handler that lazily builds and caches the delegate for that callback and is named in the
 * method's Register attribute. Managed calls compare GetType() with ThresholdType to choose
 * between a virtual JNI call and a nonvirtual call to ThresholdClass. String and stream arguments
 * become JNI local references before a call and are deleted after it.
 */
using System;
using Android.Runtime;

namespace Org.Htmlcleaner
{
    /// <summary>
    /// Register ties this managed type to the Java class name used by FindClass below.
    /// DoNotGenerateAcw=true tells the build not to emit a Java wrapper class for this type,
    /// because the bound Java class already exists.
    /// </summary>
    [Register("org/htmlcleaner/XmlSerializer", DoNotGenerateAcw=true)]
    public abstract class XmlSerializer : Org.Htmlcleaner.Serializer
    {
        /// <summary>
        /// Cached JNI class reference. It stays IntPtr.Zero until class_ref is first read, and
        /// FindClass then fills it through the ref parameter so later reads skip the lookup.
        /// </summary>
        internal static IntPtr java_class_handle;
        /// <summary>
        /// Every cached method-ID lookup in this type and the exact-type constructor path resolve
        /// against this property, so the Java class is looked up on first use rather than when the
        /// type loads.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass("org/htmlcleaner/XmlSerializer", ref java_class_handle);
            }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType together decide how each wrapper dispatches. A subclass
        /// that overrides them moves the point at which calls stop being virtual.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// Each wrapper compares this with GetType(). Equality selects a plain virtual JNI call;
        /// anything else selects a nonvirtual call into ThresholdClass.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (XmlSerializer); }
        }

        /// <summary>
        /// Used when a Java object already exists and a managed wrapper is made for it. transfer
        /// tells the base class whether this wrapper takes ownership of javaReference or only
        /// borrows it.
        /// </summary>
        protected XmlSerializer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Cached JNI ID of the Java constructor taking CleanerProperties. It is looked up only on
        /// the exact-type path below and stays zero until then.
        /// </summary>
        static IntPtr id_ctor_Lorg_htmlcleaner_CleanerProperties_;
        /// <summary>
        /// Creates a new Java object and binds it to this managed instance. Passing IntPtr.Zero to
        /// the base leaves Handle empty so that the body can fill it.
        /// </summary>
        [Register (".ctor", "(Lorg/htmlcleaner/CleanerProperties;)V", "")]
        protected unsafe XmlSerializer (global::Org.Htmlcleaner.CleanerProperties p0)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If a handle is already attached when this body runs, this instance already has a
            // Java object. Creating a second one would leave two Java objects for one managed
            // instance, so the constructor returns early.
            if (Handle != IntPtr.Zero)
                return;

            // For a managed subclass, the Java object must be an instance of the Java class
            // registered for that subclass, not of org/htmlcleaner/XmlSerializer. The instance is
            // therefore created from GetType(), and the constructor is found by its signature
            // string instead of the cached ID.
            if (GetType () != typeof (XmlSerializer)) {
                SetHandle (
                        JNIEnv.StartCreateInstance (GetType (), "(Lorg/htmlcleaner/CleanerProperties;)V", new JValue (p0)),
                        JniHandleOwnership.TransferLocalRef);
                // SetHandle runs between StartCreateInstance and FinishCreateInstance, so Handle
                // is already bound to this managed object when construction is finished. p0 is
                // passed a second time for that finishing step.
                JNIEnv.FinishCreateInstance (Handle, "(Lorg/htmlcleaner/CleanerProperties;)V", new JValue (p0));
                return;
            }

            // Lazy one-time lookup, reached only when GetType() is exactly XmlSerializer. Later
            // constructions reuse the stored ID.
            if (id_ctor_Lorg_htmlcleaner_CleanerProperties_ == IntPtr.Zero)
                id_ctor_Lorg_htmlcleaner_CleanerProperties_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/htmlcleaner/CleanerProperties;)V");
            // TransferLocalRef hands the new local reference to this object, so no separate
            // DeleteLocalRef is needed on either construction path.
            SetHandle (
                    JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_htmlcleaner_CleanerProperties_, new JValue (p0)),
                    JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_htmlcleaner_CleanerProperties_, new JValue (p0));
        }


        /// <summary>
        /// Delegate for Java-to-managed calls of dontEscape. It is null until the handler below
        /// first runs and is reused after that. Holding it in a static field keeps it reachable for
        /// as long as the type is loaded.
        /// </summary>
        static Delegate cb_dontEscape_Lorg_htmlcleaner_TagNode_;
#pragma warning disable 0169
        /// <summary>
        /// Found by name through the third argument of the Register attribute on DontEscape, not
        /// called directly from C#. It builds the delegate at most once per cached field and
        /// returns the same instance on later calls.
        /// </summary>
        static Delegate GetDontEscape_Lorg_htmlcleaner_TagNode_Handler ()
        {
            if (cb_dontEscape_Lorg_htmlcleaner_TagNode_ == null)
                cb_dontEscape_Lorg_htmlcleaner_TagNode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_DontEscape_Lorg_htmlcleaner_TagNode_);
            return cb_dontEscape_Lorg_htmlcleaner_TagNode_;
        }

        /// <summary>
        /// Runs when Java calls dontEscape on the Java object of a managed subclass that overrides
        /// DontEscape. The incoming handles belong to the JNI call frame, so they are wrapped with
        /// DoNotTransfer and are not taken over. The call on __this dispatches virtually to the
        /// managed override, and its bool goes straight back to Java.
        /// </summary>
        static bool n_DontEscape_Lorg_htmlcleaner_TagNode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Org.Htmlcleaner.XmlSerializer __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.XmlSerializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // A Java TagNode arrives as a raw handle and is turned into its managed wrapper. The
            // wrapper does not own the reference, because Java still holds it for the duration of
            // the call.
            global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
            bool __ret = __this.DontEscape (p0);
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID of the Java method dontEscape(TagNode) on class_ref. It is zero until the
        /// first managed call to DontEscape.
        /// </summary>
        static IntPtr id_dontEscape_Lorg_htmlcleaner_TagNode_;
        /// <summary>
        /// Managed entry for Java's dontEscape. Register names the JNI signature and the handler
        /// above, which is how an override is connected back to Java.
        /// </summary>
        [Register ("dontEscape", "(Lorg/htmlcleaner/TagNode;)Z", "GetDontEscape_Lorg_htmlcleaner_TagNode_Handler")]
        protected virtual unsafe bool DontEscape (global::Org.Htmlcleaner.TagNode p0)
        {
            if (id_dontEscape_Lorg_htmlcleaner_TagNode_ == IntPtr.Zero)
                id_dontEscape_Lorg_htmlcleaner_TagNode_ = JNIEnv.GetMethodID (class_ref, "dontEscape", "(Lorg/htmlcleaner/TagNode;)Z");
            // Suppose Foo : XmlSerializer overrides DontEscape and calls base. GetType() is Foo,
            // which differs from ThresholdType, so the nonvirtual branch runs the Java
            // implementation in ThresholdClass. A virtual call would be routed back through
            // n_DontEscape into Foo.DontEscape again and repeat. That branch looks up the ID on
            // ThresholdClass on each call instead of using the cached one, because ThresholdClass
            // can be overridden.
            if (GetType () == ThresholdType)
                return JNIEnv.CallBooleanMethod  (Handle, id_dontEscape_Lorg_htmlcleaner_TagNode_, new JValue (p0));
            else
                return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "dontEscape", "(Lorg/htmlcleaner/TagNode;)Z"), new JValue (p0));
        }

        /// <summary>
        /// Callback delegate for Java's escapeXml. It follows the same lazy, cached pattern as the
        /// dontEscape delegate, and its Func signature returns IntPtr because the Java method
        /// returns an object.
        /// </summary>
        static Delegate cb_escapeXml_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetEscapeXml_Ljava_lang_String_Handler ()
        {
            if (cb_escapeXml_Ljava_lang_String_ == null)
                cb_escapeXml_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_EscapeXml_Ljava_lang_String_);
            return cb_escapeXml_Ljava_lang_String_;
        }

        /// <summary>
        /// Converts the incoming Java string to a managed string, calls the managed override, and
        /// turns the result into a new Java string local reference. That reference is returned as
        /// the JNI result, so it is not deleted here.
        /// </summary>
        static IntPtr n_EscapeXml_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Org.Htmlcleaner.XmlSerializer __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.XmlSerializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.NewString (__this.EscapeXml (p0));
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID for escapeXml(String), filled on first use.
        /// </summary>
        static IntPtr id_escapeXml_Ljava_lang_String_;
        [Register ("escapeXml", "(Ljava/lang/String;)Ljava/lang/String;", "GetEscapeXml_Ljava_lang_String_Handler")]
        protected virtual unsafe string EscapeXml (string p0)
        {
            if (id_escapeXml_Ljava_lang_String_ == IntPtr.Zero)
                id_escapeXml_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "escapeXml", "(Ljava/lang/String;)Ljava/lang/String;");
            // A managed string cannot be placed in a JValue directly, so it is first copied into a
            // new Java string local reference. That reference belongs to this method and is
            // deleted after the call.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            string __ret;
            // GetString with TransferLocalRef converts the Java string returned by the call and
            // also takes the local reference it came back in, so only native_p0 needs an explicit
            // delete.
            if (GetType () == ThresholdType)
                __ret = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_escapeXml_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
            else
                __ret = JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "escapeXml", "(Ljava/lang/String;)Ljava/lang/String;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
            // Runs after either branch and releases the argument string created above.
            JNIEnv.DeleteLocalRef (native_p0);
            return __ret;
        }

        /// <summary>
        /// Delegate cache for the one-argument getXmlAsString callback. The two-argument overload
        /// keeps its own fields, because the Java overloads share one name and are told apart only
        /// by their JNI signatures.
        /// </summary>
        static Delegate cb_getXmlAsString_Lorg_htmlcleaner_TagNode_;
#pragma warning disable 0169
        static Delegate GetGetXmlAsString_Lorg_htmlcleaner_TagNode_Handler ()
        {
            if (cb_getXmlAsString_Lorg_htmlcleaner_TagNode_ == null)
                cb_getXmlAsString_Lorg_htmlcleaner_TagNode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetXmlAsString_Lorg_htmlcleaner_TagNode_);
            return cb_getXmlAsString_Lorg_htmlcleaner_TagNode_;
        }

        /// <summary>
        /// The TagNode is wrapped without ownership, and the managed result is returned to Java as
        /// a new Java string reference.
        /// </summary>
        static IntPtr n_GetXmlAsString_Lorg_htmlcleaner_TagNode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Org.Htmlcleaner.XmlSerializer __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.XmlSerializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.NewString (__this.GetXmlAsString (p0));
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID for getXmlAsString(TagNode). The second overload's ID is stored separately
        /// under its longer signature.
        /// </summary>
        static IntPtr id_getXmlAsString_Lorg_htmlcleaner_TagNode_;
        /// <summary>
        /// Public managed entry. It needs no argument conversion, because a TagNode is already a
        /// Java object wrapper that JValue passes by its handle.
        /// </summary>
        [Register ("getXmlAsString", "(Lorg/htmlcleaner/TagNode;)Ljava/lang/String;", "GetGetXmlAsString_Lorg_htmlcleaner_TagNode_Handler")]
        public virtual unsafe string GetXmlAsString (global::Org.Htmlcleaner.TagNode p0)
        {
            if (id_getXmlAsString_Lorg_htmlcleaner_TagNode_ == IntPtr.Zero)
                id_getXmlAsString_Lorg_htmlcleaner_TagNode_ = JNIEnv.GetMethodID (class_ref, "getXmlAsString", "(Lorg/htmlcleaner/TagNode;)Ljava/lang/String;");
            // As in the other wrappers, the ID from class_ref is used only for the virtual call.
            // The returned local reference is converted and consumed by GetString.
            if (GetType () == ThresholdType)
                return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getXmlAsString_Lorg_htmlcleaner_TagNode_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
            else
                return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getXmlAsString", "(Lorg/htmlcleaner/TagNode;)Ljava/lang/String;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Delegate cache for the getXmlAsString(TagNode, String) callback. Its Func has one more
        /// IntPtr parameter than the single-argument form.
        /// </summary>
        static Delegate cb_getXmlAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetGetXmlAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Handler ()
        {
            if (cb_getXmlAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ == null)
                cb_getXmlAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetXmlAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_);
            return cb_getXmlAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_;
        }

        /// <summary>
        /// Two arguments arrive: the TagNode is wrapped without ownership and the Java string is
        /// copied into a managed string before the managed overload is called.
        /// </summary>
        static IntPtr n_GetXmlAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Org.Htmlcleaner.XmlSerializer __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.XmlSerializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
            string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.NewString (__this.GetXmlAsString (p0, p1));
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID for the two-argument getXmlAsString, looked up by its full signature.
        /// </summary>
        static IntPtr id_getXmlAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_;
        [Register ("getXmlAsString", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;)Ljava/lang/String;", "GetGetXmlAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Handler")]
        public virtual unsafe string GetXmlAsString (global::Org.Htmlcleaner.TagNode p0, string p1)
        {
            if (id_getXmlAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ == IntPtr.Zero)
                id_getXmlAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getXmlAsString", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;)Ljava/lang/String;");
            // Only the string argument needs a new local reference. p0 is passed through JValue as
            // its existing handle.
            IntPtr native_p1 = JNIEnv.NewString (p1);
            string __ret;
            if (GetType () == ThresholdType)
                __ret = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getXmlAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_, new JValue (p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
            else
                __ret = JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getXmlAsString", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;)Ljava/lang/String;"), new JValue (p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
            // Releases the string argument after the call has returned, whichever branch ran.
            JNIEnv.DeleteLocalRef (native_p1);
            return __ret;
        }

        /// <summary>
        /// Delegate cache for the isMinimizedTagSyntax callback, which returns a bool like
        /// dontEscape.
        /// </summary>
        static Delegate cb_isMinimizedTagSyntax_Lorg_htmlcleaner_TagNode_;
#pragma warning disable 0169
        static Delegate GetIsMinimizedTagSyntax_Lorg_htmlcleaner_TagNode_Handler ()
        {
            if (cb_isMinimizedTagSyntax_Lorg_htmlcleaner_TagNode_ == null)
                cb_isMinimizedTagSyntax_Lorg_htmlcleaner_TagNode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsMinimizedTagSyntax_Lorg_htmlcleaner_TagNode_);
            return cb_isMinimizedTagSyntax_Lorg_htmlcleaner_TagNode_;
        }

        /// <summary>
        /// Wraps the TagNode without ownership and returns the managed override's bool unchanged.
        /// </summary>
        static bool n_IsMinimizedTagSyntax_Lorg_htmlcleaner_TagNode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Org.Htmlcleaner.XmlSerializer __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.XmlSerializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
            bool __ret = __this.IsMinimizedTagSyntax (p0);
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID for isMinimizedTagSyntax(TagNode).
        /// </summary>
        static IntPtr id_isMinimizedTagSyntax_Lorg_htmlcleaner_TagNode_;
        [Register ("isMinimizedTagSyntax", "(Lorg/htmlcleaner/TagNode;)Z", "GetIsMinimizedTagSyntax_Lorg_htmlcleaner_TagNode_Handler")]
        protected virtual unsafe bool IsMinimizedTagSyntax (global::Org.Htmlcleaner.TagNode p0)
        {
            if (id_isMinimizedTagSyntax_Lorg_htmlcleaner_TagNode_ == IntPtr.Zero)
                id_isMinimizedTagSyntax_Lorg_htmlcleaner_TagNode_ = JNIEnv.GetMethodID (class_ref, "isMinimizedTagSyntax", "(Lorg/htmlcleaner/TagNode;)Z");
            // The bool result needs no conversion, and no local references are created, so no
            // cleanup follows.
            if (GetType () == ThresholdType)
                return JNIEnv.CallBooleanMethod  (Handle, id_isMinimizedTagSyntax_Lorg_htmlcleaner_TagNode_, new JValue (p0));
            else
                return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isMinimizedTagSyntax", "(Lorg/htmlcleaner/TagNode;)Z"), new JValue (p0));
        }

        /// <summary>
        /// Delegate cache for the serializeEndTag callback. It is an Action because the Java method
        /// returns void, and its last parameter is a plain bool matching the Z in the signature.
        /// </summary>
        static Delegate cb_serializeEndTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z;
#pragma warning disable 0169
        static Delegate GetSerializeEndTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ZHandler ()
        {
            if (cb_serializeEndTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z == null)
                cb_serializeEndTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_SerializeEndTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z);
            return cb_serializeEndTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z;
        }

        /// <summary>
        /// Wraps both the TagNode and the Java Writer without ownership, then passes the bool
        /// straight through to the managed override.
        /// </summary>
        static void n_SerializeEndTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
        {
            global::Org.Htmlcleaner.XmlSerializer __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.XmlSerializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
            // The Writer stays a Java object wrapped as Java.IO.Writer, so managed code writes to
            // the same Java writer the caller passed in.
            global::Java.IO.Writer p1 = global::Java.Lang.Object.GetObject<global::Java.IO.Writer> (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.SerializeEndTag (p0, p1, p2);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID for serializeEndTag(TagNode, Writer, boolean).
        /// </summary>
        static IntPtr id_serializeEndTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z;
        [Register ("serializeEndTag", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;Z)V", "GetSerializeEndTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ZHandler")]
        protected virtual unsafe void SerializeEndTag (global::Org.Htmlcleaner.TagNode p0, global::Java.IO.Writer p1, bool p2)
        {
            if (id_serializeEndTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z == IntPtr.Zero)
                id_serializeEndTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z = JNIEnv.GetMethodID (class_ref, "serializeEndTag", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;Z)V");
            // All three arguments go into JValue as they are: two existing Java handles and a
            // bool. Nothing is allocated here, so nothing needs deleting.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_serializeEndTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z, new JValue (p0), new JValue (p1), new JValue (p2));
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "serializeEndTag", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;Z)V"), new JValue (p0), new JValue (p1), new JValue (p2));
        }

        /// <summary>
        /// Delegate cache for the serializeOpenTag callback, with the same parameter shape as
        /// serializeEndTag.
        /// </summary>
        static Delegate cb_serializeOpenTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z;
#pragma warning disable 0169
        static Delegate GetSerializeOpenTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ZHandler ()
        {
            if (cb_serializeOpenTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z == null)
                cb_serializeOpenTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_SerializeOpenTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z);
            return cb_serializeOpenTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z;
        }

        /// <summary>
        /// Same wrapping as the end-tag callback, but it forwards to SerializeOpenTag.
        /// </summary>
        static void n_SerializeOpenTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
        {
            global::Org.Htmlcleaner.XmlSerializer __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.XmlSerializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Java.IO.Writer p1 = global::Java.Lang.Object.GetObject<global::Java.IO.Writer> (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.SerializeOpenTag (p0, p1, p2);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID for serializeOpenTag(TagNode, Writer, boolean).
        /// </summary>
        static IntPtr id_serializeOpenTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z;
        [Register ("serializeOpenTag", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;Z)V", "GetSerializeOpenTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ZHandler")]
        protected virtual unsafe void SerializeOpenTag (global::Org.Htmlcleaner.TagNode p0, global::Java.IO.Writer p1, bool p2)
        {
            if (id_serializeOpenTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z == IntPtr.Zero)
                id_serializeOpenTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z = JNIEnv.GetMethodID (class_ref, "serializeOpenTag", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;Z)V");
            // Same dispatch choice as the other wrappers; only the Java method name differs from
            // the end-tag wrapper.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_serializeOpenTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z, new JValue (p0), new JValue (p1), new JValue (p2));
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "serializeOpenTag", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;Z)V"), new JValue (p0), new JValue (p1), new JValue (p2));
        }

        /// <summary>
        /// Delegate cache for the writeXml callback, whose three object parameters all arrive as
        /// IntPtr.
        /// </summary>
        static Delegate cb_writeXml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetWriteXml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_Handler ()
        {
            if (cb_writeXml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_ == null)
                cb_writeXml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_WriteXml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_);
            return cb_writeXml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_;
        }

        /// <summary>
        /// Wraps the TagNode and Writer without ownership and copies the Java string into a managed
        /// string before calling WriteXml.
        /// </summary>
        static void n_WriteXml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
        {
            global::Org.Htmlcleaner.XmlSerializer __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.XmlSerializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Java.IO.Writer p1 = global::Java.Lang.Object.GetObject<global::Java.IO.Writer> (native_p1, JniHandleOwnership.DoNotTransfer);
            string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
            __this.WriteXml (p0, p1, p2);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID for writeXml(TagNode, Writer, String).
        /// </summary>
        static IntPtr id_writeXml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_;
        [Register ("writeXml", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;Ljava/lang/String;)V", "GetWriteXml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_Handler")]
        public virtual unsafe void WriteXml (global::Org.Htmlcleaner.TagNode p0, global::Java.IO.Writer p1, string p2)
        {
            if (id_writeXml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_ == IntPtr.Zero)
                id_writeXml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "writeXml", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;Ljava/lang/String;)V");
            // Only the third argument is converted; the TagNode and Writer already have Java
            // handles.
            IntPtr native_p2 = JNIEnv.NewString (p2);
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_writeXml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_, new JValue (p0), new JValue (p1), new JValue (native_p2));
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeXml", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;Ljava/lang/String;)V"), new JValue (p0), new JValue (p1), new JValue (native_p2));
            // Releases the string created for the call after either branch has run.
            JNIEnv.DeleteLocalRef (native_p2);
        }

        /// <summary>
        /// Delegate cache for the two-argument writeXmlToFile callback. The three-argument overload
        /// has its own cache below.
        /// </summary>
        static Delegate cb_writeXmlToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetWriteXmlToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Handler ()
        {
            if (cb_writeXmlToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ == null)
                cb_writeXmlToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_WriteXmlToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_);
            return cb_writeXmlToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_;
        }

        /// <summary>
        /// Copies the Java string to a managed string and forwards it with the wrapped TagNode to
        /// the managed overload.
        /// </summary>
        static void n_WriteXmlToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Org.Htmlcleaner.XmlSerializer __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.XmlSerializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
            string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.WriteXmlToFile (p0, p1);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID for writeXmlToFile(TagNode, String).
        /// </summary>
        static IntPtr id_writeXmlToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_;
        [Register ("writeXmlToFile", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;)V", "GetWriteXmlToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Handler")]
        public virtual unsafe void WriteXmlToFile (global::Org.Htmlcleaner.TagNode p0, string p1)
        {
            if (id_writeXmlToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ == IntPtr.Zero)
                id_writeXmlToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "writeXmlToFile", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;)V");
            // The managed string becomes a Java string local reference for the duration of the
            // call.
            IntPtr native_p1 = JNIEnv.NewString (p1);
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_writeXmlToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_, new JValue (p0), new JValue (native_p1));
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeXmlToFile", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;)V"), new JValue (p0), new JValue (native_p1));
            // Deletes that string reference once the call has returned.
            JNIEnv.DeleteLocalRef (native_p1);
        }

        /// <summary>
        /// Delegate cache for writeXmlToFile(TagNode, String, String).
        /// </summary>
        static Delegate cb_writeXmlToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetWriteXmlToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_Handler ()
        {
            if (cb_writeXmlToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_writeXmlToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_WriteXmlToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_);
            return cb_writeXmlToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Both Java strings are copied to managed strings independently before the three-argument
        /// managed overload is called.
        /// </summary>
        static void n_WriteXmlToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
        {
            global::Org.Htmlcleaner.XmlSerializer __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.XmlSerializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
            string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
            string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
            __this.WriteXmlToFile (p0, p1, p2);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID for the three-argument writeXmlToFile, which is kept apart from the
        /// two-argument form by its signature.
        /// </summary>
        static IntPtr id_writeXmlToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_;
        [Register ("writeXmlToFile", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;Ljava/lang/String;)V", "GetWriteXmlToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe void WriteXmlToFile (global::Org.Htmlcleaner.TagNode p0, string p1, string p2)
        {
            if (id_writeXmlToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
                id_writeXmlToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "writeXmlToFile", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;Ljava/lang/String;)V");
            // Two separate local references are created here, one for each string, and both are
            // deleted after the call.
            IntPtr native_p1 = JNIEnv.NewString (p1);
            IntPtr native_p2 = JNIEnv.NewString (p2);
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_writeXmlToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_, new JValue (p0), new JValue (native_p1), new JValue (native_p2));
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeXmlToFile", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;Ljava/lang/String;)V"), new JValue (p0), new JValue (native_p1), new JValue (native_p2));
            // Deletes the two string references in the order they were created; neither is used
            // after the call.
            JNIEnv.DeleteLocalRef (native_p1);
            JNIEnv.DeleteLocalRef (native_p2);
        }

        /// <summary>
        /// Delegate cache for the writeXmlToStream callback that takes only a TagNode and an
        /// OutputStream.
        /// </summary>
        static Delegate cb_writeXmlToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_;
#pragma warning disable 0169
        static Delegate GetWriteXmlToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Handler ()
        {
            if (cb_writeXmlToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_ == null)
                cb_writeXmlToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_WriteXmlToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_);
            return cb_writeXmlToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_;
        }

        /// <summary>
        /// Runs when Java calls writeXmlToStream on an overriding managed subclass.
        /// </summary>
        static void n_WriteXmlToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Org.Htmlcleaner.XmlSerializer __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.XmlSerializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
            // The Java OutputStream handle is presented to managed code as a System.IO.Stream
            // through OutputStreamInvoker, without taking ownership of the handle.
            global::System.IO.Stream p1 = global::Android.Runtime.OutputStreamInvoker.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.WriteXmlToStream (p0, p1);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID for writeXmlToStream(TagNode, OutputStream).
        /// </summary>
        static IntPtr id_writeXmlToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_;
        [Register ("writeXmlToStream", "(Lorg/htmlcleaner/TagNode;Ljava/io/OutputStream;)V", "GetWriteXmlToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Handler")]
        public virtual unsafe void WriteXmlToStream (global::Org.Htmlcleaner.TagNode p0, global::System.IO.Stream p1)
        {
            if (id_writeXmlToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_ == IntPtr.Zero)
                id_writeXmlToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_ = JNIEnv.GetMethodID (class_ref, "writeXmlToStream", "(Lorg/htmlcleaner/TagNode;Ljava/io/OutputStream;)V");
            // The managed Stream is adapted into a Java OutputStream local reference so that Java
            // code can write into it. That reference is owned here and deleted after the call.
            IntPtr native_p1 = global::Android.Runtime.OutputStreamAdapter.ToLocalJniHandle (p1);
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_writeXmlToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_, new JValue (p0), new JValue (native_p1));
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeXmlToStream", "(Lorg/htmlcleaner/TagNode;Ljava/io/OutputStream;)V"), new JValue (p0), new JValue (native_p1));
            // Releases the stream adapter reference. Only the JNI reference is released; p1 is not
            // closed or disposed here.
            JNIEnv.DeleteLocalRef (native_p1);
        }

        /// <summary>
        /// Delegate cache for writeXmlToStream(TagNode, OutputStream, String).
        /// </summary>
        static Delegate cb_writeXmlToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetWriteXmlToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_Handler ()
        {
            if (cb_writeXmlToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_ == null)
                cb_writeXmlToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_WriteXmlToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_);
            return cb_writeXmlToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_;
        }

        /// <summary>
        /// Combines both conversions from the neighbouring callbacks: the stream through
        /// OutputStreamInvoker and the string through GetString, all without ownership.
        /// </summary>
        static void n_WriteXmlToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
        {
            global::Org.Htmlcleaner.XmlSerializer __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.XmlSerializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::System.IO.Stream p1 = global::Android.Runtime.OutputStreamInvoker.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
            string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
            __this.WriteXmlToStream (p0, p1, p2);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached ID for the three-argument writeXmlToStream.
        /// </summary>
        static IntPtr id_writeXmlToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_;
        [Register ("writeXmlToStream", "(Lorg/htmlcleaner/TagNode;Ljava/io/OutputStream;Ljava/lang/String;)V", "GetWriteXmlToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_Handler")]
        public virtual unsafe void WriteXmlToStream (global::Org.Htmlcleaner.TagNode p0, global::System.IO.Stream p1, string p2)
        {
            if (id_writeXmlToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_ == IntPtr.Zero)
                id_writeXmlToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "writeXmlToStream", "(Lorg/htmlcleaner/TagNode;Ljava/io/OutputStream;Ljava/lang/String;)V");
            // Creates two local references, one for the stream adapter and one for the string,
            // before the call.
            IntPtr native_p1 = global::Android.Runtime.OutputStreamAdapter.ToLocalJniHandle (p1);
            IntPtr native_p2 = JNIEnv.NewString (p2);
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_writeXmlToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_, new JValue (p0), new JValue (native_p1), new JValue (native_p2));
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeXmlToStream", "(Lorg/htmlcleaner/TagNode;Ljava/io/OutputStream;Ljava/lang/String;)V"), new JValue (p0), new JValue (native_p1), new JValue (native_p2));
            // Both local references created above are deleted after the call, whichever branch
            // ran.
            JNIEnv.DeleteLocalRef (native_p1);
            JNIEnv.DeleteLocalRef (native_p2);
        }

    }
}
