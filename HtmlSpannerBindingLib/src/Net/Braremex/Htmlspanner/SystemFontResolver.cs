/*
 * Wraps the Java class net/braremex/htmlspanner/SystemFontResolver so managed code can construct
 * it, read and set its default, serif and sans-serif font families, read its monospace family, and
 * ask it for a FontFamily by name. Calls from managed code go through JNI: each member looks up a
 * Java method ID once, caches it in a static field shared by all instances, and calls the Java
 * method on the wrapped Handle. Calls from Java go the other way through the static n_ callbacks.
 * The runtime finds those callbacks through the handler names in each Register attribute when a
 * managed subclass overrides a member. Each returned Java object is wrapped as a FontFamily that
 * takes over the returned local reference.
 */
using System;
using Android.Runtime;

namespace Net.Braremex.Htmlspanner
{
	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='SystemFontResolver']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/SystemFontResolver", DoNotGenerateAcw=true)]
	public class SystemFontResolver : global::Java.Lang.Object, global::Net.Braremex.Htmlspanner.IFontResolver
	{
		/// <summary>
		/// Cached class reference that FindClass fills in on the first read of class_ref and reuses
		/// afterwards.
		/// </summary>
		static IntPtr java_class_handle;
		/// <summary>
		/// Class reference that every method ID lookup in this type uses; 'new' hides the base
		/// class member of the same name, so lookups target this Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/SystemFontResolver", ref java_class_handle);
			}
		}
		/// <summary>
		/// ThresholdClass and ThresholdType let each member below tell the exact binding type apart
		/// from a managed subclass, and that decides between a virtual and a nonvirtual Java call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		protected override global::System.Type ThresholdType {
			get { return typeof (SystemFontResolver); }
		}
		/// <summary>
		/// Wraps an existing Java instance; transfer says whether the wrapper takes ownership of
		/// javaReference or only borrows it.
		/// </summary>
		protected SystemFontResolver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID of the Java no-argument constructor, looked up the first time this exact type
		/// is constructed.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='SystemFontResolver']/constructor[@name='SystemFontResolver' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public SystemFontResolver ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the Java object already exists, so a second Java
			// object is not created.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java object is created from the subclass's own generated
			// Java type, so Java calls on it can reach the managed overrides.
			if (GetType () != typeof (SystemFontResolver)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// Only the exact binding type reaches this point: it calls the Java constructor
			// through the cached ID, and the wrapper takes over the returned local reference.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}


		/// <summary>
		/// Delegate for Java-to-managed calls of getDefaultFont, built lazily by
		/// GetGetDefaultFontHandler, the handler named in the getter's Register attribute.
		/// </summary>
		static Delegate cb_getDefaultFont;
#pragma warning disable 0169
		/// <summary>
		/// Wraps n_GetDefaultFont with JNINativeWrapper.CreateDelegate on the first request and
		/// returns the same delegate for every later request.
		/// </summary>
		static Delegate GetGetDefaultFontHandler ()
		{
			if (cb_getDefaultFont == null)
				cb_getDefaultFont = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDefaultFont);
			return cb_getDefaultFont;
		}

		/// <summary>
		/// Runs when Java calls getDefaultFont on a managed subclass. It finds the managed peer
		/// without taking ownership of the caller's reference, reads DefaultFont so any override
		/// runs, and returns a new local reference for Java to use.
		/// </summary>
		static IntPtr n_GetDefaultFont (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.SystemFontResolver __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.SystemFontResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DefaultFont);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for setDefaultFont callbacks, named by the handler string in the
		/// setter's Register attribute.
		/// </summary>
		static Delegate cb_setDefaultFont_Lnet_braremex_htmlspanner_FontFamily_;
#pragma warning disable 0169
		static Delegate GetSetDefaultFont_Lnet_braremex_htmlspanner_FontFamily_Handler ()
		{
			if (cb_setDefaultFont_Lnet_braremex_htmlspanner_FontFamily_ == null)
				cb_setDefaultFont_Lnet_braremex_htmlspanner_FontFamily_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDefaultFont_Lnet_braremex_htmlspanner_FontFamily_);
			return cb_setDefaultFont_Lnet_braremex_htmlspanner_FontFamily_;
		}

		/// <summary>
		/// The receiver and the FontFamily argument are both references owned by the Java caller,
		/// hence DoNotTransfer. The argument is wrapped and assigned through the managed setter, so
		/// an override sees the value.
		/// </summary>
		static void n_SetDefaultFont_Lnet_braremex_htmlspanner_FontFamily_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.SystemFontResolver __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.SystemFontResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Net.Braremex.Htmlspanner.FontFamily p0 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DefaultFont = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter and setter method IDs, resolved against class_ref on first use.
		/// </summary>
		static IntPtr id_getDefaultFont;
		static IntPtr id_setDefaultFont_Lnet_braremex_htmlspanner_FontFamily_;
		public virtual global::Net.Braremex.Htmlspanner.FontFamily DefaultFont {
			[Register ("getDefaultFont", "()Lnet/braremex/htmlspanner/FontFamily;", "GetGetDefaultFontHandler")]
			get {
				if (id_getDefaultFont == IntPtr.Zero)
					id_getDefaultFont = JNIEnv.GetMethodID (class_ref, "getDefaultFont", "()Lnet/braremex/htmlspanner/FontFamily;");

				// For the exact type, a normal virtual call lets Java dispatch to the object's
				// implementation. For a subclass, a nonvirtual call on ThresholdClass makes a
				// managed override that calls base reach the Java implementation, instead of
				// looping back into itself through n_GetDefaultFont; that branch looks up its
				// method ID on every call. In both branches the FontFamily wrapper takes over the
				// returned local reference.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (JNIEnv.CallObjectMethod  (Handle, id_getDefaultFont), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDefaultFont", "()Lnet/braremex/htmlspanner/FontFamily;")), JniHandleOwnership.TransferLocalRef);
			}
			// The setter passes value to Java as a JValue built from the wrapped object.
			[Register ("setDefaultFont", "(Lnet/braremex/htmlspanner/FontFamily;)V", "GetSetDefaultFont_Lnet_braremex_htmlspanner_FontFamily_Handler")]
			set {
				if (id_setDefaultFont_Lnet_braremex_htmlspanner_FontFamily_ == IntPtr.Zero)
					id_setDefaultFont_Lnet_braremex_htmlspanner_FontFamily_ = JNIEnv.GetMethodID (class_ref, "setDefaultFont", "(Lnet/braremex/htmlspanner/FontFamily;)V");

				// The choice between a virtual and a nonvirtual call follows the same rule as the
				// getter.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setDefaultFont_Lnet_braremex_htmlspanner_FontFamily_, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDefaultFont", "(Lnet/braremex/htmlspanner/FontFamily;)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Only a getter is bound for MonoSpaceFont, so this is the only callback delegate for it.
		/// </summary>
		static Delegate cb_getMonoSpaceFont;
#pragma warning disable 0169
		static Delegate GetGetMonoSpaceFontHandler ()
		{
			if (cb_getMonoSpaceFont == null)
				cb_getMonoSpaceFont = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMonoSpaceFont);
			return cb_getMonoSpaceFont;
		}

		/// <summary>
		/// Java-to-managed path for getMonoSpaceFont: it reads the managed property and returns a
		/// new local reference.
		/// </summary>
		static IntPtr n_GetMonoSpaceFont (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.SystemFontResolver __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.SystemFontResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.MonoSpaceFont);
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter method ID, cached after the first lookup.
		/// </summary>
		static IntPtr id_getMonoSpaceFont;
		public virtual global::Net.Braremex.Htmlspanner.FontFamily MonoSpaceFont {
			[Register ("getMonoSpaceFont", "()Lnet/braremex/htmlspanner/FontFamily;", "GetGetMonoSpaceFontHandler")]
			get {
				if (id_getMonoSpaceFont == IntPtr.Zero)
					id_getMonoSpaceFont = JNIEnv.GetMethodID (class_ref, "getMonoSpaceFont", "()Lnet/braremex/htmlspanner/FontFamily;");

				// Uses the same virtual or nonvirtual dispatch, and the same ownership of the
				// returned reference, as DefaultFont.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (JNIEnv.CallObjectMethod  (Handle, id_getMonoSpaceFont), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMonoSpaceFont", "()Lnet/braremex/htmlspanner/FontFamily;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// SansSerifFont repeats the DefaultFont pattern: a lazily built getter callback delegate.
		/// </summary>
		static Delegate cb_getSansSerifFont;
#pragma warning disable 0169
		static Delegate GetGetSansSerifFontHandler ()
		{
			if (cb_getSansSerifFont == null)
				cb_getSansSerifFont = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSansSerifFont);
			return cb_getSansSerifFont;
		}

		/// <summary>
		/// Reads SansSerifFont on the managed peer and hands Java a new local reference.
		/// </summary>
		static IntPtr n_GetSansSerifFont (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.SystemFontResolver __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.SystemFontResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SansSerifFont);
		}
#pragma warning restore 0169

		/// <summary>
		/// Setter callback delegate for setSansSerifFont.
		/// </summary>
		static Delegate cb_setSansSerifFont_Lnet_braremex_htmlspanner_FontFamily_;
#pragma warning disable 0169
		static Delegate GetSetSansSerifFont_Lnet_braremex_htmlspanner_FontFamily_Handler ()
		{
			if (cb_setSansSerifFont_Lnet_braremex_htmlspanner_FontFamily_ == null)
				cb_setSansSerifFont_Lnet_braremex_htmlspanner_FontFamily_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSansSerifFont_Lnet_braremex_htmlspanner_FontFamily_);
			return cb_setSansSerifFont_Lnet_braremex_htmlspanner_FontFamily_;
		}

		/// <summary>
		/// Borrows both Java references and assigns the wrapped argument through the managed
		/// setter.
		/// </summary>
		static void n_SetSansSerifFont_Lnet_braremex_htmlspanner_FontFamily_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.SystemFontResolver __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.SystemFontResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Net.Braremex.Htmlspanner.FontFamily p0 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SansSerifFont = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getSansSerifFont;
		static IntPtr id_setSansSerifFont_Lnet_braremex_htmlspanner_FontFamily_;
		public virtual global::Net.Braremex.Htmlspanner.FontFamily SansSerifFont {
			[Register ("getSansSerifFont", "()Lnet/braremex/htmlspanner/FontFamily;", "GetGetSansSerifFontHandler")]
			get {
				if (id_getSansSerifFont == IntPtr.Zero)
					id_getSansSerifFont = JNIEnv.GetMethodID (class_ref, "getSansSerifFont", "()Lnet/braremex/htmlspanner/FontFamily;");

				// Uses a virtual call for the exact type and a nonvirtual call on ThresholdClass
				// for subclasses.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (JNIEnv.CallObjectMethod  (Handle, id_getSansSerifFont), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSansSerifFont", "()Lnet/braremex/htmlspanner/FontFamily;")), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setSansSerifFont", "(Lnet/braremex/htmlspanner/FontFamily;)V", "GetSetSansSerifFont_Lnet_braremex_htmlspanner_FontFamily_Handler")]
			set {
				if (id_setSansSerifFont_Lnet_braremex_htmlspanner_FontFamily_ == IntPtr.Zero)
					id_setSansSerifFont_Lnet_braremex_htmlspanner_FontFamily_ = JNIEnv.GetMethodID (class_ref, "setSansSerifFont", "(Lnet/braremex/htmlspanner/FontFamily;)V");

				// The same dispatch rule applies to the setter; value travels as a JValue.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setSansSerifFont_Lnet_braremex_htmlspanner_FontFamily_, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSansSerifFont", "(Lnet/braremex/htmlspanner/FontFamily;)V"), new JValue (value));
			}
		}

		/// <summary>
		/// SerifFont repeats the DefaultFont pattern: a lazily built getter callback delegate.
		/// </summary>
		static Delegate cb_getSerifFont;
#pragma warning disable 0169
		static Delegate GetGetSerifFontHandler ()
		{
			if (cb_getSerifFont == null)
				cb_getSerifFont = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSerifFont);
			return cb_getSerifFont;
		}

		/// <summary>
		/// Reads SerifFont on the managed peer and returns a new local reference to Java.
		/// </summary>
		static IntPtr n_GetSerifFont (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.SystemFontResolver __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.SystemFontResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SerifFont);
		}
#pragma warning restore 0169

		/// <summary>
		/// Setter callback delegate for setSerifFont.
		/// </summary>
		static Delegate cb_setSerifFont_Lnet_braremex_htmlspanner_FontFamily_;
#pragma warning disable 0169
		static Delegate GetSetSerifFont_Lnet_braremex_htmlspanner_FontFamily_Handler ()
		{
			if (cb_setSerifFont_Lnet_braremex_htmlspanner_FontFamily_ == null)
				cb_setSerifFont_Lnet_braremex_htmlspanner_FontFamily_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSerifFont_Lnet_braremex_htmlspanner_FontFamily_);
			return cb_setSerifFont_Lnet_braremex_htmlspanner_FontFamily_;
		}

		/// <summary>
		/// Borrows the receiver and argument references, then assigns through the managed setter.
		/// </summary>
		static void n_SetSerifFont_Lnet_braremex_htmlspanner_FontFamily_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.SystemFontResolver __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.SystemFontResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Net.Braremex.Htmlspanner.FontFamily p0 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SerifFont = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getSerifFont;
		static IntPtr id_setSerifFont_Lnet_braremex_htmlspanner_FontFamily_;
		public virtual global::Net.Braremex.Htmlspanner.FontFamily SerifFont {
			[Register ("getSerifFont", "()Lnet/braremex/htmlspanner/FontFamily;", "GetGetSerifFontHandler")]
			get {
				if (id_getSerifFont == IntPtr.Zero)
					id_getSerifFont = JNIEnv.GetMethodID (class_ref, "getSerifFont", "()Lnet/braremex/htmlspanner/FontFamily;");

				// Uses a virtual call for the exact type and a nonvirtual call on ThresholdClass
				// for subclasses.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (JNIEnv.CallObjectMethod  (Handle, id_getSerifFont), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSerifFont", "()Lnet/braremex/htmlspanner/FontFamily;")), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setSerifFont", "(Lnet/braremex/htmlspanner/FontFamily;)V", "GetSetSerifFont_Lnet_braremex_htmlspanner_FontFamily_Handler")]
			set {
				if (id_setSerifFont_Lnet_braremex_htmlspanner_FontFamily_ == IntPtr.Zero)
					id_setSerifFont_Lnet_braremex_htmlspanner_FontFamily_ = JNIEnv.GetMethodID (class_ref, "setSerifFont", "(Lnet/braremex/htmlspanner/FontFamily;)V");

				// The setter follows the same dispatch rule.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setSerifFont_Lnet_braremex_htmlspanner_FontFamily_, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSerifFont", "(Lnet/braremex/htmlspanner/FontFamily;)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Callback delegate for getFont(String), used when a managed subclass overrides GetFont.
		/// </summary>
		static Delegate cb_getFont_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetFont_Ljava_lang_String_Handler ()
		{
			if (cb_getFont_Ljava_lang_String_ == null)
				cb_getFont_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetFont_Ljava_lang_String_);
			return cb_getFont_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the Java string argument into a managed string without taking its reference,
		/// calls the possibly overridden GetFont, and returns the result to Java as a new local
		/// reference.
		/// </summary>
		static IntPtr n_GetFont_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.SystemFontResolver __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.SystemFontResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetFont (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Callback delegate for resolveFont(String), used when a managed subclass overrides
		/// ResolveFont.
		/// </summary>
		static Delegate cb_resolveFont_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetResolveFont_Ljava_lang_String_Handler ()
		{
			if (cb_resolveFont_Ljava_lang_String_ == null)
				cb_resolveFont_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ResolveFont_Ljava_lang_String_);
			return cb_resolveFont_Ljava_lang_String_;
		}

		/// <summary>
		/// Same steps as n_GetFont, but they end in the protected ResolveFont.
		/// </summary>
		static IntPtr n_ResolveFont_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.SystemFontResolver __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.SystemFontResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ResolveFont (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getFont(String), shared by all instances after the first lookup.
		/// </summary>
		static IntPtr id_getFont_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='SystemFontResolver']/method[@name='getFont' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getFont", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/FontFamily;", "GetGetFont_Ljava_lang_String_Handler")]
		public virtual global::Net.Braremex.Htmlspanner.FontFamily GetFont (string p0)
		{
			if (id_getFont_Ljava_lang_String_ == IntPtr.Zero)
				id_getFont_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getFont", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/FontFamily;");
			// Creates a local reference to a new Java string holding the managed name; this method
			// owns it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Net.Braremex.Htmlspanner.FontFamily __ret;
			// The dispatch rule matches the properties: a virtual call for the exact type, and a
			// nonvirtual call on ThresholdClass for subclasses.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (JNIEnv.CallObjectMethod  (Handle, id_getFont_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFont", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/FontFamily;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// Frees the argument string's local reference once the call returns; the FontFamily
			// result wraps a separate reference, which it took over.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Method ID for resolveFont(String), cached after the first lookup.
		/// </summary>
		static IntPtr id_resolveFont_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='SystemFontResolver']/method[@name='resolveFont' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("resolveFont", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/FontFamily;", "GetResolveFont_Ljava_lang_String_Handler")]
		protected virtual global::Net.Braremex.Htmlspanner.FontFamily ResolveFont (string p0)
		{
			// ResolveFont is protected, so managed subclasses reach it directly and Java reaches
			// an override through n_ResolveFont. It handles the string and references the same way
			// GetFont does.
			if (id_resolveFont_Ljava_lang_String_ == IntPtr.Zero)
				id_resolveFont_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "resolveFont", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/FontFamily;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Net.Braremex.Htmlspanner.FontFamily __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (JNIEnv.CallObjectMethod  (Handle, id_resolveFont_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "resolveFont", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/FontFamily;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// Releases the argument string's local reference after the Java call has returned.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

	}
}
