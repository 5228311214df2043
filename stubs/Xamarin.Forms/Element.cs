// Stand-in for Xamarin.Forms' element tree: Element (Parent, logical children, DescendantAdded, name scopes, FindByName),
// NavigableElement (Navigation), VisualElement, View (gesture recognizers, layout options), ResourceDictionary,
// the gesture recognizers with the calls a renderer makes (SendTapped, SendSwiped), the value types
// Thickness/LayoutOptions/Size and the animations FadeTo/RotateTo (they complete at once). Nothing is drawn or measured:
// Width/Height are the requested sizes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Xamarin.Forms
{
    // how a platform walks the element tree (the Android stand-in makes a page's renderers from it)
    public interface IElementController
    {
        IReadOnlyList<Element> LogicalChildren { get; }
    }

    public abstract class Element : BindableObject, IElementController
    {
        Element parent;
        internal readonly List<Element> LogicalChildren = new List<Element>();
        internal Dictionary<string, object> NameScope;   // set on the root of a loaded XAML file

        IReadOnlyList<Element> IElementController.LogicalChildren => LogicalChildren;

        public Element Parent
        {
            get => parent;
            // Setting Parent here only stores the new value, whereas Xamarin.Forms also raises
            // property-change notifications for Parent and calls OnParentSet.
            set
            {
                if (parent == value) return;
                parent = value;
            }
        }

        public string AutomationId { get; set; }
        public string ClassId { get; set; }

        // raised on this element and each ancestor when an element comes into the tree below it (the child and each of its own)
        public event EventHandler<ElementEventArgs> DescendantAdded;

        internal void AddLogicalChild(Element child)
        {
            if (child == null) return;
            LogicalChildren.Add(child);
            child.Parent = this;
            child.SetInheritedBindingContext(BindingContext);
            var added = new Stack<Element>(new[] { child });
            while (added.Count > 0)
            {
                Element e = added.Pop();
                foreach (Element below in e.LogicalChildren) added.Push(below);
                for (Element ancestor = this; ancestor != null; ancestor = ancestor.Parent)
                    ancestor.DescendantAdded?.Invoke(ancestor, new ElementEventArgs(e));
            }
        }

        internal void RemoveLogicalChild(Element child)
        {
            if (child == null) return;
            LogicalChildren.Remove(child);
            if (child.Parent == this) child.Parent = null;
        }

        protected override void OnBindingContextChanged()
        {
            foreach (Element child in LogicalChildren.ToList())
                child.SetInheritedBindingContext(BindingContext);
            base.OnBindingContextChanged();
        }

        // the name scope of this element or of the nearest ancestor that has one, as Forms does
        public object FindByName(string name)
        {
            for (Element e = this; e != null; e = e.Parent)
                if (e.NameScope != null)
                    return e.NameScope.TryGetValue(name, out object found) ? found : null;
            throw new InvalidOperationException("this element is not in a namescope");
        }
    }

    public class ElementEventArgs : EventArgs
    {
        public ElementEventArgs(Element element) { Element = element; }
        public Element Element { get; }
    }

    public static class NameScopeExtensions
    {
        public static T FindByName<T>(this Element element, string name) => (T)element.FindByName(name);
    }

    public abstract class NavigableElement : Element
    {
        NavigationProxy navigation;

        public INavigation Navigation => navigation ?? (navigation = new NavigationProxy(this));
    }

    public abstract class VisualElement : NavigableElement
    {
        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(VisualElement), Color.Default);
        public static readonly BindableProperty IsEnabledProperty = BindableProperty.Create(nameof(IsEnabled), typeof(bool), typeof(VisualElement), true);
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(VisualElement), true);
        public static readonly BindableProperty HeightRequestProperty = BindableProperty.Create(nameof(HeightRequest), typeof(double), typeof(VisualElement), -1d);
        public static readonly BindableProperty WidthRequestProperty = BindableProperty.Create(nameof(WidthRequest), typeof(double), typeof(VisualElement), -1d);
        public static readonly BindableProperty MinimumWidthRequestProperty = BindableProperty.Create(nameof(MinimumWidthRequest), typeof(double), typeof(VisualElement), -1d);
        public static readonly BindableProperty OpacityProperty = BindableProperty.Create(nameof(Opacity), typeof(double), typeof(VisualElement), 1d);
        public static readonly BindableProperty RotationProperty = BindableProperty.Create(nameof(Rotation), typeof(double), typeof(VisualElement), 0d);
        public static readonly BindableProperty ScaleProperty = BindableProperty.Create(nameof(Scale), typeof(double), typeof(VisualElement), 1d);

        public Color BackgroundColor { get => (Color)GetValue(BackgroundColorProperty); set => SetValue(BackgroundColorProperty, value); }
        public bool IsEnabled { get => (bool)GetValue(IsEnabledProperty); set => SetValue(IsEnabledProperty, value); }
        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
        public double HeightRequest { get => (double)GetValue(HeightRequestProperty); set => SetValue(HeightRequestProperty, value); }
        public double WidthRequest { get => (double)GetValue(WidthRequestProperty); set => SetValue(WidthRequestProperty, value); }
        public double MinimumWidthRequest { get => (double)GetValue(MinimumWidthRequestProperty); set => SetValue(MinimumWidthRequestProperty, value); }
        public double Opacity { get => (double)GetValue(OpacityProperty); set => SetValue(OpacityProperty, value); }
        public double Rotation { get => (double)GetValue(RotationProperty); set => SetValue(RotationProperty, value); }
        public double Scale { get => (double)GetValue(ScaleProperty); set => SetValue(ScaleProperty, value); }

        // no layout pass: an element is as large as it asked to be (-1 when it did not ask)
        public double Width => WidthRequest;
        public double Height => HeightRequest;

        public bool IsFocused { get; private set; }

        /// <summary>
        /// This stub always marks the element focused and returns true, and nothing here sets
        /// IsFocused back to false; Xamarin.Forms asks the platform and returns whether focus was
        /// actually taken.
        /// </summary>
        public bool Focus()
        {
            IsFocused = true;
            return true;
        }
    }

    public class View : VisualElement
    {
        public static readonly BindableProperty HorizontalOptionsProperty = BindableProperty.Create(nameof(HorizontalOptions), typeof(LayoutOptions), typeof(View), LayoutOptions.Fill);
        public static readonly BindableProperty VerticalOptionsProperty = BindableProperty.Create(nameof(VerticalOptions), typeof(LayoutOptions), typeof(View), LayoutOptions.Fill);
        public static readonly BindableProperty MarginProperty = BindableProperty.Create(nameof(Margin), typeof(Thickness), typeof(View), default(Thickness));

        public View()
        {
            GestureRecognizers = new ElementList<IGestureRecognizer>(this);
        }

        public IList<IGestureRecognizer> GestureRecognizers { get; }
        public LayoutOptions HorizontalOptions { get => (LayoutOptions)GetValue(HorizontalOptionsProperty); set => SetValue(HorizontalOptionsProperty, value); }
        public LayoutOptions VerticalOptions { get => (LayoutOptions)GetValue(VerticalOptionsProperty); set => SetValue(VerticalOptionsProperty, value); }
        public Thickness Margin { get => (Thickness)GetValue(MarginProperty); set => SetValue(MarginProperty, value); }
    }

    // a list whose items that are elements become logical children of its owner (layout children, gesture recognizers)
    public class ElementList<T> : IList<T>
    {
        readonly List<T> items = new List<T>();
        readonly Element owner;

        internal ElementList(Element owner) { this.owner = owner; }

        protected virtual void Added(T item) => owner.AddLogicalChild(item as Element);
        protected virtual void Removed(T item) => owner.RemoveLogicalChild(item as Element);

        public T this[int index]
        {
            get => items[index];
            set { Removed(items[index]); items[index] = value; Added(value); }
        }
        public int Count => items.Count;
        public bool IsReadOnly => false;
        // as in Forms, an element already in the list is not added again
        public void Add(T item) { if (items.Contains(item)) return; items.Add(item); Added(item); }
        public void Insert(int index, T item) { items.Insert(index, item); Added(item); }
        public bool Remove(T item) { bool r = items.Remove(item); if (r) Removed(item); return r; }
        public void RemoveAt(int index) { T item = items[index]; items.RemoveAt(index); Removed(item); }
        public void Clear() { foreach (T item in items.ToList()) Remove(item); }
        public bool Contains(T item) => items.Contains(item);
        public int IndexOf(T item) => items.IndexOf(item);
        public void CopyTo(T[] array, int arrayIndex) => items.CopyTo(array, arrayIndex);
        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public sealed class ResourceDictionary : IEnumerable<KeyValuePair<string, object>>
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public object this[string index]
        {
            get => values.TryGetValue(index, out object v) ? v
                : throw new KeyNotFoundException($"The resource '{index}' is not present in the dictionary.");
            set => values[index] = value;
        }

        public void Add(string key, object value) => values.Add(key, value);
        public bool ContainsKey(string key) => values.ContainsKey(key);
        public bool TryGetValue(string key, out object value) => values.TryGetValue(key, out value);
        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => values.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => values.GetEnumerator();
    }

    public interface IGestureRecognizer { }

    public class GestureRecognizer : Element, IGestureRecognizer { }

    public sealed class TapGestureRecognizer : GestureRecognizer
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(TapGestureRecognizer), null);
        public static readonly BindableProperty NumberOfTapsRequiredProperty = BindableProperty.Create(nameof(NumberOfTapsRequired), typeof(int), typeof(TapGestureRecognizer), 1);

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public int NumberOfTapsRequired { get => (int)GetValue(NumberOfTapsRequiredProperty); set => SetValue(NumberOfTapsRequiredProperty, value); }

        public event EventHandler Tapped;

        // what the platform calls when the user taps the view that holds this recognizer
        public void SendTapped(View sender)
        {
            // Command and Tapped get a null parameter in this stub, whereas Xamarin.Forms passes
            // the recognizer's CommandParameter to CanExecute, Execute and TappedEventArgs.
            ICommand cmd = Command;
            if (cmd != null && cmd.CanExecute(null)) cmd.Execute(null);
            Tapped?.Invoke(sender, new TappedEventArgs(null));
        }
    }

    public class TappedEventArgs : EventArgs
    {
        public TappedEventArgs(object parameter) { Parameter = parameter; }
        public object Parameter { get; }
    }

    [Flags]
    public enum SwipeDirection { Right = 1, Left = 2, Up = 4, Down = 8 }

    public sealed class SwipeGestureRecognizer : GestureRecognizer
    {
        public static readonly BindableProperty DirectionProperty = BindableProperty.Create(nameof(Direction), typeof(SwipeDirection), typeof(SwipeGestureRecognizer), default(SwipeDirection));

        public SwipeDirection Direction { get => (SwipeDirection)GetValue(DirectionProperty); set => SetValue(DirectionProperty, value); }

        public event EventHandler<SwipedEventArgs> Swiped;

        // what the platform calls when the user swipes over the view: raised if this recognizer listens to that direction
        public void SendSwiped(View sender, SwipeDirection direction)
        {
            if ((Direction & direction) != 0) Swiped?.Invoke(sender, new SwipedEventArgs(null, direction));
        }
    }

    public class SwipedEventArgs : EventArgs
    {
        public SwipedEventArgs(object parameter, SwipeDirection direction) { Parameter = parameter; Direction = direction; }
        public object Parameter { get; }
        public SwipeDirection Direction { get; }
    }

    public struct Thickness
    {
        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }

        public Thickness(double uniformSize) : this(uniformSize, uniformSize, uniformSize, uniformSize) { }
        public Thickness(double horizontalSize, double verticalSize) : this(horizontalSize, verticalSize, horizontalSize, verticalSize) { }
        public Thickness(double left, double top, double right, double bottom)
        {
            Left = left; Top = top; Right = right; Bottom = bottom;
        }

        public static implicit operator Thickness(double uniformSize) => new Thickness(uniformSize);

        public override string ToString() => $"{Left},{Top},{Right},{Bottom}";
    }

    public enum LayoutAlignment { Start, Center, End, Fill }

    public struct LayoutOptions
    {
        public LayoutOptions(LayoutAlignment alignment, bool expands) { Alignment = alignment; Expands = expands; }

        public LayoutAlignment Alignment { get; set; }
        public bool Expands { get; set; }

        public static readonly LayoutOptions Start = new LayoutOptions(LayoutAlignment.Start, false);
        public static readonly LayoutOptions Center = new LayoutOptions(LayoutAlignment.Center, false);
        public static readonly LayoutOptions End = new LayoutOptions(LayoutAlignment.End, false);
        public static readonly LayoutOptions Fill = new LayoutOptions(LayoutAlignment.Fill, false);
        public static readonly LayoutOptions StartAndExpand = new LayoutOptions(LayoutAlignment.Start, true);
        public static readonly LayoutOptions CenterAndExpand = new LayoutOptions(LayoutAlignment.Center, true);
        public static readonly LayoutOptions EndAndExpand = new LayoutOptions(LayoutAlignment.End, true);
        public static readonly LayoutOptions FillAndExpand = new LayoutOptions(LayoutAlignment.Fill, true);
    }

    public struct Size
    {
        public Size(double width, double height) { Width = width; Height = height; }
        public double Width { get; set; }
        public double Height { get; set; }
    }

    public class Easing
    {
        readonly Func<double, double> function;
        public Easing(Func<double, double> easingFunc) { function = easingFunc; }
        public double Ease(double v) => function(v);

        public static readonly Easing CubicInOut = new Easing(x => x < 0.5 ? Math.Pow(x * 2, 3) / 2 : (Math.Pow((x - 1) * 2, 3) + 2) / 2);
    }

    // nothing is drawn, so an animation ends at once at its final value; the task says it was not cancelled (false)
    public static class ViewExtensions
    {
        public static Task<bool> FadeTo(this VisualElement view, double opacity, uint length = 250, Easing easing = null)
        {
            view.Opacity = opacity;
            return Task.FromResult(false);
        }

        public static Task<bool> RotateTo(this VisualElement view, double rotation, uint length = 250, Easing easing = null)
        {
            view.Rotation = rotation;
            return Task.FromResult(false);
        }
    }
}
