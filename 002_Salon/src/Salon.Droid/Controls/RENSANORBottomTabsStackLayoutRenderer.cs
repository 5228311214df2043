/*
 * Registers itself through ExportRenderer as the Android renderer for the
 * RENSANORBottomTabsStackLayout control. It adds no drawing or behaviour of its own, so on Android
 * the tab bar renders exactly as a standard StackLayout would.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Util;
using Xamarin.Forms.Platform.Android.AppCompat;
using Salon.Controls;
using Salon.Droid;
using Salon.Droid.Controls;
using Android.Views;
using Xamarin.Forms;
using static Android.Views.View;

[assembly: ExportRenderer(typeof(RENSANORBottomTabsStackLayout), typeof(RENSANORBottomTabsStackLayoutRenderer))]
namespace Salon.Droid.Controls
{
	public class RENSANORBottomTabsStackLayoutRenderer : StackLayoutRenderer
	{
		public RENSANORBottomTabsStackLayoutRenderer()
		{
		}

        /// <summary>
        /// Only defers to the base, which attaches or detaches the native view when the element
        /// changes.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<StackLayout> e)
        {
            base.OnElementChanged(e);
        }
    }
}
