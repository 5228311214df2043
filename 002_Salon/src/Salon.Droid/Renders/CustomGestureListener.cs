using System;
using Android.Views;

namespace Salon.Droid.Renders
{
    // Tells RENSANORGestureFrameRenderer what a touch on the frame was: a single tap, or a swipe (a fling at least
    // SwipeThreshold pixels long and SwipeVelocityThreshold pixels a second fast) in the direction it went most.
    public class CustomGestureListener : GestureDetector.SimpleOnGestureListener
    {
        const int SwipeThreshold = 100;
        const int SwipeVelocityThreshold = 100;

        public event EventHandler OnSingleTap;
        public event EventHandler OnSwipeDown;
        public event EventHandler OnSwipeLeft;
        public event EventHandler OnSwipeRight;
        public event EventHandler OnSwipeTop;

        public override bool OnSingleTapUp(MotionEvent e)
        {
            OnSingleTap?.Invoke(this, EventArgs.Empty);
            return true;
        }

        public override bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            float diffX = e2.GetX() - e1.GetX();
            float diffY = e2.GetY() - e1.GetY();
            if (Math.Abs(diffX) > Math.Abs(diffY))
            {
                if (Math.Abs(diffX) < SwipeThreshold || Math.Abs(velocityX) < SwipeVelocityThreshold)
                    return false;
                (diffX > 0 ? OnSwipeRight : OnSwipeLeft)?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                if (Math.Abs(diffY) < SwipeThreshold || Math.Abs(velocityY) < SwipeVelocityThreshold)
                    return false;
                (diffY > 0 ? OnSwipeDown : OnSwipeTop)?.Invoke(this, EventArgs.Empty);
            }
            return true;
        }
    }
}
