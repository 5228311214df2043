/*
 * Exposes a Java cluster renderer class and its nested helper classes to C# by forwarding each
 * member across JNI. A call made from C# packs its arguments into a stack array of
 * JniArgumentValue and looks up the Java method by name and signature string through a static peer
 * table. It then turns the returned handle back into a managed wrapper. A call made from Java into
 * a managed subclass goes the other way: a cached delegate, built on first request by the handler
 * method named in a Register attribute, maps the Java receiver and arguments to wrappers and calls
 * the matching virtual member. Each nested class repeats this pattern against its own peer table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Maps.Android.Clustering.View
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.maps.android.clustering.view']/class[@name='DefaultClusterRenderer']"
	[global::Android.Runtime.Register ("com/google/maps/android/clustering/view/DefaultClusterRenderer", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.google.maps.android.clustering.ClusterItem"})]
	public class DefaultClusterRenderer : global::Java.Lang.Object, global::Com.Google.Maps.Android.Clustering.View.IClusterRenderer {

		// Peer table shared by every instance. It binds the JNI class name to this managed type
		// and caches the method IDs looked up from the signature strings used below. class_ref,
		// JniPeerMembers, ThresholdClass and ThresholdType all read from this one object, so they
		// always agree about which Java class this wrapper stands for.
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/maps/android/clustering/view/DefaultClusterRenderer", typeof (DefaultClusterRenderer));

		// Raw JNI handle of the Java class, read from the peer table on each access rather than
		// kept in a second field.
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		// Returning the static table makes every instance resolve its Java calls against the
		// DefaultClusterRenderer class, including instances of managed subclasses that do not
		// override this property.
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		// Reports the Java class at which this binding stops, so base-class code can tell this
		// bound type apart from managed subclasses layered on top of it.
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		// Managed counterpart of ThresholdClass, taken from the same peer table so the two cannot
		// point at different types.
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Wraps a Java object that already exists instead of creating one. transfer says whether
		// this wrapper takes over the given reference (TransferLocalRef, TransferGlobalRef) or
		// leaves it with the caller (DoNotTransfer). The runtime uses this path when a renderer
		// created in Java first crosses into C#.
		protected DefaultClusterRenderer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.maps.android.clustering.view']/class[@name='DefaultClusterRenderer']/constructor[@name='DefaultClusterRenderer' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.google.android.gms.maps.GoogleMap'] and parameter[3][@type='com.google.maps.android.clustering.ClusterManager']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Lcom/google/android/gms/maps/GoogleMap;Lcom/google/maps/android/clustering/ClusterManager;)V", "")]
		public unsafe DefaultClusterRenderer (global::Android.Content.Context p0, global::Android.Gms.Maps.GoogleMap p1, global::Com.Google.Maps.Android.Clustering.ClusterManager p2)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when the runtime activates this object on behalf of an
			// existing Java instance. Creating a second Java object at that point would give one
			// managed peer two Java objects, so the constructor returns early.
			if (Handle != IntPtr.Zero)
				return;

			// JNI descriptor of the three-argument Java constructor. It has to match the Java
			// declaration exactly, because the peer table uses it to look up the constructor ID.
			const string __id = "(Landroid/content/Context;Lcom/google/android/gms/maps/GoogleMap;Lcom/google/maps/android/clustering/ClusterManager;)V";
			// One slot per constructor parameter, in declaration order. stackalloc keeps the array
			// on the stack, so it lives only for the duration of this constructor call.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			// A null managed argument becomes IntPtr.Zero, which Java sees as null. Otherwise the
			// wrapper lends its existing handle, and no new reference is created that would need
			// deleting.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			// Creates the Java object. Passing the runtime type rather than
			// typeof(DefaultClusterRenderer) lets a managed subclass get an instance of its own
			// Java peer class, so Java calls to overridden methods come back into C#.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			// Takes ownership of the local reference returned by StartCreateInstance. From here on
			// the wrapper holds the handle, and the local reference is no longer the caller's to
			// delete.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs after SetHandle so that this already carries the new handle when construction
			// is finished. The same signature and arguments must be passed as in
			// StartCreateInstance.
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		// Marshaling delegate for Java calls to getMinClusterSize on a managed subclass. It stays
		// null until the handler method below first runs.
		static Delegate cb_getMinClusterSize;
#pragma warning disable 0169
		// Named in the Register attribute on the MinClusterSize getter. The runtime asks for it
		// when it registers native methods for a subclass that overrides the property.
		static Delegate GetGetMinClusterSizeHandler ()
		{
			// Built on first request and reused afterward. JNINativeWrapper.CreateDelegate wraps
			// the static method so that a managed exception raised inside it is passed to Java
			// rather than left to unwind through the Java frames.
			if (cb_getMinClusterSize == null)
				cb_getMinClusterSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMinClusterSize);
			return cb_getMinClusterSize;
		}

		// Entry point that Java reaches through JNI. jnienv is the calling thread's environment,
		// and native__this is the Java object the method was called on.
		static int n_GetMinClusterSize (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the reference belongs to the JNI call frame. The call finds
			// the existing managed peer, or makes a wrapper, without taking ownership of the
			// reference.
			global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Goes through the virtual property, so a managed subclass override supplies the int
			// that Java receives.
			return __this.MinClusterSize;
		}
#pragma warning restore 0169

		// Cache for the setMinClusterSize callback. It is kept apart from the getter's cache
		// because JNI registers the two Java methods one by one.
		static Delegate cb_setMinClusterSize_I;
#pragma warning disable 0169
		// Named in the Register attribute on the MinClusterSize setter. Like the other handlers,
		// it creates the delegate only once.
		static Delegate GetSetMinClusterSize_IHandler ()
		{
			if (cb_setMinClusterSize_I == null)
				cb_setMinClusterSize_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMinClusterSize_I);
			return cb_setMinClusterSize_I;
		}

		// p0 arrives as a plain C# int, so this primitive needs no wrapper and no reference
		// cleanup.
		static void n_SetMinClusterSize_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Assigning the property runs a managed setter override, if there is one. For example,
			// Java calling setMinClusterSize(5) on a subclass ends as MinClusterSize = 5 on that
			// subclass.
			__this.MinClusterSize = p0;
		}
#pragma warning restore 0169

		// Cache for the getBucket callback delegate, created on first use and then shared by all
		// instances.
		static Delegate cb_getBucket_Lcom_google_maps_android_clustering_Cluster_;
#pragma warning disable 0169
		// Referenced by name from the Register attribute on GetBucket. Renaming it without
		// updating that attribute breaks callback registration.
		static Delegate GetGetBucket_Lcom_google_maps_android_clustering_Cluster_Handler ()
		{
			if (cb_getBucket_Lcom_google_maps_android_clustering_Cluster_ == null)
				cb_getBucket_Lcom_google_maps_android_clustering_Cluster_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_GetBucket_Lcom_google_maps_android_clustering_Cluster_);
			return cb_getBucket_Lcom_google_maps_android_clustering_Cluster_;
		}

		// native_p0 is the Java Cluster argument. It is only used inside this JNI frame, so the
		// reference is borrowed rather than owned.
		static int n_GetBucket_Lcom_google_maps_android_clustering_Cluster_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Asking GetObject for an interface type yields a managed object that implements
			// ICluster for the Java cluster.
			global::Com.Google.Maps.Android.Clustering.ICluster p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ICluster> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The int from the managed override goes back to Java unchanged. The wrapper attaches
			// no meaning to it.
			int __ret = __this.GetBucket (p0);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/class[@name='DefaultClusterRenderer']/method[@name='getBucket' and count(parameter)=1 and parameter[1][@type='Cluster']]"
		[global::Android.Runtime.Register ("getBucket", "(Lcom/google/maps/android/clustering/Cluster;)I", "GetGetBucket_Lcom_google_maps_android_clustering_Cluster_Handler")]
		protected virtual unsafe int GetBucket (global::Com.Google.Maps.Android.Clustering.ICluster p0)
		{
			// Name plus descriptor form the key under which the method ID is cached. An overload
			// with different parameters needs a key of its own, as the two GetMarker methods show.
			const string __id = "getBucket.(Lcom/google/maps/android/clustering/Cluster;)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Null becomes IntPtr.Zero. A non-null ICluster must also be a Java.Lang.Object, or
			// the cast throws InvalidCastException before Java is reached.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// When this is exactly a DefaultClusterRenderer, the Java method is called virtually.
			// For a managed subclass it is called non-virtually on the declaring class, so
			// base.GetBucket inside an override reaches the Java implementation instead of
			// recursing into the override.
			int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}

		// Cache for the getCluster callback delegate, shared across instances.
		static Delegate cb_getCluster_Lcom_google_android_gms_maps_model_Marker_;
#pragma warning disable 0169
		static Delegate GetGetCluster_Lcom_google_android_gms_maps_model_Marker_Handler ()
		{
			if (cb_getCluster_Lcom_google_android_gms_maps_model_Marker_ == null)
				cb_getCluster_Lcom_google_android_gms_maps_model_Marker_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetCluster_Lcom_google_android_gms_maps_model_Marker_);
			return cb_getCluster_Lcom_google_android_gms_maps_model_Marker_;
		}

		// Returns an IntPtr because JNI object results travel as references. The managed result is
		// turned into a local reference owned by the Java caller.
		static IntPtr n_GetCluster_Lcom_google_android_gms_maps_model_Marker_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Gms.Maps.Model.Marker p0 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.Marker> (native_p0, JniHandleOwnership.DoNotTransfer);
			// For a null cluster, ToLocalJniHandle gives IntPtr.Zero and Java receives null.
			// Otherwise it gives a new local reference that leaves this method as the JNI return
			// value.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetCluster (p0));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/class[@name='DefaultClusterRenderer']/method[@name='getCluster' and count(parameter)=1 and parameter[1][@type='com.google.android.gms.maps.model.Marker']]"
		[global::Android.Runtime.Register ("getCluster", "(Lcom/google/android/gms/maps/model/Marker;)Lcom/google/maps/android/clustering/Cluster;", "GetGetCluster_Lcom_google_android_gms_maps_model_Marker_Handler")]
		public virtual unsafe global::Com.Google.Maps.Android.Clustering.ICluster GetCluster (global::Android.Gms.Maps.Model.Marker p0)
		{
			// Descriptor ends in the Cluster return type. JNI matches the full descriptor, not the
			// method name alone.
			const string __id = "getCluster.(Lcom/google/android/gms/maps/model/Marker;)Lcom/google/maps/android/clustering/Cluster;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The marker lends its existing handle, so nothing is deleted after the call.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// TransferLocalRef lets the wrapper take the local reference that Java returned. If a
			// managed peer already exists for that object, GetObject returns it and releases the
			// extra reference.
			return global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ICluster> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Cache for the getClusterItem callback delegate.
		static Delegate cb_getClusterItem_Lcom_google_android_gms_maps_model_Marker_;
#pragma warning disable 0169
		static Delegate GetGetClusterItem_Lcom_google_android_gms_maps_model_Marker_Handler ()
		{
			if (cb_getClusterItem_Lcom_google_android_gms_maps_model_Marker_ == null)
				cb_getClusterItem_Lcom_google_android_gms_maps_model_Marker_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetClusterItem_Lcom_google_android_gms_maps_model_Marker_);
			return cb_getClusterItem_Lcom_google_android_gms_maps_model_Marker_;
		}

		// The marker argument is borrowed for this frame, and the managed result leaves as a new
		// local reference.
		static IntPtr n_GetClusterItem_Lcom_google_android_gms_maps_model_Marker_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Gms.Maps.Model.Marker p0 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.Marker> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The item returned by an override is any Java.Lang.Object. Java expects a
			// ClusterItem, and nothing on this side checks that.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetClusterItem (p0));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/class[@name='DefaultClusterRenderer']/method[@name='getClusterItem' and count(parameter)=1 and parameter[1][@type='com.google.android.gms.maps.model.Marker']]"
		[global::Android.Runtime.Register ("getClusterItem", "(Lcom/google/android/gms/maps/model/Marker;)Lcom/google/maps/android/clustering/ClusterItem;", "GetGetClusterItem_Lcom_google_android_gms_maps_model_Marker_Handler")]
		public virtual unsafe global::Java.Lang.Object GetClusterItem (global::Android.Gms.Maps.Model.Marker p0)
		{
			// The descriptor returns ClusterItem while the C# return type is Java.Lang.Object,
			// because the Java type parameter T has no C# counterpart here.
			const string __id = "getClusterItem.(Lcom/google/android/gms/maps/model/Marker;)Lcom/google/maps/android/clustering/ClusterItem;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Callers receive a Java.Lang.Object and have to cast it to their own item wrapper
			// type themselves.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Cache for the getClusterText callback delegate.
		static Delegate cb_getClusterText_I;
#pragma warning disable 0169
		static Delegate GetGetClusterText_IHandler ()
		{
			if (cb_getClusterText_I == null)
				cb_getClusterText_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetClusterText_I);
			return cb_getClusterText_I;
		}

		// The int comes in by value, and the string from the managed override has to become a Java
		// object before it is returned.
		static IntPtr n_GetClusterText_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.NewString builds a java.lang.String local reference from the managed result,
			// and Java receives that reference as the return value.
			return JNIEnv.NewString (__this.GetClusterText (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/class[@name='DefaultClusterRenderer']/method[@name='getClusterText' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getClusterText", "(I)Ljava/lang/String;", "GetGetClusterText_IHandler")]
		protected virtual unsafe string GetClusterText (int p0)
		{
			// Descriptor (I)Ljava/lang/String; takes one int and returns a Java string.
			const string __id = "getClusterText.(I)Ljava/lang/String;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// For example, GetClusterText(10) places 10 in the single slot and returns whatever
			// text the Java method builds for it.
			__args [0] = new JniArgumentValue (p0);
			// GetString copies the Java string into a managed string. Under TransferLocalRef it
			// then deletes the local reference, so no cleanup is left for the caller.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Cache for the getColor callback delegate.
		static Delegate cb_getColor_I;
#pragma warning disable 0169
		static Delegate GetGetColor_IHandler ()
		{
			if (cb_getColor_I == null)
				cb_getColor_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int>) n_GetColor_I);
			return cb_getColor_I;
		}

		// Primitive in, primitive out. No wrapper lookup is needed beyond resolving this.
		static int n_GetColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The override's int is passed straight back. Any packing of colour channels in that
			// int is whatever the Java side uses.
			return __this.GetColor (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/class[@name='DefaultClusterRenderer']/method[@name='getColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getColor", "(I)I", "GetGetColor_IHandler")]
		protected virtual unsafe int GetColor (int p0)
		{
			const string __id = "getColor.(I)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// The Java result is returned as is, with no conversion or range check in this
			// wrapper.
			int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}

		// Cache for the item overload of getMarker, kept apart from the Cluster overload's cache
		// because each descriptor is registered on its own.
		static Delegate cb_getMarker_Lcom_google_maps_android_clustering_ClusterItem_;
#pragma warning disable 0169
		static Delegate GetGetMarker_Lcom_google_maps_android_clustering_ClusterItem_Handler ()
		{
			if (cb_getMarker_Lcom_google_maps_android_clustering_ClusterItem_ == null)
				cb_getMarker_Lcom_google_maps_android_clustering_ClusterItem_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetMarker_Lcom_google_maps_android_clustering_ClusterItem_);
			return cb_getMarker_Lcom_google_maps_android_clustering_ClusterItem_;
		}

		// Both overloads of getMarker come back into C# through different static methods, each
		// selected by its own descriptor.
		static IntPtr n_GetMarker_Lcom_google_maps_android_clustering_ClusterItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The item comes in as a plain Java.Lang.Object wrapper, matching the parameter type
			// of the managed override.
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetMarker (p0));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/class[@name='DefaultClusterRenderer']/method[@name='getMarker' and count(parameter)=1 and parameter[1][@type='T']]"
		[global::Android.Runtime.Register ("getMarker", "(Lcom/google/maps/android/clustering/ClusterItem;)Lcom/google/android/gms/maps/model/Marker;", "GetGetMarker_Lcom_google_maps_android_clustering_ClusterItem_Handler")]
		public virtual unsafe global::Android.Gms.Maps.Model.Marker GetMarker (global::Java.Lang.Object p0)
		{
			// Unlike the overloads that lend p0.Handle, this one makes its own local reference
			// from p0, because the parameter is a bare Java.Lang.Object. That reference must be
			// deleted once Java returns.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			// try/finally deletes the local reference even when the Java call throws. A JNI frame
			// can hold only a limited number of local references, so leaking one per call inside a
			// loop could exhaust them.
			try {
				const string __id = "getMarker.(Lcom/google/maps/android/clustering/ClusterItem;)Lcom/google/android/gms/maps/model/Marker;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The marker wrapper takes ownership of the local reference that Java returned.
				return global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.Marker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases only the argument reference made at the start. The result reference is
				// already owned by the returned wrapper.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Cache for the Cluster overload of getMarker.
		static Delegate cb_getMarker_Lcom_google_maps_android_clustering_Cluster_;
#pragma warning disable 0169
		static Delegate GetGetMarker_Lcom_google_maps_android_clustering_Cluster_Handler ()
		{
			if (cb_getMarker_Lcom_google_maps_android_clustering_Cluster_ == null)
				cb_getMarker_Lcom_google_maps_android_clustering_Cluster_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetMarker_Lcom_google_maps_android_clustering_Cluster_);
			return cb_getMarker_Lcom_google_maps_android_clustering_Cluster_;
		}

		static IntPtr n_GetMarker_Lcom_google_maps_android_clustering_Cluster_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Maps.Android.Clustering.ICluster p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ICluster> (native_p0, JniHandleOwnership.DoNotTransfer);
			// C# overload resolution decides which GetMarker runs here: p0 is typed ICluster, so
			// the Cluster overload of the managed override is chosen.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetMarker (p0));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/class[@name='DefaultClusterRenderer']/method[@name='getMarker' and count(parameter)=1 and parameter[1][@type='Cluster']]"
		[global::Android.Runtime.Register ("getMarker", "(Lcom/google/maps/android/clustering/Cluster;)Lcom/google/android/gms/maps/model/Marker;", "GetGetMarker_Lcom_google_maps_android_clustering_Cluster_Handler")]
		public virtual unsafe global::Android.Gms.Maps.Model.Marker GetMarker (global::Com.Google.Maps.Android.Clustering.ICluster p0)
		{
			// Overload choice follows the static C# type of the argument. A value declared as
			// ICluster reaches getMarker(Cluster), while a value declared as Java.Lang.Object goes
			// to the ClusterItem overload even if the object is a cluster.
			const string __id = "getMarker.(Lcom/google/maps/android/clustering/Cluster;)Lcom/google/android/gms/maps/model/Marker;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The cluster lends its existing handle, so unlike the item overload this method needs
			// no try/finally.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			return global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.Marker> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Cache for the onAdd callback delegate.
		static Delegate cb_onAdd;
#pragma warning disable 0169
		static Delegate GetOnAddHandler ()
		{
			if (cb_onAdd == null)
				cb_onAdd = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnAdd);
			return cb_onAdd;
		}

		// No arguments besides the receiver, so only this needs resolving.
		static void n_OnAdd (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Calls the managed override, or this wrapper's own OnAdd if the subclass did not
			// override it.
			__this.OnAdd ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/class[@name='DefaultClusterRenderer']/method[@name='onAdd' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onAdd", "()V", "GetOnAddHandler")]
		public virtual unsafe void OnAdd ()
		{
			// Descriptor ()V takes no parameters and returns nothing.
			const string __id = "onAdd.()V";
			// With no arguments, null is passed in place of an argument array.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Cache for the onBeforeClusterItemRendered callback delegate.
		static Delegate cb_onBeforeClusterItemRendered_Lcom_google_maps_android_clustering_ClusterItem_Lcom_google_android_gms_maps_model_MarkerOptions_;
#pragma warning disable 0169
		static Delegate GetOnBeforeClusterItemRendered_Lcom_google_maps_android_clustering_ClusterItem_Lcom_google_android_gms_maps_model_MarkerOptions_Handler ()
		{
			if (cb_onBeforeClusterItemRendered_Lcom_google_maps_android_clustering_ClusterItem_Lcom_google_android_gms_maps_model_MarkerOptions_ == null)
				cb_onBeforeClusterItemRendered_Lcom_google_maps_android_clustering_ClusterItem_Lcom_google_android_gms_maps_model_MarkerOptions_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnBeforeClusterItemRendered_Lcom_google_maps_android_clustering_ClusterItem_Lcom_google_android_gms_maps_model_MarkerOptions_);
			return cb_onBeforeClusterItemRendered_Lcom_google_maps_android_clustering_ClusterItem_Lcom_google_android_gms_maps_model_MarkerOptions_;
		}

		// Four pointers: the environment, the receiver, the item and the marker options.
		static void n_OnBeforeClusterItemRendered_Lcom_google_maps_android_clustering_ClusterItem_Lcom_google_android_gms_maps_model_MarkerOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The item arrives as a plain Java.Lang.Object wrapper, the same type that the managed
			// override receives.
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			// MarkerOptions is wrapped without taking ownership. The Java caller still owns the
			// options object the override works on.
			global::Android.Gms.Maps.Model.MarkerOptions p1 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.MarkerOptions> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnBeforeClusterItemRendered (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/class[@name='DefaultClusterRenderer']/method[@name='onBeforeClusterItemRendered' and count(parameter)=2 and parameter[1][@type='T'] and parameter[2][@type='com.google.android.gms.maps.model.MarkerOptions']]"
		[global::Android.Runtime.Register ("onBeforeClusterItemRendered", "(Lcom/google/maps/android/clustering/ClusterItem;Lcom/google/android/gms/maps/model/MarkerOptions;)V", "GetOnBeforeClusterItemRendered_Lcom_google_maps_android_clustering_ClusterItem_Lcom_google_android_gms_maps_model_MarkerOptions_Handler")]
		protected virtual unsafe void OnBeforeClusterItemRendered (global::Java.Lang.Object p0, global::Android.Gms.Maps.Model.MarkerOptions p1)
		{
			// The item gets its own local reference, as in GetMarker(T). The MarkerOptions
			// argument only lends its existing handle, so the finally block deletes just one
			// reference.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				const string __id = "onBeforeClusterItemRendered.(Lcom/google/maps/android/clustering/ClusterItem;Lcom/google/android/gms/maps/model/MarkerOptions;)V";
				// Two slots: the item first, then the options, matching the order of the
				// descriptor.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the item reference whether or not the Java call succeeded.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Cache for the onBeforeClusterRendered callback delegate.
		static Delegate cb_onBeforeClusterRendered_Lcom_google_maps_android_clustering_Cluster_Lcom_google_android_gms_maps_model_MarkerOptions_;
#pragma warning disable 0169
		static Delegate GetOnBeforeClusterRendered_Lcom_google_maps_android_clustering_Cluster_Lcom_google_android_gms_maps_model_MarkerOptions_Handler ()
		{
			if (cb_onBeforeClusterRendered_Lcom_google_maps_android_clustering_Cluster_Lcom_google_android_gms_maps_model_MarkerOptions_ == null)
				cb_onBeforeClusterRendered_Lcom_google_maps_android_clustering_Cluster_Lcom_google_android_gms_maps_model_MarkerOptions_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnBeforeClusterRendered_Lcom_google_maps_android_clustering_Cluster_Lcom_google_android_gms_maps_model_MarkerOptions_);
			return cb_onBeforeClusterRendered_Lcom_google_maps_android_clustering_Cluster_Lcom_google_android_gms_maps_model_MarkerOptions_;
		}

		// Same shape as the item callback, but the first argument is resolved as an ICluster
		// rather than a bare object.
		static void n_OnBeforeClusterRendered_Lcom_google_maps_android_clustering_Cluster_Lcom_google_android_gms_maps_model_MarkerOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Maps.Android.Clustering.ICluster p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ICluster> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Gms.Maps.Model.MarkerOptions p1 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.MarkerOptions> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Hands the cluster and the marker options to the managed override.
			__this.OnBeforeClusterRendered (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/class[@name='DefaultClusterRenderer']/method[@name='onBeforeClusterRendered' and count(parameter)=2 and parameter[1][@type='Cluster'] and parameter[2][@type='com.google.android.gms.maps.model.MarkerOptions']]"
		[global::Android.Runtime.Register ("onBeforeClusterRendered", "(Lcom/google/maps/android/clustering/Cluster;Lcom/google/android/gms/maps/model/MarkerOptions;)V", "GetOnBeforeClusterRendered_Lcom_google_maps_android_clustering_Cluster_Lcom_google_android_gms_maps_model_MarkerOptions_Handler")]
		protected virtual unsafe void OnBeforeClusterRendered (global::Com.Google.Maps.Android.Clustering.ICluster p0, global::Android.Gms.Maps.Model.MarkerOptions p1)
		{
			// Descriptor lists Cluster then MarkerOptions, returning void.
			const string __id = "onBeforeClusterRendered.(Lcom/google/maps/android/clustering/Cluster;Lcom/google/android/gms/maps/model/MarkerOptions;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// Both arguments lend existing handles, so no reference has to be cleaned up after the
			// call.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		// Cache for the onClusterItemRendered callback delegate.
		static Delegate cb_onClusterItemRendered_Lcom_google_maps_android_clustering_ClusterItem_Lcom_google_android_gms_maps_model_Marker_;
#pragma warning disable 0169
		static Delegate GetOnClusterItemRendered_Lcom_google_maps_android_clustering_ClusterItem_Lcom_google_android_gms_maps_model_Marker_Handler ()
		{
			if (cb_onClusterItemRendered_Lcom_google_maps_android_clustering_ClusterItem_Lcom_google_android_gms_maps_model_Marker_ == null)
				cb_onClusterItemRendered_Lcom_google_maps_android_clustering_ClusterItem_Lcom_google_android_gms_maps_model_Marker_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnClusterItemRendered_Lcom_google_maps_android_clustering_ClusterItem_Lcom_google_android_gms_maps_model_Marker_);
			return cb_onClusterItemRendered_Lcom_google_maps_android_clustering_ClusterItem_Lcom_google_android_gms_maps_model_Marker_;
		}

		// Receives the item and the marker that Java rendered for it, both as borrowed references.
		static void n_OnClusterItemRendered_Lcom_google_maps_android_clustering_ClusterItem_Lcom_google_android_gms_maps_model_Marker_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Gms.Maps.Model.Marker p1 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.Marker> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Passes the item as a Java.Lang.Object and the marker as a Marker wrapper to the
			// managed override.
			__this.OnClusterItemRendered (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/class[@name='DefaultClusterRenderer']/method[@name='onClusterItemRendered' and count(parameter)=2 and parameter[1][@type='T'] and parameter[2][@type='com.google.android.gms.maps.model.Marker']]"
		[global::Android.Runtime.Register ("onClusterItemRendered", "(Lcom/google/maps/android/clustering/ClusterItem;Lcom/google/android/gms/maps/model/Marker;)V", "GetOnClusterItemRendered_Lcom_google_maps_android_clustering_ClusterItem_Lcom_google_android_gms_maps_model_Marker_Handler")]
		protected virtual unsafe void OnClusterItemRendered (global::Java.Lang.Object p0, global::Android.Gms.Maps.Model.Marker p1)
		{
			// Local reference for the item parameter, deleted in finally. The Marker lends its own
			// handle.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				const string __id = "onClusterItemRendered.(Lcom/google/maps/android/clustering/ClusterItem;Lcom/google/android/gms/maps/model/Marker;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// A null marker becomes IntPtr.Zero.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Cache for the onClusterRendered callback delegate.
		static Delegate cb_onClusterRendered_Lcom_google_maps_android_clustering_Cluster_Lcom_google_android_gms_maps_model_Marker_;
#pragma warning disable 0169
		static Delegate GetOnClusterRendered_Lcom_google_maps_android_clustering_Cluster_Lcom_google_android_gms_maps_model_Marker_Handler ()
		{
			if (cb_onClusterRendered_Lcom_google_maps_android_clustering_Cluster_Lcom_google_android_gms_maps_model_Marker_ == null)
				cb_onClusterRendered_Lcom_google_maps_android_clustering_Cluster_Lcom_google_android_gms_maps_model_Marker_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnClusterRendered_Lcom_google_maps_android_clustering_Cluster_Lcom_google_android_gms_maps_model_Marker_);
			return cb_onClusterRendered_Lcom_google_maps_android_clustering_Cluster_Lcom_google_android_gms_maps_model_Marker_;
		}

		// Cluster-and-marker variant of the rendered callback. Both references are borrowed for
		// this frame.
		static void n_OnClusterRendered_Lcom_google_maps_android_clustering_Cluster_Lcom_google_android_gms_maps_model_Marker_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Maps.Android.Clustering.ICluster p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ICluster> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Gms.Maps.Model.Marker p1 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.Marker> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the managed override with both wrappers.
			__this.OnClusterRendered (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/class[@name='DefaultClusterRenderer']/method[@name='onClusterRendered' and count(parameter)=2 and parameter[1][@type='Cluster'] and parameter[2][@type='com.google.android.gms.maps.model.Marker']]"
		[global::Android.Runtime.Register ("onClusterRendered", "(Lcom/google/maps/android/clustering/Cluster;Lcom/google/android/gms/maps/model/Marker;)V", "GetOnClusterRendered_Lcom_google_maps_android_clustering_Cluster_Lcom_google_android_gms_maps_model_Marker_Handler")]
		protected virtual unsafe void OnClusterRendered (global::Com.Google.Maps.Android.Clustering.ICluster p0, global::Android.Gms.Maps.Model.Marker p1)
		{
			// Descriptor lists Cluster then Marker, returning void.
			const string __id = "onClusterRendered.(Lcom/google/maps/android/clustering/Cluster;Lcom/google/android/gms/maps/model/Marker;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// Same dispatch rule as the other members: virtual for this exact type, non-virtual
			// into Java for a managed subclass calling base.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		// Cache for the onClustersChanged callback delegate.
		static Delegate cb_onClustersChanged_Ljava_util_Set_;
#pragma warning disable 0169
		static Delegate GetOnClustersChanged_Ljava_util_Set_Handler ()
		{
			if (cb_onClustersChanged_Ljava_util_Set_ == null)
				cb_onClustersChanged_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnClustersChanged_Ljava_util_Set_);
			return cb_onClustersChanged_Ljava_util_Set_;
		}

		// native_p0 is a java.util.Set of clusters passed by Java.
		static void n_OnClustersChanged_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaSet.FromJniHandle presents the Java set to the managed override as an
			// ICollection. DoNotTransfer leaves the reference with the JNI frame.
			global::System.Collections.ICollection p0 = global::Android.Runtime.JavaSet.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			// The override sees an untyped ICollection. Each element has to be treated as a
			// cluster by the override itself.
			__this.OnClustersChanged (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/class[@name='DefaultClusterRenderer']/method[@name='onClustersChanged' and count(parameter)=1 and parameter[1][@type='java.util.Set&lt;? extends com.google.maps.android.clustering.Cluster&lt;T&gt;&gt;']]"
		[global::Android.Runtime.Register ("onClustersChanged", "(Ljava/util/Set;)V", "GetOnClustersChanged_Ljava_util_Set_Handler")]
		public virtual unsafe void OnClustersChanged (global::System.Collections.ICollection p0)
		{
			// JavaSet.ToLocalJniHandle yields a local reference to a java.util.Set for p0. The
			// Java parameter type Set<? extends Cluster<T>> is not expressible here, so element
			// types are not checked on this side.
			IntPtr native_p0 = global::Android.Runtime.JavaSet.ToLocalJniHandle (p0);
			try {
				const string __id = "onClustersChanged.(Ljava/util/Set;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Java receives the set. The reference made above is released in finally even if
				// this call throws.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Cache for the onRemove callback delegate.
		static Delegate cb_onRemove;
#pragma warning disable 0169
		static Delegate GetOnRemoveHandler ()
		{
			if (cb_onRemove == null)
				cb_onRemove = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnRemove);
			return cb_onRemove;
		}

		// Receiver-only callback, like onAdd.
		static void n_OnRemove (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnRemove ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/class[@name='DefaultClusterRenderer']/method[@name='onRemove' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onRemove", "()V", "GetOnRemoveHandler")]
		public virtual unsafe void OnRemove ()
		{
			// Descriptor ()V, the counterpart of onAdd with the same shape.
			const string __id = "onRemove.()V";
			// null stands in for an empty argument list.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Cache for the setAnimation callback delegate.
		static Delegate cb_setAnimation_Z;
#pragma warning disable 0169
		static Delegate GetSetAnimation_ZHandler ()
		{
			if (cb_setAnimation_Z == null)
				cb_setAnimation_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetAnimation_Z);
			return cb_setAnimation_Z;
		}

		// A JNI boolean arrives as a C# bool, so no conversion is needed.
		static void n_SetAnimation_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards the flag to the managed override.
			__this.SetAnimation (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/class[@name='DefaultClusterRenderer']/method[@name='setAnimation' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("setAnimation", "(Z)V", "GetSetAnimation_ZHandler")]
		public virtual unsafe void SetAnimation (bool p0)
		{
			// Descriptor (Z)V takes one boolean and returns nothing.
			const string __id = "setAnimation.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The bool is stored directly in the single argument slot.
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		// Cache for the setOnClusterClickListener callback delegate.
		static Delegate cb_setOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_;
#pragma warning disable 0169
		static Delegate GetSetOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_Handler ()
		{
			if (cb_setOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_ == null)
				cb_setOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_);
			return cb_setOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_;
		}

		// Resolves the Java listener to the managed listener interface before calling the
		// override.
		static void n_SetOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetObject wraps the Java listener as IOnClusterClickListener, whether it was written
			// in Java or in C#.
			global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterClickListener p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnClusterClickListener (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/class[@name='DefaultClusterRenderer']/method[@name='setOnClusterClickListener' and count(parameter)=1 and parameter[1][@type='ClusterManager.OnClusterClickListener']]"
		[global::Android.Runtime.Register ("setOnClusterClickListener", "(Lcom/google/maps/android/clustering/ClusterManager$OnClusterClickListener;)V", "GetSetOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_Handler")]
		public virtual unsafe void SetOnClusterClickListener (global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterClickListener p0)
		{
			// The $ in the descriptor marks OnClusterClickListener as a nested type of
			// ClusterManager.
			const string __id = "setOnClusterClickListener.(Lcom/google/maps/android/clustering/ClusterManager$OnClusterClickListener;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null listener is sent to Java as null. A C# listener must derive from
			// Java.Lang.Object for the cast to succeed.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		// Cache for the setOnClusterInfoWindowClickListener callback delegate.
		static Delegate cb_setOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_;
#pragma warning disable 0169
		static Delegate GetSetOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_Handler ()
		{
			if (cb_setOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_ == null)
				cb_setOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_);
			return cb_setOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_;
		}

		// Same shape as the cluster click setter, for the info window listener.
		static void n_SetOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterInfoWindowClickListener p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterInfoWindowClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnClusterInfoWindowClickListener (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/class[@name='DefaultClusterRenderer']/method[@name='setOnClusterInfoWindowClickListener' and count(parameter)=1 and parameter[1][@type='ClusterManager.OnClusterInfoWindowClickListener']]"
		[global::Android.Runtime.Register ("setOnClusterInfoWindowClickListener", "(Lcom/google/maps/android/clustering/ClusterManager$OnClusterInfoWindowClickListener;)V", "GetSetOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_Handler")]
		public virtual unsafe void SetOnClusterInfoWindowClickListener (global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterInfoWindowClickListener p0)
		{
			const string __id = "setOnClusterInfoWindowClickListener.(Lcom/google/maps/android/clustering/ClusterManager$OnClusterInfoWindowClickListener;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Passes the listener's existing handle. Java keeps its own reference if it stores the
			// listener.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		// Cache for the setOnClusterItemClickListener callback delegate.
		static Delegate cb_setOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_;
#pragma warning disable 0169
		static Delegate GetSetOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_Handler ()
		{
			if (cb_setOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_ == null)
				cb_setOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_);
			return cb_setOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_;
		}

		// The item click listener resolves through its own interface type.
		static void n_SetOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemClickListener p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnClusterItemClickListener (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/class[@name='DefaultClusterRenderer']/method[@name='setOnClusterItemClickListener' and count(parameter)=1 and parameter[1][@type='ClusterManager.OnClusterItemClickListener']]"
		[global::Android.Runtime.Register ("setOnClusterItemClickListener", "(Lcom/google/maps/android/clustering/ClusterManager$OnClusterItemClickListener;)V", "GetSetOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_Handler")]
		public virtual unsafe void SetOnClusterItemClickListener (global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemClickListener p0)
		{
			const string __id = "setOnClusterItemClickListener.(Lcom/google/maps/android/clustering/ClusterManager$OnClusterItemClickListener;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Null clears the listener by sending Java a null reference.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		// Cache for the setOnClusterItemInfoWindowClickListener callback delegate.
		static Delegate cb_setOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_;
#pragma warning disable 0169
		static Delegate GetSetOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_Handler ()
		{
			if (cb_setOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_ == null)
				cb_setOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_);
			return cb_setOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_;
		}

		// Wraps the item info window listener and forwards it to the override.
		static void n_SetOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemInfoWindowClickListener p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemInfoWindowClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnClusterItemInfoWindowClickListener (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/class[@name='DefaultClusterRenderer']/method[@name='setOnClusterItemInfoWindowClickListener' and count(parameter)=1 and parameter[1][@type='ClusterManager.OnClusterItemInfoWindowClickListener']]"
		[global::Android.Runtime.Register ("setOnClusterItemInfoWindowClickListener", "(Lcom/google/maps/android/clustering/ClusterManager$OnClusterItemInfoWindowClickListener;)V", "GetSetOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_Handler")]
		public virtual unsafe void SetOnClusterItemInfoWindowClickListener (global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemInfoWindowClickListener p0)
		{
			const string __id = "setOnClusterItemInfoWindowClickListener.(Lcom/google/maps/android/clustering/ClusterManager$OnClusterItemInfoWindowClickListener;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Same null and cast rules as the other listener setters.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		// Cache for the shouldRenderAsCluster callback delegate.
		static Delegate cb_shouldRenderAsCluster_Lcom_google_maps_android_clustering_Cluster_;
#pragma warning disable 0169
		static Delegate GetShouldRenderAsCluster_Lcom_google_maps_android_clustering_Cluster_Handler ()
		{
			if (cb_shouldRenderAsCluster_Lcom_google_maps_android_clustering_Cluster_ == null)
				cb_shouldRenderAsCluster_Lcom_google_maps_android_clustering_Cluster_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_ShouldRenderAsCluster_Lcom_google_maps_android_clustering_Cluster_);
			return cb_shouldRenderAsCluster_Lcom_google_maps_android_clustering_Cluster_;
		}

		// Returns a JNI boolean computed by managed code.
		static bool n_ShouldRenderAsCluster_Lcom_google_maps_android_clustering_Cluster_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Maps.Android.Clustering.ICluster p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ICluster> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The bool from the managed override goes back to Java unchanged.
			bool __ret = __this.ShouldRenderAsCluster (p0);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/class[@name='DefaultClusterRenderer']/method[@name='shouldRenderAsCluster' and count(parameter)=1 and parameter[1][@type='Cluster']]"
		[global::Android.Runtime.Register ("shouldRenderAsCluster", "(Lcom/google/maps/android/clustering/Cluster;)Z", "GetShouldRenderAsCluster_Lcom_google_maps_android_clustering_Cluster_Handler")]
		protected virtual unsafe bool ShouldRenderAsCluster (global::Com.Google.Maps.Android.Clustering.ICluster p0)
		{
			// Descriptor ending in Z returns a boolean.
			const string __id = "shouldRenderAsCluster.(Lcom/google/maps/android/clustering/Cluster;)Z";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// InvokeVirtualBooleanMethod uses the same virtual or non-virtual choice as the other
			// calls, based on the runtime type of this.
			bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/class[@name='DefaultClusterRenderer']/method[@name='getMinClusterSize' and count(parameter)=0]"
		public virtual unsafe int MinClusterSize {
			// Each accessor carries its own Register attribute, binding get to getMinClusterSize
			// and set to setMinClusterSize, each with its own handler.
			[global::Android.Runtime.Register ("getMinClusterSize", "()I", "GetGetMinClusterSizeHandler")] get {
				const string __id = "getMinClusterSize.()I";
				// No arguments, so null replaces the argument array.
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
			// The setter maps to a separate Java method with descriptor (I)V.
			[global::Android.Runtime.Register ("setMinClusterSize", "(I)V", "GetSetMinClusterSize_IHandler")] set {
				const string __id = "setMinClusterSize.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// value is the int assigned in C#. For example, renderer.MinClusterSize = 3 puts 3
				// in the single slot.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		// Nested Java class, registered under its $ name. DoNotGenerateAcw means no Java class is
		// produced for this managed type, because the Java class already exists. As an animator
		// listener adapter that also implements the update listener, an instance can be attached
		// to a ValueAnimator.
		[global::Android.Runtime.Register ("com/google/maps/android/clustering/view/DefaultClusterRenderer$AnimationTask", DoNotGenerateAcw=true)]
		public class AnimationTask : global::Android.Animation.AnimatorListenerAdapter, global::Android.Animation.ValueAnimator.IAnimatorUpdateListener {

			/// <summary>
			/// This type's own peer table, keyed to the nested Java class. Inside AnimationTask it
			/// shadows the outer _members, so calls resolve against AnimationTask's methods and not
			/// DefaultClusterRenderer's.
			/// </summary>
			internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/google/maps/android/clustering/view/DefaultClusterRenderer$AnimationTask", typeof (AnimationTask));

			/// <summary>
			/// Class handle of the nested Java class, read from this type's table.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Returns the nested table, so instance calls look up methods on AnimationTask.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Threshold values come from the nested table as well, marking AnimationTask as the
			/// boundary for its own subclasses.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// The only constructor is protected and takes a handle, so C# code cannot create an
			/// AnimationTask with new. Instances arrive wrapped from Java or through a managed
			/// subclass.
			/// </summary>
			protected AnimationTask (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Cache for the onAnimationUpdate callback delegate.
			/// </summary>
			static Delegate cb_onAnimationUpdate_Landroid_animation_ValueAnimator_;
#pragma warning disable 0169
			static Delegate GetOnAnimationUpdate_Landroid_animation_ValueAnimator_Handler ()
			{
				if (cb_onAnimationUpdate_Landroid_animation_ValueAnimator_ == null)
					cb_onAnimationUpdate_Landroid_animation_ValueAnimator_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAnimationUpdate_Landroid_animation_ValueAnimator_);
				return cb_onAnimationUpdate_Landroid_animation_ValueAnimator_;
			}

			/// <summary>
			/// Called by Java with the animator that produced the update, borrowed for this frame.
			/// </summary>
			static void n_OnAnimationUpdate_Landroid_animation_ValueAnimator_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.AnimationTask __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.AnimationTask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Animation.ValueAnimator p0 = global::Java.Lang.Object.GetObject<global::Android.Animation.ValueAnimator> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Forwards the animator wrapper to the managed override.
				__this.OnAnimationUpdate (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Implements the update listener method by calling Java onAnimationUpdate with the
			/// animator.
			/// </summary>
			[global::Android.Runtime.Register ("onAnimationUpdate", "(Landroid/animation/ValueAnimator;)V", "GetOnAnimationUpdate_Landroid_animation_ValueAnimator_Handler")]
			public virtual unsafe void OnAnimationUpdate (global::Android.Animation.ValueAnimator p0)
			{
				const string __id = "onAnimationUpdate.(Landroid/animation/ValueAnimator;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The animator lends its existing handle, or null becomes IntPtr.Zero.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}

			/// <summary>
			/// Cache for the perform callback delegate.
			/// </summary>
			static Delegate cb_perform;
#pragma warning disable 0169
			static Delegate GetPerformHandler ()
			{
				if (cb_perform == null)
					cb_perform = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Perform);
				return cb_perform;
			}

			/// <summary>
			/// Receiver-only callback into a managed override of Perform.
			/// </summary>
			static void n_Perform (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.AnimationTask __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.AnimationTask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.Perform ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Forwards to Java perform with no arguments.
			/// </summary>
			[global::Android.Runtime.Register ("perform", "()V", "GetPerformHandler")]
			public virtual unsafe void Perform ()
			{
				const string __id = "perform.()V";
				// null replaces the argument array, as in every zero-argument call here.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			}

			/// <summary>
			/// Cache for the removeOnAnimationComplete callback delegate.
			/// </summary>
			static Delegate cb_removeOnAnimationComplete_Lcom_google_maps_android_MarkerManager_;
#pragma warning disable 0169
			static Delegate GetRemoveOnAnimationComplete_Lcom_google_maps_android_MarkerManager_Handler ()
			{
				if (cb_removeOnAnimationComplete_Lcom_google_maps_android_MarkerManager_ == null)
					cb_removeOnAnimationComplete_Lcom_google_maps_android_MarkerManager_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveOnAnimationComplete_Lcom_google_maps_android_MarkerManager_);
				return cb_removeOnAnimationComplete_Lcom_google_maps_android_MarkerManager_;
			}

			/// <summary>
			/// Resolves the Java MarkerManager argument before calling the override.
			/// </summary>
			static void n_RemoveOnAnimationComplete_Lcom_google_maps_android_MarkerManager_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.AnimationTask __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.AnimationTask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Google.Maps.Android.MarkerManager p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.RemoveOnAnimationComplete (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Takes a MarkerManager and passes its existing handle to Java.
			/// </summary>
			[global::Android.Runtime.Register ("removeOnAnimationComplete", "(Lcom/google/maps/android/MarkerManager;)V", "GetRemoveOnAnimationComplete_Lcom_google_maps_android_MarkerManager_Handler")]
			public virtual unsafe void RemoveOnAnimationComplete (global::Com.Google.Maps.Android.MarkerManager p0)
			{
				const string __id = "removeOnAnimationComplete.(Lcom/google/maps/android/MarkerManager;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null manager reaches Java as null. This wrapper does not reject it.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		// Exposes the nested Java class as a type only. Apart from peer plumbing it has no
		// members, so C# code can hold and pass instances but not call into them.
		[global::Android.Runtime.Register ("com/google/maps/android/clustering/view/DefaultClusterRenderer$CreateMarkerTask", DoNotGenerateAcw=true)]
		public class CreateMarkerTask : global::Java.Lang.Object {

			/// <summary>
			/// Peer table for the nested CreateMarkerTask class, shadowing the outer one inside
			/// this type.
			/// </summary>
			internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/google/maps/android/clustering/view/DefaultClusterRenderer$CreateMarkerTask", typeof (CreateMarkerTask));

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Handle-based protected constructor, the only one, so instances come from Java or
			/// from a managed subclass.
			/// </summary>
			protected CreateMarkerTask (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}

		// JavaTypeParameters records the Java type parameter T. The managed members see T as
		// Java.Lang.Object.
		[global::Android.Runtime.Register ("com/google/maps/android/clustering/view/DefaultClusterRenderer$MarkerCache", DoNotGenerateAcw=true)]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public class MarkerCache : global::Java.Lang.Object {

			// Peer table for the nested MarkerCache class.
			internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/google/maps/android/clustering/view/DefaultClusterRenderer$MarkerCache", typeof (MarkerCache));

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			// Protected handle constructor only. C# code cannot create a cache directly.
			protected MarkerCache (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Cache for the get(Object) callback delegate.
			static Delegate cb_get_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetGet_Ljava_lang_Object_Handler ()
			{
				if (cb_get_Ljava_lang_Object_ == null)
					cb_get_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Get_Ljava_lang_Object_);
				return cb_get_Ljava_lang_Object_;
			}

			// Maps a key object to a marker for Java calls handled by a managed override.
			static IntPtr n_Get_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.MarkerCache __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.MarkerCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
				// A null marker from the override becomes IntPtr.Zero for Java.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Get (p0));
				return __ret;
			}
#pragma warning restore 0169

			// Two Get overloads exist. Because Marker derives from Java.Lang.Object, a value
			// statically typed Marker picks Get(Marker) and returns the key object, while any
			// other value picks this overload and returns a Marker. A Marker held in a
			// Java.Lang.Object variable also lands here.
			[global::Android.Runtime.Register ("get", "(Ljava/lang/Object;)Lcom/google/android/gms/maps/model/Marker;", "GetGet_Ljava_lang_Object_Handler")]
			public virtual unsafe global::Android.Gms.Maps.Model.Marker Get (global::Java.Lang.Object p0)
			{
				// The key is a bare Java.Lang.Object, so it gets its own local reference, which is
				// released in finally.
				IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
				try {
					const string __id = "get.(Ljava/lang/Object;)Lcom/google/android/gms/maps/model/Marker;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// The returned marker wrapper owns the local reference that Java handed back.
					return global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.Marker> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deletes only the key reference made above.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Cache for the get(Marker) callback delegate, registered apart from get(Object)
			// because its descriptor differs.
			static Delegate cb_get_Lcom_google_android_gms_maps_model_Marker_;
#pragma warning disable 0169
			static Delegate GetGet_Lcom_google_android_gms_maps_model_Marker_Handler ()
			{
				if (cb_get_Lcom_google_android_gms_maps_model_Marker_ == null)
					cb_get_Lcom_google_android_gms_maps_model_Marker_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Get_Lcom_google_android_gms_maps_model_Marker_);
				return cb_get_Lcom_google_android_gms_maps_model_Marker_;
			}

			// Reverse lookup entry point: the Java marker comes in and the key object goes out.
			static IntPtr n_Get_Lcom_google_android_gms_maps_model_Marker_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.MarkerCache __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.MarkerCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Gms.Maps.Model.Marker p0 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.Marker> (native_p0, JniHandleOwnership.DoNotTransfer);
				// The managed key becomes a new local reference for the Java caller.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Get (p0));
				return __ret;
			}
#pragma warning restore 0169

			// Descriptor returns java/lang/Object because the key type is the Java type parameter.
			[global::Android.Runtime.Register ("get", "(Lcom/google/android/gms/maps/model/Marker;)Ljava/lang/Object;", "GetGet_Lcom_google_android_gms_maps_model_Marker_Handler")]
			public virtual unsafe global::Java.Lang.Object Get (global::Android.Gms.Maps.Model.Marker p0)
			{
				const string __id = "get.(Lcom/google/android/gms/maps/model/Marker;)Ljava/lang/Object;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The marker lends its handle, so no cleanup is needed.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The key comes back as a plain Java.Lang.Object that owns the returned local
				// reference.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Cache for the put callback delegate.
			static Delegate cb_put_Ljava_lang_Object_Lcom_google_android_gms_maps_model_Marker_;
#pragma warning disable 0169
			static Delegate GetPut_Ljava_lang_Object_Lcom_google_android_gms_maps_model_Marker_Handler ()
			{
				if (cb_put_Ljava_lang_Object_Lcom_google_android_gms_maps_model_Marker_ == null)
					cb_put_Ljava_lang_Object_Lcom_google_android_gms_maps_model_Marker_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Put_Ljava_lang_Object_Lcom_google_android_gms_maps_model_Marker_);
				return cb_put_Ljava_lang_Object_Lcom_google_android_gms_maps_model_Marker_;
			}

			// Both the key and the marker are borrowed for this frame before they reach the
			// override.
			static void n_Put_Ljava_lang_Object_Lcom_google_android_gms_maps_model_Marker_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.MarkerCache __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.MarkerCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Android.Gms.Maps.Model.Marker p1 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.Marker> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.Put (p0, p1);
			}
#pragma warning restore 0169

			// Descriptor lists the Object key, then the Marker, returning void.
			[global::Android.Runtime.Register ("put", "(Ljava/lang/Object;Lcom/google/android/gms/maps/model/Marker;)V", "GetPut_Ljava_lang_Object_Lcom_google_android_gms_maps_model_Marker_Handler")]
			public virtual unsafe void Put (global::Java.Lang.Object p0, global::Android.Gms.Maps.Model.Marker p1)
			{
				// The key gets its own local reference, while the marker lends its existing
				// handle.
				IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
				try {
					const string __id = "put.(Ljava/lang/Object;Lcom/google/android/gms/maps/model/Marker;)V";
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_p0);
					// The marker goes in the second slot, after the key, to match the descriptor
					// order.
					__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Releases the key reference after Java returns or throws.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Cache for the remove callback delegate.
			static Delegate cb_remove_Lcom_google_android_gms_maps_model_Marker_;
#pragma warning disable 0169
			static Delegate GetRemove_Lcom_google_android_gms_maps_model_Marker_Handler ()
			{
				if (cb_remove_Lcom_google_android_gms_maps_model_Marker_ == null)
					cb_remove_Lcom_google_android_gms_maps_model_Marker_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Remove_Lcom_google_android_gms_maps_model_Marker_);
				return cb_remove_Lcom_google_android_gms_maps_model_Marker_;
			}

			// Resolves the marker to remove and calls the managed override.
			static void n_Remove_Lcom_google_android_gms_maps_model_Marker_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.MarkerCache __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.MarkerCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Gms.Maps.Model.Marker p0 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.Marker> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.Remove (p0);
			}
#pragma warning restore 0169

			// Takes only the marker. No key is passed.
			[global::Android.Runtime.Register ("remove", "(Lcom/google/android/gms/maps/model/Marker;)V", "GetRemove_Lcom_google_android_gms_maps_model_Marker_Handler")]
			public virtual unsafe void Remove (global::Android.Gms.Maps.Model.Marker p0)
			{
				const string __id = "remove.(Lcom/google/android/gms/maps/model/Marker;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null marker reaches Java as null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		// Nested Java class that is both an Android Handler and a MessageQueue idle handler, so it
		// can process messages and also run when its queue goes idle.
		[global::Android.Runtime.Register ("com/google/maps/android/clustering/view/DefaultClusterRenderer$MarkerModifier", DoNotGenerateAcw=true)]
		public class MarkerModifier : global::Android.OS.Handler, global::Android.OS.MessageQueue.IIdleHandler {

			/// <summary>
			/// Peer table for the nested MarkerModifier class.
			/// </summary>
			internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/google/maps/android/clustering/view/DefaultClusterRenderer$MarkerModifier", typeof (MarkerModifier));

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Handle-based protected constructor, the only one shown for this type.
			/// </summary>
			protected MarkerModifier (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Cache for the isBusy callback delegate.
			/// </summary>
			static Delegate cb_isBusy;
#pragma warning disable 0169
			static Delegate GetIsBusyHandler ()
			{
				if (cb_isBusy == null)
					cb_isBusy = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsBusy);
				return cb_isBusy;
			}

			/// <summary>
			/// Returns the bool reported by a managed override of IsBusy.
			/// </summary>
			static bool n_IsBusy (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.MarkerModifier __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.MarkerModifier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.IsBusy;
			}
#pragma warning restore 0169

			/// <summary>
			/// Read-only property bound to Java isBusy. No setter is registered.
			/// </summary>
			public virtual unsafe bool IsBusy {
				[global::Android.Runtime.Register ("isBusy", "()Z", "GetIsBusyHandler")] get {
					const string __id = "isBusy.()Z";
					// Asks Java on every read, so the value is not cached on the managed side.
					bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				}
			}

			/// <summary>
			/// Cache for the queueIdle callback delegate.
			/// </summary>
			static Delegate cb_queueIdle;
#pragma warning disable 0169
			static Delegate GetQueueIdleHandler ()
			{
				if (cb_queueIdle == null)
					cb_queueIdle = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_QueueIdle);
				return cb_queueIdle;
			}

			/// <summary>
			/// Java reaches this when its message queue goes idle, if a managed subclass overrides
			/// QueueIdle.
			/// </summary>
			static bool n_QueueIdle (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.MarkerModifier __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.MarkerModifier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.QueueIdle ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Under the MessageQueue.IdleHandler contract, returning true keeps this idle handler
			/// registered and false removes it after the call.
			/// </summary>
			[global::Android.Runtime.Register ("queueIdle", "()Z", "GetQueueIdleHandler")]
			public virtual unsafe bool QueueIdle ()
			{
				const string __id = "queueIdle.()Z";
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				// Passes the Java decision back unchanged.
				return __rm;
			}

			/// <summary>
			/// Cache for the remove(boolean, Marker) callback delegate. It is distinct from the
			/// MarkerCache remove because it belongs to a different class and descriptor.
			/// </summary>
			static Delegate cb_remove_ZLcom_google_android_gms_maps_model_Marker_;
#pragma warning disable 0169
			static Delegate GetRemove_ZLcom_google_android_gms_maps_model_Marker_Handler ()
			{
				if (cb_remove_ZLcom_google_android_gms_maps_model_Marker_ == null)
					cb_remove_ZLcom_google_android_gms_maps_model_Marker_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool, IntPtr>) n_Remove_ZLcom_google_android_gms_maps_model_Marker_);
				return cb_remove_ZLcom_google_android_gms_maps_model_Marker_;
			}

			/// <summary>
			/// The boolean arrives directly as p0, and the marker as a borrowed reference.
			/// </summary>
			static void n_Remove_ZLcom_google_android_gms_maps_model_Marker_ (IntPtr jnienv, IntPtr native__this, bool p0, IntPtr native_p1)
			{
				global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.MarkerModifier __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.MarkerModifier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Gms.Maps.Model.Marker p1 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.Marker> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.Remove (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// The descriptor begins with Z for the boolean, followed by the Marker class.
			/// </summary>
			[global::Android.Runtime.Register ("remove", "(ZLcom/google/android/gms/maps/model/Marker;)V", "GetRemove_ZLcom_google_android_gms_maps_model_Marker_Handler")]
			public virtual unsafe void Remove (bool p0, global::Android.Gms.Maps.Model.Marker p1)
			{
				const string __id = "remove.(ZLcom/google/android/gms/maps/model/Marker;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The bool occupies the first slot and the marker the second, in descriptor order.
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}

			/// <summary>
			/// Cache for the waitUntilFree callback delegate.
			/// </summary>
			static Delegate cb_waitUntilFree;
#pragma warning disable 0169
			static Delegate GetWaitUntilFreeHandler ()
			{
				if (cb_waitUntilFree == null)
					cb_waitUntilFree = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_WaitUntilFree);
				return cb_waitUntilFree;
			}

			/// <summary>
			/// Receiver-only callback into a managed override of WaitUntilFree.
			/// </summary>
			static void n_WaitUntilFree (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.MarkerModifier __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.MarkerModifier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.WaitUntilFree ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Forwards to Java waitUntilFree. The Java method runs on the calling thread, so any
			/// waiting it does holds up that thread.
			/// </summary>
			[global::Android.Runtime.Register ("waitUntilFree", "()V", "GetWaitUntilFreeHandler")]
			public virtual unsafe void WaitUntilFree ()
			{
				const string __id = "waitUntilFree.()V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			}
		}

		// Type-only binding of the nested Java MarkerWithPosition class. No methods are exposed to
		// C#.
		[global::Android.Runtime.Register ("com/google/maps/android/clustering/view/DefaultClusterRenderer$MarkerWithPosition", DoNotGenerateAcw=true)]
		public class MarkerWithPosition : global::Java.Lang.Object {

			/// <summary>
			/// Peer table for the nested MarkerWithPosition class.
			/// </summary>
			internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/google/maps/android/clustering/view/DefaultClusterRenderer$MarkerWithPosition", typeof (MarkerWithPosition));

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Protected handle constructor, so instances only come from Java or a managed
			/// subclass.
			/// </summary>
			protected MarkerWithPosition (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}

		// Nested Java class that implements Runnable, so it can be posted wherever a Java
		// IRunnable is accepted.
		[global::Android.Runtime.Register ("com/google/maps/android/clustering/view/DefaultClusterRenderer$RenderTask", DoNotGenerateAcw=true)]
		public class RenderTask : global::Java.Lang.Object, global::Java.Lang.IRunnable {

			/// <summary>
			/// Peer table for the nested RenderTask class.
			/// </summary>
			internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/google/maps/android/clustering/view/DefaultClusterRenderer$RenderTask", typeof (RenderTask));

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Handle-based protected constructor, the only one for RenderTask.
			/// </summary>
			protected RenderTask (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Cache for the run callback delegate.
			/// </summary>
			static Delegate cb_run;
#pragma warning disable 0169
			static Delegate GetRunHandler ()
			{
				if (cb_run == null)
					cb_run = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Run);
				return cb_run;
			}

			/// <summary>
			/// Called by Java when the runnable is executed on a managed subclass.
			/// </summary>
			static void n_Run (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.RenderTask __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.RenderTask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.Run ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Implements IRunnable.Run by calling Java run.
			/// </summary>
			[global::Android.Runtime.Register ("run", "()V", "GetRunHandler")]
			public virtual unsafe void Run ()
			{
				const string __id = "run.()V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			}

			/// <summary>
			/// Cache for the setCallback callback delegate.
			/// </summary>
			static Delegate cb_setCallback_Ljava_lang_Runnable_;
#pragma warning disable 0169
			static Delegate GetSetCallback_Ljava_lang_Runnable_Handler ()
			{
				if (cb_setCallback_Ljava_lang_Runnable_ == null)
					cb_setCallback_Ljava_lang_Runnable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCallback_Ljava_lang_Runnable_);
				return cb_setCallback_Ljava_lang_Runnable_;
			}

			/// <summary>
			/// Wraps the Java Runnable argument as IRunnable for the override.
			/// </summary>
			static void n_SetCallback_Ljava_lang_Runnable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.RenderTask __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.RenderTask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.IRunnable p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.IRunnable> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.SetCallback (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Takes any IRunnable. It must also be a Java.Lang.Object for the handle cast below to
			/// succeed.
			/// </summary>
			[global::Android.Runtime.Register ("setCallback", "(Ljava/lang/Runnable;)V", "GetSetCallback_Ljava_lang_Runnable_Handler")]
			public virtual unsafe void SetCallback (global::Java.Lang.IRunnable p0)
			{
				const string __id = "setCallback.(Ljava/lang/Runnable;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null callback is sent to Java as null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}

			/// <summary>
			/// Cache for the setMapZoom callback delegate.
			/// </summary>
			static Delegate cb_setMapZoom_F;
#pragma warning disable 0169
			static Delegate GetSetMapZoom_FHandler ()
			{
				if (cb_setMapZoom_F == null)
					cb_setMapZoom_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetMapZoom_F);
				return cb_setMapZoom_F;
			}

			/// <summary>
			/// The zoom comes in as a JNI float with no conversion.
			/// </summary>
			static void n_SetMapZoom_F (IntPtr jnienv, IntPtr native__this, float p0)
			{
				global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.RenderTask __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.RenderTask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.SetMapZoom (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Descriptor (F)V takes a single-precision float and returns nothing.
			/// </summary>
			[global::Android.Runtime.Register ("setMapZoom", "(F)V", "GetSetMapZoom_FHandler")]
			public virtual unsafe void SetMapZoom (float p0)
			{
				const string __id = "setMapZoom.(F)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The float fills the single slot as is. It is not widened to double.
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}

			/// <summary>
			/// Cache for the setProjection callback delegate.
			/// </summary>
			static Delegate cb_setProjection_Lcom_google_android_gms_maps_Projection_;
#pragma warning disable 0169
			static Delegate GetSetProjection_Lcom_google_android_gms_maps_Projection_Handler ()
			{
				if (cb_setProjection_Lcom_google_android_gms_maps_Projection_ == null)
					cb_setProjection_Lcom_google_android_gms_maps_Projection_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetProjection_Lcom_google_android_gms_maps_Projection_);
				return cb_setProjection_Lcom_google_android_gms_maps_Projection_;
			}

			/// <summary>
			/// Resolves the Java Projection argument before calling the override.
			/// </summary>
			static void n_SetProjection_Lcom_google_android_gms_maps_Projection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.RenderTask __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer.RenderTask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Gms.Maps.Projection p0 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Projection> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.SetProjection (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Passes the projection's existing handle. A null projection reaches Java as null.
			/// </summary>
			[global::Android.Runtime.Register ("setProjection", "(Lcom/google/android/gms/maps/Projection;)V", "GetSetProjection_Lcom_google_android_gms_maps_Projection_Handler")]
			public virtual unsafe void SetProjection (global::Android.Gms.Maps.Projection p0)
			{
				const string __id = "setProjection.(Lcom/google/android/gms/maps/Projection;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		// Nested Java Handler subclass with no members bound beyond peer plumbing.
		[global::Android.Runtime.Register ("com/google/maps/android/clustering/view/DefaultClusterRenderer$ViewModifier", DoNotGenerateAcw=true)]
		public class ViewModifier : global::Android.OS.Handler {

			/// <summary>
			/// Peer table for the nested ViewModifier class.
			/// </summary>
			internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/google/maps/android/clustering/view/DefaultClusterRenderer$ViewModifier", typeof (ViewModifier));

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Protected handle constructor, the only way to get a ViewModifier wrapper from C#.
			/// </summary>
			protected ViewModifier (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}
	}
}
