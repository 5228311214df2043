/*
 * Exposes a Java Runnable nested in the decorator to .NET and forwards its construction and its
 * run call across JNI. Creating an instance from .NET asks Java to build the peer from the outer
 * decorator's handle and an int, then binds the returned handle to this object. A Java call to run
 * reaches n_Run through a cached delegate and dispatches to the virtual Run, which invokes the
 * Java method. All members share one static JniPeerMembers table keyed by the Java class name.
 */
using Android.Runtime;
using Java.Interop;
using System;
using Java.Lang;

namespace Com.Google.Maps.Android.Clustering.Algo
{
    public partial class PreCachingAlgorithmDecorator
    {
        [global::Android.Runtime.Register("com/google/maps/android/clustering/algo/PreCachingAlgorithmDecorator$PrecacheRunnable", DoNotGenerateAcw = true)]
        public class PrecacheRunnable : global::Java.Lang.Object, global::Java.Lang.IRunnable
        {
            /// <summary>
            /// Resolves the Java class by the same name as the Register attribute. Every handle
            /// lookup and method invocation below goes through this table, so the two names must
            /// match.
            /// </summary>
            internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/google/maps/android/clustering/algo/PreCachingAlgorithmDecorator$PrecacheRunnable", typeof(PrecacheRunnable));

            internal static IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override global::System.Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Wraps a Java object that already exists; `transfer` decides whether this wrapper
            /// takes over the given reference, and no Java construction happens.
            /// </summary>
            protected PrecacheRunnable(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            private static Delegate cb_run;

            // Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/class[@name='PreCachingAlgorithmDecorator.PrecacheRunnable']/constructor[@name='PreCachingAlgorithmDecorator.PrecacheRunnable' and count(parameter)=2 and parameter[1][@type='com.google.maps.android.clustering.algo.PreCachingAlgorithmDecorator'] and parameter[2][@type='int']]"
            [global::Android.Runtime.Register(".ctor", "(Lcom/google/maps/android/clustering/algo/PreCachingAlgorithmDecorator;I)V", "")]
            public unsafe PrecacheRunnable(global::Com.Google.Maps.Android.Clustering.Algo.PreCachingAlgorithmDecorator __self, int p1) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // The JNI signature is built at run time from the declaring type's Java name,
                // giving "(L" + outer class name + ";I)V": a constructor taking the outer
                // decorator and an int.
                string __id = "(L" + global::Android.Runtime.JNIEnv.GetJniName(GetType().DeclaringType) + ";I)V";
                // A non-zero handle means this object is already bound to a Java instance, so
                // creating a second one is skipped.
                if (Handle != IntPtr.Zero)
                    return;
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                // A null decorator is passed to Java as a null reference instead of being
                // dereferenced here.
                __args[0] = new JniArgumentValue((__self == null) ? IntPtr.Zero : ((global::Java.Lang.Object)__self).Handle);
                __args[1] = new JniArgumentValue(p1);
                var __r = _members.InstanceMethods.StartCreateInstance(__id, ((object)this).GetType(), __args);
                // Takes ownership of the local reference from StartCreateInstance before
                // FinishCreateInstance completes construction on that same object.
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
            }

            /// <summary>
            /// Supplies the callback that the Register attribute on Run names. The delegate is
            /// built on first request and then reused.
            /// </summary>
            private static Delegate GetRunHandler()
            {
                if (cb_run == null)
                    cb_run = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_Run);
                return cb_run;
            }

            /// <summary>
            /// Java calls this for run. It looks up the managed peer without taking ownership of
            /// the handle and calls the virtual Run, so an override in a .NET subclass is the code
            /// that executes.
            /// </summary>
            private static void n_Run(IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Google.Maps.Android.Clustering.Algo.PreCachingAlgorithmDecorator.PrecacheRunnable __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.Algo.PreCachingAlgorithmDecorator.PrecacheRunnable>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.Run();
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/class[@name='PreCachingAlgorithmDecorator.PrecacheRunnable']/method[@name='run' and count(parameter)=0]"
            [global::Android.Runtime.Register("run", "()V", "GetRunHandler")]
            public virtual unsafe void Run()
            {
                const string __id = "run.()V";
                try
                {
                    // Calls run virtually on the Java object with no arguments.
                    _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, null);
                }
                finally
                {
                }
            }
        }
    }
}
