/*
 * Wraps the Java ConfigFileTagProvider, which is both a HashMap and an ITagInfoProvider, so
 * managed code can create it from a URL, a File or a SAX InputSource. It also lets managed code
 * look up tag information by name and run the Java class's static main. All three constructors
 * follow one sequence. If a handle is already set, they stop. A managed subclass is built by
 * signature on its own type. The exact type is built with a constructor ID that is cached per
 * signature. GetTagInfo and the nested ConfigParser.Parse pick virtual or nonvirtual dispatch by
 * comparing the runtime type with ThresholdType. Java reaches managed overrides through the
 * handler getters and n_ callbacks.
 */
using System;
using Android.Runtime;

namespace Org.Htmlcleaner {
// Metadata.xml XPath class reference: path="/api/package[@name='org.htmlcleaner']/class[@name='ConfigFileTagProvider']"
[global::Android.Runtime.Register ("org/htmlcleaner/ConfigFileTagProvider", DoNotGenerateAcw=true)]
public class ConfigFileTagProvider : global::Java.Util.HashMap, global::Org.Htmlcleaner.ITagInfoProvider {
	/// <summary>
	/// Separate from the HashMap base's cache because this type hides that field with new;
	/// class_ref fills it on first use.
	/// </summary>
	internal new static IntPtr java_class_handle;
	internal static IntPtr class_ref {
		get {
			return JNIEnv.FindClass ("org/htmlcleaner/ConfigFileTagProvider", ref java_class_handle);
		}
	}

	/// <summary>
	/// ThresholdClass and ThresholdType are what the calls below compare against to tell an exact
	/// instance from a managed subclass.
	/// </summary>
	protected override IntPtr ThresholdClass {
		get { return class_ref; }
	}

	protected override global::System.Type ThresholdType {
		get { return typeof (ConfigFileTagProvider); }
	}

	/// <summary>
	/// The runtime uses this when wrapping an existing Java object, and transfer decides who owns
	/// the passed reference.
	/// </summary>
	protected ConfigFileTagProvider (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	/// <summary>
	/// Each constructor signature has its own cached ID, so the URL, File and InputSource overloads
	/// never share one.
	/// </summary>
	static IntPtr id_ctor_Ljava_net_URL_;
	// Metadata.xml XPath constructor reference: path="/api/package[@name='org.htmlcleaner']/class[@name='ConfigFileTagProvider']/constructor[@name='ConfigFileTagProvider' and count(parameter)=1 and parameter[1][@type='java.net.URL']]"
	[Register (".ctor", "(Ljava/net/URL;)V", "")]
	public unsafe ConfigFileTagProvider (global::Java.Net.URL p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// Nonzero means the Java object already exists, for example one created from Java for a
		// managed subclass, so nothing more is done.
		if (Handle != IntPtr.Zero)
			return;

		// Subclasses must map to their own registered Java class, so they go through the
		// signature-based overload instead of class_ref.
		if (GetType () != typeof (ConfigFileTagProvider)) {
			SetHandle (
					JNIEnv.StartCreateInstance (GetType (), "(Ljava/net/URL;)V", new JValue (p0)),
					JniHandleOwnership.TransferLocalRef);
			// The handle is set before the Java constructor runs, so any callback into managed
			// code during construction can find this peer.
			JNIEnv.FinishCreateInstance (Handle, "(Ljava/net/URL;)V", new JValue (p0));
			return;
		}

		if (id_ctor_Ljava_net_URL_ == IntPtr.Zero)
			id_ctor_Ljava_net_URL_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/net/URL;)V");
		SetHandle (
				JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_net_URL_, new JValue (p0)),
				JniHandleOwnership.TransferLocalRef);
		JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_net_URL_, new JValue (p0));
	}

	/// <summary>
	/// Same sequence as the URL overload; only the parameter type and its cached ID differ.
	/// </summary>
	static IntPtr id_ctor_Ljava_io_File_;
	// Metadata.xml XPath constructor reference: path="/api/package[@name='org.htmlcleaner']/class[@name='ConfigFileTagProvider']/constructor[@name='ConfigFileTagProvider' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
	[Register (".ctor", "(Ljava/io/File;)V", "")]
	public unsafe ConfigFileTagProvider (global::Java.IO.File p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		if (Handle != IntPtr.Zero)
			return;

		if (GetType () != typeof (ConfigFileTagProvider)) {
			SetHandle (
					JNIEnv.StartCreateInstance (GetType (), "(Ljava/io/File;)V", new JValue (p0)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, "(Ljava/io/File;)V", new JValue (p0));
			return;
		}

		if (id_ctor_Ljava_io_File_ == IntPtr.Zero)
			id_ctor_Ljava_io_File_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/io/File;)V");
		SetHandle (
				JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_io_File_, new JValue (p0)),
				JniHandleOwnership.TransferLocalRef);
		JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_io_File_, new JValue (p0));
	}

	/// <summary>
	/// Same sequence again, for an InputSource argument.
	/// </summary>
	static IntPtr id_ctor_Lorg_xml_sax_InputSource_;
	// Metadata.xml XPath constructor reference: path="/api/package[@name='org.htmlcleaner']/class[@name='ConfigFileTagProvider']/constructor[@name='ConfigFileTagProvider' and count(parameter)=1 and parameter[1][@type='org.xml.sax.InputSource']]"
	[Register (".ctor", "(Lorg/xml/sax/InputSource;)V", "")]
	public unsafe ConfigFileTagProvider (global::Org.Xml.Sax.InputSource p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		if (Handle != IntPtr.Zero)
			return;

		if (GetType () != typeof (ConfigFileTagProvider)) {
			SetHandle (
					JNIEnv.StartCreateInstance (GetType (), "(Lorg/xml/sax/InputSource;)V", new JValue (p0)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, "(Lorg/xml/sax/InputSource;)V", new JValue (p0));
			return;
		}

		if (id_ctor_Lorg_xml_sax_InputSource_ == IntPtr.Zero)
			id_ctor_Lorg_xml_sax_InputSource_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/xml/sax/InputSource;)V");
		SetHandle (
				JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_xml_sax_InputSource_, new JValue (p0)),
				JniHandleOwnership.TransferLocalRef);
		JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_xml_sax_InputSource_, new JValue (p0));
	}

	static Delegate cb_getTagInfo_Ljava_lang_String_;
#pragma warning disable 0169
	/// <summary>
	/// This getter is named in the Register attribute on GetTagInfo; the runtime calls it to bind
	/// Java calls to a managed override, and the delegate is made once.
	/// </summary>
	static Delegate GetGetTagInfo_Ljava_lang_String_Handler ()
	{
		if (cb_getTagInfo_Ljava_lang_String_ == null)
			cb_getTagInfo_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetTagInfo_Ljava_lang_String_);
		return cb_getTagInfo_Ljava_lang_String_;
	}

	/// <summary>
	/// Turns the Java string into a managed string and the receiver into its peer without taking
	/// ownership. It returns the override's TagInfo to Java as a new local reference.
	/// </summary>
	static IntPtr n_GetTagInfo_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		global::Org.Htmlcleaner.ConfigFileTagProvider __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.ConfigFileTagProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
		IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetTagInfo (p0));
		return __ret;
	}
#pragma warning restore 0169

	static IntPtr id_getTagInfo_Ljava_lang_String_;
	// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='ConfigFileTagProvider']/method[@name='getTagInfo' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[Register ("getTagInfo", "(Ljava/lang/String;)Lorg/htmlcleaner/TagInfo;", "GetGetTagInfo_Ljava_lang_String_Handler")]
	public virtual unsafe global::Org.Htmlcleaner.TagInfo GetTagInfo (string p0)
	{
		if (id_getTagInfo_Ljava_lang_String_ == IntPtr.Zero)
			id_getTagInfo_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getTagInfo", "(Ljava/lang/String;)Lorg/htmlcleaner/TagInfo;");
		// The argument is passed to Java as a local string reference, which must be released after
		// the call.
		IntPtr native_p0 = JNIEnv.NewString (p0);
		global::Org.Htmlcleaner.TagInfo __ret;
		// TransferLocalRef hands the returned local reference to the managed wrapper, so it is not
		// deleted here. A subclass calls the Java body nonvirtually so it does not re-enter its
		// own managed override; that method ID is looked up on each call.
		if (GetType () == ThresholdType)
			__ret = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagInfo> (JNIEnv.CallObjectMethod (Handle, id_getTagInfo_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
		else
			__ret = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagInfo> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTagInfo", "(Ljava/lang/String;)Lorg/htmlcleaner/TagInfo;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
		// Runs on both dispatch paths, after the Java call has finished with the string.
		JNIEnv.DeleteLocalRef (native_p0);
		return __ret;
	}

	static IntPtr id_main_arrayLjava_lang_String_;
	// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='ConfigFileTagProvider']/method[@name='main' and count(parameter)=1 and parameter[1][@type='java.lang.String[]']]"
	[Register ("main", "([Ljava/lang/String;)V", "")]
	public static unsafe void Main (string[] p0)
	{
		// A static method needs a static method ID and a call on the class itself, so there is no
		// virtual or nonvirtual choice here.
		if (id_main_arrayLjava_lang_String_ == IntPtr.Zero)
			id_main_arrayLjava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "main", "([Ljava/lang/String;)V");
		IntPtr native_p0 = JNIEnv.NewArray (p0);
		JNIEnv.CallStaticVoidMethod  (class_ref, id_main_arrayLjava_lang_String_, new JValue (native_p0));
		// Java may have replaced array elements, so they are copied back into the managed array
		// before the local array reference is freed. When p0 is null, neither step runs.
		if (p0 != null) {
			JNIEnv.CopyArray (native_p0, p0);
			JNIEnv.DeleteLocalRef (native_p0);
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.htmlcleaner']/class[@name='ConfigFileTagProvider.ConfigParser']"
	[global::Android.Runtime.Register ("org/htmlcleaner/ConfigFileTagProvider$ConfigParser", DoNotGenerateAcw=true)]
	public class ConfigParser : global::Org.Xml.Sax.Helpers.DefaultHandler {
		/// <summary>
		/// The nested Java class has its own name with a $ separator, so it keeps its own class
		/// handle cache.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/htmlcleaner/ConfigFileTagProvider$ConfigParser", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ConfigParser); }
		}

		/// <summary>
		/// The runtime uses this to wrap an existing Java parser object.
		/// </summary>
		protected ConfigParser (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_parse_Lorg_xml_sax_InputSource_;
#pragma warning disable 0169
		/// <summary>
		/// Bound when a managed subclass overrides Parse, so Java parse calls reach that override.
		/// </summary>
		static Delegate GetParse_Lorg_xml_sax_InputSource_Handler ()
		{
			if (cb_parse_Lorg_xml_sax_InputSource_ == null)
				cb_parse_Lorg_xml_sax_InputSource_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Parse_Lorg_xml_sax_InputSource_);
			return cb_parse_Lorg_xml_sax_InputSource_;
		}

		/// <summary>
		/// Wraps the receiver and the InputSource without taking ownership, then makes a virtual
		/// call to Parse.
		/// </summary>
		static void n_Parse_Lorg_xml_sax_InputSource_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Htmlcleaner.ConfigFileTagProvider.ConfigParser __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.ConfigFileTagProvider.ConfigParser> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Xml.Sax.InputSource p0 = global::Java.Lang.Object.GetObject<global::Org.Xml.Sax.InputSource> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Parse (p0);
		}
#pragma warning restore 0169

		static IntPtr id_parse_Lorg_xml_sax_InputSource_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='ConfigFileTagProvider.ConfigParser']/method[@name='parse' and count(parameter)=1 and parameter[1][@type='org.xml.sax.InputSource']]"
		[Register ("parse", "(Lorg/xml/sax/InputSource;)V", "GetParse_Lorg_xml_sax_InputSource_Handler")]
		public virtual unsafe void Parse (global::Org.Xml.Sax.InputSource p0)
		{
			if (id_parse_Lorg_xml_sax_InputSource_ == IntPtr.Zero)
				id_parse_Lorg_xml_sax_InputSource_ = JNIEnv.GetMethodID (class_ref, "parse", "(Lorg/xml/sax/InputSource;)V");

			// The exact type dispatches normally. A subclass calls the Java parse nonvirtually so
			// base calls from an override do not loop back into it.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_parse_Lorg_xml_sax_InputSource_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "parse", "(Lorg/xml/sax/InputSource;)V"), new JValue (p0));
		}

	}
}
}
