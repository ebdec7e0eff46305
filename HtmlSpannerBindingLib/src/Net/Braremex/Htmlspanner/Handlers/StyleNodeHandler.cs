/*
 * Binds a Java handler class so C# code can construct it, invoke its handleTagNode, and let a
 * subclass replace that method. Outgoing calls use method IDs resolved once and held in static
 * fields. Incoming calls from Java reach a C# override through a cached delegate, which converts
 * each raw handle to its managed wrapper before dispatching.
 */
using System;
using Android.Runtime;

namespace Net.Braremex.Htmlspanner.Handlers {
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/handlers/StyleNodeHandler", DoNotGenerateAcw=true)]
	public class StyleNodeHandler : global::Net.Braremex.Htmlspanner.TagNodeHandler {

		internal static IntPtr java_class_handle;
		/// <summary>
		/// Looks up the Java class on first access and stores it in java_class_handle for every
		/// later access. ThresholdClass returns this same reference.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/handlers/StyleNodeHandler", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref;	}
		}

		protected override Type ThresholdType {
			get { return typeof (StyleNodeHandler); }
		}

		protected StyleNodeHandler (IntPtr javaReference, JniHandleOwnership transfer) : 
			base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public StyleNodeHandler ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already attached to this wrapper, construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			// When the runtime type is a subclass, the Java instance is made from that type and
			// the signature, so its Java peer can forward calls to C# overrides. The cached
			// id_ctor only fits StyleNodeHandler itself.
			if (GetType () != typeof (StyleNodeHandler)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// id_ctor is resolved on the first direct construction and reused for every later one.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		static Delegate cb_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate wrapping the static callback below on its first call and returns
		/// the same stored delegate afterwards. The Register attribute on HandleTagNode names this
		/// method as its connector.
		/// </summary>
		static Delegate GetHandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_Handler ()
		{
			if (cb_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ == null)
				cb_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int, int, IntPtr>) n_HandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_);
			return cb_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_;
		}

		/// <summary>
		/// Runs when Java invokes handleTagNode on an object backed by C#. It wraps this object,
		/// the node, the builder and the span stack with DoNotTransfer, so no reference is taken
		/// over, and then calls the virtual HandleTagNode. That way any C# override runs.
		/// </summary>
		static void n_HandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ (IntPtr jnienv, IntPtr native__this, IntPtr native_node, IntPtr native_builder, int start, int end, IntPtr native_spanStack)
		{
			Net.Braremex.Htmlspanner.Handlers.StyleNodeHandler __this = global::Java.Lang.Object.GetObject<Net.Braremex.Htmlspanner.Handlers.StyleNodeHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Htmlcleaner.TagNode node = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_node, JniHandleOwnership.DoNotTransfer);
			global::Android.Text.SpannableStringBuilder builder = global::Java.Lang.Object.GetObject<global::Android.Text.SpannableStringBuilder> (native_builder, JniHandleOwnership.DoNotTransfer);
			global::Net.Braremex.Htmlspanner.SpanStack spanStack = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.SpanStack> (native_spanStack, JniHandleOwnership.DoNotTransfer);
			__this.HandleTagNode (node, builder, start, end, spanStack);
		}
#pragma warning restore 0169

		static IntPtr id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='StyleNodeHandler']/method[@name='handleTagNode' and count(parameter)=5 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='android.text.SpannableStringBuilder'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='net.braremex.htmlspanner.SpanStack']]"
		[global::Android.Runtime.Register ("handleTagNode", "(Lorg/htmlcleaner/TagNode;Landroid/text/SpannableStringBuilder;IILnet/braremex/htmlspanner/SpanStack;)V", "GetHandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_Handler")]
		public override void HandleTagNode (global::Org.Htmlcleaner.TagNode p0, global::Android.Text.SpannableStringBuilder p1, int p2, int p3, global::Net.Braremex.Htmlspanner.SpanStack p4)
		{
			// The method ID is fetched once and stored for use by the virtual-call path.
			if (id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ == IntPtr.Zero)
				id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ = JNIEnv.GetMethodID (class_ref, "handleTagNode", "(Lorg/htmlcleaner/TagNode;Landroid/text/SpannableStringBuilder;IILnet/braremex/htmlspanner/SpanStack;)V");

			// An object of exactly StyleNodeHandler is called virtually. A subclass instance is
			// called nonvirtually through ThresholdClass instead. A virtual call there would be
			// routed back into the C# override and recurse. The nonvirtual call runs this class's
			// Java implementation, resolving its method ID anew on each call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleTagNode", "(Lorg/htmlcleaner/TagNode;Landroid/text/SpannableStringBuilder;IILnet/braremex/htmlspanner/SpanStack;)V"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4));
		}

	}
}
