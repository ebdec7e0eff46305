/*
 * Wraps the Java ParsingCancelledException, a RuntimeException subclass, so it can be created from
 * .NET and represented as a .NET type. Its public constructor takes no arguments. It returns early
 * if a Java object is already attached. From a subclass it builds the object from the subclass's
 * own Java type. Otherwise it creates the object through a cached constructor ID.
 */
using System;
using Android.Runtime;

namespace Net.Braremex.Htmlspanner.Exception {
	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner.exception']/class[@name='ParsingCancelledException']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/exception/ParsingCancelledException", DoNotGenerateAcw=true)]
	public partial class ParsingCancelledException : global::Java.Lang.RuntimeException {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/exception/ParsingCancelledException", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ParsingCancelledException); }
		}

		/// <summary>
		/// Wraps an existing Java exception object without creating one; transfer says whether this
		/// wrapper takes over the reference.
		/// </summary>
		protected ParsingCancelledException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.braremex.htmlspanner.exception']/class[@name='ParsingCancelledException']/constructor[@name='ParsingCancelledException' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public ParsingCancelledException () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Creating from GetType rather than class_ref gives a .NET subclass a Java object of
			// its own registered type.
			if (GetType () != typeof (ParsingCancelledException)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// The local reference from StartCreateInstance is handed to this object through
			// TransferLocalRef before FinishCreateInstance runs the constructor on it.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}
	}
}
