/*
 * Wraps a Java CleanerProperties object so C# code can read and change its cleaning options
 * through ordinary properties, with warning CS1591 about missing XML documentation turned off for
 * the file. Each property accessor looks up its JNI method ID the first time it runs and keeps it
 * in a static field. It then calls the Java method on Handle: a normal virtual call when the
 * instance is exactly CleanerProperties, and a nonvirtual call through ThresholdClass when it is a
 * managed subclass. The static n_ methods and the Get...Handler factories that the Register
 * attributes name work the other way round: they let Java calls reach the managed property,
 * including any override. Strings cross the boundary as Java string references, which are created
 * and released around each call.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;

namespace Org.Htmlcleaner {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']"
	[global::Android.Runtime.Register ("org/htmlcleaner/CleanerProperties", DoNotGenerateAcw=true)]
	public class CleanerProperties : global::Java.Lang.Object {


		// Metadata.xml XPath classfield reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/field[@name='BOOL_ATT_EMPTY']"
		[Register ("BOOL_ATT_EMPTY")]
		public const string BoolAttEmpty = "empty";
		// Metadata.xml XPath classfield reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/field[@name='BOOL_ATT_SELF']"
		[Register ("BOOL_ATT_SELF")]
		public const string BoolAttSelf = "self";
		// Metadata.xml XPath classfield reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/field[@name='BOOL_ATT_TRUE']"
		[Register ("BOOL_ATT_TRUE")]
		public const string BoolAttTrue = "true";

		/// <summary>
		/// Cached JNI reference to the Java class. It is zero until class_ref first runs, and it is
		/// shared by every instance and by all the method ID lookups below.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class only when it is needed, so no JNI lookup happens until a member
		/// of this wrapper is first used.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// FindClass receives the field by reference. It stores the lookup result in
				// java_class_handle on the first call and reuses the stored handle once it is set.
				return JNIEnv.FindClass ("org/htmlcleaner/CleanerProperties", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the base wrapper which Java class this type binds to. The accessors below also use
		/// it as the target class for nonvirtual calls, so a subclass still reaches this class's
		/// Java methods.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Works together with ThresholdClass. Every accessor compares GetType() with this value,
		/// so only an instance whose runtime type is exactly CleanerProperties takes the cached,
		/// virtual call path.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (CleanerProperties); }
		}

		/// <summary>
		/// Wraps a Java reference that already exists instead of creating a Java object. The
		/// transfer argument says whether this wrapper takes over the reference it is given or
		/// leaves it with the caller.
		/// </summary>
		protected CleanerProperties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID of the Java no-argument constructor. It is filled the first time a plain
		/// CleanerProperties is built directly and reused after that.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/constructor[@name='CleanerProperties' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe CleanerProperties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passed IntPtr.Zero, so a non-zero Handle here means a Java peer is
			// already attached to this managed object. Creating another Java object at this point
			// would replace that peer.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass needs a Java object of its own registered Java type rather than a
			// bare CleanerProperties, or Java could never call its overrides. The "()V" signature
			// picks that type's no-argument constructor.
			if (GetType () != typeof (CleanerProperties)) {
				// TransferLocalRef gives the new local reference to the wrapper, which then owns
				// it. The handle is attached before the Java constructor runs, so any callback
				// made during construction can already find this managed object.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				// Second half of the two-step creation: runs the no-argument Java constructor on
				// the object that SetHandle has just attached.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				// Returning here stops the exact-type path below from creating a second Java
				// object for the subclass.
				return;
			}

			// Only the exact CleanerProperties type gets this far, so the constructor ID can be
			// looked up on class_ref and cached for every later instance.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// Allocates a Java CleanerProperties and attaches it before its constructor runs, with
			// the same ownership rule as the subclass branch.
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			// Finishes construction by calling the cached constructor ID on the attached handle,
			// against the same class_ref used for the allocation.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Delegate for the getter callback from Java. Keeping it in a static field keeps it
		/// reachable, so the garbage collector cannot reclaim it while native code still holds a
		/// pointer to it.
		/// </summary>
		static Delegate cb_isAdvancedXmlEscape;
		/// <summary>
		/// Connector named as the third argument of the getter's Register attribute. The runtime
		/// calls it when the Java methods of a managed subclass must be bound to managed code.
		/// </summary>
		static Delegate GetIsAdvancedXmlEscapeHandler ()
		{
			// Built once and reused afterward. CreateDelegate wraps n_IsAdvancedXmlEscape so that
			// a call arriving from Java, with the JNIEnv and receiver arguments JNI supplies, can
			// run it.
			if (cb_isAdvancedXmlEscape == null)
				cb_isAdvancedXmlEscape = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAdvancedXmlEscape);
			return cb_isAdvancedXmlEscape;
		}

		/// <summary>
		/// Entry point when Java calls isAdvancedXmlEscape on an object that has a managed peer.
		/// The jnienv and native__this arguments are the raw JNI environment and receiver.
		/// </summary>
		static bool n_IsAdvancedXmlEscape (IntPtr jnienv, IntPtr native__this)
		{
			// Uses DoNotTransfer because the receiver reference belongs to the Java caller. The
			// lookup finds the managed peer without taking that reference over.
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads through the virtual property, so a subclass override runs rather than the base
			// getter. If the override calls base, the base getter calls Java nonvirtually instead
			// of coming back here.
			return __this.AdvancedXmlEscape;
		}

		/// <summary>
		/// Setter counterpart of cb_isAdvancedXmlEscape, cached for the same reason. Its Action
		/// shape matches a void Java method that takes one boolean.
		/// </summary>
		static Delegate cb_setAdvancedXmlEscape_Z;
		static Delegate GetSetAdvancedXmlEscape_ZHandler ()
		{
			// Created only on the first request, so the same wrapped delegate is returned however
			// many times the handler is asked for.
			if (cb_setAdvancedXmlEscape_Z == null)
				cb_setAdvancedXmlEscape_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetAdvancedXmlEscape_Z);
			return cb_setAdvancedXmlEscape_Z;
		}

		/// <summary>
		/// The Java boolean argument arrives as p0, already converted to a C# bool.
		/// </summary>
		static void n_SetAdvancedXmlEscape_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Assigning through the virtual property lets a managed override see the value Java
			// passed in.
			__this.AdvancedXmlEscape = p0;
		}

		/// <summary>
		/// Cached method ID for isAdvancedXmlEscape. It stays zero until the getter first runs.
		/// </summary>
		static IntPtr id_isAdvancedXmlEscape;
		/// <summary>
		/// Cached ID for the setter. It is kept apart from the getter's ID because the two Java
		/// methods have different signatures, ()Z and (Z)V.
		/// </summary>
		static IntPtr id_setAdvancedXmlEscape_Z;
		/// <summary>
		/// Maps the Java boolean getter and setter onto one C# property. It is virtual so
		/// subclasses can override it, and both accessors need a live Handle.
		/// </summary>
		public virtual unsafe bool AdvancedXmlEscape {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='isAdvancedXmlEscape' and count(parameter)=0]"
			[Register ("isAdvancedXmlEscape", "()Z", "GetIsAdvancedXmlEscapeHandler")]
			get {
				// Looks the ID up against class_ref on first use, so later reads skip the JNI
				// lookup.
				if (id_isAdvancedXmlEscape == IntPtr.Zero)
					id_isAdvancedXmlEscape = JNIEnv.GetMethodID (class_ref, "isAdvancedXmlEscape", "()Z");
				// For the exact type a virtual Java call is correct. For a subclass, a virtual
				// call would reach the Java override, which calls the managed override, which may
				// call base and loop; the nonvirtual call on ThresholdClass runs the Java base
				// method directly.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isAdvancedXmlEscape);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isAdvancedXmlEscape", "()Z"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='setAdvancedXmlEscape' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setAdvancedXmlEscape", "(Z)V", "GetSetAdvancedXmlEscape_ZHandler")]
			set {
				// Same first-use lookup as the getter, keyed to the (Z)V signature for a single
				// boolean parameter.
				if (id_setAdvancedXmlEscape_Z == IntPtr.Zero)
					id_setAdvancedXmlEscape_Z = JNIEnv.GetMethodID (class_ref, "setAdvancedXmlEscape", "(Z)V");
				// Same dispatch choice as the getter. The bool is wrapped in a JValue because JNI
				// passes call arguments as an array of jvalue.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setAdvancedXmlEscape_Z, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAdvancedXmlEscape", "(Z)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Cached callback delegate for Java reads of isAllowHtmlInsideAttributes. It is static so
		/// it outlives the native registration that uses it.
		/// </summary>
		static Delegate cb_isAllowHtmlInsideAttributes;
		/// <summary>
		/// Connector named by the getter's Register attribute. It returns the same delegate on
		/// every call.
		/// </summary>
		static Delegate GetIsAllowHtmlInsideAttributesHandler ()
		{
			if (cb_isAllowHtmlInsideAttributes == null)
				cb_isAllowHtmlInsideAttributes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAllowHtmlInsideAttributes);
			return cb_isAllowHtmlInsideAttributes;
		}

		/// <summary>
		/// Reads of this option that Java makes on a managed subclass arrive here.
		/// </summary>
		static bool n_IsAllowHtmlInsideAttributes (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the existing managed wrapper for native__this. The Java caller keeps
			// ownership of that reference.
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Goes through the virtual property, so an override decides which boolean is returned
			// to Java.
			return __this.AllowHtmlInsideAttributes;
		}

		static Delegate cb_setAllowHtmlInsideAttributes_Z;
		static Delegate GetSetAllowHtmlInsideAttributes_ZHandler ()
		{
			// Wraps n_SetAllowHtmlInsideAttributes_Z on first request. The Action shape has no
			// return value because the Java setter returns void.
			if (cb_setAllowHtmlInsideAttributes_Z == null)
				cb_setAllowHtmlInsideAttributes_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetAllowHtmlInsideAttributes_Z);
			return cb_setAllowHtmlInsideAttributes_Z;
		}

		static void n_SetAllowHtmlInsideAttributes_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Passes the Java argument on to the managed setter, which a subclass may override.
			__this.AllowHtmlInsideAttributes = p0;
		}

		/// <summary>
		/// Getter method ID, resolved once against class_ref and shared by every exact-type
		/// instance.
		/// </summary>
		static IntPtr id_isAllowHtmlInsideAttributes;
		static IntPtr id_setAllowHtmlInsideAttributes_Z;
		/// <summary>
		/// Boolean option that is read and written on the Java object. Nothing is stored on the
		/// managed side.
		/// </summary>
		public virtual unsafe bool AllowHtmlInsideAttributes {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='isAllowHtmlInsideAttributes' and count(parameter)=0]"
			[Register ("isAllowHtmlInsideAttributes", "()Z", "GetIsAllowHtmlInsideAttributesHandler")]
			get {
				if (id_isAllowHtmlInsideAttributes == IntPtr.Zero)
					id_isAllowHtmlInsideAttributes = JNIEnv.GetMethodID (class_ref, "isAllowHtmlInsideAttributes", "()Z");
				// Compares GetType() for equality instead of using an is test, so every derived
				// managed type, however deep, takes the nonvirtual branch.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isAllowHtmlInsideAttributes);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isAllowHtmlInsideAttributes", "()Z"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='setAllowHtmlInsideAttributes' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setAllowHtmlInsideAttributes", "(Z)V", "GetSetAllowHtmlInsideAttributes_ZHandler")]
			set {
				if (id_setAllowHtmlInsideAttributes_Z == IntPtr.Zero)
					id_setAllowHtmlInsideAttributes_Z = JNIEnv.GetMethodID (class_ref, "setAllowHtmlInsideAttributes", "(Z)V");
				// On the subclass branch the setter's ID is looked up from ThresholdClass on each
				// call, and the cached field is not used.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setAllowHtmlInsideAttributes_Z, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAllowHtmlInsideAttributes", "(Z)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Static holder for the wrapped getter callback. It stays null until
		/// GetIsAllowMultiWordAttributesHandler first runs.
		/// </summary>
		static Delegate cb_isAllowMultiWordAttributes;
		static Delegate GetIsAllowMultiWordAttributesHandler ()
		{
			// The null check means repeated registration requests all reuse one wrapper delegate.
			if (cb_isAllowMultiWordAttributes == null)
				cb_isAllowMultiWordAttributes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAllowMultiWordAttributes);
			return cb_isAllowMultiWordAttributes;
		}

		static bool n_IsAllowMultiWordAttributes (IntPtr jnienv, IntPtr native__this)
		{
			// Same lookup as the other callbacks: turns the raw receiver into the typed
			// CleanerProperties wrapper.
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AllowMultiWordAttributes;
		}

		static Delegate cb_setAllowMultiWordAttributes_Z;
		static Delegate GetSetAllowMultiWordAttributes_ZHandler ()
		{
			// Creates the setter's wrapper delegate only once; the field keeps it alive afterward.
			if (cb_setAllowMultiWordAttributes_Z == null)
				cb_setAllowMultiWordAttributes_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetAllowMultiWordAttributes_Z);
			return cb_setAllowMultiWordAttributes_Z;
		}

		static void n_SetAllowMultiWordAttributes_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Routes the Java value through the virtual setter.
			__this.AllowMultiWordAttributes = p0;
		}

		/// <summary>
		/// ID for isAllowMultiWordAttributes. Its signature ()Z means no arguments and a boolean
		/// result.
		/// </summary>
		static IntPtr id_isAllowMultiWordAttributes;
		static IntPtr id_setAllowMultiWordAttributes_Z;
		public virtual unsafe bool AllowMultiWordAttributes {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='isAllowMultiWordAttributes' and count(parameter)=0]"
			[Register ("isAllowMultiWordAttributes", "()Z", "GetIsAllowMultiWordAttributesHandler")]
			get {
				// First read resolves and caches the getter ID.
				if (id_isAllowMultiWordAttributes == IntPtr.Zero)
					id_isAllowMultiWordAttributes = JNIEnv.GetMethodID (class_ref, "isAllowMultiWordAttributes", "()Z");
				// In the virtual branch the cached ID is valid because it was resolved from the
				// same class the object belongs to.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isAllowMultiWordAttributes);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isAllowMultiWordAttributes", "()Z"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='setAllowMultiWordAttributes' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setAllowMultiWordAttributes", "(Z)V", "GetSetAllowMultiWordAttributes_ZHandler")]
			set {
				if (id_setAllowMultiWordAttributes_Z == IntPtr.Zero)
					id_setAllowMultiWordAttributes_Z = JNIEnv.GetMethodID (class_ref, "setAllowMultiWordAttributes", "(Z)V");
				// Subclass writes skip the cached ID and call the Java setter nonvirtually, so
				// they do not come back into the managed override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setAllowMultiWordAttributes_Z, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAllowMultiWordAttributes", "(Z)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Delegate for the string getter callback. Its Func returns IntPtr because a Java string
		/// travels back as a JNI reference, not as a managed string.
		/// </summary>
		static Delegate cb_getBooleanAttributeValues;
		static Delegate GetGetBooleanAttributeValuesHandler ()
		{
			if (cb_getBooleanAttributeValues == null)
				cb_getBooleanAttributeValues = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBooleanAttributeValues);
			return cb_getBooleanAttributeValues;
		}

		/// <summary>
		/// Gives the Java caller a Java string built from the managed property value.
		/// </summary>
		static IntPtr n_GetBooleanAttributeValues (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString creates a new Java string reference, and returning it passes that
			// reference to the Java caller as the method's result.
			return JNIEnv.NewString (__this.BooleanAttributeValues);
		}

		/// <summary>
		/// Delegate for the string setter callback. The argument arrives as a raw reference, hence
		/// the third IntPtr in the Action.
		/// </summary>
		static Delegate cb_setBooleanAttributeValues_Ljava_lang_String_;
		static Delegate GetSetBooleanAttributeValues_Ljava_lang_String_Handler ()
		{
			if (cb_setBooleanAttributeValues_Ljava_lang_String_ == null)
				cb_setBooleanAttributeValues_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetBooleanAttributeValues_Ljava_lang_String_);
			return cb_setBooleanAttributeValues_Ljava_lang_String_;
		}

		/// <summary>
		/// Java calls here with native_p0 pointing to the string argument.
		/// </summary>
		static void n_SetBooleanAttributeValues_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into a managed string. DoNotTransfer leaves the reference
			// with the Java caller, which owns its arguments.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The converted string goes through the virtual setter so an override receives it.
			__this.BooleanAttributeValues = p0;
		}

		/// <summary>
		/// Getter ID for the ()Ljava/lang/String; signature: no parameters and a java.lang.String
		/// result.
		/// </summary>
		static IntPtr id_getBooleanAttributeValues;
		/// <summary>
		/// Setter ID for (Ljava/lang/String;)V: one string parameter and no result.
		/// </summary>
		static IntPtr id_setBooleanAttributeValues_Ljava_lang_String_;
		/// <summary>
		/// String option held by the Java object. Each read copies the current Java value into a
		/// managed string.
		/// </summary>
		public virtual unsafe string BooleanAttributeValues {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='getBooleanAttributeValues' and count(parameter)=0]"
			[Register ("getBooleanAttributeValues", "()Ljava/lang/String;", "GetGetBooleanAttributeValuesHandler")]
			get {
				if (id_getBooleanAttributeValues == IntPtr.Zero)
					id_getBooleanAttributeValues = JNIEnv.GetMethodID (class_ref, "getBooleanAttributeValues", "()Ljava/lang/String;");
				// TransferLocalRef lets GetString convert the returned local reference and then
				// release it, so repeated reads do not pile up local references.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getBooleanAttributeValues), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBooleanAttributeValues", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='setBooleanAttributeValues' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setBooleanAttributeValues", "(Ljava/lang/String;)V", "GetSetBooleanAttributeValues_Ljava_lang_String_Handler")]
			set {
				// Resolves the setter ID on first assignment.
				if (id_setBooleanAttributeValues_Ljava_lang_String_ == IntPtr.Zero)
					id_setBooleanAttributeValues_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setBooleanAttributeValues", "(Ljava/lang/String;)V");
				// Makes the Java copy of value before either branch, so both branches pass the
				// same reference.
				IntPtr native_value = JNIEnv.NewString (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setBooleanAttributeValues_Ljava_lang_String_, new JValue (native_value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBooleanAttributeValues", "(Ljava/lang/String;)V"), new JValue (native_value));
				// Releases the local reference made above once the call returns. Without this,
				// each assignment would leave one more entry in the thread's JNI local reference
				// table.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached getter callback delegate for the hyphen replacement string, created when first
		/// requested.
		/// </summary>
		static Delegate cb_getHyphenReplacementInComment;
		static Delegate GetGetHyphenReplacementInCommentHandler ()
		{
			if (cb_getHyphenReplacementInComment == null)
				cb_getHyphenReplacementInComment = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHyphenReplacementInComment);
			return cb_getHyphenReplacementInComment;
		}

		/// <summary>
		/// Converts the managed property result into a new Java string for the Java caller.
		/// </summary>
		static IntPtr n_GetHyphenReplacementInComment (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reading through the virtual property lets an override supply the replacement text.
			return JNIEnv.NewString (__this.HyphenReplacementInComment);
		}

		static Delegate cb_setHyphenReplacementInComment_Ljava_lang_String_;
		static Delegate GetSetHyphenReplacementInComment_Ljava_lang_String_Handler ()
		{
			if (cb_setHyphenReplacementInComment_Ljava_lang_String_ == null)
				cb_setHyphenReplacementInComment_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetHyphenReplacementInComment_Ljava_lang_String_);
			return cb_setHyphenReplacementInComment_Ljava_lang_String_;
		}

		/// <summary>
		/// Java's setter call for this string arrives here with a raw argument reference.
		/// </summary>
		static void n_SetHyphenReplacementInComment_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming Java string is copied, not taken over, so the argument stays valid for
			// the caller.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.HyphenReplacementInComment = p0;
		}

		/// <summary>
		/// Cached ID of the Java getter for the hyphen replacement string.
		/// </summary>
		static IntPtr id_getHyphenReplacementInComment;
		/// <summary>
		/// Cached ID of the matching Java setter.
		/// </summary>
		static IntPtr id_setHyphenReplacementInComment_Ljava_lang_String_;
		public virtual unsafe string HyphenReplacementInComment {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='getHyphenReplacementInComment' and count(parameter)=0]"
			[Register ("getHyphenReplacementInComment", "()Ljava/lang/String;", "GetGetHyphenReplacementInCommentHandler")]
			get {
				if (id_getHyphenReplacementInComment == IntPtr.Zero)
					id_getHyphenReplacementInComment = JNIEnv.GetMethodID (class_ref, "getHyphenReplacementInComment", "()Ljava/lang/String;");
				// Both branches convert the result with TransferLocalRef, so the local reference
				// is freed whichever call produced it.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getHyphenReplacementInComment), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getHyphenReplacementInComment", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='setHyphenReplacementInComment' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setHyphenReplacementInComment", "(Ljava/lang/String;)V", "GetSetHyphenReplacementInComment_Ljava_lang_String_Handler")]
			set {
				if (id_setHyphenReplacementInComment_Ljava_lang_String_ == IntPtr.Zero)
					id_setHyphenReplacementInComment_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setHyphenReplacementInComment", "(Ljava/lang/String;)V");
				// Creates the temporary Java string that the setter call receives.
				IntPtr native_value = JNIEnv.NewString (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setHyphenReplacementInComment_Ljava_lang_String_, new JValue (native_value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setHyphenReplacementInComment", "(Ljava/lang/String;)V"), new JValue (native_value));
				// Deletes that temporary string after the setter call, on both the virtual and the
				// nonvirtual path.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Getter callback delegate, kept static so its native entry point stays valid.
		/// </summary>
		static Delegate cb_isIgnoreQuestAndExclam;
		static Delegate GetIsIgnoreQuestAndExclamHandler ()
		{
			if (cb_isIgnoreQuestAndExclam == null)
				cb_isIgnoreQuestAndExclam = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsIgnoreQuestAndExclam);
			return cb_isIgnoreQuestAndExclam;
		}

		/// <summary>
		/// Java reads of isIgnoreQuestAndExclam on a managed subclass are answered here.
		/// </summary>
		static bool n_IsIgnoreQuestAndExclam (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The virtual property decides the answer.
			return __this.IgnoreQuestAndExclam;
		}

		static Delegate cb_setIgnoreQuestAndExclam_Z;
		static Delegate GetSetIgnoreQuestAndExclam_ZHandler ()
		{
			// Setter delegate is built on first request and then cached.
			if (cb_setIgnoreQuestAndExclam_Z == null)
				cb_setIgnoreQuestAndExclam_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetIgnoreQuestAndExclam_Z);
			return cb_setIgnoreQuestAndExclam_Z;
		}

		static void n_SetIgnoreQuestAndExclam_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Stores Java's boolean through the overridable property.
			__this.IgnoreQuestAndExclam = p0;
		}

		/// <summary>
		/// Cached getter ID, shared by all exact-type instances.
		/// </summary>
		static IntPtr id_isIgnoreQuestAndExclam;
		static IntPtr id_setIgnoreQuestAndExclam_Z;
		public virtual unsafe bool IgnoreQuestAndExclam {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='isIgnoreQuestAndExclam' and count(parameter)=0]"
			[Register ("isIgnoreQuestAndExclam", "()Z", "GetIsIgnoreQuestAndExclamHandler")]
			get {
				// First read resolves the ()Z method on class_ref.
				if (id_isIgnoreQuestAndExclam == IntPtr.Zero)
					id_isIgnoreQuestAndExclam = JNIEnv.GetMethodID (class_ref, "isIgnoreQuestAndExclam", "()Z");
				// Virtual JNI call for the exact type, nonvirtual call through ThresholdClass for
				// any subclass.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isIgnoreQuestAndExclam);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isIgnoreQuestAndExclam", "()Z"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='setIgnoreQuestAndExclam' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setIgnoreQuestAndExclam", "(Z)V", "GetSetIgnoreQuestAndExclam_ZHandler")]
			set {
				if (id_setIgnoreQuestAndExclam_Z == IntPtr.Zero)
					id_setIgnoreQuestAndExclam_Z = JNIEnv.GetMethodID (class_ref, "setIgnoreQuestAndExclam", "(Z)V");
				// Sends the boolean as a single JValue argument.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setIgnoreQuestAndExclam_Z, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setIgnoreQuestAndExclam", "(Z)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Callback delegate for Java reads of isNamespacesAware.
		/// </summary>
		static Delegate cb_isNamespacesAware;
		static Delegate GetIsNamespacesAwareHandler ()
		{
			if (cb_isNamespacesAware == null)
				cb_isNamespacesAware = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsNamespacesAware);
			return cb_isNamespacesAware;
		}

		/// <summary>
		/// Receives the raw receiver from Java and answers from the managed peer.
		/// </summary>
		static bool n_IsNamespacesAware (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Override-aware read of the namespace setting.
			return __this.NamespacesAware;
		}

		static Delegate cb_setNamespacesAware_Z;
		static Delegate GetSetNamespacesAware_ZHandler ()
		{
			// Cached setter delegate; the Action takes the environment, the receiver and the
			// boolean.
			if (cb_setNamespacesAware_Z == null)
				cb_setNamespacesAware_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetNamespacesAware_Z);
			return cb_setNamespacesAware_Z;
		}

		static void n_SetNamespacesAware_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Hands the new value to the possibly overridden setter.
			__this.NamespacesAware = p0;
		}

		/// <summary>
		/// Method ID for the namespace getter, zero until first use.
		/// </summary>
		static IntPtr id_isNamespacesAware;
		static IntPtr id_setNamespacesAware_Z;
		/// <summary>
		/// Boolean option kept in the Java object and read live on every access.
		/// </summary>
		public virtual unsafe bool NamespacesAware {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='isNamespacesAware' and count(parameter)=0]"
			[Register ("isNamespacesAware", "()Z", "GetIsNamespacesAwareHandler")]
			get {
				if (id_isNamespacesAware == IntPtr.Zero)
					id_isNamespacesAware = JNIEnv.GetMethodID (class_ref, "isNamespacesAware", "()Z");
				// The subclass branch avoids the virtual call so that an override calling base
				// cannot recurse through Java.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isNamespacesAware);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isNamespacesAware", "()Z"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='setNamespacesAware' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setNamespacesAware", "(Z)V", "GetSetNamespacesAware_ZHandler")]
			set {
				if (id_setNamespacesAware_Z == IntPtr.Zero)
					id_setNamespacesAware_Z = JNIEnv.GetMethodID (class_ref, "setNamespacesAware", "(Z)V");
				// Writes go directly to Java; no managed copy of the value is kept.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setNamespacesAware_Z, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setNamespacesAware", "(Z)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Getter callback delegate for the comment-omission flag.
		/// </summary>
		static Delegate cb_isOmitComments;
		static Delegate GetIsOmitCommentsHandler ()
		{
			if (cb_isOmitComments == null)
				cb_isOmitComments = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsOmitComments);
			return cb_isOmitComments;
		}

		/// <summary>
		/// Called from Java when a managed subclass's isOmitComments is invoked.
		/// </summary>
		static bool n_IsOmitComments (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The returned bool becomes the Java boolean result.
			return __this.OmitComments;
		}

		static Delegate cb_setOmitComments_Z;
		static Delegate GetSetOmitComments_ZHandler ()
		{
			// Setter callback delegate, created once.
			if (cb_setOmitComments_Z == null)
				cb_setOmitComments_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetOmitComments_Z);
			return cb_setOmitComments_Z;
		}

		static void n_SetOmitComments_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Applies Java's value through the managed property.
			__this.OmitComments = p0;
		}

		/// <summary>
		/// Getter ID cache for isOmitComments.
		/// </summary>
		static IntPtr id_isOmitComments;
		static IntPtr id_setOmitComments_Z;
		public virtual unsafe bool OmitComments {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='isOmitComments' and count(parameter)=0]"
			[Register ("isOmitComments", "()Z", "GetIsOmitCommentsHandler")]
			get {
				// Resolves the ID lazily, so an unused option never costs a JNI lookup.
				if (id_isOmitComments == IntPtr.Zero)
					id_isOmitComments = JNIEnv.GetMethodID (class_ref, "isOmitComments", "()Z");
				// Exact-type instances use the cached ID; subclasses look the method up again on
				// ThresholdClass.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isOmitComments);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isOmitComments", "()Z"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='setOmitComments' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setOmitComments", "(Z)V", "GetSetOmitComments_ZHandler")]
			set {
				if (id_setOmitComments_Z == IntPtr.Zero)
					id_setOmitComments_Z = JNIEnv.GetMethodID (class_ref, "setOmitComments", "(Z)V");
				// Setter dispatch follows the same two-way rule as the getter.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setOmitComments_Z, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOmitComments", "(Z)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Cached getter delegate for the deprecated-tag omission flag.
		/// </summary>
		static Delegate cb_isOmitDeprecatedTags;
		static Delegate GetIsOmitDeprecatedTagsHandler ()
		{
			if (cb_isOmitDeprecatedTags == null)
				cb_isOmitDeprecatedTags = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsOmitDeprecatedTags);
			return cb_isOmitDeprecatedTags;
		}

		/// <summary>
		/// Java-to-managed read path for isOmitDeprecatedTags.
		/// </summary>
		static bool n_IsOmitDeprecatedTags (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The virtual property lets a subclass supply its own answer.
			return __this.OmitDeprecatedTags;
		}

		static Delegate cb_setOmitDeprecatedTags_Z;
		static Delegate GetSetOmitDeprecatedTags_ZHandler ()
		{
			// Builds the setter delegate on demand and keeps it.
			if (cb_setOmitDeprecatedTags_Z == null)
				cb_setOmitDeprecatedTags_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetOmitDeprecatedTags_Z);
			return cb_setOmitDeprecatedTags_Z;
		}

		static void n_SetOmitDeprecatedTags_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Passes the Java flag to the managed setter.
			__this.OmitDeprecatedTags = p0;
		}

		/// <summary>
		/// Getter method ID, resolved against class_ref.
		/// </summary>
		static IntPtr id_isOmitDeprecatedTags;
		static IntPtr id_setOmitDeprecatedTags_Z;
		public virtual unsafe bool OmitDeprecatedTags {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='isOmitDeprecatedTags' and count(parameter)=0]"
			[Register ("isOmitDeprecatedTags", "()Z", "GetIsOmitDeprecatedTagsHandler")]
			get {
				// Looks the ID up on the first read only.
				if (id_isOmitDeprecatedTags == IntPtr.Zero)
					id_isOmitDeprecatedTags = JNIEnv.GetMethodID (class_ref, "isOmitDeprecatedTags", "()Z");
				// Same type test as every other accessor; a subclass never uses the cached virtual
				// call.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isOmitDeprecatedTags);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isOmitDeprecatedTags", "()Z"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='setOmitDeprecatedTags' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setOmitDeprecatedTags", "(Z)V", "GetSetOmitDeprecatedTags_ZHandler")]
			set {
				if (id_setOmitDeprecatedTags_Z == IntPtr.Zero)
					id_setOmitDeprecatedTags_Z = JNIEnv.GetMethodID (class_ref, "setOmitDeprecatedTags", "(Z)V");
				// Boolean passed as a JValue to the (Z)V setter.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setOmitDeprecatedTags_Z, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOmitDeprecatedTags", "(Z)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Getter callback delegate for the doctype omission flag.
		/// </summary>
		static Delegate cb_isOmitDoctypeDeclaration;
		static Delegate GetIsOmitDoctypeDeclarationHandler ()
		{
			if (cb_isOmitDoctypeDeclaration == null)
				cb_isOmitDoctypeDeclaration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsOmitDoctypeDeclaration);
			return cb_isOmitDoctypeDeclaration;
		}

		/// <summary>
		/// Entry point when Java asks a managed subclass for isOmitDoctypeDeclaration.
		/// </summary>
		static bool n_IsOmitDoctypeDeclaration (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Answered by the managed property, which may be overridden.
			return __this.OmitDoctypeDeclaration;
		}

		static Delegate cb_setOmitDoctypeDeclaration_Z;
		static Delegate GetSetOmitDoctypeDeclaration_ZHandler ()
		{
			// Setter delegate built once; later requests return the cached instance.
			if (cb_setOmitDoctypeDeclaration_Z == null)
				cb_setOmitDoctypeDeclaration_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetOmitDoctypeDeclaration_Z);
			return cb_setOmitDoctypeDeclaration_Z;
		}

		static void n_SetOmitDoctypeDeclaration_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Routes Java's boolean to the managed setter.
			__this.OmitDoctypeDeclaration = p0;
		}

		/// <summary>
		/// Cached ID for the doctype getter.
		/// </summary>
		static IntPtr id_isOmitDoctypeDeclaration;
		static IntPtr id_setOmitDoctypeDeclaration_Z;
		public virtual unsafe bool OmitDoctypeDeclaration {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='isOmitDoctypeDeclaration' and count(parameter)=0]"
			[Register ("isOmitDoctypeDeclaration", "()Z", "GetIsOmitDoctypeDeclarationHandler")]
			get {
				// First access resolves and stores the ID.
				if (id_isOmitDoctypeDeclaration == IntPtr.Zero)
					id_isOmitDoctypeDeclaration = JNIEnv.GetMethodID (class_ref, "isOmitDoctypeDeclaration", "()Z");
				// Virtual call when exact, nonvirtual through ThresholdClass when derived.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isOmitDoctypeDeclaration);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isOmitDoctypeDeclaration", "()Z"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='setOmitDoctypeDeclaration' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setOmitDoctypeDeclaration", "(Z)V", "GetSetOmitDoctypeDeclaration_ZHandler")]
			set {
				if (id_setOmitDoctypeDeclaration_Z == IntPtr.Zero)
					id_setOmitDoctypeDeclaration_Z = JNIEnv.GetMethodID (class_ref, "setOmitDoctypeDeclaration", "(Z)V");
				// The setter uses the same exact-type test before calling Java.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setOmitDoctypeDeclaration_Z, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOmitDoctypeDeclaration", "(Z)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Getter callback delegate for the HTML envelope flag.
		/// </summary>
		static Delegate cb_isOmitHtmlEnvelope;
		static Delegate GetIsOmitHtmlEnvelopeHandler ()
		{
			if (cb_isOmitHtmlEnvelope == null)
				cb_isOmitHtmlEnvelope = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsOmitHtmlEnvelope);
			return cb_isOmitHtmlEnvelope;
		}

		/// <summary>
		/// Handles Java calls to isOmitHtmlEnvelope on a managed subclass.
		/// </summary>
		static bool n_IsOmitHtmlEnvelope (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the override-aware property value for Java.
			return __this.OmitHtmlEnvelope;
		}

		static Delegate cb_setOmitHtmlEnvelope_Z;
		static Delegate GetSetOmitHtmlEnvelope_ZHandler ()
		{
			// Creates the setter delegate on first request.
			if (cb_setOmitHtmlEnvelope_Z == null)
				cb_setOmitHtmlEnvelope_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetOmitHtmlEnvelope_Z);
			return cb_setOmitHtmlEnvelope_Z;
		}

		static void n_SetOmitHtmlEnvelope_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Stores the value Java passed through the managed setter.
			__this.OmitHtmlEnvelope = p0;
		}

		/// <summary>
		/// Getter ID cache for isOmitHtmlEnvelope.
		/// </summary>
		static IntPtr id_isOmitHtmlEnvelope;
		static IntPtr id_setOmitHtmlEnvelope_Z;
		public virtual unsafe bool OmitHtmlEnvelope {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='isOmitHtmlEnvelope' and count(parameter)=0]"
			[Register ("isOmitHtmlEnvelope", "()Z", "GetIsOmitHtmlEnvelopeHandler")]
			get {
				// Lazy lookup on class_ref; zero means not yet resolved.
				if (id_isOmitHtmlEnvelope == IntPtr.Zero)
					id_isOmitHtmlEnvelope = JNIEnv.GetMethodID (class_ref, "isOmitHtmlEnvelope", "()Z");
				// The exact-type check chooses between the cached virtual call and the nonvirtual
				// base call.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isOmitHtmlEnvelope);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isOmitHtmlEnvelope", "()Z"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='setOmitHtmlEnvelope' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setOmitHtmlEnvelope", "(Z)V", "GetSetOmitHtmlEnvelope_ZHandler")]
			set {
				if (id_setOmitHtmlEnvelope_Z == IntPtr.Zero)
					id_setOmitHtmlEnvelope_Z = JNIEnv.GetMethodID (class_ref, "setOmitHtmlEnvelope", "(Z)V");
				// Boolean wrapped as JValue for the Java setter.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setOmitHtmlEnvelope_Z, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOmitHtmlEnvelope", "(Z)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Getter callback delegate for the unknown-tag omission flag.
		/// </summary>
		static Delegate cb_isOmitUnknownTags;
		static Delegate GetIsOmitUnknownTagsHandler ()
		{
			if (cb_isOmitUnknownTags == null)
				cb_isOmitUnknownTags = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsOmitUnknownTags);
			return cb_isOmitUnknownTags;
		}

		/// <summary>
		/// Java-side reads for a managed subclass land here.
		/// </summary>
		static bool n_IsOmitUnknownTags (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The virtual property supplies the result.
			return __this.OmitUnknownTags;
		}

		static Delegate cb_setOmitUnknownTags_Z;
		static Delegate GetSetOmitUnknownTags_ZHandler ()
		{
			// Setter delegate, built once and held statically.
			if (cb_setOmitUnknownTags_Z == null)
				cb_setOmitUnknownTags_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetOmitUnknownTags_Z);
			return cb_setOmitUnknownTags_Z;
		}

		static void n_SetOmitUnknownTags_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards the Java value to the managed property.
			__this.OmitUnknownTags = p0;
		}

		/// <summary>
		/// Cached getter ID for isOmitUnknownTags.
		/// </summary>
		static IntPtr id_isOmitUnknownTags;
		static IntPtr id_setOmitUnknownTags_Z;
		public virtual unsafe bool OmitUnknownTags {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='isOmitUnknownTags' and count(parameter)=0]"
			[Register ("isOmitUnknownTags", "()Z", "GetIsOmitUnknownTagsHandler")]
			get {
				// Resolved on first read.
				if (id_isOmitUnknownTags == IntPtr.Zero)
					id_isOmitUnknownTags = JNIEnv.GetMethodID (class_ref, "isOmitUnknownTags", "()Z");
				// Subclasses take the nonvirtual call so managed overrides are not re-entered
				// through Java.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isOmitUnknownTags);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isOmitUnknownTags", "()Z"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='setOmitUnknownTags' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setOmitUnknownTags", "(Z)V", "GetSetOmitUnknownTags_ZHandler")]
			set {
				if (id_setOmitUnknownTags_Z == IntPtr.Zero)
					id_setOmitUnknownTags_Z = JNIEnv.GetMethodID (class_ref, "setOmitUnknownTags", "(Z)V");
				// Writes the flag straight into the Java object.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setOmitUnknownTags_Z, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOmitUnknownTags", "(Z)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Getter callback delegate for the XML declaration omission flag.
		/// </summary>
		static Delegate cb_isOmitXmlDeclaration;
		static Delegate GetIsOmitXmlDeclarationHandler ()
		{
			if (cb_isOmitXmlDeclaration == null)
				cb_isOmitXmlDeclaration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsOmitXmlDeclaration);
			return cb_isOmitXmlDeclaration;
		}

		/// <summary>
		/// Receives Java calls to isOmitXmlDeclaration for managed subclasses.
		/// </summary>
		static bool n_IsOmitXmlDeclaration (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The overridable property decides the returned value.
			return __this.OmitXmlDeclaration;
		}

		static Delegate cb_setOmitXmlDeclaration_Z;
		static Delegate GetSetOmitXmlDeclaration_ZHandler ()
		{
			// Setter delegate is cached after it is first created.
			if (cb_setOmitXmlDeclaration_Z == null)
				cb_setOmitXmlDeclaration_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetOmitXmlDeclaration_Z);
			return cb_setOmitXmlDeclaration_Z;
		}

		static void n_SetOmitXmlDeclaration_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Applies the Java boolean through the managed setter.
			__this.OmitXmlDeclaration = p0;
		}

		/// <summary>
		/// Getter ID for the XML declaration flag.
		/// </summary>
		static IntPtr id_isOmitXmlDeclaration;
		static IntPtr id_setOmitXmlDeclaration_Z;
		public virtual unsafe bool OmitXmlDeclaration {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='isOmitXmlDeclaration' and count(parameter)=0]"
			[Register ("isOmitXmlDeclaration", "()Z", "GetIsOmitXmlDeclarationHandler")]
			get {
				// Looks up the ()Z method only when the ID is still zero.
				if (id_isOmitXmlDeclaration == IntPtr.Zero)
					id_isOmitXmlDeclaration = JNIEnv.GetMethodID (class_ref, "isOmitXmlDeclaration", "()Z");
				// Chooses virtual or nonvirtual dispatch by exact runtime type.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isOmitXmlDeclaration);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isOmitXmlDeclaration", "()Z"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='setOmitXmlDeclaration' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setOmitXmlDeclaration", "(Z)V", "GetSetOmitXmlDeclaration_ZHandler")]
			set {
				if (id_setOmitXmlDeclaration_Z == IntPtr.Zero)
					id_setOmitXmlDeclaration_Z = JNIEnv.GetMethodID (class_ref, "setOmitXmlDeclaration", "(Z)V");
				// Setter call carries the boolean in a JValue.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setOmitXmlDeclaration_Z, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOmitXmlDeclaration", "(Z)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Getter callback delegate for the prune-tags string; it returns a JNI reference.
		/// </summary>
		static Delegate cb_getPruneTags;
		static Delegate GetGetPruneTagsHandler ()
		{
			if (cb_getPruneTags == null)
				cb_getPruneTags = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPruneTags);
			return cb_getPruneTags;
		}

		/// <summary>
		/// Gives Java a new string built from the managed PruneTags value.
		/// </summary>
		static IntPtr n_GetPruneTags (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string created here becomes the callback's return value.
			return JNIEnv.NewString (__this.PruneTags);
		}

		static Delegate cb_setPruneTags_Ljava_lang_String_;
		static Delegate GetSetPruneTags_Ljava_lang_String_Handler ()
		{
			// Setter callback delegate taking the string argument as a raw reference.
			if (cb_setPruneTags_Ljava_lang_String_ == null)
				cb_setPruneTags_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPruneTags_Ljava_lang_String_);
			return cb_setPruneTags_Ljava_lang_String_;
		}

		static void n_SetPruneTags_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Finds the managed peer without taking over the receiver reference.
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java argument; the caller keeps ownership of native_p0.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.PruneTags = p0;
		}

		/// <summary>
		/// Getter ID for the ()Ljava/lang/String; prune-tags method.
		/// </summary>
		static IntPtr id_getPruneTags;
		/// <summary>
		/// Setter ID for the (Ljava/lang/String;)V prune-tags method.
		/// </summary>
		static IntPtr id_setPruneTags_Ljava_lang_String_;
		/// <summary>
		/// String option read from and written to the Java object on every access.
		/// </summary>
		public virtual unsafe string PruneTags {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='getPruneTags' and count(parameter)=0]"
			[Register ("getPruneTags", "()Ljava/lang/String;", "GetGetPruneTagsHandler")]
			get {
				if (id_getPruneTags == IntPtr.Zero)
					id_getPruneTags = JNIEnv.GetMethodID (class_ref, "getPruneTags", "()Ljava/lang/String;");
				// The result reference is converted and released with TransferLocalRef.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getPruneTags), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPruneTags", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='setPruneTags' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setPruneTags", "(Ljava/lang/String;)V", "GetSetPruneTags_Ljava_lang_String_Handler")]
			set {
				if (id_setPruneTags_Ljava_lang_String_ == IntPtr.Zero)
					id_setPruneTags_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setPruneTags", "(Ljava/lang/String;)V");
				// Java copy of the new value, shared by both call branches.
				IntPtr native_value = JNIEnv.NewString (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setPruneTags_Ljava_lang_String_, new JValue (native_value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPruneTags", "(Ljava/lang/String;)V"), new JValue (native_value));
				// Frees the temporary string after the call, keeping local references from
				// building up across assignments.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Getter callback delegate for the Unicode recognition flag.
		/// </summary>
		static Delegate cb_isRecognizeUnicodeChars;
		static Delegate GetIsRecognizeUnicodeCharsHandler ()
		{
			if (cb_isRecognizeUnicodeChars == null)
				cb_isRecognizeUnicodeChars = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsRecognizeUnicodeChars);
			return cb_isRecognizeUnicodeChars;
		}

		/// <summary>
		/// Called from Java for isRecognizeUnicodeChars on a managed subclass.
		/// </summary>
		static bool n_IsRecognizeUnicodeChars (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns whatever the virtual property reports.
			return __this.RecognizeUnicodeChars;
		}

		static Delegate cb_setRecognizeUnicodeChars_Z;
		static Delegate GetSetRecognizeUnicodeChars_ZHandler ()
		{
			// Setter delegate created on first request.
			if (cb_setRecognizeUnicodeChars_Z == null)
				cb_setRecognizeUnicodeChars_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetRecognizeUnicodeChars_Z);
			return cb_setRecognizeUnicodeChars_Z;
		}

		static void n_SetRecognizeUnicodeChars_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Passes Java's value to the managed setter.
			__this.RecognizeUnicodeChars = p0;
		}

		/// <summary>
		/// Getter ID cache for isRecognizeUnicodeChars.
		/// </summary>
		static IntPtr id_isRecognizeUnicodeChars;
		static IntPtr id_setRecognizeUnicodeChars_Z;
		public virtual unsafe bool RecognizeUnicodeChars {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='isRecognizeUnicodeChars' and count(parameter)=0]"
			[Register ("isRecognizeUnicodeChars", "()Z", "GetIsRecognizeUnicodeCharsHandler")]
			get {
				// Resolved on the first read.
				if (id_isRecognizeUnicodeChars == IntPtr.Zero)
					id_isRecognizeUnicodeChars = JNIEnv.GetMethodID (class_ref, "isRecognizeUnicodeChars", "()Z");
				// Exact-type instances call virtually; derived types call the base Java method
				// directly.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isRecognizeUnicodeChars);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isRecognizeUnicodeChars", "()Z"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='setRecognizeUnicodeChars' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setRecognizeUnicodeChars", "(Z)V", "GetSetRecognizeUnicodeChars_ZHandler")]
			set {
				if (id_setRecognizeUnicodeChars_Z == IntPtr.Zero)
					id_setRecognizeUnicodeChars_Z = JNIEnv.GetMethodID (class_ref, "setRecognizeUnicodeChars", "(Z)V");
				// Boolean argument wrapped in a JValue.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setRecognizeUnicodeChars_Z, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRecognizeUnicodeChars", "(Z)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Callback delegate for the object-returning getter; its IntPtr result is a Java object
		/// reference.
		/// </summary>
		static Delegate cb_getTagInfoProvider;
		static Delegate GetGetTagInfoProviderHandler ()
		{
			if (cb_getTagInfoProvider == null)
				cb_getTagInfoProvider = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTagInfoProvider);
			return cb_getTagInfoProvider;
		}

		/// <summary>
		/// Lets Java obtain the provider from a managed subclass, which may override
		/// TagInfoProvider.
		/// </summary>
		static IntPtr n_GetTagInfoProvider (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed provider into a local JNI reference to its Java
			// object for the caller.
			return JNIEnv.ToLocalJniHandle (__this.TagInfoProvider);
		}

		/// <summary>
		/// Only a getter ID exists, because this wrapper exposes no setter for the provider.
		/// </summary>
		static IntPtr id_getTagInfoProvider;
		/// <summary>
		/// Read-only from C#. The provider is fetched from Java on every read and exposed through
		/// the ITagInfoProvider interface.
		/// </summary>
		public virtual unsafe global::Org.Htmlcleaner.ITagInfoProvider TagInfoProvider {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='getTagInfoProvider' and count(parameter)=0]"
			[Register ("getTagInfoProvider", "()Lorg/htmlcleaner/ITagInfoProvider;", "GetGetTagInfoProviderHandler")]
			get {
				if (id_getTagInfoProvider == IntPtr.Zero)
					id_getTagInfoProvider = JNIEnv.GetMethodID (class_ref, "getTagInfoProvider", "()Lorg/htmlcleaner/ITagInfoProvider;");
				// GetObject with TransferLocalRef wraps the returned Java object as
				// ITagInfoProvider and takes over the local reference; a null Java reference gives
				// null.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.ITagInfoProvider> (JNIEnv.CallObjectMethod  (Handle, id_getTagInfoProvider), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.ITagInfoProvider> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTagInfoProvider", "()Lorg/htmlcleaner/ITagInfoProvider;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Getter callback delegate for the reserved-character translation flag.
		/// </summary>
		static Delegate cb_isTransResCharsToNCR;
		static Delegate GetIsTransResCharsToNCRHandler ()
		{
			if (cb_isTransResCharsToNCR == null)
				cb_isTransResCharsToNCR = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsTransResCharsToNCR);
			return cb_isTransResCharsToNCR;
		}

		/// <summary>
		/// Java's calls to isTransResCharsToNCR on a managed subclass arrive here.
		/// </summary>
		static bool n_IsTransResCharsToNCR (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The overridable property decides the result.
			return __this.TransResCharsToNCR;
		}

		static Delegate cb_setTransResCharsToNCR_Z;
		static Delegate GetSetTransResCharsToNCR_ZHandler ()
		{
			// Setter delegate, cached once built.
			if (cb_setTransResCharsToNCR_Z == null)
				cb_setTransResCharsToNCR_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetTransResCharsToNCR_Z);
			return cb_setTransResCharsToNCR_Z;
		}

		static void n_SetTransResCharsToNCR_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Routes the Java value to the managed setter.
			__this.TransResCharsToNCR = p0;
		}

		/// <summary>
		/// Getter ID cache, zero until first use.
		/// </summary>
		static IntPtr id_isTransResCharsToNCR;
		static IntPtr id_setTransResCharsToNCR_Z;
		public virtual unsafe bool TransResCharsToNCR {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='isTransResCharsToNCR' and count(parameter)=0]"
			[Register ("isTransResCharsToNCR", "()Z", "GetIsTransResCharsToNCRHandler")]
			get {
				// Looks up the ()Z method on class_ref on the first read.
				if (id_isTransResCharsToNCR == IntPtr.Zero)
					id_isTransResCharsToNCR = JNIEnv.GetMethodID (class_ref, "isTransResCharsToNCR", "()Z");
				// Exact type calls virtually with the cached ID; derived types call nonvirtually.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isTransResCharsToNCR);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isTransResCharsToNCR", "()Z"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='setTransResCharsToNCR' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setTransResCharsToNCR", "(Z)V", "GetSetTransResCharsToNCR_ZHandler")]
			set {
				if (id_setTransResCharsToNCR_Z == IntPtr.Zero)
					id_setTransResCharsToNCR_Z = JNIEnv.GetMethodID (class_ref, "setTransResCharsToNCR", "(Z)V");
				// Sends the bool as a JValue to the (Z)V setter.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setTransResCharsToNCR_Z, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTransResCharsToNCR", "(Z)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Getter callback delegate for the special-entity NCR translation flag.
		/// </summary>
		static Delegate cb_isTransSpecialEntitiesToNCR;
		static Delegate GetIsTransSpecialEntitiesToNCRHandler ()
		{
			if (cb_isTransSpecialEntitiesToNCR == null)
				cb_isTransSpecialEntitiesToNCR = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsTransSpecialEntitiesToNCR);
			return cb_isTransSpecialEntitiesToNCR;
		}

		/// <summary>
		/// Entry point for Java reads of isTransSpecialEntitiesToNCR.
		/// </summary>
		static bool n_IsTransSpecialEntitiesToNCR (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Answered through the virtual property.
			return __this.TransSpecialEntitiesToNCR;
		}

		static Delegate cb_setTransSpecialEntitiesToNCR_Z;
		static Delegate GetSetTransSpecialEntitiesToNCR_ZHandler ()
		{
			// Setter delegate built on demand and kept alive statically.
			if (cb_setTransSpecialEntitiesToNCR_Z == null)
				cb_setTransSpecialEntitiesToNCR_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetTransSpecialEntitiesToNCR_Z);
			return cb_setTransSpecialEntitiesToNCR_Z;
		}

		static void n_SetTransSpecialEntitiesToNCR_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Applies Java's boolean through the managed property.
			__this.TransSpecialEntitiesToNCR = p0;
		}

		/// <summary>
		/// Cached getter ID for this flag.
		/// </summary>
		static IntPtr id_isTransSpecialEntitiesToNCR;
		static IntPtr id_setTransSpecialEntitiesToNCR_Z;
		public virtual unsafe bool TransSpecialEntitiesToNCR {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='isTransSpecialEntitiesToNCR' and count(parameter)=0]"
			[Register ("isTransSpecialEntitiesToNCR", "()Z", "GetIsTransSpecialEntitiesToNCRHandler")]
			get {
				// First read resolves and stores the ID.
				if (id_isTransSpecialEntitiesToNCR == IntPtr.Zero)
					id_isTransSpecialEntitiesToNCR = JNIEnv.GetMethodID (class_ref, "isTransSpecialEntitiesToNCR", "()Z");
				// Same exact-type dispatch rule as the other accessors.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isTransSpecialEntitiesToNCR);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isTransSpecialEntitiesToNCR", "()Z"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='setTransSpecialEntitiesToNCR' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setTransSpecialEntitiesToNCR", "(Z)V", "GetSetTransSpecialEntitiesToNCR_ZHandler")]
			set {
				if (id_setTransSpecialEntitiesToNCR_Z == IntPtr.Zero)
					id_setTransSpecialEntitiesToNCR_Z = JNIEnv.GetMethodID (class_ref, "setTransSpecialEntitiesToNCR", "(Z)V");
				// Setter uses the cached ID only for the exact type.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setTransSpecialEntitiesToNCR_Z, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTransSpecialEntitiesToNCR", "(Z)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Getter callback delegate for the special-entity translation flag.
		/// </summary>
		static Delegate cb_isTranslateSpecialEntities;
		static Delegate GetIsTranslateSpecialEntitiesHandler ()
		{
			if (cb_isTranslateSpecialEntities == null)
				cb_isTranslateSpecialEntities = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsTranslateSpecialEntities);
			return cb_isTranslateSpecialEntities;
		}

		/// <summary>
		/// Handles Java calls to isTranslateSpecialEntities on a managed subclass.
		/// </summary>
		static bool n_IsTranslateSpecialEntities (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The returned value comes from the possibly overridden property.
			return __this.TranslateSpecialEntities;
		}

		static Delegate cb_setTranslateSpecialEntities_Z;
		static Delegate GetSetTranslateSpecialEntities_ZHandler ()
		{
			// Setter delegate created once and reused.
			if (cb_setTranslateSpecialEntities_Z == null)
				cb_setTranslateSpecialEntities_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetTranslateSpecialEntities_Z);
			return cb_setTranslateSpecialEntities_Z;
		}

		static void n_SetTranslateSpecialEntities_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards Java's value to the managed setter.
			__this.TranslateSpecialEntities = p0;
		}

		/// <summary>
		/// Getter ID cache for isTranslateSpecialEntities.
		/// </summary>
		static IntPtr id_isTranslateSpecialEntities;
		static IntPtr id_setTranslateSpecialEntities_Z;
		public virtual unsafe bool TranslateSpecialEntities {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='isTranslateSpecialEntities' and count(parameter)=0]"
			[Register ("isTranslateSpecialEntities", "()Z", "GetIsTranslateSpecialEntitiesHandler")]
			get {
				// Resolved lazily against class_ref.
				if (id_isTranslateSpecialEntities == IntPtr.Zero)
					id_isTranslateSpecialEntities = JNIEnv.GetMethodID (class_ref, "isTranslateSpecialEntities", "()Z");
				// Nonvirtual dispatch for subclasses prevents a managed override from being
				// re-entered through Java.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isTranslateSpecialEntities);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isTranslateSpecialEntities", "()Z"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='setTranslateSpecialEntities' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setTranslateSpecialEntities", "(Z)V", "GetSetTranslateSpecialEntities_ZHandler")]
			set {
				if (id_setTranslateSpecialEntities_Z == IntPtr.Zero)
					id_setTranslateSpecialEntities_Z = JNIEnv.GetMethodID (class_ref, "setTranslateSpecialEntities", "(Z)V");
				// Boolean passed as a single JValue.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setTranslateSpecialEntities_Z, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTranslateSpecialEntities", "(Z)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Getter callback delegate for the deprecated-tags-as-content flag.
		/// </summary>
		static Delegate cb_isTreatDeprecatedTagsAsContent;
		static Delegate GetIsTreatDeprecatedTagsAsContentHandler ()
		{
			if (cb_isTreatDeprecatedTagsAsContent == null)
				cb_isTreatDeprecatedTagsAsContent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsTreatDeprecatedTagsAsContent);
			return cb_isTreatDeprecatedTagsAsContent;
		}

		/// <summary>
		/// Java-to-managed read path for isTreatDeprecatedTagsAsContent.
		/// </summary>
		static bool n_IsTreatDeprecatedTagsAsContent (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The virtual property provides the answer.
			return __this.TreatDeprecatedTagsAsContent;
		}

		static Delegate cb_setTreatDeprecatedTagsAsContent_Z;
		static Delegate GetSetTreatDeprecatedTagsAsContent_ZHandler ()
		{
			// Setter delegate is cached after creation.
			if (cb_setTreatDeprecatedTagsAsContent_Z == null)
				cb_setTreatDeprecatedTagsAsContent_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetTreatDeprecatedTagsAsContent_Z);
			return cb_setTreatDeprecatedTagsAsContent_Z;
		}

		static void n_SetTreatDeprecatedTagsAsContent_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Stores Java's value through the managed setter.
			__this.TreatDeprecatedTagsAsContent = p0;
		}

		/// <summary>
		/// Cached getter ID, shared by every exact-type instance.
		/// </summary>
		static IntPtr id_isTreatDeprecatedTagsAsContent;
		static IntPtr id_setTreatDeprecatedTagsAsContent_Z;
		public virtual unsafe bool TreatDeprecatedTagsAsContent {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='isTreatDeprecatedTagsAsContent' and count(parameter)=0]"
			[Register ("isTreatDeprecatedTagsAsContent", "()Z", "GetIsTreatDeprecatedTagsAsContentHandler")]
			get {
				// First read performs the lookup.
				if (id_isTreatDeprecatedTagsAsContent == IntPtr.Zero)
					id_isTreatDeprecatedTagsAsContent = JNIEnv.GetMethodID (class_ref, "isTreatDeprecatedTagsAsContent", "()Z");
				// Virtual call for the exact type, nonvirtual call through ThresholdClass
				// otherwise.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isTreatDeprecatedTagsAsContent);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isTreatDeprecatedTagsAsContent", "()Z"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='setTreatDeprecatedTagsAsContent' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setTreatDeprecatedTagsAsContent", "(Z)V", "GetSetTreatDeprecatedTagsAsContent_ZHandler")]
			set {
				if (id_setTreatDeprecatedTagsAsContent_Z == IntPtr.Zero)
					id_setTreatDeprecatedTagsAsContent_Z = JNIEnv.GetMethodID (class_ref, "setTreatDeprecatedTagsAsContent", "(Z)V");
				// Writes the flag to the Java object; no managed copy is kept.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setTreatDeprecatedTagsAsContent_Z, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTreatDeprecatedTagsAsContent", "(Z)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Getter callback delegate for the unknown-tags-as-content flag.
		/// </summary>
		static Delegate cb_isTreatUnknownTagsAsContent;
		static Delegate GetIsTreatUnknownTagsAsContentHandler ()
		{
			if (cb_isTreatUnknownTagsAsContent == null)
				cb_isTreatUnknownTagsAsContent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsTreatUnknownTagsAsContent);
			return cb_isTreatUnknownTagsAsContent;
		}

		/// <summary>
		/// Receives Java reads of isTreatUnknownTagsAsContent for a managed subclass.
		/// </summary>
		static bool n_IsTreatUnknownTagsAsContent (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Result comes from the overridable property.
			return __this.TreatUnknownTagsAsContent;
		}

		static Delegate cb_setTreatUnknownTagsAsContent_Z;
		static Delegate GetSetTreatUnknownTagsAsContent_ZHandler ()
		{
			// Setter delegate, built on first request.
			if (cb_setTreatUnknownTagsAsContent_Z == null)
				cb_setTreatUnknownTagsAsContent_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetTreatUnknownTagsAsContent_Z);
			return cb_setTreatUnknownTagsAsContent_Z;
		}

		static void n_SetTreatUnknownTagsAsContent_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Passes the Java boolean to the managed setter.
			__this.TreatUnknownTagsAsContent = p0;
		}

		/// <summary>
		/// Getter ID cache for this flag.
		/// </summary>
		static IntPtr id_isTreatUnknownTagsAsContent;
		static IntPtr id_setTreatUnknownTagsAsContent_Z;
		public virtual unsafe bool TreatUnknownTagsAsContent {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='isTreatUnknownTagsAsContent' and count(parameter)=0]"
			[Register ("isTreatUnknownTagsAsContent", "()Z", "GetIsTreatUnknownTagsAsContentHandler")]
			get {
				// Looks up the method only when the cached ID is still zero.
				if (id_isTreatUnknownTagsAsContent == IntPtr.Zero)
					id_isTreatUnknownTagsAsContent = JNIEnv.GetMethodID (class_ref, "isTreatUnknownTagsAsContent", "()Z");
				// Exact runtime type decides between the cached virtual call and the base
				// nonvirtual call.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isTreatUnknownTagsAsContent);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isTreatUnknownTagsAsContent", "()Z"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='setTreatUnknownTagsAsContent' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setTreatUnknownTagsAsContent", "(Z)V", "GetSetTreatUnknownTagsAsContent_ZHandler")]
			set {
				if (id_setTreatUnknownTagsAsContent_Z == IntPtr.Zero)
					id_setTreatUnknownTagsAsContent_Z = JNIEnv.GetMethodID (class_ref, "setTreatUnknownTagsAsContent", "(Z)V");
				// Setter dispatch mirrors the getter.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setTreatUnknownTagsAsContent_Z, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTreatUnknownTagsAsContent", "(Z)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Getter callback delegate for the CDATA script and style flag.
		/// </summary>
		static Delegate cb_isUseCdataForScriptAndStyle;
		static Delegate GetIsUseCdataForScriptAndStyleHandler ()
		{
			if (cb_isUseCdataForScriptAndStyle == null)
				cb_isUseCdataForScriptAndStyle = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsUseCdataForScriptAndStyle);
			return cb_isUseCdataForScriptAndStyle;
		}

		/// <summary>
		/// Entry point for Java calls to isUseCdataForScriptAndStyle on a managed subclass.
		/// </summary>
		static bool n_IsUseCdataForScriptAndStyle (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The virtual property supplies the value returned to Java.
			return __this.UseCdataForScriptAndStyle;
		}

		static Delegate cb_setUseCdataForScriptAndStyle_Z;
		static Delegate GetSetUseCdataForScriptAndStyle_ZHandler ()
		{
			// Setter delegate cached after its first creation.
			if (cb_setUseCdataForScriptAndStyle_Z == null)
				cb_setUseCdataForScriptAndStyle_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetUseCdataForScriptAndStyle_Z);
			return cb_setUseCdataForScriptAndStyle_Z;
		}

		static void n_SetUseCdataForScriptAndStyle_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Routes Java's boolean through the managed setter.
			__this.UseCdataForScriptAndStyle = p0;
		}

		/// <summary>
		/// Cached getter ID for the CDATA flag.
		/// </summary>
		static IntPtr id_isUseCdataForScriptAndStyle;
		static IntPtr id_setUseCdataForScriptAndStyle_Z;
		public virtual unsafe bool UseCdataForScriptAndStyle {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='isUseCdataForScriptAndStyle' and count(parameter)=0]"
			[Register ("isUseCdataForScriptAndStyle", "()Z", "GetIsUseCdataForScriptAndStyleHandler")]
			get {
				// Resolved on the first read.
				if (id_isUseCdataForScriptAndStyle == IntPtr.Zero)
					id_isUseCdataForScriptAndStyle = JNIEnv.GetMethodID (class_ref, "isUseCdataForScriptAndStyle", "()Z");
				// Subclasses call the Java base method nonvirtually; the exact type uses the
				// cached ID.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isUseCdataForScriptAndStyle);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isUseCdataForScriptAndStyle", "()Z"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='setUseCdataForScriptAndStyle' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setUseCdataForScriptAndStyle", "(Z)V", "GetSetUseCdataForScriptAndStyle_ZHandler")]
			set {
				if (id_setUseCdataForScriptAndStyle_Z == IntPtr.Zero)
					id_setUseCdataForScriptAndStyle_Z = JNIEnv.GetMethodID (class_ref, "setUseCdataForScriptAndStyle", "(Z)V");
				// Boolean argument wrapped as a JValue.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setUseCdataForScriptAndStyle_Z, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setUseCdataForScriptAndStyle", "(Z)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Getter callback delegate for the empty-element-tag flag.
		/// </summary>
		static Delegate cb_isUseEmptyElementTags;
		static Delegate GetIsUseEmptyElementTagsHandler ()
		{
			if (cb_isUseEmptyElementTags == null)
				cb_isUseEmptyElementTags = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsUseEmptyElementTags);
			return cb_isUseEmptyElementTags;
		}

		/// <summary>
		/// Handles Java reads of isUseEmptyElementTags for managed subclasses.
		/// </summary>
		static bool n_IsUseEmptyElementTags (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Answered through the overridable property.
			return __this.UseEmptyElementTags;
		}

		static Delegate cb_setUseEmptyElementTags_Z;
		static Delegate GetSetUseEmptyElementTags_ZHandler ()
		{
			// Setter delegate, created once and held statically.
			if (cb_setUseEmptyElementTags_Z == null)
				cb_setUseEmptyElementTags_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetUseEmptyElementTags_Z);
			return cb_setUseEmptyElementTags_Z;
		}

		static void n_SetUseEmptyElementTags_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Org.Htmlcleaner.CleanerProperties __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CleanerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards Java's value to the managed setter.
			__this.UseEmptyElementTags = p0;
		}

		/// <summary>
		/// Getter ID cache for isUseEmptyElementTags.
		/// </summary>
		static IntPtr id_isUseEmptyElementTags;
		static IntPtr id_setUseEmptyElementTags_Z;
		public virtual unsafe bool UseEmptyElementTags {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='isUseEmptyElementTags' and count(parameter)=0]"
			[Register ("isUseEmptyElementTags", "()Z", "GetIsUseEmptyElementTagsHandler")]
			get {
				// First read resolves the ()Z method on class_ref.
				if (id_isUseEmptyElementTags == IntPtr.Zero)
					id_isUseEmptyElementTags = JNIEnv.GetMethodID (class_ref, "isUseEmptyElementTags", "()Z");
				// Same exact-type dispatch as every other accessor in this wrapper.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isUseEmptyElementTags);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isUseEmptyElementTags", "()Z"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerProperties']/method[@name='setUseEmptyElementTags' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setUseEmptyElementTags", "(Z)V", "GetSetUseEmptyElementTags_ZHandler")]
			set {
				if (id_setUseEmptyElementTags_Z == IntPtr.Zero)
					id_setUseEmptyElementTags_Z = JNIEnv.GetMethodID (class_ref, "setUseEmptyElementTags", "(Z)V");
				// Final setter: the cached virtual call for the exact type, a nonvirtual call
				// through ThresholdClass for subclasses.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setUseEmptyElementTags_Z, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setUseEmptyElementTags", "(Z)V"), new JValue (value));
			}
		}

	}
}
