/*
 * Exposes a Java style value to C#. It can be built from an int, or from a float plus a Unit, read
 * back as a float, an int or a Unit, or obtained from a string through the static Parse. Each
 * getter reaches Java through a method ID cached in a static field, and each has a native entry
 * point and handler so Java calls can reach a managed override. The nested Unit class wraps a Java
 * enum: it reads the three constants exposed here from static fields on every access and offers
 * valueOf and values.
 */
using System;
using Android.Runtime;

namespace Net.Braremex.Htmlspanner.Style
{
	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner.style']/class[@name='StyleValue']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/style/StyleValue", DoNotGenerateAcw=true)]
	public class StyleValue : global::Java.Lang.Object {
		
		/// <summary>
		/// FindClass caches the class reference here on its first call, and every method and
		/// constructor lookup in this class reuses it.
		/// </summary>
		static IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/style/StyleValue", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (StyleValue); }
		}

		/// <summary>
		/// Wraps an existing Java object; no constructor runs, and transfer decides whether this
		/// peer takes over the reference.
		/// </summary>
		protected StyleValue (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_I;
		
		[Register (".ctor", "(I)V", "")]
		public unsafe StyleValue (int p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when Java created the object first and the peer is only
			// being attached.
			if (Handle != IntPtr.Zero)
				return;
			
			// A managed subclass is created through its own Java type, and the "(I)V" signature
			// selects the single-int constructor on it.
			if (GetType () != typeof (StyleValue)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(I)V", new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(I)V", new JValue (p0));
				return;		
			}

			// A zero ID means the lookup has not happened yet; after the first construction the
			// cached ID is reused.
			if (id_ctor_I == IntPtr.Zero)
				id_ctor_I = JNIEnv.GetMethodID (class_ref, "<init>", "(I)V");
			// The object is allocated and bound to this peer first, so the Java constructor in
			// FinishCreateInstance already sees a linked managed instance.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_I, new JValue (p0)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_I, new JValue (p0));
		}

		static IntPtr id_ctor_FLnet_braremex_htmlspanner_style_StyleValue_Unit_;
		
		/// <summary>
		/// JValue(p1) passes the Unit wrapper's Java reference, so p1 must be a wrapper obtained
		/// from Unit's static members, ValueOf or Values.
		/// </summary>
		[Register (".ctor", "(FLnet/braremex/htmlspanner/style/StyleValue$Unit;)V", "")]
		public unsafe StyleValue (float p0, global::Net.Braremex.Htmlspanner.Style.StyleValue.Unit p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;
			
			// Same subclass routing as the int overload, using the float-and-Unit signature
			// instead.
			if (GetType () != typeof (StyleValue)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(FLnet/braremex/htmlspanner/style/StyleValue$Unit;)V", new JValue (p0), new JValue (p1)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(FLnet/braremex/htmlspanner/style/StyleValue$Unit;)V", new JValue (p0), new JValue (p1));
				return;		
			}

			if (id_ctor_FLnet_braremex_htmlspanner_style_StyleValue_Unit_ == IntPtr.Zero)
				id_ctor_FLnet_braremex_htmlspanner_style_StyleValue_Unit_ = JNIEnv.GetMethodID (class_ref, "<init>", "(FLnet/braremex/htmlspanner/style/StyleValue$Unit;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_FLnet_braremex_htmlspanner_style_StyleValue_Unit_, new JValue (p0), new JValue (p1)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_FLnet_braremex_htmlspanner_style_StyleValue_Unit_, new JValue (p0), new JValue (p1));
		}

		static Delegate cb_getFloatValue;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on FloatValue names this method; the runtime uses it to bind
		/// Java's getFloatValue to n_GetFloatValue, and the delegate is created once.
		/// </summary>
		static Delegate GetGetFloatValueHandler ()
		{
			if (cb_getFloatValue == null)
				cb_getFloatValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetFloatValue);
			return cb_getFloatValue;
		}

		/// <summary>
		/// Java calls in here; the property read is virtual, so an override in a managed subclass
		/// supplies the value Java receives.
		/// </summary>
		static float n_GetFloatValue (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.Style.StyleValue __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.FloatValue;
		}
#pragma warning restore 0169

		static IntPtr id_getFloatValue;
		public virtual unsafe float FloatValue {
			// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner.style']/class[@name='StyleValue']/method[@name='getFloatValue' and count(parameter)=0]"
			[Register ("getFloatValue", "()F", "GetGetFloatValueHandler")]
			get {
				if (id_getFloatValue == IntPtr.Zero)
					id_getFloatValue = JNIEnv.GetMethodID (class_ref, "getFloatValue", "()F");
				// An exact match uses a normal virtual call; a managed subclass calls the Java
				// method non-virtually, so the call does not loop back through its own override.
				if (GetType () == ThresholdType)
					return JNIEnv.CallFloatMethod  (Handle, id_getFloatValue);
				else
					return JNIEnv.CallNonvirtualFloatMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFloatValue", "()F"));
			}
		}

		static Delegate cb_getIntValue;
#pragma warning disable 0169
		static Delegate GetGetIntValueHandler ()
		{
			if (cb_getIntValue == null)
				cb_getIntValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetIntValue);
			return cb_getIntValue;
		}

		/// <summary>
		/// Same bridge as n_GetFloatValue, returning the int value from the managed property.
		/// </summary>
		static int n_GetIntValue (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.Style.StyleValue __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IntValue;
		}
#pragma warning restore 0169

		static IntPtr id_getIntValue;
		public virtual unsafe int IntValue {
			// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner.style']/class[@name='StyleValue']/method[@name='getIntValue' and count(parameter)=0]"
			[Register ("getIntValue", "()I", "GetGetIntValueHandler")]
			get {
				if (id_getIntValue == IntPtr.Zero)
					id_getIntValue = JNIEnv.GetMethodID (class_ref, "getIntValue", "()I");
				// Chooses between a virtual and a non-virtual call in the same way as FloatValue.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getIntValue);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getIntValue", "()I"));
			}
		}

		static Delegate cb_getUnit;
#pragma warning disable 0169
		static Delegate GetGetUnitHandler ()
		{
			if (cb_getUnit == null)
				cb_getUnit = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUnit);
			return cb_getUnit;
		}

		/// <summary>
		/// The returned Unit is turned into a new local reference, because Java receives the return
		/// value as a JNI handle, not as a managed object.
		/// </summary>
		static IntPtr n_GetUnit (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.Style.StyleValue __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetUnit ());
		}
#pragma warning restore 0169

		static IntPtr id_getUnit;
		[Register ("getUnit", "()Lnet/braremex/htmlspanner/style/StyleValue$Unit;", "GetGetUnitHandler")]
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.StyleValue.Unit GetUnit ()
		{
			if (id_getUnit == IntPtr.Zero)
				id_getUnit = JNIEnv.GetMethodID (class_ref, "getUnit", "()Lnet/braremex/htmlspanner/style/StyleValue$Unit;");
			// TransferLocalRef gives the local reference returned by the call to the resulting
			// wrapper, which then owns it.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue.Unit> (JNIEnv.CallObjectMethod  (Handle, id_getUnit), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue.Unit> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getUnit", "()Lnet/braremex/htmlspanner/style/StyleValue$Unit;")), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Parse is static, so it has no subclass dispatch and calls the Java method directly on
		/// class_ref.
		/// </summary>
		static IntPtr id_parse_Ljava_lang_String_;
		[Register ("parse", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/style/StyleValue;", "")]
		public static unsafe global::Net.Braremex.Htmlspanner.Style.StyleValue Parse (string p0)
		{
			if (id_parse_Ljava_lang_String_ == IntPtr.Zero)
				id_parse_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "parse", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/style/StyleValue;");
			// The C# string becomes a Java string local reference, which is deleted once the call
			// returns, so repeated calls do not pile up local references.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Net.Braremex.Htmlspanner.Style.StyleValue __ret = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue> (JNIEnv.CallStaticObjectMethod  (class_ref, id_parse_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner.style']/class[@name='StyleValue.Unit']"
		[global::Android.Runtime.Register ("net/braremex/htmlspanner/style/StyleValue$Unit", DoNotGenerateAcw=true)]
		public sealed class Unit : global::Java.Lang.Enum {

			/// <summary>
			/// The JNI field ID for EM, resolved on first access and then reused by both the getter
			/// and the setter.
			/// </summary>
			static IntPtr EM_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='net.braremex.htmlspanner.style']/class[@name='StyleValue.Unit']/field[@name='EM']"
			[Register ("EM")]
			public static global::Net.Braremex.Htmlspanner.Style.StyleValue.Unit Em {
				get {
					if (EM_jfieldId == IntPtr.Zero)
						EM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EM", "Lnet/braremex/htmlspanner/style/StyleValue$Unit;");
					// The field is read from Java on every access and the value is not cached, so
					// a change made by the setter or by Java code is seen at once.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, EM_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue.Unit> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (EM_jfieldId == IntPtr.Zero)
						EM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EM", "Lnet/braremex/htmlspanner/style/StyleValue$Unit;");
					// The wrapper is passed as a temporary local reference and deleted after the
					// store, because the Java static field keeps its own reference.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, EM_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			/// <summary>
			/// The JNI field ID for PERCENTAGE, resolved once and reused by the getter and the
			/// setter.
			/// </summary>
			static IntPtr PERCENTAGE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='net.braremex.htmlspanner.style']/class[@name='StyleValue.Unit']/field[@name='PERCENTAGE']"
			[Register ("PERCENTAGE")]
			public static global::Net.Braremex.Htmlspanner.Style.StyleValue.Unit Percentage {
				get {
					if (PERCENTAGE_jfieldId == IntPtr.Zero)
						PERCENTAGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PERCENTAGE", "Lnet/braremex/htmlspanner/style/StyleValue$Unit;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PERCENTAGE_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue.Unit> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (PERCENTAGE_jfieldId == IntPtr.Zero)
						PERCENTAGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PERCENTAGE", "Lnet/braremex/htmlspanner/style/StyleValue$Unit;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, PERCENTAGE_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			/// <summary>
			/// The JNI field ID for PX, resolved once and reused by the getter and the setter.
			/// </summary>
			static IntPtr PX_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='net.braremex.htmlspanner.style']/class[@name='StyleValue.Unit']/field[@name='PX']"
			[Register ("PX")]
			public static global::Net.Braremex.Htmlspanner.Style.StyleValue.Unit Px {
				get {
					if (PX_jfieldId == IntPtr.Zero)
						PX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PX", "Lnet/braremex/htmlspanner/style/StyleValue$Unit;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PX_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue.Unit> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (PX_jfieldId == IntPtr.Zero)
						PX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PX", "Lnet/braremex/htmlspanner/style/StyleValue$Unit;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, PX_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
			
			/// <summary>
			/// Unit caches its own class reference, separate from StyleValue's, because the enum is
			/// a distinct Java class.
			/// </summary>
			static IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("net/braremex/htmlspanner/style/StyleValue$Unit", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Unit); }
			}

			/// <summary>
			/// Internal, so C# code outside this assembly cannot construct a Unit and receives
			/// instances only as wrappers around Java objects.
			/// </summary>
			internal Unit (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Looks up a constant by name through Java's valueOf; the temporary Java string is
			/// released after the call.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;
			[Register ("valueOf", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/style/StyleValue$Unit;", "")]
			public static unsafe global::Net.Braremex.Htmlspanner.Style.StyleValue.Unit ValueOf (string p0)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/style/StyleValue$Unit;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				global::Net.Braremex.Htmlspanner.Style.StyleValue.Unit __ret = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue.Unit> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			static IntPtr id_values;
			[Register ("values", "()[Lnet/braremex/htmlspanner/style/StyleValue$Unit;", "")]
			public static unsafe global::Net.Braremex.Htmlspanner.Style.StyleValue.Unit[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lnet/braremex/htmlspanner/style/StyleValue$Unit;");
				// GetArray turns the returned Java array into a managed array of Unit wrappers,
				// and TransferLocalRef lets it release the array's local reference.
				return (global::Net.Braremex.Htmlspanner.Style.StyleValue.Unit[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Net.Braremex.Htmlspanner.Style.StyleValue.Unit));
			}
		}
	}
}
