// Stand-in for the renderers of Xamarin.Forms.Platform.Android: the Android view of a Forms element. SetElement
// gives a renderer its element and calls its OnElementChanged(old, new), as Forms does when it makes the renderer.
// The platform's views draw nothing here: a renderer is the view its element's input arrives at (View.Touch ...).
// Forms' own renderer of WebView is here too, registered as Forms registers it.
using System;
using Android.Content;
using AView = Android.Views.View;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.WebView), typeof(Xamarin.Forms.Platform.Android.WebViewRenderer))]

namespace Xamarin.Forms.Platform.Android
{
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    public interface IVisualElementRenderer
    {
        VisualElement Element { get; }
        AView View { get; }
        void SetElement(VisualElement element);
    }

    public abstract class VisualElementRenderer<TElement> : AView, IVisualElementRenderer where TElement : VisualElement
    {
        protected VisualElementRenderer(Context context) : base(context)
        {
        }

        public TElement Element { get; private set; }

        VisualElement IVisualElementRenderer.Element => Element;

        // the renderer's own view (a ViewGroup that holds the native control, if any)
        AView IVisualElementRenderer.View => this;

        public void SetElement(TElement element)
        {
            TElement oldElement = Element;
            Element = element;
            OnElementChanged(new ElementChangedEventArgs<TElement>(oldElement, element));
        }

        void IVisualElementRenderer.SetElement(VisualElement element) => SetElement((TElement)element);

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
        {
        }
    }

    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : AView
    {
        protected ViewRenderer(Context context) : base(context)
        {
        }

        [Obsolete("This constructor is obsolete as of version 2.5. Please use ViewRenderer(Context) instead.")]
        protected ViewRenderer() : this(Forms.Context)
        {
        }

        public TNativeView Control { get; private set; }

        protected void SetNativeControl(TNativeView control) => Control = control;
    }

    // the renderer of an element that registers none
    public class DefaultRenderer : VisualElementRenderer<View>
    {
        public DefaultRenderer(Context context) : base(context)
        {
        }
    }

    public class ButtonRenderer : VisualElementRenderer<Button>
    {
        public ButtonRenderer(Context context) : base(context)
        {
        }
    }

    public class FrameRenderer : VisualElementRenderer<Frame>
    {
        public FrameRenderer(Context context) : base(context)
        {
        }
    }

    // a WebView's page, shown in an Android WebView: as Forms' web view client does, the element hears Navigating when
    // the page of its source starts to load (a handler may cancel it) and Navigated when it has loaded
    public class WebViewRenderer : ViewRenderer<WebView, global::Android.Webkit.WebView>
    {
        public WebViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);
            SetNativeControl(new global::Android.Webkit.WebView(Context));
            e.NewElement.PropertyChanged += (sender, p) =>
            {
                if (p.PropertyName == WebView.SourceProperty.PropertyName) Load();
            };
            Load();
        }

        void Load()
        {
            if (!(Element.Source is UrlWebViewSource source)) return;
            var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, source, source.Url);
            Element.SendNavigating(navigating);
            if (navigating.Cancel) return;
            Control.LoadUrl(source.Url);
            Element.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, source, source.Url, WebNavigationResult.Success));
        }
    }
}
