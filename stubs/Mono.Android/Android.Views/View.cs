// Stand-in for Android.Views.View (Mono.Android): a view of a context, and the touch input a view hands to its
// Touch / GenericMotion handlers. The system's input reaches a view through DispatchTouchEvent and
// DispatchGenericMotionEvent (public Android calls: a host or test feeds a gesture with them). A view that Java
// hands back (a map's info window) is made from its handle.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
    [Register("android/view/View", DoNotGenerateAcw = true)]
    public partial class View : Java.Lang.Object
    {
        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public event EventHandler<TouchEventArgs> Touch;
        public event EventHandler<GenericMotionEventArgs> GenericMotion;

        // true when a handler consumed the event
        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (Touch == null)
                return false;
            var args = new TouchEventArgs(true, e);
            Touch(this, args);
            return args.Handled;
        }

        public virtual bool DispatchGenericMotionEvent(MotionEvent e)
        {
            if (GenericMotion == null)
                return false;
            var args = new GenericMotionEventArgs(true, e);
            GenericMotion(this, args);
            return args.Handled;
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }

        public class GenericMotionEventArgs : EventArgs
        {
            public GenericMotionEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }
    }
}
