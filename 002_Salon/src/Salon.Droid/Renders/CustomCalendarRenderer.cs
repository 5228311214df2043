/*
 * Replaces the Telerik RadCalendar renderer on Android, installing a customization rule on the
 * native calendar and coloring its cell decoration layer.
 */
using Android.Graphics;
using Telerik.XamarinForms.Input;
using Salon.Droid.Renders;
using Telerik.XamarinForms.InputRenderer.Android;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(RadCalendar), typeof(CustomCalendarRenderer))]
namespace Salon.Droid.Renders
{
    public class CustomCalendarRenderer : CalendarRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<RadCalendar> e)
        {
            base.OnElementChanged(e);
            if (Control != null)
            {
                Control.CustomizationRule = new CustomizationRule();
                // The hex string is parsed to an Android color and passed on as its int value.
                Control.CellDecorationsLayer.Color = (int)Color.ParseColor("#0044FF");
            }
        }
    }
}
