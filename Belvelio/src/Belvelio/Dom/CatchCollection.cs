/*
 * Keeps Catch items in a growable array with a separate count, works like a typed ArrayList, and
 * exposes them through both typed members and the non-generic IList and ICollection interfaces.
 * Every change bumps a version number, and the nested enumerator checks it on each MoveNext, so
 * changing the list during enumeration throws. Synchronized and ReadOnly wrap an existing list in
 * nested subclasses that hold no array of their own and pass each call to that list. The first
 * puts a reader or writer lock around each call, and the second throws NotSupportedException on
 * every change. Growth goes through EnsureCapacity and the Capacity setter.
 */
using System;
using System.Runtime.Serialization;
using System.Threading;
using System.Collections;
using System.Reflection;


using Belvelio;


namespace Belvelio.Dom
{
	/// <summary>
	/// Serialization writes the array and the count, but not the version, so a deserialized list
	/// starts its version at zero. Items live in m_array[0..m_count); slots past m_count are spare
	/// capacity.
	/// </summary>
	[Serializable()]
	public class CatchCollection : CSharpGraph, ICollection, IList, ICloneable

	{
		/// <summary>
		/// Reports which kind of CSharpGraph node this is, as a fixed enum value.
		/// </summary>
		public override GraphTypes GraphType
		{
			get { return GraphTypes.CatchCollection; }
		}
		#region static

		/// <summary>
		/// Returns a wrapper that guards each call with its own ReaderWriterLock, with reader locks
		/// for queries and writer locks for changes. Only calls made through the wrapper take that
		/// lock; the list passed in can still be reached directly without it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static CatchCollection Synchronized(CatchCollection list)

		{
			if (list == null)
				throw new ArgumentNullException("list");
			return new SyncCatchCollection(list);
		}


		/// <summary>
		/// Returns a live read-only view: reads go to the wrapped list, so later changes to it show
		/// through, while every changing member of the view throws NotSupportedException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static CatchCollection ReadOnly(CatchCollection list)

		{
			if (list == null)
				throw new ArgumentNullException("list");
			return new ReadOnlyCatchCollection(list);
		}


		#endregion

		#region statics and contstants

		/// <summary>
		/// Starting size of the array, and also the size used when Clear or the Capacity setter
		/// would otherwise leave an empty array.
		/// </summary>
		private const byte DEFAULT_CAPACITY = 2;

		#endregion

		#region constructors
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public CatchCollection()

		{
			m_array = new Catch [DEFAULT_CAPACITY];
		}


		/// <summary>
		/// A negative capacity fails when the array is allocated, which throws OverflowException;
		/// zero is allowed, and the first Add then grows the array to DEFAULT_CAPACITY.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public CatchCollection(int capacity)

		{
			m_array = new Catch [capacity];
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public CatchCollection(CatchCollection c)

		{
			// The array starts exactly as long as the source, but AddRange grows it whenever count
			// plus source length reaches the array length, so copying 3 items ends with capacity 6
			// (an empty source gives 2).
			m_array = new Catch [c.Count];
			AddRange(c);
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public CatchCollection(Catch[] a)

		{
			// As with the copy constructor, the exact-size array is grown at once by AddRange: 4
			// items give capacity 8. A null array throws here, when Length is read, before
			// AddRange's catch can log it.
			m_array = new Catch [a.Length];
			AddRange(a);
		}


		/// <summary>
		/// Used only by the wrapper subclasses, passing Tag.Default; they hold no storage of their
		/// own, so the array stays null and their overrides reach the wrapped list instead.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
protected CatchCollection(Tag t)

		{
			m_array = null;
		}


		#endregion

		#region private fields

		/// <summary>
		/// Backing store; its length is the capacity, and only the first m_count slots hold items.
		/// </summary>
		private Catch [] m_array;
		private int m_count = 0;
		/// <summary>
		/// Incremented by every change so that enumerators can detect edits made after they were
		/// created.
		/// </summary>
		[NonSerialized()]
		private int m_version = 0;

		#endregion

		#region properties

		public virtual int Count
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get { return m_count; }

		}


		#endregion

		#region ICollection

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public virtual void CopyTo(Catch [] array)

		{
			CopyTo(array, 0);
		}


		/// <summary>
		/// Copies only the live items, not the spare capacity, into the target starting at start.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public virtual void CopyTo(Catch [] array, int start)

		{
			// Room left is length minus start: a 5-slot target with start 3 leaves 2 slots, so
			// copying 3 items throws before anything is written.
			if (m_count > array.GetUpperBound(0) + 1 - start)
				throw new ArgumentException("Destination array was not long enough.");
			Array.Copy(m_array, 0, array, start, m_count);
			
		}


/// <summary>
/// Reports the array's own flag, which is false for an ordinary array, so a plain list says it is
/// not synchronized.
/// </summary>
public virtual bool IsSynchronized

		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get { return m_array.IsSynchronized; }

		}


		/// <summary>
		/// The list itself serves as the lock object; the wrappers pass through the wrapped list's
		/// SyncRoot.
		/// </summary>
		public virtual object SyncRoot
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get { return this; }

		}


		#endregion

		/// <summary>
		/// Indexes only live items; an index equal to or past Count throws
		/// ArgumentOutOfRangeException even when the array has a slot there.
		/// </summary>
		public virtual Catch this[int index]

		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get 
			{ 
				ValidateIndex(index);
				return m_array[index]; 
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set 
			{ 
				ValidateIndex(index);
				// Replacing an item counts as a change, so any open enumerator fails on its next
				// MoveNext.
				m_version++;
				m_array[index] = value; 
			}

		}


		#region ICollection.Add and other methods

		/// <summary>
		/// Add T to the end of collection
		/// </summary>
		/// <param name="item">stuff to add</param>
		/// <returns>index of added item</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public virtual int Add(Catch item)

		{
			// Grows only when the array is full: with capacity 2 and count 2, EnsureCapacity(3)
			// doubles it to 4.
			if (m_count == m_array.Length) 
				EnsureCapacity(m_count+1);
			m_array[m_count] = item;
			m_version++;
			// Post-increment returns the slot just written, so adding to a list of 3 returns 3 and
			// leaves Count at 4.
			return m_count++;
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public virtual void Clear()

		{
			m_version++;
			
			// A fresh array replaces the old one instead of being cleared, so capacity drops back
			// to DEFAULT_CAPACITY and the old items are no longer referenced by the list.
			m_array = new Catch [DEFAULT_CAPACITY];
			
			m_count = 0;
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public virtual object Clone()

		{
			// The clone's array is sized to the item count, so it has no spare room. Called on a
			// wrapper, the overridden Count and CopyTo reach the wrapped list, and the result is a
			// plain list holding a copy of its items.
			CatchCollection clone = new CatchCollection(Count);
			CopyTo(clone.m_array, 0);
			// Array length equals Count here, so this sets the clone's count to the number of
			// items copied; the items themselves are copied by Array.Copy, not cloned.
			clone.m_count = clone.m_array.Length;		
			clone.m_version = this.m_version;

			return clone;

		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public virtual bool Contains(Catch item)

		{
			// Linear scan of the live items that calls Equals on each stored item with the
			// argument, stopping at the first match.
			for (int i = 0; i!= m_count; i++)
				if (m_array[i].Equals(item))
					return true;
			return false;
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public virtual int IndexOf(Catch item)

		{
			// Returns the first matching position, or -1 when no live item matches; Remove relies
			// on that -1.
			for (int i = 0; i!= m_count; i++)
				if (m_array[i].Equals(item))
					return i;
			return -1;
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public virtual void Insert(int index, Catch item)

		{
			{
				// Index may equal Count, which appends; on a list of 3, indexes 0 to 3 are
				// accepted and 4 throws.
				ValidateIndex(index, true);
                if (m_count == m_array.Length)
                    EnsureCapacity(m_count + 1);
                if (index < m_count)
                {
                    // Moves the tail one slot right to open a gap: inserting at 1 in a list of 3
                    // copies items 1 and 2 to slots 2 and 3. Array.Copy handles the overlapping
                    // ranges within one array.
                    Array.Copy(m_array, index, m_array, index + 1,m_count - index);
                }
                
				m_array[index] = item;
				m_count++;

				m_version++;
			}
		}
		

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public virtual void Remove(Catch item)

		{
			// Only the first match is removed; a missing item throws ArgumentException, and the
			// list is left unchanged.
			int i = IndexOf(item); 
			if (i < 0) 
				throw new ArgumentException("Cannot remove the specified item because it was not found in the specified Collection.");

			m_version++;
			RemoveAt(i);
		}


		#endregion

		#region IList

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public virtual void RemoveAt(int index)

		{
			ValidateIndex(index); 
				
			// Count drops first, so m_count - index is the number of items after the removed one:
			// removing index 1 from 4 items shifts items 2 and 3 down to slots 1 and 2, and slot 3
			// is then cleared.
			m_count--; 
			if (index < m_count)
				Array.Copy(m_array, index + 1, m_array, index, m_count - index);
			// We can't set the deleted entry equal to null, because it might be a value type.
			// Instead, we'll create an empty single-element array of the right type and copy it 
			// over the entry we want to erase. 
			Catch [] temp = new Catch [1]; 
			Array.Copy(temp, 0, m_array, m_count, 1);

			m_version++;
		}

		
		/// <summary>
		/// A plain list can always grow or shrink, so this is fixed at false; the read-only wrapper
		/// overrides it.
		/// </summary>
		public virtual bool IsFixedSize

		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get { return false; }

		}


		public virtual bool IsReadOnly

		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get { return false; }

		}

		#endregion

		#region IEnumerable

		/// <summary>
		/// Returns the typed enumerator; the IEnumerable version below returns the same object cast
		/// to IEnumerator.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public virtual ICatchCollectionEnumerator GetEnumerator()

		{
			return new Enumerator (this);
		}

		
		#endregion

		#region method Capacity

		/// <summary>
		/// Reads give the array length; writes reallocate and copy the live items.
		/// </summary>
		public virtual int Capacity

		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get  
			{ 
			 return m_array.Length;
			}

		// setter
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set
			{
				// A requested capacity below the item count is raised to the count, so items are
				// never dropped here.
				if (value < m_count) 
					value = m_count;

				if (value != m_array.Length) 
				{
					// A request for 0 on an empty list still allocates DEFAULT_CAPACITY slots, so
					// TrimToSize on an empty list leaves capacity 2, not 0.
					if (value > 0) 
					{
						Catch [] temp = new Catch [value];
						Array.Copy(m_array, temp, m_count);
						m_array = temp;
					}
					else 
					{
						m_array = new Catch [DEFAULT_CAPACITY];
					}
				}
			}


		}


		#endregion

		#region more methods

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public virtual int AddRange(CatchCollection x)

		{
            try
            {
                // Grows also when the result would exactly fill the array: with capacity 4, count
                // 2 and 2 incoming, EnsureCapacity(4) doubles to 8.
                if (m_count + x.Count >= m_array.Length)
                    EnsureCapacity(m_count + x.Count);		
                x.CopyTo(m_array, m_count);
                m_count += x.Count;
                m_version++;
            }
            catch (Exception e)
            {
                // Any exception, such as a null argument or a failed copy, is written to the log
                // instead of being thrown, and the caller gets back the current count.
                Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + e);
			}
			return m_count;

		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public virtual int AddRange(Catch [] x)

		{
            try
            {
                // Same growth rule as the collection overload: capacity 2, count 1 and 5 incoming
                // gives min 6, which beats the doubled 4, so the array becomes 6.
                if (m_count + x.Length >= m_array.Length)
                    EnsureCapacity(m_count + x.Length);
                Array.Copy(x, 0, m_array, m_count, x.Length);
                m_count += x.Length;
                m_version++;
            }
            catch(Exception e) 
			{
				// As above, a failure is only logged; if it happens during the copy, count and
				// version are not updated.
				Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + e);
			}
			return m_count;

		}



		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public virtual void TrimToSize()

		{
			// Shrinks the array to the item count through the Capacity setter, which keeps
			// DEFAULT_CAPACITY as the smallest size for an empty list.
			this.Capacity = m_count;
		}



		#endregion

		#region supporting code
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void ValidateIndex(int i)
		{
			ValidateIndex(i, false);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void ValidateIndex(int i, bool allowEqualEnd)
		{
			int max;
			
				// With allowEqualEnd the upper bound is Count (an insert position); otherwise
				// Count - 1 (an existing item). On an empty list the second form gives -1, so
				// every index fails.
				max = (allowEqualEnd)?(m_count):(m_count-1);
			if (i < 0 || i > max) 
				throw new ArgumentOutOfRangeException("Index was out of range.  Must be non-negative and less than the size of the collection.", (object)i, "Specified argument was out of the range of valid values.");
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void EnsureCapacity(int min)

		{
			// Doubles the current length, or starts from DEFAULT_CAPACITY when it is 0, then takes
			// min if that is larger: length 4 with min 5 gives 8, and length 4 with min 11 gives
			// 11.
			int newCapacity = m_array.Length == 0 ? DEFAULT_CAPACITY : m_array.Length * 2;
			if (newCapacity < min) 
				newCapacity = min;
			this.Capacity = newCapacity;
		}


		#endregion 
		#region misc supporting types
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
void ICollection.CopyTo(Array array, int start)

		{
			// A target that is not a Catch array throws InvalidCastException from the cast before
			// any copying.
			CopyTo((Catch [])array,start);
		}


		#region IList Members

		/// <summary>
		/// The object-typed members below cast to Catch and call the typed members, so a value of
		/// another type throws InvalidCastException.
		/// </summary>
		object IList.this[int i]
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get { return (object)this[i]; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set { this[i]=(Catch)value; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
int IList.Add(object x)
		{
			return Add((Catch)x);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
bool IList.Contains(object x)
		{
			return Contains((Catch)x);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
int IList.IndexOf(object x)
		{
			return IndexOf((Catch)x);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
void IList.Insert(int pos, object x)
		{
			Insert(pos, (Catch)x);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
void IList.Remove(object x)
		{
			Remove((Catch)x);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
void IList.RemoveAt(int pos)
		{
			RemoveAt(pos);
		}


		#endregion

		#region IEnumerable Members

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
IEnumerator IEnumerable.GetEnumerator()
		{
			return (IEnumerator) GetEnumerator();
		}

/// <summary>
/// Walks the live items by index, starting before the first; it reads them through the list's
/// indexer, so the bounds check there also applies to Current.
/// </summary>
private class Enumerator :  IEnumerator, ICatchCollectionEnumerator
		{
			#region constructor
			
			private CatchCollection m_collection;
			private int m_index;
			private int m_version;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal Enumerator (CatchCollection tc)
				{
				m_collection = tc;
				m_index = -1;
				// Snapshot of the version at creation; any change to the list afterwards makes
				// MoveNext throw.
				m_version = tc.m_version;
			}

			#endregion

			#region Index
			/// <summary>
			/// Before the first MoveNext, or after it returns false, the index is out of range and
			/// the indexer throws ArgumentOutOfRangeException.
			/// </summary>
			public Catch Current

			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get { return this.m_collection[m_index]; }

			}

			#endregion

			#region MoveNext
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public bool MoveNext()
			{
				// The version is compared before moving, so a change is caught even when the next
				// step would have ended the walk.
				if (m_version != m_collection.m_version) 
					throw new InvalidOperationException("Collection was modified; enumeration operation may not execute.");

				++m_index;
				// Count is read on each step, so the walk ends after the last live item.
				return (m_index < m_collection.Count);
			}

			#endregion

			#region Reset

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void Reset()
			{
				// Only rewinds the position; the stored version is kept, so a list changed since
				// creation still throws on the next MoveNext.
				m_index = -1;
			}
			#endregion

			#region IEnumerator
			object IEnumerator.Current

			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get { return (object)(this.Current); }

			}


			#endregion
		}


		#endregion

		#region enumerator
		/// <summary>
		/// Typed counterpart of IEnumerator, so Current returns a Catch without a cast.
		/// </summary>
		public interface ICatchCollectionEnumerator
        {
            Catch Current { get; }
            bool MoveNext();
            void Reset();
        }
		#endregion enumerator
		#region SyncCatchCollection
		/// <summary>
		/// Holds the wrapped list plus a ReaderWriterLock. Every override takes the reader lock for
		/// queries or the writer lock for changes, and releases it in a finally block so an
		/// exception inside the call cannot leave it held.
		/// </summary>
		[Serializable()]
private class SyncCatchCollection : CatchCollection, IDeserializationCallback
		{
			#region constructors

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal SyncCatchCollection (CatchCollection list) : base (Tag.Default)
			{
				rwLock = new ReaderWriterLock(); 
				collection = list;
			}


			#endregion

			#region private fields

			/// <summary>
			/// An infinite timeout means the lock is waited for. When another thread holds a
			/// conflicting lock, the acquire blocks until it is released.
			/// </summary>
			private const int timeout = Timeout.Infinite;
			/// <summary>
			/// All data lives in the wrapped list; this wrapper's own array stays null.
			/// </summary>
			private CatchCollection collection;
			[NonSerialized()]
			private ReaderWriterLock rwLock;

			#endregion

			#region IDeserializationCallback

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
void IDeserializationCallback.OnDeserialization(Object sender)
			{
				// We can't serialize a mutex, so we must recreate it after deserialization.
				rwLock = new ReaderWriterLock(); 
			}


			#endregion

			#region ICollection

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override void CopyTo(Catch [] array)

			{
				// A reader lock lets several copies and lookups run together while keeping out any
				// writer.
				rwLock.AcquireReaderLock(timeout);
				try
				{
					collection.CopyTo(array);
				}
				finally
				{
					rwLock.ReleaseReaderLock();
				}
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override void CopyTo(Catch [] array, int start)

			{
				rwLock.AcquireReaderLock(timeout);
				try
				{
					collection.CopyTo(array, start);
				}
				finally
				{
					rwLock.ReleaseReaderLock();
				}
			}



			public override int Count

			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get 
				{ 
					// The result is copied to a local so the lock can be released before
					// returning.
					int count = 0;
					rwLock.AcquireReaderLock(timeout);
					try
					{
						count = collection.Count;
					}
					finally
					{
						rwLock.ReleaseReaderLock();
					}
					return count;
				}

			}


			public override bool IsSynchronized

			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get { return true; }

			}


			/// <summary>
			/// Passes through the wrapped list's SyncRoot, so code that locks on it shares the
			/// wrapped list's lock object.
			/// </summary>
			public override object SyncRoot

			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get { return collection.SyncRoot; }

			}


			#endregion


			public override Catch this[int i]

			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get 
				{ 
					rwLock.AcquireReaderLock(timeout);
					try
					{
						return collection[i];
					}
					finally
					{
						rwLock.ReleaseReaderLock();
					}
				}

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set 
				{ 
					// Changes take the writer lock, which waits until every reader and any other
					// writer has released it.
					rwLock.AcquireWriterLock(timeout);
					try
					{
						collection[i] = value; 
					}
					finally
					{
						rwLock.ReleaseWriterLock();
					}
				}

			}


			#region ICollection

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override int Add (Catch x)

			{
				int count = 0;
				rwLock.AcquireWriterLock(timeout);
				try
				{
					count = collection.Add(x);
				}
				finally
				{
					rwLock.ReleaseWriterLock();
				}
				return count;
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override void Clear()

			{
				rwLock.AcquireWriterLock(timeout);
				try
				{
					collection.Clear();
				}
				finally
				{
					rwLock.ReleaseWriterLock();
				}
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override bool Contains(Catch x)

			{
				bool contains = false;
				rwLock.AcquireReaderLock(timeout);
				try
				{
					contains = collection.Contains(x);
				}
				finally
				{
					rwLock.ReleaseReaderLock();
				}
				return contains;
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override int IndexOf(Catch x)

			{
				int index = 0;
				rwLock.AcquireReaderLock(timeout);
				try
				{
					index = collection.IndexOf(x);
				}
				finally
				{
					rwLock.ReleaseReaderLock();
				}
				return index;
			}


			#endregion
			#region IList

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override void Insert(int pos, Catch x)

			{
				rwLock.AcquireWriterLock(timeout);
				try
				{
					collection.Insert(pos, x);
				}
				finally
				{
					rwLock.ReleaseWriterLock();
				}
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override void Remove(Catch x)

			{
				rwLock.AcquireWriterLock(timeout);
				try
				{
					collection.Remove(x);
				}
				finally
				{
					rwLock.ReleaseWriterLock();
				}
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override void RemoveAt(int pos)

			{
				rwLock.AcquireWriterLock(timeout);
				try
				{
					collection.RemoveAt(pos);
				}
				finally
				{
					rwLock.ReleaseWriterLock();
				}
			}


			public override bool IsFixedSize

			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get { return collection.IsFixedSize; }

			}


			public override bool IsReadOnly

			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get { return collection.IsReadOnly; }

			}

			#endregion

			#region IEnumerable

			/// <summary>
			/// The lock covers only creating the enumerator; the walk itself runs later without it,
			/// and the enumerator's version check is what detects concurrent changes.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override ICatchCollectionEnumerator GetEnumerator()

			{
				ICatchCollectionEnumerator e = null;
				rwLock.AcquireReaderLock(timeout);
				try
				{
					e = collection.GetEnumerator();
				}
				finally
				{
					rwLock.ReleaseReaderLock();
				}
				return e;
			}


			#endregion 

			#region property Capacity

			public override int Capacity

			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get 
				{ 
					int capacity = 0;
					rwLock.AcquireReaderLock(timeout);
					try
					{
						capacity = collection.Capacity;
					}
					finally
					{
						rwLock.ReleaseReaderLock();
					}
					return capacity;
				}

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set 
				{ 
					// Resizing reallocates the wrapped array, so it needs the writer lock.
					rwLock.AcquireWriterLock(timeout);
					try
					{
						collection.Capacity = value; 
					}
					finally
					{
						rwLock.ReleaseWriterLock();
					}
				}

			}


			#endregion

			#region more methods

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override int AddRange (CatchCollection x)

			{
				int count = 0;
				rwLock.AcquireWriterLock(timeout);
				try
				{
					count = collection.AddRange(x);
				}
				finally
				{
					rwLock.ReleaseWriterLock();
				}
				return count;
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override int AddRange(Catch [] x)

			{
				int count = 0;
				rwLock.AcquireWriterLock(timeout);
				try
				{
					count = collection.AddRange(x);
				}
				finally
				{
					rwLock.ReleaseWriterLock();
				}
				return count;
			}



			#endregion
		}


		#endregion

		#region ReadOnlyCatchCollection
/// <summary>
/// Read-only view over another list: queries pass straight through with no locking, and every
/// member that would change the list throws NotSupportedException.
/// </summary>
private class ReadOnlyCatchCollection : CatchCollection
		{
			#region constructors
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal ReadOnlyCatchCollection (CatchCollection list) : base (Tag.Default)
			{
				// Keeps a reference, not a copy, so the view always shows the current contents of
				// the list.
				m_collection = list;
			}


			#endregion

			#region private fields

			private CatchCollection m_collection;

			#endregion

			#region ICollection

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override void CopyTo(Catch [] array)

			{
				m_collection.CopyTo(array);
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override void CopyTo(Catch [] array, int start)

			{
				m_collection.CopyTo(array,start);
			}


			public override int Count

			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get { return m_collection.Count; }

			}


			/// <summary>
			/// Reports the wrapped list's flag, so a read-only view over a synchronized wrapper
			/// still reports true.
			/// </summary>
			public override bool IsSynchronized

			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get { return m_collection.IsSynchronized; }

			}


			public override object SyncRoot

			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get { return m_collection.SyncRoot; }

			}


			#endregion

			#region ArrayList

			public override Catch this[int i]

			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get { return m_collection[i]; }

				// Even replacing an item in place is refused.
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set { throw new NotSupportedException ("This is a Read Only Collection and can not be modified"); }

			}


			#region ICollection and other stuff

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override int Add(Catch x)

			{
				throw new NotSupportedException ("This is a Read Only Collection and can not be modified");
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override void Clear()

			{
				throw new NotSupportedException ("This is a Read Only Collection and can not be modified");
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override bool Contains(Catch x)

			{
				return m_collection.Contains(x);
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override int IndexOf(Catch x)

			{
				return m_collection.IndexOf(x);
			}


			#endregion 

			#region IList

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override void Insert(int pos, Catch x)

			{
				throw new NotSupportedException ("This is a Read Only Collection and can not be modified");
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override void Remove(Catch x)

			{
				throw new NotSupportedException ("This is a Read Only Collection and can not be modified");
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override void RemoveAt(int pos)

			{
				throw new NotSupportedException ("This is a Read Only Collection and can not be modified");
			}


			/// <summary>
			/// True here, unlike the base list, because no member of the view can add or remove
			/// items.
			/// </summary>
			public override bool IsFixedSize

			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get { return true; }

			}


			public override bool IsReadOnly

			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get { return true; }

			}


			#endregion
			#region IEnumerable

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override ICatchCollectionEnumerator GetEnumerator()

			{
				// Hands back the wrapped list's enumerator, so its version check follows changes
				// made to that list.
				return m_collection.GetEnumerator();
			}


			#endregion 

			#region property Capacity

			public override int Capacity

			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get { return m_collection.Capacity; }

				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set { throw new NotSupportedException ("This is a Read Only Collection and can not be modified"); }

			}


			#endregion

			#region more methods

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override int AddRange(CatchCollection x)

			{
				throw new NotSupportedException ("This is a Read Only Collection and can not be modified");
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override int AddRange(Catch [] x)

			{
				throw new NotSupportedException ("This is a Read Only Collection and can not be modified");
			}


			#endregion
			#endregion
		}


		#endregion
		#endregion
			
		/// <summary>
		/// Marker type that selects the protected constructor leaving the array unallocated.
		/// </summary>
		protected enum Tag { Default };
		/// <summary>
		/// Fixed display label for this node, independent of its contents.
		/// </summary>
		public override string Text
		{
			get
			{
				return "Catch Clauses";
			}
		}
	}
}
