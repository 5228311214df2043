// Stand-in for Android.Runtime.JNIEnv and JValue (Mono.Android): the JNI functions the bindings call, on the
// JVM stand-in's handle table. References are the objects' own handles, so there is nothing to free.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Java.Interop;
using JavaSide;

namespace Android.Runtime
{
    [StructLayout(LayoutKind.Explicit)]
    public struct JValue
    {
        [FieldOffset(0)] int i;
        [FieldOffset(0)] double d;
        [FieldOffset(0)] IntPtr l;

        public JValue(int value) { this = default; i = value; }
        public JValue(double value) { this = default; d = value; }
        public JValue(IntPtr value) { this = default; l = value; }
    }

    public static class JNIEnv
    {
        public static IntPtr ToLocalJniHandle(IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;

        public static IntPtr NewGlobalRef(IntPtr jobject) => jobject;

        public static void DeleteLocalRef(IntPtr jobject)
        {
        }

        public static void DeleteGlobalRef(IntPtr jobject)
        {
        }

        public static IntPtr GetObjectClass(IntPtr jobject) => Jvm.Handle(((JObject)Jvm.Deref(jobject)).Class);

        public static bool IsInstanceOf(IntPtr jobject, IntPtr clazz) =>
            Jvm.Deref(jobject) is JObject obj && obj.Class.IsAssignableTo(((JClass)Jvm.Deref(clazz)).Name);

        public static string GetClassNameFromInstance(IntPtr jobject) =>
            (Jvm.Deref(jobject) is JObject obj ? obj.Class.Name : "java/lang/String").Replace('/', '.');

        // The Java name of a type: that of the nearest type with a [Register].
        public static string GetJniName(Type type)
        {
            for (var t = type; t != null; t = t.BaseType)
                if (t.GetCustomAttribute<RegisterAttribute>(false) is RegisterAttribute register)
                    return register.Name;
            return "java/lang/Object";
        }

        /// <summary>
        /// The class handle is ignored and nothing is looked up, so any name and signature get an
        /// id; Mono.Android's GetMethodID looks the method up in that class and throws when it is
        /// missing.
        /// </summary>
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => Jvm.MethodId(name + "." + signature);

        public static IntPtr NewString(string text) => Jvm.Handle(text);

        /// <summary>
        /// The transfer argument is ignored here; in Mono.Android, TransferLocalRef makes GetString
        /// delete the local reference after reading it.
        /// </summary>
        public static string GetString(IntPtr value, JniHandleOwnership transfer) => (string)Jvm.Deref(value);

        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) => CallObjectMethod(jobject, jmethod, null);

        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Jvm.Handle(Call(jobject, jmethod, parms));

        public static unsafe int CallIntMethod(IntPtr jobject, IntPtr jmethod) => (int)Call(jobject, jmethod, null);

        public static unsafe bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod) => (bool)Call(jobject, jmethod, null);

        public static unsafe bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => (bool)Call(jobject, jmethod, parms);

        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod) => Call(jobject, jmethod, null);

        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Call(jobject, jmethod, parms);

        // JValue and JniArgumentValue share one 8-byte layout.
        static unsafe object Call(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            var member = Jvm.MethodName(jmethod);
            return Jvm.Call(Jvm.Deref(jobject), member, Jvm.Decode(member, (JniArgumentValue*)parms));
        }
    }
}
