/*
 * Exposes a Java clustering manager and its four listener interfaces to C#, passing calls both
 * ways through JNI. Each listener interface has an invoker class that wraps a Java object
 * implementing it. Calls from C# go out through method IDs that are looked up once and cached.
 * Calls from Java into a managed implementation arrive at static n_ methods, which the runtime
 * gets from the handler getters named in each Register attribute. Each invoker holds a global
 * reference to the wrapped object's class from construction until Dispose. The manager is created
 * on the Java side by its public constructor and exposes two marker collections through virtual
 * getters.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Maps.Android.Clustering {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.maps.android.clustering']/class[@name='ClusterManager']"
	[global::Android.Runtime.Register ("com/google/maps/android/clustering/ClusterManager", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.google.maps.android.clustering.ClusterItem"})]
	public partial class ClusterManager : global::Java.Lang.Object {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='ClusterManager.OnClusterClickListener']"
		[Register ("com/google/maps/android/clustering/ClusterManager$OnClusterClickListener", "", "Com.Google.Maps.Android.Clustering.ClusterManager/IOnClusterClickListenerInvoker")]
		public partial interface IOnClusterClickListener : IJavaObject {
			/// <summary>
			/// The third Register argument names the handler getter and invoker type that the
			/// runtime uses to route Java calls of onClusterClick into a managed implementation.
			/// </summary>
			[Register ("onClusterClick", "(Lcom/google/maps/android/clustering/Cluster;)Z", "GetOnClusterClick_Lcom_google_maps_android_clustering_Cluster_Handler:Com.Google.Maps.Android.Clustering.ClusterManager/IOnClusterClickListenerInvoker, GoogleMapsUtility")]
			bool OnClusterClick (global::Com.Google.Maps.Android.Clustering.ICluster p0);
		}

		[global::Android.Runtime.Register ("com/google/maps/android/clustering/ClusterManager$OnClusterClickListener", DoNotGenerateAcw=true)]
		internal partial class IOnClusterClickListenerInvoker : global::Java.Lang.Object, IOnClusterClickListener {

			/// <summary>
			/// Binds this invoker to the Java listener interface; java_class_ref and ThresholdType
			/// both read from it.
			/// </summary>
			internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/google/maps/android/clustering/ClusterManager$OnClusterClickListener", typeof (IOnClusterClickListenerInvoker));

			/// <summary>
			/// Class of the Java interface itself, used by Validate for the instance check; it is
			/// separate from the per-instance class_ref field, which holds the concrete class.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports the wrapped object's own runtime class, taken from class_ref, rather than
			/// the interface class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the concrete class of the wrapped Java object, set in the
			/// constructor and released in Dispose; method IDs are looked up against it.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Hides the base GetObject so a handle converts directly to the listener interface
			/// type; ownership of the handle follows transfer.
			/// </summary>
			public static new IOnClusterClickListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnClusterClickListener> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the base constructor call, before the handle is adopted, so a handle
			/// whose object does not implement the listener interface is rejected with an
			/// InvalidCastException naming both types, and no wrapper is built around it.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.google.maps.android.clustering.ClusterManager.OnClusterClickListener"));
				return handle;
			}

			/// <summary>
			/// Frees the class global reference before base disposal; zeroing the field means a
			/// second Dispose skips the delete instead of freeing the same reference twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IOnClusterClickListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference that lasts only for the current native
				// frame, so it is promoted to a global reference for the invoker's lifetime and
				// the local one is freed at once.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Built on the first request and reused for every later one.
			/// </summary>
			static Delegate? cb_onClusterClick_Lcom_google_maps_android_clustering_Cluster_;
#pragma warning disable 0169
			static Delegate GetOnClusterClick_Lcom_google_maps_android_clustering_Cluster_Handler ()
			{
				if (cb_onClusterClick_Lcom_google_maps_android_clustering_Cluster_ == null)
					cb_onClusterClick_Lcom_google_maps_android_clustering_Cluster_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_OnClusterClick_Lcom_google_maps_android_clustering_Cluster_);
				return cb_onClusterClick_Lcom_google_maps_android_clustering_Cluster_;
			}

			/// <summary>
			/// Entry point for Java calling onClusterClick on a managed implementation: both
			/// handles are wrapped with DoNotTransfer because the JNI caller still owns those local
			/// references, and the listener's boolean result goes straight back to Java.
			/// </summary>
			static bool n_OnClusterClick_Lcom_google_maps_android_clustering_Cluster_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				IOnClusterClickListener __this = global::Java.Lang.Object.GetObject<IOnClusterClickListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Google.Maps.Android.Clustering.ICluster p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ICluster> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				bool __ret = __this.OnClusterClick (p0);
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for onClusterClick; zero means it has not been looked up on class_ref yet.
			/// </summary>
			IntPtr id_onClusterClick_Lcom_google_maps_android_clustering_Cluster_;
			public unsafe bool OnClusterClick (global::Com.Google.Maps.Android.Clustering.ICluster p0)
			{
				if (id_onClusterClick_Lcom_google_maps_android_clustering_Cluster_ == IntPtr.Zero)
					id_onClusterClick_Lcom_google_maps_android_clustering_Cluster_ = JNIEnv.GetMethodID (class_ref, "onClusterClick", "(Lcom/google/maps/android/clustering/Cluster;)Z");
				JValue* __args = stackalloc JValue [1];
				// A null cluster is sent as IntPtr.Zero, which Java receives as null; any other
				// value must derive from Java.Lang.Object, or the cast throws
				// InvalidCastException.
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Returns Java's boolean result unchanged.
				bool __ret = JNIEnv.CallBooleanMethod (Handle, id_onClusterClick_Lcom_google_maps_android_clustering_Cluster_, __args);
				return __ret;
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='ClusterManager.OnClusterInfoWindowClickListener']"
		[Register ("com/google/maps/android/clustering/ClusterManager$OnClusterInfoWindowClickListener", "", "Com.Google.Maps.Android.Clustering.ClusterManager/IOnClusterInfoWindowClickListenerInvoker")]
		public partial interface IOnClusterInfoWindowClickListener : IJavaObject {
			/// <summary>
			/// The info-window callback returns void, so its handler delegate below is an Action
			/// rather than a Func.
			/// </summary>
			[Register ("onClusterInfoWindowClick", "(Lcom/google/maps/android/clustering/Cluster;)V", "GetOnClusterInfoWindowClick_Lcom_google_maps_android_clustering_Cluster_Handler:Com.Google.Maps.Android.Clustering.ClusterManager/IOnClusterInfoWindowClickListenerInvoker, GoogleMapsUtility")]
			void OnClusterInfoWindowClick (global::Com.Google.Maps.Android.Clustering.ICluster p0);
		}

		[global::Android.Runtime.Register ("com/google/maps/android/clustering/ClusterManager$OnClusterInfoWindowClickListener", DoNotGenerateAcw=true)]
		internal partial class IOnClusterInfoWindowClickListenerInvoker : global::Java.Lang.Object, IOnClusterInfoWindowClickListener {

			/// <summary>
			/// Same layout as the cluster click invoker, bound here to the info-window listener
			/// interface.
			/// </summary>
			internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/google/maps/android/clustering/ClusterManager$OnClusterInfoWindowClickListener", typeof (IOnClusterInfoWindowClickListenerInvoker));

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			IntPtr class_ref;

			public static new IOnClusterInfoWindowClickListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnClusterInfoWindowClickListener> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Rejects handles whose object does not implement the info-window listener, before
				// the base class adopts them.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.google.maps.android.clustering.ClusterManager.OnClusterInfoWindowClickListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Same release order as the click invoker: class reference first, then base
				// disposal.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IOnClusterInfoWindowClickListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Promotes the object's class to a global reference and drops the local one right
				// away.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate? cb_onClusterInfoWindowClick_Lcom_google_maps_android_clustering_Cluster_;
#pragma warning disable 0169
			static Delegate GetOnClusterInfoWindowClick_Lcom_google_maps_android_clustering_Cluster_Handler ()
			{
				// Wrapped as an Action, so no result flows back to Java.
				if (cb_onClusterInfoWindowClick_Lcom_google_maps_android_clustering_Cluster_ == null)
					cb_onClusterInfoWindowClick_Lcom_google_maps_android_clustering_Cluster_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnClusterInfoWindowClick_Lcom_google_maps_android_clustering_Cluster_);
				return cb_onClusterInfoWindowClick_Lcom_google_maps_android_clustering_Cluster_;
			}

			/// <summary>
			/// Java-to-managed path for onClusterInfoWindowClick; both handles are borrowed
			/// references, as in the click handler.
			/// </summary>
			static void n_OnClusterInfoWindowClick_Lcom_google_maps_android_clustering_Cluster_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				IOnClusterInfoWindowClickListener __this = global::Java.Lang.Object.GetObject<IOnClusterInfoWindowClickListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Google.Maps.Android.Clustering.ICluster p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ICluster> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				__this.OnClusterInfoWindowClick (p0);
			}
#pragma warning restore 0169

			IntPtr id_onClusterInfoWindowClick_Lcom_google_maps_android_clustering_Cluster_;
			public unsafe void OnClusterInfoWindowClick (global::Com.Google.Maps.Android.Clustering.ICluster p0)
			{
				// Looked up on first use against the concrete class, then reused.
				if (id_onClusterInfoWindowClick_Lcom_google_maps_android_clustering_Cluster_ == IntPtr.Zero)
					id_onClusterInfoWindowClick_Lcom_google_maps_android_clustering_Cluster_ = JNIEnv.GetMethodID (class_ref, "onClusterInfoWindowClick", "(Lcom/google/maps/android/clustering/Cluster;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Uses CallVoidMethod; there is no result to return.
				JNIEnv.CallVoidMethod (Handle, id_onClusterInfoWindowClick_Lcom_google_maps_android_clustering_Cluster_, __args);
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='ClusterManager.OnClusterItemClickListener']"
		[Register ("com/google/maps/android/clustering/ClusterManager$OnClusterItemClickListener", "", "Com.Google.Maps.Android.Clustering.ClusterManager/IOnClusterItemClickListenerInvoker")]
		public partial interface IOnClusterItemClickListener : IJavaObject {
			/// <summary>
			/// The item parameter is typed Java.Lang.Object, not IClusterItem, so the C# signature
			/// does not require that it implement the item interface, although the JNI signature
			/// names ClusterItem.
			/// </summary>
			[Register ("onClusterItemClick", "(Lcom/google/maps/android/clustering/ClusterItem;)Z", "GetOnClusterItemClick_Lcom_google_maps_android_clustering_ClusterItem_Handler:Com.Google.Maps.Android.Clustering.ClusterManager/IOnClusterItemClickListenerInvoker, GoogleMapsUtility")]
			bool OnClusterItemClick (global::Java.Lang.Object p0);
		}

		[global::Android.Runtime.Register ("com/google/maps/android/clustering/ClusterManager$OnClusterItemClickListener", DoNotGenerateAcw=true)]
		internal partial class IOnClusterItemClickListenerInvoker : global::Java.Lang.Object, IOnClusterItemClickListener {

			/// <summary>
			/// Same layout as the other invokers, bound to the item click listener interface.
			/// </summary>
			internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/google/maps/android/clustering/ClusterManager$OnClusterItemClickListener", typeof (IOnClusterItemClickListenerInvoker));

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			IntPtr class_ref;

			public static new IOnClusterItemClickListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnClusterItemClickListener> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Type check against the item click listener interface; failure throws before the
				// base constructor takes ownership.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.google.maps.android.clustering.ClusterManager.OnClusterItemClickListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Holds a global reference to the concrete class until Dispose.
			/// </summary>
			public IOnClusterItemClickListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate? cb_onClusterItemClick_Lcom_google_maps_android_clustering_ClusterItem_;
#pragma warning disable 0169
			static Delegate GetOnClusterItemClick_Lcom_google_maps_android_clustering_ClusterItem_Handler ()
			{
				if (cb_onClusterItemClick_Lcom_google_maps_android_clustering_ClusterItem_ == null)
					cb_onClusterItemClick_Lcom_google_maps_android_clustering_ClusterItem_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_OnClusterItemClick_Lcom_google_maps_android_clustering_ClusterItem_);
				return cb_onClusterItemClick_Lcom_google_maps_android_clustering_ClusterItem_;
			}

			static bool n_OnClusterItemClick_Lcom_google_maps_android_clustering_ClusterItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				IOnClusterItemClickListener __this = global::Java.Lang.Object.GetObject<IOnClusterItemClickListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Wraps the item as a plain Java.Lang.Object, with no check that it implements
				// ClusterItem.
				global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				bool __ret = __this.OnClusterItemClick (p0);
				return __ret;
			}
#pragma warning restore 0169

			IntPtr id_onClusterItemClick_Lcom_google_maps_android_clustering_ClusterItem_;
			public unsafe bool OnClusterItemClick (global::Java.Lang.Object p0)
			{
				// Lazy lookup of onClusterItemClick on the concrete class; the ID is kept for
				// later calls.
				if (id_onClusterItemClick_Lcom_google_maps_android_clustering_ClusterItem_ == IntPtr.Zero)
					id_onClusterItemClick_Lcom_google_maps_android_clustering_ClusterItem_ = JNIEnv.GetMethodID (class_ref, "onClusterItemClick", "(Lcom/google/maps/android/clustering/ClusterItem;)Z");
				JValue* __args = stackalloc JValue [1];
				// A null item is sent as IntPtr.Zero, so Java receives null.
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				bool __ret = JNIEnv.CallBooleanMethod (Handle, id_onClusterItemClick_Lcom_google_maps_android_clustering_ClusterItem_, __args);
				return __ret;
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='ClusterManager.OnClusterItemInfoWindowClickListener']"
		[Register ("com/google/maps/android/clustering/ClusterManager$OnClusterItemInfoWindowClickListener", "", "Com.Google.Maps.Android.Clustering.ClusterManager/IOnClusterItemInfoWindowClickListenerInvoker")]
		public partial interface IOnClusterItemInfoWindowClickListener : IJavaObject {
			/// <summary>
			/// Void callback for item info-window clicks, routed through the handler getter named
			/// here.
			/// </summary>
			[Register ("onClusterItemInfoWindowClick", "(Lcom/google/maps/android/clustering/ClusterItem;)V", "GetOnClusterItemInfoWindowClick_Lcom_google_maps_android_clustering_ClusterItem_Handler:Com.Google.Maps.Android.Clustering.ClusterManager/IOnClusterItemInfoWindowClickListenerInvoker, GoogleMapsUtility")]
			void OnClusterItemInfoWindowClick (global::Java.Lang.Object p0);
		}

		[global::Android.Runtime.Register ("com/google/maps/android/clustering/ClusterManager$OnClusterItemInfoWindowClickListener", DoNotGenerateAcw=true)]
		internal partial class IOnClusterItemInfoWindowClickListenerInvoker : global::Java.Lang.Object, IOnClusterItemInfoWindowClickListener {

			/// <summary>
			/// Same layout as the other invokers, bound to the item info-window listener interface.
			/// </summary>
			internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/google/maps/android/clustering/ClusterManager$OnClusterItemInfoWindowClickListener", typeof (IOnClusterItemInfoWindowClickListenerInvoker));

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			IntPtr class_ref;

			public static new IOnClusterItemInfoWindowClickListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnClusterItemInfoWindowClickListener> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Rejects handles that do not implement the item info-window listener.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.google.maps.android.clustering.ClusterManager.OnClusterItemInfoWindowClickListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IOnClusterItemInfoWindowClickListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// The class global reference taken here is the one method IDs are resolved
				// against.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate? cb_onClusterItemInfoWindowClick_Lcom_google_maps_android_clustering_ClusterItem_;
#pragma warning disable 0169
			static Delegate GetOnClusterItemInfoWindowClick_Lcom_google_maps_android_clustering_ClusterItem_Handler ()
			{
				if (cb_onClusterItemInfoWindowClick_Lcom_google_maps_android_clustering_ClusterItem_ == null)
					cb_onClusterItemInfoWindowClick_Lcom_google_maps_android_clustering_ClusterItem_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnClusterItemInfoWindowClick_Lcom_google_maps_android_clustering_ClusterItem_);
				return cb_onClusterItemInfoWindowClick_Lcom_google_maps_android_clustering_ClusterItem_;
			}

			/// <summary>
			/// Java-to-managed path for onClusterItemInfoWindowClick; the item arrives as a plain
			/// Java.Lang.Object wrapper over a borrowed reference.
			/// </summary>
			static void n_OnClusterItemInfoWindowClick_Lcom_google_maps_android_clustering_ClusterItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				IOnClusterItemInfoWindowClickListener __this = global::Java.Lang.Object.GetObject<IOnClusterItemInfoWindowClickListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				__this.OnClusterItemInfoWindowClick (p0);
			}
#pragma warning restore 0169

			IntPtr id_onClusterItemInfoWindowClick_Lcom_google_maps_android_clustering_ClusterItem_;
			public unsafe void OnClusterItemInfoWindowClick (global::Java.Lang.Object p0)
			{
				// Looked up once per invoker instance against class_ref.
				if (id_onClusterItemInfoWindowClick_Lcom_google_maps_android_clustering_ClusterItem_ == IntPtr.Zero)
					id_onClusterItemInfoWindowClick_Lcom_google_maps_android_clustering_ClusterItem_ = JNIEnv.GetMethodID (class_ref, "onClusterItemInfoWindowClick", "(Lcom/google/maps/android/clustering/ClusterItem;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Void call; a null item was sent as a zero handle.
				JNIEnv.CallVoidMethod (Handle, id_onClusterItemInfoWindowClick_Lcom_google_maps_android_clustering_ClusterItem_, __args);
			}
		}

		// Peer metadata for the manager class; its InstanceMethods run the constructor and getters
		// below by signature string.
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/maps/android/clustering/ClusterManager", typeof (ClusterManager));

		// Static here, unlike the invokers' per-instance class_ref: it is always the manager's
		// declared Java class.
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			// The threshold is the declared manager class, not the runtime class of the instance.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Wraps an existing Java manager handle without creating a new Java object; transfer says
		// whether this wrapper takes over that reference.
		protected ClusterManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.maps.android.clustering']/class[@name='ClusterManager']/constructor[@name='ClusterManager' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.google.android.gms.maps.GoogleMap']]"
		[Register (".ctor", "(Landroid/content/Context;Lcom/google/android/gms/maps/GoogleMap;)V", "")]
		public unsafe ClusterManager (global::Android.Content.Context? p0, global::Android.Gms.Maps.GoogleMap? p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature of the (Context, GoogleMap) constructor, used for both creation steps
			// below.
			const string __id = "(Landroid/content/Context;Lcom/google/android/gms/maps/GoogleMap;)V";

			// The base call passes a zero handle, so a non-zero handle here means a Java object
			// was already attached to this instance, and construction stops without creating
			// another.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Null arguments become zero handles, so Java receives null for a missing context
				// or map.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Passes the runtime type so StartCreateInstance can tell a direct ClusterManager
				// from a managed subclass.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// The peer takes ownership of the local reference from StartCreateInstance; the
				// handle is set before FinishCreateInstance, which receives this object and the
				// same arguments.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
			}
		}

		// Cached delegate for Java calls to getClusterMarkerCollection that reach a managed
		// instance.
		static Delegate? cb_getClusterMarkerCollection;
#pragma warning disable 0169
		// Named in the getter's Register attribute; builds the delegate on first use.
		static Delegate GetGetClusterMarkerCollectionHandler ()
		{
			if (cb_getClusterMarkerCollection == null)
				cb_getClusterMarkerCollection = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetClusterMarkerCollection);
			return cb_getClusterMarkerCollection;
		}

		// Runs when Java calls getClusterMarkerCollection on a managed instance: reads the managed
		// property, which a subclass may override, and returns a new local reference to the result
		// for the Java caller.
		static IntPtr n_GetClusterMarkerCollection (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Clustering.ClusterManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.ClusterMarkerCollection);
		}
#pragma warning restore 0169

		public virtual unsafe global::Com.Google.Maps.Android.MarkerManager.Collection? ClusterMarkerCollection {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering']/class[@name='ClusterManager']/method[@name='getClusterMarkerCollection' and count(parameter)=0]"
			[Register ("getClusterMarkerCollection", "()Lcom/google/maps/android/MarkerManager$Collection;", "GetGetClusterMarkerCollectionHandler")]
			get {
				const string __id = "getClusterMarkerCollection.()Lcom/google/maps/android/MarkerManager$Collection;";
				try {
					// Invokes the Java getter virtually by its name-and-signature key, with no
					// arguments.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef gives the returned local reference to the wrapper that
					// GetObject produces.
					return global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager.Collection> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Cached delegate for Java calls to getMarkerCollection.
		static Delegate? cb_getMarkerCollection;
#pragma warning disable 0169
		static Delegate GetGetMarkerCollectionHandler ()
		{
			if (cb_getMarkerCollection == null)
				cb_getMarkerCollection = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMarkerCollection);
			return cb_getMarkerCollection;
		}

		// Java-to-managed path for getMarkerCollection, returning a new local reference to the
		// property's value.
		static IntPtr n_GetMarkerCollection (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Clustering.ClusterManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.MarkerCollection);
		}
#pragma warning restore 0169

		public virtual unsafe global::Com.Google.Maps.Android.MarkerManager.Collection? MarkerCollection {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering']/class[@name='ClusterManager']/method[@name='getMarkerCollection' and count(parameter)=0]"
			[Register ("getMarkerCollection", "()Lcom/google/maps/android/MarkerManager$Collection;", "GetGetMarkerCollectionHandler")]
			get {
				const string __id = "getMarkerCollection.()Lcom/google/maps/android/MarkerManager$Collection;";
				try {
					// Same virtual invocation as ClusterMarkerCollection, keyed to
					// getMarkerCollection; the result's local reference again passes to the
					// wrapper.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager.Collection> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

	}
}
