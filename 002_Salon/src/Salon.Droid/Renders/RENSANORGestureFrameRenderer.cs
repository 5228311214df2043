/*
 * Turns raw touches on a RENSANORGestureFrame into calls on that frame for single taps and four
 * swipe directions. Touch and generic-motion events from the native view both go to one
 * GestureDetector, which reports to a CustomGestureListener. The listener's events are routed to
 * handlers that forward each gesture to the Forms element. Subscriptions are added when the
 * renderer first gets an element and removed when it loses one.
 */
using System;
using Android.Content;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Salon.Controls;
using Salon.Droid.Renders;

[assembly: ExportRenderer(typeof(RENSANORGestureFrame), typeof(RENSANORGestureFrameRenderer))]
namespace Salon.Droid.Renders
{
    public class RENSANORGestureFrameRenderer: FrameRenderer
    {
        /// <summary>
        /// The listener and detector are created once per renderer and live as long as it does, so
        /// every element it renders shares them.
        /// </summary>
        readonly CustomGestureListener _listener;
        readonly GestureDetector _detector;

        public RENSANORGestureFrameRenderer(Context context) : base(context)
        {
            this._listener = new CustomGestureListener();
            this._detector = new GestureDetector(this._listener);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Frame> e)
        {
            base.OnElementChanged(e);

            // When the element is removed, every handler is detached so the renderer stops
            // forwarding gestures.
            if (e.NewElement == null)
            {
                GenericMotion -= HandleGenericMotion;
                Touch -= HandleTouch;
                _listener.OnSingleTap -= HandleOnSingleTap;
                _listener.OnSwipeLeft -= HandleOnSwipeLeft;
                _listener.OnSwipeRight -= HandleOnSwipeRight;
                _listener.OnSwipeTop -= HandleOnSwipeTop;
                _listener.OnSwipeDown -= HandleOnSwipeDown;
            }

            // Only a first attach subscribes. When one element replaces another, neither branch
            // runs and the existing subscriptions stay in place.
            if (e.OldElement == null)
            {
                GenericMotion += HandleGenericMotion;
                Touch += HandleTouch;
                _listener.OnSingleTap += HandleOnSingleTap;
                _listener.OnSwipeLeft += HandleOnSwipeLeft;
                _listener.OnSwipeRight += HandleOnSwipeRight;
                _listener.OnSwipeTop += HandleOnSwipeTop;
                _listener.OnSwipeDown += HandleOnSwipeDown;
            }
        }

        void HandleTouch(object sender, TouchEventArgs e)
        {
            // The detector works out from the motion sequence which listener callback fires.
            _detector.OnTouchEvent(e.Event);
        }

        void HandleGenericMotion(object sender, GenericMotionEventArgs e)
        {
            _detector.OnTouchEvent(e.Event);
        }

        private void HandleOnSingleTap(object sender, EventArgs e)
        {
            if (this.Element != null)
            {
                // The cast relies on the assembly export, which registers this renderer only for
                // RENSANORGestureFrame.
                var element = (RENSANORGestureFrame)this.Element;
                element.OnSingleTap();
            }
        }
        private void HandleOnSwipeLeft(object sender, EventArgs e)
        {
            if (this.Element != null)
            {
                var element = (RENSANORGestureFrame)this.Element;
                element.OnSwipeLeft();
            }
        }

        private void HandleOnSwipeRight(object sender, EventArgs e)
        {
            if (this.Element != null)
            {
                var element = (RENSANORGestureFrame)this.Element;
                element.OnSwipeRight();
            }
        }

        private void HandleOnSwipeTop(object sender, EventArgs e)
        {
            var element = (RENSANORGestureFrame)this.Element;
            element.OnSwipeTop();
        }


        private void HandleOnSwipeDown(object sender, EventArgs e)
        {
            if (this.Element != null)
            {
                var element = (RENSANORGestureFrame)this.Element;
                element.OnSwipeDown();
            }
        }
    }
}
