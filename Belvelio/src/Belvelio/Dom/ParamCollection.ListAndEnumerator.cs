using System;
using System.Collections;

namespace Belvelio.Dom {

/// <summary>
/// This is a custom collection. 
/// It is implemented as a wrapper-class for a typed array.
/// The collection has support for Read Only & Synchronization.
/// </summary>
[Serializable]
public partial class ParamCollection : CSharpGraph, ICollection, IList, ICloneable, IEnumerable 
{
	/// <summary>
	/// Starting size of the array and the size used again after Clear or after Capacity is set to
	/// zero.
	/// </summary>
	private static byte DEFAULT_CAPACITY = 2;
	private Param[] m_array;
	/// <summary>
	/// Number of slots in use; slots from this index to the end of the array are unused.
	/// </summary>
	private int m_count;
	[NonSerialized]
	private int m_version;
	public override GraphTypes GraphType
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return GraphTypes.ParamCollection; }
	}

	/// <summary>
	/// Creates a Thread-Safe Wrapper for this collection.
	/// This prevents the collection from concurrent reads and writes i.e. locks the entire collection
	/// when it is being modified and prevents it from being read while modified.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static ParamCollection Synchronized (ParamCollection list) 
	{
		// Checked before wrapping so the failure names the argument instead of surfacing later
		// inside a forwarded call.
		if (list == null)
			throw new ArgumentNullException("list");
		return new SyncParamCollection(list);
	} // Synchronized


	/// <summary>
	/// Creates a Read-Only Wrapper for this collection.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static ParamCollection ReadOnly (ParamCollection list) 
	{
		if (list == null)
			throw new ArgumentNullException("list");
		return new ReadOnlyParamCollection(list);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public ParamCollection() 
	{
		m_array = new Param[DEFAULT_CAPACITY];
	} // Constructor
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public ParamCollection(int capacity) 
	{
		// A capacity of zero is allowed; EnsureCapacity then grows it to DEFAULT_CAPACITY on the
		// first Add.
		m_array = new Param[capacity];
	} // Constructor
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public ParamCollection(ParamCollection c) 
	{
		// Sized to the source count so AddRange fits without growing; items are copied, not the
		// source array.
		m_array = new Param[c.Count];
		AddRange(c);
	} // Constructor
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public ParamCollection(Param[] a) 
	{
		m_array = new Param[a.Length];
		AddRange(a);
	} // Constructor
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected ParamCollection(Tag t) 
	{
		// Wrapper subclasses keep their data in another collection, so no array is allocated here.
		m_array = null;
	} // Constructor


	/// <summary>
	/// Returns number of items in the collection.
	/// </summary>
	public virtual int Count
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return m_count; }
	} // Count
	/// <summary>
	/// Copies collection of elements to an array.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void CopyTo(Param[] array) 
	{
		CopyTo(array, 0);
	} // CopyTo
	/// <summary>
	/// Copies collection of elements to an array starting from start.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void CopyTo(Param[] array, int start) 
	{
		// GetUpperBound(0) + 1 is the destination length; for example 3 items into a length 5
		// array need start of 2 or less.
		if (m_count > array.GetUpperBound(0) + 1 - start)
			throw new ArgumentException("Destination array was not long enough.");
		// Only the first m_count slots are copied, never the unused tail of the array.
		System.Array.Copy(m_array, 0, array, start, m_count);
	} // CopyTo
	/// <summary>
	/// Returns True if the collection is synchronized i.e. thread safe.
	/// </summary>
	public virtual bool IsSynchronized
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return m_array.IsSynchronized; }
	} // IsSynchronized
	/// <summary>
	/// Returns the root object for syncrhonization.
	/// </summary>
	public virtual object SyncRoot
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return this; }
	} // SyncRoot
	/// <summary>
	/// This is the main access method for this collection.
	/// The method allows get and set operations. 
	/// </summary>
	public virtual Param this [int index] 
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get 
		{
			ValidateIndex(index); // throws
			return m_array[index];
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set 
		{
			ValidateIndex(index); // throws
			// The version is bumped before the store, so live enumerators fail on their next
			// MoveNext.
			++m_version;
			m_array[index] = value;
		}
	} // this
	/// <summary>
	/// Adds an element to the end of the collection.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual int Add(Param item) 
	{
		// The array grows only when full; for example with 2 slots in use out of 2, capacity
		// doubles to 4.
		if (m_count == m_array.Length) EnsureCapacity(m_count + 1);
		m_array[m_count] = item;
		m_version++;
		// Returns the index the item was stored at, then counts it.
		return m_count++;
	} // Add
	/// <summary>
	/// Clears the collection.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void Clear() 
	{
		++m_version;
		// A fresh array replaces the old one instead of clearing it, so the old slots' references
		// are released together.
		m_array = new Param[DEFAULT_CAPACITY];
		m_count = 0;
	} // Clear
	/// <summary>
	/// Clones the collection.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual object Clone() 
	{
		// The clone gets its own array sized to the count, so later changes to either collection
		// do not affect the other; the Param items themselves are shared.
		ParamCollection newColl = new ParamCollection(Count);
		CopyTo(newColl.m_array, 0);
		newColl.m_count = newColl.m_array.Length;
		// The version is copied along with the items, so the clone starts from the same version
		// number as the source.
		newColl.m_version = m_version;
		return newColl;
	} // Clone
	/// <summary>
	/// Returns True if the given element is found in the collection.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual bool Contains(Param item) 
	{
		for (int i=0; i != m_count; ++i)
			if (m_array[i].Equals(item))
				return true;
		return false;
	} // Contains
	/// <summary>
	/// Returns the index of the given element in the collection or -1 if the element is not found.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual int IndexOf(Param item) 
	{
		for (int i=0; i != m_count; ++i)
			if (m_array[i].Equals(item))
				return i;
		return -1;
	} // IndexOf
	/// <summary>
	/// Inserts the given element in the collection at the specified index.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void Insert(int index, Param item) 
	{
		// Passing true allows index equal to Count, which appends at the end.
		ValidateIndex(index, true); // throws
		if (m_count == m_array.Length) EnsureCapacity(m_count + 1);
		if (index < m_count) 
		{
			// Shifts the tail right by one to open the slot; for example inserting at 1 with 4
			// items moves items 1 to 3 into slots 2 to 4.
			System.Array.Copy(m_array, index, m_array, index + 1, m_count - index);
		} // if
		m_array[index] = item;
		m_count++;
		m_version++;
	} // Insert
	/// <summary>
	/// Removes a given element from the collections.
	/// Throw an exception if the element cannot be found.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void Remove(Param item) 
	{
		// Only the first matching item is removed.
		int i = IndexOf(item);
		if (i < 0)
			throw new ArgumentException("Cannot remove the specified item because it was not found in the specified Collection.");
		++m_version;
		RemoveAt(i);
	} // Remove
	/// <summary>
	/// Removes the element at a specified index in the collection.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void RemoveAt(int index) 
	{
		ValidateIndex(index); // throws
		// The count is decreased first so it becomes the index of the last used slot, which is
		// cleared below.
		m_count--;
		// Shifts later items left by one; for example removing index 1 from 4 items moves items 2
		// and 3 into slots 1 and 2.
		if (index < m_count)
			System.Array.Copy(m_array, index + 1, m_array, index, m_count - index);
		// We can't set the deleted entry equal to null, because it might be a value type.
		// Instead, we'll create an empty single-element array of the right type and copy it 
		// over the entry we want to erase.
		Param[] temp = new Param[1];
		// Clears the now-unused last slot so the array holds no reference to the removed item.
		System.Array.Copy(temp, 0, m_array, m_count, 1);
		m_version++;
	} // RemoveAt
	/// <summary>
	/// Returns True if the collection is of fixed size.
	/// </summary>
	public virtual bool IsFixedSize
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return false; }
	} // IsFixedSize
	/// <summary>
	/// Returns True if the collection is Read- Only.
	/// </summary>
	public virtual bool IsReadOnly
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return false; }
	} // IsReadOnly
	/// <summary>
	/// Returns a strongly typed enumerator of all the elements in the collection.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual IParamCollectionEnumerator GetEnumerator() 
	{
		return new Enumerator(this);
	} // IEnumerator
	/// <summary>
	/// Returns the closed buffer size used for 
	/// data elements in the collection at any given time.
	/// </summary>
	public virtual int Capacity
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return m_array.Length; }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set 
		{
			// Capacity is never set below the count, so no stored item is lost.
			if (value < m_count)
				value = m_count;
			if (value != m_array.Length)
			{
				// A target of zero only happens when the collection is empty, and falls back to
				// DEFAULT_CAPACITY.
				if (value > 0) 
				{
					Param[] temp = new Param[value];
					// Only the used slots are copied into the new array.
					System.Array.Copy(m_array, temp, m_count);
					m_array = temp;
				}
				else
					m_array = new Param[DEFAULT_CAPACITY];
			}
		}
	} // Capacity
	/// <summary>
	/// Adds one collection to the end of another one.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual int AddRange(ParamCollection x) 
	{
		try
		{
			// The check uses greater-or-equal, so the array also grows when the new items would
			// fill it exactly.
			if (m_count + x.Count >= m_array.Length)
				EnsureCapacity(m_count + x.Count);
			// Copies from the source into the slots after the current last item; the count is
			// raised only after the copy has succeeded.
			x.CopyTo(m_array, m_count);
			m_count += x.Count;
			++m_version;
		}
		catch(Exception e)
		{
			#pragma warning disable 618
			// Exceptions are logged and not rethrown, so the caller receives the count as it
			// stands.
			Belvelio.Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
			#pragma warning restore 618
		}
		// Returns the new total count, not the index of the first added item.
		return m_count;
	} // AddRange
	/// <summary>
	/// Adds one array to the end of a collection.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual int AddRange(Param[] x) 
	{
		try
		{
			if (m_count + x.Length >= m_array.Length)
				EnsureCapacity(m_count + x.Length);
			// A null array throws inside the try and is logged; the count is left unchanged.
			System.Array.Copy(x, 0, m_array, m_count, x.Length);
			m_count += x.Length;
			++m_version;
		}
		catch(Exception e)
		{
			#pragma warning disable 618
			Belvelio.Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
			#pragma warning restore 618
		}
		return m_count;
	} // AddRange
	/// <summary>
	/// Trims the collection to the minimum capacity necessary to hold the number of selements.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void TrimToSize() 
	{
		// Setting Capacity to the count reallocates to exactly that size, or to DEFAULT_CAPACITY
		// when empty.
		Capacity = m_count;
	} // TrimToSize
	/// <summary>
	/// Validates whether a given index is within the bounds of the collection.
	/// Throws an exception if that's not the case.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void ValidateIndex(int i) 
	{
		ValidateIndex(i, false);
	} // ValidateIndex
	/// <summary>
	/// Validates whether a given index is within the bounds of the collection.
	/// Throws an exception if that's not the case.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void ValidateIndex(int i, bool allowEqualEnd) 
	{
		// Normal access allows 0 to Count minus 1; insertion also allows Count. With Count 0 the
		// normal maximum is -1, so every index is rejected.
		int max = (allowEqualEnd) ? (m_count) : (m_count - 1);
		if (i < 0 || i > max)
			throw new ArgumentOutOfRangeException("Index was out of range.  Must be " +
				"non-negative and less than the size of the collection.", (object)i, "Specified argument was out of the range " +
				"of valid values.");
	} // ValidateIndex
	/// <summary>
	/// Makes sure that the collection has at least a required capacity.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void EnsureCapacity(int min) 
	{
		// Doubling keeps appends cheap on average; an empty array starts at DEFAULT_CAPACITY
		// because doubling zero would stay zero.
		int new_capacity = (m_array.Length == 0) ? DEFAULT_CAPACITY : (m_array.Length * 2);
		// A single large AddRange may need more than double, so the requested minimum wins.
		if (new_capacity < min) new_capacity = min;
		Capacity = new_capacity;
	} // EnsureCapacity

	// Explicit Interface Implementations
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
	void ICollection.CopyTo(Array array, int start) 
	{
		// The cast throws InvalidCastException for arrays whose element type is not Param.
		CopyTo((Param[])array, start);
	} // ICollection.CopyTo
	object IList.this[int i] 
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return (object)this[i]; }
		// A value that is not a Param throws InvalidCastException before the collection is
		// changed.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { this[i] = (Param)value; }
	} // IList.this
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
	int IList.Add(object x) 
	{
		return Add((Param)x);
	} // IList.Add
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
	bool	IList.Contains(object x) 
	{
		return Contains((Param)x);
	} // IList.Contains
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
	int	 	IList.IndexOf(object x)  
	{
		return IndexOf((Param)x);
	} // IList.IndexOf
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
	void   	IList.Insert(int pos, object x)  
	{
		Insert(pos, (Param)x);
	} // IList.Insert
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
	void   	IList.Remove(object x) 
	{
		Remove((Param)x);
	} // IList.Remove
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
	void   	IList.RemoveAt(int pos) 
	{
		RemoveAt(pos);
	} // IList.RemoveAt
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
	IEnumerator IEnumerable.GetEnumerator()
	{
		// The concrete Enumerator implements both interfaces, so this cast always succeeds for the
		// base class.
		return (IEnumerator)GetEnumerator();
	} // IEnumerable.GetEnumerator	
	// Private stuff
	#region Enumerator Class
	private class Enumerator: IEnumerator, IParamCollectionEnumerator 
	{
		/// <summary>
		/// Reads go through the collection's indexer, so each Current call is checked against the
		/// current count.
		/// </summary>
		private ParamCollection m_collection;
		private int m_index;
		private int m_version;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal Enumerator(ParamCollection tc) 
		{
			m_collection = tc;
			m_index = -1;
			// A snapshot of the version taken now; any later change to the collection makes
			// MoveNext throw.
			m_version = tc.m_version;
		}
		public Param Current
		{
			// Before the first MoveNext or after the end, the index is out of range and the
			// indexer throws ArgumentOutOfRangeException.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return m_collection[m_index]; }
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool MoveNext() 
		{
			// The version is checked before advancing, so a modification during enumeration is
			// reported on the next step.
			if (m_version != m_collection.m_version)
				throw new System.InvalidOperationException("Collection was modified; enumeration operation may not execute.");
			++m_index;
			if (m_index >= m_collection.Count) return false;
			return true;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Reset() 
		{
			// Reset does not renew the version snapshot, so a modified collection still fails on
			// the next MoveNext.
			m_index = -1;
		}
		object IEnumerator.Current
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return Current; }
		}
	} // Enumerator
	#endregion Enumerator Class

}
public partial class ParamCollection 
{
	public interface IParamCollectionEnumerator 
	{
		Param Current {get;}
		bool MoveNext();
		void Reset();
	} // IEnumerator
} // ParamCollection

}
