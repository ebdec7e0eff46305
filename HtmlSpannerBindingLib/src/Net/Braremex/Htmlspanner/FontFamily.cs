/*
 * Wraps a Java FontFamily object so C# code can create one from a name and a Typeface, and read or
 * replace its typefaces through JNI. Each accessor looks up its Java method ID on first use and
 * caches it in a static field. It then calls Java virtually when the object's runtime type is
 * exactly FontFamily, and nonvirtually against the Java class when it is a C# subclass. The static
 * n_ callbacks, and the Get...Handler methods named in each Register attribute, let Java reach a
 * C# subclass's overriding properties. The class handle, method IDs and callback delegates are
 * static, filled lazily and never reset, so all instances share them.
 */
using System;
using Android.Runtime;
using Android.Graphics;

namespace Net.Braremex.Htmlspanner
{
	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='FontFamily']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/FontFamily", DoNotGenerateAcw=true)]
	public class FontFamily : global::Java.Lang.Object
	{

		/// <summary>
		/// Cache for the Java class reference; it stays IntPtr.Zero until class_ref is first read,
		/// and FindClass fills it through the ref argument.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every read passes the cache by ref, so the class lookup by name happens once and later
		/// reads return the stored handle; all cached method IDs below are looked up against this
		/// class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/FontFamily", ref java_class_handle);
			}
		}

		/// <summary>
		/// The accessors compare GetType() with ThresholdType to choose virtual or nonvirtual
		/// dispatch, and ThresholdClass is the Java class used for the nonvirtual calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (FontFamily); }
		}

		/// <summary>
		/// Used to wrap a Java object that already exists; transfer tells the base class whether
		/// this wrapper takes over the given reference or only borrows it.
		/// </summary>
		protected FontFamily (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID of the Java constructor taking a String and a Typeface; it is only filled and
		/// used on the path where the runtime type is exactly FontFamily.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_Landroid_graphics_Typeface_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='FontFamily']/constructor[@name='FontFamily' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.graphics.Typeface']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Landroid/graphics/Typeface;)V", "")]
		public FontFamily (string p0, Typeface p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor is given IntPtr.Zero, so a nonzero Handle here means a Java
			// object is already bound; returning early avoids creating a second Java instance.
			if (Handle != IntPtr.Zero)
				return;
			
			// Creates a Java local string reference from p0. It must stay alive until
			// FinishCreateInstance has run, and both paths delete it right after that so the local
			// reference table does not grow.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			
			// For a C# subclass the Java object is created from GetType(), so the Java side
			// matches the subclass rather than plain FontFamily. The signature string is passed
			// instead of the cached ID, because that ID belongs to the FontFamily class.
			if (GetType () != typeof (FontFamily)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Landroid/graphics/Typeface;)V", new JValue (native_p0), new JValue (p1)),
						JniHandleOwnership.TransferLocalRef);
				// Creation happens in two steps. StartCreateInstance returns the new object's
				// local reference, and SetHandle takes ownership of it through TransferLocalRef.
				// FinishCreateInstance then runs the constructor on that handle with the same two
				// arguments.
				JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Landroid/graphics/Typeface;)V", new JValue (native_p0), new JValue (p1));
				JNIEnv.DeleteLocalRef (native_p0);
				return;
			}

			// On the direct path the constructor ID is resolved once against class_ref and reused
			// by every later construction.
			if (id_ctor_Ljava_lang_String_Landroid_graphics_Typeface_ == IntPtr.Zero)
				id_ctor_Ljava_lang_String_Landroid_graphics_Typeface_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Landroid/graphics/Typeface;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Landroid_graphics_Typeface_, new JValue (native_p0), new JValue (p1)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Landroid_graphics_Typeface_, new JValue (native_p0), new JValue (p1));
			JNIEnv.DeleteLocalRef (native_p0);
		}


		/// <summary>
		/// Cached delegate for the Java-to-C# getter callback; it is built on first request and
		/// reused.
		/// </summary>
		static Delegate cb_getBoldItalicTypeface;
#pragma warning disable 0169
		static Delegate GetGetBoldItalicTypefaceHandler ()
		{
			if (cb_getBoldItalicTypeface == null)
				cb_getBoldItalicTypeface = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBoldItalicTypeface);
			return cb_getBoldItalicTypeface;
		}

		/// <summary>
		/// Java calls this when it invokes getBoldItalicTypeface on an object backed by a C#
		/// subclass. The wrapper is looked up without taking ownership of Java's reference. Reading
		/// the C# property runs any override, and ToLocalJniHandle hands Java a new local reference
		/// to the result.
		/// </summary>
		static IntPtr n_GetBoldItalicTypeface (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.FontFamily __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.BoldItalicTypeface);
		}
#pragma warning restore 0169

		static Delegate cb_setBoldItalicTypeface_Landroid_graphics_Typeface_;
#pragma warning disable 0169
		static Delegate GetSetBoldItalicTypeface_Landroid_graphics_Typeface_Handler ()
		{
			if (cb_setBoldItalicTypeface_Landroid_graphics_Typeface_ == null)
				cb_setBoldItalicTypeface_Landroid_graphics_Typeface_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetBoldItalicTypeface_Landroid_graphics_Typeface_);
			return cb_setBoldItalicTypeface_Landroid_graphics_Typeface_;
		}

		/// <summary>
		/// Setter callback: both the target object and the incoming Typeface are wrapped with
		/// DoNotTransfer, because the references belong to the Java caller. The value is then
		/// assigned through the C# property, so an override's setter runs.
		/// </summary>
		static void n_SetBoldItalicTypeface_Landroid_graphics_Typeface_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.FontFamily __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Typeface p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.BoldItalicTypeface = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter and setter IDs are cached separately, so reading the property never forces the
		/// setter's lookup and the reverse.
		/// </summary>
		static IntPtr id_getBoldItalicTypeface;
		static IntPtr id_setBoldItalicTypeface_Landroid_graphics_Typeface_;
		// Metadata.xml XPath property reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='FontFamily']/method[@name='getBoldItalicTypeface' and count(parameter)=0]"

		// Metadata.xml XPath property reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='FontFamily']/method[@name='setBoldItalicTypeface' and count(parameter)=1 and parameter[1][@type='android.graphics.Typeface']]"

		public virtual unsafe global::Android.Graphics.Typeface BoldItalicTypeface {
			// The Register attribute ties this getter to the Java method name, its JNI signature
			// and the handler that supplies the callback delegate.
			[Register ("getBoldItalicTypeface", "()Landroid/graphics/Typeface;", "GetGetBoldItalicTypefaceHandler")]
			get {
				if (id_getBoldItalicTypeface == IntPtr.Zero)
					id_getBoldItalicTypeface = JNIEnv.GetMethodID (class_ref, "getBoldItalicTypeface", "()Landroid/graphics/Typeface;");
				// When the runtime type is exactly FontFamily, a virtual call is enough. For a
				// subclass, the call is nonvirtual against ThresholdClass so the Java
				// implementation runs instead of dispatching back into a C# override, which would
				// loop through n_GetBoldItalicTypeface. The else branch looks up its method ID on
				// every call. TransferLocalRef lets the returned wrapper own and release the local
				// reference.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (JNIEnv.CallObjectMethod  (Handle, id_getBoldItalicTypeface), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBoldItalicTypeface", "()Landroid/graphics/Typeface;")), JniHandleOwnership.TransferLocalRef);
			}
			// The setter follows the same rule: a virtual call for an exact FontFamily, a
			// nonvirtual call against ThresholdClass for subclasses. The Typeface is passed to
			// Java wrapped in a JValue.
			[Register ("setBoldItalicTypeface", "(Landroid/graphics/Typeface;)V", "GetSetBoldItalicTypeface_Landroid_graphics_Typeface_Handler")]
			set {
				if (id_setBoldItalicTypeface_Landroid_graphics_Typeface_ == IntPtr.Zero)
					id_setBoldItalicTypeface_Landroid_graphics_Typeface_ = JNIEnv.GetMethodID (class_ref, "setBoldItalicTypeface", "(Landroid/graphics/Typeface;)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setBoldItalicTypeface_Landroid_graphics_Typeface_, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBoldItalicTypeface", "(Landroid/graphics/Typeface;)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Delegate cache for the getBoldTypeface callback; same pattern as the bold-italic pair
		/// above.
		/// </summary>
		static Delegate cb_getBoldTypeface;
#pragma warning disable 0169
		static Delegate GetGetBoldTypefaceHandler ()
		{
			if (cb_getBoldTypeface == null)
				cb_getBoldTypeface = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBoldTypeface);
			return cb_getBoldTypeface;
		}

		/// <summary>
		/// Returns a fresh local reference so that Java, not this wrapper, owns what it receives.
		/// </summary>
		static IntPtr n_GetBoldTypeface (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.FontFamily __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.BoldTypeface);
		}
#pragma warning restore 0169

		static Delegate cb_setBoldTypeface_Landroid_graphics_Typeface_;
#pragma warning disable 0169
		static Delegate GetSetBoldTypeface_Landroid_graphics_Typeface_Handler ()
		{
			if (cb_setBoldTypeface_Landroid_graphics_Typeface_ == null)
				cb_setBoldTypeface_Landroid_graphics_Typeface_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetBoldTypeface_Landroid_graphics_Typeface_);
			return cb_setBoldTypeface_Landroid_graphics_Typeface_;
		}

		/// <summary>
		/// Incoming references stay owned by Java; only the C# wrappers are looked up or created
		/// here.
		/// </summary>
		static void n_SetBoldTypeface_Landroid_graphics_Typeface_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.FontFamily __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Typeface p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.BoldTypeface = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getBoldTypeface;
		static IntPtr id_setBoldTypeface_Landroid_graphics_Typeface_;
		// Metadata.xml XPath property reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='FontFamily']/method[@name='getBoldTypeface' and count(parameter)=0]"

		// Metadata.xml XPath property reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='FontFamily']/method[@name='setBoldTypeface' and count(parameter)=1 and parameter[1][@type='android.graphics.Typeface']]"

		public virtual unsafe global::Android.Graphics.Typeface BoldTypeface {
			[Register ("getBoldTypeface", "()Landroid/graphics/Typeface;", "GetGetBoldTypefaceHandler")]
			get {
				if (id_getBoldTypeface == IntPtr.Zero)
					id_getBoldTypeface = JNIEnv.GetMethodID (class_ref, "getBoldTypeface", "()Landroid/graphics/Typeface;");
				// Same dispatch choice as the other accessors: a cached ID with a virtual call for
				// exact FontFamily, and a fresh ID lookup with a nonvirtual call for subclasses.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (JNIEnv.CallObjectMethod  (Handle, id_getBoldTypeface), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBoldTypeface", "()Landroid/graphics/Typeface;")), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setBoldTypeface", "(Landroid/graphics/Typeface;)V", "GetSetBoldTypeface_Landroid_graphics_Typeface_Handler")]
			set {
				if (id_setBoldTypeface_Landroid_graphics_Typeface_ == IntPtr.Zero)
					id_setBoldTypeface_Landroid_graphics_Typeface_ = JNIEnv.GetMethodID (class_ref, "setBoldTypeface", "(Landroid/graphics/Typeface;)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setBoldTypeface_Landroid_graphics_Typeface_, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBoldTypeface", "(Landroid/graphics/Typeface;)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Delegate cache for the getDefaultTypeface callback; it is null until Java first needs
		/// the handler.
		/// </summary>
		static Delegate cb_getDefaultTypeface;
#pragma warning disable 0169
		static Delegate GetGetDefaultTypefaceHandler ()
		{
			if (cb_getDefaultTypeface == null)
				cb_getDefaultTypeface = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDefaultTypeface);
			return cb_getDefaultTypeface;
		}

		/// <summary>
		/// Reads DefaultTypeface through the C# property, so a subclass override decides what Java
		/// receives.
		/// </summary>
		static IntPtr n_GetDefaultTypeface (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.FontFamily __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DefaultTypeface);
		}
#pragma warning restore 0169

		static Delegate cb_setDefaultTypeface_Landroid_graphics_Typeface_;
#pragma warning disable 0169
		static Delegate GetSetDefaultTypeface_Landroid_graphics_Typeface_Handler ()
		{
			if (cb_setDefaultTypeface_Landroid_graphics_Typeface_ == null)
				cb_setDefaultTypeface_Landroid_graphics_Typeface_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDefaultTypeface_Landroid_graphics_Typeface_);
			return cb_setDefaultTypeface_Landroid_graphics_Typeface_;
		}

		/// <summary>
		/// Assigning through the property means a subclass override, or the Java setter if there is
		/// none, receives the value.
		/// </summary>
		static void n_SetDefaultTypeface_Landroid_graphics_Typeface_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.FontFamily __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Typeface p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DefaultTypeface = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getDefaultTypeface;
		static IntPtr id_setDefaultTypeface_Landroid_graphics_Typeface_;
		// Metadata.xml XPath property reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='FontFamily']/method[@name='getDefaultTypeface' and count(parameter)=0]"

		// Metadata.xml XPath property reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='FontFamily']/method[@name='setDefaultTypeface' and count(parameter)=1 and parameter[1][@type='android.graphics.Typeface']]"

		public virtual unsafe global::Android.Graphics.Typeface DefaultTypeface {
			[Register ("getDefaultTypeface", "()Landroid/graphics/Typeface;", "GetGetDefaultTypefaceHandler")]
			get {
				if (id_getDefaultTypeface == IntPtr.Zero)
					id_getDefaultTypeface = JNIEnv.GetMethodID (class_ref, "getDefaultTypeface", "()Landroid/graphics/Typeface;");
				// The result is converted with TransferLocalRef, so the local reference from
				// CallObjectMethod is not leaked.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (JNIEnv.CallObjectMethod  (Handle, id_getDefaultTypeface), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDefaultTypeface", "()Landroid/graphics/Typeface;")), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setDefaultTypeface", "(Landroid/graphics/Typeface;)V", "GetSetDefaultTypeface_Landroid_graphics_Typeface_Handler")]
			set {
				if (id_setDefaultTypeface_Landroid_graphics_Typeface_ == IntPtr.Zero)
					id_setDefaultTypeface_Landroid_graphics_Typeface_ = JNIEnv.GetMethodID (class_ref, "setDefaultTypeface", "(Landroid/graphics/Typeface;)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setDefaultTypeface_Landroid_graphics_Typeface_, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDefaultTypeface", "(Landroid/graphics/Typeface;)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Delegate cache for isFakeBold. The callback returns a plain bool, so no reference
		/// conversion is involved.
		/// </summary>
		static Delegate cb_isFakeBold;
#pragma warning disable 0169
		static Delegate GetIsFakeBoldHandler ()
		{
			if (cb_isFakeBold == null)
				cb_isFakeBold = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsFakeBold);
			return cb_isFakeBold;
		}

		/// <summary>
		/// Returns the C# property's value directly to Java as a boolean.
		/// </summary>
		static bool n_IsFakeBold (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.FontFamily __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsFakeBold;
		}
#pragma warning restore 0169

		static IntPtr id_isFakeBold;
		// Metadata.xml XPath property reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='FontFamily']/method[@name='isFakeBold' and count(parameter)=0]"
		public virtual unsafe bool IsFakeBold {
			[Register ("isFakeBold", "()Z", "GetIsFakeBoldHandler")]
			get {
				if (id_isFakeBold == IntPtr.Zero)
					id_isFakeBold = JNIEnv.GetMethodID (class_ref, "isFakeBold", "()Z");
				// The JNI boolean comes back as a C# bool. A subclass gets a nonvirtual call so
				// its own override is not re-entered.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isFakeBold);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isFakeBold", "()Z"));
			}
		}

		/// <summary>
		/// Delegate cache for isFakeItalic, built the same way as the isFakeBold one.
		/// </summary>
		static Delegate cb_isFakeItalic;
#pragma warning disable 0169
		static Delegate GetIsFakeItalicHandler ()
		{
			if (cb_isFakeItalic == null)
				cb_isFakeItalic = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsFakeItalic);
			return cb_isFakeItalic;
		}

		static bool n_IsFakeItalic (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.FontFamily __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsFakeItalic;
		}
#pragma warning restore 0169

		static IntPtr id_isFakeItalic;
		// Metadata.xml XPath property reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='FontFamily']/method[@name='isFakeItalic' and count(parameter)=0]"
		public virtual unsafe bool IsFakeItalic {
			[Register ("isFakeItalic", "()Z", "GetIsFakeItalicHandler")]
			get {
				if (id_isFakeItalic == IntPtr.Zero)
					id_isFakeItalic = JNIEnv.GetMethodID (class_ref, "isFakeItalic", "()Z");
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isFakeItalic);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isFakeItalic", "()Z"));
			}
		}

		/// <summary>
		/// Delegate cache for getItalicTypeface; the setter has its own cache just below.
		/// </summary>
		static Delegate cb_getItalicTypeface;
#pragma warning disable 0169
		static Delegate GetGetItalicTypefaceHandler ()
		{
			if (cb_getItalicTypeface == null)
				cb_getItalicTypeface = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetItalicTypeface);
			return cb_getItalicTypeface;
		}

		/// <summary>
		/// A new local handle is created for the returned Typeface, so Java gets a reference it can
		/// use independently of this wrapper.
		/// </summary>
		static IntPtr n_GetItalicTypeface (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.FontFamily __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ItalicTypeface);
		}
#pragma warning restore 0169

		static Delegate cb_setItalicTypeface_Landroid_graphics_Typeface_;
#pragma warning disable 0169
		static Delegate GetSetItalicTypeface_Landroid_graphics_Typeface_Handler ()
		{
			if (cb_setItalicTypeface_Landroid_graphics_Typeface_ == null)
				cb_setItalicTypeface_Landroid_graphics_Typeface_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetItalicTypeface_Landroid_graphics_Typeface_);
			return cb_setItalicTypeface_Landroid_graphics_Typeface_;
		}

		/// <summary>
		/// Same as the other setter callbacks: Java's references are borrowed with DoNotTransfer
		/// and the value is assigned through the C# property.
		/// </summary>
		static void n_SetItalicTypeface_Landroid_graphics_Typeface_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.FontFamily __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Typeface p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ItalicTypeface = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getItalicTypeface;
		static IntPtr id_setItalicTypeface_Landroid_graphics_Typeface_;
		// Metadata.xml XPath property reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='FontFamily']/method[@name='getItalicTypeface' and count(parameter)=0]"

		// Metadata.xml XPath property reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='FontFamily']/method[@name='setItalicTypeface' and count(parameter)=1 and parameter[1][@type='android.graphics.Typeface']]"

		public virtual unsafe global::Android.Graphics.Typeface ItalicTypeface {
			[Register ("getItalicTypeface", "()Landroid/graphics/Typeface;", "GetGetItalicTypefaceHandler")]
			get {
				if (id_getItalicTypeface == IntPtr.Zero)
					id_getItalicTypeface = JNIEnv.GetMethodID (class_ref, "getItalicTypeface", "()Landroid/graphics/Typeface;");
				// As with the other typeface getters, the method ID is resolved against class_ref
				// on first read and the result is wrapped with TransferLocalRef.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (JNIEnv.CallObjectMethod  (Handle, id_getItalicTypeface), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getItalicTypeface", "()Landroid/graphics/Typeface;")), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setItalicTypeface", "(Landroid/graphics/Typeface;)V", "GetSetItalicTypeface_Landroid_graphics_Typeface_Handler")]
			set {
				if (id_setItalicTypeface_Landroid_graphics_Typeface_ == IntPtr.Zero)
					id_setItalicTypeface_Landroid_graphics_Typeface_ = JNIEnv.GetMethodID (class_ref, "setItalicTypeface", "(Landroid/graphics/Typeface;)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setItalicTypeface_Landroid_graphics_Typeface_, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setItalicTypeface", "(Landroid/graphics/Typeface;)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Delegate cache for getName; no setName is bound, so there is no setter callback.
		/// </summary>
		static Delegate cb_getName;
#pragma warning disable 0169
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
			return cb_getName;
		}

		/// <summary>
		/// NewString turns the C# Name into a new Java string local reference, which is returned to
		/// Java as its result.
		/// </summary>
		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.FontFamily __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Name);
		}
#pragma warning restore 0169

		static IntPtr id_getName;
		// Metadata.xml XPath property reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='FontFamily']/method[@name='getName' and count(parameter)=0]"
		public virtual unsafe string Name {
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
			get {
				if (id_getName == IntPtr.Zero)
					id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
				// GetString turns the returned java.lang.String into a C# string and, through
				// TransferLocalRef, releases the local reference.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getName), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getName", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
