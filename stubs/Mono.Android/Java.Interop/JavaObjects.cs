// Stand-in for the Java side of java.lang and java.util: Java objects as C# objects. A Java-side class is a JObject
// subclass marked [JavaClass]; its C# constructor is its Java constructor, and Invoke runs its Java methods by
// their JNI ids ("name.(args)ret"). Java.util collections hold Java values (JObjects, strings, boxed primitives).
using System;
using System.Collections.Generic;
using System.Linq;

namespace JavaSide
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    internal sealed class JavaClassAttribute : Attribute
    {
        public JavaClassAttribute(string name, params string[] interfaces)
        {
            Name = name;
            Interfaces = interfaces;
        }

        public string Name { get; }
        public string[] Interfaces { get; }
    }

    [JavaClass("java/lang/Object")]
    internal class JObject
    {
        JClass cls;

        public JClass Class
        {
            get => cls ??= Jvm.ClassOf(GetType());
            set => cls = value;
        }

        // The managed object standing for this one (Java.Lang.Object and its subclasses), if any.
        public Android.Runtime.IJavaObject Peer { get; set; }

        public virtual object Invoke(string encodedMember, object[] args) =>
            throw new MissingMethodException($"java.lang.NoSuchMethodError: {Class.Name.Replace('/', '.')}.{encodedMember}");

        public override string ToString() => Class.Name.Replace('/', '.') + "@" + GetHashCode().ToString("x");
    }

    [JavaClass("java/lang/Class")]
    internal sealed class JClass : JObject
    {
        public JClass(string name, JClass super, string[] interfaces, Type implementation)
        {
            Name = name;
            Super = super;
            Interfaces = interfaces;
            this.implementation = implementation;
        }

        readonly Type implementation;
        public string Name { get; }
        public JClass Super { get; }
        public string[] Interfaces { get; }

        // The C# type that runs this class's Java side: its own, or its nearest superclass's.
        public Type ImplementationType => implementation ?? Super?.ImplementationType;

        public bool IsAssignableTo(string name)
        {
            for (var c = this; c != null; c = c.Super)
                if (c.Name == name || c.Interfaces.Any(i => Jvm.FindClass(i).IsAssignableTo(name)))
                    return true;
            return false;
        }

        public override string ToString() => "class " + Name.Replace('/', '.');
    }

    internal abstract class JCollection : JObject
    {
        protected JCollection(ICollection<object> items, bool readOnly)
        {
            Items = items;
            ReadOnly = readOnly;
        }

        public ICollection<object> Items { get; }
        public bool ReadOnly { get; }

        public ICollection<object> Modifiable => ReadOnly ? throw new Java.Lang.UnsupportedOperationException() : Items;
    }

    [JavaClass("java/util/ArrayList", "java/util/List", "java/util/Collection")]
    internal sealed class JArrayList : JCollection
    {
        public JArrayList(IEnumerable<object> items = null) : base(new List<object>(items ?? Enumerable.Empty<object>()), false) { }
    }

    [JavaClass("java/util/HashSet", "java/util/Set", "java/util/Collection")]
    internal sealed class JHashSet : JCollection
    {
        public JHashSet(IEnumerable<object> items = null) : base(new HashSet<object>(items ?? Enumerable.Empty<object>()), false) { }
    }

    // Collections.unmodifiableCollection: a read-only view of a live collection.
    [JavaClass("java/util/Collections$UnmodifiableCollection", "java/util/Collection")]
    internal sealed class JUnmodifiableCollection : JCollection
    {
        public JUnmodifiableCollection(ICollection<object> of) : base(of, true) { }
    }
}
