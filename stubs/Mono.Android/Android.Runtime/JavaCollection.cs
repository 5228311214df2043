// Stand-in for Android.Runtime.JavaCollection, JavaCollection<T> and JavaSet (Mono.Android): managed views of
// Java collections (a set is read as any collection). A managed collection handed to Java is copied into a new java.util.ArrayList or HashSet.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using JavaSide;

namespace Android.Runtime
{
    [Register("java/util/Collection", DoNotGenerateAcw = true)]
    public class JavaCollection : global::Java.Lang.Object, ICollection
    {
        public JavaCollection(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        internal JCollection Source => Jvm.Java<JCollection>(this);
        public int Count => Source.Items.Count;
        public bool IsSynchronized => false;
        public object SyncRoot => this;

        public void CopyTo(Array array, int index)
        {
            foreach (var item in this)
                array.SetValue(item, index++);
        }

        public IEnumerator GetEnumerator()
        {
            // This enumerates a snapshot of the items, so changing the collection during a loop
            // does not disturb the loop; Mono.Android's enumerator walks a Java iterator, which
            // for collections such as ArrayList throws ConcurrentModificationException on such a
            // change.
            foreach (var item in Source.Items.ToArray())
                yield return Jvm.ToManaged(item, typeof(global::Java.Lang.Object));
        }

        public static ICollection FromJniHandle(IntPtr handle, JniHandleOwnership transfer) =>
            handle == IntPtr.Zero ? null : Jvm.PeerOf(handle) as ICollection ?? new JavaCollection(handle, transfer);

        public static IntPtr ToLocalJniHandle(ICollection items) =>
            items == null ? IntPtr.Zero : items is global::Java.Lang.Object o ? o.Handle : Jvm.Handle(new JArrayList(items.Cast<object>().Select(Jvm.ToJava)));
    }

    [Register("java/util/Collection", DoNotGenerateAcw = true)]
    public class JavaCollection<T> : JavaCollection, ICollection<T>
    {
        public JavaCollection(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public bool IsReadOnly => Source.ReadOnly;
        public void Add(T item) => Source.Modifiable.Add(Jvm.ToJava(item));
        public void Clear() => Source.Modifiable.Clear();
        public bool Contains(T item) => Source.Items.Contains(Jvm.ToJava(item));
        public bool Remove(T item) => Source.Modifiable.Remove(Jvm.ToJava(item));

        public void CopyTo(T[] array, int arrayIndex)
        {
            foreach (var item in this)
                array[arrayIndex++] = item;
        }

        public new IEnumerator<T> GetEnumerator()
        {
            foreach (var item in Source.Items.ToArray())
                yield return (T)Jvm.ToManaged(item, typeof(T));
        }

        public static new ICollection<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) =>
            handle == IntPtr.Zero ? null : Jvm.PeerOf(handle) as ICollection<T> ?? new JavaCollection<T>(handle, transfer);

        public static IntPtr ToLocalJniHandle(ICollection<T> items) =>
            items == null ? IntPtr.Zero : items is global::Java.Lang.Object o ? o.Handle : Jvm.Handle(new JArrayList(items.Select(i => Jvm.ToJava(i))));
    }

    [Register("java/util/HashSet", DoNotGenerateAcw = true)]
    public class JavaSet : JavaCollection
    {
        public JavaSet(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public static new ICollection FromJniHandle(IntPtr handle, JniHandleOwnership transfer) =>
            handle == IntPtr.Zero ? null : Jvm.PeerOf(handle) as ICollection ?? new JavaSet(handle, transfer);

        public static new IntPtr ToLocalJniHandle(ICollection items) =>
            items == null ? IntPtr.Zero : items is global::Java.Lang.Object o ? o.Handle : Jvm.Handle(new JHashSet(items.Cast<object>().Select(Jvm.ToJava)));
    }
}
