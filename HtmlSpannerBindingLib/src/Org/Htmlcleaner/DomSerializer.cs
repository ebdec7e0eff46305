/*
 * Makes the Java class org.htmlcleaner.DomSerializer usable from managed code through JNI. Two
 * protected properties read and write the Java object's escapeXml and props fields. Two
 * constructors create the Java peer, and CreateDOM passes a TagNode to the Java createDOM method
 * and wraps the W3C Document it returns. JNI class, field and method IDs are looked up on first
 * use and cached in static fields shared by all instances. A callback pair lets Java calls to
 * createDOM reach a managed override in a subclass.
 */
using System;
using Android.Runtime;

namespace Org.Htmlcleaner
{
	// Metadata.xml XPath class reference: path="/api/package[@name='org.htmlcleaner']/class[@name='DomSerializer']"
	[Register ("org/htmlcleaner/DomSerializer", DoNotGenerateAcw=true)]
	public class DomSerializer : Java.Lang.Object
	{


		// Metadata.xml XPath field reference: path="/api/package[@name='org.htmlcleaner']/class[@name='DomSerializer']/field[@name='escapeXml']"
		[Register ("escapeXml")]
		protected bool EscapeXml {
			// Looks up the JNI ID of the boolean ("Z") field escapeXml on first access and caches
			// it in the static escapeXml_jfieldId, so later reads and writes on any instance skip
			// the lookup.
			get {
				if (escapeXml_jfieldId == IntPtr.Zero)
					escapeXml_jfieldId = JNIEnv.GetFieldID (class_ref, "escapeXml", "Z");
				return JNIEnv.GetBooleanField (Handle, escapeXml_jfieldId);
			}
			set {
				if (escapeXml_jfieldId == IntPtr.Zero)
					escapeXml_jfieldId = JNIEnv.GetFieldID (class_ref, "escapeXml", "Z");
				// Writes straight into the Java object's field; no managed copy of the value is
				// kept.
				JNIEnv.SetField (Handle, escapeXml_jfieldId, value);
			}
		}
		/// <summary>
		/// Static because a JNI field ID belongs to the Java class, not to one object.
		/// </summary>
		static IntPtr escapeXml_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.htmlcleaner']/class[@name='DomSerializer']/field[@name='props']"
		[Register ("props")]
		protected CleanerProperties Props {
			get {
				if (props_jfieldId == IntPtr.Zero)
					props_jfieldId = JNIEnv.GetFieldID (class_ref, "props", "Lorg/htmlcleaner/CleanerProperties;");
				// GetObjectField returns a new local reference, and TransferLocalRef hands it to
				// the returned wrapper, which releases it, so no DeleteLocalRef is needed here.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, props_jfieldId);
				return Java.Lang.Object.GetObject<CleanerProperties> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (props_jfieldId == IntPtr.Zero)
					props_jfieldId = JNIEnv.GetFieldID (class_ref, "props", "Lorg/htmlcleaner/CleanerProperties;");
				// This local reference is needed only for SetField, because the Java field holds
				// its own reference afterwards. Deleting it right away keeps the JNI local
				// reference table from filling up.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, props_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		static IntPtr props_jfieldId;

		internal static IntPtr class_ref {
			get {
				// FindClass stores the resolved class in java_class_handle through the ref
				// argument, so the lookup runs once and later calls return the cached handle.
				return JNIEnv.FindClass ("org/htmlcleaner/DomSerializer", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType let CreateDOM tell an instance of exactly DomSerializer
		/// from one of a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DomSerializer); }
		}

		internal static IntPtr java_class_handle;

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether the wrapper takes over
		/// the given reference.
		/// </summary>
		protected DomSerializer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		static IntPtr id_ctor_Lorg_htmlcleaner_CleanerProperties_Z;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.htmlcleaner']/class[@name='DomSerializer']/constructor[@name='DomSerializer' and count(parameter)=2 and parameter[1][@type='org.htmlcleaner.CleanerProperties'] and parameter[2][@type='boolean']]"
		[Register (".ctor", "(Lorg/htmlcleaner/CleanerProperties;Z)V", "")]
		public unsafe DomSerializer (CleanerProperties p0, bool p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the Java peer existed first, so no second Java
			// object is created.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java peer is created from GetType() so that it matches
			// the subclass and Java can reach its overrides. The constructor is named by its
			// signature string rather than a cached ID.
			if (GetType () != typeof (DomSerializer)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lorg/htmlcleaner/CleanerProperties;Z)V", new JValue (p0), new JValue (p1)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lorg/htmlcleaner/CleanerProperties;Z)V", new JValue (p0), new JValue (p1));
				return;
			}

			// For DomSerializer itself, the cached ID of the (CleanerProperties, boolean)
			// constructor is used, and p1 is passed as the Java boolean argument.
			if (id_ctor_Lorg_htmlcleaner_CleanerProperties_Z == IntPtr.Zero)
				id_ctor_Lorg_htmlcleaner_CleanerProperties_Z = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/htmlcleaner/CleanerProperties;Z)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_htmlcleaner_CleanerProperties_Z, new JValue (p0), new JValue (p1)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_htmlcleaner_CleanerProperties_Z, new JValue (p0), new JValue (p1));
		}

		static IntPtr id_ctor_Lorg_htmlcleaner_CleanerProperties_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.htmlcleaner']/class[@name='DomSerializer']/constructor[@name='DomSerializer' and count(parameter)=1 and parameter[1][@type='org.htmlcleaner.CleanerProperties']]"
		[Register (".ctor", "(Lorg/htmlcleaner/CleanerProperties;)V", "")]
		public unsafe DomSerializer (CleanerProperties p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			if (GetType () != typeof (DomSerializer)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lorg/htmlcleaner/CleanerProperties;)V", new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lorg/htmlcleaner/CleanerProperties;)V", new JValue (p0));
				return;
			}

			if (id_ctor_Lorg_htmlcleaner_CleanerProperties_ == IntPtr.Zero)
				id_ctor_Lorg_htmlcleaner_CleanerProperties_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/htmlcleaner/CleanerProperties;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_htmlcleaner_CleanerProperties_, new JValue (p0)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_htmlcleaner_CleanerProperties_, new JValue (p0));
		}

		static Delegate cb_createDOM_Lorg_htmlcleaner_TagNode_;
#pragma warning disable 0169
		static Delegate GetCreateDOM_Lorg_htmlcleaner_TagNode_Handler ()
		{
			if (cb_createDOM_Lorg_htmlcleaner_TagNode_ == null)
				cb_createDOM_Lorg_htmlcleaner_TagNode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateDOM_Lorg_htmlcleaner_TagNode_);
			return cb_createDOM_Lorg_htmlcleaner_TagNode_;
		}

		static IntPtr n_CreateDOM_Lorg_htmlcleaner_TagNode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Both references belong to the Java caller, so DoNotTransfer keeps the wrappers from
			// releasing them.
			DomSerializer __this = global::Java.Lang.Object.GetObject<DomSerializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			TagNode p0 = global::Java.Lang.Object.GetObject<TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed result becomes a local JNI reference, which the Java caller receives as
			// its return value.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateDOM (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_createDOM_Lorg_htmlcleaner_TagNode_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='DomSerializer']/method[@name='createDOM' and count(parameter)=1 and parameter[1][@type='org.htmlcleaner.TagNode']]"
		[Register ("createDOM", "(Lorg/htmlcleaner/TagNode;)Lorg/w3c/dom/Document;", "GetCreateDOM_Lorg_htmlcleaner_TagNode_Handler")]
		public virtual unsafe global::Org.W3c.Dom.IDocument CreateDOM (TagNode p0)
		{
			if (id_createDOM_Lorg_htmlcleaner_TagNode_ == IntPtr.Zero)
				id_createDOM_Lorg_htmlcleaner_TagNode_ = JNIEnv.GetMethodID (class_ref, "createDOM", "(Lorg/htmlcleaner/TagNode;)Lorg/w3c/dom/Document;");
			// An instance of exactly DomSerializer gets a normal virtual call. For a subclass, a
			// nonvirtual call runs the Java DomSerializer.createDOM, so a managed override that
			// calls base.CreateDOM does not dispatch back into itself.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<Org.W3c.Dom.IDocument> (JNIEnv.CallObjectMethod  (Handle, id_createDOM_Lorg_htmlcleaner_TagNode_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<Org.W3c.Dom.IDocument> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createDOM", "(Lorg/htmlcleaner/TagNode;)Lorg/w3c/dom/Document;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

	}
}
