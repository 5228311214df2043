// Stand-in for Android.OS.Handler and MessageQueue.IIdleHandler (Mono.Android): so far only base types of bound
// classes that Java makes itself.
using System;
using Android.Runtime;

namespace Android.OS
{
    [Register("android/os/Handler", DoNotGenerateAcw = true)]
    public partial class Handler : Java.Lang.Object
    {
        protected Handler(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("android/os/MessageQueue", DoNotGenerateAcw = true)]
    public sealed partial class MessageQueue : Java.Lang.Object
    {
        internal MessageQueue(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("android/os/MessageQueue$IdleHandler", "", "")]
        public partial interface IIdleHandler : IJavaObject
        {
            [Register("queueIdle", "()Z", "")]
            bool QueueIdle();
        }
    }
}
