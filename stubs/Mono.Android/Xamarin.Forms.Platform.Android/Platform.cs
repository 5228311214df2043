// Stand-in for Xamarin.Forms.Platform.Android.Platform: makes the renderers of the elements. Each element gets the
// renderer its type or its nearest base type registers with [assembly: ExportRenderer], made with the activity as
// its context (or with no argument, where the renderer has only that constructor). When a page comes into view
// (Host.PageShown), every element of it that has no renderer yet and whose type registers one gets it; so does each
// element added to the page from then on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.Content;
using Xamarin.Forms.Headless;

namespace Xamarin.Forms.Platform.Android
{
    public class Platform
    {
        static readonly ConditionalWeakTable<VisualElement, IVisualElementRenderer> renderers = new ConditionalWeakTable<VisualElement, IVisualElementRenderer>();

        public static IVisualElementRenderer GetRenderer(VisualElement bindable) =>
            renderers.TryGetValue(bindable, out IVisualElementRenderer renderer) ? renderer : null;

        public static IVisualElementRenderer CreateRendererWithContext(VisualElement element, Context context) =>
            Create(RendererType(element.GetType(), Host.Renderers) ?? typeof(DefaultRenderer), element, context);

        static readonly ConditionalWeakTable<Page, object> shown = new ConditionalWeakTable<Page, object>();

        internal static void MakeRenderers(Page page)
        {
            if (!shown.TryGetValue(page, out _))
            {
                shown.Add(page, null);
                page.DescendantAdded += (sender, e) => MakeRenderers(e.Element);
            }
            MakeRenderers((Element)page);
        }

        static void MakeRenderers(Element root)
        {
            IReadOnlyList<ExportRendererAttribute> registered = Host.Renderers;
            var elements = new Stack<Element>(new[] { root });
            while (elements.Count > 0)
            {
                Element element = elements.Pop();
                foreach (Element child in ((IElementController)element).LogicalChildren)
                    elements.Push(child);
                if (element is VisualElement visual && GetRenderer(visual) == null && RendererType(visual.GetType(), registered) is Type type)
                    renderers.Add(visual, Create(type, visual, Forms.Context));
            }
        }

        static IVisualElementRenderer Create(Type type, VisualElement element, Context context)
        {
            var renderer = (IVisualElementRenderer)(type.GetConstructor(new[] { typeof(Context) }) != null
                ? Activator.CreateInstance(type, context)
                : Activator.CreateInstance(type));
            renderer.SetElement(element);
            return renderer;
        }

        // the registration of the element's type or of its nearest base type
        static Type RendererType(Type elementType, IReadOnlyList<ExportRendererAttribute> registered)
        {
            for (Type t = elementType; t != null; t = t.BaseType)
                if (registered.FirstOrDefault(r => r.HandlerType == t) is ExportRendererAttribute found)
                    return found.TargetType;
            return null;
        }
    }
}
