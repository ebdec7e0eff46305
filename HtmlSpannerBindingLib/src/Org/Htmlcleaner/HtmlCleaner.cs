/*
 * Exposes the Java class org/htmlcleaner/HtmlCleaner to managed code over JNI, with constructors,
 * property accessors, the Clean overloads that return a TagNode, and GetInnerHtml/SetInnerHtml.
 * Each member looks up its Java field or method ID on first use, caches it in a static IntPtr,
 * packs arguments into a JValue array and calls into the Java object behind Handle. Each virtual
 * member also has a static handler that builds a delegate around an n_ method; the handler is
 * named in the member's Register attribute, and the n_ method lets a Java call reach the managed
 * member, so a managed subclass can override it. When the instance is such a subclass, calls go
 * through the nonvirtual JNI path against ThresholdClass, so the Java implementation runs. Strings
 * and streams converted to JNI local references are deleted after the call, and returned local
 * references are wrapped with TransferLocalRef so the wrapper takes them over.
 */
using System;
using Android.Runtime;
using Java.Lang;
using Java.IO;
using Java.Net;

namespace Org.Htmlcleaner
{
	/// <summary>
	/// Maps this managed type onto the existing Java class; DoNotGenerateAcw tells the Android
	/// build not to emit a Java peer class for it, so the Java class must already exist at run
	/// time.
	/// </summary>
	[Register ("org/htmlcleaner/HtmlCleaner", DoNotGenerateAcw=true)]
	public class HtmlCleaner : global::Java.Lang.Object
	{
		/// <summary>
		/// Cached JNI field ID for the static Java field, zero until DefaultCharset is first read
		/// or written; the getter and setter share it.
		/// </summary>
		static IntPtr DEFAULT_CHARSET_jfieldId;

		[Register ("DEFAULT_CHARSET")]
		public static string DefaultCharset {
			get {
				// Looked up lazily by name and type descriptor; the descriptor must match the Java
				// field's declared String type or the lookup fails.
				if (DEFAULT_CHARSET_jfieldId == IntPtr.Zero)
					DEFAULT_CHARSET_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEFAULT_CHARSET", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DEFAULT_CHARSET_jfieldId);
				// TransferLocalRef lets GetString release the local reference returned by
				// GetStaticObjectField once it has built the managed string, so repeated reads do
				// not pile up local references.
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (DEFAULT_CHARSET_jfieldId == IntPtr.Zero)
					DEFAULT_CHARSET_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEFAULT_CHARSET", "Ljava/lang/String;");
				// NewString makes a Java string and hands back a local reference, which must be
				// released after use.
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.SetStaticField (class_ref, DEFAULT_CHARSET_jfieldId, native_value);
				// Once the static field holds the string, the local reference is no longer needed;
				// deleting it here keeps local references from accumulating while the native frame
				// is still open.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Filled by FindClass through the ref argument on the first lookup, so later calls to
		/// class_ref reuse the class handle instead of searching again.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Every member call goes through this, so the class is resolved once and then
				// served from java_class_handle.
				return JNIEnv.FindClass ("org/htmlcleaner/HtmlCleaner", ref java_class_handle);
			}
		}

		/// <summary>
		/// Compared indirectly through ThresholdType by every member: when the instance is a
		/// subclass, calls are made nonvirtually against this class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Members test GetType() against this; a match means the object is exactly HtmlCleaner and
		/// an ordinary virtual JNI call is enough.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (HtmlCleaner); }
		}

		/// <summary>
		/// Wraps a Java object that already exists, for example one returned from Java; transfer
		/// says whether this wrapper takes ownership of the incoming reference.
		/// </summary>
		protected HtmlCleaner (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Constructor method ID for the (ITagInfoProvider, CleanerProperties) signature, cached
		/// after the first construction of an exact HtmlCleaner.
		/// </summary>
		static IntPtr id_ctor_Lorg_htmlcleaner_ITagInfoProvider_Lorg_htmlcleaner_CleanerProperties_;
		[Register (".ctor", "(Lorg/htmlcleaner/ITagInfoProvider;Lorg/htmlcleaner/CleanerProperties;)V", "")]
		public HtmlCleaner (ITagInfoProvider p0, CleanerProperties p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle can already be set when the runtime is building this managed object for a
			// Java instance that exists; creating a second Java object then would detach the
			// wrapper from it.
			if (Handle != IntPtr.Zero)
				return;

			// Argument order must match the JNI signature string: the provider first, then the
			// properties.
			JValue[] __args = new JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);

			// For a managed subclass, the instance is created from the subclass's own Java peer
			// type, so Java-side calls on the object can come back into its overrides.
			if (GetType () != typeof (HtmlCleaner)) {
				// SetHandle binds the new local reference to this wrapper before the Java
				// constructor runs, so calls made during construction can already find the managed
				// object.
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lorg/htmlcleaner/ITagInfoProvider;Lorg/htmlcleaner/CleanerProperties;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				// Second half of the two-step creation: runs the Java constructor with the same
				// signature and arguments on the object whose handle was just set.
				JNIEnv.FinishCreateInstance (Handle, "(Lorg/htmlcleaner/ITagInfoProvider;Lorg/htmlcleaner/CleanerProperties;)V", __args);
				return;
			}

			// Exact HtmlCleaner path: the constructor ID is resolved once against class_ref and
			// reused for every later instance.
			if (id_ctor_Lorg_htmlcleaner_ITagInfoProvider_Lorg_htmlcleaner_CleanerProperties_ == IntPtr.Zero)
				id_ctor_Lorg_htmlcleaner_ITagInfoProvider_Lorg_htmlcleaner_CleanerProperties_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/htmlcleaner/ITagInfoProvider;Lorg/htmlcleaner/CleanerProperties;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_htmlcleaner_ITagInfoProvider_Lorg_htmlcleaner_CleanerProperties_, __args),
					JniHandleOwnership.TransferLocalRef);
			// Runs the Java constructor through the cached ID, mirroring the subclass path above.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_htmlcleaner_ITagInfoProvider_Lorg_htmlcleaner_CleanerProperties_, __args);
		}

		/// <summary>
		/// Constructor ID cache for the CleanerProperties-only signature; each overload keeps its
		/// own so that IDs for different signatures never mix.
		/// </summary>
		static IntPtr id_ctor_Lorg_htmlcleaner_CleanerProperties_;
		[Register (".ctor", "(Lorg/htmlcleaner/CleanerProperties;)V", "")]
		public HtmlCleaner (CleanerProperties p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the two-argument constructor: an existing handle means the Java object
			// is already there.
			if (Handle != IntPtr.Zero)
				return;

			JValue[] __args = new JValue [1];
			__args [0] = new JValue (p0);

			// Subclass instances take the peer-type route, as in the other constructors.
			if (GetType () != typeof (HtmlCleaner)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lorg/htmlcleaner/CleanerProperties;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lorg/htmlcleaner/CleanerProperties;)V", __args);
				return;
			}

			// Resolved once per process for this signature and reused after that.
			if (id_ctor_Lorg_htmlcleaner_CleanerProperties_ == IntPtr.Zero)
				id_ctor_Lorg_htmlcleaner_CleanerProperties_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/htmlcleaner/CleanerProperties;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_htmlcleaner_CleanerProperties_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_htmlcleaner_CleanerProperties_, __args);
		}

		/// <summary>
		/// Constructor ID cache for the ITagInfoProvider-only signature.
		/// </summary>
		static IntPtr id_ctor_Lorg_htmlcleaner_ITagInfoProvider_;
		[Register (".ctor", "(Lorg/htmlcleaner/ITagInfoProvider;)V", "")]
		public HtmlCleaner (ITagInfoProvider p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when the wrapper already has a Java object.
			if (Handle != IntPtr.Zero)
				return;

			JValue[] __args = new JValue [1];
			__args [0] = new JValue (p0);

			// Subclass route, creating the Java peer of the managed subclass.
			if (GetType () != typeof (HtmlCleaner)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lorg/htmlcleaner/ITagInfoProvider;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lorg/htmlcleaner/ITagInfoProvider;)V", __args);
				return;
			}

			// Looked up on first construction of an exact HtmlCleaner with this signature.
			if (id_ctor_Lorg_htmlcleaner_ITagInfoProvider_ == IntPtr.Zero)
				id_ctor_Lorg_htmlcleaner_ITagInfoProvider_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/htmlcleaner/ITagInfoProvider;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_htmlcleaner_ITagInfoProvider_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_htmlcleaner_ITagInfoProvider_, __args);
		}

		/// <summary>
		/// Constructor ID for the no-argument Java constructor.
		/// </summary>
		static IntPtr id_ctor;
		[Register (".ctor", "()V", "")]
		public HtmlCleaner () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An existing handle means no new Java object is needed.
			if (Handle != IntPtr.Zero)
				return;

			// No arguments, so an empty JValue array is passed for the "()V" signature in both
			// creation steps.
			if (GetType () != typeof (HtmlCleaner)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V", new JValue [0]),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V", new JValue [0]);
				return;
			}

			// Cached on first use and shared by all later parameterless constructions.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue [0]),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue [0]);
		}

		/// <summary>
		/// Delegate built once and kept alive here, so the callback passed to the runtime is not
		/// collected while Java may still call it.
		/// </summary>
		static Delegate cb_getProperties;
		/// <summary>
		/// Named as the connector in the Register attribute on the Properties getter; the runtime
		/// calls it to get the callback for a managed override.
		/// </summary>
		static Delegate GetGetPropertiesHandler ()
		{
			if (cb_getProperties == null)
				cb_getProperties = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetProperties);
			return cb_getProperties;
		}

		/// <summary>
		/// Entry point from Java: maps the raw this handle to its managed wrapper without taking
		/// ownership, reads the virtual Properties, and returns a fresh local reference that Java
		/// then owns.
		/// </summary>
		static IntPtr n_GetProperties (IntPtr jnienv, IntPtr native__this)
		{
			HtmlCleaner __this = global::Java.Lang.Object.GetObject<HtmlCleaner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Properties);
		}

		static IntPtr id_getProperties;
		/// <summary>
		/// Reads the CleanerProperties held by the Java object; the result is wrapped from a local
		/// reference the wrapper takes over.
		/// </summary>
		public virtual CleanerProperties Properties {
			[Register ("getProperties", "()Lorg/htmlcleaner/CleanerProperties;", "GetGetPropertiesHandler")]
			get {
				if (id_getProperties == IntPtr.Zero)
					id_getProperties = JNIEnv.GetMethodID (class_ref, "getProperties", "()Lorg/htmlcleaner/CleanerProperties;");

				// Example: a subclass that overrides Properties and calls base.Properties has
				// GetType() differ from ThresholdType, so the nonvirtual call runs the Java
				// getProperties; a virtual call there could be routed back through n_GetProperties
				// into the override and recurse.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<CleanerProperties> (JNIEnv.CallObjectMethod (Handle, id_getProperties), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<CleanerProperties> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getProperties", "()Lorg/htmlcleaner/CleanerProperties;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached callback delegate for getTagInfoProvider, created once by the handler below.
		/// </summary>
		static Delegate cb_getTagInfoProvider;
		/// <summary>
		/// Connector named in the TagInfoProvider getter's Register attribute.
		/// </summary>
		static Delegate GetGetTagInfoProviderHandler ()
		{
			if (cb_getTagInfoProvider == null)
				cb_getTagInfoProvider = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTagInfoProvider);
			return cb_getTagInfoProvider;
		}

		/// <summary>
		/// Maps the Java this handle to the managed object and returns a new local reference to its
		/// provider.
		/// </summary>
		static IntPtr n_GetTagInfoProvider (IntPtr jnienv, IntPtr native__this)
		{
			HtmlCleaner __this = global::Java.Lang.Object.GetObject<HtmlCleaner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.TagInfoProvider);
		}

		static IntPtr id_getTagInfoProvider;
		/// <summary>
		/// Returns the ITagInfoProvider the Java object uses, wrapped through GetObject with the
		/// returned local reference taken over.
		/// </summary>
		public virtual ITagInfoProvider TagInfoProvider {
			[Register ("getTagInfoProvider", "()Lorg/htmlcleaner/ITagInfoProvider;", "GetGetTagInfoProviderHandler")]
			get {
				if (id_getTagInfoProvider == IntPtr.Zero)
					id_getTagInfoProvider = JNIEnv.GetMethodID (class_ref, "getTagInfoProvider", "()Lorg/htmlcleaner/ITagInfoProvider;");

				// Exact type uses the cached ID; a subclass looks the method ID up on
				// ThresholdClass on each call and calls it nonvirtually.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<ITagInfoProvider> (JNIEnv.CallObjectMethod (Handle, id_getTagInfoProvider), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<ITagInfoProvider> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTagInfoProvider", "()Lorg/htmlcleaner/ITagInfoProvider;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached callback delegate for getTransformations.
		/// </summary>
		static Delegate cb_getTransformations;
		static Delegate GetGetTransformationsHandler ()
		{
			if (cb_getTransformations == null)
				cb_getTransformations = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTransformations);
			return cb_getTransformations;
		}

		/// <summary>
		/// Reads the managed Transformations property for a Java caller and returns it as a new
		/// local reference.
		/// </summary>
		static IntPtr n_GetTransformations (IntPtr jnienv, IntPtr native__this)
		{
			HtmlCleaner __this = global::Java.Lang.Object.GetObject<HtmlCleaner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Transformations);
		}

		/// <summary>
		/// Cached callback delegate for the setter, typed as an Action because setTransformations
		/// returns void.
		/// </summary>
		static Delegate cb_setTransformations_Lorg_htmlcleaner_CleanerTransformations_;
		static Delegate GetSetTransformations_Lorg_htmlcleaner_CleanerTransformations_Handler ()
		{
			if (cb_setTransformations_Lorg_htmlcleaner_CleanerTransformations_ == null)
				cb_setTransformations_Lorg_htmlcleaner_CleanerTransformations_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTransformations_Lorg_htmlcleaner_CleanerTransformations_);
			return cb_setTransformations_Lorg_htmlcleaner_CleanerTransformations_;
		}

		/// <summary>
		/// Converts the incoming argument handle without taking ownership, since the reference
		/// belongs to the calling Java frame, then assigns through the virtual setter.
		/// </summary>
		static void n_SetTransformations_Lorg_htmlcleaner_CleanerTransformations_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			HtmlCleaner __this = global::Java.Lang.Object.GetObject<HtmlCleaner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			CleanerTransformations p0 = global::Java.Lang.Object.GetObject<CleanerTransformations> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Transformations = p0;
		}

		/// <summary>
		/// The getter and setter cache their IDs in separate fields, because they are different
		/// Java methods.
		/// </summary>
		static IntPtr id_getTransformations;
		static IntPtr id_setTransformations_Lorg_htmlcleaner_CleanerTransformations_;
		/// <summary>
		/// Wraps the Java getTransformations/setTransformations pair as one read-write property.
		/// </summary>
		public virtual CleanerTransformations Transformations {
			[Register ("getTransformations", "()Lorg/htmlcleaner/CleanerTransformations;", "GetGetTransformationsHandler")]
			get {
				if (id_getTransformations == IntPtr.Zero)
					id_getTransformations = JNIEnv.GetMethodID (class_ref, "getTransformations", "()Lorg/htmlcleaner/CleanerTransformations;");

				// The same exact-type test as the other members decides between virtual and
				// nonvirtual dispatch.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<CleanerTransformations> (JNIEnv.CallObjectMethod (Handle, id_getTransformations), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<CleanerTransformations> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTransformations", "()Lorg/htmlcleaner/CleanerTransformations;")), JniHandleOwnership.TransferLocalRef);
			}
			// The setter registers its own connector, so a subclass can override the getter and
			// the setter separately.
			[Register ("setTransformations", "(Lorg/htmlcleaner/CleanerTransformations;)V", "GetSetTransformations_Lorg_htmlcleaner_CleanerTransformations_Handler")]
			set {
				if (id_setTransformations_Lorg_htmlcleaner_CleanerTransformations_ == IntPtr.Zero)
					id_setTransformations_Lorg_htmlcleaner_CleanerTransformations_ = JNIEnv.GetMethodID (class_ref, "setTransformations", "(Lorg/htmlcleaner/CleanerTransformations;)V");

				JValue[] __args = new JValue [1];
				// The value is passed as a Java object reference; no local reference is created
				// here, so nothing is deleted after the call.
				__args [0] = new JValue (value);

				// A subclass calling base.Transformations = x reaches the Java setter nonvirtually
				// rather than its own override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setTransformations_Lorg_htmlcleaner_CleanerTransformations_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTransformations", "(Lorg/htmlcleaner/CleanerTransformations;)V"), __args);
			}
		}

		/// <summary>
		/// Cached callback delegate for clean(File); each Clean overload has its own because the
		/// JNI signatures differ.
		/// </summary>
		static Delegate cb_clean_Ljava_io_File_;
		static Delegate GetClean_Ljava_io_File_Handler ()
		{
			if (cb_clean_Ljava_io_File_ == null)
				cb_clean_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Clean_Ljava_io_File_);
			return cb_clean_Ljava_io_File_;
		}

		/// <summary>
		/// Wraps the Java File argument without taking ownership, calls the virtual Clean, and
		/// returns the resulting TagNode as a new local reference.
		/// </summary>
		static IntPtr n_Clean_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			HtmlCleaner __this = global::Java.Lang.Object.GetObject<HtmlCleaner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.File p0 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Clean (p0));
			return __ret;
		}

		/// <summary>
		/// Method ID for clean(File), cached on first call.
		/// </summary>
		static IntPtr id_clean_Ljava_io_File_;
		/// <summary>
		/// Cleans the content named by a Java File and returns the resulting TagNode.
		/// </summary>
		[Register ("clean", "(Ljava/io/File;)Lorg/htmlcleaner/TagNode;", "GetClean_Ljava_io_File_Handler")]
		public virtual TagNode Clean (global::Java.IO.File p0)
		{
			if (id_clean_Ljava_io_File_ == IntPtr.Zero)
				id_clean_Ljava_io_File_ = JNIEnv.GetMethodID (class_ref, "clean", "(Ljava/io/File;)Lorg/htmlcleaner/TagNode;");

			JValue[] __args = new JValue [1];
			__args [0] = new JValue (p0);

			TagNode __ret;
			// Exact HtmlCleaner uses the cached ID; a subclass takes the nonvirtual path so that
			// an override calling the base version does not loop.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<TagNode> (JNIEnv.CallObjectMethod (Handle, id_clean_Ljava_io_File_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<TagNode> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clean", "(Ljava/io/File;)Lorg/htmlcleaner/TagNode;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached callback delegate for the File-and-String overload.
		/// </summary>
		static Delegate cb_clean_Ljava_io_File_Ljava_lang_String_;
		static Delegate GetClean_Ljava_io_File_Ljava_lang_String_Handler ()
		{
			if (cb_clean_Ljava_io_File_Ljava_lang_String_ == null)
				cb_clean_Ljava_io_File_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Clean_Ljava_io_File_Ljava_lang_String_);
			return cb_clean_Ljava_io_File_Ljava_lang_String_;
		}

		/// <summary>
		/// The string argument is copied into a managed string; DoNotTransfer leaves the Java
		/// caller's reference alone.
		/// </summary>
		static IntPtr n_Clean_Ljava_io_File_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			HtmlCleaner __this = global::Java.Lang.Object.GetObject<HtmlCleaner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.File p0 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Clean (p0, p1));
			return __ret;
		}

		/// <summary>
		/// Method ID for clean(File, String).
		/// </summary>
		static IntPtr id_clean_Ljava_io_File_Ljava_lang_String_;
		[Register ("clean", "(Ljava/io/File;Ljava/lang/String;)Lorg/htmlcleaner/TagNode;", "GetClean_Ljava_io_File_Ljava_lang_String_Handler")]
		public virtual TagNode Clean (global::Java.IO.File p0, string p1)
		{
			if (id_clean_Ljava_io_File_Ljava_lang_String_ == IntPtr.Zero)
				id_clean_Ljava_io_File_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "clean", "(Ljava/io/File;Ljava/lang/String;)Lorg/htmlcleaner/TagNode;");
			// The managed string becomes a Java string local reference, which is deleted once the
			// call has returned.
			IntPtr native_p1 = JNIEnv.NewString (p1);

			JValue[] __args = new JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);

			TagNode __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<TagNode> (JNIEnv.CallObjectMethod (Handle, id_clean_Ljava_io_File_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<TagNode> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clean", "(Ljava/io/File;Ljava/lang/String;)Lorg/htmlcleaner/TagNode;"), __args), JniHandleOwnership.TransferLocalRef);
			// The call has returned, so the temporary string reference can go; it was only needed
			// as an argument.
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Cached callback delegate for clean(InputStream).
		/// </summary>
		static Delegate cb_clean_Ljava_io_InputStream_;
		static Delegate GetClean_Ljava_io_InputStream_Handler ()
		{
			if (cb_clean_Ljava_io_InputStream_ == null)
				cb_clean_Ljava_io_InputStream_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Clean_Ljava_io_InputStream_);
			return cb_clean_Ljava_io_InputStream_;
		}

		/// <summary>
		/// Java hands in an InputStream, which InputStreamInvoker presents to the managed override
		/// as a System.IO.Stream.
		/// </summary>
		static IntPtr n_Clean_Ljava_io_InputStream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			HtmlCleaner __this = global::Java.Lang.Object.GetObject<HtmlCleaner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.IO.Stream p0 = InputStreamInvoker.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Clean (p0));
			return __ret;
		}

		/// <summary>
		/// Method ID for clean(InputStream), cached on first call.
		/// </summary>
		static IntPtr id_clean_Ljava_io_InputStream_;
		[Register ("clean", "(Ljava/io/InputStream;)Lorg/htmlcleaner/TagNode;", "GetClean_Ljava_io_InputStream_Handler")]
		public virtual TagNode Clean (global::System.IO.Stream p0)
		{
			if (id_clean_Ljava_io_InputStream_ == IntPtr.Zero)
				id_clean_Ljava_io_InputStream_ = JNIEnv.GetMethodID (class_ref, "clean", "(Ljava/io/InputStream;)Lorg/htmlcleaner/TagNode;");
			// InputStreamAdapter wraps the managed Stream as a Java InputStream and returns a
			// local reference, which this method deletes after the call.
			IntPtr native_p0 = InputStreamAdapter.ToLocalJniHandle (p0);

			JValue[] __args = new JValue [1];
			__args [0] = new JValue (native_p0);

			TagNode __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<TagNode> (JNIEnv.CallObjectMethod (Handle, id_clean_Ljava_io_InputStream_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<TagNode> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clean", "(Ljava/io/InputStream;)Lorg/htmlcleaner/TagNode;"), __args), JniHandleOwnership.TransferLocalRef);
			// Frees the adapter's local reference once Java no longer needs it as an argument.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Cached callback delegate for the Stream-and-String overload.
		/// </summary>
		static Delegate cb_clean_Ljava_io_InputStream_Ljava_lang_String_;
		static Delegate GetClean_Ljava_io_InputStream_Ljava_lang_String_Handler ()
		{
			if (cb_clean_Ljava_io_InputStream_Ljava_lang_String_ == null)
				cb_clean_Ljava_io_InputStream_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Clean_Ljava_io_InputStream_Ljava_lang_String_);
			return cb_clean_Ljava_io_InputStream_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts both incoming handles to managed values without taking ownership, then calls
		/// the virtual overload.
		/// </summary>
		static IntPtr n_Clean_Ljava_io_InputStream_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			HtmlCleaner __this = global::Java.Lang.Object.GetObject<HtmlCleaner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.IO.Stream p0 = InputStreamInvoker.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Clean (p0, p1));
			return __ret;
		}

		/// <summary>
		/// Method ID for clean(InputStream, String).
		/// </summary>
		static IntPtr id_clean_Ljava_io_InputStream_Ljava_lang_String_;
		[Register ("clean", "(Ljava/io/InputStream;Ljava/lang/String;)Lorg/htmlcleaner/TagNode;", "GetClean_Ljava_io_InputStream_Ljava_lang_String_Handler")]
		public virtual TagNode Clean (global::System.IO.Stream p0, string p1)
		{
			if (id_clean_Ljava_io_InputStream_Ljava_lang_String_ == IntPtr.Zero)
				id_clean_Ljava_io_InputStream_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "clean", "(Ljava/io/InputStream;Ljava/lang/String;)Lorg/htmlcleaner/TagNode;");
			// Two temporary local references are created, and both are deleted after the call.
			IntPtr native_p0 = InputStreamAdapter.ToLocalJniHandle (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);

			JValue[] __args = new JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);

			TagNode __ret;
			// Dispatch follows the same exact-type test used throughout the class.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<TagNode> (JNIEnv.CallObjectMethod (Handle, id_clean_Ljava_io_InputStream_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<TagNode> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clean", "(Ljava/io/InputStream;Ljava/lang/String;)Lorg/htmlcleaner/TagNode;"), __args), JniHandleOwnership.TransferLocalRef);
			// Both local references are deleted, since the adapter stream and the Java string were
			// only needed as arguments.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Cached callback delegate for clean(Reader).
		/// </summary>
		static Delegate cb_clean_Ljava_io_Reader_;
		static Delegate GetClean_Ljava_io_Reader_Handler ()
		{
			if (cb_clean_Ljava_io_Reader_ == null)
				cb_clean_Ljava_io_Reader_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Clean_Ljava_io_Reader_);
			return cb_clean_Ljava_io_Reader_;
		}

		/// <summary>
		/// The Reader is already a Java object, so it is wrapped directly with GetObject rather
		/// than adapted.
		/// </summary>
		static IntPtr n_Clean_Ljava_io_Reader_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			HtmlCleaner __this = global::Java.Lang.Object.GetObject<HtmlCleaner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.Reader p0 = global::Java.Lang.Object.GetObject<global::Java.IO.Reader> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Clean (p0));
			return __ret;
		}

		/// <summary>
		/// Method ID for clean(Reader).
		/// </summary>
		static IntPtr id_clean_Ljava_io_Reader_;
		[Register ("clean", "(Ljava/io/Reader;)Lorg/htmlcleaner/TagNode;", "GetClean_Ljava_io_Reader_Handler")]
		public virtual TagNode Clean (global::Java.IO.Reader p0)
		{
			if (id_clean_Ljava_io_Reader_ == IntPtr.Zero)
				id_clean_Ljava_io_Reader_ = JNIEnv.GetMethodID (class_ref, "clean", "(Ljava/io/Reader;)Lorg/htmlcleaner/TagNode;");

			JValue[] __args = new JValue [1];
			__args [0] = new JValue (p0);

			TagNode __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<TagNode> (JNIEnv.CallObjectMethod (Handle, id_clean_Ljava_io_Reader_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<TagNode> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clean", "(Ljava/io/Reader;)Lorg/htmlcleaner/TagNode;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached callback delegate for clean(String).
		/// </summary>
		static Delegate cb_clean_Ljava_lang_String_;
		static Delegate GetClean_Ljava_lang_String_Handler ()
		{
			if (cb_clean_Ljava_lang_String_ == null)
				cb_clean_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Clean_Ljava_lang_String_);
			return cb_clean_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the Java string into a managed one and returns the override's TagNode as a new
		/// local reference.
		/// </summary>
		static IntPtr n_Clean_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			HtmlCleaner __this = global::Java.Lang.Object.GetObject<HtmlCleaner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Clean (p0));
			return __ret;
		}

		/// <summary>
		/// Method ID for clean(String).
		/// </summary>
		static IntPtr id_clean_Ljava_lang_String_;
		[Register ("clean", "(Ljava/lang/String;)Lorg/htmlcleaner/TagNode;", "GetClean_Ljava_lang_String_Handler")]
		public virtual TagNode Clean (string p0)
		{
			if (id_clean_Ljava_lang_String_ == IntPtr.Zero)
				id_clean_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "clean", "(Ljava/lang/String;)Lorg/htmlcleaner/TagNode;");
			// The text to clean becomes a Java string local reference, deleted after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);

			JValue[] __args = new JValue [1];
			__args [0] = new JValue (native_p0);

			TagNode __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<TagNode> (JNIEnv.CallObjectMethod (Handle, id_clean_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<TagNode> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clean", "(Ljava/lang/String;)Lorg/htmlcleaner/TagNode;"), __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Cached callback delegate for clean(URL).
		/// </summary>
		static Delegate cb_clean_Ljava_net_URL_;
		static Delegate GetClean_Ljava_net_URL_Handler ()
		{
			if (cb_clean_Ljava_net_URL_ == null)
				cb_clean_Ljava_net_URL_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Clean_Ljava_net_URL_);
			return cb_clean_Ljava_net_URL_;
		}

		/// <summary>
		/// The URL argument is wrapped as a Java.Net.URL without taking ownership of the caller's
		/// reference.
		/// </summary>
		static IntPtr n_Clean_Ljava_net_URL_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			HtmlCleaner __this = global::Java.Lang.Object.GetObject<HtmlCleaner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Net.URL p0 = global::Java.Lang.Object.GetObject<global::Java.Net.URL> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Clean (p0));
			return __ret;
		}

		/// <summary>
		/// Method ID for clean(URL).
		/// </summary>
		static IntPtr id_clean_Ljava_net_URL_;
		[Register ("clean", "(Ljava/net/URL;)Lorg/htmlcleaner/TagNode;", "GetClean_Ljava_net_URL_Handler")]
		public virtual TagNode Clean (global::Java.Net.URL p0)
		{
			if (id_clean_Ljava_net_URL_ == IntPtr.Zero)
				id_clean_Ljava_net_URL_ = JNIEnv.GetMethodID (class_ref, "clean", "(Ljava/net/URL;)Lorg/htmlcleaner/TagNode;");

			JValue[] __args = new JValue [1];
			__args [0] = new JValue (p0);

			TagNode __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<TagNode> (JNIEnv.CallObjectMethod (Handle, id_clean_Ljava_net_URL_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<TagNode> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clean", "(Ljava/net/URL;)Lorg/htmlcleaner/TagNode;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached callback delegate for the URL-and-String overload.
		/// </summary>
		static Delegate cb_clean_Ljava_net_URL_Ljava_lang_String_;
		static Delegate GetClean_Ljava_net_URL_Ljava_lang_String_Handler ()
		{
			if (cb_clean_Ljava_net_URL_Ljava_lang_String_ == null)
				cb_clean_Ljava_net_URL_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Clean_Ljava_net_URL_Ljava_lang_String_);
			return cb_clean_Ljava_net_URL_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the URL and the string argument, then calls the virtual two-argument Clean.
		/// </summary>
		static IntPtr n_Clean_Ljava_net_URL_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			HtmlCleaner __this = global::Java.Lang.Object.GetObject<HtmlCleaner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Net.URL p0 = global::Java.Lang.Object.GetObject<global::Java.Net.URL> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Clean (p0, p1));
			return __ret;
		}

		/// <summary>
		/// Method ID for clean(URL, String).
		/// </summary>
		static IntPtr id_clean_Ljava_net_URL_Ljava_lang_String_;
		[Register ("clean", "(Ljava/net/URL;Ljava/lang/String;)Lorg/htmlcleaner/TagNode;", "GetClean_Ljava_net_URL_Ljava_lang_String_Handler")]
		public virtual TagNode Clean (global::Java.Net.URL p0, string p1)
		{
			if (id_clean_Ljava_net_URL_Ljava_lang_String_ == IntPtr.Zero)
				id_clean_Ljava_net_URL_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "clean", "(Ljava/net/URL;Ljava/lang/String;)Lorg/htmlcleaner/TagNode;");
			// Only the string needs converting; the URL is already a Java object.
			IntPtr native_p1 = JNIEnv.NewString (p1);

			JValue[] __args = new JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);

			TagNode __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<TagNode> (JNIEnv.CallObjectMethod (Handle, id_clean_Ljava_net_URL_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<TagNode> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clean", "(Ljava/net/URL;Ljava/lang/String;)Lorg/htmlcleaner/TagNode;"), __args), JniHandleOwnership.TransferLocalRef);
			// Releases the string reference created for the call.
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Cached callback delegate for getInnerHtml.
		/// </summary>
		static Delegate cb_getInnerHtml_Lorg_htmlcleaner_TagNode_;
		static Delegate GetGetInnerHtml_Lorg_htmlcleaner_TagNode_Handler ()
		{
			if (cb_getInnerHtml_Lorg_htmlcleaner_TagNode_ == null)
				cb_getInnerHtml_Lorg_htmlcleaner_TagNode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetInnerHtml_Lorg_htmlcleaner_TagNode_);
			return cb_getInnerHtml_Lorg_htmlcleaner_TagNode_;
		}

		/// <summary>
		/// Returns the managed result to Java as a new Java string local reference made by
		/// NewString.
		/// </summary>
		static IntPtr n_GetInnerHtml_Lorg_htmlcleaner_TagNode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			HtmlCleaner __this = global::Java.Lang.Object.GetObject<HtmlCleaner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			TagNode p0 = global::Java.Lang.Object.GetObject<TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.GetInnerHtml (p0));
			return __ret;
		}

		/// <summary>
		/// Method ID for getInnerHtml(TagNode).
		/// </summary>
		static IntPtr id_getInnerHtml_Lorg_htmlcleaner_TagNode_;
		[Register ("getInnerHtml", "(Lorg/htmlcleaner/TagNode;)Ljava/lang/String;", "GetGetInnerHtml_Lorg_htmlcleaner_TagNode_Handler")]
		public virtual string GetInnerHtml (TagNode p0)
		{
			if (id_getInnerHtml_Lorg_htmlcleaner_TagNode_ == IntPtr.Zero)
				id_getInnerHtml_Lorg_htmlcleaner_TagNode_ = JNIEnv.GetMethodID (class_ref, "getInnerHtml", "(Lorg/htmlcleaner/TagNode;)Ljava/lang/String;");

			JValue[] __args = new JValue [1];
			__args [0] = new JValue (p0);

			string __ret;
			// GetString takes over the returned local reference and releases it after copying the
			// text into a managed string.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getInnerHtml_Lorg_htmlcleaner_TagNode_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getInnerHtml", "(Lorg/htmlcleaner/TagNode;)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached callback delegate for setInnerHtml, an Action because the Java method returns
		/// void.
		/// </summary>
		static Delegate cb_setInnerHtml_Lorg_htmlcleaner_TagNode_Ljava_lang_String_;
		static Delegate GetSetInnerHtml_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Handler ()
		{
			if (cb_setInnerHtml_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ == null)
				cb_setInnerHtml_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetInnerHtml_Lorg_htmlcleaner_TagNode_Ljava_lang_String_);
			return cb_setInnerHtml_Lorg_htmlcleaner_TagNode_Ljava_lang_String_;
		}

		/// <summary>
		/// Maps the node and the string from their Java handles, then calls the virtual
		/// SetInnerHtml.
		/// </summary>
		static void n_SetInnerHtml_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			HtmlCleaner __this = global::Java.Lang.Object.GetObject<HtmlCleaner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			TagNode p0 = global::Java.Lang.Object.GetObject<TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetInnerHtml (p0, p1);
		}

		/// <summary>
		/// Method ID for setInnerHtml(TagNode, String).
		/// </summary>
		static IntPtr id_setInnerHtml_Lorg_htmlcleaner_TagNode_Ljava_lang_String_;
		[Register ("setInnerHtml", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;)V", "GetSetInnerHtml_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Handler")]
		public virtual void SetInnerHtml (TagNode p0, string p1)
		{
			if (id_setInnerHtml_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ == IntPtr.Zero)
				id_setInnerHtml_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setInnerHtml", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;)V");
			// The HTML text becomes a Java string local reference for the duration of the call.
			IntPtr native_p1 = JNIEnv.NewString (p1);

			JValue[] __args = new JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);

			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setInnerHtml_Lorg_htmlcleaner_TagNode_Ljava_lang_String_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setInnerHtml", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;)V"), __args);
			// Deleted after the call returns; the Java method has finished with the argument by
			// then.
			JNIEnv.DeleteLocalRef (native_p1);
		}

		/// <summary>
		/// Nested Java type exposed only through the handle-wrapping constructor, so managed code
		/// can wrap instances it receives from Java but cannot create new ones.
		/// </summary>
		[Register ("org/htmlcleaner/HtmlCleaner$CleanTimeValues", DoNotGenerateAcw=true)]
		public class CleanTimeValues : global::Java.Lang.Object
		{
			protected CleanTimeValues (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}

		/// <summary>
		/// Nested Java type with no managed members; like CleanTimeValues, it can only wrap an
		/// existing Java reference.
		/// </summary>
		[Register ("org/htmlcleaner/HtmlCleaner$OpenTags", DoNotGenerateAcw=true)]
		public class OpenTags : global::Java.Lang.Object
		{
			protected OpenTags (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}

		/// <summary>
		/// Nested Java type, likewise wrap-only, with no constructor that creates a Java instance
		/// from managed code.
		/// </summary>
		[Register ("org/htmlcleaner/HtmlCleaner$TagPos", DoNotGenerateAcw=true)]
		public class TagPos : global::Java.Lang.Object
		{
			protected TagPos (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}
	}
}
