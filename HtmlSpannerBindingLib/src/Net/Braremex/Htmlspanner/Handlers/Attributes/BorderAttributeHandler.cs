/*
 * Gives C# code a JNI wrapper for the Java BorderAttributeHandler, which is built from a
 * StyledTextHandler. The class reference is looked up once and kept in a static handle.
 * Construction first checks for an existing handle, then creates either a derived-type instance or
 * a direct instance through a cached constructor ID.
 */
using System;
using Android.Runtime;
using Net.Braremex.Htmlspanner.Handlers;

namespace Net.Braremex.Htmlspanner.Handlers.Attributes
{
	[Register ("net/braremex/htmlspanner/handlers/attributes/BorderAttributeHandler", DoNotGenerateAcw = true)]
	public class BorderAttributeHandler : WrappingStyleHandler
	{
		const string CtorSignature = "(Lnet/braremex/htmlspanner/handlers/StyledTextHandler;)V";

		internal static IntPtr java_class_handle;
		static IntPtr id_ctor_Lnet_braremex_htmlspanner_handlers_StyledTextHandler_;

		internal static IntPtr class_ref {
			// The first call resolves the class and stores it in java_class_handle, and later
			// calls reuse it.
			get { return JNIEnv.FindClass ("net/braremex/htmlspanner/handlers/attributes/BorderAttributeHandler", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (BorderAttributeHandler); }
		}

		/// <summary>
		/// Wraps a Java reference that already exists, and the transfer value decides who releases
		/// it.
		/// </summary>
		protected BorderAttributeHandler (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Lnet/braremex/htmlspanner/handlers/StyledTextHandler;)V", "")]
		public BorderAttributeHandler (global::Net.Braremex.Htmlspanner.Handlers.StyledTextHandler p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returning here avoids creating a second Java object when one is already attached.
			if (Handle != IntPtr.Zero)
				return;

			// Derived C# types go through the runtime type, so their own Java counterpart is
			// instantiated.
			if (GetType () != typeof (BorderAttributeHandler)) {
				SetHandle (
					JNIEnv.StartCreateInstance (GetType (), CtorSignature, new JValue[] { new JValue (p0) }),
					JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, CtorSignature, new JValue[] { new JValue (p0) });
				return;
			}

			if (id_ctor_Lnet_braremex_htmlspanner_handlers_StyledTextHandler_ == IntPtr.Zero)
				id_ctor_Lnet_braremex_htmlspanner_handlers_StyledTextHandler_ = JNIEnv.GetMethodID (class_ref, "<init>", CtorSignature);

			// StartCreateInstance allocates the object and FinishCreateInstance runs its
			// constructor. TransferLocalRef hands the local reference to this wrapper.
			SetHandle (
				JNIEnv.StartCreateInstance (class_ref, id_ctor_Lnet_braremex_htmlspanner_handlers_StyledTextHandler_, new JValue[] { new JValue (p0) }),
				JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lnet_braremex_htmlspanner_handlers_StyledTextHandler_, new JValue[] { new JValue (p0) });
		}
	}
}
