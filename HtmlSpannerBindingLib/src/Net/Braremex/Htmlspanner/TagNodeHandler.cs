/*
 * Exposes the Java class net/braremex/htmlspanner/TagNodeHandler to C# so that managed subclasses
 * can both call its Java methods and override them. Calls go two ways. In one direction, each
 * virtual C# member looks up a JNI method ID once, caches it in a static field and invokes the
 * Java method on Handle. In the other, each RegisterAttribute names a static Get...Handler method
 * whose delegate the runtime binds as the native body of the Java method. The matching n_ callback
 * then turns the raw JNI handles into managed wrappers and dispatches to the C# override.
 * HandleTagNode is abstract, so subclasses must supply it, and only the Java-to-C# path exists for
 * it.
 */
using System;
using Android.Runtime;

#pragma warning disable 1591

namespace Net.Braremex.Htmlspanner {
	/// <summary>
	/// Binds this type to the Java class by its JNI name; DoNotGenerateAcw tells the build not to
	/// emit a Java wrapper class for this type, because the Java class it maps to already exists.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("net/braremex/htmlspanner/TagNodeHandler", DoNotGenerateAcw=true)]
	public abstract class TagNodeHandler : global::Java.Lang.Object {
		/// <summary>
		/// Reference to the Java class, filled by FindClass on the first read of class_ref and
		/// reused on every later read.
		/// </summary>
		internal static new IntPtr java_class_handle;

		/// <summary>
		/// Cached JNI ID of the Java no-argument constructor; it stays zero until the first
		/// construction of an instance whose type is exactly TagNodeHandler.
		/// </summary>
		static IntPtr id_ctor;

		/// <summary>
		/// Each cb_ field holds the delegate built once by its Get...Handler method, so the runtime
		/// always binds the same delegate instance. Each id_ field holds a JNI method ID, where
		/// zero means it has not been looked up yet.
		/// </summary>
		static Delegate cb_getSpanner;
		static IntPtr id_getSpanner;

		static Delegate cb_appendNewLine_Landroid_text_SpannableStringBuilder_;
		static IntPtr id_appendNewLine_Landroid_text_SpannableStringBuilder_;

		static Delegate cb_beforeChildren_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_Lnet_braremex_htmlspanner_SpanStack_;
		static IntPtr id_beforeChildren_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_Lnet_braremex_htmlspanner_SpanStack_;

		/// <summary>
		/// Only a callback delegate exists for handleTagNode: HandleTagNode is abstract in C#, so
		/// no managed code calls the Java method and no method ID needs caching.
		/// </summary>
		static Delegate cb_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_;

		static Delegate cb_rendersContent;
		static IntPtr id_rendersContent;

		static Delegate cb_setSpanner_Lnet_braremex_htmlspanner_HtmlSpanner_;
		static IntPtr id_setSpanner_Lnet_braremex_htmlspanner_HtmlSpanner_;
		/// <summary>
		/// The registration ties Java's handleTagNode to the named handler, so Java calls reach a
		/// subclass's override; the two int arguments pass through from Java unchanged.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("handleTagNode", "(Lorg/htmlcleaner/TagNode;Landroid/text/SpannableStringBuilder;IILnet/braremex/htmlspanner/SpanStack;)V", "GetHandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_Handler")]
		public abstract void HandleTagNode (global::Org.Htmlcleaner.TagNode p0, global::Android.Text.SpannableStringBuilder p1, int p2, int p3, global::Net.Braremex.Htmlspanner.SpanStack p4);

		internal static new IntPtr class_ref {
			get {
				// FindClass stores the class it finds in java_class_handle through the ref
				// argument, so later reads return the cached handle without a new lookup.
				return JNIEnv.FindClass ("net/braremex/htmlspanner/TagNodeHandler", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark where the bound Java hierarchy starts; the member
		/// calls below compare GetType() against ThresholdType to choose between a virtual and a
		/// non-virtual Java call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TagNodeHandler); }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object; transfer says whether this wrapper
		/// takes over the reference that was passed in.
		/// </summary>
		protected TagNodeHandler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public TagNodeHandler () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object already exists for this instance, for example
			// when construction began on the Java side, so no second object may be created.
			if (Handle != IntPtr.Zero)
				return;

			// For a subclass, the Java object is created from the subclass's own type, so that
			// Java sees the class that routes overrides back to C#. After SetHandle, the wrapper
			// owns the local reference returned by StartCreateInstance.
			if (GetType () != typeof (TagNodeHandler)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V", new JValue[0]), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V", new JValue[0]);
				return;
			}

			// Only an instance whose type is exactly TagNodeHandler gets here, and it uses the
			// Java class's own no-argument constructor, looked up once.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}


		/// <summary>
		/// Builds the getSpanner callback delegate on the first request and returns the cached one
		/// afterwards.
		/// </summary>
		static Delegate GetGetSpannerHandler ()
		{
			if (cb_getSpanner == null)
				cb_getSpanner = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSpanner);
			return cb_getSpanner;
		}

		/// <summary>
		/// Entered when Java calls getSpanner on an object backed by a C# subclass. DoNotTransfer
		/// leaves the caller's local reference with Java, and ToLocalJniHandle hands back a fresh
		/// local reference for Java to own.
		/// </summary>
		static IntPtr n_GetSpanner (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.TagNodeHandler __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.TagNodeHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Spanner);
		}

		protected virtual unsafe global::Net.Braremex.Htmlspanner.HtmlSpanner Spanner {
			// Returns the wrapper for the Java getSpanner result; TransferLocalRef lets that
			// wrapper own and release the local reference the call returned.
			[global::Android.Runtime.RegisterAttribute ("getSpanner", "()Lnet/braremex/htmlspanner/HtmlSpanner;", "GetGetSpannerHandler")]
			get {
				if (id_getSpanner == IntPtr.Zero)
					id_getSpanner = JNIEnv.GetMethodID (class_ref, "getSpanner", "()Lnet/braremex/htmlspanner/HtmlSpanner;");
				// When the runtime type is exactly the bound type, a normal virtual call is made.
				// Otherwise the call is non-virtual on ThresholdClass so that Java's own
				// implementation runs. This keeps a C# override that calls base from being
				// dispatched back into itself without end.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner> (JNIEnv.CallObjectMethod  (Handle, id_getSpanner), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSpanner", "()Lnet/braremex/htmlspanner/HtmlSpanner;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetAppendNewLine_Landroid_text_SpannableStringBuilder_Handler ()
		{
			if (cb_appendNewLine_Landroid_text_SpannableStringBuilder_ == null)
				cb_appendNewLine_Landroid_text_SpannableStringBuilder_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_AppendNewLine_Landroid_text_SpannableStringBuilder_);
			return cb_appendNewLine_Landroid_text_SpannableStringBuilder_;
		}

		/// <summary>
		/// Wraps Java's builder argument without taking ownership and returns the override's result
		/// to Java as its boolean.
		/// </summary>
		static bool n_AppendNewLine_Landroid_text_SpannableStringBuilder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.TagNodeHandler __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.TagNodeHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Text.SpannableStringBuilder p0 = global::Java.Lang.Object.GetObject<global::Android.Text.SpannableStringBuilder> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.AppendNewLine (p0);
			return __ret;
		}

		[global::Android.Runtime.RegisterAttribute ("appendNewLine", "(Landroid/text/SpannableStringBuilder;)Z", "GetAppendNewLine_Landroid_text_SpannableStringBuilder_Handler")]
		protected virtual unsafe bool AppendNewLine (global::Android.Text.SpannableStringBuilder p0)
		{
			// Uses the same lookup and dispatch rule as Spanner; the builder goes to Java wrapped
			// in a JValue.
			if (id_appendNewLine_Landroid_text_SpannableStringBuilder_ == IntPtr.Zero)
				id_appendNewLine_Landroid_text_SpannableStringBuilder_ = JNIEnv.GetMethodID (class_ref, "appendNewLine", "(Landroid/text/SpannableStringBuilder;)Z");
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (Handle, id_appendNewLine_Landroid_text_SpannableStringBuilder_, new JValue (p0));
			else
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "appendNewLine", "(Landroid/text/SpannableStringBuilder;)Z"), new JValue (p0));
		}

		static Delegate GetBeforeChildren_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_Lnet_braremex_htmlspanner_SpanStack_Handler ()
		{
			if (cb_beforeChildren_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_Lnet_braremex_htmlspanner_SpanStack_ == null)
				cb_beforeChildren_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_Lnet_braremex_htmlspanner_SpanStack_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_BeforeChildren_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_Lnet_braremex_htmlspanner_SpanStack_);
			return cb_beforeChildren_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_Lnet_braremex_htmlspanner_SpanStack_;
		}

		/// <summary>
		/// Wraps the three Java arguments without taking ownership and then runs the C# override; a
		/// zero Java handle becomes a null wrapper.
		/// </summary>
		static void n_BeforeChildren_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_Lnet_braremex_htmlspanner_SpanStack_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Net.Braremex.Htmlspanner.TagNodeHandler __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.TagNodeHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Text.SpannableStringBuilder p1 = global::Java.Lang.Object.GetObject<global::Android.Text.SpannableStringBuilder> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Net.Braremex.Htmlspanner.SpanStack p2 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.SpanStack> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.BeforeChildren (p0, p1, p2);
		}

		[global::Android.Runtime.RegisterAttribute ("beforeChildren", "(Lorg/htmlcleaner/TagNode;Landroid/text/SpannableStringBuilder;Lnet/braremex/htmlspanner/SpanStack;)V", "GetBeforeChildren_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_Lnet_braremex_htmlspanner_SpanStack_Handler")]
		public virtual unsafe void BeforeChildren (global::Org.Htmlcleaner.TagNode p0, global::Android.Text.SpannableStringBuilder p1, global::Net.Braremex.Htmlspanner.SpanStack p2)
		{
			if (id_beforeChildren_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_Lnet_braremex_htmlspanner_SpanStack_ == IntPtr.Zero)
				id_beforeChildren_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_Lnet_braremex_htmlspanner_SpanStack_ = JNIEnv.GetMethodID (class_ref, "beforeChildren", "(Lorg/htmlcleaner/TagNode;Landroid/text/SpannableStringBuilder;Lnet/braremex/htmlspanner/SpanStack;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_beforeChildren_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_Lnet_braremex_htmlspanner_SpanStack_, new JValue (p0), new JValue (p1), new JValue (p2));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "beforeChildren", "(Lorg/htmlcleaner/TagNode;Landroid/text/SpannableStringBuilder;Lnet/braremex/htmlspanner/SpanStack;)V"), new JValue (p0), new JValue (p1), new JValue (p2));
		}

		static Delegate GetHandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_Handler ()
		{
			if (cb_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ == null)
				cb_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int, int, IntPtr>) n_HandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_);
			return cb_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_;
		}

		/// <summary>
		/// The ints arrive as plain values, so only the object arguments need wrapping before the
		/// subclass's implementation of the abstract method runs.
		/// </summary>
		static void n_HandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, int p3, IntPtr native_p4)
		{
			global::Net.Braremex.Htmlspanner.TagNodeHandler __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.TagNodeHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Text.SpannableStringBuilder p1 = global::Java.Lang.Object.GetObject<global::Android.Text.SpannableStringBuilder> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Net.Braremex.Htmlspanner.SpanStack p4 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.SpanStack> (native_p4, JniHandleOwnership.DoNotTransfer);
			__this.HandleTagNode (p0, p1, p2, p3, p4);
		}

		static Delegate GetRendersContentHandler ()
		{
			if (cb_rendersContent == null)
				cb_rendersContent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_RendersContent);
			return cb_rendersContent;
		}

		/// <summary>
		/// Returns the override's answer to Java's rendersContent call.
		/// </summary>
		static bool n_RendersContent (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.TagNodeHandler __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.TagNodeHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RendersContent ();
		}

		[global::Android.Runtime.RegisterAttribute ("rendersContent", "()Z", "GetRendersContentHandler")]
		public virtual unsafe bool RendersContent ()
		{
			// Uses the same cached ID and the same virtual or non-virtual choice as the other
			// members, with no arguments to wrap.
			if (id_rendersContent == IntPtr.Zero)
				id_rendersContent = JNIEnv.GetMethodID (class_ref, "rendersContent", "()Z");
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod  (Handle, id_rendersContent);
			else
				return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "rendersContent", "()Z"));
		}

		static Delegate GetSetSpanner_Lnet_braremex_htmlspanner_HtmlSpanner_Handler ()
		{
			if (cb_setSpanner_Lnet_braremex_htmlspanner_HtmlSpanner_ == null)
				cb_setSpanner_Lnet_braremex_htmlspanner_HtmlSpanner_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSpanner_Lnet_braremex_htmlspanner_HtmlSpanner_);
			return cb_setSpanner_Lnet_braremex_htmlspanner_HtmlSpanner_;
		}

		/// <summary>
		/// Wraps the Java HtmlSpanner without taking ownership and passes it to the C# SetSpanner
		/// override.
		/// </summary>
		static void n_SetSpanner_Lnet_braremex_htmlspanner_HtmlSpanner_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.TagNodeHandler __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.TagNodeHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Net.Braremex.Htmlspanner.HtmlSpanner p0 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetSpanner (p0);
		}

		[global::Android.Runtime.RegisterAttribute ("setSpanner", "(Lnet/braremex/htmlspanner/HtmlSpanner;)V", "GetSetSpanner_Lnet_braremex_htmlspanner_HtmlSpanner_Handler")]
		public virtual unsafe void SetSpanner (global::Net.Braremex.Htmlspanner.HtmlSpanner p0)
		{
			// Forwards the spanner to Java's setSpanner, using the same lookup and dispatch rule
			// as the other members.
			if (id_setSpanner_Lnet_braremex_htmlspanner_HtmlSpanner_ == IntPtr.Zero)
				id_setSpanner_Lnet_braremex_htmlspanner_HtmlSpanner_ = JNIEnv.GetMethodID (class_ref, "setSpanner", "(Lnet/braremex/htmlspanner/HtmlSpanner;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setSpanner_Lnet_braremex_htmlspanner_HtmlSpanner_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSpanner", "(Lnet/braremex/htmlspanner/HtmlSpanner;)V"), new JValue (p0));
		}

	}
}
