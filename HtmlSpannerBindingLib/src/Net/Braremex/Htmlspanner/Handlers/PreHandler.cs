/*
 * Wraps a Java tag handler so C# can create it, call its handleTagNode, and override that method
 * in a subclass. Calls from C# go to Java through a cached method ID. Calls from Java to an
 * override come in through the delegate returned by the handler getter, which turns raw handles
 * into managed objects. The class reference and IDs are stored in static fields the first time
 * they are needed.
 */
using System;
using Android.Runtime;

namespace Net.Braremex.Htmlspanner.Handlers {
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/handlers/PreHandler", DoNotGenerateAcw=true)]
	public class PreHandler : global::Net.Braremex.Htmlspanner.TagNodeHandler {

		internal static IntPtr java_class_handle;
		/// <summary>
		/// Returns the Java class for this type and fills java_class_handle on first use, so later
		/// reads reuse it. ThresholdClass passes it to the dispatch logic in HandleTagNode.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/handlers/PreHandler", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref;	}
		}

		protected override Type ThresholdType {
			get { return typeof (PreHandler); }
		}

		protected PreHandler (IntPtr javaReference, JniHandleOwnership transfer) : 
			base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public PreHandler ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object is already attached, so no new one is created.
			if (Handle != IntPtr.Zero)
				return;

			// For a C# subclass, the Java object is created from the runtime type so that
			// Java-side calls can reach its overrides. The constructor ID cached below belongs to
			// this class only.
			if (GetType () != typeof (PreHandler)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// The constructor ID is resolved once and kept in id_ctor for every later instance of
			// exactly this type.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		static Delegate cb_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for the static callback below on first request and keeps it in a
		/// static field, so it is created only once. The Register attribute on HandleTagNode names
		/// this getter.
		/// </summary>
		static Delegate GetHandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_Handler ()
		{
			if (cb_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ == null)
				cb_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int, int, IntPtr>) n_HandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_);
			return cb_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_;
		}

		/// <summary>
		/// Receives Java calls to handleTagNode. Each raw handle is wrapped as a managed object
		/// without taking ownership (DoNotTransfer), and then the virtual HandleTagNode runs, so a
		/// C# override receives the call.
		/// </summary>
		static void n_HandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ (IntPtr jnienv, IntPtr native__this, IntPtr native_node, IntPtr native_builder, int start, int end, IntPtr native_spanStack)
		{
			Net.Braremex.Htmlspanner.Handlers.PreHandler __this = global::Java.Lang.Object.GetObject<Net.Braremex.Htmlspanner.Handlers.PreHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Htmlcleaner.TagNode node = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_node, JniHandleOwnership.DoNotTransfer);
			global::Android.Text.SpannableStringBuilder builder = global::Java.Lang.Object.GetObject<global::Android.Text.SpannableStringBuilder> (native_builder, JniHandleOwnership.DoNotTransfer);
			global::Net.Braremex.Htmlspanner.SpanStack spanStack = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.SpanStack> (native_spanStack, JniHandleOwnership.DoNotTransfer);
			__this.HandleTagNode (node, builder, start, end, spanStack);
		}
#pragma warning restore 0169

		static IntPtr id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='PreHandler']/method[@name='handleTagNode' and count(parameter)=5 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='android.text.SpannableStringBuilder'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='net.braremex.htmlspanner.SpanStack']]"
		[global::Android.Runtime.Register ("handleTagNode", "(Lorg/htmlcleaner/TagNode;Landroid/text/SpannableStringBuilder;IILnet/braremex/htmlspanner/SpanStack;)V", "GetHandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_Handler")]
		public override void HandleTagNode (global::Org.Htmlcleaner.TagNode p0, global::Android.Text.SpannableStringBuilder p1, int p2, int p3, global::Net.Braremex.Htmlspanner.SpanStack p4)
		{
			// The Java method ID is looked up once and cached for the virtual-call branch.
			if (id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ == IntPtr.Zero)
				id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ = JNIEnv.GetMethodID (class_ref, "handleTagNode", "(Lorg/htmlcleaner/TagNode;Landroid/text/SpannableStringBuilder;IILnet/braremex/htmlspanner/SpanStack;)V");

			// When the object is exactly PreHandler, a virtual Java call is enough. For a
			// subclass, a virtual call would reach the Java peer's override and loop back into the
			// C# override. So the call is made nonvirtually against this class, which runs the
			// Java implementation. That branch looks up the method ID on each call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleTagNode", "(Lorg/htmlcleaner/TagNode;Landroid/text/SpannableStringBuilder;IILnet/braremex/htmlspanner/SpanStack;)V"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4));
		}

	}
}
