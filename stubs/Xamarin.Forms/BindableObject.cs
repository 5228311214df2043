// Stand-in for Xamarin.Forms' property system: BindableObject, BindableProperty, Binding (with dotted paths that
// follow INotifyPropertyChanged), BindingMode and Command. Values keep defaults, coercion, validation and
// property-changed callbacks; a public SetValue clears a OneWay binding as in Forms; BindingContext is inherited
// down the element tree (Element.cs) unless set on the element itself.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows.Input;

namespace Xamarin.Forms
{
    public enum BindingMode { Default, TwoWay, OneWay, OneWayToSource, OneTime }

    public sealed class BindableProperty
    {
        public delegate bool ValidateValueDelegate(BindableObject bindable, object value);
        public delegate void BindingPropertyChangedDelegate(BindableObject bindable, object oldValue, object newValue);
        public delegate void BindingPropertyChangingDelegate(BindableObject bindable, object oldValue, object newValue);
        public delegate object CoerceValueDelegate(BindableObject bindable, object value);
        public delegate object CreateDefaultValueDelegate(BindableObject bindable);

        public string PropertyName { get; }
        public Type ReturnType { get; }
        public Type DeclaringType { get; }
        public object DefaultValue { get; }
        public BindingMode DefaultBindingMode { get; }
        internal ValidateValueDelegate ValidateValue;
        internal BindingPropertyChangedDelegate PropertyChanged;
        internal BindingPropertyChangingDelegate PropertyChanging;
        internal CoerceValueDelegate CoerceValue;
        internal CreateDefaultValueDelegate DefaultValueCreator;

        /// <summary>
        /// No arguments are checked here: Xamarin.Forms throws ArgumentNullException for a null
        /// name, return type or declaring type, and ArgumentException for a default value that is
        /// not of the return type, which this stub accepts (a null returnType fails later at
        /// IsValueType with a NullReferenceException).
        /// </summary>
        BindableProperty(string propertyName, Type returnType, Type declaringType, object defaultValue, BindingMode defaultBindingMode,
            ValidateValueDelegate validateValue, BindingPropertyChangedDelegate propertyChanged, BindingPropertyChangingDelegate propertyChanging,
            CoerceValueDelegate coerceValue, CreateDefaultValueDelegate defaultValueCreator)
        {
            PropertyName = propertyName;
            ReturnType = returnType;
            DeclaringType = declaringType;
            if (defaultValue == null && returnType.IsValueType && Nullable.GetUnderlyingType(returnType) == null)
                defaultValue = Activator.CreateInstance(returnType);
            DefaultValue = defaultValue;
            DefaultBindingMode = defaultBindingMode == BindingMode.Default ? BindingMode.OneWay : defaultBindingMode;
            ValidateValue = validateValue;
            PropertyChanged = propertyChanged;
            PropertyChanging = propertyChanging;
            CoerceValue = coerceValue;
            DefaultValueCreator = defaultValueCreator;
        }

        public static BindableProperty Create(string propertyName, Type returnType, Type declaringType, object defaultValue = null,
            BindingMode defaultBindingMode = BindingMode.OneWay, ValidateValueDelegate validateValue = null,
            BindingPropertyChangedDelegate propertyChanged = null, BindingPropertyChangingDelegate propertyChanging = null,
            CoerceValueDelegate coerceValue = null, CreateDefaultValueDelegate defaultValueCreator = null)
        {
            return new BindableProperty(propertyName, returnType, declaringType, defaultValue, defaultBindingMode,
                validateValue, propertyChanged, propertyChanging, coerceValue, defaultValueCreator);
        }

        public static BindableProperty CreateAttached(string propertyName, Type returnType, Type declaringType, object defaultValue,
            BindingMode defaultBindingMode = BindingMode.OneWay, ValidateValueDelegate validateValue = null,
            BindingPropertyChangedDelegate propertyChanged = null, BindingPropertyChangingDelegate propertyChanging = null,
            CoerceValueDelegate coerceValue = null, CreateDefaultValueDelegate defaultValueCreator = null)
        {
            return Create(propertyName, returnType, declaringType, defaultValue, defaultBindingMode,
                validateValue, propertyChanged, propertyChanging, coerceValue, defaultValueCreator);
        }

        internal object GetDefaultValue(BindableObject bindable) =>
            DefaultValueCreator != null ? DefaultValueCreator(bindable) : DefaultValue;

        // Forms' conversion of a value to the property's type: assignable, a few IConvertible pairs, implicit operators,
        // a string for a string property, and the type converters XAML uses (Color, Thickness ...).
        internal bool TryConvert(ref object value) => TypeConversion.TryConvert(ref value, ReturnType);

        public override string ToString() => DeclaringType.Name + "." + PropertyName;
    }

    public abstract class BindableObject : INotifyPropertyChanged
    {
        sealed class Slot
        {
            public object Value;
            public BindingExpression Binding;
        }

        public static readonly BindableProperty BindingContextProperty = BindableProperty.Create(
            "BindingContext", typeof(object), typeof(BindableObject), null, BindingMode.OneWay,
            propertyChanged: (b, o, n) => b.BindingContextDidChange());

        readonly Dictionary<BindableProperty, Slot> slots = new Dictionary<BindableProperty, Slot>();
        bool bindingContextInherited = true;

        public event PropertyChangedEventHandler PropertyChanged;

        public object BindingContext
        {
            get => GetValue(BindingContextProperty);
            set => SetValue(BindingContextProperty, value);
        }

        Slot SlotOf(BindableProperty property)
        {
            if (!slots.TryGetValue(property, out Slot s))
            {
                s = new Slot { Value = property.GetDefaultValue(this) };
                slots[property] = s;
            }
            return s;
        }

        public object GetValue(BindableProperty property)
        {
            if (property == null) throw new ArgumentNullException(nameof(property));
            return SlotOf(property).Value;
        }

        public void SetValue(BindableProperty property, object value)
        {
            if (property == BindingContextProperty) bindingContextInherited = false;
            Slot s = SlotOf(property);
            if (s.Binding != null && s.Binding.Mode == BindingMode.OneWay && !s.Binding.Applying)
            {
                s.Binding.Detach();
                s.Binding = null;
            }
            SetValueCore(property, value);
        }

        internal void SetValueCore(BindableProperty property, object value)
        {
            if (property == null) throw new ArgumentNullException(nameof(property));
            if (!property.TryConvert(ref value))
                throw new ArgumentException($"Value is an invalid value for {property.PropertyName}", nameof(value));
            Slot s = SlotOf(property);
            if (property.CoerceValue != null) value = property.CoerceValue(this, value);
            if (property.ValidateValue != null && !property.ValidateValue(this, value))
                throw new ArgumentException($"Value is an invalid value for {property.PropertyName}", nameof(value));
            object old = s.Value;
            if (Equals(old, value)) return;
            // Only the property's own changing callback runs, whereas Xamarin.Forms also raises
            // the object's PropertyChanging event before the value is stored, and this stub has no
            // such event.
            property.PropertyChanging?.Invoke(this, old, value);
            s.Value = value;
            property.PropertyChanged?.Invoke(this, old, value);
            OnPropertyChanged(property.PropertyName);
            if (s.Binding != null && !s.Binding.Applying) s.Binding.PushToSource(value);
        }

        public void SetBinding(BindableProperty targetProperty, BindingBase binding)
        {
            // Only a Binding is accepted, since the cast below throws InvalidCastException for any
            // other BindingBase, whereas Xamarin.Forms also binds other kinds such as
            // TemplateBinding.
            if (targetProperty == null) throw new ArgumentNullException(nameof(targetProperty));
            if (binding == null) throw new ArgumentNullException(nameof(binding));
            Slot s = SlotOf(targetProperty);
            s.Binding?.Detach();
            s.Binding = new BindingExpression((Binding)binding, this, targetProperty);
            s.Binding.Apply(BindingContext);
        }

        // a BindingContext handed down by the parent, unless this object has its own
        internal void SetInheritedBindingContext(object value)
        {
            if (!bindingContextInherited) return;
            SetValueCore(BindingContextProperty, value);
        }

        void BindingContextDidChange()
        {
            object context = BindingContext;
            foreach (Slot s in slots.Values.ToList())
                s.Binding?.Apply(context);
            OnBindingContextChanged();
        }

        protected virtual void OnBindingContextChanged() { }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public abstract class BindingBase
    {
        public BindingMode Mode { get; set; }
        public string StringFormat { get; set; }
    }

    public sealed class Binding : BindingBase
    {
        public const string SelfPath = ".";
        public string Path { get; set; }
        public object Source { get; set; }

        public Binding() { }

        /// <summary>
        /// This takes only a path and a mode, whereas the Xamarin.Forms constructor also takes a
        /// converter, converter parameter, string format and source, and this Binding has no
        /// converter at all.
        /// </summary>
        public Binding(string path, BindingMode mode = BindingMode.Default)
        {
            Path = path;
            Mode = mode;
        }
    }

    // A binding at work: reads the path from the source (the Binding's Source or the target's BindingContext),
    // listens to INotifyPropertyChanged on every object along the path, and writes back for TwoWay/OneWayToSource.
    sealed class BindingExpression
    {
        readonly Binding binding;
        readonly BindableObject target;
        readonly BindableProperty property;
        readonly string[] parts;
        readonly List<(INotifyPropertyChanged, PropertyChangedEventHandler)> listeners = new List<(INotifyPropertyChanged, PropertyChangedEventHandler)>();
        object context;
        bool detached;
        internal bool Applying;

        public BindingExpression(Binding binding, BindableObject target, BindableProperty property)
        {
            this.binding = binding;
            this.target = target;
            this.property = property;
            string path = (binding.Path ?? "").Trim();
            // Each part is used as a plain property name, whereas Xamarin.Forms also accepts
            // indexers such as Items[0]; here such a part finds no property, so the target gets
            // its default value.
            parts = path == "" || path == Binding.SelfPath ? new string[0] : path.Split('.').Select(p => p.Trim()).ToArray();
            Mode = binding.Mode == BindingMode.Default ? property.DefaultBindingMode : binding.Mode;
        }

        public BindingMode Mode { get; }

        public void Detach()
        {
            detached = true;
            Unlisten();
        }

        void Unlisten()
        {
            foreach (var (source, handler) in listeners) source.PropertyChanged -= handler;
            listeners.Clear();
        }

        public void Apply(object bindingContext)
        {
            if (detached) return;
            context = binding.Source ?? bindingContext;
            Unlisten();
            // walk the path, listening on each object for a change of the part read from it
            object current = context;
            bool resolved = true;
            for (int i = 0; i < parts.Length; i++)
            {
                if (current == null) { resolved = false; break; }
                if (current is INotifyPropertyChanged npc && Mode != BindingMode.OneTime)
                {
                    string name = parts[i];
                    PropertyChangedEventHandler h = (s, e) =>
                    {
                        if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name) Apply(bindingContext);
                    };
                    npc.PropertyChanged += h;
                    listeners.Add((npc, h));
                }
                if (i == parts.Length - 1 && Mode == BindingMode.OneWayToSource) break;
                PropertyInfo pi = current.GetType().GetProperty(parts[i], BindingFlags.Public | BindingFlags.Instance);
                if (pi == null || !pi.CanRead) { resolved = false; break; }
                current = Read(pi, current);
            }
            if (Mode == BindingMode.OneWayToSource)
            {
                PushToSource(target.GetValue(property));
                return;
            }
            object value = resolved ? current : property.GetDefaultValue(target);
            if (resolved)
            {
                if (binding.StringFormat != null && value != null)
                    value = string.Format(binding.StringFormat, value);
                if (!property.TryConvert(ref value)) value = property.GetDefaultValue(target);
            }
            Applying = true;
            try { target.SetValueCore(property, value); }
            finally { Applying = false; }
        }

        static object Read(PropertyInfo pi, object source)
        {
            try { return pi.GetValue(source); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        public void PushToSource(object value)
        {
            if (detached || (Mode != BindingMode.TwoWay && Mode != BindingMode.OneWayToSource) || parts.Length == 0) return;
            object current = context;
            for (int i = 0; i < parts.Length - 1 && current != null; i++)
            {
                PropertyInfo step = current.GetType().GetProperty(parts[i], BindingFlags.Public | BindingFlags.Instance);
                current = step == null ? null : Read(step, current);
            }
            if (current == null) return;
            PropertyInfo pi = current.GetType().GetProperty(parts[parts.Length - 1], BindingFlags.Public | BindingFlags.Instance);
            if (pi == null || !pi.CanWrite) return;
            if (!TypeConversion.TryConvert(ref value, pi.PropertyType)) return;
            pi.SetValue(current, value);
        }
    }

    public sealed class Command : ICommand
    {
        readonly Action<object> execute;

        public Command(Action execute) : this(o => execute()) { }
        public Command(Action<object> execute) { this.execute = execute ?? throw new ArgumentNullException(nameof(execute)); }

        /// <summary>
        /// Handlers are dropped and CanExecute always gives true, whereas the Xamarin.Forms Command
        /// can take a canExecute function and raises CanExecuteChanged on ChangeCanExecute, neither
        /// of which exists here.
        /// </summary>
        public event EventHandler CanExecuteChanged { add { } remove { } }
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => execute(parameter);
    }

    public sealed class Command<T> : ICommand
    {
        readonly Action<T> execute;

        public Command(Action<T> execute) { this.execute = execute ?? throw new ArgumentNullException(nameof(execute)); }

        public event EventHandler CanExecuteChanged { add { } remove { } }
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => execute((T)parameter);
    }
}
