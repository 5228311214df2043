// Stand-in for the JVM behind JNI: a handle table (one handle per Java object for its life), the Java classes,
// the managed peers of Java objects, and the making of Java objects and of peers for them. Java objects are C#
// objects: JObject subclasses (the Java side, see JavaObjects.cs and Maps/JavaSide) and strings.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Android.Runtime;
using Java.Interop;

namespace JavaSide
{
    internal static partial class Jvm
    {
        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly object gate = new object();
        static readonly Dictionary<IntPtr, object> objects = new Dictionary<IntPtr, object>();
        static readonly Dictionary<object, IntPtr> handles = new Dictionary<object, IntPtr>(ReferenceEqualityComparer.Instance);
        static long lastHandle;

        public static IntPtr Handle(object value)
        {
            if (value == null)
                return IntPtr.Zero;
            lock (gate)
            {
                if (!handles.TryGetValue(value, out var handle))
                {
                    // Handles count up from 1 and are never freed, so each object handed out stays
                    // in the table, whereas JNI local references expire and global ones are
                    // deleted.
                    handle = new IntPtr(++lastHandle);
                    handles[value] = handle;
                    objects[handle] = value;
                }
                return handle;
            }
        }

        public static object Deref(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return null;
            lock (gate)
                if (objects.TryGetValue(handle, out var value))
                    return value;
            throw new ArgumentException("Not a JNI handle: 0x" + handle.ToString("x"));
        }

        // The Java side of a bound object.
        public static T Java<T>(IJavaObject peer) where T : class => (T)Deref(peer.Handle);

        static readonly Dictionary<string, IntPtr> methodIds = new Dictionary<string, IntPtr>();

        public static IntPtr MethodId(string encodedMember)
        {
            lock (gate)
            {
                // Any member gets an id here, whereas JNI's GetMethodID raises NoSuchMethodError
                // for a missing method; here that error comes only when the method is invoked
                // (JObject.Invoke).
                if (!methodIds.TryGetValue(encodedMember, out var id))
                    methodIds[encodedMember] = id = Handle(new JMethodId(encodedMember));
                return id;
            }
        }

        public static string MethodName(IntPtr id) => ((JMethodId)Deref(id)).EncodedMember;

        sealed class JMethodId
        {
            public JMethodId(string encodedMember) { EncodedMember = encodedMember; }
            public string EncodedMember { get; }
        }

        // Classes. A class's shape comes from its Java side ([JavaClass] C# type), else from its binding type.
        static readonly Dictionary<string, JClass> classes = new Dictionary<string, JClass>();
        static readonly Dictionary<string, Type> javaSide = typeof(Jvm).Assembly.GetTypes()
            .Where(t => t.GetCustomAttribute<JavaClassAttribute>() != null)
            .ToDictionary(t => t.GetCustomAttribute<JavaClassAttribute>().Name);

        public static JClass FindClass(string name)
        {
            lock (gate)
            {
                if (classes.TryGetValue(name, out var found))
                    return found;
                JClass cls;
                // A name with no Java side or binding still gets a class (a direct subclass of
                // java/lang/Object) in the last branch below, where JNI's FindClass raises
                // NoClassDefFoundError.
                if (javaSide.TryGetValue(name, out var impl))
                {
                    var super = impl.BaseType;
                    while (super != null && super.GetCustomAttribute<JavaClassAttribute>() == null)
                        super = super.BaseType;
                    cls = new JClass(name, super == null ? null : ClassOf(super), impl.GetCustomAttribute<JavaClassAttribute>().Interfaces, impl);
                }
                else if (BoundType(name, true) is Type iface)
                    cls = new JClass(name, null, RegisteredNames(iface.GetInterfaces()), null);
                else if (BoundType(name, false) is Type bound && bound.BaseType != null)
                    cls = new JClass(name, FindClass(JNIEnv.GetJniName(bound.BaseType)), RegisteredNames(bound.GetInterfaces()), null);
                else
                    cls = new JClass(name, name == "java/lang/Object" ? null : FindClass("java/lang/Object"), Array.Empty<string>(), null);
                return classes[name] = cls;
            }
        }

        public static JClass ClassOf(Type javaSideType) => FindClass(javaSideType.GetCustomAttribute<JavaClassAttribute>().Name);

        // The Java class of a managed type: its own if it is bound, else one made for it (what an Android Callable
        // Wrapper is): a subclass of its nearest bound base, implementing its bound interfaces.
        static JClass ClassFor(Type type)
        {
            if (IsBound(type))
                return FindClass(type.GetCustomAttribute<RegisterAttribute>(false).Name);
            // An unregistered type's class is named from its full name, not from a CRC-64 hash as
            // Android's generated wrapper classes are.
            var name = type.GetCustomAttribute<RegisterAttribute>(false)?.Name ?? "crc64/" + type.FullName.Replace('.', '_').Replace('+', '_');
            lock (gate)
            {
                if (!classes.TryGetValue(name, out var cls))
                    classes[name] = cls = new JClass(name, ClassFor(type.BaseType), RegisteredNames(type.GetInterfaces()), null);
                return cls;
            }
        }

        static string[] RegisteredNames(Type[] types) =>
            types.Select(t => t.GetCustomAttribute<RegisterAttribute>(false)?.Name).Where(n => n != null).ToArray();

        internal static bool IsBound(Type type) => type.GetCustomAttribute<RegisterAttribute>(false) is { DoNotGenerateAcw: true };

        // Binding types by Java name, from the assemblies that use this one.
        static readonly Dictionary<string, Type> boundClasses = new Dictionary<string, Type>();
        static readonly Dictionary<string, Type> boundInterfaces = new Dictionary<string, Type>();
        static readonly HashSet<Assembly> scanned = new HashSet<Assembly>();

        static Type BoundType(string name, bool isInterface)
        {
            lock (gate)
            {
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (!scanned.Add(assembly) || (assembly != typeof(Jvm).Assembly && assembly.GetReferencedAssemblies().All(a => a.Name != "Mono.Android")))
                        continue;
                    foreach (var type in assembly.GetTypes())
                    {
                        var register = type.GetCustomAttribute<RegisterAttribute>(false);
                        if (register == null || type.ContainsGenericParameters)
                            continue;
                        if (type.IsInterface)
                            boundInterfaces.TryAdd(register.Name, type);
                        else if (register.DoNotGenerateAcw)
                            boundClasses.TryAdd(register.Name, type);
                    }
                }
                return (isInterface ? boundInterfaces : boundClasses).GetValueOrDefault(name);
            }
        }

        // A new Java object for a managed object (of declaringType) being constructed.
        public static IntPtr NewObject(Type declaringType, object[] args)
        {
            var cls = ClassFor(declaringType);
            var impl = cls.ImplementationType ?? throw new InvalidOperationException("No Java side for " + cls.Name);
            var obj = (JObject)Construct(impl, args);
            obj.Class = cls;
            return Handle(obj);
        }

        // Peers.
        public static void RegisterPeer(IntPtr handle, IJavaObject peer)
        {
            if (Deref(handle) is JObject obj)
                lock (gate)
                    obj.Peer ??= peer;
        }

        public static void UnregisterPeer(IntPtr handle, IJavaObject peer)
        {
            if (Deref(handle) is JObject obj)
                lock (gate)
                    if (obj.Peer == peer)
                        obj.Peer = null;
        }

        public static IJavaObject PeerOf(IntPtr handle) => (Deref(handle) as JObject)?.Peer;

        // The managed object for a Java object, as a type: its peer if that fits, else a new wrapper of the most
        // derived binding class of its Java class, or the interface's invoker.
        public static object GetObject(IntPtr handle, Type type)
        {
            var value = Deref(handle);
            if (value == null)
                return null;
            // A Java string (a C# string here) is never wrapped, whereas Mono.Android gives a
            // Java.Lang.String for it.
            var obj = value as JObject ?? throw new InvalidCastException("Unable to convert a java.lang.String to " + type.FullName);
            lock (gate)
            {
                if (obj.Peer != null && type.IsInstanceOfType(obj.Peer))
                    return obj.Peer;
                return Construct(WrapperType(obj.Class, type), new object[] { handle, JniHandleOwnership.DoNotTransfer });
            }
        }

        static Type WrapperType(JClass cls, Type type)
        {
            for (var c = cls; c != null; c = c.Super)
                if (BoundType(c.Name, false) is Type bound && !bound.IsAbstract && type.IsAssignableFrom(bound))
                    return bound;
            if (type.IsInterface && type.GetCustomAttribute<RegisterAttribute>(false)?.Connector is { Length: > 0 } invoker)
                return type.Assembly.GetType(invoker.Replace('/', '+'), true);
            if (!type.IsInterface && !type.IsAbstract)
                return type;
            throw new InvalidCastException($"Unable to convert instance of type '{cls.Name.Replace('/', '.')}' to type '{type.FullName}'.");
        }

        static object Construct(Type type, object[] args)
        {
            try
            {
                return Activator.CreateInstance(type, AnyInstance, null, args, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        // Values between managed code and the Java side.
        public static object ToManaged(object javaValue, Type type) =>
            javaValue is JObject ? GetObject(Handle(javaValue), type) : javaValue;

        public static object ToJava(object value) => value is IJavaObject peer ? Deref(peer.Handle) : value;

        // The arguments of a JNI call, read as its signature says ("name.(args)ret" or a constructor's "(args)V").
        public static unsafe object[] Decode(string encoded, JniArgumentValue* p)
        {
            var types = ParameterTypes(encoded);
            var args = new object[types.Count];
            for (int i = 0; i < args.Length; i++)
                args[i] = types[i] switch
                {
                    'Z' => p[i].z,
                    'B' => p[i].b,
                    'C' => p[i].c,
                    'S' => p[i].s,
                    'I' => p[i].i,
                    'J' => p[i].j,
                    'F' => p[i].f,
                    'D' => p[i].d,
                    _ => Deref(p[i].l),
                };
            return args;
        }

        static List<char> ParameterTypes(string encoded)
        {
            var types = new List<char>();
            for (int i = encoded.IndexOf('(') + 1; encoded[i] != ')'; i++)
            {
                int start = i;
                while (encoded[i] == '[')
                    i++;
                if (encoded[i] == 'L')
                    i = encoded.IndexOf(';', i);
                types.Add(encoded[start] == '[' ? 'L' : encoded[start]);
            }
            return types;
        }
    }
}
