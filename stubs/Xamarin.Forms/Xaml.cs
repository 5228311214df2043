// Stand-in for Xamarin.Forms' runtime XAML loader (Xamarin.Forms.Xaml.Extensions.LoadFromXaml), the XAML
// attributes, OnPlatform/On, and the type converters XAML and bindings use.
//
// LoadFromXaml(view, type) finds, among the embedded resources ending in .xaml of the type's assembly, the one whose
// x:Class is that type, and builds it onto view:
// - elements are created by reflection from their xmlns: the Forms namespace (types of Xamarin.Forms), the XAML
//   namespace (x:Double, x:String ... are System types), and clr-namespace:X with or without ;assembly=Y, where the
//   type X.Name is searched in all loaded assemblies and the ones the app references (the plug-ins all live in the one
//   Plugins assembly, whatever assembly= says); a type without a parameterless constructor is built with the defaults
//   of its optional parameters; x:TypeArguments closes a generic type (OnPlatform);
// - attributes: x:Name (the root's name scope, for FindByName), x:Key (in a ResourceDictionary), attached properties
//   (Grid.Row), events (wired to the root's methods of that name, private ones included), and properties, through
//   the converters below or a markup extension: {Binding Path, Mode=, StringFormat=, Source=}, {StaticResource Key}
//   (the dictionaries being loaded, then Application.Current.Resources), {x:Static prefix:Type.Member};
// - child elements: property elements (<Grid.RowDefinitions>, <Image.WidthRequest>: a collection property gets the
//   children added, another property is set), else the content property ([ContentProperty]: Children, Content,
//   Platforms), or the entries of a ResourceDictionary (<Application.Resources> with or without a <ResourceDictionary>);
//   an element with text only (<x:Double>42</x:Double>, <Color>) is that text converted.
// Converters: string, enums, bool, numbers (FontSize also by NamedSize), Color (hex and named), Thickness,
// LayoutOptions, GridLength (Auto, *, 0.5*, 20), Keyboard, Uri, IList<string> (On Platform="Android, iOS"), and any
// implicit operator from string (ImageSource, FileImageSource, WebViewSource).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace Xamarin.Forms
{
    [ContentProperty("Platforms")]
    public class OnPlatform<T>
    {
        public IList<On> Platforms { get; } = new List<On>();
        public T Default { get; set; }

        public static implicit operator T(OnPlatform<T> onPlatform)
        {
            foreach (On on in onPlatform.Platforms)
                if (on.Platform != null && on.Platform.Contains(Device.RuntimePlatform))
                {
                    object value = on.Value;
                    return TypeConversion.TryConvert(ref value, typeof(T)) ? (T)value : onPlatform.Default;
                }
            return onPlatform.Default;
        }
    }

    [ContentProperty("Value")]
    public sealed class On
    {
        public IList<string> Platform { get; set; }
        public object Value { get; set; }
    }

    static class TypeConversion
    {
        // Forms' conversion of a value for a property or a binding
        public static bool TryConvert(ref object value, Type type)
        {
            if (value == null) return !type.IsValueType || Nullable.GetUnderlyingType(type) != null;
            if (type.IsInstanceOfType(value)) return true;
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value)) return true;
            MethodInfo cast = Implicit(target, value.GetType(), target) ?? Implicit(value.GetType(), value.GetType(), target);
            if (cast != null)
            {
                value = cast.Invoke(null, new[] { value });
                return true;
            }
            try
            {
                if (value is string s) value = FromString(s, target);
                else if (target == typeof(string)) value = value.ToString();
                else if (value is IConvertible && (target.IsPrimitive || target == typeof(decimal))) value = Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
                else return false;
                return true;
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException)
            {
                return false;
            }
        }

        static MethodInfo Implicit(Type on, Type from, Type to) =>
            on.GetMethods(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(m => m.Name == "op_Implicit" && m.ReturnType == to
                && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsAssignableFrom(from));

        // XAML's type converters
        public static object FromString(string s, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            string v = s.Trim();
            if (target == typeof(string) || target == typeof(object)) return s;
            if (target.IsEnum) return Enum.Parse(target, v, true);
            if (target == typeof(bool)) return bool.Parse(v);
            // Any double property here accepts a NamedSize name such as Large, and the value is
            // always the size a Label gets. Forms applies NamedSize names only to properties
            // marked with its FontSizeConverter, such as FontSize.
            if (target == typeof(double) && !double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out _)
                && Enum.TryParse(v, out NamedSize size))
                return Device.GetNamedSize(size, typeof(Label));
            if (target.IsPrimitive || target == typeof(decimal)) return Convert.ChangeType(v, target, CultureInfo.InvariantCulture);
            if (target == typeof(Color)) return v.StartsWith("#") ? Color.FromHex(v) : (Color)Named(typeof(Color), v);
            if (target == typeof(LayoutOptions)) return Named(typeof(LayoutOptions), v.Replace("LayoutOptions.", ""));
            if (target == typeof(Keyboard)) return Named(typeof(Keyboard), v);
            if (target == typeof(Uri)) return new Uri(v, UriKind.RelativeOrAbsolute);
            if (target == typeof(IList<string>)) return v.Split(',').Select(p => p.Trim()).ToList();
            if (target == typeof(Thickness))
            {
                double[] n = v.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(p => double.Parse(p, CultureInfo.InvariantCulture)).ToArray();
                switch (n.Length)
                {
                    case 1: return new Thickness(n[0]);
                    case 2: return new Thickness(n[0], n[1]);
                    case 4: return new Thickness(n[0], n[1], n[2], n[3]);
                }
                throw new FormatException($"Cannot convert \"{s}\" into Thickness");
            }
            if (target == typeof(GridLength))
            {
                if (v.Equals("Auto", StringComparison.OrdinalIgnoreCase)) return GridLength.Auto;
                if (v.EndsWith("*"))
                    return new GridLength(v == "*" ? 1 : double.Parse(v.TrimEnd('*'), CultureInfo.InvariantCulture), GridUnitType.Star);
                return new GridLength(double.Parse(v, CultureInfo.InvariantCulture));
            }
            MethodInfo cast = Implicit(target, typeof(string), target);
            if (cast != null) return cast.Invoke(null, new object[] { s });
            throw new FormatException($"Cannot convert \"{s}\" into {target}");
        }

        static object Named(Type type, string name)
        {
            MemberInfo m = type.GetMember(name, BindingFlags.Public | BindingFlags.Static).FirstOrDefault()
                ?? throw new FormatException($"Cannot convert \"{name}\" into {type}");
            return m is FieldInfo f ? f.GetValue(null) : ((PropertyInfo)m).GetValue(null);
        }
    }
}

namespace Xamarin.Forms.Xaml
{
    public enum XamlCompilationOptions { Skip = 1, Compile = 2 }

    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Module | AttributeTargets.Class, Inherited = false)]
    public sealed class XamlCompilationAttribute : Attribute
    {
        public XamlCompilationAttribute(XamlCompilationOptions xamlCompilationOptions) { XamlCompilationOptions = xamlCompilationOptions; }
        public XamlCompilationOptions XamlCompilationOptions { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class XamlFilePathAttribute : Attribute
    {
        public XamlFilePathAttribute(string filePath = "") { FilePath = filePath; }
        public string FilePath { get; }
    }

    public class XamlParseException : Exception
    {
        public XamlParseException(string message, IXmlLineInfo xmlInfo)
            : base(xmlInfo != null && xmlInfo.HasLineInfo() ? $"Position {xmlInfo.LineNumber}:{xmlInfo.LinePosition}. {message}" : message) { }
    }

    public static class Extensions
    {
        static readonly Dictionary<Assembly, Dictionary<string, string>> xamlByClass = new Dictionary<Assembly, Dictionary<string, string>>();

        public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType)
        {
            string xaml = FindXaml(callingType)
                ?? throw new XamlParseException($"No embedded XAML with x:Class=\"{callingType.FullName}\" in {callingType.Assembly.GetName().Name}", null);
            XElement root = XDocument.Parse(xaml, LoadOptions.SetLineInfo).Root;
            new Loader(view, callingType).Fill(view, root);
            return view;
        }

        static string FindXaml(Type type)
        {
            Assembly assembly = type.Assembly;
            Dictionary<string, string> map;
            lock (xamlByClass)
            {
                if (!xamlByClass.TryGetValue(assembly, out map))
                {
                    map = new Dictionary<string, string>();
                    foreach (string name in assembly.GetManifestResourceNames().Where(n => n.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase)))
                        using (var reader = new StreamReader(assembly.GetManifestResourceStream(name)))
                        {
                            string text = reader.ReadToEnd();
                            string cls = (string)XDocument.Parse(text).Root.Attributes().FirstOrDefault(a => Loader.IsX(a.Name.Namespace) && a.Name.LocalName == "Class");
                            if (cls != null) map[cls] = text;
                        }
                    xamlByClass[assembly] = map;
                }
            }
            return map.TryGetValue(type.FullName, out string xaml) ? xaml : null;
        }
    }

    sealed class Loader
    {
        const string FormsNs = "http://xamarin.com/schemas/2014/forms";
        readonly object root;
        readonly Type callingType;
        readonly Dictionary<string, object> names = new Dictionary<string, object>();
        readonly List<ResourceDictionary> loadingResources = new List<ResourceDictionary>();

        public Loader(object root, Type callingType)
        {
            this.root = root;
            this.callingType = callingType;
            if (root is Element e) e.NameScope = names;
        }

        public static bool IsX(XNamespace ns) =>
            ns.NamespaceName == "http://schemas.microsoft.com/winfx/2009/xaml" || ns.NamespaceName == "http://schemas.microsoft.com/winfx/2006/xaml";

        static string X(XElement node, string name) =>
            (string)node.Attributes().FirstOrDefault(a => IsX(a.Name.Namespace) && a.Name.LocalName == name);

        static XamlParseException Error(XObject at, string message) => new XamlParseException(message, at);

        // ---- types ----

        Type ResolveType(XNamespace ns, string name, XElement at)
        {
            string uri = ns.NamespaceName;
            if (IsX(ns))
                return typeof(object).Assembly.GetType("System." + name) ?? throw Error(at, $"Type x:{name} not found");
            string clrNamespace = "Xamarin.Forms";
            if (uri.StartsWith("clr-namespace:", StringComparison.Ordinal))
                clrNamespace = uri.Substring("clr-namespace:".Length).Split(';')[0].Trim();
            else if (uri != FormsNs)
                throw Error(at, $"Unknown xmlns {uri}");
            string fullName = clrNamespace + "." + name;
            foreach (Assembly a in Assemblies())
            {
                Type t = a.GetType(fullName) ?? a.GetType(fullName + "`1");
                if (t != null) return t;
            }
            throw Error(at, $"Type {name} not found in xmlns {uri}");
        }

        // the loaded assemblies, and those the app references (a plug-in may not be loaded yet)
        IEnumerable<Assembly> Assemblies()
        {
            var seen = new HashSet<string>();
            foreach (Assembly a in new[] { callingType.Assembly, typeof(Element).Assembly }.Concat(AppDomain.CurrentDomain.GetAssemblies()))
                if (seen.Add(a.FullName)) yield return a;
            foreach (AssemblyName n in callingType.Assembly.GetReferencedAssemblies())
                if (seen.Add(n.FullName))
                {
                    Assembly a;
                    try { a = Assembly.Load(n); }
                    catch (IOException) { continue; }
                    yield return a;
                }
        }

        Type ElementType(XElement node)
        {
            Type type = ResolveType(node.Name.Namespace, node.Name.LocalName, node);
            string args = X(node, "TypeArguments");
            if (args == null) return type;
            Type[] typeArgs = args.Split(',').Select(arg =>
            {
                string[] p = arg.Trim().Split(':');
                XNamespace ns = p.Length == 1 ? node.GetDefaultNamespace() : node.GetNamespaceOfPrefix(p[0]);
                return ResolveType(ns, p[p.Length - 1], node);
            }).ToArray();
            return type.MakeGenericType(typeArgs);
        }

        static object Create(Type type, XElement at)
        {
            // x:Arguments and x:FactoryMethod are never read here, so an object without a
            // parameterless constructor is built from its optional parameters' defaults. Forms
            // builds such objects from the values given in x:Arguments or x:FactoryMethod.
            if (type.IsValueType || type.GetConstructor(Type.EmptyTypes) != null) return Activator.CreateInstance(type);
            ConstructorInfo ctor = type.GetConstructors().FirstOrDefault(c => c.GetParameters().All(p => p.IsOptional))
                ?? throw Error(at, $"{type} has no default constructor");
            return ctor.Invoke(ctor.GetParameters().Select(p => p.DefaultValue).ToArray());
        }

        // ---- elements ----

        object Build(XElement node)
        {
            Type type = ElementType(node);
            bool hasElements = node.Elements().Any();
            string text = string.Concat(node.Nodes().OfType<XText>().Select(t => t.Value)).Trim();
            if (!hasElements && (type.IsValueType || type == typeof(string) || type == typeof(Color)))
                return text.Length == 0 ? Create(type, node) : Convert(text, type, node);
            object obj = Create(type, node);
            if (obj is DataTemplate template)
                template.LoadTemplate = () => Build(node.Elements().Single());
            else
                Fill(obj, node);
            return obj;
        }

        public void Fill(object obj, XElement node)
        {
            if (obj is ResourceDictionary rd) loadingResources.Add(rd);
            try
            {
                string name = X(node, "Name");
                if (name != null) names[name] = obj;
                foreach (XAttribute a in node.Attributes())
                {
                    if (a.IsNamespaceDeclaration || IsX(a.Name.Namespace)) continue;
                    SetAttribute(obj, node, a);
                }
                foreach (XElement child in node.Elements())
                {
                    if (child.Name.LocalName.Contains('.'))
                        SetPropertyElement(obj, child);
                    else
                        AddContent(obj, node, child, Build(child));
                }
            }
            finally
            {
                if (obj is ResourceDictionary) loadingResources.RemoveAt(loadingResources.Count - 1);
            }
        }

        void AddContent(object obj, XElement node, XElement childNode, object child)
        {
            if (obj is ResourceDictionary rd)
            {
                rd.Add(X(childNode, "Key") ?? throw Error(childNode, "A resource needs an x:Key"), child);
                return;
            }
            var cp = obj.GetType().GetCustomAttribute<ContentPropertyAttribute>(true)
                ?? throw Error(childNode, $"{obj.GetType().Name} has no content property");
            SetMember(obj, cp.Name, child, childNode, true);
        }

        void SetPropertyElement(object obj, XElement node)
        {
            string local = node.Name.LocalName;
            int dot = local.LastIndexOf('.');
            Type owner = ResolveType(node.Name.Namespace, local.Substring(0, dot), node);
            string property = local.Substring(dot + 1);
            foreach (XElement child in node.Elements())
            {
                object value = Build(child);
                if (!owner.IsInstanceOfType(obj))
                    SetAttached(obj, owner, property, value, node);
                else if (!(value is ResourceDictionary) && FindProperty(obj.GetType(), property)?.GetValue(obj) is ResourceDictionary resources)
                    AddContent(resources, node, child, value);
                else
                    SetMember(obj, property, value, child, true);
            }
        }

        // ---- attributes and values ----

        void SetAttribute(object obj, XElement node, XAttribute attribute)
        {
            string local = attribute.Name.LocalName;
            if (local.Contains('.'))
            {
                int dot = local.LastIndexOf('.');
                XNamespace ns = attribute.Name.Namespace == XNamespace.None ? node.GetDefaultNamespace() : attribute.Name.Namespace;
                Type owner = ResolveType(ns, local.Substring(0, dot), node);
                SetAttached(obj, owner, local.Substring(dot + 1), Value(attribute.Value, node), attribute);
                return;
            }
            EventInfo evt = obj.GetType().GetEvent(local);
            if (evt != null)
            {
                MethodInfo handler = FindMethod(root.GetType(), attribute.Value, evt.EventHandlerType)
                    ?? throw Error(attribute, $"No method {attribute.Value} with the signature of {evt.EventHandlerType.Name} in {root.GetType().Name}");
                evt.AddEventHandler(obj, Delegate.CreateDelegate(evt.EventHandlerType, root, handler));
                return;
            }
            SetMember(obj, local, Value(attribute.Value, node), attribute, false);
        }

        static MethodInfo FindMethod(Type type, string name, Type delegateType)
        {
            Type[] parameters = delegateType.GetMethod("Invoke").GetParameters().Select(p => p.ParameterType).ToArray();
            for (Type t = type; t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (m.Name == name && ps.Length == parameters.Length
                        && ps.Select((p, i) => p.ParameterType.IsAssignableFrom(parameters[i])).All(ok => ok))
                        return m;
                }
            return null;
        }

        static BindableProperty FindBindable(Type type, string name)
        {
            FieldInfo f = type.GetField(name + "Property", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            return f?.GetValue(null) as BindableProperty;
        }

        static PropertyInfo FindProperty(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                PropertyInfo p = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (p != null) return p;
            }
            return null;
        }

        void SetAttached(object obj, Type owner, string name, object value, XObject at)
        {
            BindableProperty bp = FindBindable(owner, name) ?? throw Error(at, $"No property {owner.Name}.{name}");
            SetBindable((BindableObject)obj, bp, value, at);
        }

        void SetBindable(BindableObject obj, BindableProperty bp, object value, XObject at)
        {
            if (value is Binding binding)
                obj.SetBinding(bp, binding);
            else
                obj.SetValue(bp, Convert(value, bp.ReturnType, at));
        }

        // sets a property, or adds to it when it holds a collection that the value is an item of
        void SetMember(object obj, string name, object value, XObject at, bool mayAdd)
        {
            PropertyInfo p = FindProperty(obj.GetType(), name);
            if (mayAdd && p != null && p.CanRead && !(value is string) && !p.PropertyType.IsInstanceOfType(value))
            {
                object collection = p.GetValue(obj);
                if (collection is IList list)
                {
                    list.Add(value);
                    return;
                }
                MethodInfo add = collection?.GetType().GetMethods().FirstOrDefault(m => m.Name == "Add" && m.GetParameters().Length == 1
                    && m.GetParameters()[0].ParameterType.IsInstanceOfType(value));
                if (add != null)
                {
                    add.Invoke(collection, new[] { value });
                    return;
                }
            }
            BindableProperty bp = obj is BindableObject ? FindBindable(obj.GetType(), name) : null;
            if (bp != null)
            {
                SetBindable((BindableObject)obj, bp, value, at);
                return;
            }
            if (p == null || !p.CanWrite) throw Error(at, $"No property {name} to set on {obj.GetType().Name}");
            if (value is Binding) throw Error(at, $"{name} of {obj.GetType().Name} is not bindable");
            p.SetValue(obj, Convert(value, p.PropertyType, at));
        }

        static object Convert(object value, Type type, XObject at)
        {
            try
            {
                if (value is string s) return TypeConversion.FromString(s, type);
                if (TypeConversion.TryConvert(ref value, type)) return value;
            }
            catch (Exception e) when (!(e is XamlParseException))
            {
                throw Error(at, e.Message);
            }
            throw Error(at, $"Cannot assign {value} to a {type}");
        }

        // ---- markup extensions ----

        object Value(string text, XElement node)
        {
            if (text.StartsWith("{}")) return text.Substring(2);
            if (!text.StartsWith("{")) return text;
            if (!text.EndsWith("}")) throw Error(node, $"Unterminated markup extension {text}");
            string body = text.Substring(1, text.Length - 2).Trim();
            int space = body.IndexOfAny(new[] { ' ', ',' });
            string extension = space < 0 ? body : body.Substring(0, space);
            var positional = new List<string>();
            var named = new Dictionary<string, string>();
            foreach (string item in SplitArguments(space < 0 ? "" : body.Substring(space + 1)))
            {
                int eq = item.IndexOf('=');
                int brace = item.IndexOf('{');
                if (eq > 0 && (brace < 0 || eq < brace)) named[item.Substring(0, eq).Trim()] = Unquote(item.Substring(eq + 1));
                else positional.Add(Unquote(item));
            }
            string Arg(string key) => named.TryGetValue(key, out string v) ? v : positional.FirstOrDefault();
            // Only Binding, StaticResource and x:Static are understood here, and every other
            // markup extension throws. Forms also resolves extensions such as DynamicResource,
            // x:Null, x:Type and x:Reference.
            switch (extension)
            {
                case "Binding":
                    // Apart from Path, Mode, StringFormat and Source, the named Binding arguments
                    // are silently dropped here, including Converter, ConverterParameter,
                    // FallbackValue and TargetNullValue. Forms' Binding extension applies them to
                    // the binding it builds.
                    var binding = new Binding(Arg("Path") ?? Binding.SelfPath);
                    if (named.TryGetValue("Mode", out string mode)) binding.Mode = (BindingMode)Enum.Parse(typeof(BindingMode), mode);
                    if (named.TryGetValue("StringFormat", out string format)) binding.StringFormat = format;
                    if (named.TryGetValue("Source", out string source)) binding.Source = Value(source, node);
                    return binding;
                case "StaticResource":
                    return StaticResource(Arg("Key"), node);
                case "x:Static":
                    return Static(Arg("Member"), node);
                default:
                    throw Error(node, $"Markup extension {extension} is not supported");
            }
        }

        static IEnumerable<string> SplitArguments(string s)
        {
            int depth = 0, start = 0;
            bool quoted = false;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\'') quoted = !quoted;
                else if (!quoted && c == '{') depth++;
                else if (!quoted && c == '}') depth--;
                else if (!quoted && depth == 0 && c == ',')
                {
                    yield return s.Substring(start, i - start).Trim();
                    start = i + 1;
                }
            }
            if (s.Trim().Length > 0) yield return s.Substring(start).Trim();
        }

        static string Unquote(string s)
        {
            s = s.Trim();
            return s.Length >= 2 && s[0] == '\'' && s[s.Length - 1] == '\'' ? s.Substring(1, s.Length - 2) : s;
        }

        object StaticResource(string key, XElement node)
        {
            // Keys are found here only in dictionaries whose elements are still being filled, and
            // then in Application.Current.Resources. A dictionary leaves that list once its Fill
            // ends, and entries added through a property element such as ContentPage.Resources
            // never join it. So later content of the page does not see them here. Forms searches
            // the Resources of each enclosing element before the application's.
            for (int i = loadingResources.Count - 1; i >= 0; i--)
                if (loadingResources[i].TryGetValue(key, out object value)) return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object found)) return found;
            throw Error(node, $"StaticResource not found for key {key}");
        }

        object Static(string member, XElement node)
        {
            int colon = member.IndexOf(':');
            XNamespace ns = colon < 0 ? node.GetDefaultNamespace() : node.GetNamespaceOfPrefix(member.Substring(0, colon));
            string path = member.Substring(colon + 1);
            int dot = path.LastIndexOf('.');
            Type type = ResolveType(ns, path.Substring(0, dot), node);
            MemberInfo m = type.GetMember(path.Substring(dot + 1), BindingFlags.Public | BindingFlags.Static).FirstOrDefault()
                ?? throw Error(node, $"No static member {path}");
            return m is FieldInfo f ? f.GetValue(null) : ((PropertyInfo)m).GetValue(null);
        }
    }
}
