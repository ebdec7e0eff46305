/*
 * Exposes a Java swipe-back ViewGroup to .NET through JNI. The layout's constructors and setters
 * forward to the Java object, and Java reaches the same managed methods through the static n_
 * entry points that each Register attribute names. Class, method and field IDs are looked up on
 * first use and cached in fields. Listener callbacks run the other way: adding a handler to a
 * managed event creates an implementor object, installs it on the Java layout, and the implementor
 * raises the event with the layout as sender. Nested enum wrappers read their constants from Java
 * static fields, and invoker classes let a Java-side listener act as a managed interface.
 */
using Android.Content;
using Android.Util;
using Android.Runtime;
using Android.Views;
using Com.Liuguangqiang.Swipeback;
using Java.Interop;
using Java.Lang;
using System;

namespace Com.Liuguangqiang.Swipeback
{
	/// <summary>
	/// Managed peer of the Java layout. Every public member forwards to the Java object behind
	/// Handle. Subclassing in C# is allowed: the constructors and the virtual methods below check
	/// the runtime type so that a managed override and the Java base implementation do not call
	/// each other in a loop.
	/// </summary>
	[Register("com/liuguangqiang/swipeback/SwipeBackLayout", DoNotGenerateAcw = true)]
	public class SwipeBackLayout : ViewGroup
	{
		/// <summary>
		/// Global class reference filled in by JNIEnv.FindClass on the first class_ref read and
		/// reused afterwards; it is shared with no other type.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Each id_ field caches a JNI method ID and each cb_ field caches the delegate Java calls
		/// back through. A zero ID or null delegate only means it has not been looked up yet, so
		/// every user checks before filling it.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_;
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;
		static Delegate cb_canChildScrollDown;
		static IntPtr id_canChildScrollDown;
		static Delegate cb_canChildScrollUp;
		static IntPtr id_canChildScrollUp;
		static Delegate cb_letCaptureChildView;
		static IntPtr id_letCaptureChildView;
		static Delegate cb_onLayout_ZIIII;
		static IntPtr id_onLayout_ZIIII;
		static Delegate cb_setDragDirectMode;
		static IntPtr id_setDragDirectMode;
		static Delegate cb_setDragEdge;
		static IntPtr id_setDragEdge;
		static Delegate cb_setEnableFlingBack_Z;
		static IntPtr id_setEnableFlingBack_Z;
		static Delegate cb_setEnablePullToBack_Z;
		static IntPtr id_setEnablePullToBack_Z;
		static Delegate cb_setFinishAnchor_F;
		static IntPtr id_setFinishAnchor_F;
		static Delegate cb_setOnPullToBackListener;
		static IntPtr id_setOnPullToBackListener;
		static Delegate cb_setOnSwipeBackCompleteListener;
		static IntPtr id_setOnSwipeBackCompleteListener;
		static Delegate cb_setOnSwipeBackListener;
		static IntPtr id_setOnSwipeBackListener;
		static Delegate cb_setScrollChild;
		static IntPtr id_setScrollChild;

		/// <summary>
		/// Each weak reference holds the implementor currently installed for one Java listener
		/// slot. PullToBack and SwipeBack each have their own, while SwipeCompleted and
		/// ViewPositionChanged share the third because both go through one Java setter.
		/// </summary>
		WeakReference weak_implementor_SetOnPullToBackListener;
		WeakReference weak_implementor_SetOnSwipeBackListener;
		WeakReference weak_implementor_SetOnSwipeBackCompleteListener;

		/// <summary>
		/// Resolving the class through the cached handle means the lookup by name happens once;
		/// later reads return the same reference.
		/// </summary>
		internal static IntPtr class_ref
		{
			get { return JNIEnv.FindClass("com/liuguangqiang/swipeback/SwipeBackLayout", ref java_class_handle); }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType are what the methods compare against to decide between
		/// a virtual and a nonvirtual Java call.
		/// </summary>
		protected override IntPtr ThresholdClass
		{
			get { return class_ref; }
		}

		protected override Type ThresholdType
		{
			get { return typeof(SwipeBackLayout); }
		}

		/// <summary>
		/// Wraps an existing Java object instead of creating one; the runtime uses it when a Java
		/// layout first reaches managed code, and transfer says who owns the passed reference.
		/// </summary>
		protected SwipeBackLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates the Java layout with only a Context. The base call passes a zero handle, so the
		/// Java object is made here and attached with SetHandle.
		/// </summary>
		[Register(".ctor", "(Landroid/content/Context;)V", "")]
		public SwipeBackLayout(Context context) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when the Java side created this object and the runtime
			// is building its managed peer; creating a second Java object would orphan it, so the
			// constructor stops here.
			if (Handle != IntPtr.Zero)
				return;

			JValue[] __args = { new JValue(context) };
			// A managed subclass needs its own Java callable wrapper type, so the instance is
			// created from GetType() by signature string rather than from this class's cached
			// constructor ID.
			if (GetType() != typeof(SwipeBackLayout))
			{
				SetHandle(JNIEnv.StartCreateInstance(GetType(), "(Landroid/content/Context;)V", __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, "(Landroid/content/Context;)V", __args);
				return;
			}

			// Only the exact class reaches this point; its constructor ID is fetched once and
			// reused for later instances.
			if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Landroid/content/Context;)V");
			// Creation is split into start and finish; TransferLocalRef lets the wrapper take over
			// the local reference returned by the start step.
			SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Landroid_content_Context_, __args);
		}

		/// <summary>
		/// Same flow as the Context-only constructor, but with the AttributeSet passed as a second
		/// argument; this is the form used when the layout is inflated from XML attributes.
		/// </summary>
		[Register(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public SwipeBackLayout(Context context, IAttributeSet attrs) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			JValue[] __args = { new JValue(context), new JValue(attrs) };
			if (GetType() != typeof(SwipeBackLayout))
			{
				SetHandle(JNIEnv.StartCreateInstance(GetType(), "(Landroid/content/Context;Landroid/util/AttributeSet;)V", __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;)V", __args);
				return;
			}

			if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;)V");
			SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, __args);
		}

		/// <summary>
		/// Returns the delegate Java invokes for canChildScrollDown. It is built once and cached,
		/// so repeated registration gets the same delegate instance.
		/// </summary>
		static Delegate GetCanChildScrollDownHandler()
		{
			if (cb_canChildScrollDown == null)
				cb_canChildScrollDown = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_CanChildScrollDown);
			return cb_canChildScrollDown;
		}

		/// <summary>
		/// Entry point from Java: finds the managed peer for the incoming handle without taking
		/// ownership of it, then calls the virtual method so any managed override runs.
		/// </summary>
		static bool n_CanChildScrollDown(IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<SwipeBackLayout>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CanChildScrollDown();
		}

		/// <summary>
		/// Asks the Java layout whether its scroll child can still scroll down and returns that
		/// answer unchanged.
		/// </summary>
		[Register("canChildScrollDown", "()Z", "GetCanChildScrollDownHandler")]
		public virtual bool CanChildScrollDown()
		{
			if (id_canChildScrollDown == IntPtr.Zero)
				id_canChildScrollDown = JNIEnv.GetMethodID(class_ref, "canChildScrollDown", "()Z");
			// For the exact class a normal virtual call lets Java choose the implementation. For a
			// managed subclass the Java object is that subclass's wrapper, whose method would
			// route back into the managed override; calling nonvirtually on ThresholdClass runs
			// the Java base body instead, so an override that calls base does not recurse. That
			// branch looks the method ID up on ThresholdClass each time instead of using the
			// cache.
			if (GetType() == ThresholdType)
				return JNIEnv.CallBooleanMethod(Handle, id_canChildScrollDown);
			return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "canChildScrollDown", "()Z"));
		}

		static Delegate GetCanChildScrollUpHandler()
		{
			if (cb_canChildScrollUp == null)
				cb_canChildScrollUp = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_CanChildScrollUp);
			return cb_canChildScrollUp;
		}

		static bool n_CanChildScrollUp(IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<SwipeBackLayout>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CanChildScrollUp();
		}

		/// <summary>
		/// Same pattern as CanChildScrollDown, for the upward direction of the scroll child.
		/// </summary>
		[Register("canChildScrollUp", "()Z", "GetCanChildScrollUpHandler")]
		public virtual bool CanChildScrollUp()
		{
			if (id_canChildScrollUp == IntPtr.Zero)
				id_canChildScrollUp = JNIEnv.GetMethodID(class_ref, "canChildScrollUp", "()Z");
			if (GetType() == ThresholdType)
				return JNIEnv.CallBooleanMethod(Handle, id_canChildScrollUp);
			return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "canChildScrollUp", "()Z"));
		}

		static Delegate GetLetCaptureChildViewHandler()
		{
			if (cb_letCaptureChildView == null)
				cb_letCaptureChildView = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_LetCaptureChildView);
			return cb_letCaptureChildView;
		}

		static bool n_LetCaptureChildView(IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<SwipeBackLayout>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.LetCaptureChildView();
		}

		/// <summary>
		/// Forwards to the Java letCaptureChildView and returns its boolean with the same virtual
		/// or nonvirtual dispatch as the methods above.
		/// </summary>
		[Register("letCaptureChildView", "()Z", "GetLetCaptureChildViewHandler")]
		public virtual bool LetCaptureChildView()
		{
			if (id_letCaptureChildView == IntPtr.Zero)
				id_letCaptureChildView = JNIEnv.GetMethodID(class_ref, "letCaptureChildView", "()Z");
			if (GetType() == ThresholdType)
				return JNIEnv.CallBooleanMethod(Handle, id_letCaptureChildView);
			return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "letCaptureChildView", "()Z"));
		}

		static Delegate GetOnLayout_ZIIIIHandler()
		{
			if (cb_onLayout_ZIIII == null)
				cb_onLayout_ZIIII = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool, int, int, int, int>)n_OnLayout_ZIIII);
			return cb_onLayout_ZIIII;
		}

		static void n_OnLayout_ZIIII(IntPtr jnienv, IntPtr native__this, bool changed, int l, int t, int r, int b)
		{
			var __this = Java.Lang.Object.GetObject<SwipeBackLayout>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnLayout(changed, l, t, r, b);
		}

		/// <summary>
		/// Overrides ViewGroup.OnLayout by handing the changed flag and the left, top, right and
		/// bottom bounds to the Java onLayout in that order. The JValue array order must match the
		/// (ZIIII) signature exactly, or Java receives the bounds shifted.
		/// </summary>
		[Register("onLayout", "(ZIIII)V", "GetOnLayout_ZIIIIHandler")]
		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			if (id_onLayout_ZIIII == IntPtr.Zero)
				id_onLayout_ZIIII = JNIEnv.GetMethodID(class_ref, "onLayout", "(ZIIII)V");
			JValue[] __args = { new JValue(changed), new JValue(l), new JValue(t), new JValue(r), new JValue(b) };
			if (GetType() == ThresholdType)
				JNIEnv.CallVoidMethod(Handle, id_onLayout_ZIIII, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "onLayout", "(ZIIII)V"), __args);
		}

		static Delegate GetSetDragDirectMode_Lcom_liuguangqiang_swipeback_SwipeBackLayout_DragDirectMode_Handler()
		{
			if (cb_setDragDirectMode == null)
				cb_setDragDirectMode = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetDragDirectMode);
			return cb_setDragDirectMode;
		}

		/// <summary>
		/// Java passes the enum as a handle; it is wrapped without taking ownership because the
		/// reference belongs to the calling Java frame.
		/// </summary>
		static void n_SetDragDirectMode(IntPtr jnienv, IntPtr native__this, IntPtr native_dragDirectMode)
		{
			var __this = Java.Lang.Object.GetObject<SwipeBackLayout>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var dragDirectMode = Java.Lang.Object.GetObject<DragDirectMode>(native_dragDirectMode, JniHandleOwnership.DoNotTransfer);
			__this.SetDragDirectMode(dragDirectMode);
		}

		/// <summary>
		/// Sends the chosen DragDirectMode constant to the Java layout. The signature constant is
		/// shared by the ID lookup and the nonvirtual branch so both resolve the same method.
		/// </summary>
		[Register("setDragDirectMode", "(Lcom/liuguangqiang/swipeback/SwipeBackLayout$DragDirectMode;)V", "GetSetDragDirectMode_Lcom_liuguangqiang_swipeback_SwipeBackLayout_DragDirectMode_Handler")]
		public virtual void SetDragDirectMode(DragDirectMode dragDirectMode)
		{
			const string signature = "(Lcom/liuguangqiang/swipeback/SwipeBackLayout$DragDirectMode;)V";
			if (id_setDragDirectMode == IntPtr.Zero)
				id_setDragDirectMode = JNIEnv.GetMethodID(class_ref, "setDragDirectMode", signature);
			JValue[] __args = { new JValue(dragDirectMode) };
			if (GetType() == ThresholdType)
				JNIEnv.CallVoidMethod(Handle, id_setDragDirectMode, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setDragDirectMode", signature), __args);
		}

		static Delegate GetSetDragEdge_Lcom_liuguangqiang_swipeback_SwipeBackLayout_DragEdge_Handler()
		{
			if (cb_setDragEdge == null)
				cb_setDragEdge = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetDragEdge);
			return cb_setDragEdge;
		}

		static void n_SetDragEdge(IntPtr jnienv, IntPtr native__this, IntPtr native_dragEdge)
		{
			var __this = Java.Lang.Object.GetObject<SwipeBackLayout>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var dragEdge = Java.Lang.Object.GetObject<DragEdge>(native_dragEdge, JniHandleOwnership.DoNotTransfer);
			__this.SetDragEdge(dragEdge);
		}

		/// <summary>
		/// Sends the chosen DragEdge constant to the Java layout; dispatch follows the same virtual
		/// or nonvirtual rule as the other setters.
		/// </summary>
		[Register("setDragEdge", "(Lcom/liuguangqiang/swipeback/SwipeBackLayout$DragEdge;)V", "GetSetDragEdge_Lcom_liuguangqiang_swipeback_SwipeBackLayout_DragEdge_Handler")]
		public virtual void SetDragEdge(DragEdge dragEdge)
		{
			const string signature = "(Lcom/liuguangqiang/swipeback/SwipeBackLayout$DragEdge;)V";
			if (id_setDragEdge == IntPtr.Zero)
				id_setDragEdge = JNIEnv.GetMethodID(class_ref, "setDragEdge", signature);
			JValue[] __args = { new JValue(dragEdge) };
			if (GetType() == ThresholdType)
				JNIEnv.CallVoidMethod(Handle, id_setDragEdge, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setDragEdge", signature), __args);
		}

		static Delegate GetSetEnableFlingBack_ZHandler()
		{
			if (cb_setEnableFlingBack_Z == null)
				cb_setEnableFlingBack_Z = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>)n_SetEnableFlingBack_Z);
			return cb_setEnableFlingBack_Z;
		}

		static void n_SetEnableFlingBack_Z(IntPtr jnienv, IntPtr native__this, bool b)
		{
			var __this = Java.Lang.Object.GetObject<SwipeBackLayout>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetEnableFlingBack(b);
		}

		/// <summary>
		/// Passes the flag straight through to setEnableFlingBack; no state is kept on the managed
		/// side.
		/// </summary>
		[Register("setEnableFlingBack", "(Z)V", "GetSetEnableFlingBack_ZHandler")]
		public virtual void SetEnableFlingBack(bool b)
		{
			if (id_setEnableFlingBack_Z == IntPtr.Zero)
				id_setEnableFlingBack_Z = JNIEnv.GetMethodID(class_ref, "setEnableFlingBack", "(Z)V");
			JValue[] __args = { new JValue(b) };
			if (GetType() == ThresholdType)
				JNIEnv.CallVoidMethod(Handle, id_setEnableFlingBack_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setEnableFlingBack", "(Z)V"), __args);
		}

		static Delegate GetSetEnablePullToBack_ZHandler()
		{
			if (cb_setEnablePullToBack_Z == null)
				cb_setEnablePullToBack_Z = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>)n_SetEnablePullToBack_Z);
			return cb_setEnablePullToBack_Z;
		}

		static void n_SetEnablePullToBack_Z(IntPtr jnienv, IntPtr native__this, bool b)
		{
			var __this = Java.Lang.Object.GetObject<SwipeBackLayout>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetEnablePullToBack(b);
		}

		/// <summary>
		/// Passes the flag straight through to setEnablePullToBack; no state is kept on the managed
		/// side.
		/// </summary>
		[Register("setEnablePullToBack", "(Z)V", "GetSetEnablePullToBack_ZHandler")]
		public virtual void SetEnablePullToBack(bool b)
		{
			if (id_setEnablePullToBack_Z == IntPtr.Zero)
				id_setEnablePullToBack_Z = JNIEnv.GetMethodID(class_ref, "setEnablePullToBack", "(Z)V");
			JValue[] __args = { new JValue(b) };
			if (GetType() == ThresholdType)
				JNIEnv.CallVoidMethod(Handle, id_setEnablePullToBack_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setEnablePullToBack", "(Z)V"), __args);
		}

		static Delegate GetSetFinishAnchor_FHandler()
		{
			if (cb_setFinishAnchor_F == null)
				cb_setFinishAnchor_F = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, float>)n_SetFinishAnchor_F);
			return cb_setFinishAnchor_F;
		}

		static void n_SetFinishAnchor_F(IntPtr jnienv, IntPtr native__this, float offset)
		{
			var __this = Java.Lang.Object.GetObject<SwipeBackLayout>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetFinishAnchor(offset);
		}

		/// <summary>
		/// Forwards the float offset unchanged; the value is not checked or clamped here, so any
		/// range rule is whatever the Java setter applies.
		/// </summary>
		[Register("setFinishAnchor", "(F)V", "GetSetFinishAnchor_FHandler")]
		public virtual void SetFinishAnchor(float offset)
		{
			if (id_setFinishAnchor_F == IntPtr.Zero)
				id_setFinishAnchor_F = JNIEnv.GetMethodID(class_ref, "setFinishAnchor", "(F)V");
			JValue[] __args = { new JValue(offset) };
			if (GetType() == ThresholdType)
				JNIEnv.CallVoidMethod(Handle, id_setFinishAnchor_F, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setFinishAnchor", "(F)V"), __args);
		}

		static Delegate GetSetOnPullToBackListener_Lcom_liuguangqiang_swipeback_SwipeBackLayout_SwipeBackListener_Handler()
		{
			if (cb_setOnPullToBackListener == null)
				cb_setOnPullToBackListener = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetOnPullToBackListener);
			return cb_setOnPullToBackListener;
		}

		static void n_SetOnPullToBackListener(IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = Java.Lang.Object.GetObject<SwipeBackLayout>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var listener = Java.Lang.Object.GetObject<ISwipeBackListener>(native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnPullToBackListener(listener);
		}

		/// <summary>
		/// Marked obsolete, yet it takes the same listener type as SetOnSwipeBackListener and is
		/// what the PullToBack event installs through. Passing null is how that event clears the
		/// Java listener.
		/// </summary>
		[Register("setOnPullToBackListener", "(Lcom/liuguangqiang/swipeback/SwipeBackLayout$SwipeBackListener;)V", "GetSetOnPullToBackListener_Lcom_liuguangqiang_swipeback_SwipeBackLayout_SwipeBackListener_Handler")]
		[Obsolete("deprecated")]
		public virtual void SetOnPullToBackListener(ISwipeBackListener listener)
		{
			const string signature = "(Lcom/liuguangqiang/swipeback/SwipeBackLayout$SwipeBackListener;)V";
			if (id_setOnPullToBackListener == IntPtr.Zero)
				id_setOnPullToBackListener = JNIEnv.GetMethodID(class_ref, "setOnPullToBackListener", signature);
			JValue[] __args = { new JValue(listener) };
			if (GetType() == ThresholdType)
				JNIEnv.CallVoidMethod(Handle, id_setOnPullToBackListener, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setOnPullToBackListener", signature), __args);
		}

		static Delegate GetSetOnSwipeBackCompleteListener_Lcom_liuguangqiang_swipeback_SwipeBackLayout_SwipeBackCompleteListener_Handler()
		{
			if (cb_setOnSwipeBackCompleteListener == null)
				cb_setOnSwipeBackCompleteListener = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetOnSwipeBackCompleteListener);
			return cb_setOnSwipeBackCompleteListener;
		}

		static void n_SetOnSwipeBackCompleteListener(IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = Java.Lang.Object.GetObject<SwipeBackLayout>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var listener = Java.Lang.Object.GetObject<ISwipeBackCompleteListener>(native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnSwipeBackCompleteListener(listener);
		}

		/// <summary>
		/// Installs the listener that receives both swipe-completed and position-changed callbacks.
		/// Both the SwipeCompleted and ViewPositionChanged events call this with one shared
		/// implementor, or with null once neither has handlers.
		/// </summary>
		[Register("setOnSwipeBackCompleteListener", "(Lcom/liuguangqiang/swipeback/SwipeBackLayout$SwipeBackCompleteListener;)V", "GetSetOnSwipeBackCompleteListener_Lcom_liuguangqiang_swipeback_SwipeBackLayout_SwipeBackCompleteListener_Handler")]
		public virtual void SetOnSwipeBackCompleteListener(ISwipeBackCompleteListener listener)
		{
			const string signature = "(Lcom/liuguangqiang/swipeback/SwipeBackLayout$SwipeBackCompleteListener;)V";
			if (id_setOnSwipeBackCompleteListener == IntPtr.Zero)
				id_setOnSwipeBackCompleteListener = JNIEnv.GetMethodID(class_ref, "setOnSwipeBackCompleteListener", signature);
			JValue[] __args = { new JValue(listener) };
			if (GetType() == ThresholdType)
				JNIEnv.CallVoidMethod(Handle, id_setOnSwipeBackCompleteListener, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setOnSwipeBackCompleteListener", signature), __args);
		}

		static Delegate GetSetOnSwipeBackListener_Lcom_liuguangqiang_swipeback_SwipeBackLayout_SwipeBackListener_Handler()
		{
			if (cb_setOnSwipeBackListener == null)
				cb_setOnSwipeBackListener = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetOnSwipeBackListener);
			return cb_setOnSwipeBackListener;
		}

		static void n_SetOnSwipeBackListener(IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = Java.Lang.Object.GetObject<SwipeBackLayout>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var listener = Java.Lang.Object.GetObject<ISwipeBackListener>(native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnSwipeBackListener(listener);
		}

		/// <summary>
		/// Installs the position listener used by the SwipeBack event; the event passes null here
		/// when its last handler is removed.
		/// </summary>
		[Register("setOnSwipeBackListener", "(Lcom/liuguangqiang/swipeback/SwipeBackLayout$SwipeBackListener;)V", "GetSetOnSwipeBackListener_Lcom_liuguangqiang_swipeback_SwipeBackLayout_SwipeBackListener_Handler")]
		public virtual void SetOnSwipeBackListener(ISwipeBackListener listener)
		{
			const string signature = "(Lcom/liuguangqiang/swipeback/SwipeBackLayout$SwipeBackListener;)V";
			if (id_setOnSwipeBackListener == IntPtr.Zero)
				id_setOnSwipeBackListener = JNIEnv.GetMethodID(class_ref, "setOnSwipeBackListener", signature);
			JValue[] __args = { new JValue(listener) };
			if (GetType() == ThresholdType)
				JNIEnv.CallVoidMethod(Handle, id_setOnSwipeBackListener, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setOnSwipeBackListener", signature), __args);
		}

		static Delegate GetSetScrollChild_Landroid_view_View_Handler()
		{
			if (cb_setScrollChild == null)
				cb_setScrollChild = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetScrollChild);
			return cb_setScrollChild;
		}

		static void n_SetScrollChild(IntPtr jnienv, IntPtr native__this, IntPtr native_view)
		{
			var __this = Java.Lang.Object.GetObject<SwipeBackLayout>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var view = Java.Lang.Object.GetObject<View>(native_view, JniHandleOwnership.DoNotTransfer);
			__this.SetScrollChild(view);
		}

		/// <summary>
		/// Hands the view whose scroll position the layout consults to the Java setScrollChild.
		/// </summary>
		[Register("setScrollChild", "(Landroid/view/View;)V", "GetSetScrollChild_Landroid_view_View_Handler")]
		public virtual void SetScrollChild(View view)
		{
			if (id_setScrollChild == IntPtr.Zero)
				id_setScrollChild = JNIEnv.GetMethodID(class_ref, "setScrollChild", "(Landroid/view/View;)V");
			JValue[] __args = { new JValue(view) };
			if (GetType() == ThresholdType)
				JNIEnv.CallVoidMethod(Handle, id_setScrollChild, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setScrollChild", "(Landroid/view/View;)V"), __args);
		}

		/// <summary>
		/// Managed event over the Java pull-to-back listener; each callback delivers the two
		/// position floats as SwipeBackEventArgs.
		/// </summary>
		public event EventHandler<SwipeBackEventArgs> PullToBack
		{
			add{ AddHandler(value); }
			remove{ RemoveHandler(value); }
		}

		/// <summary>
		/// The helper reuses the implementor held in the weak reference while it is alive;
		/// otherwise it creates one, passes it to SetOnPullToBackListener and stores it. The
		/// handler is then added to that implementor's delegate.
		/// </summary>
		private void AddHandler(EventHandler<SwipeBackEventArgs> handler)
		{
			EventHelper.AddEventHandler<ISwipeBackListener, ISwipeBackListenerImplementor>(
				ref weak_implementor_SetOnPullToBackListener,
				__CreateISwipeBackListenerImplementor,
				SetOnPullToBackListener,
				__h => __h.Handler += handler);
		}

		/// <summary>
		/// Removes the handler from the live implementor. When __IsEmpty reports no handlers left,
		/// the Java listener is cleared by passing null to the setter.
		/// </summary>
		private void RemoveHandler (EventHandler<SwipeBackEventArgs> handler)
		{
			EventHelper.RemoveEventHandler<ISwipeBackListener, ISwipeBackListenerImplementor>(
				ref weak_implementor_SetOnPullToBackListener,
				ISwipeBackListenerImplementor.__IsEmpty,
				__v => SetOnPullToBackListener(null),
				__h => __h.Handler -= handler);
		}

		/// <summary>
		/// Same shape as PullToBack but through SetOnSwipeBackListener and its own weak reference,
		/// so handlers of the two events never share an implementor.
		/// </summary>
		public event EventHandler<SwipeBackEventArgs> SwipeBack
		{
			add { AddSwipeBackHandler(value); }
			remove { RemoveSwipeBackHandler(value); }
		}

		private void AddSwipeBackHandler(EventHandler<SwipeBackEventArgs> handler)
		{
			EventHelper.AddEventHandler<ISwipeBackListener, ISwipeBackListenerImplementor>(
				ref weak_implementor_SetOnSwipeBackListener,
				__CreateISwipeBackListenerImplementor,
				SetOnSwipeBackListener,
				__h => __h.Handler += handler);
		}

		private void RemoveSwipeBackHandler(EventHandler<SwipeBackEventArgs> handler)
		{
			EventHelper.RemoveEventHandler<ISwipeBackListener, ISwipeBackListenerImplementor>(
				ref weak_implementor_SetOnSwipeBackListener,
				ISwipeBackListenerImplementor.__IsEmpty,
				__v => SetOnSwipeBackListener(null),
				__h => __h.Handler -= handler);
		}

		/// <summary>
		/// Factory shared by PullToBack and SwipeBack; the layout itself becomes the sender of
		/// every raised event.
		/// </summary>
		private ISwipeBackListenerImplementor __CreateISwipeBackListenerImplementor()
		{
			return new ISwipeBackListenerImplementor(this);
		}


		/// <summary>
		/// Raised when the Java layout reports a finished swipe. Its handlers live on the same
		/// implementor as ViewPositionChanged.
		/// </summary>
		public event EventHandler SwipeCompleted
		{
			add { AddSwipeCompletedHandler(value); }
			remove { RemoveSwipeCompletedHandler(value); }
		}

		private void AddSwipeCompletedHandler (EventHandler handler)
		{
			EventHelper.AddEventHandler<ISwipeBackCompleteListener, ISwipeBackCompleteListenerImplementor>(
				ref weak_implementor_SetOnSwipeBackCompleteListener,
				__CreateISwipeBackCompleteListenerImplementor,
				SetOnSwipeBackCompleteListener,
				__h => __h.OnSwipeCompletedHandler += handler);
		}

		/// <summary>
		/// Example: with one SwipeCompleted handler and one ViewPositionChanged handler, removing
		/// the SwipeCompleted one leaves OnViewPositionChangedHandler set, so __IsEmpty is false
		/// and the Java listener stays installed. Removing the second handler makes both delegates
		/// null, and the setter is then called with null.
		/// </summary>
		private void RemoveSwipeCompletedHandler(EventHandler handler)
		{
			EventHelper.RemoveEventHandler<ISwipeBackCompleteListener, ISwipeBackCompleteListenerImplementor>(
				ref weak_implementor_SetOnSwipeBackCompleteListener,
				ISwipeBackCompleteListenerImplementor.__IsEmpty,
				__v => SetOnSwipeBackCompleteListener(null),
				__h => __h.OnSwipeCompletedHandler -= handler);
		}

		/// <summary>
		/// Reports position changes from the complete listener as ViewPositionChangedEventArgs;
		/// adding a handler installs the shared implementor if none is alive.
		/// </summary>
		public event EventHandler<ViewPositionChangedEventArgs> ViewPositionChanged
		{
			add { AddViewPositionChangedHandler(value);	}
			remove { RemoveViewPositionChangedHandler(value); }
		}

		private void AddViewPositionChangedHandler(EventHandler<ViewPositionChangedEventArgs> handler)
		{
			EventHelper.AddEventHandler<ISwipeBackCompleteListener, ISwipeBackCompleteListenerImplementor>(
				ref weak_implementor_SetOnSwipeBackCompleteListener,
				__CreateISwipeBackCompleteListenerImplementor,
				SetOnSwipeBackCompleteListener,
				__h => __h.OnViewPositionChangedHandler += handler);
		}

		private void RemoveViewPositionChangedHandler(EventHandler<ViewPositionChangedEventArgs> handler)
		{
			EventHelper.RemoveEventHandler<ISwipeBackCompleteListener, ISwipeBackCompleteListenerImplementor>(
				ref weak_implementor_SetOnSwipeBackCompleteListener,
				ISwipeBackCompleteListenerImplementor.__IsEmpty,
				__v => SetOnSwipeBackCompleteListener(null),
				__h => __h.OnViewPositionChangedHandler -= handler);
		}


		/// <summary>
		/// Factory for the shared complete-listener implementor, again with the layout as sender.
		/// </summary>
		private ISwipeBackCompleteListenerImplementor __CreateISwipeBackCompleteListenerImplementor()
		{
			return new ISwipeBackCompleteListenerImplementor(this);
		}

		/// <summary>
		/// Wrapper for the Java drag-direction enum. Its constants are fetched from Java static
		/// fields on every read rather than kept in managed fields.
		/// </summary>
		[Register("com/liuguangqiang/swipeback/SwipeBackLayout$DragDirectMode", DoNotGenerateAcw = true)]
		public sealed class DragDirectMode : Java.Lang.Enum
		{
			/// <summary>
			/// JNI type descriptor of the enum, used for every static field lookup below so each
			/// field resolves to this enum type.
			/// </summary>
			const string FieldSignature = "Lcom/liuguangqiang/swipeback/SwipeBackLayout$DragDirectMode;";

			static IntPtr EDGE_jfieldId;
			static IntPtr HORIZONTAL_jfieldId;
			static IntPtr VERTICAL_jfieldId;
			internal static IntPtr java_class_handle;
			static IntPtr id_valueOf_Ljava_lang_String_;
			static IntPtr id_values;

			/// <summary>
			/// Looks up the EDGE field ID once, then reads the field on each access;
			/// TransferLocalRef hands the returned local reference to the managed wrapper.
			/// </summary>
			[Register("EDGE")]
			public static DragDirectMode Edge
			{
				get
				{
					if (EDGE_jfieldId == IntPtr.Zero)
						EDGE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "EDGE", FieldSignature);
					IntPtr value = JNIEnv.GetStaticObjectField(class_ref, EDGE_jfieldId);
					return Java.Lang.Object.GetObject<DragDirectMode>(value, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("HORIZONTAL")]
			public static DragDirectMode Horizontal
			{
				get
				{
					if (HORIZONTAL_jfieldId == IntPtr.Zero)
						HORIZONTAL_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "HORIZONTAL", FieldSignature);
					IntPtr value = JNIEnv.GetStaticObjectField(class_ref, HORIZONTAL_jfieldId);
					return Java.Lang.Object.GetObject<DragDirectMode>(value, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("VERTICAL")]
			public static DragDirectMode Vertical
			{
				get
				{
					if (VERTICAL_jfieldId == IntPtr.Zero)
						VERTICAL_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "VERTICAL", FieldSignature);
					IntPtr value = JNIEnv.GetStaticObjectField(class_ref, VERTICAL_jfieldId);
					return Java.Lang.Object.GetObject<DragDirectMode>(value, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Resolved through its own cached handle, separate from the outer layout's class
			/// handle.
			/// </summary>
			internal static IntPtr class_ref
			{
				get { return JNIEnv.FindClass("com/liuguangqiang/swipeback/SwipeBackLayout$DragDirectMode", ref java_class_handle); }
			}

			protected override IntPtr ThresholdClass
			{
				get { return class_ref; }
			}

			protected override Type ThresholdType
			{
				get { return typeof(DragDirectMode); }
			}

			/// <summary>
			/// Internal because instances only come from Java: the constant properties, ValueOf and
			/// Values wrap existing Java objects.
			/// </summary>
			internal DragDirectMode(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			/// <summary>
			/// Converts a constant name to the Java enum value through the static valueOf. What
			/// happens for an unknown name is up to the Java method.
			/// </summary>
			[Register("valueOf", "(Ljava/lang/String;)Lcom/liuguangqiang/swipeback/SwipeBackLayout$DragDirectMode;", "")]
			public static DragDirectMode ValueOf(string name)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "valueOf", "(Ljava/lang/String;)Lcom/liuguangqiang/swipeback/SwipeBackLayout$DragDirectMode;");
				// The Java string is a local reference; the finally block deletes it whether or
				// not valueOf throws, so repeated calls do not pile up local references.
				IntPtr native_name = JNIEnv.NewString(name);
				try
				{
					JValue[] __args = { new JValue(native_name) };
					return Java.Lang.Object.GetObject<DragDirectMode>(JNIEnv.CallStaticObjectMethod(class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				}
				finally
				{
					JNIEnv.DeleteLocalRef(native_name);
				}
			}

			/// <summary>
			/// Calls the static values() and converts the returned Java array into a managed array
			/// of wrappers, taking ownership of the array reference.
			/// </summary>
			[Register("values", "()[Lcom/liuguangqiang/swipeback/SwipeBackLayout$DragDirectMode;", "")]
			public static DragDirectMode[] Values()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID(class_ref, "values", "()[Lcom/liuguangqiang/swipeback/SwipeBackLayout$DragDirectMode;");
				return (DragDirectMode[])JNIEnv.GetArray(JNIEnv.CallStaticObjectMethod(class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof(DragDirectMode));
			}
		}

		/// <summary>
		/// Wrapper for the Java drag-edge enum, with the same lookup and ownership rules as
		/// DragDirectMode.
		/// </summary>
		[Register("com/liuguangqiang/swipeback/SwipeBackLayout$DragEdge", DoNotGenerateAcw = true)]
		public sealed class DragEdge : Java.Lang.Enum
		{
			const string FieldSignature = "Lcom/liuguangqiang/swipeback/SwipeBackLayout$DragEdge;";

			static IntPtr BOTTOM_jfieldId;
			static IntPtr LEFT_jfieldId;
			static IntPtr RIGHT_jfieldId;
			static IntPtr TOP_jfieldId;
			internal static IntPtr java_class_handle;
			static IntPtr id_valueOf_Ljava_lang_String_;
			static IntPtr id_values;

			/// <summary>
			/// Reads the BOTTOM constant; the field ID is cached after the first access, the value
			/// is fetched each time.
			/// </summary>
			[Register("BOTTOM")]
			public static DragEdge Bottom
			{
				get
				{
					if (BOTTOM_jfieldId == IntPtr.Zero)
						BOTTOM_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "BOTTOM", FieldSignature);
					IntPtr value = JNIEnv.GetStaticObjectField(class_ref, BOTTOM_jfieldId);
					return Java.Lang.Object.GetObject<DragEdge>(value, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("LEFT")]
			public static DragEdge Left
			{
				get
				{
					if (LEFT_jfieldId == IntPtr.Zero)
						LEFT_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "LEFT", FieldSignature);
					IntPtr value = JNIEnv.GetStaticObjectField(class_ref, LEFT_jfieldId);
					return Java.Lang.Object.GetObject<DragEdge>(value, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("RIGHT")]
			public static DragEdge Right
			{
				get
				{
					if (RIGHT_jfieldId == IntPtr.Zero)
						RIGHT_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "RIGHT", FieldSignature);
					IntPtr value = JNIEnv.GetStaticObjectField(class_ref, RIGHT_jfieldId);
					return Java.Lang.Object.GetObject<DragEdge>(value, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("TOP")]
			public static DragEdge Top
			{
				get
				{
					if (TOP_jfieldId == IntPtr.Zero)
						TOP_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "TOP", FieldSignature);
					IntPtr value = JNIEnv.GetStaticObjectField(class_ref, TOP_jfieldId);
					return Java.Lang.Object.GetObject<DragEdge>(value, JniHandleOwnership.TransferLocalRef);
				}
			}

			internal static IntPtr class_ref
			{
				get { return JNIEnv.FindClass("com/liuguangqiang/swipeback/SwipeBackLayout$DragEdge", ref java_class_handle); }
			}

			protected override IntPtr ThresholdClass
			{
				get { return class_ref; }
			}

			protected override Type ThresholdType
			{
				get { return typeof(DragEdge); }
			}

			internal DragEdge(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			/// <summary>
			/// Name-to-constant lookup through the static valueOf, deleting the temporary Java
			/// string afterwards.
			/// </summary>
			[Register("valueOf", "(Ljava/lang/String;)Lcom/liuguangqiang/swipeback/SwipeBackLayout$DragEdge;", "")]
			public static DragEdge ValueOf(string name)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "valueOf", "(Ljava/lang/String;)Lcom/liuguangqiang/swipeback/SwipeBackLayout$DragEdge;");
				IntPtr native_name = JNIEnv.NewString(name);
				try
				{
					JValue[] __args = { new JValue(native_name) };
					return Java.Lang.Object.GetObject<DragEdge>(JNIEnv.CallStaticObjectMethod(class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				}
				finally
				{
					JNIEnv.DeleteLocalRef(native_name);
				}
			}

			/// <summary>
			/// Returns every drag-edge constant as a managed array.
			/// </summary>
			[Register("values", "()[Lcom/liuguangqiang/swipeback/SwipeBackLayout$DragEdge;", "")]
			public static DragEdge[] Values()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID(class_ref, "values", "()[Lcom/liuguangqiang/swipeback/SwipeBackLayout$DragEdge;");
				return (DragEdge[])JNIEnv.GetArray(JNIEnv.CallStaticObjectMethod(class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof(DragEdge));
			}
		}

		/// <summary>
		/// Lets a listener object created on the Java side be used as the managed
		/// ISwipeBackCompleteListener; each call goes straight to the Java object.
		/// </summary>
		[Register("com/liuguangqiang/swipeback/SwipeBackLayout$SwipeBackCompleteListener", DoNotGenerateAcw = true)]
		internal class ISwipeBackCompleteListenerInvoker : Java.Lang.Object, ISwipeBackCompleteListener
		{
			/// <summary>
			/// Interface class reference used only by Validate to check that a handle really
			/// implements the listener interface.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass("com/liuguangqiang/swipeback/SwipeBackLayout$SwipeBackCompleteListener");

			/// <summary>
			/// Per-instance global reference to the actual runtime class of the wrapped object. The
			/// method ID fields below are per instance as well because they are resolved against
			/// this class.
			/// </summary>
			IntPtr class_ref;
			static Delegate cb_onSwipeCompleted;
			IntPtr id_onSwipeCompleted;
			static Delegate cb_onViewPositionChanged_FF;
			IntPtr id_onViewPositionChanged_FF;

			protected override IntPtr ThresholdClass
			{
				get { return class_ref; }
			}

			protected override Type ThresholdType
			{
				get { return typeof(ISwipeBackCompleteListenerInvoker); }
			}

			public static ISwipeBackCompleteListener GetObject(IntPtr handle, JniHandleOwnership transfer)
			{
				return Java.Lang.Object.GetObject<ISwipeBackCompleteListener>(handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor sees the handle; anything that is not an instance
			/// of the listener interface is rejected with InvalidCastException naming both types.
			/// </summary>
			static IntPtr Validate(IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
					throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance(handle), "com.liuguangqiang.swipeback.SwipeBackLayout.SwipeBackCompleteListener"));
				return handle;
			}

			/// <summary>
			/// Releases the global class reference, then zeroes it so a second Dispose does not
			/// delete it again.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef(class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose(disposing);
			}

			/// <summary>
			/// GetObjectClass returns a local reference; it is promoted to a global one so
			/// class_ref stays valid after this call, and the local reference is deleted right
			/// away.
			/// </summary>
			public ISwipeBackCompleteListenerInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass(Handle);
				class_ref = JNIEnv.NewGlobalRef(local_ref);
				JNIEnv.DeleteLocalRef(local_ref);
			}

			static Delegate GetOnSwipeCompletedHandler()
			{
				if (cb_onSwipeCompleted == null)
					cb_onSwipeCompleted = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_OnSwipeCompleted);
				return cb_onSwipeCompleted;
			}

			/// <summary>
			/// Called from Java into a managed implementation of the interface; it finds that
			/// object and invokes its OnSwipeCompleted.
			/// </summary>
			static void n_OnSwipeCompleted(IntPtr jnienv, IntPtr native__this)
			{
				var __this = Java.Lang.Object.GetObject<ISwipeBackCompleteListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnSwipeCompleted();
			}

			/// <summary>
			/// Calls onSwipeCompleted on the Java listener, resolving the method ID against the
			/// object's own class on first use.
			/// </summary>
			public void OnSwipeCompleted()
			{
				if (id_onSwipeCompleted == IntPtr.Zero)
					id_onSwipeCompleted = JNIEnv.GetMethodID(class_ref, "onSwipeCompleted", "()V");
				JNIEnv.CallVoidMethod(Handle, id_onSwipeCompleted);
			}

			static Delegate GetOnViewPositionChanged_FFHandler()
			{
				if (cb_onViewPositionChanged_FF == null)
					cb_onViewPositionChanged_FF = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, float, float>)n_OnViewPositionChanged_FF);
				return cb_onViewPositionChanged_FF;
			}

			static void n_OnViewPositionChanged_FF(IntPtr jnienv, IntPtr native__this, float p0, float p1)
			{
				var __this = Java.Lang.Object.GetObject<ISwipeBackCompleteListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnViewPositionChanged(p0, p1);
			}

			/// <summary>
			/// Packs the two floats in order and calls the Java onViewPositionChanged on the
			/// wrapped listener.
			/// </summary>
			public void OnViewPositionChanged(float p0, float p1)
			{
				if (id_onViewPositionChanged_FF == IntPtr.Zero)
					id_onViewPositionChanged_FF = JNIEnv.GetMethodID(class_ref, "onViewPositionChanged", "(FF)V");
				JValue[] __args = { new JValue(p0), new JValue(p1) };
				JNIEnv.CallVoidMethod(Handle, id_onViewPositionChanged_FF, __args);
			}
		}

		/// <summary>
		/// Carries the two floats from onViewPositionChanged unchanged; P0 and P1 follow the Java
		/// argument order.
		/// </summary>
		public class ViewPositionChangedEventArgs : EventArgs
		{
			float p0;
			float p1;

			public ViewPositionChangedEventArgs(float p0, float p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			public float P0
			{
				get { return p0; }
			}

			public float P1
			{
				get { return p1; }
			}
		}

		/// <summary>
		/// Java-visible listener object that turns the two Java callbacks into managed events. The
		/// layout holds it only through a weak reference, so the Java layout's reference to it
		/// keeps it reachable while installed.
		/// </summary>
		[Register("mono/com/liuguangqiang/swipeback/SwipeBackLayout_SwipeBackCompleteListenerImplementor")]
		internal sealed class ISwipeBackCompleteListenerImplementor : Java.Lang.Object, ISwipeBackCompleteListener
		{
			object sender;

			/// <summary>
			/// Public delegates that the layout's add and remove accessors combine into; either may
			/// be null independently.
			/// </summary>
			public EventHandler OnSwipeCompletedHandler;
			public EventHandler<ViewPositionChangedEventArgs> OnViewPositionChangedHandler;

			/// <summary>
			/// Creates the Java peer of the registered implementor type with its no-argument
			/// constructor before storing the sender.
			/// </summary>
			public ISwipeBackCompleteListenerImplementor(object sender)
				: base(JNIEnv.StartCreateInstance("mono/com/liuguangqiang/swipeback/SwipeBackLayout_SwipeBackCompleteListenerImplementor", "()V", Array.Empty<JValue>()), JniHandleOwnership.TransferLocalRef)
			{
				JNIEnv.FinishCreateInstance(Handle, "()V", Array.Empty<JValue>());
				this.sender = sender;
			}

			public void OnSwipeCompleted()
			{
				// Copying the delegate first means a handler removed between the null check and
				// the call cannot turn it into a null invocation.
				var handler = OnSwipeCompletedHandler;
				if (handler != null)
					handler(sender, new EventArgs());
			}

			public void OnViewPositionChanged(float p0, float p1)
			{
				var handler = OnViewPositionChangedHandler;
				if (handler != null)
					handler(sender, new ViewPositionChangedEventArgs(p0, p1));
			}

			/// <summary>
			/// True only when both delegates are null, which is the point where the Java listener
			/// may be cleared.
			/// </summary>
			internal static bool __IsEmpty(ISwipeBackCompleteListenerImplementor value)
			{
				return value.OnSwipeCompletedHandler == null && value.OnViewPositionChangedHandler == null;
			}
		}

		/// <summary>
		/// Managed view of a Java-side SwipeBackListener; it validates the handle and forwards its
		/// single callback to the Java object.
		/// </summary>
		[Register("com/liuguangqiang/swipeback/SwipeBackLayout$SwipeBackListener", DoNotGenerateAcw = true)]
		internal class ISwipeBackListenerInvoker : Java.Lang.Object, ISwipeBackListener
		{
			static IntPtr java_class_ref = JNIEnv.FindClass("com/liuguangqiang/swipeback/SwipeBackLayout$SwipeBackListener");

			IntPtr class_ref;
			static Delegate cb_onViewPositionChanged_FF;
			IntPtr id_onViewPositionChanged_FF;

			protected override IntPtr ThresholdClass
			{
				get { return class_ref; }
			}

			protected override Type ThresholdType
			{
				get { return typeof(ISwipeBackListenerInvoker); }
			}

			public static ISwipeBackListener GetObject(IntPtr handle, JniHandleOwnership transfer)
			{
				return Java.Lang.Object.GetObject<ISwipeBackListener>(handle, transfer);
			}

			static IntPtr Validate(IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
					throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance(handle), "com.liuguangqiang.swipeback.SwipeBackLayout.SwipeBackListener"));
				return handle;
			}

			protected override void Dispose(bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef(class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose(disposing);
			}

			/// <summary>
			/// Validates the handle, then keeps a global reference to its runtime class for method
			/// lookups, deleting the temporary local reference.
			/// </summary>
			public ISwipeBackListenerInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass(Handle);
				class_ref = JNIEnv.NewGlobalRef(local_ref);
				JNIEnv.DeleteLocalRef(local_ref);
			}

			static Delegate GetOnViewPositionChanged_FFHandler()
			{
				if (cb_onViewPositionChanged_FF == null)
					cb_onViewPositionChanged_FF = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, float, float>)n_OnViewPositionChanged_FF);
				return cb_onViewPositionChanged_FF;
			}

			static void n_OnViewPositionChanged_FF(IntPtr jnienv, IntPtr native__this, float p0, float p1)
			{
				var __this = Java.Lang.Object.GetObject<ISwipeBackListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnViewPositionChanged(p0, p1);
			}

			public void OnViewPositionChanged(float p0, float p1)
			{
				if (id_onViewPositionChanged_FF == IntPtr.Zero)
					id_onViewPositionChanged_FF = JNIEnv.GetMethodID(class_ref, "onViewPositionChanged", "(FF)V");
				JValue[] __args = { new JValue(p0), new JValue(p1) };
				JNIEnv.CallVoidMethod(Handle, id_onViewPositionChanged_FF, __args);
			}
		}

		/// <summary>
		/// Event data for PullToBack and SwipeBack: the two floats from onViewPositionChanged, kept
		/// in the order Java supplied them.
		/// </summary>
		public class SwipeBackEventArgs : EventArgs
		{
			float p0;
			float p1;

			public SwipeBackEventArgs(float p0, float p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			public float P0
			{
				get { return p0; }
			}

			public float P1
			{
				get { return p1; }
			}
		}

		/// <summary>
		/// Java-visible implementor used by both PullToBack and SwipeBack, each event owning a
		/// separate instance that raises its events with the layout as sender.
		/// </summary>
		[Register("mono/com/liuguangqiang/swipeback/SwipeBackLayout_SwipeBackListenerImplementor")]
		internal sealed class ISwipeBackListenerImplementor : Java.Lang.Object, ISwipeBackListener
		{
			object sender;

			public EventHandler<SwipeBackEventArgs> Handler;

			public ISwipeBackListenerImplementor(object sender)
				: base(JNIEnv.StartCreateInstance("mono/com/liuguangqiang/swipeback/SwipeBackLayout_SwipeBackListenerImplementor", "()V", Array.Empty<JValue>()), JniHandleOwnership.TransferLocalRef)
			{
				JNIEnv.FinishCreateInstance(Handle, "()V", Array.Empty<JValue>());
				this.sender = sender;
			}

			/// <summary>
			/// Each Java callback creates a fresh SwipeBackEventArgs; nothing happens when no
			/// handler is attached.
			/// </summary>
			public void OnViewPositionChanged(float p0, float p1)
			{
				var handler = Handler;
				if (handler != null)
					handler(sender, new SwipeBackEventArgs(p0, p1));
			}

			/// <summary>
			/// True once the last handler is removed, which makes the layout clear the
			/// corresponding Java listener.
			/// </summary>
			internal static bool __IsEmpty(ISwipeBackListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		/// <summary>
		/// Managed form of the Java complete listener. The Register entries tell the runtime which
		/// invoker and handler getters to use when a Java object or callback must be bound to this
		/// interface.
		/// </summary>
		[Register("com/liuguangqiang/swipeback/SwipeBackLayout$SwipeBackCompleteListener", "", "Com.Liuguangqiang.Swipeback.SwipeBackLayout/ISwipeBackCompleteListenerInvoker")]
		public interface ISwipeBackCompleteListener : IJavaObject, IDisposable
		{
			[Register("onSwipeCompleted", "()V", "GetOnSwipeCompletedHandler:Com.Liuguangqiang.Swipeback.SwipeBackLayout/ISwipeBackCompleteListenerInvoker, SwipeDismissBindingLibrary")]
			void OnSwipeCompleted();

			[Register("onViewPositionChanged", "(FF)V", "GetOnViewPositionChanged_FFHandler:Com.Liuguangqiang.Swipeback.SwipeBackLayout/ISwipeBackCompleteListenerInvoker, SwipeDismissBindingLibrary")]
			void OnViewPositionChanged(float p0, float p1);
		}

		/// <summary>
		/// Managed form of the Java position listener with its single callback, bound through
		/// ISwipeBackListenerInvoker.
		/// </summary>
		[Register("com/liuguangqiang/swipeback/SwipeBackLayout$SwipeBackListener", "", "Com.Liuguangqiang.Swipeback.SwipeBackLayout/ISwipeBackListenerInvoker")]
		public interface ISwipeBackListener : IJavaObject, IDisposable
		{
			[Register("onViewPositionChanged", "(FF)V", "GetOnViewPositionChanged_FFHandler:Com.Liuguangqiang.Swipeback.SwipeBackLayout/ISwipeBackListenerInvoker, SwipeDismissBindingLibrary")]
			void OnViewPositionChanged(float p0, float p1);
		}
	}
}
