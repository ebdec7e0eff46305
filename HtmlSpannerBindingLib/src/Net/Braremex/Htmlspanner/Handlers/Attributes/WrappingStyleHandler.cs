/*
 * Wraps the Java class net.braremex.htmlspanner.handlers.attributes.WrappingStyleHandler, a
 * StyledTextHandler subclass, so .NET code can build it from another StyledTextHandler and read
 * one back through WrappedHandler. Every member goes through JNI: the class reference and method
 * IDs are looked up on first use and kept in static fields. Calls from .NET pass into Java, and
 * n_GetWrappedHandler carries calls from Java back to a managed override of WrappedHandler.
 */
using Android.Runtime;
using System;
namespace Net.Braremex.Htmlspanner.Handlers.Attributes {
	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner.handlers.attributes']/class[@name='WrappingStyleHandler']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/handlers/attributes/WrappingStyleHandler", DoNotGenerateAcw=true)]
	public class WrappingStyleHandler : global::Net.Braremex.Htmlspanner.Handlers.StyledTextHandler {
		/// <summary>
		/// Declared new so this class caches its own Java class reference instead of sharing the
		/// base class's field; FindClass fills it on first access.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/handlers/attributes/WrappingStyleHandler", ref java_class_handle);
			}
		}

		/// <summary>
		/// Together with ThresholdType, tells the accessor when the instance is a managed subclass,
		/// so it calls this class's Java code directly rather than through virtual dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (WrappingStyleHandler); }
		}

		protected WrappingStyleHandler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_getWrappedHandler;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner.handlers.attributes']/class[@name='WrappingStyleHandler']/method[@name='getWrappedHandler' and count(parameter)=0]"
		public virtual unsafe global::Net.Braremex.Htmlspanner.Handlers.StyledTextHandler WrappedHandler {
			[Register ("getWrappedHandler", "()Lnet/braremex/htmlspanner/handlers/StyledTextHandler;", "GetGetWrappedHandlerHandler")]
			get {
				if (id_getWrappedHandler == IntPtr.Zero)
					id_getWrappedHandler = JNIEnv.GetMethodID (class_ref, "getWrappedHandler", "()Lnet/braremex/htmlspanner/handlers/StyledTextHandler;");
				// An exact WrappingStyleHandler gets a virtual call. A managed subclass gets a
				// non-virtual call to Java's own getWrappedHandler, so an override that calls base
				// does not loop back into itself. TransferLocalRef makes the returned wrapper own
				// the local reference.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Handlers.StyledTextHandler> (JNIEnv.CallObjectMethod (Handle, id_getWrappedHandler), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Handlers.StyledTextHandler> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getWrappedHandler", "()Lnet/braremex/htmlspanner/handlers/StyledTextHandler;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_ctor_Lnet_braremex_htmlspanner_handlers_StyledTextHandler_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.braremex.htmlspanner.handlers.attributes']/class[@name='WrappingStyleHandler']/constructor[@name='WrappingStyleHandler' and count(parameter)=1 and parameter[1][@type='net.braremex.htmlspanner.handlers.StyledTextHandler']]"
		[Register (".ctor", "(Lnet/braremex/htmlspanner/handlers/StyledTextHandler;)V", "")]
		public unsafe WrappingStyleHandler (global::Net.Braremex.Htmlspanner.Handlers.StyledTextHandler p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means the Java peer already exists, as when Java activates the
			// managed object, so nothing new is built.
			if (Handle != IntPtr.Zero)
				return;

			if (GetType () != typeof (WrappingStyleHandler)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lnet/braremex/htmlspanner/handlers/StyledTextHandler;)V", new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				// Creation is split in two so SetHandle ties Handle to this object before the Java
				// constructor runs, and callbacks made during construction can find it.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lnet/braremex/htmlspanner/handlers/StyledTextHandler;)V", new JValue (p0));
				return;
			}

			if (id_ctor_Lnet_braremex_htmlspanner_handlers_StyledTextHandler_ == IntPtr.Zero)
				id_ctor_Lnet_braremex_htmlspanner_handlers_StyledTextHandler_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lnet/braremex/htmlspanner/handlers/StyledTextHandler;)V");
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lnet_braremex_htmlspanner_handlers_StyledTextHandler_, new JValue (p0)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lnet_braremex_htmlspanner_handlers_StyledTextHandler_, new JValue (p0));
		}

		static Delegate cb_getWrappedHandler;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on WrappedHandler names this method; it builds the JNI-callable
		/// delegate once and returns the cached copy afterwards.
		/// </summary>
		static Delegate GetGetWrappedHandlerHandler ()
		{
			if (cb_getWrappedHandler == null)
				cb_getWrappedHandler = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetWrappedHandler);
			return cb_getWrappedHandler;
		}

		static IntPtr n_GetWrappedHandler (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.Handlers.Attributes.WrappingStyleHandler __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Handlers.Attributes.WrappingStyleHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the virtual property, so a managed override supplies the value, and hands Java
			// a new local reference to it.
			return JNIEnv.ToLocalJniHandle (__this.WrappedHandler);
		}
#pragma warning restore 0169

	}
}
