/*
 * Binds the Java class org.htmlcleaner.Serializer to C# through JNI, so managed code can call its
 * methods and managed subclasses can supply its behaviour. Calls from C# cache a Java method ID
 * per signature and convert arguments to JNI values. Strings and streams become local references
 * that are released in finally blocks. The Java method is then invoked virtually, or nonvirtually
 * on the bound class when the instance is a managed subclass. Calls from Java run the other way:
 * each Register attribute names a handler that lazily builds a delegate over an n_ method, which
 * wraps the raw handles as managed objects and calls the matching managed member.
 */
using System;
using Android.Runtime;

namespace Org.Htmlcleaner {

// Metadata.xml XPath class reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Serializer']"
[global::Android.Runtime.Register ("org/htmlcleaner/Serializer", DoNotGenerateAcw=true)]
public abstract class Serializer : global::Java.Lang.Object {
	/// <summary>
	/// Cached JNI field ID for the Java instance field "props". It starts as IntPtr.Zero and is
	/// filled on the first get or set of Props. It is shared by every instance, because a field ID
	/// belongs to the class and not to an object.
	/// </summary>
	static IntPtr props_jfieldId;

	/// <summary>
	/// Holds the class reference that JNIEnv.FindClass stores through its ref parameter. After the
	/// first lookup, later reads of class_ref reuse it instead of searching for the class again.
	/// </summary>
	internal static IntPtr java_class_handle;
	/// <summary>
	/// Every method-ID and field-ID lookup in this type resolves against this class. That includes
	/// the constructor ID and the cached IDs of the virtual wrappers.
	/// </summary>
	internal static IntPtr class_ref {
		get {
			return JNIEnv.FindClass ("org/htmlcleaner/Serializer", ref java_class_handle);
		}
	}

	/// <summary>
	/// The Java class used for nonvirtual calls when the managed object is a subclass. Each wrapper
	/// passes it to CallNonvirtual*Method, so the Java implementation declared on Serializer runs
	/// rather than an override.
	/// </summary>
	protected override IntPtr ThresholdClass {
		get { return class_ref; }
	}

	/// <summary>
	/// Each wrapper compares GetType() against this value to choose its call path. Only an object
	/// whose runtime type is exactly Serializer takes the virtual JNI call; any managed subclass
	/// takes the nonvirtual one.
	/// </summary>
	protected override global::System.Type ThresholdType {
		get { return typeof (Serializer); }
	}

	// This is a non-static field: field: org.htmlcleaner.Serializer.props
	[global::Android.Runtime.Register ("props")]
	protected CleanerProperties Props {
		// Looks up the field ID once and then reads the object reference stored in the Java field
		// of this instance. Handle must already refer to a live Java object.
		get {
			if (props_jfieldId == IntPtr.Zero)
				props_jfieldId = JNIEnv.GetFieldID (class_ref, "props", "Lorg/htmlcleaner/CleanerProperties;");
			// GetObjectField hands back a new local reference, or zero when the Java field holds
			// null.
			IntPtr __ret = JNIEnv.GetObjectField (Handle, props_jfieldId);
			// TransferLocalRef passes ownership of that local reference to the returned wrapper.
			// The getter itself must therefore not delete it.
			return global::Java.Lang.Object.GetObject<CleanerProperties> (__ret, JniHandleOwnership.TransferLocalRef);
		}
		// Writes the Java field directly and bypasses any Java setter. A value of null leaves the
		// field holding null.
		set {
			if (props_jfieldId == IntPtr.Zero)
				props_jfieldId = JNIEnv.GetFieldID (class_ref, "props", "Lorg/htmlcleaner/CleanerProperties;");
			// Turns the managed wrapper into a fresh local reference so it can be passed to
			// SetField.
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			JNIEnv.SetField (Handle, props_jfieldId, native_value);
			// The Java field keeps its own reference to the object, so the temporary local
			// reference can be released right away. Without this, each set would leave one local
			// reference in the current JNI frame.
			JNIEnv.DeleteLocalRef (native_value);
		}
	}

	/// <summary>
	/// Used when a Java Serializer already exists and needs a managed peer. The transfer argument
	/// says whether this wrapper takes ownership of javaReference or only borrows it.
	/// </summary>
	protected Serializer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	/// <summary>
	/// Cached delegate for the Java-to-C# entry point of serialize. It is built on the first
	/// request and reused for the lifetime of the process.
	/// </summary>
	static Delegate cb_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_;
#pragma warning disable 0169
	/// <summary>
	/// The Register attribute on Serialize names this method. When Java code calls serialize on an
	/// object backed by a managed subclass, the runtime calls this handler to get the native
	/// callback. The delegate is created only once, with JNINativeWrapper.CreateDelegate wrapping
	/// n_Serialize.
	/// </summary>
	static Delegate GetSerialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Handler ()
	{
		if (cb_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ == null)
			cb_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_);
		return cb_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_;
	}

	/// <summary>
	/// Receives the JNI environment, the Java this, and the two Java arguments as raw handles. It
	/// resolves them to managed objects and then dispatches to the subclass's Serialize override.
	/// </summary>
	static void n_Serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
	{
		// DoNotTransfer is used because the handles belong to the Java caller's frame. The managed
		// wrappers therefore borrow them and must not free them.
		Serializer __this = global::Java.Lang.Object.GetObject<Serializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
		global::Java.IO.Writer p1 = global::Java.Lang.Object.GetObject<global::Java.IO.Writer> (native_p1, JniHandleOwnership.DoNotTransfer);
		// Serialize is abstract, so this call always reaches the managed subclass implementation.
		__this.Serialize (p0, p1);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Serializer']/method[@name='serialize' and count(parameter)=2 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='java.io.Writer']]"
	[global::Android.Runtime.Register ("serialize", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;)V", "GetSerialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Handler")]
	protected abstract void Serialize (global::Org.Htmlcleaner.TagNode p0, global::Java.IO.Writer p1);

	/// <summary>
	/// Cached method ID of the Java constructor that takes a CleanerProperties argument. It is used
	/// only on the construction path that creates the bound class itself.
	/// </summary>
	static IntPtr id_ctor_Lorg_htmlcleaner_CleanerProperties_;
	// Metadata.xml XPath constructor reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Serializer']/constructor[@name='Serializer' and count(parameter)=1 and parameter[1][@type='org.htmlcleaner.CleanerProperties']]"
	[global::Android.Runtime.Register (".ctor", "(Lorg/htmlcleaner/CleanerProperties;)V", "")]
	protected unsafe Serializer (global::Org.Htmlcleaner.CleanerProperties p0)
		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// Calling base with IntPtr.Zero leaves Handle empty unless a peer was already attached
		// during base construction. If Handle is non-zero, a Java object already exists for this
		// instance and no second one is made.
		if (Handle != IntPtr.Zero)
			return;

		try {
			// For a managed subclass, the Java object is created from the Java type registered for
			// GetType(), not from org/htmlcleaner/Serializer. Java-side calls on that object can
			// then route back into the subclass's overrides through the n_ handlers.
			if (GetType () != typeof (Serializer)) {
				// Creation happens in two steps. StartCreateInstance returns a local reference,
				// and SetHandle takes ownership of it. The handle is attached before the
				// constructor body runs in FinishCreateInstance, so Handle is already set when
				// that call is made.
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lorg/htmlcleaner/CleanerProperties;)V", new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with the same descriptor and argument, now on the
				// object already held in Handle.
				JNIEnv.FinishCreateInstance (Handle, "(Lorg/htmlcleaner/CleanerProperties;)V", new JValue (p0));
				return;
			}

			// The other branch instantiates class_ref directly, after looking up its <init> method
			// ID once.
			if (id_ctor_Lorg_htmlcleaner_CleanerProperties_ == IntPtr.Zero)
				id_ctor_Lorg_htmlcleaner_CleanerProperties_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/htmlcleaner/CleanerProperties;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_htmlcleaner_CleanerProperties_, new JValue (p0)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_htmlcleaner_CleanerProperties_, new JValue (p0));
		} finally {
		}
	}

	/// <summary>
	/// Cached delegate for Java calls to getAsString(TagNode), filled on the first request from the
	/// runtime.
	/// </summary>
	static Delegate cb_getAsString_Lorg_htmlcleaner_TagNode_;
#pragma warning disable 0169
	static Delegate GetGetAsString_Lorg_htmlcleaner_TagNode_Handler ()
	{
		if (cb_getAsString_Lorg_htmlcleaner_TagNode_ == null)
			cb_getAsString_Lorg_htmlcleaner_TagNode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetAsString_Lorg_htmlcleaner_TagNode_);
		return cb_getAsString_Lorg_htmlcleaner_TagNode_;
	}

	/// <summary>
	/// Lets Java code call the managed GetAsString(TagNode) on a subclass instance. The managed
	/// string result is converted back to a Java string before it is returned.
	/// </summary>
	static IntPtr n_GetAsString_Lorg_htmlcleaner_TagNode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		Serializer __this = global::Java.Lang.Object.GetObject<Serializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
		// NewString creates a new local reference to a Java string. That handle is the JNI return
		// value, so the Java caller receives it and it is not deleted here.
		IntPtr __ret = JNIEnv.NewString (__this.GetAsString (p0));
		return __ret;
	}
#pragma warning restore 0169

	/// <summary>
	/// Delegate cache for the overload that also takes a boolean; Z is the JNI descriptor letter
	/// for boolean.
	/// </summary>
	static Delegate cb_getAsString_Lorg_htmlcleaner_TagNode_Z;
#pragma warning disable 0169
	static Delegate GetGetAsString_Lorg_htmlcleaner_TagNode_ZHandler ()
	{
		if (cb_getAsString_Lorg_htmlcleaner_TagNode_Z == null)
			cb_getAsString_Lorg_htmlcleaner_TagNode_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_GetAsString_Lorg_htmlcleaner_TagNode_Z);
		return cb_getAsString_Lorg_htmlcleaner_TagNode_Z;
	}

	/// <summary>
	/// The boolean comes across JNI as a plain value, so it is passed straight through without
	/// conversion.
	/// </summary>
	static IntPtr n_GetAsString_Lorg_htmlcleaner_TagNode_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
	{
		Serializer __this = global::Java.Lang.Object.GetObject<Serializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
		IntPtr __ret = JNIEnv.NewString (__this.GetAsString (p0, p1));
		return __ret;
	}
#pragma warning restore 0169

	/// <summary>
	/// Delegate cache for the getAsString overload that takes a TagNode and a string.
	/// </summary>
	static Delegate cb_getAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_;
#pragma warning disable 0169
	static Delegate GetGetAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Handler ()
	{
		if (cb_getAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ == null)
			cb_getAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_);
		return cb_getAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_;
	}

	static IntPtr n_GetAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
	{
		Serializer __this = global::Java.Lang.Object.GetObject<Serializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
		// Converts the borrowed Java string into a managed string. DoNotTransfer leaves the
		// caller's reference untouched.
		string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
		IntPtr __ret = JNIEnv.NewString (__this.GetAsString (p0, p1));
		return __ret;
	}
#pragma warning restore 0169

	/// <summary>
	/// Delegate cache for the three-argument getAsString, whose descriptor is (TagNode, String,
	/// boolean) and returns String.
	/// </summary>
	static Delegate cb_getAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Z;
#pragma warning disable 0169
	static Delegate GetGetAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ZHandler ()
	{
		if (cb_getAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Z == null)
			cb_getAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_GetAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Z);
		return cb_getAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Z;
	}

	static IntPtr n_GetAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
	{
		Serializer __this = global::Java.Lang.Object.GetObject<Serializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
		string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
		IntPtr __ret = JNIEnv.NewString (__this.GetAsString (p0, p1, p2));
		return __ret;
	}
#pragma warning restore 0169

	/// <summary>
	/// Delegate cache for isScriptOrStyle. This member is protected on the managed side, but it is
	/// still reachable from Java through this handler.
	/// </summary>
	static Delegate cb_isScriptOrStyle_Lorg_htmlcleaner_TagNode_;
#pragma warning disable 0169
	static Delegate GetIsScriptOrStyle_Lorg_htmlcleaner_TagNode_Handler ()
	{
		if (cb_isScriptOrStyle_Lorg_htmlcleaner_TagNode_ == null)
			cb_isScriptOrStyle_Lorg_htmlcleaner_TagNode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsScriptOrStyle_Lorg_htmlcleaner_TagNode_);
		return cb_isScriptOrStyle_Lorg_htmlcleaner_TagNode_;
	}

	/// <summary>
	/// Returns the override's bool directly as the JNI boolean result, with no reference to
	/// release.
	/// </summary>
	static bool n_IsScriptOrStyle_Lorg_htmlcleaner_TagNode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		Serializer __this = global::Java.Lang.Object.GetObject<Serializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
		bool __ret = __this.IsScriptOrStyle (p0);
		return __ret;
	}
#pragma warning restore 0169

	/// <summary>
	/// Delegate cache for write(TagNode, Writer, String).
	/// </summary>
	static Delegate cb_write_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_;
#pragma warning disable 0169
	static Delegate GetWrite_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_Handler ()
	{
		if (cb_write_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_ == null)
			cb_write_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Write_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_);
		return cb_write_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_;
	}

	/// <summary>
	/// Wraps the Java Writer handle as a managed Java.IO.Writer peer and passes it on unchanged.
	/// The override writes through that same Java object.
	/// </summary>
	static void n_Write_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
	{
		Serializer __this = global::Java.Lang.Object.GetObject<Serializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
		global::Java.IO.Writer p1 = global::Java.Lang.Object.GetObject<global::Java.IO.Writer> (native_p1, JniHandleOwnership.DoNotTransfer);
		string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
		__this.Write (p0, p1, p2);
	}
#pragma warning restore 0169

	/// <summary>
	/// Delegate cache for the write overload with a trailing boolean.
	/// </summary>
	static Delegate cb_write_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_Z;
#pragma warning disable 0169
	static Delegate GetWrite_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_ZHandler ()
	{
		if (cb_write_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_Z == null)
			cb_write_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_Write_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_Z);
		return cb_write_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_Z;
	}

	static void n_Write_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, bool p3)
	{
		Serializer __this = global::Java.Lang.Object.GetObject<Serializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
		global::Java.IO.Writer p1 = global::Java.Lang.Object.GetObject<global::Java.IO.Writer> (native_p1, JniHandleOwnership.DoNotTransfer);
		string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
		__this.Write (p0, p1, p2, p3);
	}
#pragma warning restore 0169

	/// <summary>
	/// Delegate cache for writeToFile(TagNode, String).
	/// </summary>
	static Delegate cb_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_;
#pragma warning disable 0169
	static Delegate GetWriteToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Handler ()
	{
		if (cb_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ == null)
			cb_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_WriteToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_);
		return cb_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_;
	}

	/// <summary>
	/// Both Java arguments are borrowed. The node becomes a TagNode peer and the string becomes a
	/// managed copy before WriteToFile is called.
	/// </summary>
	static void n_WriteToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
	{
		Serializer __this = global::Java.Lang.Object.GetObject<Serializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
		string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
		__this.WriteToFile (p0, p1);
	}
#pragma warning restore 0169

	/// <summary>
	/// Delegate cache for writeToFile with a trailing boolean.
	/// </summary>
	static Delegate cb_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Z;
#pragma warning disable 0169
	static Delegate GetWriteToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ZHandler ()
	{
		if (cb_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Z == null)
			cb_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_WriteToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Z);
		return cb_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Z;
	}

	static void n_WriteToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
	{
		Serializer __this = global::Java.Lang.Object.GetObject<Serializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
		string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
		__this.WriteToFile (p0, p1, p2);
	}
#pragma warning restore 0169

	/// <summary>
	/// Delegate cache for writeToFile taking two strings.
	/// </summary>
	static Delegate cb_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
	static Delegate GetWriteToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_Handler ()
	{
		if (cb_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_ == null)
			cb_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_WriteToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_);
		return cb_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_;
	}

	/// <summary>
	/// Each Java string is converted on its own, in order, into p1 and p2.
	/// </summary>
	static void n_WriteToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
	{
		Serializer __this = global::Java.Lang.Object.GetObject<Serializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
		string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
		string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
		__this.WriteToFile (p0, p1, p2);
	}
#pragma warning restore 0169

	/// <summary>
	/// Delegate cache for writeToFile with two strings and a boolean.
	/// </summary>
	static Delegate cb_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_Z;
#pragma warning disable 0169
	static Delegate GetWriteToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_ZHandler ()
	{
		if (cb_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_Z == null)
			cb_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_WriteToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_Z);
		return cb_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_Z;
	}

	static void n_WriteToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, bool p3)
	{
		Serializer __this = global::Java.Lang.Object.GetObject<Serializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
		string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
		string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
		__this.WriteToFile (p0, p1, p2, p3);
	}
#pragma warning restore 0169

	/// <summary>
	/// Delegate cache for writeToStream(TagNode, OutputStream).
	/// </summary>
	static Delegate cb_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_;
#pragma warning disable 0169
	static Delegate GetWriteToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Handler ()
	{
		if (cb_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_ == null)
			cb_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_WriteToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_);
		return cb_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_;
	}

	/// <summary>
	/// Unlike the Writer callbacks, the Java OutputStream is exposed to the override as a
	/// System.IO.Stream rather than as a Java peer type.
	/// </summary>
	static void n_WriteToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
	{
		Serializer __this = global::Java.Lang.Object.GetObject<Serializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
		// OutputStreamInvoker.FromJniHandle presents the borrowed Java OutputStream through the
		// System.IO.Stream API. Writes to p1 therefore go to the Java stream.
		global::System.IO.Stream p1 = global::Android.Runtime.OutputStreamInvoker.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
		__this.WriteToStream (p0, p1);
	}
#pragma warning restore 0169

	/// <summary>
	/// Delegate cache for writeToStream with a trailing boolean.
	/// </summary>
	static Delegate cb_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Z;
#pragma warning disable 0169
	static Delegate GetWriteToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_ZHandler ()
	{
		if (cb_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Z == null)
			cb_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_WriteToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Z);
		return cb_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Z;
	}

	static void n_WriteToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
	{
		Serializer __this = global::Java.Lang.Object.GetObject<Serializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
		global::System.IO.Stream p1 = global::Android.Runtime.OutputStreamInvoker.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
		__this.WriteToStream (p0, p1, p2);
	}
#pragma warning restore 0169

	/// <summary>
	/// Delegate cache for writeToStream with a string argument.
	/// </summary>
	static Delegate cb_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_;
#pragma warning disable 0169
	static Delegate GetWriteToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_Handler ()
	{
		if (cb_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_ == null)
			cb_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_WriteToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_);
		return cb_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_;
	}

	static void n_WriteToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
	{
		Serializer __this = global::Java.Lang.Object.GetObject<Serializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
		global::System.IO.Stream p1 = global::Android.Runtime.OutputStreamInvoker.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
		string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
		__this.WriteToStream (p0, p1, p2);
	}
#pragma warning restore 0169

	/// <summary>
	/// Delegate cache for writeToStream with a string and a boolean.
	/// </summary>
	static Delegate cb_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_Z;
#pragma warning disable 0169
	static Delegate GetWriteToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_ZHandler ()
	{
		if (cb_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_Z == null)
			cb_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_WriteToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_Z);
		return cb_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_Z;
	}

	static void n_WriteToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, bool p3)
	{
		Serializer __this = global::Java.Lang.Object.GetObject<Serializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
		global::System.IO.Stream p1 = global::Android.Runtime.OutputStreamInvoker.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
		string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
		__this.WriteToStream (p0, p1, p2, p3);
	}
#pragma warning restore 0169

	/// <summary>
	/// Cached method ID for getAsString(TagNode). It is looked up against class_ref the first time
	/// any instance calls the wrapper.
	/// </summary>
	static IntPtr id_getAsString_Lorg_htmlcleaner_TagNode_;
	// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Serializer']/method[@name='getAsString' and count(parameter)=1 and parameter[1][@type='org.htmlcleaner.TagNode']]"
	[global::Android.Runtime.Register ("getAsString", "(Lorg/htmlcleaner/TagNode;)Ljava/lang/String;", "GetGetAsString_Lorg_htmlcleaner_TagNode_Handler")]
	public virtual unsafe string GetAsString (global::Org.Htmlcleaner.TagNode p0)
	{
		// The lookup happens once per process. Later calls skip GetMethodID and go straight to the
		// JNI call.
		if (id_getAsString_Lorg_htmlcleaner_TagNode_ == IntPtr.Zero)
			id_getAsString_Lorg_htmlcleaner_TagNode_ = JNIEnv.GetMethodID (class_ref, "getAsString", "(Lorg/htmlcleaner/TagNode;)Ljava/lang/String;");
		try {

			// An object of exactly type Serializer makes a virtual call through the cached ID. A
			// managed subclass makes a nonvirtual call to Serializer's own Java implementation; a
			// virtual call there would dispatch to the Java subclass, back into the managed
			// override, and, if that override calls base, loop forever. The nonvirtual branch
			// fetches its method ID on every call instead of caching it.
			if (GetType () == ThresholdType)
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getAsString_Lorg_htmlcleaner_TagNode_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAsString", "(Lorg/htmlcleaner/TagNode;)Ljava/lang/String;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		} finally {
		}
	}

	/// <summary>
	/// Cached method ID for getAsString(TagNode, boolean).
	/// </summary>
	static IntPtr id_getAsString_Lorg_htmlcleaner_TagNode_Z;
	// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Serializer']/method[@name='getAsString' and count(parameter)=2 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='boolean']]"
	[global::Android.Runtime.Register ("getAsString", "(Lorg/htmlcleaner/TagNode;Z)Ljava/lang/String;", "GetGetAsString_Lorg_htmlcleaner_TagNode_ZHandler")]
	public virtual unsafe string GetAsString (global::Org.Htmlcleaner.TagNode p0, bool p1)
	{
		if (id_getAsString_Lorg_htmlcleaner_TagNode_Z == IntPtr.Zero)
			id_getAsString_Lorg_htmlcleaner_TagNode_Z = JNIEnv.GetMethodID (class_ref, "getAsString", "(Lorg/htmlcleaner/TagNode;Z)Ljava/lang/String;");
		try {
			// Arguments are laid out in a stack array whose length matches the descriptor. Here
			// (TagNode;Z) gives two slots: the node handle in slot 0 and the boolean in slot 1.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);

			if (GetType () == ThresholdType)
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getAsString_Lorg_htmlcleaner_TagNode_Z, __args), JniHandleOwnership.TransferLocalRef);
			else
				return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAsString", "(Lorg/htmlcleaner/TagNode;Z)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
		} finally {
		}
	}

	/// <summary>
	/// Cached method ID for getAsString(TagNode, String).
	/// </summary>
	static IntPtr id_getAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_;
	// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Serializer']/method[@name='getAsString' and count(parameter)=2 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='java.lang.String']]"
	[global::Android.Runtime.Register ("getAsString", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;)Ljava/lang/String;", "GetGetAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Handler")]
	public virtual unsafe string GetAsString (global::Org.Htmlcleaner.TagNode p0, string p1)
	{
		if (id_getAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ == IntPtr.Zero)
			id_getAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getAsString", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;)Ljava/lang/String;");
		// The managed string is converted to a Java local reference before the try block. The
		// finally block can then always release it, whichever call path runs and whether or not it
		// throws.
		IntPtr native_p1 = JNIEnv.NewString (p1);
		try {
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);

			if (GetType () == ThresholdType)
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			else
				return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAsString", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
		} finally {
			// Releasing the argument string here does not affect the result. The result was
			// returned through a separate reference that GetString took over with
			// TransferLocalRef.
			JNIEnv.DeleteLocalRef (native_p1);
		}
	}

	/// <summary>
	/// Cached method ID for getAsString(TagNode, String, boolean).
	/// </summary>
	static IntPtr id_getAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Z;
	// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Serializer']/method[@name='getAsString' and count(parameter)=3 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean']]"
	[global::Android.Runtime.Register ("getAsString", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;Z)Ljava/lang/String;", "GetGetAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ZHandler")]
	public virtual unsafe string GetAsString (global::Org.Htmlcleaner.TagNode p0, string p1, bool p2)
	{
		if (id_getAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Z == IntPtr.Zero)
			id_getAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "getAsString", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;Z)Ljava/lang/String;");
		IntPtr native_p1 = JNIEnv.NewString (p1);
		try {
			// Three slots match (TagNode, String, boolean): slot 0 holds the node, slot 1 the Java
			// string created just above, and slot 2 the boolean.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (p2);

			if (GetType () == ThresholdType)
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getAsString_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Z, __args), JniHandleOwnership.TransferLocalRef);
			else
				return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAsString", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;Z)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_p1);
		}
	}

	/// <summary>
	/// Cached method ID for isScriptOrStyle(TagNode), whose descriptor (Lorg/htmlcleaner/TagNode;)Z
	/// returns a boolean.
	/// </summary>
	static IntPtr id_isScriptOrStyle_Lorg_htmlcleaner_TagNode_;
	// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Serializer']/method[@name='isScriptOrStyle' and count(parameter)=1 and parameter[1][@type='org.htmlcleaner.TagNode']]"
	[global::Android.Runtime.Register ("isScriptOrStyle", "(Lorg/htmlcleaner/TagNode;)Z", "GetIsScriptOrStyle_Lorg_htmlcleaner_TagNode_Handler")]
	protected unsafe virtual bool IsScriptOrStyle (global::Org.Htmlcleaner.TagNode p0)
	{
		// This member is protected, so only subclasses can call it from C#; its base
		// implementation runs in Java.
		if (id_isScriptOrStyle_Lorg_htmlcleaner_TagNode_ == IntPtr.Zero)
			id_isScriptOrStyle_Lorg_htmlcleaner_TagNode_ = JNIEnv.GetMethodID (class_ref, "isScriptOrStyle", "(Lorg/htmlcleaner/TagNode;)Z");
		try {

			// Returns the JNI boolean directly, so no reference needs releasing and the finally
			// block is empty.
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod  (Handle, id_isScriptOrStyle_Lorg_htmlcleaner_TagNode_, new JValue (p0));
			else
				return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isScriptOrStyle", "(Lorg/htmlcleaner/TagNode;)Z"), new JValue (p0));
		} finally {
		}
	}

	/// <summary>
	/// Cached method ID for write(TagNode, Writer, String), which returns void.
	/// </summary>
	static IntPtr id_write_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_;
	// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Serializer']/method[@name='write' and count(parameter)=3 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='java.io.Writer'] and parameter[3][@type='java.lang.String']]"
	[global::Android.Runtime.Register ("write", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;Ljava/lang/String;)V", "GetWrite_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_Handler")]
	public virtual unsafe void Write (global::Org.Htmlcleaner.TagNode p0, global::Java.IO.Writer p1, string p2)
	{
		if (id_write_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_ == IntPtr.Zero)
			id_write_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "write", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;Ljava/lang/String;)V");
		// Only the string argument needs a temporary local reference. The node and the Writer are
		// passed through their existing peer handles.
		IntPtr native_p2 = JNIEnv.NewString (p2);
		try {
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (native_p2);

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_write_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "write", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;Ljava/lang/String;)V"), __args);
		} finally {
			// Frees the temporary string reference even if the Java write throws.
			JNIEnv.DeleteLocalRef (native_p2);
		}
	}

	/// <summary>
	/// Cached method ID for write(TagNode, Writer, String, boolean).
	/// </summary>
	static IntPtr id_write_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_Z;
	// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Serializer']/method[@name='write' and count(parameter)=4 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='java.io.Writer'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='boolean']]"
	[global::Android.Runtime.Register ("write", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;Ljava/lang/String;Z)V", "GetWrite_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_ZHandler")]
	public virtual unsafe void Write (global::Org.Htmlcleaner.TagNode p0, global::Java.IO.Writer p1, string p2, bool p3)
	{
		if (id_write_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_Z == IntPtr.Zero)
			id_write_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "write", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;Ljava/lang/String;Z)V");
		IntPtr native_p2 = JNIEnv.NewString (p2);
		try {
			// Four slots follow the descriptor (TagNode, Writer, String, boolean): node, writer,
			// Java string, and the boolean flag.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (native_p2);
			__args [3] = new JValue (p3);

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_write_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Ljava_lang_String_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "write", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;Ljava/lang/String;Z)V"), __args);
		} finally {
			// Only native_p2 was created in this method, so it is the only reference deleted.
			JNIEnv.DeleteLocalRef (native_p2);
		}
	}

	/// <summary>
	/// Cached method ID for writeToFile(TagNode, String).
	/// </summary>
	static IntPtr id_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_;
	// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Serializer']/method[@name='writeToFile' and count(parameter)=2 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='java.lang.String']]"
	[global::Android.Runtime.Register ("writeToFile", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;)V", "GetWriteToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Handler")]
	public virtual unsafe void WriteToFile (global::Org.Htmlcleaner.TagNode p0, string p1)
	{
		if (id_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ == IntPtr.Zero)
			id_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "writeToFile", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;)V");
		// The path string becomes a Java string before the call, and the finally block releases it
		// afterwards.
		IntPtr native_p1 = JNIEnv.NewString (p1);
		try {
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeToFile", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;)V"), __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_p1);
		}
	}

	/// <summary>
	/// Cached method ID for writeToFile(TagNode, String, boolean).
	/// </summary>
	static IntPtr id_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Z;
	// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Serializer']/method[@name='writeToFile' and count(parameter)=3 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean']]"
	[global::Android.Runtime.Register ("writeToFile", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;Z)V", "GetWriteToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ZHandler")]
	public virtual unsafe void WriteToFile (global::Org.Htmlcleaner.TagNode p0, string p1, bool p2)
	{
		if (id_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Z == IntPtr.Zero)
			id_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "writeToFile", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;Z)V");
		IntPtr native_p1 = JNIEnv.NewString (p1);
		try {
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (p2);

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeToFile", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;Z)V"), __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_p1);
		}
	}

	/// <summary>
	/// Cached method ID for writeToFile(TagNode, String, String).
	/// </summary>
	static IntPtr id_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_;
	// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Serializer']/method[@name='writeToFile' and count(parameter)=3 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
	[global::Android.Runtime.Register ("writeToFile", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;Ljava/lang/String;)V", "GetWriteToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_Handler")]
	public virtual unsafe void WriteToFile (global::Org.Htmlcleaner.TagNode p0, string p1, string p2)
	{
		if (id_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
			id_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "writeToFile", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;Ljava/lang/String;)V");
		// Two temporary Java strings are created in argument order. Both are held until the Java
		// call returns.
		IntPtr native_p1 = JNIEnv.NewString (p1);
		IntPtr native_p2 = JNIEnv.NewString (p2);
		try {
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (native_p2);

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeToFile", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;Ljava/lang/String;)V"), __args);
		} finally {
			// Both local references are released in the finally block, the first string before the
			// second.
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
		}
	}

	/// <summary>
	/// Cached method ID for writeToFile(TagNode, String, String, boolean).
	/// </summary>
	static IntPtr id_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_Z;
	// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Serializer']/method[@name='writeToFile' and count(parameter)=4 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='boolean']]"
	[global::Android.Runtime.Register ("writeToFile", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;Ljava/lang/String;Z)V", "GetWriteToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_ZHandler")]
	public virtual unsafe void WriteToFile (global::Org.Htmlcleaner.TagNode p0, string p1, string p2, bool p3)
	{
		if (id_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_Z == IntPtr.Zero)
			id_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "writeToFile", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;Ljava/lang/String;Z)V");
		IntPtr native_p1 = JNIEnv.NewString (p1);
		IntPtr native_p2 = JNIEnv.NewString (p2);
		try {
			// Four slots follow (TagNode, String, String, boolean); the two middle slots hold the
			// Java strings created above.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (native_p2);
			__args [3] = new JValue (p3);

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_writeToFile_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeToFile", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;Ljava/lang/String;Z)V"), __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
		}
	}

	/// <summary>
	/// Cached method ID for writeToStream(TagNode, OutputStream).
	/// </summary>
	static IntPtr id_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_;
	// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Serializer']/method[@name='writeToStream' and count(parameter)=2 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='java.io.OutputStream']]"
	[global::Android.Runtime.Register ("writeToStream", "(Lorg/htmlcleaner/TagNode;Ljava/io/OutputStream;)V", "GetWriteToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Handler")]
	public virtual unsafe void WriteToStream (global::Org.Htmlcleaner.TagNode p0, global::System.IO.Stream p1)
	{
		if (id_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_ == IntPtr.Zero)
			id_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_ = JNIEnv.GetMethodID (class_ref, "writeToStream", "(Lorg/htmlcleaner/TagNode;Ljava/io/OutputStream;)V");
		// OutputStreamAdapter.ToLocalJniHandle gives the managed Stream a Java OutputStream local
		// reference, so Java output lands in p1. That reference is owned by this method until the
		// finally block.
		IntPtr native_p1 = global::Android.Runtime.OutputStreamAdapter.ToLocalJniHandle(p1);
		try {
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeToStream", "(Lorg/htmlcleaner/TagNode;Ljava/io/OutputStream;)V"), __args);
		} finally {
			// Releases the adapter reference once the call ends, whether or not it succeeded.
			JNIEnv.DeleteLocalRef (native_p1);
		}
	}

	/// <summary>
	/// Cached method ID for writeToStream(TagNode, OutputStream, boolean).
	/// </summary>
	static IntPtr id_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Z;
	// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Serializer']/method[@name='writeToStream' and count(parameter)=3 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='java.io.OutputStream'] and parameter[3][@type='boolean']]"
	[global::Android.Runtime.Register ("writeToStream", "(Lorg/htmlcleaner/TagNode;Ljava/io/OutputStream;Z)V", "GetWriteToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_ZHandler")]
	public virtual unsafe void WriteToStream (global::Org.Htmlcleaner.TagNode p0, global::System.IO.Stream p1, bool p2)
	{
		if (id_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Z == IntPtr.Zero)
			id_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Z = JNIEnv.GetMethodID (class_ref, "writeToStream", "(Lorg/htmlcleaner/TagNode;Ljava/io/OutputStream;Z)V");
		// The stream is converted the same way as in the two-argument overload; the boolean needs
		// no conversion.
		IntPtr native_p1 = global::Android.Runtime.OutputStreamAdapter.ToLocalJniHandle(p1);
		try {
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (p2);

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeToStream", "(Lorg/htmlcleaner/TagNode;Ljava/io/OutputStream;Z)V"), __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_p1);
		}
	}

	/// <summary>
	/// Cached method ID for writeToStream(TagNode, OutputStream, String).
	/// </summary>
	static IntPtr id_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_;
	// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Serializer']/method[@name='writeToStream' and count(parameter)=3 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='java.io.OutputStream'] and parameter[3][@type='java.lang.String']]"
	[global::Android.Runtime.Register ("writeToStream", "(Lorg/htmlcleaner/TagNode;Ljava/io/OutputStream;Ljava/lang/String;)V", "GetWriteToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_Handler")]
	public virtual unsafe void WriteToStream (global::Org.Htmlcleaner.TagNode p0, global::System.IO.Stream p1, string p2)
	{
		if (id_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_ == IntPtr.Zero)
			id_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "writeToStream", "(Lorg/htmlcleaner/TagNode;Ljava/io/OutputStream;Ljava/lang/String;)V");
		// Two temporary references are created here, one for the stream adapter and one for the
		// string. Each is freed in the finally block below.
		IntPtr native_p1 = global::Android.Runtime.OutputStreamAdapter.ToLocalJniHandle(p1);
		IntPtr native_p2 = JNIEnv.NewString (p2);
		try {
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (native_p2);

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeToStream", "(Lorg/htmlcleaner/TagNode;Ljava/io/OutputStream;Ljava/lang/String;)V"), __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
		}
	}

	/// <summary>
	/// Cached method ID for writeToStream(TagNode, OutputStream, String, boolean), the widest
	/// overload of this group.
	/// </summary>
	static IntPtr id_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_Z;
	// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Serializer']/method[@name='writeToStream' and count(parameter)=4 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='java.io.OutputStream'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='boolean']]"
	[global::Android.Runtime.Register ("writeToStream", "(Lorg/htmlcleaner/TagNode;Ljava/io/OutputStream;Ljava/lang/String;Z)V", "GetWriteToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_ZHandler")]
	public virtual unsafe void WriteToStream (global::Org.Htmlcleaner.TagNode p0, global::System.IO.Stream p1, string p2, bool p3)
	{
		if (id_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_Z == IntPtr.Zero)
			id_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "writeToStream", "(Lorg/htmlcleaner/TagNode;Ljava/io/OutputStream;Ljava/lang/String;Z)V");
		IntPtr native_p1 = global::Android.Runtime.OutputStreamAdapter.ToLocalJniHandle(p1);
		IntPtr native_p2 = JNIEnv.NewString (p2);
		try {
			// Four slots follow the descriptor: node, OutputStream adapter, Java string, and the
			// boolean flag.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (native_p2);
			__args [3] = new JValue (p3);

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_writeToStream_Lorg_htmlcleaner_TagNode_Ljava_io_OutputStream_Ljava_lang_String_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeToStream", "(Lorg/htmlcleaner/TagNode;Ljava/io/OutputStream;Ljava/lang/String;Z)V"), __args);
		} finally {
			// Releases the stream adapter and then the string, mirroring the order in which they
			// were created.
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
		}
	}

	/// <summary>
	/// Managed peer of the nested Java class Serializer$HeadlessTagNode. DoNotGenerateAcw marks it
	/// as bound to that existing Java class.
	/// </summary>
	[global::Android.Runtime.Register ("org/htmlcleaner/Serializer$HeadlessTagNode", DoNotGenerateAcw=true)]
	public class HeadlessTagNode : global::Org.Htmlcleaner.TagNode {

		/// <summary>
		/// The only member is the wrapping constructor, so the runtime creates instances of this
		/// class from existing Java handles and never creates a new Java object here.
		/// </summary>
		protected HeadlessTagNode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

}
}
