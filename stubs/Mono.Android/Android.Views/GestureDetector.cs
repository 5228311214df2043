// Stand-in for Android.Views.GestureDetector (Mono.Android): turns a view's touch events into a single tap or a
// fling for its listener, with ViewConfiguration's defaults for a detector made without a context: a touch that
// moves no farther than 8 pixels is a tap; a gesture that leaves that region and ends faster than 50 pixels a second
// is a fling, with its velocity over the gesture.
using System;

namespace Android.Views
{
    public class GestureDetector : Java.Lang.Object
    {
        const float TouchSlop = 8;
        const float MinimumFlingVelocity = 50;

        readonly IOnGestureListener listener;
        MotionEvent down;
        bool inTapRegion;

        [Obsolete("deprecated")]
        public GestureDetector(IOnGestureListener listener)
        {
            this.listener = listener;
        }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    down = e;
                    inTapRegion = true;
                    return listener.OnDown(e);
                case MotionEventActions.Move when down != null:
                    LeaveTapRegionPast(e);
                    return false;
                case MotionEventActions.Up when down != null:
                    LeaveTapRegionPast(e);
                    MotionEvent first = down;
                    down = null;
                    if (inTapRegion)
                        return listener.OnSingleTapUp(e);
                    float seconds = Math.Max(e.EventTime - first.EventTime, 1) / 1000f;
                    float velocityX = (e.GetX() - first.GetX()) / seconds;
                    float velocityY = (e.GetY() - first.GetY()) / seconds;
                    if (Math.Abs(velocityX) > MinimumFlingVelocity || Math.Abs(velocityY) > MinimumFlingVelocity)
                        return listener.OnFling(first, e, velocityX, velocityY);
                    return false;
                default:
                    down = null;
                    return false;
            }
        }

        void LeaveTapRegionPast(MotionEvent e)
        {
            float dx = e.GetX() - down.GetX(), dy = e.GetY() - down.GetY();
            if (dx * dx + dy * dy > TouchSlop * TouchSlop)
                inTapRegion = false;
        }

        public interface IOnGestureListener
        {
            bool OnDown(MotionEvent e);
            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
            bool OnSingleTapUp(MotionEvent e);
        }

        public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener
        {
            public virtual bool OnDown(MotionEvent e) => false;
            public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;
            public virtual bool OnSingleTapUp(MotionEvent e) => false;
        }
    }
}
