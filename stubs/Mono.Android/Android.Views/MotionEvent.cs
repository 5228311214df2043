// Stand-in for Android.Views.MotionEvent (Mono.Android): one touch point's action, position (pixels) and times
// (milliseconds).
namespace Android.Views
{
    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        float x, y;

        MotionEvent()
        {
        }

        public MotionEventActions Action { get; private set; }
        public long DownTime { get; private set; }
        public long EventTime { get; private set; }

        public float GetX() => x;
        public float GetY() => y;

        /// <summary>
        /// metaState is dropped here, whereas Android's MotionEvent keeps it.
        /// </summary>
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) =>
            new MotionEvent { DownTime = downTime, EventTime = eventTime, Action = action, x = x, y = y };
    }
}
