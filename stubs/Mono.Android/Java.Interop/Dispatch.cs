// Stand-in for the JVM's method dispatch: a Java call on a Java object runs its Java side (JObject.Invoke), unless
// the object's managed peer overrides or implements the method in managed code. Then Java calls back into managed
// code through the binding's own n_* callback, found by the connector in the method's [Register]. As on a device,
// a binding's interface member registered without a connector has no native method for Java to call; the
// stand-in's own interfaces (whose invokers belong to bindings that are not here) are called directly.
using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Android.Runtime;

namespace JavaSide
{
    internal static partial class Jvm
    {
        public static object Call(object target, string encodedMember, params object[] args)
        {
            var obj = target as JObject ?? throw new NullReferenceException("Java call " + encodedMember + " on " + (target ?? "null"));
            var peer = obj.Peer;
            var managed = peer == null ? null : routes.GetOrAdd((peer.GetType(), encodedMember), key => FindManaged(key.Item1, key.Item2));
            return managed != null ? managed.Invoke(obj, args) : obj.Invoke(encodedMember, args);
        }

        public static object CallNonvirtual(object target, string encodedMember, object[] args) => ((JObject)target).Invoke(encodedMember, args);

        static readonly ConcurrentDictionary<(Type, string), ManagedMethod> routes = new ConcurrentDictionary<(Type, string), ManagedMethod>();

        static ManagedMethod FindManaged(Type type, string encodedMember)
        {
            const BindingFlags declared = AnyInstance | BindingFlags.DeclaredOnly;
            var dot = encodedMember.IndexOf('.');
            var (name, signature) = (encodedMember.Substring(0, dot), encodedMember.Substring(dot + 1));
            for (var t = type; t != null; t = t.BaseType)
            {
                if (!IsBound(t))
                    continue;
                foreach (var method in t.GetMethods(declared))
                    if (Registered(method, name, signature) is RegisterAttribute register)
                    {
                        var implementation = MostDerived(type, method);
                        return IsBound(implementation.DeclaringType) ? null : new ManagedMethod(register.Connector, t, implementation);
                    }
            }
            foreach (var iface in type.GetInterfaces())
                foreach (var method in iface.GetMethods())
                    if (Registered(method, name, signature) is RegisterAttribute register)
                    {
                        var map = type.GetInterfaceMap(iface);
                        var implementation = map.TargetMethods[Array.IndexOf(map.InterfaceMethods, method)];
                        if (IsBound(implementation.DeclaringType))
                            return null;
                        if (string.IsNullOrEmpty(register.Connector) && iface.Assembly != typeof(Jvm).Assembly)
                            throw new Java.Lang.Throwable("java.lang.UnsatisfiedLinkError: no native method for " + iface.FullName + "." + encodedMember);
                        return new ManagedMethod(register.Connector, iface, implementation);
                    }
            return null;
        }

        static RegisterAttribute Registered(MethodInfo method, string name, string signature) =>
            method.GetCustomAttribute<RegisterAttribute>() is RegisterAttribute r && r.Name == name && r.Signature == signature ? r : null;

        static MethodInfo MostDerived(Type type, MethodInfo method)
        {
            var definition = method.GetBaseDefinition();
            for (var t = type; t != method.DeclaringType; t = t.BaseType)
                foreach (var candidate in t.GetMethods(AnyInstance | BindingFlags.DeclaredOnly))
                    if (candidate.Name == method.Name && candidate.GetBaseDefinition() is var d && d.MetadataToken == definition.MetadataToken && d.Module == definition.Module)
                        return candidate;
            return method;
        }

        sealed class ManagedMethod
        {
            readonly Delegate callback;
            readonly MethodInfo implementation;

            public ManagedMethod(string connector, Type declaringType, MethodInfo implementation)
            {
                this.implementation = implementation;
                if (string.IsNullOrEmpty(connector))
                    return;
                var parts = connector.Split(':', 2);
                var type = parts.Length == 2 ? Type.GetType(parts[1].Replace('/', '+'), true) : declaringType;
                var getHandler = type.GetMethod(parts[0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                callback = (Delegate)getHandler.Invoke(null, null);
            }

            public object Invoke(JObject self, object[] args)
            {
                try
                {
                    if (callback != null)
                    {
                        var native = new object[args.Length + 2];
                        // On a device, a callback's first argument is the JNIEnv pointer and its
                        // second a JNI reference to the object; here the first is zero and the
                        // second is the object's own handle.
                        native[0] = IntPtr.Zero;
                        native[1] = Handle(self);
                        for (int i = 0; i < args.Length; i++)
                            native[i + 2] = args[i] == null || args[i] is JObject || args[i] is string ? Handle(args[i]) : args[i];
                        var result = callback.DynamicInvoke(native);
                        return result is IntPtr handle ? Deref(handle) : result;
                    }
                    var parameters = implementation.GetParameters();
                    var managed = new object[args.Length];
                    for (int i = 0; i < args.Length; i++)
                        managed[i] = ToManaged(args[i], parameters[i].ParameterType);
                    return ToJava(implementation.Invoke(self.Peer, managed));
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    throw;
                }
            }
        }
    }
}
