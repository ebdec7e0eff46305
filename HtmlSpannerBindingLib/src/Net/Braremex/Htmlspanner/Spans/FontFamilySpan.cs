/*
 * Wraps a Java text span class so that managed code can create it, read its font family, and read
 * or set its bold and italic flags, and so that Java calls to those members reach managed
 * overrides. Each member looks up its JNI method ID on first use and caches it in a static field.
 * It then calls the method virtually when the object is exactly this type, and non-virtually on
 * the Java class for a subclass. Each member called from Java has a static n_ callback, wrapped
 * once into a delegate by the handler method named in its Register attribute. The callback finds
 * the managed wrapper and forwards to the virtual member.
 */
using System;
using Android.Graphics;
using Android.Runtime;
using Android.Text.Style;
namespace Net.Braremex.Htmlspanner.Spans
{

    /// <summary>
    /// DoNotGenerateAcw = true maps this type onto an existing Java class, so no Java wrapper class
    /// is generated for it.
    /// </summary>
    [Register ("net/braremex/htmlspanner/spans/FontFamilySpan", DoNotGenerateAcw = true)]
    public class FontFamilySpan: TypefaceSpan
    {
        // We cache the IntPtr for this java class
        internal static System.IntPtr java_class_handle;
        /// <summary>
        /// FindClass fills java_class_handle through the ref argument on the first call, so later
        /// reads reuse that cached class reference.
        /// </summary>
        internal static System.IntPtr class_ref {
        	get {
        		return JNIEnv.FindClass ("net/braremex/htmlspanner/spans/FontFamilySpan", ref java_class_handle);
        	}
        }

        /// <summary>
        /// Each member compares GetType() with ThresholdType to choose between virtual and
        /// non-virtual dispatch on this class.
        /// </summary>
        protected override System.IntPtr ThresholdClass {
        	get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
        	get { return typeof (FontFamilySpan); }
        }

        /// <summary>
        /// Used when wrapping a Java object that already exists; transfer says whether this wrapper
        /// takes over the given reference.
        /// </summary>
        protected FontFamilySpan(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    	{

    	}

        static IntPtr id_ctor_Lnet_braremex_htmlspanner_FontFamily_;

        [Register (".ctor", "(Lnet/braremex/htmlspanner/FontFamily;)V", "")]
        public FontFamilySpan (FontFamily p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
        	// A nonzero handle means the instance is already bound to a Java object, so no second
        	// one is created.
        	if (Handle != IntPtr.Zero)
        		return;

        	const string signature = "(Lnet/braremex/htmlspanner/FontFamily;)V";

        	// For a managed subclass, the Java object is built from the subclass's own Java type,
        	// found through GetType(), so that Java calls can reach its overrides.
        	if (GetType () != typeof (FontFamilySpan)) {
        		JValue[] createArgs = new JValue[] { new JValue (p0) };
        		// StartCreateInstance returns a local reference, and TransferLocalRef hands it to
        		// this wrapper as its handle.
        		SetHandle (JNIEnv.StartCreateInstance (GetType (), signature, createArgs), JniHandleOwnership.TransferLocalRef);
        		JValue[] finishArgs = new JValue[] { new JValue (p0) };
        		JNIEnv.FinishCreateInstance (Handle, signature, finishArgs);
        		return;
        	}

        	// A zero ID means the constructor has not been looked up yet; after the first
        	// construction the cached ID is reused.
        	if (id_ctor_Lnet_braremex_htmlspanner_FontFamily_ == IntPtr.Zero)
        		id_ctor_Lnet_braremex_htmlspanner_FontFamily_ = JNIEnv.GetMethodID (class_ref, "<init>", signature);

        	JValue[] startArgs = new JValue[] { new JValue (p0) };
        	SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lnet_braremex_htmlspanner_FontFamily_, startArgs), JniHandleOwnership.TransferLocalRef);
        	JValue[] endArgs = new JValue[] { new JValue (p0) };
        	JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lnet_braremex_htmlspanner_FontFamily_, endArgs);
        }

        static Delegate cb_isBold;
        /// <summary>
        /// The delegate is built only on the first request, and the static field keeps it reachable
        /// for later calls from Java.
        /// </summary>
        static Delegate GetIsBoldHandler ()
        {
        	if (cb_isBold == null)
        		cb_isBold = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsBold);
        	return cb_isBold;
        }

        /// <summary>
        /// Entry point from Java: the reference belongs to the caller, so DoNotTransfer maps it to
        /// the managed wrapper without taking ownership.
        /// </summary>
        static bool n_IsBold (IntPtr jnienv, IntPtr native__this)
        {
        	FontFamilySpan span = Java.Lang.Object.GetObject<FontFamilySpan> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        	return span.Bold;
        }

        static Delegate cb_setBold_Z;
        static Delegate GetSetBold_ZHandler ()
        {
        	if (cb_setBold_Z == null)
        		cb_setBold_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetBold_Z);
        	return cb_setBold_Z;
        }

        static void n_SetBold_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
        	FontFamilySpan span = Java.Lang.Object.GetObject<FontFamilySpan> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        	span.Bold = p0;
        }

        static IntPtr id_isBold;
        static IntPtr id_setBold_Z;
        public virtual bool Bold {
        	[Register ("isBold", "()Z", "GetIsBoldHandler")]
        	get {
        		if (id_isBold == IntPtr.Zero)
        			id_isBold = JNIEnv.GetMethodID (class_ref, "isBold", "()Z");

        		// Non-virtual dispatch makes a subclass that overrides Bold and calls base reach
        		// the Java implementation, rather than loop back into its own override. That path
        		// looks up the method ID on each call instead of caching it.
        		if (GetType () == ThresholdType)
        			return JNIEnv.CallBooleanMethod (Handle, id_isBold);
        		return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isBold", "()Z"));
        	}
        	[Register ("setBold", "(Z)V", "GetSetBold_ZHandler")]
        	set {
        		if (id_setBold_Z == IntPtr.Zero)
        			id_setBold_Z = JNIEnv.GetMethodID (class_ref, "setBold", "(Z)V");

        		// The argument array is built once and used by either dispatch path.
        		JValue[] args = new JValue[] { new JValue (value) };
        		if (GetType () == ThresholdType) {
        			JNIEnv.CallVoidMethod (Handle, id_setBold_Z, args);
        			return;
        		}
        		JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBold", "(Z)V"), args);
        	}
        }

        static Delegate cb_getFontFamily;
        static Delegate GetGetFontFamilyHandler ()
        {
        	if (cb_getFontFamily == null)
        		cb_getFontFamily = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFontFamily);
        	return cb_getFontFamily;
        }

        static IntPtr n_GetFontFamily (IntPtr jnienv, IntPtr native__this)
        {
        	FontFamilySpan span = Java.Lang.Object.GetObject<FontFamilySpan> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        	// The managed FontFamily is turned back into a local JNI reference, because Java
        	// expects a raw object handle as the return value.
        	return JNIEnv.ToLocalJniHandle (span.FontFamily);
        }

        static IntPtr id_getFontFamily;
        public virtual FontFamily FontFamily {
        	[Register ("getFontFamily", "()Lnet/braremex/htmlspanner/FontFamily;", "GetGetFontFamilyHandler")]
        	get {
        		if (id_getFontFamily == IntPtr.Zero)
        			id_getFontFamily = JNIEnv.GetMethodID (class_ref, "getFontFamily", "()Lnet/braremex/htmlspanner/FontFamily;");

        		if (GetType () == ThresholdType)
        			return Java.Lang.Object.GetObject<FontFamily> (JNIEnv.CallObjectMethod (Handle, id_getFontFamily), JniHandleOwnership.TransferLocalRef);
        		return Java.Lang.Object.GetObject<FontFamily> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFontFamily", "()Lnet/braremex/htmlspanner/FontFamily;")), JniHandleOwnership.TransferLocalRef);
        	}
        }

        static Delegate cb_isItalic;
        static Delegate GetIsItalicHandler ()
        {
        	if (cb_isItalic == null)
        		cb_isItalic = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsItalic);
        	return cb_isItalic;
        }

        /// <summary>
        /// Works the same way as n_IsBold, forwarding to Italic so that a managed override answers
        /// Java's query.
        /// </summary>
        static bool n_IsItalic (IntPtr jnienv, IntPtr native__this)
        {
        	FontFamilySpan span = Java.Lang.Object.GetObject<FontFamilySpan> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        	return span.Italic;
        }

        static Delegate cb_setItalic_Z;
        static Delegate GetSetItalic_ZHandler ()
        {
        	if (cb_setItalic_Z == null)
        		cb_setItalic_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetItalic_Z);
        	return cb_setItalic_Z;
        }

        static void n_SetItalic_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
        	FontFamilySpan span = Java.Lang.Object.GetObject<FontFamilySpan> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        	span.Italic = p0;
        }

        static IntPtr id_isItalic;
        static IntPtr id_setItalic_Z;
        public virtual bool Italic {
        	[Register ("isItalic", "()Z", "GetIsItalicHandler")]
        	get {
        		if (id_isItalic == IntPtr.Zero)
        			id_isItalic = JNIEnv.GetMethodID (class_ref, "isItalic", "()Z");

        		// Same split as Bold: exact type calls through the cached ID, and a subclass goes
        		// non-virtually to this Java class.
        		if (GetType () == ThresholdType)
        			return JNIEnv.CallBooleanMethod (Handle, id_isItalic);
        		return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isItalic", "()Z"));
        	}
        	[Register ("setItalic", "(Z)V", "GetSetItalic_ZHandler")]
        	set {
        		if (id_setItalic_Z == IntPtr.Zero)
        			id_setItalic_Z = JNIEnv.GetMethodID (class_ref, "setItalic", "(Z)V");

        		JValue[] args = new JValue[] { new JValue (value) };
        		// A setter only for the exact type uses the cached setItalic ID; a subclass looks
        		// the ID up again on the threshold class.
        		if (GetType () == ThresholdType) {
        			JNIEnv.CallVoidMethod (Handle, id_setItalic_Z, args);
        			return;
        		}
        		JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setItalic", "(Z)V"), args);
        	}
        }

        static Delegate cb_updateMeasureState_Landroid_graphics_Paint_;
        static Delegate GetUpdateMeasureState_Landroid_graphics_Paint_Handler ()
        {
        	if (cb_updateMeasureState_Landroid_graphics_Paint_ == null)
        		cb_updateMeasureState_Landroid_graphics_Paint_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_UpdateMeasureState_Landroid_graphics_Paint_);
        	return cb_updateMeasureState_Landroid_graphics_Paint_;
        }

        /// <summary>
        /// Java passes both the span and the Paint as raw references, and each is wrapped before
        /// forwarding to UpdateMeasureState.
        /// </summary>
        static void n_UpdateMeasureState_Landroid_graphics_Paint_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
        	FontFamilySpan span = Java.Lang.Object.GetObject<FontFamilySpan> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        	// The Paint reference belongs to Java's caller, so it is wrapped without taking
        	// ownership.
        	Paint paint = Java.Lang.Object.GetObject<Paint> (native_p0, JniHandleOwnership.DoNotTransfer);
        	span.UpdateMeasureState (paint);
        }

        static IntPtr id_updateMeasureState_Landroid_graphics_Paint_;
        /// <summary>
        /// Overrides the TypefaceSpan measuring hook; the Java implementation of the bound class
        /// does the actual work on the Paint.
        /// </summary>
        [Register ("updateMeasureState", "(Landroid/graphics/Paint;)V", "GetUpdateMeasureState_Landroid_graphics_Paint_Handler")]
        public virtual void UpdateMeasureState (Paint p0)
        {
        	if (id_updateMeasureState_Landroid_graphics_Paint_ == IntPtr.Zero)
        		id_updateMeasureState_Landroid_graphics_Paint_ = JNIEnv.GetMethodID (class_ref, "updateMeasureState", "(Landroid/graphics/Paint;)V");

        	JValue[] args = new JValue[] { new JValue (p0) };
        	// For the exact type, the call goes through Java virtual dispatch using the cached ID.
        	// For a subclass, it goes directly to this class's Java method.
        	if (GetType () == ThresholdType) {
        		JNIEnv.CallVoidMethod (Handle, id_updateMeasureState_Landroid_graphics_Paint_, args);
        		return;
        	}
        	JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "updateMeasureState", "(Landroid/graphics/Paint;)V"), args);
        }
    }
}
