/*
 * Wraps a Java marker-manager class and its nested marker collection so managed code can call them
 * through JNI. Each bound method and the Markers property packs its arguments into
 * JniArgumentValue slots, calls the Java method named by a "name.signature" id through the class's
 * static _members table, and wraps the returned Java reference as a managed object. For each such
 * member, a static n_ function and a Get...Handler factory form the reverse path: Java calls on an
 * instance of a managed subclass reach the C# override, with incoming references wrapped without
 * taking ownership and results handed back as new local references. A MarkerManager is built from
 * a GoogleMap handle and hands out Collection objects through NewCollection and GetCollection. A
 * Collection accepts markers, listeners and show/hide requests. MarkerManager also implements the
 * map's info-window, click and drag interfaces, and it forwards each of those calls to its Java
 * peer.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Views;
using Java.Interop;
using Java.Lang;
using Com.Google.Maps.Android;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;

namespace Com.Google.Maps.Android
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.google.maps.android']/class[@name='MarkerManager']"
    [global::Android.Runtime.Register("com/google/maps/android/MarkerManager", DoNotGenerateAcw = true)]
    public class MarkerManager : global::Java.Lang.Object, global::Android.Gms.Maps.GoogleMap.IInfoWindowAdapter, global::Android.Gms.Maps.GoogleMap.IOnInfoWindowClickListener, global::Android.Gms.Maps.GoogleMap.IOnMarkerClickListener, global::Android.Gms.Maps.GoogleMap.IOnMarkerDragListener
    {
        /// <summary>A collection of markers in a MarkerManager.</summary>
        /// <remarks>
        ///   <para>A collection of markers in a MarkerManager.</para>
        /// </remarks>
        /// <altmember cref="M:Com.Google.Maps.Android.MarkerManager.NewCollection" />
        // Metadata.xml XPath class reference: path="/api/package[@name='com.google.maps.android']/class[@name='MarkerManager$Collection']"
        [global::Android.Runtime.Register("com/google/maps/android/MarkerManager$Collection", DoNotGenerateAcw = true)]
        public class Collection : global::Java.Lang.Object
        {
            /// <summary>
            /// Binds the JNI class name of the nested Java class to this managed type. The table
            /// resolves each "name.signature" id to a method ID and caches it. It is static, so
            /// every Collection instance shares one table. It is separate from the outer class's
            /// _members, so Collection calls never resolve against MarkerManager's methods.
            /// </summary>
            internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/maps/android/MarkerManager$Collection", typeof (Collection));

            /// <summary>
            /// Raw JNI handle of the nested Java class, read through _members so the class is
            /// looked up only once.
            /// </summary>
            internal static IntPtr class_ref {
                get => _members.JniPeerType.PeerReference.Handle;
            }

            /// <summary>
            /// Returning Collection's own table makes the base Java.Lang.Object machinery resolve
            /// ids against the nested Java class rather than against the outer one.
            /// </summary>
            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get { return _members; }
            }

            /// <summary>
            /// The runtime compares an instance's class against this threshold to decide between
            /// virtual and direct dispatch. When a managed subclass overrides a member such as
            /// Clear and then calls the base member, the call reaches the Java implementation
            /// instead of looping back through n_Clear.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            /// <summary>
            /// Managed counterpart of ThresholdClass: the runtime checks whether the instance's
            /// type is exactly this one to choose the dispatch mode described above.
            /// </summary>
            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Used when the runtime wraps a Java object that already exists. The transfer argument
            /// says whether the wrapper takes over the given reference or leaves it with the
            /// caller.
            /// </summary>
            protected Collection (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

            /// <summary>
            /// The Java constructor of this nested class takes the owning outer instance as its
            /// only argument, so __self is the MarkerManager the collection belongs to. The base
            /// call passes IntPtr.Zero, so no Java object exists until the body below creates one.
            /// </summary>
            [Register (".ctor", "(Lcom/google/maps/android/MarkerManager;)V", "")]
            public unsafe Collection (global::Com.Google.Maps.Android.MarkerManager __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // The signature is built at run time from the declaring type. For an instance
                // whose runtime type is Collection itself, the declaring type is MarkerManager,
                // which gives "(Lcom/google/maps/android/MarkerManager;)V".
                string __id = "(L" + JNIEnv.GetJniName (((object) this).GetType ().DeclaringType) + ";)V";

                // A nonzero handle here means the Java side drove the construction and the peer is
                // already bound, so creating a second Java object would orphan the first.
                if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
                    return;

                var __args = stackalloc JniArgumentValue [1];
                // A null owner is sent as a Java null reference rather than throwing here.
                __args [0] = new JniArgumentValue ((__self == null) ? IntPtr.Zero : ((global::Java.Lang.Object) __self).Handle);
                // The Java object is created for the runtime type of this, so a managed subclass
                // gets an instance of its own Java class rather than the base one.
                var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
                // Binds the new Java object to this wrapper, which takes over the local reference.
                // This must happen before FinishCreateInstance so the peer is registered before
                // construction completes.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            }


            /// <summary>
            /// Cached callback delegate for getMarkers. It stays null until the handler factory is
            /// first asked for it.
            /// </summary>
            static Delegate? cb_getMarkers;
#pragma warning disable 0169
            /// <summary>
            /// Named in the Register attribute on the Markers getter. The runtime calls it when it
            /// registers native methods for a managed subclass's Java class. The delegate is built
            /// once and kept in a static field, so it stays reachable for as long as Java may call
            /// it.
            /// </summary>
            static Delegate GetGetMarkersHandler ()
            {
                if (cb_getMarkers is null)
                    cb_getMarkers = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMarkers);
                return cb_getMarkers;
            }

            /// <summary>
            /// Entry point for Java calls to getMarkers on a managed subclass. The runtime finds
            /// the managed peer for native__this with DoNotTransfer because Java still owns that
            /// reference. It then reads the virtual Markers property, so an override runs, and
            /// turns the result into a new local reference that Java receives.
            /// </summary>
            static IntPtr n_GetMarkers (IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Google.Maps.Android.MarkerManager.Collection __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager.Collection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                return JavaCollection<global::Android.Gms.Maps.Model.Marker>.ToLocalJniHandle (__this.Markers);
            }
#pragma warning restore 0169

            /// <summary>
            /// Calls getMarkers on the Java object and returns the result as a managed ICollection
            /// of Marker.
            /// </summary>
            public virtual unsafe global::System.Collections.Generic.ICollection<global::Android.Gms.Maps.Model.Marker> Markers {
                [Register ("getMarkers", "()Ljava/util/Collection;", "GetGetMarkersHandler")]
                get {
                    const string __id = "getMarkers.()Ljava/util/Collection;";
            try {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // A Java null comes back as a managed null, despite the non-nullable return type,
                // so callers should check. Otherwise the wrapper takes over the returned local
                // reference, so nothing is left to delete here.
                return __rm.Handle == IntPtr.Zero ? null! : global::Android.Runtime.JavaCollection<global::Android.Gms.Maps.Model.Marker>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                    } finally {
                    }
                }
            }


#pragma warning disable 0169
            /// <summary>
            /// Delegate factory for the one-argument addAll. Its cache field is declared further
            /// down, alongside the two-argument variant.
            /// </summary>
            static Delegate GetAddAll_Ljava_util_Collection_Handler ()
            {
                if (cb_addAll_Ljava_util_Collection_ is null)
                    cb_addAll_Ljava_util_Collection_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddAll_Ljava_util_Collection_);
                return cb_addAll_Ljava_util_Collection_;
            }

            /// <summary>
            /// Wraps the incoming Java collection of MarkerOptions without taking ownership and
            /// passes it to the virtual AddAll, so a subclass override receives it as an ordinary
            /// ICollection.
            /// </summary>
            static void n_AddAll_Ljava_util_Collection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Google.Maps.Android.MarkerManager.Collection __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager.Collection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                global::System.Collections.Generic.ICollection<global::Android.Gms.Maps.Model.MarkerOptions>? p0 = JavaCollection<global::Android.Gms.Maps.Model.MarkerOptions>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer)!;
                __this.AddAll (p0);
            }
#pragma warning restore 0169

            /// <summary>
            /// Adds every MarkerOptions in p0 by calling the Java addAll with a Java collection
            /// built from the managed one.
            /// </summary>
            [Register ("addAll", "(Ljava/util/Collection;)V", "GetAddAll_Ljava_util_Collection_Handler")]
            public virtual unsafe void AddAll (global::System.Collections.Generic.ICollection<global::Android.Gms.Maps.Model.MarkerOptions>? p0)
            {
                // Ids take the form "name.signature". The signature must match the Java method
                // exactly, or the lookup in _members fails when the call is made.
                const string __id = "addAll.(Ljava/util/Collection;)V";
                // Creates a local JNI reference to a Java collection holding the same elements.
                // This reference belongs to this method and must be released.
                IntPtr native_p0 = JavaCollection<global::Android.Gms.Maps.Model.MarkerOptions>.ToLocalJniHandle (p0);
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                try {
                    // The call dispatches virtually, or directly to the Java implementation when a
                    // managed subclass is calling base, as the threshold members decide.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                    // Runs whether or not the Java call throws, so each call leaves no local
                    // reference behind in the JNI local reference table.
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }

            /// <summary>
            /// Cached callback delegate for the one-argument addAll overload.
            /// </summary>
            static Delegate? cb_addAll_Ljava_util_Collection_;
            /// <summary>
            /// Cached callback delegate for the addAll overload with an extra boolean. Its id
            /// differs only by the trailing Z in the signature.
            /// </summary>
            static Delegate? cb_addAll_Ljava_util_Collection_Z;
#pragma warning disable 0169
            /// <summary>
            /// Delegate factory for the two-argument addAll. It follows the same lazy, build-once
            /// pattern as the other handlers.
            /// </summary>
            static Delegate GetAddAll_Ljava_util_Collection_ZHandler ()
            {
                if (cb_addAll_Ljava_util_Collection_Z is null)
                    cb_addAll_Ljava_util_Collection_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_AddAll_Ljava_util_Collection_Z);
                return cb_addAll_Ljava_util_Collection_Z;
            }

            /// <summary>
            /// JNI hands the boolean over as a plain bool in p1, so only the collection needs
            /// wrapping before the virtual call.
            /// </summary>
            static void n_AddAll_Ljava_util_Collection_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
            {
                global::Com.Google.Maps.Android.MarkerManager.Collection __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager.Collection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                global::System.Collections.Generic.ICollection<global::Android.Gms.Maps.Model.MarkerOptions>? p0 = JavaCollection<global::Android.Gms.Maps.Model.MarkerOptions>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer)!;
                __this.AddAll (p0, p1);
            }
#pragma warning restore 0169

            /// <summary>
            /// Overload that forwards an extra boolean to Java. What the flag means is defined by
            /// the Java method; this wrapper only passes it through.
            /// </summary>
            [Register ("addAll", "(Ljava/util/Collection;Z)V", "GetAddAll_Ljava_util_Collection_ZHandler")]
            public virtual unsafe void AddAll (global::System.Collections.Generic.ICollection<global::Android.Gms.Maps.Model.MarkerOptions>? p0, bool p1)
            {
                const string __id = "addAll.(Ljava/util/Collection;Z)V";
                IntPtr native_p0 = JavaCollection<global::Android.Gms.Maps.Model.MarkerOptions>.ToLocalJniHandle (p0);
                // Two slots, filled in the same order as the Java signature: the collection first,
                // then the boolean.
                var __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (p1);
                try {
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                    // Releases the temporary collection reference even when the Java call fails.
                    // The boolean needs no cleanup.
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }

            /// <summary>
            /// Cached callback delegate for addMarker.
            /// </summary>
            static Delegate? cb_addMarker_Lcom_google_android_gms_maps_model_MarkerOptions_;
#pragma warning disable 0169
            /// <summary>
            /// Delegate factory for addMarker, named in the Register attribute on AddMarker.
            /// </summary>
            static Delegate GetAddMarker_Lcom_google_android_gms_maps_model_MarkerOptions_Handler ()
            {
                if (cb_addMarker_Lcom_google_android_gms_maps_model_MarkerOptions_ is null)
                    cb_addMarker_Lcom_google_android_gms_maps_model_MarkerOptions_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_AddMarker_Lcom_google_android_gms_maps_model_MarkerOptions_);
                return cb_addMarker_Lcom_google_android_gms_maps_model_MarkerOptions_;
            }

            /// <summary>
            /// Java-to-managed path for addMarker. The options reference is wrapped without taking
            /// ownership, the virtual AddMarker runs, and the returned Marker is converted into a
            /// fresh local reference for Java.
            /// </summary>
            static IntPtr n_AddMarker_Lcom_google_android_gms_maps_model_MarkerOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Google.Maps.Android.MarkerManager.Collection __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager.Collection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                global::Android.Gms.Maps.Model.MarkerOptions? p0 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.MarkerOptions> (native_p0, JniHandleOwnership.DoNotTransfer)!;
                IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.AddMarker (p0));
                return __ret;
            }
#pragma warning restore 0169

            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='MarkerManager.Collection']/method[@name='addMarker' and count(parameter)=1 and parameter[1][@type='MarkerOptions']]"
            [Register ("addMarker", "(Lcom/google/android/gms/maps/model/MarkerOptions;)Lcom/google/android/gms/maps/model/Marker;", "GetAddMarker_Lcom_google_android_gms_maps_model_MarkerOptions_Handler")]
            public virtual unsafe global::Android.Gms.Maps.Model.Marker AddMarker (global::Android.Gms.Maps.Model.MarkerOptions? p0)
            {
                // Adds one marker built from the given options and returns the Java Marker that
                // the Java method produced.
                const string __id = "addMarker.(Lcom/google/android/gms/maps/model/MarkerOptions;)Lcom/google/android/gms/maps/model/Marker;";
                var __args = stackalloc JniArgumentValue [1];
                // A null options object is sent as a Java null; the Java method decides how to
                // handle it.
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            try {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // Wraps the returned marker and takes over its local reference. A Java null result
                // still yields a managed null, since the ! only silences the compiler warning.
                return global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.Marker> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
                    } finally {
                    }
            }


#pragma warning disable 0169
            /// <summary>
            /// Delegate factory for clear, created on first request and cached in cb_clear.
            /// </summary>
            static Delegate GetClearHandler ()
            {
                if (cb_clear is null)
                    cb_clear = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Clear);
                return cb_clear;
            }

            /// <summary>
            /// Java-to-managed path for clear. It only needs the managed peer, because clear has no
            /// arguments and returns nothing.
            /// </summary>
            static void n_Clear (IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Google.Maps.Android.MarkerManager.Collection __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager.Collection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                __this.Clear ();
            }
#pragma warning restore 0169

            /// <summary>
            /// Forwards to the Java clear method of this collection.
            /// </summary>
            [Register ("clear", "()V", "GetClearHandler")]
            public virtual unsafe void Clear ()
            {
                const string __id = "clear.()V";
                // A method without parameters passes null instead of an argument array.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            }

            /// <summary>
            /// Cached callback delegate for clear, filled by GetClearHandler.
            /// </summary>
            static Delegate? cb_clear;
#pragma warning disable 0169
            /// <summary>
            /// Delegate factory for hideAll, named in HideAll's Register attribute.
            /// </summary>
            static Delegate GetHideAllHandler ()
            {
                if (cb_hideAll is null)
                    cb_hideAll = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_HideAll);
                return cb_hideAll;
            }

            /// <summary>
            /// Java-to-managed path for hideAll. It resolves the peer without taking ownership and
            /// calls the virtual HideAll.
            /// </summary>
            static void n_HideAll (IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Google.Maps.Android.MarkerManager.Collection __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager.Collection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                __this.HideAll ();
            }
#pragma warning restore 0169

            /// <summary>
            /// Forwards to the Java hideAll method of this collection. The effect on the markers is
            /// decided on the Java side.
            /// </summary>
            [Register ("hideAll", "()V", "GetHideAllHandler")]
            public virtual unsafe void HideAll ()
            {
                const string __id = "hideAll.()V";
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            }

            /// <summary>
            /// Cached callback delegate for hideAll.
            /// </summary>
            static Delegate? cb_hideAll;
            /// <summary>
            /// Cached callback delegate for Collection.remove. It is distinct from the outer
            /// class's field of the same name because each class keeps its own statics.
            /// </summary>
            static Delegate? cb_remove_Lcom_google_android_gms_maps_model_Marker_;
#pragma warning disable 0169
            /// <summary>
            /// Delegate factory for Collection.remove. Its Func returns bool, matching the Z return
            /// type in the Java signature.
            /// </summary>
            static Delegate GetRemove_Lcom_google_android_gms_maps_model_Marker_Handler ()
            {
                if (cb_remove_Lcom_google_android_gms_maps_model_Marker_ is null)
                    cb_remove_Lcom_google_android_gms_maps_model_Marker_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Remove_Lcom_google_android_gms_maps_model_Marker_);
                return cb_remove_Lcom_google_android_gms_maps_model_Marker_;
            }

            /// <summary>
            /// The marker is wrapped without taking ownership. The bool result goes straight back
            /// to Java, since primitive returns need no handle conversion.
            /// </summary>
            static bool n_Remove_Lcom_google_android_gms_maps_model_Marker_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Google.Maps.Android.MarkerManager.Collection __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager.Collection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                global::Android.Gms.Maps.Model.Marker? p0 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.Marker> (native_p0, JniHandleOwnership.DoNotTransfer)!;
                bool __ret = __this.Remove (p0);
                return __ret;
            }
#pragma warning restore 0169

            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='MarkerManager.Collection']/method[@name='remove' and count(parameter)=1 and parameter[1][@type='Marker']]"
            [Register ("remove", "(Lcom/google/android/gms/maps/model/Marker;)Z", "GetRemove_Lcom_google_android_gms_maps_model_Marker_Handler")]
            public virtual unsafe bool Remove (global::Android.Gms.Maps.Model.Marker? p0)
            {
                // Calls Collection.remove with the marker's handle and returns the boolean result
                // from Java.
                const string __id = "remove.(Lcom/google/android/gms/maps/model/Marker;)Z";
                var __args = stackalloc JniArgumentValue [1];
                // A null marker goes to Java as a null reference.
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            try {
                // A boolean return comes back by value, so there is no local reference to wrap or
                // release.
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
                return __rm;
                    } finally {
                    }
            }


            /// <summary>
            /// Cached callback delegate for the collection's setOnInfoWindowAdapter.
            /// </summary>
            static Delegate? cb_setOnInfoWindowAdapter_Lcom_google_android_gms_maps_GoogleMap_InfoWindowAdapter_;
#pragma warning disable 0169
            /// <summary>
            /// Delegate factory for setOnInfoWindowAdapter, created once and kept in the static
            /// field above.
            /// </summary>
            static Delegate GetSetOnInfoWindowAdapter_Lcom_google_android_gms_maps_GoogleMap_InfoWindowAdapter_Handler ()
            {
                if (cb_setOnInfoWindowAdapter_Lcom_google_android_gms_maps_GoogleMap_InfoWindowAdapter_ is null)
                    cb_setOnInfoWindowAdapter_Lcom_google_android_gms_maps_GoogleMap_InfoWindowAdapter_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnInfoWindowAdapter_Lcom_google_android_gms_maps_GoogleMap_InfoWindowAdapter_);
                return cb_setOnInfoWindowAdapter_Lcom_google_android_gms_maps_GoogleMap_InfoWindowAdapter_;
            }

            /// <summary>
            /// Java-to-managed path. The adapter reference is wrapped as the managed interface
            /// without taking ownership before the virtual setter runs.
            /// </summary>
            static void n_SetOnInfoWindowAdapter_Lcom_google_android_gms_maps_GoogleMap_InfoWindowAdapter_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Google.Maps.Android.MarkerManager.Collection __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager.Collection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                global::Android.Gms.Maps.GoogleMap.IInfoWindowAdapter? p0 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.GoogleMap.IInfoWindowAdapter> (native_p0, JniHandleOwnership.DoNotTransfer)!;
                __this.SetOnInfoWindowAdapter (p0);
            }
#pragma warning restore 0169

            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='MarkerManager.Collection']/method[@name='setOnInfoWindowAdapter' and count(parameter)=1 and parameter[1][@type='com.google.android.gms.maps.GoogleMap.InfoWindowAdapter']]"
            [Register ("setOnInfoWindowAdapter", "(Lcom/google/android/gms/maps/GoogleMap$InfoWindowAdapter;)V", "GetSetOnInfoWindowAdapter_Lcom_google_android_gms_maps_GoogleMap_InfoWindowAdapter_Handler")]
            public virtual unsafe void SetOnInfoWindowAdapter (global::Android.Gms.Maps.GoogleMap.IInfoWindowAdapter? p0)
            {
                const string __id = "setOnInfoWindowAdapter.(Lcom/google/android/gms/maps/GoogleMap$InfoWindowAdapter;)V";
                var __args = stackalloc JniArgumentValue [1];
                // The adapter is cast to Java.Lang.Object to read its handle, so an implementation
                // must derive from it. Null clears the setting by sending a Java null.
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                    } finally {
                    }
            }


            /// <summary>
            /// Cached callback delegate for the collection's setOnInfoWindowClickListener.
            /// </summary>
            static Delegate? cb_setOnInfoWindowClickListener_Lcom_google_android_gms_maps_GoogleMap_OnInfoWindowClickListener_;
#pragma warning disable 0169
            /// <summary>
            /// Delegate factory for setOnInfoWindowClickListener, built on first request.
            /// </summary>
            static Delegate GetSetOnInfoWindowClickListener_Lcom_google_android_gms_maps_GoogleMap_OnInfoWindowClickListener_Handler ()
            {
                if (cb_setOnInfoWindowClickListener_Lcom_google_android_gms_maps_GoogleMap_OnInfoWindowClickListener_ is null)
                    cb_setOnInfoWindowClickListener_Lcom_google_android_gms_maps_GoogleMap_OnInfoWindowClickListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnInfoWindowClickListener_Lcom_google_android_gms_maps_GoogleMap_OnInfoWindowClickListener_);
                return cb_setOnInfoWindowClickListener_Lcom_google_android_gms_maps_GoogleMap_OnInfoWindowClickListener_;
            }

            /// <summary>
            /// Wraps the incoming listener reference as IOnInfoWindowClickListener and hands it to
            /// the virtual setter.
            /// </summary>
            static void n_SetOnInfoWindowClickListener_Lcom_google_android_gms_maps_GoogleMap_OnInfoWindowClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Google.Maps.Android.MarkerManager.Collection __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager.Collection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                global::Android.Gms.Maps.GoogleMap.IOnInfoWindowClickListener? p0 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.GoogleMap.IOnInfoWindowClickListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
                __this.SetOnInfoWindowClickListener (p0);
            }
#pragma warning restore 0169

            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='MarkerManager.Collection']/method[@name='setOnInfoWindowClickListener' and count(parameter)=1 and parameter[1][@type='com.google.android.gms.maps.GoogleMap.OnInfoWindowClickListener']]"
            [Register ("setOnInfoWindowClickListener", "(Lcom/google/android/gms/maps/GoogleMap$OnInfoWindowClickListener;)V", "GetSetOnInfoWindowClickListener_Lcom_google_android_gms_maps_GoogleMap_OnInfoWindowClickListener_Handler")]
            public virtual unsafe void SetOnInfoWindowClickListener (global::Android.Gms.Maps.GoogleMap.IOnInfoWindowClickListener? p0)
            {
                const string __id = "setOnInfoWindowClickListener.(Lcom/google/android/gms/maps/GoogleMap$OnInfoWindowClickListener;)V";
                var __args = stackalloc JniArgumentValue [1];
                // As with the adapter, the listener must be a Java.Lang.Object to supply a handle.
                // A null listener passes a Java null.
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                    } finally {
                    }
            }


            /// <summary>
            /// Cached callback delegate for the collection's setOnMarkerClickListener.
            /// </summary>
            static Delegate? cb_setOnMarkerClickListener_Lcom_google_android_gms_maps_GoogleMap_OnMarkerClickListener_;
#pragma warning disable 0169
            /// <summary>
            /// Delegate factory for setOnMarkerClickListener, cached after its first creation.
            /// </summary>
            static Delegate GetSetOnMarkerClickListener_Lcom_google_android_gms_maps_GoogleMap_OnMarkerClickListener_Handler ()
            {
                if (cb_setOnMarkerClickListener_Lcom_google_android_gms_maps_GoogleMap_OnMarkerClickListener_ is null)
                    cb_setOnMarkerClickListener_Lcom_google_android_gms_maps_GoogleMap_OnMarkerClickListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnMarkerClickListener_Lcom_google_android_gms_maps_GoogleMap_OnMarkerClickListener_);
                return cb_setOnMarkerClickListener_Lcom_google_android_gms_maps_GoogleMap_OnMarkerClickListener_;
            }

            /// <summary>
            /// Java-to-managed path for setOnMarkerClickListener. It wraps the listener without
            /// ownership and calls the virtual setter.
            /// </summary>
            static void n_SetOnMarkerClickListener_Lcom_google_android_gms_maps_GoogleMap_OnMarkerClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Google.Maps.Android.MarkerManager.Collection __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager.Collection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                global::Android.Gms.Maps.GoogleMap.IOnMarkerClickListener? p0 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.GoogleMap.IOnMarkerClickListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
                __this.SetOnMarkerClickListener (p0);
            }
#pragma warning restore 0169

            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='MarkerManager.Collection']/method[@name='setOnMarkerClickListener' and count(parameter)=1 and parameter[1][@type='com.google.android.gms.maps.GoogleMap.OnMarkerClickListener']]"
            [Register ("setOnMarkerClickListener", "(Lcom/google/android/gms/maps/GoogleMap$OnMarkerClickListener;)V", "GetSetOnMarkerClickListener_Lcom_google_android_gms_maps_GoogleMap_OnMarkerClickListener_Handler")]
            public virtual unsafe void SetOnMarkerClickListener (global::Android.Gms.Maps.GoogleMap.IOnMarkerClickListener? p0)
            {
                const string __id = "setOnMarkerClickListener.(Lcom/google/android/gms/maps/GoogleMap$OnMarkerClickListener;)V";
                var __args = stackalloc JniArgumentValue [1];
                // The cast requires the listener to be a Java.Lang.Object. Null is sent as a Java
                // null reference.
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                    } finally {
                    }
            }


            /// <summary>
            /// Cached callback delegate for the collection's setOnMarkerDragListener.
            /// </summary>
            static Delegate? cb_setOnMarkerDragListener_Lcom_google_android_gms_maps_GoogleMap_OnMarkerDragListener_;
#pragma warning disable 0169
            /// <summary>
            /// Delegate factory for setOnMarkerDragListener, cached in the field above after its
            /// first use.
            /// </summary>
            static Delegate GetSetOnMarkerDragListener_Lcom_google_android_gms_maps_GoogleMap_OnMarkerDragListener_Handler ()
            {
                if (cb_setOnMarkerDragListener_Lcom_google_android_gms_maps_GoogleMap_OnMarkerDragListener_ is null)
                    cb_setOnMarkerDragListener_Lcom_google_android_gms_maps_GoogleMap_OnMarkerDragListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnMarkerDragListener_Lcom_google_android_gms_maps_GoogleMap_OnMarkerDragListener_);
                return cb_setOnMarkerDragListener_Lcom_google_android_gms_maps_GoogleMap_OnMarkerDragListener_;
            }

            /// <summary>
            /// Java-to-managed path for setOnMarkerDragListener, following the same wrap-then-call
            /// pattern as the other listener setters.
            /// </summary>
            static void n_SetOnMarkerDragListener_Lcom_google_android_gms_maps_GoogleMap_OnMarkerDragListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Google.Maps.Android.MarkerManager.Collection __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager.Collection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                global::Android.Gms.Maps.GoogleMap.IOnMarkerDragListener? p0 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.GoogleMap.IOnMarkerDragListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
                __this.SetOnMarkerDragListener (p0);
            }
#pragma warning restore 0169

            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='MarkerManager.Collection']/method[@name='setOnMarkerDragListener' and count(parameter)=1 and parameter[1][@type='com.google.android.gms.maps.GoogleMap.OnMarkerDragListener']]"
            [Register ("setOnMarkerDragListener", "(Lcom/google/android/gms/maps/GoogleMap$OnMarkerDragListener;)V", "GetSetOnMarkerDragListener_Lcom_google_android_gms_maps_GoogleMap_OnMarkerDragListener_Handler")]
            public virtual unsafe void SetOnMarkerDragListener (global::Android.Gms.Maps.GoogleMap.IOnMarkerDragListener? p0)
            {
                const string __id = "setOnMarkerDragListener.(Lcom/google/android/gms/maps/GoogleMap$OnMarkerDragListener;)V";
                var __args = stackalloc JniArgumentValue [1];
                // The listener's handle comes from the Java.Lang.Object cast; a null listener is
                // sent as a Java null.
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                    } finally {
                    }
            }


#pragma warning disable 0169
            /// <summary>
            /// Delegate factory for showAll. Its cache field cb_showAll is declared at the end of
            /// the class.
            /// </summary>
            static Delegate GetShowAllHandler ()
            {
                if (cb_showAll is null)
                    cb_showAll = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ShowAll);
                return cb_showAll;
            }

            /// <summary>
            /// Java-to-managed path for showAll. It resolves the peer and calls the virtual ShowAll
            /// with no arguments.
            /// </summary>
            static void n_ShowAll (IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Google.Maps.Android.MarkerManager.Collection __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager.Collection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                __this.ShowAll ();
            }
#pragma warning restore 0169

            /// <summary>
            /// Forwards to the Java showAll method of this collection, the counterpart of HideAll.
            /// </summary>
            [Register ("showAll", "()V", "GetShowAllHandler")]
            public virtual unsafe void ShowAll ()
            {
                const string __id = "showAll.()V";
                // Passes no arguments; the Java method acts on the collection's own markers.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            }

            /// <summary>
            /// Cached callback delegate for showAll, filled by GetShowAllHandler.
            /// </summary>
            static Delegate? cb_showAll;
        }

        /// <summary>
        /// Binds the outer Java class name to MarkerManager. All MarkerManager instances share this
        /// table, and it caches method IDs separately from Collection's table.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/maps/android/MarkerManager", typeof (MarkerManager));

        /// <summary>
        /// Raw JNI handle of the outer Java class, resolved through _members.
        /// </summary>
        internal static IntPtr class_ref {
            get => _members.JniPeerType.PeerReference.Handle;
        }

        /// <summary>
        /// Makes the base machinery look up MarkerManager's methods in this class's own table.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Threshold class for dispatch decisions. A managed subclass whose override calls base
        /// reaches the Java method directly rather than re-entering its own override.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Managed type compared against an instance's runtime type to pick virtual or direct
        /// dispatch.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java MarkerManager. It is used by the runtime when a Java reference
        /// has to become a managed object, for example in the GetObject calls in this file.
        /// </summary>
        protected MarkerManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.maps.android']/class[@name='MarkerManager']/constructor[@name='MarkerManager' and count(parameter)=1 and parameter[1][@type='GoogleMap']]"
        [Register (".ctor", "(Lcom/google/android/gms/maps/GoogleMap;)V", "")]
        public unsafe MarkerManager (global::Android.Gms.Maps.GoogleMap p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Returns early when the Java side already created the object and bound it to this
            // peer, so no second Java instance is made.
            if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
                return;

            // Constructor ids hold only the signature, with no method name, unlike the
            // "name.signature" ids the methods use.
            const string __id = "(Lcom/google/android/gms/maps/GoogleMap;)V";
            var __args = stackalloc JniArgumentValue [1];
            // A null map is sent to the Java constructor as a null reference; the Java side
            // decides whether that is allowed.
            __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            // Creates the Java object for the runtime type of this, so managed subclasses get
            // their own Java class.
            var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
            // Binds the new object and takes over its local reference. This must come before
            // FinishCreateInstance.
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
        }

        /// <summary>
        /// Cached callback delegate for getCollection.
        /// </summary>
        static Delegate? cb_getCollection_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Delegate factory for getCollection, named in the Register attribute on GetCollection.
        /// </summary>
        static Delegate GetGetCollection_Ljava_lang_String_Handler ()
        {
            if (cb_getCollection_Ljava_lang_String_ is null)
                cb_getCollection_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetCollection_Ljava_lang_String_);
            return cb_getCollection_Ljava_lang_String_;
        }

        /// <summary>
        /// Java-to-managed path for getCollection. The Java string is converted to a managed
        /// string, and the original reference stays with Java because of DoNotTransfer.
        /// </summary>
        static IntPtr n_GetCollection_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Google.Maps.Android.MarkerManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
            // The collection from the virtual GetCollection, possibly an override, is returned to
            // Java as a new local reference.
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetCollection (p0));
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='MarkerManager']/method[@name='getCollection' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("getCollection", "(Ljava/lang/String;)Lcom/google/maps/android/MarkerManager$Collection;", "GetGetCollection_Ljava_lang_String_Handler")]
        public virtual unsafe global::Com.Google.Maps.Android.MarkerManager.Collection? GetCollection (string? p0)
        {
            const string __id = "getCollection.(Ljava/lang/String;)Lcom/google/maps/android/MarkerManager$Collection;";
            // Converts the managed string into a new Java string local reference, which is
            // released in the finally block below.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            var __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (native_p0);
            try {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // Takes over the returned local reference. A zero handle yields null, which the
                // nullable return type reflects.
                return global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager.Collection> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Frees the temporary Java string after the call, whether it succeeded or threw.
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }


        /// <summary>
        /// Cached callback delegate for getInfoContents.
        /// </summary>
        static Delegate? cb_getInfoContents_Lcom_google_android_gms_maps_model_Marker_;
#pragma warning disable 0169
        /// <summary>
        /// Delegate factory for getInfoContents, created on first request.
        /// </summary>
        static Delegate GetGetInfoContents_Lcom_google_android_gms_maps_model_Marker_Handler ()
        {
            if (cb_getInfoContents_Lcom_google_android_gms_maps_model_Marker_ is null)
                cb_getInfoContents_Lcom_google_android_gms_maps_model_Marker_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetInfoContents_Lcom_google_android_gms_maps_model_Marker_);
            return cb_getInfoContents_Lcom_google_android_gms_maps_model_Marker_;
        }

        /// <summary>
        /// Lets Java call a managed override of GetInfoContents. The marker is wrapped without
        /// ownership, and the returned View becomes a new local reference.
        /// </summary>
        static IntPtr n_GetInfoContents_Lcom_google_android_gms_maps_model_Marker_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Google.Maps.Android.MarkerManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.Gms.Maps.Model.Marker? p0 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.Marker> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetInfoContents (p0));
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='MarkerManager']/method[@name='getInfoContents' and count(parameter)=1 and parameter[1][@type='Marker']]"
        [Register ("getInfoContents", "(Lcom/google/android/gms/maps/model/Marker;)Landroid/view/View;", "GetGetInfoContents_Lcom_google_android_gms_maps_model_Marker_Handler")]
        public virtual unsafe global::Android.Views.View GetInfoContents (global::Android.Gms.Maps.Model.Marker? p0)
        {
            const string __id = "getInfoContents.(Lcom/google/android/gms/maps/model/Marker;)Landroid/view/View;";
            var __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
            // A Java null View gives a managed null despite the non-nullable return type.
            // Otherwise the wrapper takes over the local reference.
            return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
        }


        /// <summary>
        /// Cached callback delegate for getInfoWindow.
        /// </summary>
        static Delegate? cb_getInfoWindow_Lcom_google_android_gms_maps_model_Marker_;
#pragma warning disable 0169
        /// <summary>
        /// Delegate factory for getInfoWindow, kept in the static field so it is created only once.
        /// </summary>
        static Delegate GetGetInfoWindow_Lcom_google_android_gms_maps_model_Marker_Handler ()
        {
            if (cb_getInfoWindow_Lcom_google_android_gms_maps_model_Marker_ is null)
                cb_getInfoWindow_Lcom_google_android_gms_maps_model_Marker_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetInfoWindow_Lcom_google_android_gms_maps_model_Marker_);
            return cb_getInfoWindow_Lcom_google_android_gms_maps_model_Marker_;
        }

        /// <summary>
        /// Java-to-managed path for getInfoWindow. It mirrors n_GetInfoContents but calls the
        /// virtual GetInfoWindow.
        /// </summary>
        static IntPtr n_GetInfoWindow_Lcom_google_android_gms_maps_model_Marker_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Google.Maps.Android.MarkerManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.Gms.Maps.Model.Marker? p0 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.Marker> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetInfoWindow (p0));
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='MarkerManager']/method[@name='getInfoWindow' and count(parameter)=1 and parameter[1][@type='Marker']]"
        [Register ("getInfoWindow", "(Lcom/google/android/gms/maps/model/Marker;)Landroid/view/View;", "GetGetInfoWindow_Lcom_google_android_gms_maps_model_Marker_Handler")]
        public virtual unsafe global::Android.Views.View GetInfoWindow (global::Android.Gms.Maps.Model.Marker? p0)
        {
            const string __id = "getInfoWindow.(Lcom/google/android/gms/maps/model/Marker;)Landroid/view/View;";
            var __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
            // As in GetInfoContents, a Java null result becomes a managed null even though the
            // signature says otherwise.
            return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
        }


        /// <summary>
        /// Cached callback delegate for the parameterless newCollection.
        /// </summary>
        static Delegate? cb_newCollection;
#pragma warning disable 0169
        /// <summary>
        /// Delegate factory for the parameterless newCollection. The string overload has its own
        /// factory and cache field.
        /// </summary>
        static Delegate GetNewCollectionHandler ()
        {
            if (cb_newCollection is null)
                cb_newCollection = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_NewCollection);
            return cb_newCollection;
        }

        /// <summary>
        /// Returns the Collection from the virtual NewCollection to Java as a new local reference.
        /// </summary>
        static IntPtr n_NewCollection (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Google.Maps.Android.MarkerManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle (__this.NewCollection ());
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='MarkerManager']/method[@name='newCollection' and count(parameter)=0]"
        [Register ("newCollection", "()Lcom/google/maps/android/MarkerManager$Collection;", "GetNewCollectionHandler")]
        public virtual unsafe global::Com.Google.Maps.Android.MarkerManager.Collection? NewCollection ()
        {
            const string __id = "newCollection.()Lcom/google/maps/android/MarkerManager$Collection;";
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            // The wrapper takes over the returned local reference. A Java null yields null.
            return global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager.Collection> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }


        /// <summary>
        /// Cached callback delegate for newCollection taking a string.
        /// </summary>
        static Delegate? cb_newCollection_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Delegate factory for the string overload of newCollection.
        /// </summary>
        static Delegate GetNewCollection_Ljava_lang_String_Handler ()
        {
            if (cb_newCollection_Ljava_lang_String_ is null)
                cb_newCollection_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_NewCollection_Ljava_lang_String_);
            return cb_newCollection_Ljava_lang_String_;
        }

        /// <summary>
        /// Converts the incoming Java string to a managed one, calls the virtual
        /// NewCollection(string), and returns its result as a new local reference.
        /// </summary>
        static IntPtr n_NewCollection_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Google.Maps.Android.MarkerManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.NewCollection (p0));
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='MarkerManager']/method[@name='newCollection' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("newCollection", "(Ljava/lang/String;)Lcom/google/maps/android/MarkerManager$Collection;", "GetNewCollection_Ljava_lang_String_Handler")]
        public virtual unsafe global::Com.Google.Maps.Android.MarkerManager.Collection? NewCollection (string? p0)
        {
            const string __id = "newCollection.(Ljava/lang/String;)Lcom/google/maps/android/MarkerManager$Collection;";
            // Creates a temporary Java string for the call; it is released in the finally block.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            var __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (native_p0);
            try {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // Wraps the new collection and takes over its local reference; a zero handle gives
                // null.
                return global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager.Collection> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Releases the temporary string reference, even if the Java call throws.
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }


        /// <summary>
        /// Cached callback delegate for onInfoWindowClick.
        /// </summary>
        static Delegate? cb_onInfoWindowClick_Lcom_google_android_gms_maps_model_Marker_;
#pragma warning disable 0169
        /// <summary>
        /// Delegate factory for onInfoWindowClick, created lazily like the others.
        /// </summary>
        static Delegate GetOnInfoWindowClick_Lcom_google_android_gms_maps_model_Marker_Handler ()
        {
            if (cb_onInfoWindowClick_Lcom_google_android_gms_maps_model_Marker_ is null)
                cb_onInfoWindowClick_Lcom_google_android_gms_maps_model_Marker_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnInfoWindowClick_Lcom_google_android_gms_maps_model_Marker_);
            return cb_onInfoWindowClick_Lcom_google_android_gms_maps_model_Marker_;
        }

        /// <summary>
        /// Java-to-managed path for onInfoWindowClick. It wraps the marker without ownership and
        /// calls the virtual handler.
        /// </summary>
        static void n_OnInfoWindowClick_Lcom_google_android_gms_maps_model_Marker_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Google.Maps.Android.MarkerManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.Gms.Maps.Model.Marker? p0 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.Marker> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.OnInfoWindowClick (p0);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='MarkerManager']/method[@name='onInfoWindowClick' and count(parameter)=1 and parameter[1][@type='Marker']]"
        [Register ("onInfoWindowClick", "(Lcom/google/android/gms/maps/model/Marker;)V", "GetOnInfoWindowClick_Lcom_google_android_gms_maps_model_Marker_Handler")]
        public virtual unsafe void OnInfoWindowClick (global::Android.Gms.Maps.Model.Marker? p0)
        {
            const string __id = "onInfoWindowClick.(Lcom/google/android/gms/maps/model/Marker;)V";
            var __args = stackalloc JniArgumentValue [1];
            // A null marker is sent as a Java null reference.
            __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }


        /// <summary>
        /// Cached callback delegate for onMarkerClick.
        /// </summary>
        static Delegate? cb_onMarkerClick_Lcom_google_android_gms_maps_model_Marker_;
#pragma warning disable 0169
        /// <summary>
        /// Delegate factory for onMarkerClick. Its Func returns bool to match the Z in the Java
        /// signature.
        /// </summary>
        static Delegate GetOnMarkerClick_Lcom_google_android_gms_maps_model_Marker_Handler ()
        {
            if (cb_onMarkerClick_Lcom_google_android_gms_maps_model_Marker_ is null)
                cb_onMarkerClick_Lcom_google_android_gms_maps_model_Marker_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_OnMarkerClick_Lcom_google_android_gms_maps_model_Marker_);
            return cb_onMarkerClick_Lcom_google_android_gms_maps_model_Marker_;
        }

        /// <summary>
        /// Returns the bool from the virtual OnMarkerClick straight to Java, since a primitive
        /// result needs no handle conversion.
        /// </summary>
        static bool n_OnMarkerClick_Lcom_google_android_gms_maps_model_Marker_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Google.Maps.Android.MarkerManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.Gms.Maps.Model.Marker? p0 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.Marker> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            bool __ret = __this.OnMarkerClick (p0);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='MarkerManager']/method[@name='onMarkerClick' and count(parameter)=1 and parameter[1][@type='Marker']]"
        [Register ("onMarkerClick", "(Lcom/google/android/gms/maps/model/Marker;)Z", "GetOnMarkerClick_Lcom_google_android_gms_maps_model_Marker_Handler")]
        public virtual unsafe bool OnMarkerClick (global::Android.Gms.Maps.Model.Marker? p0)
        {
            const string __id = "onMarkerClick.(Lcom/google/android/gms/maps/model/Marker;)Z";
            var __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            // A boolean result arrives by value, so there is no reference to wrap or free.
            var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
            return __rm;
        }


        /// <summary>
        /// Cached callback delegate for onMarkerDrag.
        /// </summary>
        static Delegate? cb_onMarkerDrag_Lcom_google_android_gms_maps_model_Marker_;
#pragma warning disable 0169
        /// <summary>
        /// Delegate factory for onMarkerDrag, shared by every managed subclass through the static
        /// field.
        /// </summary>
        static Delegate GetOnMarkerDrag_Lcom_google_android_gms_maps_model_Marker_Handler ()
        {
            if (cb_onMarkerDrag_Lcom_google_android_gms_maps_model_Marker_ is null)
                cb_onMarkerDrag_Lcom_google_android_gms_maps_model_Marker_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnMarkerDrag_Lcom_google_android_gms_maps_model_Marker_);
            return cb_onMarkerDrag_Lcom_google_android_gms_maps_model_Marker_;
        }

        /// <summary>
        /// Java-to-managed path for onMarkerDrag. It wraps the marker without ownership and calls
        /// the virtual handler.
        /// </summary>
        static void n_OnMarkerDrag_Lcom_google_android_gms_maps_model_Marker_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Google.Maps.Android.MarkerManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.Gms.Maps.Model.Marker? p0 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.Marker> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.OnMarkerDrag (p0);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='MarkerManager']/method[@name='onMarkerDrag' and count(parameter)=1 and parameter[1][@type='Marker']]"
        [Register ("onMarkerDrag", "(Lcom/google/android/gms/maps/model/Marker;)V", "GetOnMarkerDrag_Lcom_google_android_gms_maps_model_Marker_Handler")]
        public virtual unsafe void OnMarkerDrag (global::Android.Gms.Maps.Model.Marker? p0)
        {
            const string __id = "onMarkerDrag.(Lcom/google/android/gms/maps/model/Marker;)V";
            var __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }


        /// <summary>
        /// Cached callback delegate for onMarkerDragEnd.
        /// </summary>
        static Delegate? cb_onMarkerDragEnd_Lcom_google_android_gms_maps_model_Marker_;
#pragma warning disable 0169
        /// <summary>
        /// Delegate factory for onMarkerDragEnd, built once on first request.
        /// </summary>
        static Delegate GetOnMarkerDragEnd_Lcom_google_android_gms_maps_model_Marker_Handler ()
        {
            if (cb_onMarkerDragEnd_Lcom_google_android_gms_maps_model_Marker_ is null)
                cb_onMarkerDragEnd_Lcom_google_android_gms_maps_model_Marker_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnMarkerDragEnd_Lcom_google_android_gms_maps_model_Marker_);
            return cb_onMarkerDragEnd_Lcom_google_android_gms_maps_model_Marker_;
        }

        /// <summary>
        /// Java-to-managed path for onMarkerDragEnd. It follows the same pattern as the other drag
        /// callbacks.
        /// </summary>
        static void n_OnMarkerDragEnd_Lcom_google_android_gms_maps_model_Marker_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Google.Maps.Android.MarkerManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.Gms.Maps.Model.Marker? p0 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.Marker> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.OnMarkerDragEnd (p0);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='MarkerManager']/method[@name='onMarkerDragEnd' and count(parameter)=1 and parameter[1][@type='Marker']]"
        [Register ("onMarkerDragEnd", "(Lcom/google/android/gms/maps/model/Marker;)V", "GetOnMarkerDragEnd_Lcom_google_android_gms_maps_model_Marker_Handler")]
        public virtual unsafe void OnMarkerDragEnd (global::Android.Gms.Maps.Model.Marker? p0)
        {
            const string __id = "onMarkerDragEnd.(Lcom/google/android/gms/maps/model/Marker;)V";
            var __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }


        /// <summary>
        /// Cached callback delegate for onMarkerDragStart.
        /// </summary>
        static Delegate? cb_onMarkerDragStart_Lcom_google_android_gms_maps_model_Marker_;
#pragma warning disable 0169
        /// <summary>
        /// Delegate factory for onMarkerDragStart, cached in the static field above.
        /// </summary>
        static Delegate GetOnMarkerDragStart_Lcom_google_android_gms_maps_model_Marker_Handler ()
        {
            if (cb_onMarkerDragStart_Lcom_google_android_gms_maps_model_Marker_ is null)
                cb_onMarkerDragStart_Lcom_google_android_gms_maps_model_Marker_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnMarkerDragStart_Lcom_google_android_gms_maps_model_Marker_);
            return cb_onMarkerDragStart_Lcom_google_android_gms_maps_model_Marker_;
        }

        /// <summary>
        /// Java-to-managed path for onMarkerDragStart. It wraps the marker and calls the virtual
        /// handler.
        /// </summary>
        static void n_OnMarkerDragStart_Lcom_google_android_gms_maps_model_Marker_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Google.Maps.Android.MarkerManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.Gms.Maps.Model.Marker? p0 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.Marker> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.OnMarkerDragStart (p0);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='MarkerManager']/method[@name='onMarkerDragStart' and count(parameter)=1 and parameter[1][@type='Marker']]"
        [Register ("onMarkerDragStart", "(Lcom/google/android/gms/maps/model/Marker;)V", "GetOnMarkerDragStart_Lcom_google_android_gms_maps_model_Marker_Handler")]
        public virtual unsafe void OnMarkerDragStart (global::Android.Gms.Maps.Model.Marker? p0)
        {
            const string __id = "onMarkerDragStart.(Lcom/google/android/gms/maps/model/Marker;)V";
            var __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }


        /// <summary>
        /// Cached callback delegate for MarkerManager.remove. It is separate from the Collection
        /// field of the same name because nested classes do not share statics.
        /// </summary>
        static Delegate? cb_remove_Lcom_google_android_gms_maps_model_Marker_;
#pragma warning disable 0169
        /// <summary>
        /// Delegate factory for MarkerManager.remove. It is resolved through the outer class's
        /// Register attribute, not the Collection one.
        /// </summary>
        static Delegate GetRemove_Lcom_google_android_gms_maps_model_Marker_Handler ()
        {
            if (cb_remove_Lcom_google_android_gms_maps_model_Marker_ is null)
                cb_remove_Lcom_google_android_gms_maps_model_Marker_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Remove_Lcom_google_android_gms_maps_model_Marker_);
            return cb_remove_Lcom_google_android_gms_maps_model_Marker_;
        }

        /// <summary>
        /// Java-to-managed path for the manager's remove. It wraps the marker without ownership and
        /// returns the virtual Remove's bool directly.
        /// </summary>
        static bool n_Remove_Lcom_google_android_gms_maps_model_Marker_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Google.Maps.Android.MarkerManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.MarkerManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.Gms.Maps.Model.Marker? p0 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.Marker> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            bool __ret = __this.Remove (p0);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android']/class[@name='MarkerManager']/method[@name='remove' and count(parameter)=1 and parameter[1][@type='Marker']]"
        [Register ("remove", "(Lcom/google/android/gms/maps/model/Marker;)Z", "GetRemove_Lcom_google_android_gms_maps_model_Marker_Handler")]
        public virtual unsafe bool Remove (global::Android.Gms.Maps.Model.Marker? p0)
        {
            const string __id = "remove.(Lcom/google/android/gms/maps/model/Marker;)Z";
            var __args = stackalloc JniArgumentValue [1];
            // A null marker is sent to Java as a null reference; the Java method decides the
            // result in that case.
            __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
            return __rm;
        }

    }

}
