// Stand-in for Java.Lang.Object (Mono.Android): the managed peer of a Java object, and the base class of every
// bound Android and Java type. Its handle leads to the Java side on the JVM stand-in (JavaSide.Jvm).
using System;
using Android.Runtime;
using Java.Interop;
using JavaSide;

namespace Java.Lang
{
    [Register("java/lang/Object", DoNotGenerateAcw = true)]
    public partial class Object : IJavaObject, IJavaPeerable
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));

        [Register(".ctor", "()V", "")]
        public unsafe Object() : this(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;
            var r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle != IntPtr.Zero)
                SetHandle(handle, transfer);
        }

        public IntPtr Handle { get; private set; }
        public JniObjectReference PeerReference => new JniObjectReference(Handle);
        public virtual JniPeerMembers JniPeerMembers => _members;
        protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
        protected virtual Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// The transfer argument is ignored here and the handle is kept as passed, whereas
        /// Mono.Android uses it to decide whether to take a global reference and free a transferred
        /// local one.
        /// </summary>
        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            Handle = value;
            Jvm.RegisterPeer(value, this);
        }

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
            (T)Jvm.GetObject(handle, typeof(T));

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
            GetObject<T>(handle, transfer);

        // equals, hashCode and toString of the Java objects.
        public override bool Equals(object obj) =>
            ReferenceEquals(this, obj) || obj is Object other && Handle != IntPtr.Zero && Jvm.Deref(Handle).Equals(Jvm.Deref(other.Handle));

        public override int GetHashCode() => Handle == IntPtr.Zero ? base.GetHashCode() : Jvm.Deref(Handle).GetHashCode();

        public override string ToString() => Handle == IntPtr.Zero ? base.ToString() : Jvm.Deref(Handle).ToString();

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (Handle != IntPtr.Zero)
                Jvm.UnregisterPeer(Handle, this);
            Handle = IntPtr.Zero;
        }
    }

    [Register("java/lang/Runnable", "", "")]
    public partial interface IRunnable : IJavaObject
    {
        [Register("run", "()V", "")]
        void Run();
    }

    // Java exceptions thrown by the Java side reach managed callers as these.
    public class Throwable : System.Exception
    {
        public Throwable(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// This class derives straight from Throwable here, while in Mono.Android it and the two
    /// classes below derive from RuntimeException, so a catch of that type misses them.
    /// </summary>
    public class IllegalArgumentException : Throwable
    {
        public IllegalArgumentException(string message) : base(message)
        {
        }
    }

    public class IllegalStateException : Throwable
    {
        public IllegalStateException(string message) : base(message)
        {
        }
    }

    public class UnsupportedOperationException : Throwable
    {
        public UnsupportedOperationException() : base(null)
        {
        }
    }
}
