// Stand-in for Mono.Android (Android.Runtime Java collections, not served here): java.util lists, maps and sets
// as peers that hold their items in managed memory. ToLocalJniHandle gives a managed collection a local handle
// (DeleteLocalRef drops it), FromJniHandle reads it back as a peer holding a copy; a handle the stand-in did not
// make reads as a new, empty collection.
using System;
using System.Collections;
using System.Collections.Generic;
using Java.Interop;

namespace Android.Runtime
{
	static class JavaCollectionHandles
	{
		public static TPeer? From<TPeer, TItems> (IntPtr handle, JniHandleOwnership transfer, Func<TItems, TPeer> copy) where TPeer : Java.Lang.Object
			=> handle == IntPtr.Zero ? null : JniHandles.Get (handle) switch {
				TPeer peer => peer,
				TItems items and not string => copy (items),
				_ => (TPeer) Activator.CreateInstance (typeof (TPeer), handle, transfer)!,
			};

		/// <summary>
		/// A collection that is already a peer gives back its own Handle here; the Mono.Android
		/// binding makes a new local reference to it instead.
		/// </summary>
		public static IntPtr To (object? items)
			=> items == null ? IntPtr.Zero : items is Java.Lang.Object peer ? peer.Handle : JniHandles.Add (items);
	}

	[Register ("java/util/Collection", DoNotGenerateAcw = true)]
	public class JavaCollection<T> : Java.Lang.Object, ICollection<T>
	{
		protected readonly ICollection<T> Items;

		protected JavaCollection (ICollection<T> store) { Items = store; }
		protected JavaCollection (ICollection<T> store, IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { Items = store; }
		public JavaCollection (IntPtr handle, JniHandleOwnership transfer) : this (new List<T> (), handle, transfer) { }
		public JavaCollection (IEnumerable<T> items) : this (new List<T> (items)) { }

		public int Count => Items.Count;
		public bool IsReadOnly => false;
		public void Add (T item) => Items.Add (item);
		public void Clear () => Items.Clear ();
		public bool Contains (T item) => Items.Contains (item);
		public void CopyTo (T [] array, int arrayIndex) => Items.CopyTo (array, arrayIndex);
		public bool Remove (T item) => Items.Remove (item);
		public IEnumerator<T> GetEnumerator () => Items.GetEnumerator ();
		IEnumerator IEnumerable.GetEnumerator () => Items.GetEnumerator ();

		public static ICollection<T>? FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JavaCollectionHandles.From<JavaCollection<T>, IEnumerable<T>> (handle, transfer, items => new JavaCollection<T> (items));
		public static IntPtr ToLocalJniHandle (ICollection<T>? items) => JavaCollectionHandles.To (items);
	}

	[Register ("java/util/HashSet", DoNotGenerateAcw = true)]
	public class JavaSet<T> : JavaCollection<T>
	{
		public JavaSet (IntPtr handle, JniHandleOwnership transfer) : base (new HashSet<T> (), handle, transfer) { }
		public JavaSet (IEnumerable<T> items) : base (new HashSet<T> (items)) { }

		public static new ICollection<T>? FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JavaCollectionHandles.From<JavaSet<T>, IEnumerable<T>> (handle, transfer, items => new JavaSet<T> (items));
		public static new IntPtr ToLocalJniHandle (ICollection<T>? items) => JavaCollectionHandles.To (items);
	}

	[Register ("java/util/ArrayList", DoNotGenerateAcw = true)]
	public class JavaList<T> : JavaCollection<T>, IList<T>
	{
		List<T> List => (List<T>) Items;

		public JavaList (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public JavaList (IEnumerable<T> items) : base (items) { }

		public T this [int index] { get => List [index]; set => List [index] = value; }
		public int IndexOf (T item) => List.IndexOf (item);
		public void Insert (int index, T item) => List.Insert (index, item);
		public void RemoveAt (int index) => List.RemoveAt (index);

		public static new IList<T>? FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JavaCollectionHandles.From<JavaList<T>, IEnumerable<T>> (handle, transfer, items => new JavaList<T> (items));
		public static IntPtr ToLocalJniHandle (IList<T>? items) => JavaCollectionHandles.To (items);
	}

	[Register ("java/util/ArrayList", DoNotGenerateAcw = true)]
	public class JavaList : Java.Lang.Object, IList
	{
		readonly ArrayList items;

		public JavaList (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { items = new ArrayList (); }
		public JavaList (IEnumerable items) { this.items = new ArrayList (); foreach (var item in items) this.items.Add (item); }

		public object? this [int index] { get => items [index]; set => items [index] = value; }
		public bool IsFixedSize => false;
		public bool IsReadOnly => false;
		public int Count => items.Count;
		public bool IsSynchronized => false;
		public object SyncRoot => items.SyncRoot;
		public int Add (object? value) => items.Add (value);
		public void Clear () => items.Clear ();
		public bool Contains (object? value) => items.Contains (value);
		public int IndexOf (object? value) => items.IndexOf (value);
		public void Insert (int index, object? value) => items.Insert (index, value);
		public void Remove (object? value) => items.Remove (value);
		public void RemoveAt (int index) => items.RemoveAt (index);
		public void CopyTo (Array array, int index) => items.CopyTo (array, index);
		public IEnumerator GetEnumerator () => items.GetEnumerator ();

		public static IList? FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JavaCollectionHandles.From<JavaList, IEnumerable> (handle, transfer, items => new JavaList (items));
		public static IntPtr ToLocalJniHandle (IList? items) => JavaCollectionHandles.To (items);
	}

	[Register ("java/util/HashMap", DoNotGenerateAcw = true)]
	public class JavaDictionary<K, V> : Java.Lang.Object, IDictionary<K, V> where K : notnull
	{
		readonly Dictionary<K, V> items;

		public JavaDictionary (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { items = new Dictionary<K, V> (); }
		public JavaDictionary (IDictionary<K, V> items) { this.items = new Dictionary<K, V> (items); }

		public V this [K key] { get => items [key]; set => items [key] = value; }
		public ICollection<K> Keys => items.Keys;
		public ICollection<V> Values => items.Values;
		public int Count => items.Count;
		public bool IsReadOnly => false;
		public void Add (K key, V value) => items.Add (key, value);
		public void Add (KeyValuePair<K, V> item) => items.Add (item.Key, item.Value);
		public void Clear () => items.Clear ();
		public bool Contains (KeyValuePair<K, V> item) => ((ICollection<KeyValuePair<K, V>>) items).Contains (item);
		public bool ContainsKey (K key) => items.ContainsKey (key);
		public void CopyTo (KeyValuePair<K, V> [] array, int arrayIndex) => ((ICollection<KeyValuePair<K, V>>) items).CopyTo (array, arrayIndex);
		public bool Remove (K key) => items.Remove (key);
		public bool Remove (KeyValuePair<K, V> item) => ((ICollection<KeyValuePair<K, V>>) items).Remove (item);
		public bool TryGetValue (K key, out V value) => items.TryGetValue (key, out value!);
		public IEnumerator<KeyValuePair<K, V>> GetEnumerator () => items.GetEnumerator ();
		IEnumerator IEnumerable.GetEnumerator () => items.GetEnumerator ();

		public static IDictionary<K, V>? FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JavaCollectionHandles.From<JavaDictionary<K, V>, IDictionary<K, V>> (handle, transfer, items => new JavaDictionary<K, V> (items));
		public static IntPtr ToLocalJniHandle (IDictionary<K, V>? items) => JavaCollectionHandles.To (items);
	}

	[Register ("java/util/HashMap", DoNotGenerateAcw = true)]
	public class JavaDictionary : Java.Lang.Object, IDictionary
	{
		readonly Hashtable items;

		public JavaDictionary (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { items = new Hashtable (); }
		public JavaDictionary (IDictionary items) { this.items = new Hashtable (items); }

		public object? this [object key] { get => items [key]; set => items [key] = value; }
		public ICollection Keys => items.Keys;
		public ICollection Values => items.Values;
		public bool IsFixedSize => false;
		public bool IsReadOnly => false;
		public int Count => items.Count;
		public bool IsSynchronized => false;
		public object SyncRoot => items.SyncRoot;
		public void Add (object key, object? value) => items.Add (key, value);
		public void Clear () => items.Clear ();
		public bool Contains (object key) => items.Contains (key);
		public void Remove (object key) => items.Remove (key);
		public void CopyTo (Array array, int index) => items.CopyTo (array, index);
		public IDictionaryEnumerator GetEnumerator () => items.GetEnumerator ();
		IEnumerator IEnumerable.GetEnumerator () => items.GetEnumerator ();

		public static IDictionary? FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JavaCollectionHandles.From<JavaDictionary, IDictionary> (handle, transfer, items => new JavaDictionary (items));
		public static IntPtr ToLocalJniHandle (IDictionary? items) => JavaCollectionHandles.To (items);
	}
}
