/*
 * A Frame that offers a tap event and four swipe events but detects no gestures itself. Raising an
 * event takes a call to its public On method.
 */
using System;
using Xamarin.Forms;

namespace Salon.Controls
{
    public class RENSANORGestureFrame : Frame
    {
        public event EventHandler SingleTap;
        public event EventHandler SwipeDown;
        public event EventHandler SwipeTop;
        public event EventHandler SwipeLeft;
        public event EventHandler SwipeRight;

        public void OnSingleTap()
        {
            // Each On method checks for subscribers first, so calling it with none attached does
            // nothing. Handlers get this frame as sender and null EventArgs, so they must not read
            // e.
            if (this.SingleTap != null)
                this.SingleTap(this, null);
        }

        public void OnSwipeDown()
        {
            if (this.SwipeDown != null)
                this.SwipeDown(this, null);
        }

        public void OnSwipeTop()
        {
            if (this.SwipeTop != null)
                this.SwipeTop(this, null);
        }

        public void OnSwipeLeft()
        {
            if (this.SwipeLeft != null)
                this.SwipeLeft(this, null);
        }

        public void OnSwipeRight()
        {
            if (this.SwipeRight != null)
                this.SwipeRight(this, null);
        }
    }
}
