// Stand-in for Java.Interop (Java.Interop.dll): the peer members, references and JNI values the bindings call.
// A call goes to the JVM stand-in (JavaSide.Jvm), which runs the Java side or calls a managed override back.
using System;
using System.Runtime.InteropServices;
using JavaSide;

namespace Java.Interop
{
    public interface IJavaPeerable : IDisposable
    {
        JniObjectReference PeerReference { get; }
        JniPeerMembers JniPeerMembers { get; }
    }

    public struct JniObjectReference
    {
        /// <summary>
        /// The handle is a key into Jvm's object table and carries no reference kind (local,
        /// global, weak), unlike Java.Interop's references.
        /// </summary>
        public JniObjectReference(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }
    }

    [StructLayout(LayoutKind.Explicit)]
    public struct JniArgumentValue
    {
        [FieldOffset(0)] internal bool z;
        [FieldOffset(0)] internal sbyte b;
        [FieldOffset(0)] internal char c;
        [FieldOffset(0)] internal short s;
        [FieldOffset(0)] internal int i;
        [FieldOffset(0)] internal long j;
        [FieldOffset(0)] internal float f;
        [FieldOffset(0)] internal double d;
        [FieldOffset(0)] internal IntPtr l;

        /// <summary>
        /// Only bool, int, float, double and IntPtr values can be passed in, whereas Java.Interop
        /// also takes the other primitives and object references.
        /// </summary>
        public JniArgumentValue(bool value) { this = default; z = value; }
        public JniArgumentValue(int value) { this = default; i = value; }
        public JniArgumentValue(float value) { this = default; f = value; }
        public JniArgumentValue(double value) { this = default; d = value; }
        public JniArgumentValue(IntPtr value) { this = default; l = value; }
    }

    public sealed class JniType
    {
        public JniType(string classname)
        {
            Name = classname;
            // Any name gives a class here (Jvm.FindClass makes one for an unknown name), where
            // Java.Interop's JniType fails on a class that does not exist.
            PeerReference = new JniObjectReference(Jvm.Handle(Jvm.FindClass(classname)));
        }

        public string Name { get; }
        public JniObjectReference PeerReference { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method)]
    public sealed class JavaTypeParametersAttribute : Attribute
    {
        public JavaTypeParametersAttribute(string[] typeParameters)
        {
            TypeParameters = typeParameters;
        }

        public string[] TypeParameters { get; }
    }

    public class JniPeerMembers
    {
        JniType jniPeerType;

        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            InstanceMethods = new JniInstanceMethods(this);
        }

        public string JniPeerTypeName { get; }
        public Type ManagedPeerType { get; }
        public JniType JniPeerType => jniPeerType ??= new JniType(JniPeerTypeName);
        public JniInstanceMethods InstanceMethods { get; }

        public sealed class JniInstanceMethods
        {
            readonly JniPeerMembers members;

            internal JniInstanceMethods(JniPeerMembers members)
            {
                this.members = members;
            }

            // The Java object is made here; the stand-in has no separate constructor call to finish.
            public unsafe JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
            {
                return new JniObjectReference(Jvm.NewObject(declaringType, Jvm.Decode(constructorSignature, parameters)));
            }

            public unsafe void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
            {
            }

            public unsafe void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
                Invoke(encodedMember, self, parameters);
            }

            public unsafe bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
                return (bool)Invoke(encodedMember, self, parameters);
            }

            public unsafe int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
                return (int)Invoke(encodedMember, self, parameters);
            }

            public unsafe JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
                return new JniObjectReference(Jvm.Handle(Invoke(encodedMember, self, parameters)));
            }

            // Virtual when self is the bound type itself; a managed subclass gets here only through base.X(),
            // which runs the Java class's own method (else it would call its override again).
            unsafe object Invoke(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
                var target = Jvm.Deref(self.PeerReference.Handle);
                var args = Jvm.Decode(encodedMember, parameters);
                return self.GetType() == members.ManagedPeerType
                    ? Jvm.Call(target, encodedMember, args)
                    : Jvm.CallNonvirtual(target, encodedMember, args);
            }
        }
    }
}
