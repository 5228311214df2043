/*
 * Launches the app and checks which page it opens on, and how the gesture frame's Android renderer
 * reads touch strokes.
 */
using System;
using Salon.Controls;
using Salon.Views;
using Xamarin.Forms;
using Xamarin.Forms.Headless;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static FrontEnd.Tests.Screen;

namespace FrontEnd.Tests
{
    /// <summary>
    /// Joins the backend fixture collection, so these tests run one after another with the other
    /// tests in that collection.
    /// </summary>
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
            Push(() => new ContentPage { Content = frame });
            Android.Views.View view = Platform.GetRenderer(frame).View;

            // A 200-pixel stroke to the left reads as a swipe left, while a 3-pixel stroke reads
            // as a tap.
            Stroke(view, 300, 100);
            Assert.Equal("swipe left", seen);
            Stroke(view, 100, 103);
            Assert.Equal("tap", seen);
        }
    }
}
