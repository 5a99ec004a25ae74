/*
 * Stores Import nodes in a growable array that holds only the first m_count slots as live items,
 * and exposes them through typed methods and the non-generic ICollection and IList interfaces.
 * Every change bumps m_version, and enumerators compare against it on each MoveNext, so changing
 * the list during a walk throws. Growth goes through EnsureCapacity, which doubles the array
 * length and then hands the new size to the Capacity setter, the one place a larger array is made.
 * Synchronized and ReadOnly each return a nested subclass that keeps no array of its own and
 * forwards its overridden members to the list it wraps. The Synchronized one takes a reader or
 * writer lock around each call; the ReadOnly one throws NotSupportedException on each change.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Collections;
using System.Threading;

namespace Belvelio.Dom
{
    /// <summary>
    /// A strongly typed collection of Import nodes.
    /// </summary>
    [Serializable]
    public class ImportCollection : CSharpGraph, ICollection, IList, ICloneable
    {
        #region Private vars
        /// <summary>
        /// Backing store. Only slots 0 to m_count-1 hold items; the slots past them are null or
        /// stale. This is null only in wrappers built through the Tag constructor.
        /// </summary>
        private Import[] m_array;
        /// <summary>
        /// Number of live items. It is always at most m_array.Length, and it is the next free slot
        /// used by Add and AddRange.
        /// </summary>
        private int m_count;
        /// <summary>
        /// Starting length for the parameterless constructor and for Clear. It is also the size
        /// used when Capacity is set to zero, and when EnsureCapacity grows an empty array.
        /// </summary>
        private static byte DEFAULT_CAPACITY = 2;
        /// <summary>
        /// Bumped by each change, and copied by enumerators when they are created. Because it is
        /// not serialized, a deserialized list starts again at zero.
        /// </summary>
        [NonSerialized]
        private int m_version;
        #endregion

        /// <summary>
        /// Gets the <see cref="Belvelio.Dom.GraphType"/>.
        /// </summary>
        public override GraphTypes GraphType
        {
            // Identifies this node as an import collection to code that switches on GraphType.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
            {
                return GraphTypes.ImportCollection;
            }
        }

        #region Synchronized
        /// <summary>
        /// Synchronized
        /// </summary>
        /// <param name="list">ImportCollection</param>
        /// <returns>ImportCollection</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ImportCollection Synchronized(ImportCollection list)
        {
            // Checked up front, so a null list fails here rather than later inside a wrapper
            // member.
            if (list == null)
            {
                throw new System.ArgumentNullException("list");
            }
            // The wrapper shares the given list and does not copy it. Changes made directly
            // through the original list do not take the wrapper's lock.
            return new SyncImportCollection(list);
        }
        #endregion // Synchronized

        #region ReadOnly
        /// <summary>
        /// ReadOnly
        /// </summary>
        /// <param name="list">ImportCollection</param>
        /// <returns>ImportCollection</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ImportCollection ReadOnly(ImportCollection list)
        {
            // Same null check as Synchronized, for the same reason.
            if (list == null)
            {
                throw new System.ArgumentNullException("list");
            }
            // The result is a live view, not a snapshot. Later changes to the original list show
            // through it, even though the view itself refuses changes.
            return new ReadOnlyImportCollection(list);
        }
        #endregion // ReadOnly

        #region Constructors
        /// <summary>
        /// ImportCollection
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ImportCollection()
        {
            // With a default of two, the third Add triggers the first growth, to a length of four.
            m_array = new Import[DEFAULT_CAPACITY];
        }

        /// <summary>
        /// ImportCollection
        /// </summary>
        /// <param name="capacity">int</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ImportCollection(int capacity)
        {
            // A capacity of zero gives an empty array. The first Add then grows it to
            // DEFAULT_CAPACITY through EnsureCapacity. A negative capacity makes the array
            // creation throw OverflowException.
            m_array = new Import[capacity];
        }

        /// <summary>
        /// ImportCollection
        /// </summary>
        /// <param name="c">ImportCollection</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ImportCollection(ImportCollection c)
        {
            // The array is sized to the source count, but AddRange grows it when count plus
            // incoming is greater than or equal to the length. Copying three items therefore
            // starts at length 3, hits 0+3 >= 3, and EnsureCapacity(3) doubles it to 6.
            m_array = new Import[c.Count];
            AddRange(c);
        }

        /// <summary>
        /// ImportCollection
        /// </summary>
        /// <param name="a">Import[]</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ImportCollection(Import[] a)
        {
            // Same sizing as the collection constructor. A four-element array leads AddRange to
            // see 0+4 >= 4 and double the length to 8 before copying.
            m_array = new Import[a.Length];
            AddRange(a);
        }

        /// <summary>
        /// ImportCollection
        /// </summary>
        /// <param name="t">Tag</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected ImportCollection(Tag t)
        {
            // Used only by the wrappers, whose own array stays null. Their overridden members
            // forward to the wrapped list instead of touching this storage.
            m_array = null;
        }
        #endregion  // Constructors

        #region Properties
        /// <summary>
        /// Gets the Count.
        /// </summary>
        public virtual int Count
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Reads the field directly. The wrappers override this to report the wrapped
                // list's count instead.
                return m_count;
            }
        }
        #endregion // Properties

        #region Methods
        /// <summary>
        /// CopyTo
        /// </summary>
        /// <param name="array">Import[]</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void CopyTo(Import[] array)
        {
            // Copies to the start of the destination, with the same length check as the
            // two-argument form.
            this.CopyTo(array, 0);
        }

        /// <summary>
        /// CopyTo
        /// </summary>
        /// <param name="array">Import[]</param>
        /// <param name="start">int</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void CopyTo(Import[] array, int start)
        {
            // For a zero-based array, GetUpperBound(0)+1 is its length, so the room left is length
            // minus start. Example: destination length 5, start 3, three items: 3 > 2, so it
            // throws before copying anything.
            if (m_count > (array.GetUpperBound(0) + 1 - start))
            {
                throw new System.ArgumentException("Destination array was not long enough.");
            }
            // Copies only the live prefix, so stale slots past m_count never reach the caller.
            System.Array.Copy(m_array, 0, array, start, m_count);
        }

        /// <summary>
        /// Gets the IsSynchronized.
        /// </summary>
        public virtual bool IsSynchronized
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Reports the backing array's flag, which for a plain .NET array is false. The
                // synchronized wrapper overrides this to return true.
                return m_array.IsSynchronized;
            }
        }

        /// <summary>
        /// Gets the SyncRoot
        /// </summary>
        public virtual object SyncRoot
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The list itself is the lock object for callers who want to lock around several
                // calls.
                return this;
            }
        }

        /// <summary>
        /// Gets or sets the Import at the given index.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("ImportCollectionItem")]
        public virtual Import this[int index]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Reading checks against m_count, not the array length, so a slot inside the
                // capacity but past the last item still throws.
                ValidateIndex(index);
                return m_array[index];
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Only existing positions can be replaced; this setter never appends. Index
                // m_count is rejected here, although Insert accepts it.
                ValidateIndex(index);
                // The version is bumped before the store. Any open enumerator fails on its next
                // MoveNext even though the count did not change.
                ++m_version;
                m_array[index] = value;
            }
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="item">Import</param>
        /// <returns>int</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual int Add(Import item)
        {
            // A null item, or a missing array, is not stored. The call logs, leaves the version
            // unchanged, and returns the current count as if that were the new index.
            if (item != null && m_array != null)
            {
                // Grows only when every slot is used. Example: length 4 and count 4 give
                // EnsureCapacity(5), which doubles the length to 8.
                if (m_count == m_array.Length)
                {
                    EnsureCapacity(m_count + 1);
                }
                // Writes into the first free slot. The post-increment on the return line then
                // reports that slot's index and advances the count in the same step.
                m_array[m_count] = item;
                m_version++;
            }
            else
            {
                Belvelio.Log.Write("ImportCollection:Add - null value.");
                return m_count;
            }
            // return index
            return m_count++;
        }

        /// <summary>
        /// Clear
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void Clear()
        {
            // Bumped first, so enumerators opened before Clear throw on their next MoveNext.
            ++m_version;
            // A fresh array is used rather than clearing the old one, so capacity drops back to
            // the default.
            m_array = new Import[DEFAULT_CAPACITY];
            // Resetting the count together with the new array keeps m_count no larger than the
            // array length.
            m_count = 0;
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns>object</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual object Clone()
        {
            // Sizes the clone's array to exactly the item count, so the copy below fills it with
            // no spare slots.
            ImportCollection newColl = new ImportCollection(Count);
            // The items are copied as references, so the clone and the source share the same
            // Import objects.
            CopyTo(newColl.m_array, 0);
            // Valid because the array was made exactly Count long. For example, three items in a
            // source of capacity 8 give a clone of length 3 and count 3.
            newColl.m_count = newColl.m_array.Length;
            // Copying the version keeps the clone's counter in step with the source. Enumerators
            // are bound to their own list, so this has no effect on the source's enumerators.
            newColl.m_version = m_version;
            return newColl;
        }

        /// <summary>
        /// Contains
        /// </summary>
        /// <param name="item">Import</param>
        /// <returns>bool</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool Contains(Import item)
        {
            // A linear scan over the live items only. Each comparison calls the stored item's
            // Equals with the argument, so the result depends on how Import defines equality.
            for (int i = 0; i != m_count; ++i)
            {
                if (m_array[i].Equals(item))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// IndexOf
        /// </summary>
        /// <param name="item">Import</param>
        /// <returns>int</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual int IndexOf(Import item)
        {
            // Returns the first matching position, so with duplicates the earlier index wins. It
            // returns -1 when nothing matches, including on an empty list.
            for (int i = 0; i != m_count; ++i)
            {
                if (m_array[i].Equals(item))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Insert
        /// </summary>
        /// <param name="index">int</param>
        /// <param name="item">Import</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void Insert(int index, Import item)
        {
            // Passing true lets index equal m_count, which appends at the end. Example: with three
            // items, Insert(3, x) is accepted while this[3] throws.
            ValidateIndex(index, true); // Early we want to validate just the place we want...
            // Growth happens before the shift, so the shift below always has room for one more
            // slot.
            if (m_count == m_array.Length) // then resize..
            {
                EnsureCapacity(m_count + 1);
            }
            if (index < m_count)
            {
                // Moves the tail one slot right, starting from the end of the range. Example:
                // count 3, Insert(1, x) copies two items from slots 1..2 into slots 2..3, then
                // writes x into slot 1.
                Array.Copy(m_array, index, m_array, index + 1, m_count - index);
            }
            // The count and version change only after the item is in place.
            m_array[index] = item;
            ++m_count;
            ++m_version;
        }

        /// <summary>
        /// Remove
        /// </summary>
        /// <param name="item">Import</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void Remove(Import item)
        {
            // Finds the first match by Equals, so only one occurrence is removed even if the item
            // appears more than once.
            int index = this.IndexOf(item);
            if (index < 0)
            {
                // A missing item throws ArgumentException rather than being ignored.
                throw new System.ArgumentException("Cannot remove the specified item because it was not found in the specified Collection.");
            }
            // The version is bumped here and again inside RemoveAt. Enumerators only test for
            // inequality, so the double bump has the same effect as one.
            m_version++;
            RemoveAt(index);
        }

        /// <summary>
        /// RemoveAt
        /// </summary>
        /// <param name="index">int</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void RemoveAt(int index)
        {
            // Validates against the count before it is decremented, so the last item's index is
            // the highest one accepted.
            ValidateIndex(index);
            m_count--;
            // Skips the shift when the last item is removed. Example: count 4, RemoveAt(1) drops
            // the count to 3, then copies two items from slots 2..3 into slots 1..2.
            if (index < m_count)
            {
                Array.Copy(m_array, index + 1, m_array, index, m_count - index);
            }
            // Clears the now-unused last slot, so the list no longer holds a reference to the item
            // that was shifted out.
            Import[] temp = { null };
            Array.Copy(temp, 0, m_array, m_count, 1);
            m_version++;
        }

        /// <summary>
        /// Gets the IsFixedSize.
        /// </summary>
        public virtual bool IsFixedSize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Always false for the base list, which can grow. The read-only wrapper overrides
                // this to true.
                return false;
            }
        }

        /// <summary>
        /// Gets the IsReadOnly.
        /// </summary>
        public virtual bool IsReadOnly
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The base list accepts changes. The read-only wrapper overrides this, and it
                // throws on each mutating member.
                return false;
            }
        }

        /// <summary>
        /// IImportCollectionEnumerator
        /// </summary>
        public interface IImportCollectionEnumerator
        {
            /// <summary>
            /// Gets the Current.
            /// </summary>
            Import Current { get; }
            /// <summary>
            /// MoveNext
            /// </summary>
            /// <returns>bool</returns>
            bool MoveNext();
            /// <summary>
            /// Reset
            /// </summary>
            void Reset();
        }

        /// <summary>
        /// Enumerator
        /// </summary>
        private class Enumerator : System.Collections.IEnumerator, IImportCollectionEnumerator
        {
            /// <summary>
            /// The list being walked. Because reads go through its virtual members, a wrapper's
            /// overrides apply when the wrapper is the one passed in.
            /// </summary>
            private ImportCollection m_collection;
            /// <summary>
            /// Starts at -1, before the first item. MoveNext advances it before testing.
            /// </summary>
            private int m_index;
            /// <summary>
            /// Snapshot of the list version taken when the enumerator was made. MoveNext compares
            /// it on each call.
            /// </summary>
            private int m_version;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal Enumerator(ImportCollection tc)
            {
                // Holds a reference to the list, not a copy, so a walk sees the items in the list
                // at the time of each read.
                this.m_collection = tc;
                this.m_index = -1;
                this.m_version = tc.m_version;
            }

            /// <summary>
            /// Gets the Current.
            /// </summary>
            public Import Current
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    // Goes through the indexer, so reading Current before the first MoveNext or
                    // after the last one throws ArgumentOutOfRangeException.
                    return (m_collection[m_index]);
                }
            }

            /// <summary>
            /// MoveNext
            /// </summary>
            /// <returns>bool</returns>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool MoveNext()
            {
                // Any Add, Insert, Remove, Clear, indexed set or capacity-changing AddRange since
                // creation makes this throw. A Capacity set on its own does not bump the version.
                if (m_version != m_collection.m_version)
                {
                    throw new System.InvalidOperationException("Collection was modified; enumeration operation may not execute.");
                }

                ++this.m_index;
                // Example: with two items, the calls return true for index 0, true for 1, then
                // false once the index reaches 2.
                return (this.m_index < m_collection.Count) ? true : false;
            }

            /// <summary>
            /// Reset
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void Reset()
            {
                // Only the position is reset; the version snapshot is kept. After the list
                // changes, a Reset followed by MoveNext still throws.
                m_index = -1;
            }

            /// <summary>
            /// The non-generic Current boxes nothing, since Import is a reference type. It returns
            /// the same object as the typed Current.
            /// </summary>
            object System.Collections.IEnumerator.Current
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return (Current);
                }
            }
        }

        /// <summary>
        /// GetEnumerator
        /// </summary>
        /// <returns>IImportCollectionEnumerator</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual IImportCollectionEnumerator GetEnumerator()
        {
            // Each call makes a fresh enumerator tied to the list's current version.
            return new Enumerator(this);
        }

        /// <summary>
        /// Gets or sets the Capacity.
        /// </summary>
        public virtual int Capacity
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Reports the array length, which can be larger than Count.
                return m_array.Length;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // A value below the count is raised to the count, so this setter never drops live
                // items. Example: with count 5, setting 3 acts as 5.
                if (value < m_count)
                {
                    value = m_count;
                }

                // Setting the current length again is a no-op that keeps the same array.
                if (value != m_array.Length)
                {
                    // Copies only the live prefix into the new array. The slots after the items
                    // start as null.
                    if (value > 0)
                    {
                        Import[] newArray = new Import[value];
                        Array.Copy(m_array, newArray, m_count);
                        m_array = newArray;
                    }
                    else
                    {
                        // Reached only when the count is zero and the requested size is zero.
                        // Example: TrimToSize on an empty list with length 4 replaces the array
                        // with one of DEFAULT_CAPACITY, not an empty one.
                        m_array = new Import[DEFAULT_CAPACITY];
                    }
                }
            }
        }

        /// <summary>
        /// AddRange
        /// </summary>
        /// <param name="x">ImportCollection</param>
        /// <returns>int</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual int AddRange(ImportCollection x)
        {
            // Exceptions during the copy are caught and logged, not rethrown. The caller only sees
            // the returned count, which stays unchanged if the failure came before the count was
            // updated.
            try
            {
                // Uses >=, so the list grows even when the incoming items would exactly fill the
                // free slots.
                if (m_count + x.Count >= m_array.Length)
                {
                    // Example: length 2, count 1, ten incoming. min is 11, doubling gives 4, which
                    // is too small, so the new length is 11.
                    EnsureCapacity(m_count + x.Count);
                }
                // Copies through the other list's CopyTo, so items come across as references and
                // in order.
                x.CopyTo(m_array, m_count);
                // Reads the other list's Count again after copying. If that list is this same
                // list, the value has not changed during the copy.
                m_count += x.Count;
                m_version++;
            }
            catch (Exception ex)
            {
                Belvelio.Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
            // Returns the new total count, not the index of the first added item.
            return m_count;
        }

        /// <summary>
        /// AddRange
        /// </summary>
        /// <param name="x">Import[]</param>
        /// <returns>int</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual int AddRange(Import[] x)
        {
            try
            {
                // Same growth rule as the collection overload, driven by the array's length.
                if (m_count + x.Length >= m_array.Length)
                {
                    EnsureCapacity(m_count + x.Length);
                }
                // Copies references in order from the start of the source array. An empty array
                // leaves the list unchanged but still bumps the version below.
                System.Array.Copy(x, 0, m_array, m_count, x.Length);
                m_count += x.Length;
                m_version++;
            }
            catch (Exception ex)
            {
                // As in the other overload, a failure such as a null array is logged and
                // swallowed, and the count returned is the one before the call.
                Belvelio.Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
            return m_count;
        }

        /// <summary>
        /// TrimToSize
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void TrimToSize()
        {
            // Shrinks the array to the count through the Capacity setter. An empty list gets
            // DEFAULT_CAPACITY rather than zero, because of the setter's rule for zero.
            this.Capacity = m_count;
        }

        /// <summary>
        /// ValidateIndex
        /// </summary>
        /// <param name="i">int</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ValidateIndex(int i)
        {
            // The default form rejects index m_count, and so suits reads, replaces and removals.
            ValidateIndex(i, false);
        }

        /// <summary>
        /// ValidateIndex
        /// </summary>
        /// <param name="i">int</param>
        /// <param name="allowEqualEnd">bool</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ValidateIndex(int i, bool allowEqualEnd)
        {
            // For an empty list the strict maximum is -1, so every index is rejected. With
            // allowEqualEnd set, only 0 is accepted.
            int max = (allowEqualEnd) ? (m_count) : (m_count - 1);
            if (i < 0 || i > max)
            {
                throw new System.ArgumentOutOfRangeException("Index was out of range.  Must be non-negative and less than the size of the collection.", i, "Specified argument was out of the range of valid values.");
            }
        }

        /// <summary>
        /// EnsureCapacity
        /// </summary>
        /// <param name="min">int</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EnsureCapacity(int min)
        {
            // Doubles the length, or uses DEFAULT_CAPACITY when the array is empty, since doubling
            // zero would never grow it.
            int newCapacity = ((m_array.Length == 0) ? DEFAULT_CAPACITY : m_array.Length * 2);
            if (newCapacity < min)
            {
                // Takes the requested minimum when doubling falls short, as with large AddRange
                // calls.
                newCapacity = min;
            }
            // Applied through the Capacity setter, so the copy of live items and the lower limit
            // at the count happen there.
            this.Capacity = newCapacity;
        }
        #endregion // Methods

        #region ICollection Implementation
        /// <summary>
        /// ICollection.CopyTo
        /// </summary>
        /// <param name="array">Array</param>
        /// <param name="start">int</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void System.Collections.ICollection.CopyTo(System.Array array, int start)
        {
            // The cast throws InvalidCastException for any array that is not an Import array. The
            // virtual CopyTo means wrapper overrides apply through this interface too.
            this.CopyTo((Import[])array, start);
        }
        #endregion // ICollection Implementation

        #region IList Implementation
        /// <summary>
        /// ImportCollection
        /// </summary>
        object System.Collections.IList.this[int i]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Explicit IList members call the virtual typed members, so on a wrapper they
                // reach the wrapper's locking or read-only overrides.
                return this[i];
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // A value that is not an Import throws InvalidCastException. A null passes the
                // cast and reaches the typed setter.
                this[i] = (Import)value;
            }
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="x">object</param>
        /// <returns>int</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        int System.Collections.IList.Add(object x)
        {
            // A null passes the cast and reaches the typed Add, which logs and returns the count
            // without storing anything.
            return this.Add((Import)x);
        }
        /// <summary>
        /// Contains
        /// </summary>
        /// <param name="x">object</param>
        /// <returns>bool</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool System.Collections.IList.Contains(object x)
        {
            // The cast comes before the search, so a non-Import argument throws instead of
            // returning false.
            return this.Contains((Import)x);
        }

        /// <summary>
        /// IndexOf
        /// </summary>
        /// <param name="x">object</param>
        /// <returns>int</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        int System.Collections.IList.IndexOf(object x)
        {
            // Same cast rule as Contains: a wrong type throws, while null reaches the typed
            // IndexOf.
            return this.IndexOf((Import)x);
        }

        /// <summary>
        /// Insert
        /// </summary>
        /// <param name="pos">int</param>
        /// <param name="x">object</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void System.Collections.IList.Insert(int pos, object x)
        {
            // Forwards to the typed Insert, keeping its rule that pos may equal the count.
            this.Insert(pos, (Import)x);
        }

        /// <summary>
        /// Remove
        /// </summary>
        /// <param name="x">object</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void System.Collections.IList.Remove(object x)
        {
            // Like the typed Remove, a missing item throws ArgumentException.
            this.Remove((Import)x);
        }

        /// <summary>
        /// RemoveAt
        /// </summary>
        /// <param name="pos">int</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void System.Collections.IList.RemoveAt(int pos)
        {
            // No cast is needed. The virtual call reaches a wrapper's RemoveAt when called on a
            // wrapper.
            this.RemoveAt(pos);
        }
        #endregion // IList Implementation

        #region IEnumerable implementation
        /// <summary>
        /// GetEnumerator
        /// </summary>
        /// <returns>IEnumerator</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        IEnumerator IEnumerable.GetEnumerator()
        {
            // The cast holds because Enumerator implements IEnumerator. Since GetEnumerator is
            // virtual, wrappers return the wrapped list's enumerator here as well.
            return (IEnumerator)this.GetEnumerator();
        }
        #endregion // IEnumerable Implementation

        #region Sync SubClass
        /// <summary>
        /// Wraps another list and takes a ReaderWriterLock around each forwarded call. Reads share
        /// the lock, while changes hold it alone, so a change cannot overlap a read done through
        /// this wrapper.
        /// </summary>
        [Serializable]
        private class SyncImportCollection : ImportCollection, IDeserializationCallback
        {
            /// <summary>
            /// An infinite timeout makes ReaderWriterLock wait until a conflicting lock held by
            /// another thread is released.
            /// </summary>
            private const int timeout = Timeout.Infinite;
            /// <summary>
            /// The wrapped list. It is serialized along with the wrapper, so both come back
            /// together.
            /// </summary>
            private ImportCollection collection;
            /// <summary>
            /// Not serialized. OnDeserialization builds a new lock, and a deserialized wrapper
            /// needs that callback before use.
            /// </summary>
            [NonSerialized]
            private ReaderWriterLock rwLock;

            /// <summary>
            /// Passing Tag.Default leaves the wrapper's own array null. The overrides below use
            /// only the wrapped list.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal SyncImportCollection(ImportCollection list) : base(Tag.Default)
            {
                rwLock = new ReaderWriterLock();
                collection = list;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            void IDeserializationCallback.OnDeserialization(object sender) 
            {
                // Runs after the object graph is rebuilt, which restores the lock that
                // serialization skipped.
                this.rwLock = new ReaderWriterLock();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override void CopyTo(Import[] array)
            {
                // Each reader-lock acquire is paired with a release in finally, so an exception
                // from CopyTo does not leave the lock held.
                this.rwLock.AcquireReaderLock(timeout);
                try 
                {
                    this.collection.CopyTo(array);
                }
                finally 
                {
                    this.rwLock.ReleaseReaderLock();
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override void CopyTo(Import[] array, int start)
            {
                this.rwLock.AcquireReaderLock(timeout);
                try 
                {
                    this.collection.CopyTo(array, start);
                }
                finally 
                {
                    this.rwLock.ReleaseReaderLock();
                }
            }

            public override int Count
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    // The count is read under the lock into a local and returned after release, so
                    // the value comes from a single locked read.
                    int count = 0;
                    this.rwLock.AcquireReaderLock(timeout);
                    try 
                    {
                        count = this.collection.Count;
                    }
                    finally 
                    {
                        this.rwLock.ReleaseReaderLock();
                    }
                    return count;
                }
            }

            public override bool IsSynchronized
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    // Always true for the wrapper, in contrast to the wrapped list, which reports
                    // its array's flag.
                    return true;
                }
            }

            public override object SyncRoot
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    // Taken from the wrapped list, so it stays the same object when that list
                    // replaces its array on Clear or growth.
                    return this.collection.SyncRoot;
                }
            }

            public override Import this[int i]
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    this.rwLock.AcquireReaderLock(timeout);
                    try 
                    {
                        // The value is read inside the try, and finally releases the lock before
                        // the caller receives it. An out-of-range index still throws after the
                        // lock is released.
                        return this.collection[i];
                    }
                    finally 
                    {
                        this.rwLock.ReleaseReaderLock();
                    }
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    // Replacing an item takes the writer lock, even though the count stays the
                    // same, so it waits for all current readers.
                    this.rwLock.AcquireWriterLock(timeout);
                    try 
                    {
                        this.collection[i] = value;
                    }
                    finally 
                    {
                        this.rwLock.ReleaseWriterLock();
                    }
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override int Add(Import x)
            {
                int i = 0;
                this.rwLock.AcquireWriterLock(timeout);
                try 
                {
                    // Adding takes the writer lock, since it may replace the wrapped list's array
                    // through growth.
                    i = this.collection.Add(x);
                }
                finally 
                {
                    this.rwLock.ReleaseWriterLock();
                }
                return i;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override void Clear()
            {
                this.rwLock.AcquireWriterLock(timeout);
                try 
                {
                    // Clear replaces the wrapped array, so it needs the exclusive lock like the
                    // other changes.
                    this.collection.Clear();
                }
                finally 
                {
                    this.rwLock.ReleaseWriterLock();
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override bool Contains(Import x)
            {
                bool tc = false;
                this.rwLock.AcquireReaderLock(timeout);
                try 
                {
                    // Contains and IndexOf are reads, so several threads can run them at once
                    // under the shared lock.
                    tc = this.collection.Contains(x);
                }
                finally 
                {
                    this.rwLock.ReleaseReaderLock();
                }
                return tc;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override int IndexOf(Import x)
            {
                int i = 0;
                this.rwLock.AcquireReaderLock(timeout);
                try 
                {
                    i = this.collection.IndexOf(x);
                }
                finally 
                {
                    this.rwLock.ReleaseReaderLock();
                }
                return i;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override void Insert(int pos, Import x)
            {
                this.rwLock.AcquireWriterLock(timeout);
                try 
                {
                    // Insert's index check runs inside the lock, so the count it checks against
                    // cannot change before the item is placed.
                    this.collection.Insert(pos, x);
                }
                finally 
                {
                    this.rwLock.ReleaseWriterLock();
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override void Remove(Import x)
            {
                this.rwLock.AcquireWriterLock(timeout);
                try 
                {
                    // The search and removal in the wrapped list's Remove both run under one
                    // writer lock.
                    this.collection.Remove(x);
                }
                finally 
                {
                    this.rwLock.ReleaseWriterLock();
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override void RemoveAt(int pos)
            {
                this.rwLock.AcquireWriterLock(timeout);
                try 
                {
                    // The writer lock covers both the index check and the shift done by the
                    // wrapped list.
                    this.collection.RemoveAt(pos);
                }
                finally 
                {
                    this.rwLock.ReleaseWriterLock();
                }
            }

            public override bool IsFixedSize
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    // Reports the wrapped list's value, so wrapping a read-only view keeps it
                    // fixed-size.
                    return this.collection.IsFixedSize;
                }
            }

            public override bool IsReadOnly
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    // Same pass-through as IsFixedSize, so locking does not change whether the
                    // list accepts edits.
                    return this.collection.IsReadOnly;
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override IImportCollectionEnumerator GetEnumerator()
            {
                // The lock covers only making the enumerator. Its later MoveNext and Current calls
                // go straight to the wrapped list, without this wrapper's lock.
                IImportCollectionEnumerator tce = null;
                this.rwLock.AcquireReaderLock(timeout);
                try 
                {
                    tce = this.collection.GetEnumerator();
                }
                finally 
                {
                    this.rwLock.ReleaseReaderLock();
                }
                return tce;
            }

            public override int Capacity
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    int capacity = 0;
                    this.rwLock.AcquireReaderLock(timeout);
                    try 
                    {
                        // Capacity is read under the shared lock, so it cannot be read in the
                        // middle of a resize.
                        capacity = this.collection.Capacity;
                    }
                    finally 
                    {
                        this.rwLock.ReleaseReaderLock();
                    }
                    return capacity;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    this.rwLock.AcquireWriterLock(timeout);
                    try 
                    {
                        // Resizing swaps the wrapped list's array, so it needs the writer lock.
                        this.collection.Capacity = value;
                    }
                    finally 
                    {
                        this.rwLock.ReleaseWriterLock();
                    }
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override int AddRange(ImportCollection x)
            {
                int count = 0;
                this.rwLock.AcquireWriterLock(timeout);
                try 
                {
                    // The wrapped AddRange logs and swallows its own failures, so the lock is
                    // released by finally and the caller gets a count either way.
                    count = this.collection.AddRange(x);
                }
                finally 
                {
                    this.rwLock.ReleaseWriterLock();
                }
                return count;
            }


            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override int AddRange(Import[] x)
            {
                int count = 0;
                this.rwLock.AcquireWriterLock(timeout);
                try 
                {
                    // Same locking and failure handling as the collection overload.
                    count = this.collection.AddRange(x);
                }
                finally 
                {
                    this.rwLock.ReleaseWriterLock();
                }
                return count;
            }

        }
        #endregion // Sync SubClass

        #region ReadOnly SubClass
        /// <summary>
        /// A view that forwards reads to the wrapped list and throws NotSupportedException from
        /// each mutating member it overrides. Through explicit IList calls, those overrides are
        /// reached as well.
        /// </summary>
        private class ReadOnlyImportCollection : ImportCollection
        {
            /// <summary>
            /// The wrapped list. It is held by reference, so its later changes stay visible through
            /// this view.
            /// </summary>
            private ImportCollection m_collection;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal ReadOnlyImportCollection(ImportCollection list) : base(Tag.Default)
            {
                // The base Tag constructor leaves this view's own array null. All data comes from
                // m_collection.
                m_collection = list;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override void CopyTo(Import[] array)
            {
                // Copying out is allowed, since it changes only the caller's array.
                m_collection.CopyTo(array);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override void CopyTo(Import[] array, int start)
            {
                m_collection.CopyTo(array, start);
            }

            public override int Count
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    // Live count of the wrapped list. It changes if the original list is changed
                    // directly.
                    return m_collection.Count;
                }
            }

            public override bool IsSynchronized
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    // Passes through the wrapped list's value, so a read-only view over a
                    // synchronized wrapper reports true.
                    return m_collection.IsSynchronized;
                }
            }

            public override object SyncRoot
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    // Shares the wrapped list's lock object, so callers who lock on it coordinate
                    // with other users of that list.
                    return m_collection.SyncRoot;
                }
            }

            public override Import this[int i]
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    // Reads go through the wrapped list's indexer and use its range check.
                    return m_collection[i];
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    // Every change path through this view throws the same NotSupportedException,
                    // including the explicit IList setter, which reaches this override.
                    throw new System.NotSupportedException("This is a Read Only Collection and can not be modified");
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override int Add(Import x)
            {
                throw new System.NotSupportedException("This is a Read Only Collection and can not be modified");
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override void Clear()
            {
                throw new System.NotSupportedException("This is a Read Only Collection and can not be modified");
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override bool Contains(Import x)
            {
                // Searching is a read, so it passes straight to the wrapped list.
                return m_collection.Contains(x);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override int IndexOf(Import x)
            {
                return m_collection.IndexOf(x);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override void Insert(int pos, Import x)
            {
                throw new System.NotSupportedException("This is a Read Only Collection and can not be modified");
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override void Remove(Import x)
            {
                throw new System.NotSupportedException("This is a Read Only Collection and can not be modified");
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override void RemoveAt(int pos)
            {
                throw new System.NotSupportedException("This is a Read Only Collection and can not be modified");
            }

            public override bool IsFixedSize
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    // True here even though the wrapped list can grow, since this view rejects
                    // Add, Insert and removal.
                    return true;
                }
            }

            public override bool IsReadOnly
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return true;
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override IImportCollectionEnumerator GetEnumerator()
            {
                // The enumerator is bound to the wrapped list's version. Changing the original
                // list directly makes a walk through this view throw on its next MoveNext.
                return m_collection.GetEnumerator();
            }

            public override int Capacity
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    // Reports the wrapped list's array length. Setting it throws, since a resize
                    // would replace the wrapped array.
                    return m_collection.Capacity;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    throw new System.NotSupportedException("This is a Read Only Collection and can not be modified");
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override int AddRange(ImportCollection x)
            {
                // Both AddRange overloads throw before touching the wrapped list, so the
                // collection argument is never read.
                throw new System.NotSupportedException("This is a Read Only Collection and can not be modified");
            }


            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override int AddRange(Import[] x)
            {
                throw new System.NotSupportedException("This is a Read Only Collection and can not be modified");
            }
        }
        #endregion // ReadOnly SubClass

        #region Tag SubClass
        /// <summary>
        /// Tag
        /// </summary>
        protected enum Tag
        {
            /// <summary>
            /// The single value, used only to pick the protected constructor that skips creating an
            /// array.
            /// </summary>
            Default
        }
        #endregion // Tag SubClass

        /// <summary>
        /// Gets the Text.
        /// </summary>
        public override string Text
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Fixed display label for this node. It is the same for every instance, whatever
                // items the list holds.
                return "Imports";
            }
        }
    }
}
