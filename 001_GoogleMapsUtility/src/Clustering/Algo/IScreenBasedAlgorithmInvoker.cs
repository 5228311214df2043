/*
 * Lets managed code drive a Java object that implements the ScreenBasedAlgorithm interface over
 * JNI, and lets Java call back into a managed implementation of the same interface. For outgoing
 * calls, each public member looks up a JNI method ID against class_ref the first time it runs and
 * caches it in an instance field. It then packs any argument into a stack-allocated JValue array,
 * invokes the method on Handle and wraps any returned reference. For incoming calls, each
 * Get...Handler method builds a delegate around a static n_ method. That method finds the managed
 * peer for native__this and forwards the call to the interface member. class_ref is acquired in
 * the constructor and released in Dispose, and every outgoing lookup depends on it.
 */
using System;
using Android.Runtime;

namespace Com.Google.Maps.Android.Clustering.Algo {

	/// <java-name>com/google/maps/android/clustering/algo/ScreenBasedAlgorithm</java-name>
	[global::Android.Runtime.Register ("com/google/maps/android/clustering/algo/ScreenBasedAlgorithm", DoNotGenerateAcw=true)]
	internal class IScreenBasedAlgorithmInvoker : global::Java.Lang.Object, global::Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithm {
		/// <summary>
		/// Global reference to the runtime class of the wrapped instance, taken from
		/// GetObjectClass. It can be a concrete implementing class rather than the interface, and
		/// all method IDs below are resolved against it. After Dispose it is IntPtr.Zero.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the one static _members instance shared by every invoker, not per-object state.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Uses the per-instance class reference rather than the interface's class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Created once per type and keyed by the Java interface name; java_class_ref and
		/// ThresholdType both read from it.
		/// </summary>
		internal static readonly Java.Interop.JniPeerMembers _members = new Java.Interop.JniPeerMembers ("com/google/maps/android/clustering/algo/ScreenBasedAlgorithm", typeof (IScreenBasedAlgorithmInvoker));

		/// <summary>
		/// Handle of the interface class itself, as opposed to the concrete class in class_ref;
		/// Validate uses it for the instance-of check.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns the managed peer for handle as the interface type; transfer states whether
		/// ownership of the incoming reference passes to the wrapper.
		/// </summary>
		public static new global::Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithm GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithm> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base-constructor argument, so an incompatible handle is rejected before any
		/// wrapper state exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// On failure the exception names the object's actual Java class next to the expected
			// interface name, which shows what was passed in.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
				            JNIEnv.GetClassNameFromInstance (handle), "com.google.maps.android.clustering.algo.ScreenBasedAlgorithm"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The guard and the reset below make a second Dispose skip the delete instead of
			// releasing the same global reference twice.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IScreenBasedAlgorithmInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference that is only valid during the current JNI
			// frame, so it is promoted to a global one for later method-ID lookups. The local one
			// is then freed at once so it does not sit in the local reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for Java-to-managed calls; once created, the same instance is returned
		/// on every later request.
		/// </summary>
		static Delegate cb_shouldReclusterOnMapMovement;
		#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate on first request; JNINativeWrapper.CreateDelegate wraps the static
		/// n_ method so it can be invoked from native code.
		/// </summary>
		static Delegate GetShouldReclusterOnMapMovementHandler ()
		{
			if (cb_shouldReclusterOnMapMovement == null)
				cb_shouldReclusterOnMapMovement = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_ShouldReclusterOnMapMovement);
			return cb_shouldReclusterOnMapMovement;
		}

		/// <summary>
		/// DoNotTransfer is used because the Java caller keeps ownership of native__this; the
		/// lookup borrows it only for this call.
		/// </summary>
		static bool n_ShouldReclusterOnMapMovement (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithm __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithm> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ShouldReclusterOnMapMovement ();
		}
		#pragma warning restore 0169

		IntPtr id_shouldReclusterOnMapMovement;
		public bool ShouldReclusterOnMapMovement ()
		{
			// A zero field means the ID has not been looked up yet. "()Z" is the JNI signature for
			// no arguments returning boolean.
			if (id_shouldReclusterOnMapMovement == IntPtr.Zero)
				id_shouldReclusterOnMapMovement = JNIEnv.GetMethodID (class_ref, "shouldReclusterOnMapMovement", "()Z");
			return JNIEnv.CallBooleanMethod  (Handle, id_shouldReclusterOnMapMovement);
		}

		static Delegate cb_onCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_;
		#pragma warning disable 0169
		static Delegate GetOnCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_Handler ()
		{
			if (cb_onCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_ == null)
				cb_onCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_);
			return cb_onCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_;
		}

		static void n_OnCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_ (IntPtr jnienv, IntPtr native__this, IntPtr native_position)
		{
			// Both handles are borrowed from the Java caller, so neither wrapper takes ownership.
			global::Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithm __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithm> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Gms.Maps.Model.CameraPosition position = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.CameraPosition> (native_position, JniHandleOwnership.DoNotTransfer);
			__this.OnCameraChange (position);
		}
		#pragma warning restore 0169

		IntPtr id_onCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_;
		/// <summary>
		/// "(Lcom/google/android/gms/maps/model/CameraPosition;)V" takes one CameraPosition and
		/// returns void.
		/// </summary>
		public unsafe void OnCameraChange (global::Android.Gms.Maps.Model.CameraPosition position)
		{
			if (id_onCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_ == IntPtr.Zero)
				id_onCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_ = JNIEnv.GetMethodID (class_ref, "onCameraChange", "(Lcom/google/android/gms/maps/model/CameraPosition;)V");
			JValue* __args = stackalloc JValue [1];
			// A null position is sent as IntPtr.Zero, which JNI treats as a Java null.
			__args [0] = new JValue (position == null ? IntPtr.Zero : ((global::Java.Lang.Object) position).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_, __args);
		}

		static Delegate cb_getItems;
		#pragma warning disable 0169
		static Delegate GetGetItemsHandler ()
		{
			if (cb_getItems == null)
				cb_getItems = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetItems);
			return cb_getItems;
		}

		/// <summary>
		/// The managed Items collection is turned into a new local JNI reference, and that
		/// reference is returned to the Java caller.
		/// </summary>
		static IntPtr n_GetItems (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithm __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithm> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaCollection.ToLocalJniHandle (__this.Items);
		}
		#pragma warning restore 0169

		IntPtr id_getItems;
		public unsafe global::System.Collections.ICollection Items {
			get {
				if (id_getItems == IntPtr.Zero)
					id_getItems = JNIEnv.GetMethodID (class_ref, "getItems", "()Ljava/util/Collection;");
				// TransferLocalRef hands the returned local reference to the wrapper collection,
				// so there is no separate DeleteLocalRef here.
				return global::Android.Runtime.JavaCollection.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getItems), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The getter and setter of one property each get their own delegate, because Java sees
		/// them as two methods.
		/// </summary>
		static Delegate cb_getMaxDistanceBetweenClusteredItems;
		static Delegate cb_setMaxDistanceBetweenClusteredItems_I;
		#pragma warning disable 0169
		static Delegate GetGetMaxDistanceBetweenClusteredItemsHandler ()
		{
			if (cb_getMaxDistanceBetweenClusteredItems == null)
				cb_getMaxDistanceBetweenClusteredItems = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMaxDistanceBetweenClusteredItems);
			return cb_getMaxDistanceBetweenClusteredItems;
		}

		static int n_GetMaxDistanceBetweenClusteredItems (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithm __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithm> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MaxDistanceBetweenClusteredItems;
		}

		static Delegate GetSetMaxDistanceBetweenClusteredItems_IHandler ()
		{
			if (cb_setMaxDistanceBetweenClusteredItems_I == null)
				cb_setMaxDistanceBetweenClusteredItems_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMaxDistanceBetweenClusteredItems_I);
			return cb_setMaxDistanceBetweenClusteredItems_I;
		}

		/// <summary>
		/// The Java int arrives as a plain C# int and is assigned without conversion.
		/// </summary>
		static void n_SetMaxDistanceBetweenClusteredItems_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithm __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithm> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.MaxDistanceBetweenClusteredItems = p0;
		}
		#pragma warning restore 0169

		IntPtr id_getMaxDistanceBetweenClusteredItems;
		IntPtr id_setMaxDistanceBetweenClusteredItems_I;
		/// <summary>
		/// The getter ("()I") and setter ("(I)V") use separate cached method IDs, each resolved on
		/// its own first use.
		/// </summary>
		public unsafe int MaxDistanceBetweenClusteredItems {
			get {
				if (id_getMaxDistanceBetweenClusteredItems == IntPtr.Zero)
					id_getMaxDistanceBetweenClusteredItems = JNIEnv.GetMethodID (class_ref, "getMaxDistanceBetweenClusteredItems", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getMaxDistanceBetweenClusteredItems);
			}
			set {
				if (id_setMaxDistanceBetweenClusteredItems_I == IntPtr.Zero)
					id_setMaxDistanceBetweenClusteredItems_I = JNIEnv.GetMethodID (class_ref, "setMaxDistanceBetweenClusteredItems", "(I)V");
				JValue* __args = stackalloc JValue [1];
				// The int is wrapped directly in a JValue; no reference is created, so nothing
				// needs freeing after the call.
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setMaxDistanceBetweenClusteredItems_I, __args);
			}
		}

		static Delegate cb_addItem_Lcom_google_maps_android_clustering_ClusterItem_;
		#pragma warning disable 0169
		static Delegate GetAddItem_Lcom_google_maps_android_clustering_ClusterItem_Handler ()
		{
			if (cb_addItem_Lcom_google_maps_android_clustering_ClusterItem_ == null)
				cb_addItem_Lcom_google_maps_android_clustering_ClusterItem_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddItem_Lcom_google_maps_android_clustering_ClusterItem_);
			return cb_addItem_Lcom_google_maps_android_clustering_ClusterItem_;
		}

		static void n_AddItem_Lcom_google_maps_android_clustering_ClusterItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithm __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithm> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The item arrives as a plain Java.Lang.Object; no cast to a cluster-item type is made
			// here.
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddItem (p0);
		}
		#pragma warning restore 0169

		IntPtr id_addItem_Lcom_google_maps_android_clustering_ClusterItem_;
		/// <summary>
		/// The parameter is typed Java.Lang.Object, but the Java signature names ClusterItem, so
		/// the object passed must implement that Java type.
		/// </summary>
		public unsafe void AddItem (global::Java.Lang.Object p0)
		{
			if (id_addItem_Lcom_google_maps_android_clustering_ClusterItem_ == IntPtr.Zero)
				id_addItem_Lcom_google_maps_android_clustering_ClusterItem_ = JNIEnv.GetMethodID (class_ref, "addItem", "(Lcom/google/maps/android/clustering/ClusterItem;)V");
			// Creates a local reference that exists only for this call, or zero when p0 is null.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_addItem_Lcom_google_maps_android_clustering_ClusterItem_, __args);
			// Frees the call-scoped local reference once the Java method has returned.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_addItems_Ljava_util_Collection_;
		#pragma warning disable 0169
		static Delegate GetAddItems_Ljava_util_Collection_Handler ()
		{
			if (cb_addItems_Ljava_util_Collection_ == null)
				cb_addItems_Ljava_util_Collection_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddItems_Ljava_util_Collection_);
			return cb_addItems_Ljava_util_Collection_;
		}

		static void n_AddItems_Ljava_util_Collection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithm __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithm> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java collection is wrapped without taking ownership, because the reference still
			// belongs to the caller.
			global::System.Collections.ICollection p0 = global::Android.Runtime.JavaCollection.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddItems (p0);
		}
		#pragma warning restore 0169

		IntPtr id_addItems_Ljava_util_Collection_;
		public unsafe void AddItems (global::System.Collections.ICollection p0)
		{
			if (id_addItems_Ljava_util_Collection_ == IntPtr.Zero)
				id_addItems_Ljava_util_Collection_ = JNIEnv.GetMethodID (class_ref, "addItems", "(Ljava/util/Collection;)V");
			// Converts the managed collection into a java.util.Collection local reference,
			// matching the "(Ljava/util/Collection;)V" signature.
			IntPtr native_p0 = global::Android.Runtime.JavaCollection.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_addItems_Ljava_util_Collection_, __args);
			// As in AddItem, the temporary reference is released only after the call completes.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_clearItems;
		#pragma warning disable 0169
		static Delegate GetClearItemsHandler ()
		{
			if (cb_clearItems == null)
				cb_clearItems = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearItems);
			return cb_clearItems;
		}

		static void n_ClearItems (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithm __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithm> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClearItems ();
		}
		#pragma warning restore 0169

		IntPtr id_clearItems;
		/// <summary>
		/// "()V": no arguments and no return value, so no JValue array is needed.
		/// </summary>
		public void ClearItems ()
		{
			if (id_clearItems == IntPtr.Zero)
				id_clearItems = JNIEnv.GetMethodID (class_ref, "clearItems", "()V");
			JNIEnv.CallVoidMethod (Handle, id_clearItems);
		}

		static Delegate cb_getClusters_D;
		#pragma warning disable 0169
		static Delegate GetGetClusters_DHandler ()
		{
			if (cb_getClusters_D == null)
				cb_getClusters_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, IntPtr>) n_GetClusters_D);
			return cb_getClusters_D;
		}

		static IntPtr n_GetClusters_D (IntPtr jnienv, IntPtr native__this, double p0)
		{
			global::Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithm __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithm> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The result is marshalled as a Java Set, not a general Collection, matching the
			// "Ljava/util/Set;" return type in the Java signature.
			return global::Android.Runtime.JavaSet.ToLocalJniHandle (__this.GetClusters (p0));
		}
		#pragma warning restore 0169

		IntPtr id_getClusters_D;
		/// <summary>
		/// The double is passed as a JNI double ('D'), and the returned Set is exposed here only as
		/// an ICollection.
		/// </summary>
		public unsafe global::System.Collections.ICollection GetClusters (double p0)
		{
			if (id_getClusters_D == IntPtr.Zero)
				id_getClusters_D = JNIEnv.GetMethodID (class_ref, "getClusters", "(D)Ljava/util/Set;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The Set's local reference is transferred to the JavaSet wrapper, which then owns it.
			return global::Android.Runtime.JavaSet.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getClusters_D, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_removeItem_Lcom_google_maps_android_clustering_ClusterItem_;
		#pragma warning disable 0169
		static Delegate GetRemoveItem_Lcom_google_maps_android_clustering_ClusterItem_Handler ()
		{
			if (cb_removeItem_Lcom_google_maps_android_clustering_ClusterItem_ == null)
				cb_removeItem_Lcom_google_maps_android_clustering_ClusterItem_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveItem_Lcom_google_maps_android_clustering_ClusterItem_);
			return cb_removeItem_Lcom_google_maps_android_clustering_ClusterItem_;
		}

		static void n_RemoveItem_Lcom_google_maps_android_clustering_ClusterItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithm __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.Algo.IScreenBasedAlgorithm> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemoveItem (p0);
		}
		#pragma warning restore 0169

		IntPtr id_removeItem_Lcom_google_maps_android_clustering_ClusterItem_;
		/// <summary>
		/// Mirrors AddItem: the same local-reference lifetime, and the same ClusterItem requirement
		/// on p0 on the Java side.
		/// </summary>
		public unsafe void RemoveItem (global::Java.Lang.Object p0)
		{
			if (id_removeItem_Lcom_google_maps_android_clustering_ClusterItem_ == IntPtr.Zero)
				id_removeItem_Lcom_google_maps_android_clustering_ClusterItem_ = JNIEnv.GetMethodID (class_ref, "removeItem", "(Lcom/google/maps/android/clustering/ClusterItem;)V");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_removeItem_Lcom_google_maps_android_clustering_ClusterItem_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

	}
}
