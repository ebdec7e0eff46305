/*
 * Exposes two Java interfaces from the net.braremex.htmlspanner package to C#: a font resolver
 * that hands out FontFamily objects (default, monospace, sans-serif, serif, or looked up by a
 * string), and a span callback that receives an HtmlSpanner together with a
 * SpannableStringBuilder. Each interface has an internal invoker class that wraps a Java object
 * handle and works in two directions. C# calls go out through JNI method IDs, which are looked up
 * on first use against the object's class. Calls coming in from Java arrive at the static n_
 * methods, which find the C# object for the handle and forward to the interface member. Each
 * Register attribute names a handler getter, which builds the native delegate for its method and
 * caches it.
 */
using System;
using Android.Runtime;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Text;
using Java.Lang;
using Java.Util;

namespace Net.Braremex.Htmlspanner {
	// Metadata.xml XPath interface reference: path="/api/package[@name='net.braremex.htmlspanner']/interface[@name='FontResolver']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/FontResolver", "", "Net.Braremex.Htmlspanner.IFontResolverInvoker")]
	public partial interface IFontResolver : IJavaObject {

		/// <summary>
		/// Each property getter maps to a parameterless Java getter returning a FontFamily. The
		/// third Register argument names the static handler getter on IFontResolverInvoker and the
		/// assembly that holds it.
		/// </summary>
		global::Net.Braremex.Htmlspanner.FontFamily DefaultFont {
			[global::Android.Runtime.Register ("getDefaultFont", "()Lnet/braremex/htmlspanner/FontFamily;", "GetGetDefaultFontHandler:Net.Braremex.Htmlspanner.IFontResolverInvoker, HtmlSpannerBindingLib")] get;
		}

		global::Net.Braremex.Htmlspanner.FontFamily MonoSpaceFont {
			[global::Android.Runtime.Register ("getMonoSpaceFont", "()Lnet/braremex/htmlspanner/FontFamily;", "GetGetMonoSpaceFontHandler:Net.Braremex.Htmlspanner.IFontResolverInvoker, HtmlSpannerBindingLib")] get;
		}

		global::Net.Braremex.Htmlspanner.FontFamily SansSerifFont {
			[global::Android.Runtime.Register ("getSansSerifFont", "()Lnet/braremex/htmlspanner/FontFamily;", "GetGetSansSerifFontHandler:Net.Braremex.Htmlspanner.IFontResolverInvoker, HtmlSpannerBindingLib")] get;
		}

		global::Net.Braremex.Htmlspanner.FontFamily SerifFont {
			[global::Android.Runtime.Register ("getSerifFont", "()Lnet/braremex/htmlspanner/FontFamily;", "GetGetSerifFontHandler:Net.Braremex.Htmlspanner.IFontResolverInvoker, HtmlSpannerBindingLib")] get;
		}

		/// <summary>
		/// The only FontResolver member taking an argument: the C# string is marshalled to a
		/// java.lang.String for outgoing calls and back for incoming ones.
		/// </summary>
		[global::Android.Runtime.Register ("getFont", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/FontFamily;", "GetGetFont_Ljava_lang_String_Handler:Net.Braremex.Htmlspanner.IFontResolverInvoker, HtmlSpannerBindingLib")]
		global::Net.Braremex.Htmlspanner.FontFamily GetFont (string p0);
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='net.braremex.htmlspanner']/interface[@name='SpanCallback']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/SpanCallback", "", "Net.Braremex.Htmlspanner.ISpanCallbackInvoker")]
	public partial interface ISpanCallback : IJavaObject {

		/// <summary>
		/// Returns void, so the callback's only effect is whatever it does to the spanner or the
		/// builder it is handed.
		/// </summary>
		[global::Android.Runtime.Register ("applySpan", "(Lnet/braremex/htmlspanner/HtmlSpanner;Landroid/text/SpannableStringBuilder;)V", "GetApplySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_Handler:Net.Braremex.Htmlspanner.ISpanCallbackInvoker, HtmlSpannerBindingLib")]
		void ApplySpan (global::Net.Braremex.Htmlspanner.HtmlSpanner p0, global::Android.Text.SpannableStringBuilder p1);
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='net.braremex.htmlspanner']/interface[@name='FontResolver']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/FontResolver", DoNotGenerateAcw=true)]
	internal class IFontResolverInvoker : global::Java.Lang.Object, IFontResolver {
	
		/// <summary>
		/// Global reference to the runtime class of the wrapped object, not the interface class, so
		/// method IDs are resolved against the concrete class. This instance owns the reference and
		/// releases it in Dispose.
		/// </summary>
		IntPtr class_ref;
	
		public static new IFontResolver GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IFontResolver> (handle, transfer);
		}
		
		/// <summary>
		/// Runs before the base constructor (it is called in the base initializer), so a handle of
		/// the wrong Java type throws before the wrapper takes ownership of it. java_class_ref is a
		/// static field initializer, so it is already set when this first runs.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "net.braremex.htmlspanner.FontResolver"));
			return handle;
		}
		
		/// <summary>
		/// Zeroing class_ref after the delete means a second Dispose skips DeleteGlobalRef instead
		/// of freeing the same reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}
		
		/// <summary>
		/// The local reference from GetObjectClass is promoted to a global one so it outlives the
		/// current JNI frame, then the local one is deleted so it does not occupy a local reference
		/// slot.
		/// </summary>
		public IFontResolverInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
		
		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and C#
		/// type this wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}
		
		protected override global::System.Type ThresholdType {
			get { return typeof (IFontResolverInvoker); }
		}

		/// <summary>
		/// Per-instance method ID, zero until the first DefaultFont call. It is per instance
		/// because it is looked up on this instance's class_ref.
		/// </summary>
		IntPtr id_getDefaultFont;
		static Delegate cb_getDefaultFont;
		/// <summary>
		/// Creates the JNI-callable delegate on the first request and returns the same object
		/// afterwards, so the native side always gets one stable delegate.
		/// </summary>
		static Delegate GetGetDefaultFontHandler ()
		{
			if (cb_getDefaultFont == null)
				cb_getDefaultFont = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDefaultFont);
			return cb_getDefaultFont;
		}

		/// <summary>
		/// Entry point when Java calls getDefaultFont on a C# implementation. DoNotTransfer leaves
		/// the caller's handle owned by Java, and the result goes back as a new local reference
		/// that Java then owns.
		/// </summary>
		static IntPtr n_GetDefaultFont (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.IFontResolver __this = global::Java.Lang.Object.GetObject<Net.Braremex.Htmlspanner.IFontResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DefaultFont);
		}
		
		public global::Net.Braremex.Htmlspanner.FontFamily DefaultFont {
			get {
				if (id_getDefaultFont == IntPtr.Zero)
					id_getDefaultFont = JNIEnv.GetMethodID (class_ref, "getDefaultFont", "()Lnet/braremex/htmlspanner/FontFamily;");
				// TransferLocalRef hands the local reference returned by the call to the
				// FontFamily wrapper, which becomes responsible for releasing it.
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (JNIEnv.CallObjectMethod (Handle, id_getDefaultFont), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same lazy-ID and cached-delegate arrangement as DefaultFont, bound to getMonoSpaceFont.
		/// </summary>
		IntPtr id_getMonoSpaceFont;
		static Delegate cb_getMonoSpaceFont;
		static Delegate GetGetMonoSpaceFontHandler ()
		{
			if (cb_getMonoSpaceFont == null)
				cb_getMonoSpaceFont = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMonoSpaceFont);
			return cb_getMonoSpaceFont;
		}

		static IntPtr n_GetMonoSpaceFont (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.IFontResolver __this = global::Java.Lang.Object.GetObject<Net.Braremex.Htmlspanner.IFontResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.MonoSpaceFont);
		}
		
		public global::Net.Braremex.Htmlspanner.FontFamily MonoSpaceFont {
			get {
				if (id_getMonoSpaceFont == IntPtr.Zero)
					id_getMonoSpaceFont = JNIEnv.GetMethodID (class_ref, "getMonoSpaceFont", "()Lnet/braremex/htmlspanner/FontFamily;");
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (JNIEnv.CallObjectMethod (Handle, id_getMonoSpaceFont), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same arrangement again, bound to getSansSerifFont.
		/// </summary>
		IntPtr id_getSansSerifFont;
		static Delegate cb_getSansSerifFont;
		static Delegate GetGetSansSerifFontHandler ()
		{
			if (cb_getSansSerifFont == null)
				cb_getSansSerifFont = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSansSerifFont);
			return cb_getSansSerifFont;
		}

		static IntPtr n_GetSansSerifFont (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.IFontResolver __this = global::Java.Lang.Object.GetObject<Net.Braremex.Htmlspanner.IFontResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SansSerifFont);
		}
		
		public global::Net.Braremex.Htmlspanner.FontFamily SansSerifFont {
			get {
				if (id_getSansSerifFont == IntPtr.Zero)
					id_getSansSerifFont = JNIEnv.GetMethodID (class_ref, "getSansSerifFont", "()Lnet/braremex/htmlspanner/FontFamily;");
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (JNIEnv.CallObjectMethod (Handle, id_getSansSerifFont), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same arrangement again, bound to getSerifFont.
		/// </summary>
		IntPtr id_getSerifFont;
		static Delegate cb_getSerifFont;
		static Delegate GetGetSerifFontHandler ()
		{
			if (cb_getSerifFont == null)
				cb_getSerifFont = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSerifFont);
			return cb_getSerifFont;
		}

		static IntPtr n_GetSerifFont (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.IFontResolver __this = global::Java.Lang.Object.GetObject<Net.Braremex.Htmlspanner.IFontResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SerifFont);
		}
		
		public global::Net.Braremex.Htmlspanner.FontFamily SerifFont {
			get {
				if (id_getSerifFont == IntPtr.Zero)
					id_getSerifFont = JNIEnv.GetMethodID (class_ref, "getSerifFont", "()Lnet/braremex/htmlspanner/FontFamily;");
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (JNIEnv.CallObjectMethod (Handle, id_getSerifFont), JniHandleOwnership.TransferLocalRef);
			}
		}

		IntPtr id_getFont_Ljava_lang_String_;
		static Delegate cb_getFont_Ljava_lang_String_;
		static Delegate GetGetFont_Ljava_lang_String_Handler ()
		{
			if (cb_getFont_Ljava_lang_String_ == null)
				cb_getFont_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetFont_Ljava_lang_String_);
			return cb_getFont_Ljava_lang_String_;
		}

		/// <summary>
		/// Unlike the getters, this entry point also converts a third handle: the Java string
		/// argument is read without taking ownership, since Java still owns it.
		/// </summary>
		static IntPtr n_GetFont_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.IFontResolver __this = global::Java.Lang.Object.GetObject<Net.Braremex.Htmlspanner.IFontResolver> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetFont (p0));
			return __ret;
		}
		
		public global::Net.Braremex.Htmlspanner.FontFamily GetFont (string p0)
		{
			if (id_getFont_Ljava_lang_String_ == IntPtr.Zero)
				id_getFont_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getFont", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/FontFamily;");
			// NewString creates a local reference for the Java string. It is deleted right after
			// the call returns, because nothing keeps it beyond that call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Net.Braremex.Htmlspanner.FontFamily __ret = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (JNIEnv.CallObjectMethod (Handle, id_getFont_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}
		/// <summary>
		/// Class reference for FontResolver itself. It is used only by Validate to type-check
		/// incoming handles, while method lookups use the per-instance class_ref.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("net/braremex/htmlspanner/FontResolver");
	}

	/// <summary>
	/// Mirrors IFontResolverInvoker for the single-method SpanCallback interface: a validating
	/// constructor, an owned class reference, and one outgoing and one incoming path for applySpan.
	/// </summary>
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/SpanCallback", DoNotGenerateAcw=true)]
	internal class ISpanCallbackInvoker : global::Java.Lang.Object, ISpanCallback {
	
		IntPtr class_ref;
	
		public static new ISpanCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ISpanCallback> (handle, transfer);
		}
		
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "net.braremex.htmlspanner.SpanCallback"));
			return handle;
		}
		
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}
		
		/// <summary>
		/// Takes the class reference the same way as the font resolver invoker: a local reference
		/// is promoted to global, then the local one is deleted.
		/// </summary>
		public ISpanCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
		
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}
		
		protected override global::System.Type ThresholdType {
			get { return typeof (ISpanCallbackInvoker); }
		}

		/// <summary>
		/// Zero until the first outgoing ApplySpan call. After that it is reused for every call on
		/// this instance.
		/// </summary>
		IntPtr id_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_;
		static Delegate cb_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_;
		static Delegate GetApplySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_Handler ()
		{
			if (cb_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ == null)
				cb_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ApplySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_);
			return cb_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_;
		}

		/// <summary>
		/// All three incoming handles are wrapped with DoNotTransfer, because Java keeps ownership
		/// of the callback object, the spanner and the builder for the duration of the call.
		/// </summary>
		static void n_ApplySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Net.Braremex.Htmlspanner.ISpanCallback __this = global::Java.Lang.Object.GetObject<Net.Braremex.Htmlspanner.ISpanCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Net.Braremex.Htmlspanner.HtmlSpanner p0 = global::Java.Lang.Object.GetObject<Net.Braremex.Htmlspanner.HtmlSpanner> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Text.SpannableStringBuilder p1 = global::Java.Lang.Object.GetObject<Android.Text.SpannableStringBuilder> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.ApplySpan (p0, p1);
		}
		
		public void ApplySpan (global::Net.Braremex.Htmlspanner.HtmlSpanner p0, global::Android.Text.SpannableStringBuilder p1)
		{
			if (id_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ == IntPtr.Zero)
				id_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ = JNIEnv.GetMethodID (class_ref, "applySpan", "(Lnet/braremex/htmlspanner/HtmlSpanner;Landroid/text/SpannableStringBuilder;)V");
			// Each JValue carries the handle of the wrapped C# object, so the Java method receives
			// the same Java instances the C# arguments wrap.
			JNIEnv.CallVoidMethod (Handle, id_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_, new JValue (p0), new JValue (p1));
		}
		/// <summary>
		/// Resolved once, when the class is first used, and shared by all ISpanCallbackInvoker
		/// instances for the Validate type check.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("net/braremex/htmlspanner/SpanCallback");
	}
}
