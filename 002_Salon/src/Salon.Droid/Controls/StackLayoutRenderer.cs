using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Salon.Droid.Controls
{
    // The base that RENSANORBottomTabsStackLayoutRenderer names: Xamarin.Forms.Platform.Android has no renderer for a
    // StackLayout, so here is a plain one, with the ElementChangedEventArgs<StackLayout> its OnElementChanged takes
    // in this namespace.
    public class StackLayoutRenderer : VisualElementRenderer<StackLayout>
    {
        /// <summary>
        /// Uses the static Forms.Context instead of a context passed in.
        /// </summary>
        public StackLayoutRenderer() : base(Forms.Context)
        {
        }

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<StackLayout> e)
        {
            base.OnElementChanged(e);
            // The argument is the derived type from this namespace, so overload resolution picks
            // the overload below. Without the wrapping, this line would call itself.
            OnElementChanged(new ElementChangedEventArgs<StackLayout>(e.OldElement, e.NewElement));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<StackLayout> e)
        {
        }
    }

    public class ElementChangedEventArgs<TElement> : Xamarin.Forms.Platform.Android.ElementChangedEventArgs<TElement> where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement) : base(oldElement, newElement)
        {
        }
    }
}
