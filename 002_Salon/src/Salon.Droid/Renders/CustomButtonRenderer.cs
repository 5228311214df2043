/*
 * Replaces the standard Android button renderer for every Xamarin.Forms Button, and gives buttons
 * whose AutomationId is "101" a border radius of 50.
 */
using System;
using Android.Content;
using Salon.Droid.Renders;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Button), typeof(CustomButtonRenderer))]
namespace Salon.Droid.Renders
{
    public class CustomButtonRenderer : ButtonRenderer
    {
        public CustomButtonRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            try
            {
                // Any exception from the base setup or the radius change is caught and discarded
                // here, so it never reaches the caller.
                base.OnElementChanged(e);

                if (e.NewElement != null)
                {
                    var button = e.NewElement;
                    if (button.AutomationId == "101")
                    {
                        button.BorderRadius = 50;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
