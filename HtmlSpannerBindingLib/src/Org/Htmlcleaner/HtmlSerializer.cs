/*
 * Wraps the abstract Java org.htmlcleaner.HtmlSerializer class so that C# code can call, and
 * override, its serialization hooks through JNI. The hooks are DontEscape, EscapeText,
 * IsMinimizedTagSyntax, SerializeOpenTag and SerializeEndTag. Each hook pairs a managed method
 * that calls into Java with a static handler and callback that Java uses to call a managed
 * override. Both directions of each hook share one lazily cached method ID. Subclasses such as
 * CompactHtmlSerializer chain their constructors through this class, and they rely on its
 * threshold properties to pick virtual or nonvirtual dispatch.
 */
using System;
using Android.Runtime;

namespace Org.Htmlcleaner {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.htmlcleaner']/class[@name='HtmlSerializer']"
	[global::Android.Runtime.Register ("org/htmlcleaner/HtmlSerializer", DoNotGenerateAcw=true)]
	public abstract class HtmlSerializer : global::Org.Htmlcleaner.Serializer {

		/// <summary>
		/// Holds the Java class reference for HtmlSerializer once FindClass fills it through
		/// class_ref. The new modifier keeps it apart from the cache in the Serializer base class.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/htmlcleaner/HtmlSerializer", ref java_class_handle);
			}
		}

		/// <summary>
		/// Each hook checks GetType() against ThresholdType to decide how to dispatch. These two
		/// values must describe the same class, or a method ID would be looked up on the wrong Java
		/// class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (HtmlSerializer); }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap an existing Java object without creating a new
		/// one. Subclass wrappers also chain to it.
		/// </summary>
		protected HtmlSerializer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Holds the cached constructor ID. It is only resolved when HtmlSerializer itself is the
		/// exact type being constructed.
		/// </summary>
		static IntPtr id_ctor_Lorg_htmlcleaner_CleanerProperties_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.htmlcleaner']/class[@name='HtmlSerializer']/constructor[@name='HtmlSerializer' and count(parameter)=1 and parameter[1][@type='org.htmlcleaner.CleanerProperties']]"
		[Register (".ctor", "(Lorg/htmlcleaner/CleanerProperties;)V", "")]
		protected HtmlSerializer (global::Org.Htmlcleaner.CleanerProperties p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When a handle already exists, a subclass constructor or the Java side has made the
			// Java object, so this constructor does nothing more.
			if (Handle != IntPtr.Zero)
				return;

			// A derived managed type creates its Java object by type, so that the Java peer
			// matches the subclass. The later ID-based path only runs for HtmlSerializer itself.
			if (GetType () != typeof (HtmlSerializer)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lorg/htmlcleaner/CleanerProperties;)V", new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lorg/htmlcleaner/CleanerProperties;)V", new JValue (p0));
				return;
			}

			if (id_ctor_Lorg_htmlcleaner_CleanerProperties_ == IntPtr.Zero)
				id_ctor_Lorg_htmlcleaner_CleanerProperties_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/htmlcleaner/CleanerProperties;)V");
			// Construction has two steps: StartCreateInstance allocates the object, and
			// FinishCreateInstance runs the Java constructor. SetHandle comes between them so that
			// the wrapper owns the new local reference before the constructor runs.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_htmlcleaner_CleanerProperties_, new JValue (p0)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_htmlcleaner_CleanerProperties_, new JValue (p0));
		}

		static Delegate cb_dontEscape_Lorg_htmlcleaner_TagNode_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the Java-to-managed delegate for dontEscape on first use and caches it. The name
		/// matches the connector in DontEscape's Register attribute, which is how a managed
		/// override gets hooked up.
		/// </summary>
		static Delegate GetDontEscape_Lorg_htmlcleaner_TagNode_Handler ()
		{
			if (cb_dontEscape_Lorg_htmlcleaner_TagNode_ == null)
				cb_dontEscape_Lorg_htmlcleaner_TagNode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_DontEscape_Lorg_htmlcleaner_TagNode_);
			return cb_dontEscape_Lorg_htmlcleaner_TagNode_;
		}

		/// <summary>
		/// Receives dontEscape calls from Java. It wraps the raw handles without taking ownership,
		/// and returns the managed override's result to Java as a boolean.
		/// </summary>
		static bool n_DontEscape_Lorg_htmlcleaner_TagNode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Htmlcleaner.HtmlSerializer __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.HtmlSerializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.DontEscape (p0);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_dontEscape_Lorg_htmlcleaner_TagNode_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='HtmlSerializer']/method[@name='dontEscape' and count(parameter)=1 and parameter[1][@type='org.htmlcleaner.TagNode']]"
		[Register ("dontEscape", "(Lorg/htmlcleaner/TagNode;)Z", "GetDontEscape_Lorg_htmlcleaner_TagNode_Handler")]
		protected virtual bool DontEscape (global::Org.Htmlcleaner.TagNode p0)
		{
			// Resolves the method ID once and shares it with every later call.
			if (id_dontEscape_Lorg_htmlcleaner_TagNode_ == IntPtr.Zero)
				id_dontEscape_Lorg_htmlcleaner_TagNode_ = JNIEnv.GetMethodID (class_ref, "dontEscape", "(Lorg/htmlcleaner/TagNode;)Z");
			try {
				bool __ret;
				// The exact type uses virtual dispatch. A subclass calls the Java implementation
				// nonvirtually, because a virtual call would route back to the managed override
				// and recurse if that override calls base.DontEscape.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod  (Handle, id_dontEscape_Lorg_htmlcleaner_TagNode_, new JValue (p0));
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "dontEscape", "(Lorg/htmlcleaner/TagNode;)Z"), new JValue (p0));
				return __ret;
			} finally {
			}
		}

		static Delegate cb_escapeText_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate that lets Java call a managed EscapeText override. It is created on
		/// first request.
		/// </summary>
		static Delegate GetEscapeText_Ljava_lang_String_Handler ()
		{
			if (cb_escapeText_Ljava_lang_String_ == null)
				cb_escapeText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_EscapeText_Ljava_lang_String_);
			return cb_escapeText_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the incoming Java string to a managed string and runs the override. It then
		/// hands the result back to Java as a new JNI string.
		/// </summary>
		static IntPtr n_EscapeText_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Htmlcleaner.HtmlSerializer __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.HtmlSerializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.EscapeText (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_escapeText_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='HtmlSerializer']/method[@name='escapeText' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("escapeText", "(Ljava/lang/String;)Ljava/lang/String;", "GetEscapeText_Ljava_lang_String_Handler")]
		protected virtual string EscapeText (string p0)
		{
			if (id_escapeText_Ljava_lang_String_ == IntPtr.Zero)
				id_escapeText_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "escapeText", "(Ljava/lang/String;)Ljava/lang/String;");
			// The argument is copied into a new Java string, and the finally block below releases
			// that reference.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				string __ret;
				// TransferLocalRef lets GetString free the local reference that the Java call
				// returns once it has converted it to a managed string. Virtual or nonvirtual
				// dispatch follows the same threshold rule as the other hooks.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_escapeText_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				else
					__ret = JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "escapeText", "(Ljava/lang/String;)Ljava/lang/String;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Deletes the argument's local reference even when the call throws. This keeps
				// local references from piling up across repeated escape calls.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_isMinimizedTagSyntax_Lorg_htmlcleaner_TagNode_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate that lets Java call a managed IsMinimizedTagSyntax override. It is
		/// created on first request.
		/// </summary>
		static Delegate GetIsMinimizedTagSyntax_Lorg_htmlcleaner_TagNode_Handler ()
		{
			if (cb_isMinimizedTagSyntax_Lorg_htmlcleaner_TagNode_ == null)
				cb_isMinimizedTagSyntax_Lorg_htmlcleaner_TagNode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsMinimizedTagSyntax_Lorg_htmlcleaner_TagNode_);
			return cb_isMinimizedTagSyntax_Lorg_htmlcleaner_TagNode_;
		}

		/// <summary>
		/// Receives isMinimizedTagSyntax calls from Java. It wraps the TagNode handle without
		/// taking ownership and returns the managed answer.
		/// </summary>
		static bool n_IsMinimizedTagSyntax_Lorg_htmlcleaner_TagNode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Htmlcleaner.HtmlSerializer __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.HtmlSerializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsMinimizedTagSyntax (p0);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_isMinimizedTagSyntax_Lorg_htmlcleaner_TagNode_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='HtmlSerializer']/method[@name='isMinimizedTagSyntax' and count(parameter)=1 and parameter[1][@type='org.htmlcleaner.TagNode']]"
		[Register ("isMinimizedTagSyntax", "(Lorg/htmlcleaner/TagNode;)Z", "GetIsMinimizedTagSyntax_Lorg_htmlcleaner_TagNode_Handler")]
		protected virtual bool IsMinimizedTagSyntax (global::Org.Htmlcleaner.TagNode p0)
		{
			if (id_isMinimizedTagSyntax_Lorg_htmlcleaner_TagNode_ == IntPtr.Zero)
				id_isMinimizedTagSyntax_Lorg_htmlcleaner_TagNode_ = JNIEnv.GetMethodID (class_ref, "isMinimizedTagSyntax", "(Lorg/htmlcleaner/TagNode;)Z");
			try {
				bool __ret;
				// A nonvirtual call is used for subclasses, so an override that calls base reaches
				// the Java logic instead of itself.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod  (Handle, id_isMinimizedTagSyntax_Lorg_htmlcleaner_TagNode_, new JValue (p0));
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isMinimizedTagSyntax", "(Lorg/htmlcleaner/TagNode;)Z"), new JValue (p0));
				return __ret;
			} finally {
			}
		}

		static Delegate cb_serializeEndTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z;
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate that lets Java call a managed SerializeEndTag override. It is
		/// created on first request.
		/// </summary>
		static Delegate GetSerializeEndTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ZHandler ()
		{
			if (cb_serializeEndTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z == null)
				cb_serializeEndTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_SerializeEndTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z);
			return cb_serializeEndTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z;
		}

		/// <summary>
		/// Receives serializeEndTag calls from Java. The boolean third argument arrives
		/// unconverted, while the TagNode and Writer handles are wrapped without taking ownership.
		/// </summary>
		static void n_SerializeEndTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
		{
			global::Org.Htmlcleaner.HtmlSerializer __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.HtmlSerializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.Writer p1 = global::Java.Lang.Object.GetObject<global::Java.IO.Writer> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SerializeEndTag (p0, p1, p2);
		}
#pragma warning restore 0169

		static IntPtr id_serializeEndTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='HtmlSerializer']/method[@name='serializeEndTag' and count(parameter)=3 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='java.io.Writer'] and parameter[3][@type='boolean']]"
		[Register ("serializeEndTag", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;Z)V", "GetSerializeEndTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ZHandler")]
		protected virtual void SerializeEndTag (global::Org.Htmlcleaner.TagNode p0, global::Java.IO.Writer p1, bool p2)
		{
			// The ID is shared by every instance and resolved on the first call.
			if (id_serializeEndTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z == IntPtr.Zero)
				id_serializeEndTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z = JNIEnv.GetMethodID (class_ref, "serializeEndTag", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;Z)V");
			try {

				// All three arguments go to Java in the same order as the (TagNode, Writer,
				// boolean) signature. Dispatch is virtual only for the exact type.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_serializeEndTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z, new JValue (p0), new JValue (p1), new JValue (p2));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "serializeEndTag", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;Z)V"), new JValue (p0), new JValue (p1), new JValue (p2));
			} finally {
			}
		}

		static Delegate cb_serializeOpenTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z;
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate that lets Java call a managed SerializeOpenTag override. It is
		/// created on first request.
		/// </summary>
		static Delegate GetSerializeOpenTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ZHandler ()
		{
			if (cb_serializeOpenTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z == null)
				cb_serializeOpenTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_SerializeOpenTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z);
			return cb_serializeOpenTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z;
		}

		/// <summary>
		/// Receives serializeOpenTag calls from Java. It mirrors the end-tag handler: the handles
		/// are wrapped without ownership and the boolean is passed through.
		/// </summary>
		static void n_SerializeOpenTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
		{
			global::Org.Htmlcleaner.HtmlSerializer __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.HtmlSerializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.Writer p1 = global::Java.Lang.Object.GetObject<global::Java.IO.Writer> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SerializeOpenTag (p0, p1, p2);
		}
#pragma warning restore 0169

		static IntPtr id_serializeOpenTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='HtmlSerializer']/method[@name='serializeOpenTag' and count(parameter)=3 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='java.io.Writer'] and parameter[3][@type='boolean']]"
		[Register ("serializeOpenTag", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;Z)V", "GetSerializeOpenTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ZHandler")]
		protected virtual void SerializeOpenTag (global::Org.Htmlcleaner.TagNode p0, global::Java.IO.Writer p1, bool p2)
		{
			// Resolves the ID on the first call, using the same signature string as the Register
			// attribute above.
			if (id_serializeOpenTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z == IntPtr.Zero)
				id_serializeOpenTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z = JNIEnv.GetMethodID (class_ref, "serializeOpenTag", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;Z)V");
			try {

				// A subclass reaches the Java implementation through CallNonvirtualVoidMethod. A
				// virtual call would re-enter an override that calls base.SerializeOpenTag.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_serializeOpenTag_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Z, new JValue (p0), new JValue (p1), new JValue (p2));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "serializeOpenTag", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;Z)V"), new JValue (p0), new JValue (p1), new JValue (p2));
			} finally {
			}
		}

	}
}
