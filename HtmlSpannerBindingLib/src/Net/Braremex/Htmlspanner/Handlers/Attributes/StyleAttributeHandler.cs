/*
 * Exposes the Java StyleAttributeHandler to C# through JNI, with its constructor taking a
 * StyledTextHandler. A static field caches the class reference. The public constructor reuses any
 * handle already set. Otherwise it creates the object either from the runtime type, for
 * subclasses, or from this class through a method ID looked up once.
 */
using System;
using Android.Runtime;
using Net.Braremex.Htmlspanner.Handlers;

namespace Net.Braremex.Htmlspanner.Handlers.Attributes
{
	[Register ("net/braremex/htmlspanner/handlers/attributes/StyleAttributeHandler", DoNotGenerateAcw = true)]
	public class StyleAttributeHandler : WrappingStyleHandler
	{
		const string CtorSignature = "(Lnet/braremex/htmlspanner/handlers/StyledTextHandler;)V";

		internal static IntPtr java_class_handle;
		static IntPtr id_ctor_Lnet_braremex_htmlspanner_handlers_StyledTextHandler_;

		internal static IntPtr class_ref {
			// Resolves the class on first access and caches it in java_class_handle for later
			// calls.
			get { return JNIEnv.FindClass ("net/braremex/htmlspanner/handlers/attributes/StyleAttributeHandler", ref java_class_handle); }
		}

		/// <summary>
		/// These report this class as the boundary the runtime checks when it decides how to invoke
		/// Java methods on the instance.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (StyleAttributeHandler); }
		}

		protected StyleAttributeHandler (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Lnet/braremex/htmlspanner/handlers/StyledTextHandler;)V", "")]
		public StyleAttributeHandler (global::Net.Braremex.Htmlspanner.Handlers.StyledTextHandler p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already present, the Java object was built elsewhere and is only
			// wrapped.
			if (Handle != IntPtr.Zero)
				return;

			// A subclass must be created through its own type, or the Java instance would lack the
			// derived behaviour.
			if (GetType () != typeof (StyleAttributeHandler)) {
				SetHandle (
					JNIEnv.StartCreateInstance (GetType (), CtorSignature, new JValue[] { new JValue (p0) }),
					JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, CtorSignature, new JValue[] { new JValue (p0) });
				return;
			}

			// The cached ID stays zero only until the first direct construction.
			if (id_ctor_Lnet_braremex_htmlspanner_handlers_StyledTextHandler_ == IntPtr.Zero)
				id_ctor_Lnet_braremex_htmlspanner_handlers_StyledTextHandler_ = JNIEnv.GetMethodID (class_ref, "<init>", CtorSignature);

			SetHandle (
				JNIEnv.StartCreateInstance (class_ref, id_ctor_Lnet_braremex_htmlspanner_handlers_StyledTextHandler_, new JValue[] { new JValue (p0) }),
				JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lnet_braremex_htmlspanner_handlers_StyledTextHandler_, new JValue[] { new JValue (p0) });
		}
	}
}
