/*
 * Exposes the Java TagNode of the org.htmlcleaner library to C# by forwarding every property and
 * method over JNI to the underlying Java object, together with a nested condition interface, its
 * invoker and four condition classes. Each forwarding member follows one path: resolve and cache a
 * JNI method ID, convert managed arguments into JNI references, then call the Java method
 * virtually when the object is exactly this binding type or non-virtually on ThresholdClass when
 * it is a managed subclass. Each member also has a static n_ callback and a Get…Handler factory,
 * named in its Register attribute, so Java can call back into a managed override. The class
 * handle, method IDs and callback delegates are static caches shared by all instances and filled
 * on first use. Local references created for arguments are deleted once the Java call has
 * returned, and returned references are handed to wrappers created with TransferLocalRef.
 */
using System;
using Android.Runtime;
using Java.Interop;
using System.Collections;
using System.Collections.Generic;
using Java.Lang;
using Java.IO;


namespace Org.Htmlcleaner
{
	// Metadata.xml XPath class reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']"
	[global::Android.Runtime.Register ("org/htmlcleaner/TagNode", DoNotGenerateAcw=true)]
	public class TagNode : global::Org.Htmlcleaner.TagToken, global::Org.Htmlcleaner.IHtmlNode {
		/// <summary>
		/// Cache for the Java class reference, filled by JNIEnv.FindClass through the ref parameter
		/// below; `new` hides the member of the same name on TagToken, so this type resolves its
		/// own Java class rather than the base one.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Passing java_class_handle by ref lets FindClass look up "org/htmlcleaner/TagNode" once
		/// and return the stored handle afterwards; every static method-ID lookup in this class
		/// goes through here.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/htmlcleaner/TagNode", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class whose implementation the non-virtual branches invoke when the managed
		/// object is a subclass of this binding.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every member: equality means the object is exactly TagNode,
		/// so ordinary virtual Java dispatch cannot loop back into managed code.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (TagNode); }
		}

		/// <summary>
		/// Wraps an existing Java object instead of creating one; transfer states whether this
		/// wrapper takes over and later releases the given reference or leaves it with the caller.
		/// </summary>
		protected TagNode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Constructor method ID for "(Ljava/lang/String;)V" (one String, returns void); looked up
		/// only on the exact-type path, on first use.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/constructor[@name='TagNode' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe TagNode (string p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when the managed peer is being attached to a Java object
			// that already exists; building a second Java instance here would orphan one of them.
			if (Handle != IntPtr.Zero)
				return;

			// The managed string becomes a Java string local reference; the finally block below
			// deletes it on every path, including the early return from the subclass branch and
			// any exception.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// For a managed subclass the Java peer class generated for that subclass must be
				// instantiated, so StartCreateInstance is given the runtime type and the
				// descriptor string instead of the cached ID, letting Java calls reach the
				// subclass's overrides.
				if (GetType () != typeof (TagNode)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;)V", new JValue (native_p0)),
							JniHandleOwnership.TransferLocalRef);
					// Start allocates the Java object, SetHandle registers this managed peer, and
					// only then Finish runs the Java constructor, so a callback made from inside
					// that constructor can already find this managed object.
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;)V", new JValue (native_p0));
					return;
				}

				// Exact-type path: the constructor ID is resolved against class_ref once and
				// reused by every later construction.
				if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, new JValue (native_p0)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				// Java only needs the string while the constructor runs; deleting the local
				// reference keeps repeated constructions from filling the JNI local reference
				// table.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Holds the delegate that Java invokes for getAttributes on a managed subclass; created at
		/// most once and reused.
		/// </summary>
		static Delegate cb_getAttributes;
#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of the Register attribute on the getter, so the runtime
		/// calls this factory when it binds native methods for a managed subclass; the delegate
		/// wraps n_GetAttributes.
		/// </summary>
		static Delegate GetGetAttributesHandler ()
		{
			if (cb_getAttributes == null)
				cb_getAttributes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAttributes);
			return cb_getAttributes;
		}

		/// <summary>
		/// Entry point from Java: it turns the raw this-pointer into the managed peer, reads the
		/// virtual Attributes property so any managed override runs, and turns the result back into
		/// a JNI reference.
		/// </summary>
		static IntPtr n_GetAttributes (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the this-reference belongs to the calling Java frame; the
			// managed lookup must not delete it.
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Produces a new local reference for the returned dictionary, which Java receives as
			// the method's return value and then owns.
			return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.Attributes);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for getAttributes "()Ljava/util/Map;": no arguments, returns a
		/// java.util.Map.
		/// </summary>
		static IntPtr id_getAttributes;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='getAttributes' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string> Attributes {
			// Links this getter to the Java method name and descriptor, and names the handler
			// factory above for the reverse direction.
			[Register ("getAttributes", "()Ljava/util/Map;", "GetGetAttributesHandler")]
			get {
				// Resolved against class_ref, the TagNode class itself, so the same ID serves
				// every exact-type instance.
				if (id_getAttributes == IntPtr.Zero)
					id_getAttributes = JNIEnv.GetMethodID (class_ref, "getAttributes", "()Ljava/util/Map;");
				// Exact type: a virtual call lets Java pick its implementation. Subclass: a
				// virtual call would reach the subclass's Java peer, which forwards into
				// n_GetAttributes and the managed override, looping if that override calls base;
				// the non-virtual call on ThresholdClass runs TagNode's own Java method, resolving
				// its ID on each call. TransferLocalRef hands the returned Map reference to the
				// dictionary wrapper.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getAttributes), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAttributes", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for the Java-to-managed getChildTagList callback, filled by the handler
		/// factory below.
		/// </summary>
		static Delegate cb_getChildTagList;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the getter's Register attribute; it builds the delegate over
		/// n_GetChildTagList on first request and returns the same one afterwards.
		/// </summary>
		static Delegate GetGetChildTagListHandler ()
		{
			if (cb_getChildTagList == null)
				cb_getChildTagList = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetChildTagList);
			return cb_getChildTagList;
		}

		/// <summary>
		/// Called from Java on managed subclasses; reads the virtual ChildTagList property, then
		/// converts the managed IList back into a Java List reference.
		/// </summary>
		static IntPtr n_GetChildTagList (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaList.ToLocalJniHandle yields a fresh local reference that becomes the Java
			// return value.
			return global::Android.Runtime.JavaList.ToLocalJniHandle (__this.ChildTagList);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getChildTagList "()Ljava/util/List;", cached after the first exact-type
		/// call.
		/// </summary>
		static IntPtr id_getChildTagList;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='getChildTagList' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.IList ChildTagList {
			// The register entry maps the C# getter to the Java name, the descriptor and the
			// handler factory.
			[Register ("getChildTagList", "()Ljava/util/List;", "GetGetChildTagListHandler")]
			get {
				// Lazily resolves the ID on first access; later reads skip the JNI lookup.
				if (id_getChildTagList == IntPtr.Zero)
					id_getChildTagList = JNIEnv.GetMethodID (class_ref, "getChildTagList", "()Ljava/util/List;");
				// Same dispatch split as Attributes; the result is exposed as a non-generic IList
				// whose elements come out as Java object wrappers, so callers cast each element
				// themselves.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaList.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getChildTagList), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaList.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getChildTagList", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for the reverse call path of getChildren.
		/// </summary>
		static Delegate cb_getChildren;
#pragma warning disable 0169
		/// <summary>
		/// Creates the getChildren callback delegate once, on the first request from the runtime.
		/// </summary>
		static Delegate GetGetChildrenHandler ()
		{
			if (cb_getChildren == null)
				cb_getChildren = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetChildren);
			return cb_getChildren;
		}

		/// <summary>
		/// Java-side callers reach the managed Children override through here; the returned list is
		/// converted into a local reference Java owns.
		/// </summary>
		static IntPtr n_GetChildren (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converting through JavaList keeps the value a java.util.List on the Java side,
			// matching the "()Ljava/util/List;" descriptor.
			return global::Android.Runtime.JavaList.ToLocalJniHandle (__this.Children);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getChildren with descriptor "()Ljava/util/List;".
		/// </summary>
		static IntPtr id_getChildren;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='getChildren' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.IList Children {
			// Connects Children to the Java getter and to GetGetChildrenHandler.
			[Register ("getChildren", "()Ljava/util/List;", "GetGetChildrenHandler")]
			get {
				// One lookup per process; the static field is shared by all TagNode instances.
				if (id_getChildren == IntPtr.Zero)
					id_getChildren = JNIEnv.GetMethodID (class_ref, "getChildren", "()Ljava/util/List;");
				// Virtual call for the exact type, non-virtual call on ThresholdClass for
				// subclasses; TransferLocalRef lets the list wrapper own the returned reference.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaList.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getChildren), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaList.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getChildren", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for the getDocType callback from Java.
		/// </summary>
		static Delegate cb_getDocType;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced by the DocType getter's Register attribute.
		/// </summary>
		static Delegate GetGetDocTypeHandler ()
		{
			// The delegate is built from n_GetDocType only when first needed.
			if (cb_getDocType == null)
				cb_getDocType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDocType);
			return cb_getDocType;
		}

		/// <summary>
		/// Java-to-managed path for getDocType: reads the managed DocType property and returns its
		/// Java handle.
		/// </summary>
		static IntPtr n_GetDocType (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle creates a new local reference to the DoctypeToken's Java object for
			// the Java caller.
			return JNIEnv.ToLocalJniHandle (__this.DocType);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the setDocType callback, kept separately from the getter's because
		/// Java has two distinct methods.
		/// </summary>
		static Delegate cb_setDocType_Lorg_htmlcleaner_DoctypeToken_;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the setter's Register attribute; the delegate type
		/// Action&lt;IntPtr,IntPtr,IntPtr&gt; matches env, this and one object argument with no
		/// return value.
		/// </summary>
		static Delegate GetSetDocType_Lorg_htmlcleaner_DoctypeToken_Handler ()
		{
			// Built once and reused for every later request.
			if (cb_setDocType_Lorg_htmlcleaner_DoctypeToken_ == null)
				cb_setDocType_Lorg_htmlcleaner_DoctypeToken_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDocType_Lorg_htmlcleaner_DoctypeToken_);
			return cb_setDocType_Lorg_htmlcleaner_DoctypeToken_;
		}

		/// <summary>
		/// Java invokes this when setDocType is called on a managed subclass; it wraps the argument
		/// and assigns the property so the managed setter runs.
		/// </summary>
		static void n_SetDocType_Lorg_htmlcleaner_DoctypeToken_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument reference is borrowed from Java, hence DoNotTransfer; a zero handle
			// comes out as null.
			global::Org.Htmlcleaner.DoctypeToken p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.DoctypeToken> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Assigning through the property, not a field, is what routes the call into a managed
			// setter override.
			__this.DocType = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter ID for getDocType "()Lorg/htmlcleaner/DoctypeToken;".
		/// </summary>
		static IntPtr id_getDocType;
		/// <summary>
		/// Setter ID for setDocType "(Lorg/htmlcleaner/DoctypeToken;)V": one DoctypeToken argument,
		/// returns void.
		/// </summary>
		static IntPtr id_setDocType_Lorg_htmlcleaner_DoctypeToken_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='getDocType' and count(parameter)=0]"
		public virtual unsafe global::Org.Htmlcleaner.DoctypeToken DocType {
			// Register entry for the getter half of the DocType property.
			[Register ("getDocType", "()Lorg/htmlcleaner/DoctypeToken;", "GetGetDocTypeHandler")]
			get {
				// Resolved once against TagNode's class and reused.
				if (id_getDocType == IntPtr.Zero)
					id_getDocType = JNIEnv.GetMethodID (class_ref, "getDocType", "()Lorg/htmlcleaner/DoctypeToken;");
				// Dispatch split as elsewhere; the returned reference is wrapped as a
				// DoctypeToken, and a null Java result yields null.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.DoctypeToken> (JNIEnv.CallObjectMethod  (Handle, id_getDocType), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.DoctypeToken> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDocType", "()Lorg/htmlcleaner/DoctypeToken;")), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='setDocType' and count(parameter)=1 and parameter[1][@type='org.htmlcleaner.DoctypeToken']]"
			[Register ("setDocType", "(Lorg/htmlcleaner/DoctypeToken;)V", "GetSetDocType_Lorg_htmlcleaner_DoctypeToken_Handler")]
			set {
				// The setter has its own lazily cached ID, independent of the getter's.
				if (id_setDocType_Lorg_htmlcleaner_DoctypeToken_ == IntPtr.Zero)
					id_setDocType_Lorg_htmlcleaner_DoctypeToken_ = JNIEnv.GetMethodID (class_ref, "setDocType", "(Lorg/htmlcleaner/DoctypeToken;)V");
				// JValue(value) passes the wrapper's Java handle; the value stays owned by its
				// wrapper, so there is no local reference to delete afterwards.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setDocType_Lorg_htmlcleaner_DoctypeToken_, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDocType", "(Lorg/htmlcleaner/DoctypeToken;)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Delegate cache for the hasChildren callback.
		/// </summary>
		static Delegate cb_hasChildren;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the HasChildren Register attribute; builds a delegate returning bool.
		/// </summary>
		static Delegate GetHasChildrenHandler ()
		{
			// The delegate signature Func<IntPtr,IntPtr,bool> matches a no-argument Java method
			// returning boolean.
			if (cb_hasChildren == null)
				cb_hasChildren = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasChildren);
			return cb_hasChildren;
		}

		/// <summary>
		/// Java-to-managed path: the boolean result needs no reference conversion and is returned
		/// as is.
		/// </summary>
		static bool n_HasChildren (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reading the virtual property lets a managed override answer the Java call.
			return __this.HasChildren;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for hasChildren "()Z" (no arguments, boolean result).
		/// </summary>
		static IntPtr id_hasChildren;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='hasChildren' and count(parameter)=0]"
		public virtual unsafe bool HasChildren {
			// Maps HasChildren to the Java method and to its handler.
			[Register ("hasChildren", "()Z", "GetHasChildrenHandler")]
			get {
				// Looked up on first access only.
				if (id_hasChildren == IntPtr.Zero)
					id_hasChildren = JNIEnv.GetMethodID (class_ref, "hasChildren", "()Z");
				// CallBooleanMethod returns a primitive, so unlike object results there is no
				// reference ownership to hand over.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_hasChildren);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "hasChildren", "()Z"));
			}
		}

		/// <summary>
		/// Delegate cache for the getNamespaceDeclarations callback.
		/// </summary>
		static Delegate cb_getNamespaceDeclarations;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced from the NamespaceDeclarations getter's Register attribute.
		/// </summary>
		static Delegate GetGetNamespaceDeclarationsHandler ()
		{
			// The same delegate instance is reused after the first creation.
			if (cb_getNamespaceDeclarations == null)
				cb_getNamespaceDeclarations = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetNamespaceDeclarations);
			return cb_getNamespaceDeclarations;
		}

		/// <summary>
		/// Routes Java calls on managed subclasses to the NamespaceDeclarations property and
		/// converts its dictionary back into a Java Map reference.
		/// </summary>
		static IntPtr n_GetNamespaceDeclarations (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaDictionary.ToLocalJniHandle produces the Map local reference returned to Java.
			return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.NamespaceDeclarations);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getNamespaceDeclarations "()Ljava/util/Map;".
		/// </summary>
		static IntPtr id_getNamespaceDeclarations;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='getNamespaceDeclarations' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string> NamespaceDeclarations {
			// Register entry tying the getter to Java and to its handler factory.
			[Register ("getNamespaceDeclarations", "()Ljava/util/Map;", "GetGetNamespaceDeclarationsHandler")]
			get {
				// Resolved once, then read from the static field.
				if (id_getNamespaceDeclarations == IntPtr.Zero)
					id_getNamespaceDeclarations = JNIEnv.GetMethodID (class_ref, "getNamespaceDeclarations", "()Ljava/util/Map;");
				// Same call split as Attributes; the returned Map is wrapped as
				// IDictionary<string,string> and the wrapper takes over the local reference.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getNamespaceDeclarations), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNamespaceDeclarations", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for the getParent callback.
		/// </summary>
		static Delegate cb_getParent;
#pragma warning disable 0169
		/// <summary>
		/// Factory named by the Parent getter's Register attribute.
		/// </summary>
		static Delegate GetGetParentHandler ()
		{
			// Creates the delegate over n_GetParent the first time only.
			if (cb_getParent == null)
				cb_getParent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetParent);
			return cb_getParent;
		}

		/// <summary>
		/// Java-to-managed path for getParent: reads the managed Parent and returns its handle as a
		/// new local reference.
		/// </summary>
		static IntPtr n_GetParent (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// When Parent is null the handle returned to Java is a null reference.
			return JNIEnv.ToLocalJniHandle (__this.Parent);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getParent "()Lorg/htmlcleaner/TagNode;".
		/// </summary>
		static IntPtr id_getParent;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='getParent' and count(parameter)=0]"
		public virtual unsafe global::Org.Htmlcleaner.TagNode Parent {
			// Links Parent to the Java getter and its handler.
			[Register ("getParent", "()Lorg/htmlcleaner/TagNode;", "GetGetParentHandler")]
			get {
				// Filled on first read of Parent.
				if (id_getParent == IntPtr.Zero)
					id_getParent = JNIEnv.GetMethodID (class_ref, "getParent", "()Lorg/htmlcleaner/TagNode;");
				// The returned reference is wrapped as a TagNode with TransferLocalRef; a null
				// result from Java gives null here.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (JNIEnv.CallObjectMethod  (Handle, id_getParent), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getParent", "()Lorg/htmlcleaner/TagNode;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for the getText callback.
		/// </summary>
		static Delegate cb_getText;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced by the Text getter's Register attribute.
		/// </summary>
		static Delegate GetGetTextHandler ()
		{
			// Built on the first request and cached.
			if (cb_getText == null)
				cb_getText = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetText);
			return cb_getText;
		}

		/// <summary>
		/// Java-to-managed path: reads the managed Text and hands its StringBuffer handle back to
		/// Java.
		/// </summary>
		static IntPtr n_GetText (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A new local reference is created so the returned value does not depend on the
			// managed wrapper's own reference.
			return JNIEnv.ToLocalJniHandle (__this.Text);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getText "()Ljava/lang/StringBuffer;".
		/// </summary>
		static IntPtr id_getText;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='getText' and count(parameter)=0]"
		public virtual unsafe global::Java.Lang.StringBuffer Text {
			// Text is a Java StringBuffer wrapper rather than a .NET string; callers convert it
			// with ToString when they need managed text.
			[Register ("getText", "()Ljava/lang/StringBuffer;", "GetGetTextHandler")]
			get {
				// Resolved once per process.
				if (id_getText == IntPtr.Zero)
					id_getText = JNIEnv.GetMethodID (class_ref, "getText", "()Ljava/lang/StringBuffer;");
				// The StringBuffer reference is wrapped with TransferLocalRef so the local
				// reference is released by the wrapper.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Java.Lang.StringBuffer> (JNIEnv.CallObjectMethod  (Handle, id_getText), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Java.Lang.StringBuffer> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getText", "()Ljava/lang/StringBuffer;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for the addAttribute callback.
		/// </summary>
		static Delegate cb_addAttribute_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in AddAttribute's Register attribute; the delegate takes env, this and two
		/// string references.
		/// </summary>
		static Delegate GetAddAttribute_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// Created once, then reused.
			if (cb_addAttribute_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_addAttribute_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_AddAttribute_Ljava_lang_String_Ljava_lang_String_);
			return cb_addAttribute_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for addAttribute: both string arguments are copied into managed
		/// strings before the virtual call.
		/// </summary>
		static void n_AddAttribute_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString with DoNotTransfer reads the Java string without deleting the caller's
			// reference; a null reference gives a null string.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// Calling through the virtual method lets a managed override handle the Java call.
			__this.AddAttribute (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for addAttribute "(Ljava/lang/String;Ljava/lang/String;)V": two strings, no
		/// result.
		/// </summary>
		static IntPtr id_addAttribute_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='addAttribute' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("addAttribute", "(Ljava/lang/String;Ljava/lang/String;)V", "GetAddAttribute_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void AddAttribute (string p0, string p1)
		{
			// Resolved against TagNode's class on the first call.
			if (id_addAttribute_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_addAttribute_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "addAttribute", "(Ljava/lang/String;Ljava/lang/String;)V");
			// Each managed string becomes a Java local reference; Java reads them during the call,
			// so they must exist until it returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Both arguments go in the same order as the descriptor, first p0 then p1.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_addAttribute_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addAttribute", "(Ljava/lang/String;Ljava/lang/String;)V"), new JValue (native_p0), new JValue (native_p1));
			// The two local references are deleted after the Java call has returned, in creation
			// order.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		/// <summary>
		/// Delegate cache for the addChild callback.
		/// </summary>
		static Delegate cb_addChild_Ljava_lang_Object_;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced by AddChild's Register attribute.
		/// </summary>
		static Delegate GetAddChild_Ljava_lang_Object_Handler ()
		{
			// The delegate covers a single object argument and a void result.
			if (cb_addChild_Ljava_lang_Object_ == null)
				cb_addChild_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddChild_Ljava_lang_Object_);
			return cb_addChild_Ljava_lang_Object_;
		}

		/// <summary>
		/// Java-to-managed path for addChild: wraps the incoming java.lang.Object and passes it to
		/// the virtual AddChild.
		/// </summary>
		static void n_AddChild_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument is borrowed from Java, hence DoNotTransfer; the wrapper type is the
			// generic Java.Lang.Object.
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddChild (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for addChild "(Ljava/lang/Object;)V", which accepts any Java object.
		/// </summary>
		static IntPtr id_addChild_Ljava_lang_Object_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='addChild' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[Register ("addChild", "(Ljava/lang/Object;)V", "GetAddChild_Ljava_lang_Object_Handler")]
		public virtual unsafe void AddChild (global::Java.Lang.Object p0)
		{
			// Looked up the first time AddChild runs.
			if (id_addChild_Ljava_lang_Object_ == IntPtr.Zero)
				id_addChild_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "addChild", "(Ljava/lang/Object;)V");
			// p0 is passed through its existing Java handle, so no local reference is created or
			// deleted here; a null p0 passes a null reference.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_addChild_Ljava_lang_Object_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addChild", "(Ljava/lang/Object;)V"), new JValue (p0));
		}

		/// <summary>
		/// Delegate cache for the addChildren callback.
		/// </summary>
		static Delegate cb_addChildren_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in AddChildren's Register attribute.
		/// </summary>
		static Delegate GetAddChildren_Ljava_util_List_Handler ()
		{
			// Builds the delegate once over n_AddChildren_Ljava_util_List_.
			if (cb_addChildren_Ljava_util_List_ == null)
				cb_addChildren_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddChildren_Ljava_util_List_);
			return cb_addChildren_Ljava_util_List_;
		}

		/// <summary>
		/// Java-to-managed path for addChildren: wraps the Java List as a managed IList and calls
		/// the virtual method.
		/// </summary>
		static void n_AddChildren_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// FromJniHandle with DoNotTransfer wraps the caller's List without taking over its
			// reference.
			global::System.Collections.IList p0 = global::Android.Runtime.JavaList.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddChildren (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for addChildren "(Ljava/util/List;)V".
		/// </summary>
		static IntPtr id_addChildren_Ljava_util_List_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='addChildren' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
		[Register ("addChildren", "(Ljava/util/List;)V", "GetAddChildren_Ljava_util_List_Handler")]
		public virtual unsafe void AddChildren (global::System.Collections.IList p0)
		{
			// Resolved on the first call only.
			if (id_addChildren_Ljava_util_List_ == IntPtr.Zero)
				id_addChildren_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "addChildren", "(Ljava/util/List;)V");
			// The managed IList is turned into a Java List local reference so Java receives a
			// java.util.List whatever the managed list type is.
			IntPtr native_p0 = global::Android.Runtime.JavaList.ToLocalJniHandle (p0);
			// The list reference is passed through JValue in both dispatch branches.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_addChildren_Ljava_util_List_, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addChildren", "(Ljava/util/List;)V"), new JValue (native_p0));
			// The local reference created for the list is deleted after the call returns.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Delegate cache for the addNamespaceDeclaration callback.
		/// </summary>
		static Delegate cb_addNamespaceDeclaration_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced by AddNamespaceDeclaration's Register attribute.
		/// </summary>
		static Delegate GetAddNamespaceDeclaration_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// The delegate takes two string references and returns nothing.
			if (cb_addNamespaceDeclaration_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_addNamespaceDeclaration_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_AddNamespaceDeclaration_Ljava_lang_String_Ljava_lang_String_);
			return cb_addNamespaceDeclaration_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path: copies both strings, then calls the virtual method so a managed
		/// override runs.
		/// </summary>
		static void n_AddNamespaceDeclaration_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrowed reference, read without deleting it.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.AddNamespaceDeclaration (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for addNamespaceDeclaration "(Ljava/lang/String;Ljava/lang/String;)V".
		/// </summary>
		static IntPtr id_addNamespaceDeclaration_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='addNamespaceDeclaration' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("addNamespaceDeclaration", "(Ljava/lang/String;Ljava/lang/String;)V", "GetAddNamespaceDeclaration_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void AddNamespaceDeclaration (string p0, string p1)
		{
			// Resolved once against TagNode's class.
			if (id_addNamespaceDeclaration_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_addNamespaceDeclaration_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "addNamespaceDeclaration", "(Ljava/lang/String;Ljava/lang/String;)V");
			// Two local string references, kept alive until the Java call returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Virtual call for the exact type, non-virtual on ThresholdClass for subclasses, with
			// both strings in descriptor order.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_addNamespaceDeclaration_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addNamespaceDeclaration", "(Ljava/lang/String;Ljava/lang/String;)V"), new JValue (native_p0), new JValue (native_p1));
			// Deleted after the call, in creation order.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		/// <summary>
		/// Delegate cache for the evaluateXPath callback.
		/// </summary>
		static Delegate cb_evaluateXPath_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in EvaluateXPath's Register attribute.
		/// </summary>
		static Delegate GetEvaluateXPath_Ljava_lang_String_Handler ()
		{
			// The delegate returns an IntPtr, the reference to the Java array handed back.
			if (cb_evaluateXPath_Ljava_lang_String_ == null)
				cb_evaluateXPath_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_EvaluateXPath_Ljava_lang_String_);
			return cb_evaluateXPath_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for evaluateXPath: copies the argument string, runs the virtual
		/// method and converts its managed array into a new Java array.
		/// </summary>
		static IntPtr n_EvaluateXPath_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.NewArray builds a Java array from the managed Java.Lang.Object[] result; that
			// new reference is what Java receives.
			IntPtr __ret = JNIEnv.NewArray (__this.EvaluateXPath (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for evaluateXPath "(Ljava/lang/String;)[Ljava/lang/Object;": one string,
		/// returns an Object array.
		/// </summary>
		static IntPtr id_evaluateXPath_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='evaluateXPath' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("evaluateXPath", "(Ljava/lang/String;)[Ljava/lang/Object;", "GetEvaluateXPath_Ljava_lang_String_Handler")]
		public virtual unsafe global::Java.Lang.Object[] EvaluateXPath (string p0)
		{
			// Looked up on the first call.
			if (id_evaluateXPath_Ljava_lang_String_ == IntPtr.Zero)
				id_evaluateXPath_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "evaluateXPath", "(Ljava/lang/String;)[Ljava/lang/Object;");
			// The argument string becomes a local reference for the duration of the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The result is held in a local so the argument reference can be deleted before
			// returning.
			global::Java.Lang.Object[] __ret;
			// GetArray converts the returned Java array into a managed array with Java.Lang.Object
			// elements, and TransferLocalRef releases the array reference once it has been read.
			if (GetType () == ThresholdType)
				__ret = (global::Java.Lang.Object[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_evaluateXPath_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef, typeof (global::Java.Lang.Object));
			else
				__ret = (global::Java.Lang.Object[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "evaluateXPath", "(Ljava/lang/String;)[Ljava/lang/Object;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef, typeof (global::Java.Lang.Object));
			// Deleted only after the call has finished with it.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for the findElementByAttValue callback.
		/// </summary>
		static Delegate cb_findElementByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced by FindElementByAttValue's Register attribute; the delegate takes two
		/// string references and two bools.
		/// </summary>
		static Delegate GetFindElementByAttValue_Ljava_lang_String_Ljava_lang_String_ZZHandler ()
		{
			// Created once and reused.
			if (cb_findElementByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ == null)
				cb_findElementByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool, bool, IntPtr>) n_FindElementByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ);
			return cb_findElementByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ;
		}

		/// <summary>
		/// Java-to-managed path: the two booleans arrive as plain values and only the strings need
		/// conversion.
		/// </summary>
		static IntPtr n_FindElementByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2, bool p3)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Both strings are read without taking ownership of the caller's references.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// The managed TagNode result is returned to Java as a new local reference; a null
			// result becomes a null reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.FindElementByAttValue (p0, p1, p2, p3));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for findElementByAttValue
		/// "(Ljava/lang/String;Ljava/lang/String;ZZ)Lorg/htmlcleaner/TagNode;": two strings, two
		/// booleans, returns a TagNode.
		/// </summary>
		static IntPtr id_findElementByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='findElementByAttValue' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean'] and parameter[4][@type='boolean']]"
		[Register ("findElementByAttValue", "(Ljava/lang/String;Ljava/lang/String;ZZ)Lorg/htmlcleaner/TagNode;", "GetFindElementByAttValue_Ljava_lang_String_Ljava_lang_String_ZZHandler")]
		public virtual unsafe global::Org.Htmlcleaner.TagNode FindElementByAttValue (string p0, string p1, bool p2, bool p3)
		{
			// Resolved on the first call against TagNode's class.
			if (id_findElementByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ == IntPtr.Zero)
				id_findElementByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ = JNIEnv.GetMethodID (class_ref, "findElementByAttValue", "(Ljava/lang/String;Ljava/lang/String;ZZ)Lorg/htmlcleaner/TagNode;");
			// Only the two strings need local references; p2 and p3 go straight into JValue.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Held so both local strings can be deleted before returning.
			global::Org.Htmlcleaner.TagNode __ret;
			// Argument order follows the descriptor: p0, p1, p2, p3; the result is wrapped as a
			// TagNode with TransferLocalRef.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (JNIEnv.CallObjectMethod  (Handle, id_findElementByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ, new JValue (native_p0), new JValue (native_p1), new JValue (p2), new JValue (p3)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "findElementByAttValue", "(Ljava/lang/String;Ljava/lang/String;ZZ)Lorg/htmlcleaner/TagNode;"), new JValue (native_p0), new JValue (native_p1), new JValue (p2), new JValue (p3)), JniHandleOwnership.TransferLocalRef);
			// Both string references are deleted after the call.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for the findElementByName callback.
		/// </summary>
		static Delegate cb_findElementByName_Ljava_lang_String_Z;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced from FindElementByName's Register attribute.
		/// </summary>
		static Delegate GetFindElementByName_Ljava_lang_String_ZHandler ()
		{
			// The delegate takes one string reference and one bool, returning a reference.
			if (cb_findElementByName_Ljava_lang_String_Z == null)
				cb_findElementByName_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_FindElementByName_Ljava_lang_String_Z);
			return cb_findElementByName_Ljava_lang_String_Z;
		}

		/// <summary>
		/// Java-to-managed path: converts the string, calls the virtual method and returns its
		/// TagNode handle.
		/// </summary>
		static IntPtr n_FindElementByName_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrowed reference, read without deleting it.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// A new local reference for the result is handed to Java.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.FindElementByName (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for findElementByName "(Ljava/lang/String;Z)Lorg/htmlcleaner/TagNode;".
		/// </summary>
		static IntPtr id_findElementByName_Ljava_lang_String_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='findElementByName' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("findElementByName", "(Ljava/lang/String;Z)Lorg/htmlcleaner/TagNode;", "GetFindElementByName_Ljava_lang_String_ZHandler")]
		public virtual unsafe global::Org.Htmlcleaner.TagNode FindElementByName (string p0, bool p1)
		{
			// Looked up only on the first call.
			if (id_findElementByName_Ljava_lang_String_Z == IntPtr.Zero)
				id_findElementByName_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "findElementByName", "(Ljava/lang/String;Z)Lorg/htmlcleaner/TagNode;");
			// The single string argument is the only local reference this call creates.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Held so the argument can be freed before returning.
			global::Org.Htmlcleaner.TagNode __ret;
			// The bool p1 is passed by value; the returned reference is wrapped as TagNode.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (JNIEnv.CallObjectMethod  (Handle, id_findElementByName_Ljava_lang_String_Z, new JValue (native_p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "findElementByName", "(Ljava/lang/String;Z)Lorg/htmlcleaner/TagNode;"), new JValue (native_p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			// Released once the Java call has returned.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for the findElementHavingAttribute callback.
		/// </summary>
		static Delegate cb_findElementHavingAttribute_Ljava_lang_String_Z;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in FindElementHavingAttribute's Register attribute.
		/// </summary>
		static Delegate GetFindElementHavingAttribute_Ljava_lang_String_ZHandler ()
		{
			// Built on the first request.
			if (cb_findElementHavingAttribute_Ljava_lang_String_Z == null)
				cb_findElementHavingAttribute_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_FindElementHavingAttribute_Ljava_lang_String_Z);
			return cb_findElementHavingAttribute_Ljava_lang_String_Z;
		}

		/// <summary>
		/// Java-to-managed path with the same shape as n_FindElementByName_Ljava_lang_String_Z,
		/// calling FindElementHavingAttribute instead.
		/// </summary>
		static IntPtr n_FindElementHavingAttribute_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the Java string without taking its reference.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed TagNode result goes back to Java as a new local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.FindElementHavingAttribute (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for findElementHavingAttribute
		/// "(Ljava/lang/String;Z)Lorg/htmlcleaner/TagNode;".
		/// </summary>
		static IntPtr id_findElementHavingAttribute_Ljava_lang_String_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='findElementHavingAttribute' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("findElementHavingAttribute", "(Ljava/lang/String;Z)Lorg/htmlcleaner/TagNode;", "GetFindElementHavingAttribute_Ljava_lang_String_ZHandler")]
		public virtual unsafe global::Org.Htmlcleaner.TagNode FindElementHavingAttribute (string p0, bool p1)
		{
			// Resolved once.
			if (id_findElementHavingAttribute_Ljava_lang_String_Z == IntPtr.Zero)
				id_findElementHavingAttribute_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "findElementHavingAttribute", "(Ljava/lang/String;Z)Lorg/htmlcleaner/TagNode;");
			// Local reference for the string argument, kept until after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Held so the argument can be deleted before returning.
			global::Org.Htmlcleaner.TagNode __ret;
			// Dispatch split as elsewhere; the result is wrapped as TagNode.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (JNIEnv.CallObjectMethod  (Handle, id_findElementHavingAttribute_Ljava_lang_String_Z, new JValue (native_p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "findElementHavingAttribute", "(Ljava/lang/String;Z)Lorg/htmlcleaner/TagNode;"), new JValue (native_p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			// Deleted once Java no longer needs it.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for the getAllElements callback.
		/// </summary>
		static Delegate cb_getAllElements_Z;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced from GetAllElements's Register attribute.
		/// </summary>
		static Delegate GetGetAllElements_ZHandler ()
		{
			// The delegate carries a single bool argument.
			if (cb_getAllElements_Z == null)
				cb_getAllElements_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_GetAllElements_Z);
			return cb_getAllElements_Z;
		}

		/// <summary>
		/// Java-to-managed path: calls the virtual GetAllElements and copies the managed TagNode
		/// array into a new Java array.
		/// </summary>
		static IntPtr n_GetAllElements_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewArray creates the Java array reference that becomes the return value.
			IntPtr __ret = JNIEnv.NewArray (__this.GetAllElements (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getAllElements "(Z)[Lorg/htmlcleaner/TagNode;": one boolean, returns a
		/// TagNode array.
		/// </summary>
		static IntPtr id_getAllElements_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='getAllElements' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("getAllElements", "(Z)[Lorg/htmlcleaner/TagNode;", "GetGetAllElements_ZHandler")]
		public virtual unsafe global::Org.Htmlcleaner.TagNode[] GetAllElements (bool p0)
		{
			// Looked up on the first call only.
			if (id_getAllElements_Z == IntPtr.Zero)
				id_getAllElements_Z = JNIEnv.GetMethodID (class_ref, "getAllElements", "(Z)[Lorg/htmlcleaner/TagNode;");
			// No reference arguments, so nothing to delete; GetArray with typeof(TagNode) wraps
			// each element as a TagNode and TransferLocalRef frees the array reference.
			if (GetType () == ThresholdType)
				return (global::Org.Htmlcleaner.TagNode[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getAllElements_Z, new JValue (p0)), JniHandleOwnership.TransferLocalRef, typeof (global::Org.Htmlcleaner.TagNode));
			else
				return (global::Org.Htmlcleaner.TagNode[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAllElements", "(Z)[Lorg/htmlcleaner/TagNode;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef, typeof (global::Org.Htmlcleaner.TagNode));
		}

		/// <summary>
		/// Delegate cache for the getAllElementsList callback.
		/// </summary>
		static Delegate cb_getAllElementsList_Z;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced from GetAllElementsList's Register attribute.
		/// </summary>
		static Delegate GetGetAllElementsList_ZHandler ()
		{
			// Built once over n_GetAllElementsList_Z.
			if (cb_getAllElementsList_Z == null)
				cb_getAllElementsList_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_GetAllElementsList_Z);
			return cb_getAllElementsList_Z;
		}

		/// <summary>
		/// Java-to-managed path: the managed IList result is converted into a Java List local
		/// reference.
		/// </summary>
		static IntPtr n_GetAllElementsList_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The converted list reference is returned directly to Java.
			return global::Android.Runtime.JavaList.ToLocalJniHandle (__this.GetAllElementsList (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getAllElementsList "(Z)Ljava/util/List;"; same boolean input as
		/// GetAllElements, but a List result instead of an array.
		/// </summary>
		static IntPtr id_getAllElementsList_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='getAllElementsList' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("getAllElementsList", "(Z)Ljava/util/List;", "GetGetAllElementsList_ZHandler")]
		public virtual unsafe global::System.Collections.IList GetAllElementsList (bool p0)
		{
			// Resolved on the first call.
			if (id_getAllElementsList_Z == IntPtr.Zero)
				id_getAllElementsList_Z = JNIEnv.GetMethodID (class_ref, "getAllElementsList", "(Z)Ljava/util/List;");
			// The returned List is wrapped as a non-generic IList with TransferLocalRef.
			if (GetType () == ThresholdType)
				return global::Android.Runtime.JavaList.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getAllElementsList_Z, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				return global::Android.Runtime.JavaList.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAllElementsList", "(Z)Ljava/util/List;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the getAttributeByName callback.
		/// </summary>
		static Delegate cb_getAttributeByName_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced from GetAttributeByName's Register attribute.
		/// </summary>
		static Delegate GetGetAttributeByName_Ljava_lang_String_Handler ()
		{
			// The delegate maps one string reference to a returned string reference.
			if (cb_getAttributeByName_Ljava_lang_String_ == null)
				cb_getAttributeByName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetAttributeByName_Ljava_lang_String_);
			return cb_getAttributeByName_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path: the argument is copied in and the managed string result is turned
		/// back into a Java string.
		/// </summary>
		static IntPtr n_GetAttributeByName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the Java string without deleting the caller's reference.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// NewString creates the Java string returned to the caller.
			IntPtr __ret = JNIEnv.NewString (__this.GetAttributeByName (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getAttributeByName "(Ljava/lang/String;)Ljava/lang/String;".
		/// </summary>
		static IntPtr id_getAttributeByName_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='getAttributeByName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getAttributeByName", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetAttributeByName_Ljava_lang_String_Handler")]
		public virtual unsafe string GetAttributeByName (string p0)
		{
			// Looked up once.
			if (id_getAttributeByName_Ljava_lang_String_ == IntPtr.Zero)
				id_getAttributeByName_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getAttributeByName", "(Ljava/lang/String;)Ljava/lang/String;");
			// The name becomes a local string reference for the duration of the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Kept in a local so the argument can be freed before returning.
			string __ret;
			// GetString with TransferLocalRef copies the returned Java string into a .NET string
			// and releases the reference; a null Java result gives null.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getAttributeByName_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAttributeByName", "(Ljava/lang/String;)Ljava/lang/String;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// Released after the Java call.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for the getChildIndex callback.
		/// </summary>
		static Delegate cb_getChildIndex_Lorg_htmlcleaner_HtmlNode_;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced from GetChildIndex's Register attribute; the delegate returns an int.
		/// </summary>
		static Delegate GetGetChildIndex_Lorg_htmlcleaner_HtmlNode_Handler ()
		{
			// Created once and reused.
			if (cb_getChildIndex_Lorg_htmlcleaner_HtmlNode_ == null)
				cb_getChildIndex_Lorg_htmlcleaner_HtmlNode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_GetChildIndex_Lorg_htmlcleaner_HtmlNode_);
			return cb_getChildIndex_Lorg_htmlcleaner_HtmlNode_;
		}

		/// <summary>
		/// Java-to-managed path: wraps the argument as IHtmlNode and returns the int result
		/// unchanged.
		/// </summary>
		static int n_GetChildIndex_Lorg_htmlcleaner_HtmlNode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetObject resolves the borrowed reference to an IHtmlNode wrapper without owning it.
			global::Org.Htmlcleaner.IHtmlNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.IHtmlNode> (native_p0, JniHandleOwnership.DoNotTransfer);
			// A primitive result needs no conversion before going back to Java.
			int __ret = __this.GetChildIndex (p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getChildIndex "(Lorg/htmlcleaner/HtmlNode;)I": one HtmlNode, returns int.
		/// </summary>
		static IntPtr id_getChildIndex_Lorg_htmlcleaner_HtmlNode_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='getChildIndex' and count(parameter)=1 and parameter[1][@type='org.htmlcleaner.HtmlNode']]"
		[Register ("getChildIndex", "(Lorg/htmlcleaner/HtmlNode;)I", "GetGetChildIndex_Lorg_htmlcleaner_HtmlNode_Handler")]
		public virtual unsafe int GetChildIndex (global::Org.Htmlcleaner.IHtmlNode p0)
		{
			// Looked up on the first call.
			if (id_getChildIndex_Lorg_htmlcleaner_HtmlNode_ == IntPtr.Zero)
				id_getChildIndex_Lorg_htmlcleaner_HtmlNode_ = JNIEnv.GetMethodID (class_ref, "getChildIndex", "(Lorg/htmlcleaner/HtmlNode;)I");
			// Holds the int for the single return below.
			int __ret;
			// p0 is passed through its Java handle; CallIntMethod and its non-virtual counterpart
			// return the primitive directly.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallIntMethod  (Handle, id_getChildIndex_Lorg_htmlcleaner_HtmlNode_, new JValue (p0));
			else
				__ret = JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getChildIndex", "(Lorg/htmlcleaner/HtmlNode;)I"), new JValue (p0));
			return __ret;
		}

		/// <summary>
		/// Delegate cache for the getChildTags callback.
		/// </summary>
		static Delegate cb_getChildTags;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced from GetChildTags's Register attribute.
		/// </summary>
		static Delegate GetGetChildTagsHandler ()
		{
			// Built once over n_GetChildTags.
			if (cb_getChildTags == null)
				cb_getChildTags = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetChildTags);
			return cb_getChildTags;
		}

		/// <summary>
		/// Java-to-managed path: the managed TagNode array is copied into a new Java array.
		/// </summary>
		static IntPtr n_GetChildTags (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewArray produces the Java array reference returned to the caller.
			return JNIEnv.NewArray (__this.GetChildTags ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getChildTags "()[Lorg/htmlcleaner/TagNode;".
		/// </summary>
		static IntPtr id_getChildTags;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='getChildTags' and count(parameter)=0]"
		[Register ("getChildTags", "()[Lorg/htmlcleaner/TagNode;", "GetGetChildTagsHandler")]
		public virtual unsafe global::Org.Htmlcleaner.TagNode[] GetChildTags ()
		{
			// Resolved once.
			if (id_getChildTags == IntPtr.Zero)
				id_getChildTags = JNIEnv.GetMethodID (class_ref, "getChildTags", "()[Lorg/htmlcleaner/TagNode;");
			// GetArray wraps each returned element as a TagNode and TransferLocalRef frees the
			// array reference.
			if (GetType () == ThresholdType)
				return (global::Org.Htmlcleaner.TagNode[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getChildTags), JniHandleOwnership.TransferLocalRef, typeof (global::Org.Htmlcleaner.TagNode));
			else
				return (global::Org.Htmlcleaner.TagNode[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getChildTags", "()[Lorg/htmlcleaner/TagNode;")), JniHandleOwnership.TransferLocalRef, typeof (global::Org.Htmlcleaner.TagNode));
		}

		/// <summary>
		/// Delegate cache for the getElementListByAttValue callback.
		/// </summary>
		static Delegate cb_getElementListByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced from GetElementListByAttValue's Register attribute.
		/// </summary>
		static Delegate GetGetElementListByAttValue_Ljava_lang_String_Ljava_lang_String_ZZHandler ()
		{
			// The delegate takes two strings and two bools and returns a reference.
			if (cb_getElementListByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ == null)
				cb_getElementListByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool, bool, IntPtr>) n_GetElementListByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ);
			return cb_getElementListByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ;
		}

		/// <summary>
		/// Java-to-managed path: both strings are copied, the bools pass through, and the IList
		/// result becomes a Java List.
		/// </summary>
		static IntPtr n_GetElementListByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2, bool p3)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrowed references, read without deleting them.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// JavaList.ToLocalJniHandle creates the List reference handed back to Java.
			IntPtr __ret = global::Android.Runtime.JavaList.ToLocalJniHandle (__this.GetElementListByAttValue (p0, p1, p2, p3));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getElementListByAttValue
		/// "(Ljava/lang/String;Ljava/lang/String;ZZ)Ljava/util/List;".
		/// </summary>
		static IntPtr id_getElementListByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='getElementListByAttValue' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean'] and parameter[4][@type='boolean']]"
		[Register ("getElementListByAttValue", "(Ljava/lang/String;Ljava/lang/String;ZZ)Ljava/util/List;", "GetGetElementListByAttValue_Ljava_lang_String_Ljava_lang_String_ZZHandler")]
		public virtual unsafe global::System.Collections.IList GetElementListByAttValue (string p0, string p1, bool p2, bool p3)
		{
			// Looked up on the first call.
			if (id_getElementListByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ == IntPtr.Zero)
				id_getElementListByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ = JNIEnv.GetMethodID (class_ref, "getElementListByAttValue", "(Ljava/lang/String;Ljava/lang/String;ZZ)Ljava/util/List;");
			// Two string local references, alive until the call returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Held so both strings can be deleted before returning.
			global::System.Collections.IList __ret;
			// Arguments in descriptor order; the List result is wrapped with TransferLocalRef.
			if (GetType () == ThresholdType)
				__ret = global::Android.Runtime.JavaList.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getElementListByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ, new JValue (native_p0), new JValue (native_p1), new JValue (p2), new JValue (p3)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Android.Runtime.JavaList.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getElementListByAttValue", "(Ljava/lang/String;Ljava/lang/String;ZZ)Ljava/util/List;"), new JValue (native_p0), new JValue (native_p1), new JValue (p2), new JValue (p3)), JniHandleOwnership.TransferLocalRef);
			// Both local references are deleted after the call.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for the getElementListByName callback.
		/// </summary>
		static Delegate cb_getElementListByName_Ljava_lang_String_Z;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced from GetElementListByName's Register attribute.
		/// </summary>
		static Delegate GetGetElementListByName_Ljava_lang_String_ZHandler ()
		{
			// Built on first request.
			if (cb_getElementListByName_Ljava_lang_String_Z == null)
				cb_getElementListByName_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_GetElementListByName_Ljava_lang_String_Z);
			return cb_getElementListByName_Ljava_lang_String_Z;
		}

		/// <summary>
		/// Java-to-managed path: converts the string, calls the virtual method and returns its list
		/// as a Java List reference.
		/// </summary>
		static IntPtr n_GetElementListByName_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Read without taking the caller's reference.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// New List local reference for Java.
			IntPtr __ret = global::Android.Runtime.JavaList.ToLocalJniHandle (__this.GetElementListByName (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getElementListByName "(Ljava/lang/String;Z)Ljava/util/List;".
		/// </summary>
		static IntPtr id_getElementListByName_Ljava_lang_String_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='getElementListByName' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("getElementListByName", "(Ljava/lang/String;Z)Ljava/util/List;", "GetGetElementListByName_Ljava_lang_String_ZHandler")]
		public virtual unsafe global::System.Collections.IList GetElementListByName (string p0, bool p1)
		{
			// Resolved once.
			if (id_getElementListByName_Ljava_lang_String_Z == IntPtr.Zero)
				id_getElementListByName_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "getElementListByName", "(Ljava/lang/String;Z)Ljava/util/List;");
			// Single string argument as a local reference.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Held so the argument can be freed first.
			global::System.Collections.IList __ret;
			// Dispatch split; the returned List becomes a non-generic IList.
			if (GetType () == ThresholdType)
				__ret = global::Android.Runtime.JavaList.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getElementListByName_Ljava_lang_String_Z, new JValue (native_p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Android.Runtime.JavaList.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getElementListByName", "(Ljava/lang/String;Z)Ljava/util/List;"), new JValue (native_p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			// Released after the call.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for the getElementListHavingAttribute callback.
		/// </summary>
		static Delegate cb_getElementListHavingAttribute_Ljava_lang_String_Z;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced from GetElementListHavingAttribute's Register attribute.
		/// </summary>
		static Delegate GetGetElementListHavingAttribute_Ljava_lang_String_ZHandler ()
		{
			// Created once and reused.
			if (cb_getElementListHavingAttribute_Ljava_lang_String_Z == null)
				cb_getElementListHavingAttribute_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_GetElementListHavingAttribute_Ljava_lang_String_Z);
			return cb_getElementListHavingAttribute_Ljava_lang_String_Z;
		}

		/// <summary>
		/// Java-to-managed path, same shape as the by-name list callback.
		/// </summary>
		static IntPtr n_GetElementListHavingAttribute_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Read without ownership.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Converted into a List local reference for the Java caller.
			IntPtr __ret = global::Android.Runtime.JavaList.ToLocalJniHandle (__this.GetElementListHavingAttribute (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getElementListHavingAttribute "(Ljava/lang/String;Z)Ljava/util/List;".
		/// </summary>
		static IntPtr id_getElementListHavingAttribute_Ljava_lang_String_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='getElementListHavingAttribute' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("getElementListHavingAttribute", "(Ljava/lang/String;Z)Ljava/util/List;", "GetGetElementListHavingAttribute_Ljava_lang_String_ZHandler")]
		public virtual unsafe global::System.Collections.IList GetElementListHavingAttribute (string p0, bool p1)
		{
			// Looked up on first call.
			if (id_getElementListHavingAttribute_Ljava_lang_String_Z == IntPtr.Zero)
				id_getElementListHavingAttribute_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "getElementListHavingAttribute", "(Ljava/lang/String;Z)Ljava/util/List;");
			// The attribute name as a local string reference.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Held so the reference can be deleted before returning.
			global::System.Collections.IList __ret;
			// Dispatch split; the result is wrapped with TransferLocalRef.
			if (GetType () == ThresholdType)
				__ret = global::Android.Runtime.JavaList.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getElementListHavingAttribute_Ljava_lang_String_Z, new JValue (native_p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Android.Runtime.JavaList.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getElementListHavingAttribute", "(Ljava/lang/String;Z)Ljava/util/List;"), new JValue (native_p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			// Deleted once the call has returned.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for the getElementsByAttValue callback.
		/// </summary>
		static Delegate cb_getElementsByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced from GetElementsByAttValue's Register attribute.
		/// </summary>
		static Delegate GetGetElementsByAttValue_Ljava_lang_String_Ljava_lang_String_ZZHandler ()
		{
			// Built once.
			if (cb_getElementsByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ == null)
				cb_getElementsByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool, bool, IntPtr>) n_GetElementsByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ);
			return cb_getElementsByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ;
		}

		/// <summary>
		/// Java-to-managed path: two strings are copied, two bools pass through, and the TagNode
		/// array result is copied into a Java array.
		/// </summary>
		static IntPtr n_GetElementsByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2, bool p3)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrowed references.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// NewArray makes the Java array reference returned to Java.
			IntPtr __ret = JNIEnv.NewArray (__this.GetElementsByAttValue (p0, p1, p2, p3));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getElementsByAttValue
		/// "(Ljava/lang/String;Ljava/lang/String;ZZ)[Lorg/htmlcleaner/TagNode;": array counterpart
		/// of getElementListByAttValue.
		/// </summary>
		static IntPtr id_getElementsByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='getElementsByAttValue' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean'] and parameter[4][@type='boolean']]"
		[Register ("getElementsByAttValue", "(Ljava/lang/String;Ljava/lang/String;ZZ)[Lorg/htmlcleaner/TagNode;", "GetGetElementsByAttValue_Ljava_lang_String_Ljava_lang_String_ZZHandler")]
		public virtual unsafe global::Org.Htmlcleaner.TagNode[] GetElementsByAttValue (string p0, string p1, bool p2, bool p3)
		{
			// Resolved once.
			if (id_getElementsByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ == IntPtr.Zero)
				id_getElementsByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ = JNIEnv.GetMethodID (class_ref, "getElementsByAttValue", "(Ljava/lang/String;Ljava/lang/String;ZZ)[Lorg/htmlcleaner/TagNode;");
			// Two local string references for the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Held so both can be deleted before returning.
			global::Org.Htmlcleaner.TagNode[] __ret;
			// GetArray wraps each element as TagNode; TransferLocalRef frees the array reference.
			if (GetType () == ThresholdType)
				__ret = (global::Org.Htmlcleaner.TagNode[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getElementsByAttValue_Ljava_lang_String_Ljava_lang_String_ZZ, new JValue (native_p0), new JValue (native_p1), new JValue (p2), new JValue (p3)), JniHandleOwnership.TransferLocalRef, typeof (global::Org.Htmlcleaner.TagNode));
			else
				__ret = (global::Org.Htmlcleaner.TagNode[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getElementsByAttValue", "(Ljava/lang/String;Ljava/lang/String;ZZ)[Lorg/htmlcleaner/TagNode;"), new JValue (native_p0), new JValue (native_p1), new JValue (p2), new JValue (p3)), JniHandleOwnership.TransferLocalRef, typeof (global::Org.Htmlcleaner.TagNode));
			// Both string references are deleted after the call.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for the getElementsByName callback.
		/// </summary>
		static Delegate cb_getElementsByName_Ljava_lang_String_Z;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced from GetElementsByName's Register attribute.
		/// </summary>
		static Delegate GetGetElementsByName_Ljava_lang_String_ZHandler ()
		{
			// Created on first request.
			if (cb_getElementsByName_Ljava_lang_String_Z == null)
				cb_getElementsByName_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_GetElementsByName_Ljava_lang_String_Z);
			return cb_getElementsByName_Ljava_lang_String_Z;
		}

		/// <summary>
		/// Java-to-managed path returning a new Java array built from the managed result.
		/// </summary>
		static IntPtr n_GetElementsByName_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Read without ownership.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// NewArray converts the managed TagNode array for Java.
			IntPtr __ret = JNIEnv.NewArray (__this.GetElementsByName (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getElementsByName "(Ljava/lang/String;Z)[Lorg/htmlcleaner/TagNode;".
		/// </summary>
		static IntPtr id_getElementsByName_Ljava_lang_String_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='getElementsByName' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("getElementsByName", "(Ljava/lang/String;Z)[Lorg/htmlcleaner/TagNode;", "GetGetElementsByName_Ljava_lang_String_ZHandler")]
		public virtual unsafe global::Org.Htmlcleaner.TagNode[] GetElementsByName (string p0, bool p1)
		{
			// Looked up on first call.
			if (id_getElementsByName_Ljava_lang_String_Z == IntPtr.Zero)
				id_getElementsByName_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "getElementsByName", "(Ljava/lang/String;Z)[Lorg/htmlcleaner/TagNode;");
			// String argument as a local reference.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Held so the argument can be freed before returning.
			global::Org.Htmlcleaner.TagNode[] __ret;
			// Elements are wrapped as TagNode and the array reference released.
			if (GetType () == ThresholdType)
				__ret = (global::Org.Htmlcleaner.TagNode[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getElementsByName_Ljava_lang_String_Z, new JValue (native_p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef, typeof (global::Org.Htmlcleaner.TagNode));
			else
				__ret = (global::Org.Htmlcleaner.TagNode[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getElementsByName", "(Ljava/lang/String;Z)[Lorg/htmlcleaner/TagNode;"), new JValue (native_p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef, typeof (global::Org.Htmlcleaner.TagNode));
			// Released after the call.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for the getElementsHavingAttribute callback.
		/// </summary>
		static Delegate cb_getElementsHavingAttribute_Ljava_lang_String_Z;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced from GetElementsHavingAttribute's Register attribute.
		/// </summary>
		static Delegate GetGetElementsHavingAttribute_Ljava_lang_String_ZHandler ()
		{
			// Built once.
			if (cb_getElementsHavingAttribute_Ljava_lang_String_Z == null)
				cb_getElementsHavingAttribute_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_GetElementsHavingAttribute_Ljava_lang_String_Z);
			return cb_getElementsHavingAttribute_Ljava_lang_String_Z;
		}

		/// <summary>
		/// Java-to-managed path, array-returning twin of the list variant above.
		/// </summary>
		static IntPtr n_GetElementsHavingAttribute_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrowed reference.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed array is copied into a new Java array for the caller.
			IntPtr __ret = JNIEnv.NewArray (__this.GetElementsHavingAttribute (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getElementsHavingAttribute
		/// "(Ljava/lang/String;Z)[Lorg/htmlcleaner/TagNode;".
		/// </summary>
		static IntPtr id_getElementsHavingAttribute_Ljava_lang_String_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='getElementsHavingAttribute' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("getElementsHavingAttribute", "(Ljava/lang/String;Z)[Lorg/htmlcleaner/TagNode;", "GetGetElementsHavingAttribute_Ljava_lang_String_ZHandler")]
		public virtual unsafe global::Org.Htmlcleaner.TagNode[] GetElementsHavingAttribute (string p0, bool p1)
		{
			// Resolved once.
			if (id_getElementsHavingAttribute_Ljava_lang_String_Z == IntPtr.Zero)
				id_getElementsHavingAttribute_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "getElementsHavingAttribute", "(Ljava/lang/String;Z)[Lorg/htmlcleaner/TagNode;");
			// Local reference for the attribute name.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Held until the argument is deleted.
			global::Org.Htmlcleaner.TagNode[] __ret;
			// Dispatch split; GetArray with typeof(TagNode) wraps the elements.
			if (GetType () == ThresholdType)
				__ret = (global::Org.Htmlcleaner.TagNode[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_getElementsHavingAttribute_Ljava_lang_String_Z, new JValue (native_p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef, typeof (global::Org.Htmlcleaner.TagNode));
			else
				__ret = (global::Org.Htmlcleaner.TagNode[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getElementsHavingAttribute", "(Ljava/lang/String;Z)[Lorg/htmlcleaner/TagNode;"), new JValue (native_p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef, typeof (global::Org.Htmlcleaner.TagNode));
			// Deleted after the call.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for the hasAttribute callback.
		/// </summary>
		static Delegate cb_hasAttribute_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced from HasAttribute's Register attribute; the delegate returns bool.
		/// </summary>
		static Delegate GetHasAttribute_Ljava_lang_String_Handler ()
		{
			// Built once.
			if (cb_hasAttribute_Ljava_lang_String_ == null)
				cb_hasAttribute_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_HasAttribute_Ljava_lang_String_);
			return cb_hasAttribute_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path: copies the name and returns the virtual HasAttribute result as a
		/// primitive.
		/// </summary>
		static bool n_HasAttribute_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Read without deleting the caller's reference.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.HasAttribute (p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for hasAttribute "(Ljava/lang/String;)Z".
		/// </summary>
		static IntPtr id_hasAttribute_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='hasAttribute' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("hasAttribute", "(Ljava/lang/String;)Z", "GetHasAttribute_Ljava_lang_String_Handler")]
		public virtual unsafe bool HasAttribute (string p0)
		{
			// Looked up on first call.
			if (id_hasAttribute_Ljava_lang_String_ == IntPtr.Zero)
				id_hasAttribute_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "hasAttribute", "(Ljava/lang/String;)Z");
			// Name as a local string reference.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Held so the argument can be freed before returning.
			bool __ret;
			// Boolean result from either dispatch branch; nothing to wrap.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod  (Handle, id_hasAttribute_Ljava_lang_String_, new JValue (native_p0));
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "hasAttribute", "(Ljava/lang/String;)Z"), new JValue (native_p0));
			// Released after the call.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for the insertChild callback.
		/// </summary>
		static Delegate cb_insertChild_ILorg_htmlcleaner_HtmlNode_;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced from InsertChild's Register attribute.
		/// </summary>
		static Delegate GetInsertChild_ILorg_htmlcleaner_HtmlNode_Handler ()
		{
			// The delegate's parameter order env, this, int, reference matches the Java signature,
			// with the index before the node.
			if (cb_insertChild_ILorg_htmlcleaner_HtmlNode_ == null)
				cb_insertChild_ILorg_htmlcleaner_HtmlNode_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_InsertChild_ILorg_htmlcleaner_HtmlNode_);
			return cb_insertChild_ILorg_htmlcleaner_HtmlNode_;
		}

		/// <summary>
		/// Java-to-managed path: the int arrives as a value, the node reference is wrapped as
		/// IHtmlNode.
		/// </summary>
		static void n_InsertChild_ILorg_htmlcleaner_HtmlNode_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrowed reference resolved to an interface wrapper.
			global::Org.Htmlcleaner.IHtmlNode p1 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.IHtmlNode> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.InsertChild (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for insertChild "(ILorg/htmlcleaner/HtmlNode;)V": int first, then an HtmlNode.
		/// </summary>
		static IntPtr id_insertChild_ILorg_htmlcleaner_HtmlNode_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='insertChild' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='org.htmlcleaner.HtmlNode']]"
		[Register ("insertChild", "(ILorg/htmlcleaner/HtmlNode;)V", "GetInsertChild_ILorg_htmlcleaner_HtmlNode_Handler")]
		public virtual unsafe void InsertChild (int p0, global::Org.Htmlcleaner.IHtmlNode p1)
		{
			// Resolved once.
			if (id_insertChild_ILorg_htmlcleaner_HtmlNode_ == IntPtr.Zero)
				id_insertChild_ILorg_htmlcleaner_HtmlNode_ = JNIEnv.GetMethodID (class_ref, "insertChild", "(ILorg/htmlcleaner/HtmlNode;)V");
			// p0 goes as a primitive JValue and p1 as its Java handle; no local references are
			// created.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_insertChild_ILorg_htmlcleaner_HtmlNode_, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "insertChild", "(ILorg/htmlcleaner/HtmlNode;)V"), new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Delegate cache for the insertChildAfter callback.
		/// </summary>
		static Delegate cb_insertChildAfter_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced from InsertChildAfter's Register attribute.
		/// </summary>
		static Delegate GetInsertChildAfter_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_Handler ()
		{
			// Built once over the two-node callback.
			if (cb_insertChildAfter_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_ == null)
				cb_insertChildAfter_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_InsertChildAfter_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_);
			return cb_insertChildAfter_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_;
		}

		/// <summary>
		/// Java-to-managed path: both node references are wrapped as IHtmlNode and passed in their
		/// original order.
		/// </summary>
		static void n_InsertChildAfter_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// First node argument, borrowed.
			global::Org.Htmlcleaner.IHtmlNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.IHtmlNode> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Second node argument, borrowed.
			global::Org.Htmlcleaner.IHtmlNode p1 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.IHtmlNode> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.InsertChildAfter (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for insertChildAfter
		/// "(Lorg/htmlcleaner/HtmlNode;Lorg/htmlcleaner/HtmlNode;)V".
		/// </summary>
		static IntPtr id_insertChildAfter_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='insertChildAfter' and count(parameter)=2 and parameter[1][@type='org.htmlcleaner.HtmlNode'] and parameter[2][@type='org.htmlcleaner.HtmlNode']]"
		[Register ("insertChildAfter", "(Lorg/htmlcleaner/HtmlNode;Lorg/htmlcleaner/HtmlNode;)V", "GetInsertChildAfter_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_Handler")]
		public virtual unsafe void InsertChildAfter (global::Org.Htmlcleaner.IHtmlNode p0, global::Org.Htmlcleaner.IHtmlNode p1)
		{
			// Looked up on first call.
			if (id_insertChildAfter_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_ == IntPtr.Zero)
				id_insertChildAfter_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_ = JNIEnv.GetMethodID (class_ref, "insertChildAfter", "(Lorg/htmlcleaner/HtmlNode;Lorg/htmlcleaner/HtmlNode;)V");
			// Both nodes are passed by handle in the order p0, p1; swapping them would change
			// which node Java receives as which argument.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_insertChildAfter_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "insertChildAfter", "(Lorg/htmlcleaner/HtmlNode;Lorg/htmlcleaner/HtmlNode;)V"), new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Delegate cache for the insertChildBefore callback.
		/// </summary>
		static Delegate cb_insertChildBefore_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced from InsertChildBefore's Register attribute.
		/// </summary>
		static Delegate GetInsertChildBefore_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_Handler ()
		{
			// Created once.
			if (cb_insertChildBefore_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_ == null)
				cb_insertChildBefore_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_InsertChildBefore_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_);
			return cb_insertChildBefore_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_;
		}

		/// <summary>
		/// Java-to-managed path mirroring the insertChildAfter callback.
		/// </summary>
		static void n_InsertChildBefore_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// First node, borrowed.
			global::Org.Htmlcleaner.IHtmlNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.IHtmlNode> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Second node, borrowed.
			global::Org.Htmlcleaner.IHtmlNode p1 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.IHtmlNode> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.InsertChildBefore (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for insertChildBefore, same descriptor shape as insertChildAfter.
		/// </summary>
		static IntPtr id_insertChildBefore_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='insertChildBefore' and count(parameter)=2 and parameter[1][@type='org.htmlcleaner.HtmlNode'] and parameter[2][@type='org.htmlcleaner.HtmlNode']]"
		[Register ("insertChildBefore", "(Lorg/htmlcleaner/HtmlNode;Lorg/htmlcleaner/HtmlNode;)V", "GetInsertChildBefore_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_Handler")]
		public virtual unsafe void InsertChildBefore (global::Org.Htmlcleaner.IHtmlNode p0, global::Org.Htmlcleaner.IHtmlNode p1)
		{
			// Resolved once.
			if (id_insertChildBefore_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_ == IntPtr.Zero)
				id_insertChildBefore_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_ = JNIEnv.GetMethodID (class_ref, "insertChildBefore", "(Lorg/htmlcleaner/HtmlNode;Lorg/htmlcleaner/HtmlNode;)V");
			// Both handles passed in order p0, p1.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_insertChildBefore_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "insertChildBefore", "(Lorg/htmlcleaner/HtmlNode;Lorg/htmlcleaner/HtmlNode;)V"), new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Delegate cache for the removeAllChildren callback.
		/// </summary>
		static Delegate cb_removeAllChildren;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced from RemoveAllChildren's Register attribute.
		/// </summary>
		static Delegate GetRemoveAllChildrenHandler ()
		{
			// The delegate Action<IntPtr,IntPtr> has only env and this, matching a no-argument
			// void method.
			if (cb_removeAllChildren == null)
				cb_removeAllChildren = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RemoveAllChildren);
			return cb_removeAllChildren;
		}

		/// <summary>
		/// Java-to-managed path that just runs the virtual method.
		/// </summary>
		static void n_RemoveAllChildren (IntPtr jnienv, IntPtr native__this)
		{
			// Borrowed this-reference.
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RemoveAllChildren ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for removeAllChildren "()V".
		/// </summary>
		static IntPtr id_removeAllChildren;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='removeAllChildren' and count(parameter)=0]"
		[Register ("removeAllChildren", "()V", "GetRemoveAllChildrenHandler")]
		public virtual unsafe void RemoveAllChildren ()
		{
			// Looked up on first call.
			if (id_removeAllChildren == IntPtr.Zero)
				id_removeAllChildren = JNIEnv.GetMethodID (class_ref, "removeAllChildren", "()V");
			// No arguments and no result, so only the dispatch choice matters.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_removeAllChildren);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeAllChildren", "()V"));
		}

		/// <summary>
		/// Delegate cache for the removeAttribute callback.
		/// </summary>
		static Delegate cb_removeAttribute_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced from RemoveAttribute's Register attribute.
		/// </summary>
		static Delegate GetRemoveAttribute_Ljava_lang_String_Handler ()
		{
			// Built once.
			if (cb_removeAttribute_Ljava_lang_String_ == null)
				cb_removeAttribute_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveAttribute_Ljava_lang_String_);
			return cb_removeAttribute_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path: copies the name and calls the virtual method.
		/// </summary>
		static void n_RemoveAttribute_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Read without ownership.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemoveAttribute (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for removeAttribute "(Ljava/lang/String;)V".
		/// </summary>
		static IntPtr id_removeAttribute_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='removeAttribute' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("removeAttribute", "(Ljava/lang/String;)V", "GetRemoveAttribute_Ljava_lang_String_Handler")]
		public virtual unsafe void RemoveAttribute (string p0)
		{
			// Resolved once.
			if (id_removeAttribute_Ljava_lang_String_ == IntPtr.Zero)
				id_removeAttribute_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "removeAttribute", "(Ljava/lang/String;)V");
			// Name as a local reference for the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Dispatch split with the single string argument.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_removeAttribute_Ljava_lang_String_, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeAttribute", "(Ljava/lang/String;)V"), new JValue (native_p0));
			// Released after the call.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Delegate cache for the removeChild callback.
		/// </summary>
		static Delegate cb_removeChild_Ljava_lang_Object_;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced from RemoveChild's Register attribute; the delegate returns bool.
		/// </summary>
		static Delegate GetRemoveChild_Ljava_lang_Object_Handler ()
		{
			// Created once.
			if (cb_removeChild_Ljava_lang_Object_ == null)
				cb_removeChild_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_RemoveChild_Ljava_lang_Object_);
			return cb_removeChild_Ljava_lang_Object_;
		}

		/// <summary>
		/// Java-to-managed path: wraps the argument as Java.Lang.Object and returns the bool
		/// result.
		/// </summary>
		static bool n_RemoveChild_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrowed reference; any Java object is accepted.
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.RemoveChild (p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for removeChild "(Ljava/lang/Object;)Z".
		/// </summary>
		static IntPtr id_removeChild_Ljava_lang_Object_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='removeChild' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[Register ("removeChild", "(Ljava/lang/Object;)Z", "GetRemoveChild_Ljava_lang_Object_Handler")]
		public virtual unsafe bool RemoveChild (global::Java.Lang.Object p0)
		{
			// Looked up on first call.
			if (id_removeChild_Ljava_lang_Object_ == IntPtr.Zero)
				id_removeChild_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "removeChild", "(Ljava/lang/Object;)Z");
			// Holds the result for the single return below.
			bool __ret;
			// p0 travels as its Java handle; a null p0 passes a null reference.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod  (Handle, id_removeChild_Ljava_lang_Object_, new JValue (p0));
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeChild", "(Ljava/lang/Object;)Z"), new JValue (p0));
			return __ret;
		}

		/// <summary>
		/// Delegate cache for the removeFromTree callback.
		/// </summary>
		static Delegate cb_removeFromTree;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced from RemoveFromTree's Register attribute.
		/// </summary>
		static Delegate GetRemoveFromTreeHandler ()
		{
			// Built once; the delegate returns bool and takes no arguments beyond env and this.
			if (cb_removeFromTree == null)
				cb_removeFromTree = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_RemoveFromTree);
			return cb_removeFromTree;
		}

		/// <summary>
		/// Java-to-managed path returning the virtual RemoveFromTree result.
		/// </summary>
		static bool n_RemoveFromTree (IntPtr jnienv, IntPtr native__this)
		{
			// Borrowed this-reference.
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RemoveFromTree ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for removeFromTree "()Z".
		/// </summary>
		static IntPtr id_removeFromTree;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='removeFromTree' and count(parameter)=0]"
		[Register ("removeFromTree", "()Z", "GetRemoveFromTreeHandler")]
		public virtual unsafe bool RemoveFromTree ()
		{
			// Resolved once.
			if (id_removeFromTree == IntPtr.Zero)
				id_removeFromTree = JNIEnv.GetMethodID (class_ref, "removeFromTree", "()Z");
			// Boolean result from either branch, returned directly.
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod  (Handle, id_removeFromTree);
			else
				return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeFromTree", "()Z"));
		}

		/// <summary>
		/// Delegate cache for the replaceChild callback.
		/// </summary>
		static Delegate cb_replaceChild_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced from ReplaceChild's Register attribute.
		/// </summary>
		static Delegate GetReplaceChild_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_Handler ()
		{
			// Created once.
			if (cb_replaceChild_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_ == null)
				cb_replaceChild_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ReplaceChild_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_);
			return cb_replaceChild_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_;
		}

		/// <summary>
		/// Java-to-managed path wrapping both node references and passing them in order.
		/// </summary>
		static void n_ReplaceChild_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// First node, borrowed.
			global::Org.Htmlcleaner.IHtmlNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.IHtmlNode> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Second node, borrowed.
			global::Org.Htmlcleaner.IHtmlNode p1 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.IHtmlNode> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.ReplaceChild (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for replaceChild "(Lorg/htmlcleaner/HtmlNode;Lorg/htmlcleaner/HtmlNode;)V".
		/// </summary>
		static IntPtr id_replaceChild_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='replaceChild' and count(parameter)=2 and parameter[1][@type='org.htmlcleaner.HtmlNode'] and parameter[2][@type='org.htmlcleaner.HtmlNode']]"
		[Register ("replaceChild", "(Lorg/htmlcleaner/HtmlNode;Lorg/htmlcleaner/HtmlNode;)V", "GetReplaceChild_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_Handler")]
		public virtual unsafe void ReplaceChild (global::Org.Htmlcleaner.IHtmlNode p0, global::Org.Htmlcleaner.IHtmlNode p1)
		{
			// Looked up on first call.
			if (id_replaceChild_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_ == IntPtr.Zero)
				id_replaceChild_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_ = JNIEnv.GetMethodID (class_ref, "replaceChild", "(Lorg/htmlcleaner/HtmlNode;Lorg/htmlcleaner/HtmlNode;)V");
			// Both handles are passed in order p0, p1.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_replaceChild_Lorg_htmlcleaner_HtmlNode_Lorg_htmlcleaner_HtmlNode_, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "replaceChild", "(Lorg/htmlcleaner/HtmlNode;Lorg/htmlcleaner/HtmlNode;)V"), new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Delegate cache for the serialize callback.
		/// </summary>
		static Delegate cb_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced from Serialize's Register attribute.
		/// </summary>
		static Delegate GetSerialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_Handler ()
		{
			// The delegate takes two references, the serializer and the writer.
			if (cb_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_ == null)
				cb_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_);
			return cb_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_;
		}

		/// <summary>
		/// Java-to-managed path: wraps the Serializer and the Writer and calls the virtual
		/// Serialize.
		/// </summary>
		static void n_Serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Serializer argument, borrowed.
			global::Org.Htmlcleaner.Serializer p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.Serializer> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Writer argument, borrowed, wrapped as Java.IO.Writer.
			global::Java.IO.Writer p1 = global::Java.Lang.Object.GetObject<global::Java.IO.Writer> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Serialize (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for serialize "(Lorg/htmlcleaner/Serializer;Ljava/io/Writer;)V"; the C# method
		/// overrides the one declared on TagToken, so it is resolved against TagNode's own class
		/// here.
		/// </summary>
		static IntPtr id_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='serialize' and count(parameter)=2 and parameter[1][@type='org.htmlcleaner.Serializer'] and parameter[2][@type='java.io.Writer']]"
		[Register ("serialize", "(Lorg/htmlcleaner/Serializer;Ljava/io/Writer;)V", "GetSerialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_Handler")]
		public override unsafe void Serialize (global::Org.Htmlcleaner.Serializer p0, global::Java.IO.Writer p1)
		{
			// Looked up on first call.
			if (id_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_ == IntPtr.Zero)
				id_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_ = JNIEnv.GetMethodID (class_ref, "serialize", "(Lorg/htmlcleaner/Serializer;Ljava/io/Writer;)V");
			// Both arguments are passed by handle; output goes to whatever Java writer p1 wraps.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "serialize", "(Lorg/htmlcleaner/Serializer;Ljava/io/Writer;)V"), new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Delegate cache for the setAttribute callback.
		/// </summary>
		static Delegate cb_setAttribute_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced from SetAttribute's Register attribute.
		/// </summary>
		static Delegate GetSetAttribute_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// Created once.
			if (cb_setAttribute_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setAttribute_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetAttribute_Ljava_lang_String_Ljava_lang_String_);
			return cb_setAttribute_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path: copies both strings and calls the virtual SetAttribute.
		/// </summary>
		static void n_SetAttribute_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// First string, read without ownership.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Second string, read without ownership.
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetAttribute (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for setAttribute "(Ljava/lang/String;Ljava/lang/String;)V".
		/// </summary>
		static IntPtr id_setAttribute_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='setAttribute' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("setAttribute", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetAttribute_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void SetAttribute (string p0, string p1)
		{
			// Resolved once.
			if (id_setAttribute_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_setAttribute_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setAttribute", "(Ljava/lang/String;Ljava/lang/String;)V");
			// Two local string references kept until the call returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Both strings in descriptor order.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setAttribute_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAttribute", "(Ljava/lang/String;Ljava/lang/String;)V"), new JValue (native_p0), new JValue (native_p1));
			// Both deleted after the call.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		/// <summary>
		/// Delegate cache for the setName callback.
		/// </summary>
		static Delegate cb_setName_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced from SetName's Register attribute; the delegate returns bool.
		/// </summary>
		static Delegate GetSetName_Ljava_lang_String_Handler ()
		{
			// Built once.
			if (cb_setName_Ljava_lang_String_ == null)
				cb_setName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_SetName_Ljava_lang_String_);
			return cb_setName_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path: copies the name and returns the bool from the virtual SetName.
		/// </summary>
		static bool n_SetName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Read without ownership.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.SetName (p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for setName "(Ljava/lang/String;)Z".
		/// </summary>
		static IntPtr id_setName_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='setName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setName", "(Ljava/lang/String;)Z", "GetSetName_Ljava_lang_String_Handler")]
		public virtual unsafe bool SetName (string p0)
		{
			// Looked up on first call.
			if (id_setName_Ljava_lang_String_ == IntPtr.Zero)
				id_setName_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setName", "(Ljava/lang/String;)Z");
			// Name as a local reference.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Held so the argument can be deleted before returning.
			bool __ret;
			// Boolean from either dispatch branch.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod  (Handle, id_setName_Ljava_lang_String_, new JValue (native_p0));
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setName", "(Ljava/lang/String;)Z"), new JValue (native_p0));
			// Released after the call.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for the traverse callback.
		/// </summary>
		static Delegate cb_traverse_Lorg_htmlcleaner_TagNodeVisitor_;
#pragma warning disable 0169
		/// <summary>
		/// Factory referenced from Traverse's Register attribute.
		/// </summary>
		static Delegate GetTraverse_Lorg_htmlcleaner_TagNodeVisitor_Handler ()
		{
			// Created once.
			if (cb_traverse_Lorg_htmlcleaner_TagNodeVisitor_ == null)
				cb_traverse_Lorg_htmlcleaner_TagNodeVisitor_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Traverse_Lorg_htmlcleaner_TagNodeVisitor_);
			return cb_traverse_Lorg_htmlcleaner_TagNodeVisitor_;
		}

		/// <summary>
		/// Java-to-managed path: wraps the visitor reference as ITagNodeVisitor and calls the
		/// virtual Traverse.
		/// </summary>
		static void n_Traverse_Lorg_htmlcleaner_TagNodeVisitor_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Org.Htmlcleaner.TagNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrowed reference resolved to an interface wrapper.
			global::Org.Htmlcleaner.ITagNodeVisitor p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.ITagNodeVisitor> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Traverse (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for traverse "(Lorg/htmlcleaner/TagNodeVisitor;)V".
		/// </summary>
		static IntPtr id_traverse_Lorg_htmlcleaner_TagNodeVisitor_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/method[@name='traverse' and count(parameter)=1 and parameter[1][@type='org.htmlcleaner.TagNodeVisitor']]"
		[Register ("traverse", "(Lorg/htmlcleaner/TagNodeVisitor;)V", "GetTraverse_Lorg_htmlcleaner_TagNodeVisitor_Handler")]
		public virtual unsafe void Traverse (global::Org.Htmlcleaner.ITagNodeVisitor p0)
		{
			// Resolved once.
			if (id_traverse_Lorg_htmlcleaner_TagNodeVisitor_ == IntPtr.Zero)
				id_traverse_Lorg_htmlcleaner_TagNodeVisitor_ = JNIEnv.GetMethodID (class_ref, "traverse", "(Lorg/htmlcleaner/TagNodeVisitor;)V");
			// The visitor is passed by its Java handle, so Java calls the visitor through that
			// object.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_traverse_Lorg_htmlcleaner_TagNodeVisitor_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "traverse", "(Lorg/htmlcleaner/TagNodeVisitor;)V"), new JValue (p0));
		}
		// Metadata.xml XPath interface reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode']/interface[@name='TagNode.ITagNodeCondition']"
		[Register ("org/htmlcleaner/TagNode$ITagNodeCondition", "", "Org.Htmlcleaner.TagNode/ITagNodeConditionInvoker")]
		public interface ITagNodeCondition : IJavaObject, IDisposable {
			/// <summary>
			/// The handler string names a method on ITagNodeConditionInvoker in the
			/// HtmlSpannerBindingLib assembly, because the connector for a Java call into a managed
			/// implementation of this interface lives on the invoker type rather than on the
			/// interface.
			/// </summary>
			[Register ("satisfy", "(Lorg/htmlcleaner/TagNode;)Z", "GetSatisfy_Lorg_htmlcleaner_TagNode_Handler:Org.Htmlcleaner.TagNode/ITagNodeConditionInvoker, HtmlSpannerBindingLib")]
			bool Satisfy (global::Org.Htmlcleaner.TagNode p0);
			}
		
		/// <summary>
		/// Lets C# call Satisfy on a Java object known only as an ITagNodeCondition; the register
		/// entry maps it to the same Java interface name.
		/// </summary>
		[global::Android.Runtime.Register ("org/htmlcleaner/TagNode$ITagNodeCondition", DoNotGenerateAcw=true)]
		internal class ITagNodeConditionInvoker : global::Java.Lang.Object, ITagNodeCondition {

			/// <summary>
			/// The Java interface class, found once when the type initialises; only Validate uses
			/// it.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("org/htmlcleaner/TagNode$ITagNodeCondition");

			/// <summary>
			/// Global reference to the concrete Java class of the wrapped object, set per instance
			/// in the constructor and released in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the wrapper for a Java handle, passing the ownership choice through
			/// unchanged.
			/// </summary>
			public static ITagNodeCondition GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<ITagNodeCondition> (handle, transfer);
			}

			/// <summary>
			/// Runs as the argument of the base constructor call, so a handle that does not
			/// implement the interface is rejected before any wrapper state is set up.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				// The exception message names the object's actual Java class and the expected
				// interface, to show which conversion failed.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "org.htmlcleaner.TagNode.ITagNodeCondition"));
				// The handle is returned unchanged so it can flow straight into the base
				// constructor.
				return handle;
			}

			/// <summary>
			/// Releases this instance's global class reference before the base class releases the
			/// object itself.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				// The zero check and the reset on the next line make a second Dispose call skip
				// the delete instead of freeing the same global reference twice.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validate has already run by the time this body executes, so Handle refers to an
			/// object that implements the interface.
			/// </summary>
			public ITagNodeConditionInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference, valid only in the current JNI frame.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				// Promoted to a global reference so it stays valid across later calls to Satisfy;
				// Dispose frees it.
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				// The local reference is no longer needed once the global one exists.
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Returns the wrapped object's own class, not the interface, because method IDs are
			/// looked up on that class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Reports the invoker type itself.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (ITagNodeConditionInvoker); }
			}

			/// <summary>
			/// Delegate cache shared by all invokers, used when Java calls satisfy on a managed
			/// implementation of the interface.
			/// </summary>
			static Delegate cb_satisfy_Lorg_htmlcleaner_TagNode_;
#pragma warning disable 0169
			/// <summary>
			/// The factory named in the interface's Register string; built once.
			/// </summary>
			static Delegate GetSatisfy_Lorg_htmlcleaner_TagNode_Handler ()
			{
				// The delegate takes env, this and one TagNode reference and returns bool.
				if (cb_satisfy_Lorg_htmlcleaner_TagNode_ == null)
					cb_satisfy_Lorg_htmlcleaner_TagNode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Satisfy_Lorg_htmlcleaner_TagNode_);
				return cb_satisfy_Lorg_htmlcleaner_TagNode_;
			}

			/// <summary>
			/// Resolves the Java this-reference to whatever managed object implements
			/// ITagNodeCondition and calls its Satisfy with the wrapped TagNode.
			/// </summary>
			static bool n_Satisfy_Lorg_htmlcleaner_TagNode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Htmlcleaner.TagNode.ITagNodeCondition __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode.ITagNodeCondition> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Borrowed TagNode argument.
				global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.Satisfy (p0);
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// An instance field rather than static, because class_ref can be a different Java
			/// class for each wrapped object and a method ID is tied to its class.
			/// </summary>
			IntPtr id_satisfy_Lorg_htmlcleaner_TagNode_;
			/// <summary>
			/// Always a virtual call, so the wrapped Java object's own satisfy implementation
			/// answers.
			/// </summary>
			public unsafe bool Satisfy (global::Org.Htmlcleaner.TagNode p0)
			{
				// Looked up the first time this instance is used.
				if (id_satisfy_Lorg_htmlcleaner_TagNode_ == IntPtr.Zero)
					id_satisfy_Lorg_htmlcleaner_TagNode_ = JNIEnv.GetMethodID (class_ref, "satisfy", "(Lorg/htmlcleaner/TagNode;)Z");
				// base.Handle is the wrapped object's reference; p0 is passed by its handle.
				bool __ret = JNIEnv.CallBooleanMethod  (base.Handle, id_satisfy_Lorg_htmlcleaner_TagNode_, new JValue (p0));
				return __ret;
			}

		}
		
		// Metadata.xml XPath class reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode.TagAllCondition']"
		[global::Android.Runtime.Register ("org/htmlcleaner/TagNode$TagAllCondition", DoNotGenerateAcw=true)]
		public class TagAllCondition : global::Java.Lang.Object, global::Org.Htmlcleaner.TagNode.ITagNodeCondition {
			/// <summary>
			/// Cache for this nested class's Java class reference, hiding the member of the same
			/// name inherited from the enclosing scope.
			/// </summary>
			internal new static IntPtr java_class_handle;
			/// <summary>
			/// Looks up "org/htmlcleaner/TagNode$TagAllCondition" once and reuses the stored
			/// handle.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("org/htmlcleaner/TagNode$TagAllCondition", ref java_class_handle);
				}
			}

			/// <summary>
			/// Java class the non-virtual Satisfy branch calls into for managed subclasses.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Compared with GetType() to decide between virtual and non-virtual dispatch.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (TagAllCondition); }
			}

			/// <summary>
			/// Wraps an existing Java object with the given ownership.
			/// </summary>
			protected TagAllCondition (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Constructor ID for "(Lorg/htmlcleaner/TagNode;)V"; the Java constructor of this
			/// inner class receives the enclosing TagNode, passed here as __self.
			/// </summary>
			static IntPtr id_ctor_Lorg_htmlcleaner_TagNode_;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode.TagAllCondition']/constructor[@name='TagNode.TagAllCondition' and count(parameter)=1 and parameter[1][@type='org.htmlcleaner.TagNode']]"
			[Register (".ctor", "(Lorg/htmlcleaner/TagNode;)V", "")]
			public unsafe TagAllCondition (global::Org.Htmlcleaner.TagNode __self)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Returns when a Java object is already attached, so no second instance is
				// created.
				if (Handle != IntPtr.Zero)
					return;

				// For a managed subclass the descriptor is built from the JNI name of the runtime
				// type's declaring type; if that name is "org/htmlcleaner/TagNode", the result is
				// "(Lorg/htmlcleaner/TagNode;)V". There are no string arguments here, so no
				// try/finally is needed.
				if (GetType () != typeof (TagAllCondition)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";)V", new JValue (__self)),
							JniHandleOwnership.TransferLocalRef);
					// Runs the Java constructor after the handle is registered, with the same
					// __self argument.
					JNIEnv.FinishCreateInstance (Handle, "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";)V", new JValue (__self));
					return;
				}

				// Exact-type path: cached constructor ID.
				if (id_ctor_Lorg_htmlcleaner_TagNode_ == IntPtr.Zero)
					id_ctor_Lorg_htmlcleaner_TagNode_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/htmlcleaner/TagNode;)V");
				// Allocates the Java object and registers this wrapper as its peer before the
				// constructor runs.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_htmlcleaner_TagNode_, new JValue (__self)),
						JniHandleOwnership.TransferLocalRef);
				// Invokes the Java constructor through the cached ID.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_htmlcleaner_TagNode_, new JValue (__self));
			}

			/// <summary>
			/// Delegate cache for Java calls to satisfy on managed subclasses of TagAllCondition.
			/// </summary>
			static Delegate cb_satisfy_Lorg_htmlcleaner_TagNode_;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in Satisfy's Register attribute below.
			/// </summary>
			static Delegate GetSatisfy_Lorg_htmlcleaner_TagNode_Handler ()
			{
				// Built once.
				if (cb_satisfy_Lorg_htmlcleaner_TagNode_ == null)
					cb_satisfy_Lorg_htmlcleaner_TagNode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Satisfy_Lorg_htmlcleaner_TagNode_);
				return cb_satisfy_Lorg_htmlcleaner_TagNode_;
			}

			/// <summary>
			/// Java-to-managed path: resolves the TagAllCondition peer and calls its virtual
			/// Satisfy.
			/// </summary>
			static bool n_Satisfy_Lorg_htmlcleaner_TagNode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Htmlcleaner.TagNode.TagAllCondition __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode.TagAllCondition> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Borrowed TagNode argument.
				global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.Satisfy (p0);
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached ID for satisfy "(Lorg/htmlcleaner/TagNode;)Z" on this class.
			/// </summary>
			static IntPtr id_satisfy_Lorg_htmlcleaner_TagNode_;
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode.TagAllCondition']/method[@name='satisfy' and count(parameter)=1 and parameter[1][@type='org.htmlcleaner.TagNode']]"
			[Register ("satisfy", "(Lorg/htmlcleaner/TagNode;)Z", "GetSatisfy_Lorg_htmlcleaner_TagNode_Handler")]
			public virtual unsafe bool Satisfy (global::Org.Htmlcleaner.TagNode p0)
			{
				// Resolved once against TagAllCondition's class.
				if (id_satisfy_Lorg_htmlcleaner_TagNode_ == IntPtr.Zero)
					id_satisfy_Lorg_htmlcleaner_TagNode_ = JNIEnv.GetMethodID (class_ref, "satisfy", "(Lorg/htmlcleaner/TagNode;)Z");
				// Holds the result for the return below.
				bool __ret;
				// Virtual call for the exact type, non-virtual on ThresholdClass for managed
				// subclasses, so an overriding subclass calling base does not loop through the
				// Java peer.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod  (Handle, id_satisfy_Lorg_htmlcleaner_TagNode_, new JValue (p0));
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "satisfy", "(Lorg/htmlcleaner/TagNode;)Z"), new JValue (p0));
				// The Java boolean returned unchanged.
				return __ret;
			}

		}
		
		// Metadata.xml XPath class reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode.TagNodeAttExistsCondition']"
		[global::Android.Runtime.Register ("org/htmlcleaner/TagNode$TagNodeAttExistsCondition", DoNotGenerateAcw=true)]
		public class TagNodeAttExistsCondition : global::Java.Lang.Object, global::Org.Htmlcleaner.TagNode.ITagNodeCondition {
			/// <summary>
			/// Java class cache for TagNodeAttExistsCondition.
			/// </summary>
			internal new static IntPtr java_class_handle;
			/// <summary>
			/// One FindClass lookup for "org/htmlcleaner/TagNode$TagNodeAttExistsCondition", then
			/// the stored handle.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("org/htmlcleaner/TagNode$TagNodeAttExistsCondition", ref java_class_handle);
				}
			}

			/// <summary>
			/// Target class for non-virtual calls from subclasses.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Exact-type marker used by Satisfy's dispatch choice.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (TagNodeAttExistsCondition); }
			}

			/// <summary>
			/// Wraps an existing Java object.
			/// </summary>
			protected TagNodeAttExistsCondition (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Constructor ID for "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;)V": the enclosing
			/// TagNode first, then one string.
			/// </summary>
			static IntPtr id_ctor_Lorg_htmlcleaner_TagNode_Ljava_lang_String_;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode.TagNodeAttExistsCondition']/constructor[@name='TagNode.TagNodeAttExistsCondition' and count(parameter)=2 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='java.lang.String']]"
			[Register (".ctor", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;)V", "")]
			public unsafe TagNodeAttExistsCondition (global::Org.Htmlcleaner.TagNode __self, string p1)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creation when a Java object is already attached.
				if (Handle != IntPtr.Zero)
					return;

				// String argument as a local reference, deleted in the finally block on every
				// path.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				try {
					// Subclass path: descriptor built from the declaring type's JNI name followed
					// by ";Ljava/lang/String;)V".
					if (GetType () != typeof (TagNodeAttExistsCondition)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";Ljava/lang/String;)V", new JValue (__self), new JValue (native_p1)),
								JniHandleOwnership.TransferLocalRef);
						// Runs the Java constructor once the peer is registered.
						JNIEnv.FinishCreateInstance (Handle, "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";Ljava/lang/String;)V", new JValue (__self), new JValue (native_p1));
						return;
					}

					// Exact-type path with a cached constructor ID.
					if (id_ctor_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ == IntPtr.Zero)
						id_ctor_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;)V");
					// Allocates and registers before the constructor runs.
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_htmlcleaner_TagNode_Ljava_lang_String_, new JValue (__self), new JValue (native_p1)),
							JniHandleOwnership.TransferLocalRef);
					// Runs the Java constructor with __self and the string.
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_htmlcleaner_TagNode_Ljava_lang_String_, new JValue (__self), new JValue (native_p1));
				} finally {
					// Freed whether construction succeeded, returned early or threw.
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}

			/// <summary>
			/// Delegate cache for Java calls to satisfy on managed subclasses.
			/// </summary>
			static Delegate cb_satisfy_Lorg_htmlcleaner_TagNode_;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in Satisfy's Register attribute.
			/// </summary>
			static Delegate GetSatisfy_Lorg_htmlcleaner_TagNode_Handler ()
			{
				// Built once.
				if (cb_satisfy_Lorg_htmlcleaner_TagNode_ == null)
					cb_satisfy_Lorg_htmlcleaner_TagNode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Satisfy_Lorg_htmlcleaner_TagNode_);
				return cb_satisfy_Lorg_htmlcleaner_TagNode_;
			}

			/// <summary>
			/// Java-to-managed path to the virtual Satisfy of the TagNodeAttExistsCondition peer.
			/// </summary>
			static bool n_Satisfy_Lorg_htmlcleaner_TagNode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Htmlcleaner.TagNode.TagNodeAttExistsCondition __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode.TagNodeAttExistsCondition> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Borrowed TagNode argument.
				global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.Satisfy (p0);
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached satisfy ID for this class.
			/// </summary>
			static IntPtr id_satisfy_Lorg_htmlcleaner_TagNode_;
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode.TagNodeAttExistsCondition']/method[@name='satisfy' and count(parameter)=1 and parameter[1][@type='org.htmlcleaner.TagNode']]"
			[Register ("satisfy", "(Lorg/htmlcleaner/TagNode;)Z", "GetSatisfy_Lorg_htmlcleaner_TagNode_Handler")]
			public virtual unsafe bool Satisfy (global::Org.Htmlcleaner.TagNode p0)
			{
				// Resolved once.
				if (id_satisfy_Lorg_htmlcleaner_TagNode_ == IntPtr.Zero)
					id_satisfy_Lorg_htmlcleaner_TagNode_ = JNIEnv.GetMethodID (class_ref, "satisfy", "(Lorg/htmlcleaner/TagNode;)Z");
				// Holds the result.
				bool __ret;
				// Same virtual/non-virtual split as the other condition classes.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod  (Handle, id_satisfy_Lorg_htmlcleaner_TagNode_, new JValue (p0));
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "satisfy", "(Lorg/htmlcleaner/TagNode;)Z"), new JValue (p0));
				// The boolean passes through unchanged.
				return __ret;
			}

		}
		
		// Metadata.xml XPath class reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode.TagNodeAttValueCondition']"
		[global::Android.Runtime.Register ("org/htmlcleaner/TagNode$TagNodeAttValueCondition", DoNotGenerateAcw=true)]
		public class TagNodeAttValueCondition : global::Java.Lang.Object, global::Org.Htmlcleaner.TagNode.ITagNodeCondition {
			/// <summary>
			/// Java class cache for TagNodeAttValueCondition.
			/// </summary>
			internal new static IntPtr java_class_handle;
			/// <summary>
			/// One lookup for "org/htmlcleaner/TagNode$TagNodeAttValueCondition".
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("org/htmlcleaner/TagNode$TagNodeAttValueCondition", ref java_class_handle);
				}
			}

			/// <summary>
			/// Target class for non-virtual calls.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Exact-type marker.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (TagNodeAttValueCondition); }
			}

			/// <summary>
			/// Wraps an existing Java object.
			/// </summary>
			protected TagNodeAttValueCondition (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Constructor ID for
			/// "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;Ljava/lang/String;Z)V": enclosing
			/// TagNode, two strings, one boolean.
			/// </summary>
			static IntPtr id_ctor_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_Z;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode.TagNodeAttValueCondition']/constructor[@name='TagNode.TagNodeAttValueCondition' and count(parameter)=4 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='boolean']]"
			[Register (".ctor", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;Ljava/lang/String;Z)V", "")]
			public unsafe TagNodeAttValueCondition (global::Org.Htmlcleaner.TagNode __self, string p1, string p2, bool p3)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Returns early when a Java object is already attached.
				if (Handle != IntPtr.Zero)
					return;

				// First string as a local reference.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				// Second string as a local reference; both are deleted in the finally block.
				IntPtr native_p2 = JNIEnv.NewString (p2);
				try {
					// Subclass path: the descriptor ends
					// ";Ljava/lang/String;Ljava/lang/String;Z)V" after the declaring type's JNI
					// name; the bool p3 goes by value.
					if (GetType () != typeof (TagNodeAttValueCondition)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";Ljava/lang/String;Ljava/lang/String;Z)V", new JValue (__self), new JValue (native_p1), new JValue (native_p2), new JValue (p3)),
								JniHandleOwnership.TransferLocalRef);
						// Constructor runs with the same four arguments after registration.
						JNIEnv.FinishCreateInstance (Handle, "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";Ljava/lang/String;Ljava/lang/String;Z)V", new JValue (__self), new JValue (native_p1), new JValue (native_p2), new JValue (p3));
						return;
					}

					// Exact-type path with the cached ID.
					if (id_ctor_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_Z == IntPtr.Zero)
						id_ctor_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;Ljava/lang/String;Z)V");
					// Allocates and registers before construction.
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_Z, new JValue (__self), new JValue (native_p1), new JValue (native_p2), new JValue (p3)),
							JniHandleOwnership.TransferLocalRef);
					// Runs the Java constructor with __self, both strings and the bool, in
					// descriptor order.
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_htmlcleaner_TagNode_Ljava_lang_String_Ljava_lang_String_Z, new JValue (__self), new JValue (native_p1), new JValue (native_p2), new JValue (p3));
				} finally {
					// Both string references are released on every exit path.
					JNIEnv.DeleteLocalRef (native_p1);
					JNIEnv.DeleteLocalRef (native_p2);
				}
			}

			/// <summary>
			/// Delegate cache for the satisfy callback from Java.
			/// </summary>
			static Delegate cb_satisfy_Lorg_htmlcleaner_TagNode_;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in Satisfy's Register attribute.
			/// </summary>
			static Delegate GetSatisfy_Lorg_htmlcleaner_TagNode_Handler ()
			{
				// Built once.
				if (cb_satisfy_Lorg_htmlcleaner_TagNode_ == null)
					cb_satisfy_Lorg_htmlcleaner_TagNode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Satisfy_Lorg_htmlcleaner_TagNode_);
				return cb_satisfy_Lorg_htmlcleaner_TagNode_;
			}

			/// <summary>
			/// Java-to-managed path to the peer's virtual Satisfy.
			/// </summary>
			static bool n_Satisfy_Lorg_htmlcleaner_TagNode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Htmlcleaner.TagNode.TagNodeAttValueCondition __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode.TagNodeAttValueCondition> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Borrowed TagNode argument.
				global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.Satisfy (p0);
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached satisfy ID for this class.
			/// </summary>
			static IntPtr id_satisfy_Lorg_htmlcleaner_TagNode_;
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode.TagNodeAttValueCondition']/method[@name='satisfy' and count(parameter)=1 and parameter[1][@type='org.htmlcleaner.TagNode']]"
			[Register ("satisfy", "(Lorg/htmlcleaner/TagNode;)Z", "GetSatisfy_Lorg_htmlcleaner_TagNode_Handler")]
			public virtual unsafe bool Satisfy (global::Org.Htmlcleaner.TagNode p0)
			{
				// Resolved once.
				if (id_satisfy_Lorg_htmlcleaner_TagNode_ == IntPtr.Zero)
					id_satisfy_Lorg_htmlcleaner_TagNode_ = JNIEnv.GetMethodID (class_ref, "satisfy", "(Lorg/htmlcleaner/TagNode;)Z");
				// Holds the result.
				bool __ret;
				// Same virtual/non-virtual split.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod  (Handle, id_satisfy_Lorg_htmlcleaner_TagNode_, new JValue (p0));
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "satisfy", "(Lorg/htmlcleaner/TagNode;)Z"), new JValue (p0));
				// The boolean returned unchanged.
				return __ret;
			}

		}
		
		// Metadata.xml XPath class reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode.TagNodeNameCondition']"
		[global::Android.Runtime.Register ("org/htmlcleaner/TagNode$TagNodeNameCondition", DoNotGenerateAcw=true)]
		public class TagNodeNameCondition : global::Java.Lang.Object, global::Org.Htmlcleaner.TagNode.ITagNodeCondition {
			/// <summary>
			/// Java class cache for TagNodeNameCondition.
			/// </summary>
			internal new static IntPtr java_class_handle;
			/// <summary>
			/// One lookup for "org/htmlcleaner/TagNode$TagNodeNameCondition".
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("org/htmlcleaner/TagNode$TagNodeNameCondition", ref java_class_handle);
				}
			}

			/// <summary>
			/// Target class for non-virtual calls.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Exact-type marker.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (TagNodeNameCondition); }
			}

			/// <summary>
			/// Wraps an existing Java object.
			/// </summary>
			protected TagNodeNameCondition (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Constructor ID for "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;)V".
			/// </summary>
			static IntPtr id_ctor_Lorg_htmlcleaner_TagNode_Ljava_lang_String_;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode.TagNodeNameCondition']/constructor[@name='TagNode.TagNodeNameCondition' and count(parameter)=2 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='java.lang.String']]"
			[Register (".ctor", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;)V", "")]
			public unsafe TagNodeNameCondition (global::Org.Htmlcleaner.TagNode __self, string p1)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Returns early when a Java object is already attached.
				if (Handle != IntPtr.Zero)
					return;

				// String argument as a local reference, freed in finally.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				try {
					// Subclass path with the descriptor built from the declaring type's JNI name.
					if (GetType () != typeof (TagNodeNameCondition)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";Ljava/lang/String;)V", new JValue (__self), new JValue (native_p1)),
								JniHandleOwnership.TransferLocalRef);
						// Constructor runs after registration.
						JNIEnv.FinishCreateInstance (Handle, "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";Ljava/lang/String;)V", new JValue (__self), new JValue (native_p1));
						return;
					}

					// Exact-type path with the cached ID.
					if (id_ctor_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ == IntPtr.Zero)
						id_ctor_Lorg_htmlcleaner_TagNode_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/htmlcleaner/TagNode;Ljava/lang/String;)V");
					// Allocates and registers first.
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_htmlcleaner_TagNode_Ljava_lang_String_, new JValue (__self), new JValue (native_p1)),
							JniHandleOwnership.TransferLocalRef);
					// Runs the Java constructor with __self and the string.
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_htmlcleaner_TagNode_Ljava_lang_String_, new JValue (__self), new JValue (native_p1));
				} finally {
					// Released on every exit path.
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}

			/// <summary>
			/// Delegate cache for the satisfy callback.
			/// </summary>
			static Delegate cb_satisfy_Lorg_htmlcleaner_TagNode_;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in Satisfy's Register attribute.
			/// </summary>
			static Delegate GetSatisfy_Lorg_htmlcleaner_TagNode_Handler ()
			{
				// Built once.
				if (cb_satisfy_Lorg_htmlcleaner_TagNode_ == null)
					cb_satisfy_Lorg_htmlcleaner_TagNode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Satisfy_Lorg_htmlcleaner_TagNode_);
				return cb_satisfy_Lorg_htmlcleaner_TagNode_;
			}

			/// <summary>
			/// Java-to-managed path to the peer's virtual Satisfy.
			/// </summary>
			static bool n_Satisfy_Lorg_htmlcleaner_TagNode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Htmlcleaner.TagNode.TagNodeNameCondition __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode.TagNodeNameCondition> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Borrowed TagNode argument.
				global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.Satisfy (p0);
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached satisfy ID for this class.
			/// </summary>
			static IntPtr id_satisfy_Lorg_htmlcleaner_TagNode_;
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagNode.TagNodeNameCondition']/method[@name='satisfy' and count(parameter)=1 and parameter[1][@type='org.htmlcleaner.TagNode']]"
			[Register ("satisfy", "(Lorg/htmlcleaner/TagNode;)Z", "GetSatisfy_Lorg_htmlcleaner_TagNode_Handler")]
			public virtual unsafe bool Satisfy (global::Org.Htmlcleaner.TagNode p0)
			{
				// Resolved once.
				if (id_satisfy_Lorg_htmlcleaner_TagNode_ == IntPtr.Zero)
					id_satisfy_Lorg_htmlcleaner_TagNode_ = JNIEnv.GetMethodID (class_ref, "satisfy", "(Lorg/htmlcleaner/TagNode;)Z");
				// Holds the result.
				bool __ret;
				// Same virtual/non-virtual split as the other condition classes.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod  (Handle, id_satisfy_Lorg_htmlcleaner_TagNode_, new JValue (p0));
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "satisfy", "(Lorg/htmlcleaner/TagNode;)Z"), new JValue (p0));
				// The boolean returned unchanged.
				return __ret;
			}

		}
		
	}
}
