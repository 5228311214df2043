using System;
using Android.Views;
using Salon.Controls;
using Salon.Views;
using Xamarin.Forms;
using Xamarin.Forms.Headless;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace FrontEnd.Tests
{
    [Collection(BackendCollection.Name)]
    public class StartTests
    {
        [Theory]
        [InlineData(null, typeof(RENSANORLoginPage))]
        [InlineData("1001", typeof(RENSANORMePage))]
        public void TheAppStartsOnTheLoginPageOrWithASavedUserOnTheMePage(string userId, Type firstPage)
        {
            AppStart.Launch(userId);

            Assert.IsType(firstPage, Host.CurrentPage);
        }

        [Fact]
        public void TheGestureFrameRendererTurnsTouchesOnItsFrameIntoASwipeOrATap()
        {
            AppStart.Launch();
            var frame = new RENSANORGestureFrame();
            string seen = null;
            frame.SwipeLeft += (sender, e) => seen = "swipe left";
            frame.SingleTap += (sender, e) => seen = "tap";
            Host.Run(() => Host.CurrentPage.Navigation.PushAsync(new ContentPage { Content = frame }));
            Android.Views.View view = Platform.GetRenderer(frame).View;

            Stroke(view, 300, 100);
            Assert.Equal("swipe left", seen);
            Stroke(view, 100, 103);
            Assert.Equal("tap", seen);
        }

        // a finger down at x = from and up at x = to, a fifth of a second later
        static void Stroke(Android.Views.View view, float from, float to)
        {
            view.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, from, 200, 0));
            view.DispatchTouchEvent(MotionEvent.Obtain(0, 100, MotionEventActions.Move, (from + to) / 2, 200, 0));
            view.DispatchTouchEvent(MotionEvent.Obtain(0, 200, MotionEventActions.Up, to, 200, 0));
        }
    }
}
