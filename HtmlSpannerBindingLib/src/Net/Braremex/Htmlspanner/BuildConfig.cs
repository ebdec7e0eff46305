/*
 * Wraps the Java BuildConfig class so .NET code can read its build constants and create instances.
 * The Java class handle is looked up on first use and kept in java_class_handle, and the
 * constructor reuses that handle together with a cached constructor ID. ThresholdClass and
 * ThresholdType tell the runtime which Java class and .NET type this wrapper stands for. The
 * constants are C# const values, so their values are copied into any code that uses them when that
 * code is compiled.
 */
using System;
using Android.Runtime;

namespace Net.Braremex.Htmlspanner {
	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='BuildConfig']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/BuildConfig", DoNotGenerateAcw=true)]
	public sealed partial class BuildConfig : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass fills java_class_handle on the first call and returns the stored
				// handle afterwards, so the lookup by name runs once.
				return JNIEnv.FindClass ("net/braremex/htmlspanner/BuildConfig", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BuildConfig); }
		}

		/// <summary>
		/// Wraps an existing Java object instead of creating one; transfer decides whether this
		/// wrapper takes over the given reference.
		/// </summary>
		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='BuildConfig']/constructor[@name='BuildConfig' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java instance is already attached, creating another would leave this wrapper
			// with two objects, so it returns early.
			if (Handle != IntPtr.Zero)
				return;

			// For a .NET subclass, the Java object is created from the subclass's own registered
			// Java type rather than from BuildConfig, using the no-argument signature.
			if (GetType () != typeof (BuildConfig)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// The constructor ID is looked up once and reused. StartCreateInstance allocates the
			// object, SetHandle takes over its local reference, and FinishCreateInstance then runs
			// the constructor on it.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='BuildConfig']/field[@name='APPLICATION_ID']"
		[Register ("APPLICATION_ID")]
		public const string ApplicationId = "net.braremex.htmlspanner";
		// Metadata.xml XPath field reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='BuildConfig']/field[@name='BUILD_TYPE']"
		[Register ("BUILD_TYPE")]
		public const string BuildType = "release";
		// Metadata.xml XPath field reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='BuildConfig']/field[@name='DEBUG']"
		[Register ("DEBUG")]
		public const bool Debug = false;
		// Metadata.xml XPath field reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='BuildConfig']/field[@name='FLAVOR']"
		[Register ("FLAVOR")]
		public const string Flavor = "";
		// Metadata.xml XPath field reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='BuildConfig']/field[@name='VERSION_CODE']"
		[Register ("VERSION_CODE")]
		public const int VersionCode = 5;
		// Metadata.xml XPath field reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='BuildConfig']/field[@name='VERSION_NAME']"
		[Register ("VERSION_NAME")]
		public const string VersionName = "";
	}
}
