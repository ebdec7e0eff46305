/*
 * Wraps the Java htmlcleaner class CleanerTransformations so managed code can create one, register
 * TagTransformation objects in it and query them by tag name. Each managed call resolves the Java
 * class and a method ID once, caches them in static fields, and forwards the call through JNI.
 * Calls also run the other way: the n_ methods, reached through delegates built by the Get…Handler
 * methods, let Java invoke overrides written in a managed subclass. String arguments become Java
 * strings for the call, and their local references are freed afterwards.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Org.Htmlcleaner {
	[Register ("org/htmlcleaner/CleanerTransformations", DoNotGenerateAcw=true)]
	public class CleanerTransformations : Java.Lang.Object {

		/// <summary>
		/// Holds the Java class reference. FindClass fills it on the first use of class_ref and
		/// returns the stored handle on later calls.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/htmlcleaner/CleanerTransformations", ref java_class_handle);
			}
		}

		/// <summary>
		/// Used with ThresholdType by every method below to choose between a virtual and a
		/// non-virtual JNI call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (CleanerTransformations); }
		}

		/// <summary>
		/// Used when a Java object already exists and only a managed wrapper is needed; the
		/// transfer value says whether this wrapper takes ownership of the given reference.
		/// </summary>
		protected CleanerTransformations (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerTransformations']/constructor[@name='CleanerTransformations' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe CleanerTransformations ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a peer is already attached, the Java instance exists and nothing more is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass gets its Java instance from the subclass's own registered
				// Java type, so Java calls on it can reach the subclass's overrides; the cached
				// id_ctor is not used on this path.
				if (GetType () != typeof (CleanerTransformations)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
	
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static Delegate cb_addTransformation_Lorg_htmlcleaner_TagTransformation_;
		/// <summary>
		/// Named in the Register attribute of AddTransformation. It builds the delegate to
		/// n_AddTransformation_Lorg_htmlcleaner_TagTransformation_ on the first request and returns
		/// the cached one after that.
		/// </summary>
		static Delegate GetAddTransformation_Lorg_htmlcleaner_TagTransformation_Handler ()
		{
			if (cb_addTransformation_Lorg_htmlcleaner_TagTransformation_ == null)
				cb_addTransformation_Lorg_htmlcleaner_TagTransformation_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddTransformation_Lorg_htmlcleaner_TagTransformation_);
			return cb_addTransformation_Lorg_htmlcleaner_TagTransformation_;
		}

		/// <summary>
		/// Java calls this when addTransformation runs on an object whose managed type overrides
		/// AddTransformation. It finds the existing managed wrappers for the receiver and the
		/// argument without taking ownership of either reference, then makes the managed virtual
		/// call.
		/// </summary>
		static void n_AddTransformation_Lorg_htmlcleaner_TagTransformation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CleanerTransformations __this = Java.Lang.Object.GetObject<CleanerTransformations> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			TagTransformation p0 = Java.Lang.Object.GetObject<TagTransformation> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddTransformation (p0);
		}

		static IntPtr id_addTransformation_Lorg_htmlcleaner_TagTransformation_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerTransformations']/method[@name='addTransformation' and count(parameter)=1 and parameter[1][@type='org.htmlcleaner.TagTransformation']]"
		[Register ("addTransformation", "(Lorg/htmlcleaner/TagTransformation;)V", "GetAddTransformation_Lorg_htmlcleaner_TagTransformation_Handler")]
		public virtual unsafe void AddTransformation (TagTransformation p0)
		{
			if (id_addTransformation_Lorg_htmlcleaner_TagTransformation_ == IntPtr.Zero)
				id_addTransformation_Lorg_htmlcleaner_TagTransformation_ = JNIEnv.GetMethodID (class_ref, "addTransformation", "(Lorg/htmlcleaner/TagTransformation;)V");
			// When the runtime type is exactly this class, a normal virtual JNI call is made. For
			// a subclass the call is non-virtual on this class, so the Java implementation runs
			// instead of dispatching back into the managed override and recursing. The non-virtual
			// path looks up the method ID on every call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_addTransformation_Lorg_htmlcleaner_TagTransformation_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addTransformation", "(Lorg/htmlcleaner/TagTransformation;)V"), new JValue (p0));
		}

		static Delegate cb_getTransformation_Ljava_lang_String_;
		static Delegate GetGetTransformation_Ljava_lang_String_Handler ()
		{
			if (cb_getTransformation_Ljava_lang_String_ == null)
				cb_getTransformation_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetTransformation_Ljava_lang_String_);
			return cb_getTransformation_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java string argument, calls the managed GetTransformation, and returns the
		/// result to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetTransformation_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CleanerTransformations __this = Java.Lang.Object.GetObject<CleanerTransformations> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetTransformation (p0));
			return __ret;
		}

		static IntPtr id_getTransformation_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerTransformations']/method[@name='getTransformation' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getTransformation", "(Ljava/lang/String;)Lorg/htmlcleaner/TagTransformation;", "GetGetTransformation_Ljava_lang_String_Handler")]
		public virtual unsafe TagTransformation GetTransformation (string p0)
		{
			if (id_getTransformation_Ljava_lang_String_ == IntPtr.Zero)
				id_getTransformation_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getTransformation", "(Ljava/lang/String;)Lorg/htmlcleaner/TagTransformation;");
			// The Java string created here is a local reference owned by this method. The finally
			// block releases it even if the call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				TagTransformation __ret;
				// The returned reference is passed with TransferLocalRef, so the wrapper takes it
				// over and releases the local reference.
				if (GetType () == ThresholdType)
					__ret = Java.Lang.Object.GetObject<TagTransformation> (JNIEnv.CallObjectMethod (Handle, id_getTransformation_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				else
					__ret = Java.Lang.Object.GetObject<TagTransformation> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTransformation", "(Ljava/lang/String;)Lorg/htmlcleaner/TagTransformation;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_hasTransformationForTag_Ljava_lang_String_;
		static Delegate GetHasTransformationForTag_Ljava_lang_String_Handler ()
		{
			if (cb_hasTransformationForTag_Ljava_lang_String_ == null)
				cb_hasTransformationForTag_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_HasTransformationForTag_Ljava_lang_String_);
			return cb_hasTransformationForTag_Ljava_lang_String_;
		}

		/// <summary>
		/// Returns the managed bool result directly to Java, with the receiver and string looked up
		/// without taking ownership.
		/// </summary>
		static bool n_HasTransformationForTag_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CleanerTransformations __this = Java.Lang.Object.GetObject<CleanerTransformations> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.HasTransformationForTag (p0);
			return __ret;
		}

		static IntPtr id_hasTransformationForTag_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CleanerTransformations']/method[@name='hasTransformationForTag' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("hasTransformationForTag", "(Ljava/lang/String;)Z", "GetHasTransformationForTag_Ljava_lang_String_Handler")]
		public virtual unsafe bool HasTransformationForTag (string p0)
		{
			if (id_hasTransformationForTag_Ljava_lang_String_ == IntPtr.Zero)
				id_hasTransformationForTag_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "hasTransformationForTag", "(Ljava/lang/String;)Z");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				bool __ret;
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod (Handle, id_hasTransformationForTag_Ljava_lang_String_, new JValue (native_p0));
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "hasTransformationForTag", "(Ljava/lang/String;)Z"), new JValue (native_p0));
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
