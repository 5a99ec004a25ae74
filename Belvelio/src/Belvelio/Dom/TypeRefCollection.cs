/*
 * Keeps an ordered, growable list of TypeRef items in an array whose first m_count slots are in
 * use, and offers it through both typed members and the non-generic IList and ICollection
 * interfaces. Every change raises a version number, and enumerators compare that number on each
 * step so that they fail once the list has changed under them. Two private subclasses wrap an
 * existing list: one takes a reader-writer lock around each forwarded call, the other forwards
 * reads and throws NotSupportedException on every write. Capacity growth runs through
 * EnsureCapacity and the Capacity setter, which together keep the array at least as long as the
 * count.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;


namespace Belvelio.Dom
{
    /// <summary>
    /// A list node in the code graph: it reports its own graph type and display text, and it owns
    /// its element array unless it is one of the wrappers built on the Tag constructor.
    /// </summary>
    [Serializable]
    public class TypeRefCollection : CSharpGraph, System.Collections.ICollection, System.Collections.IList, System.ICloneable, System.Collections.IEnumerable
    {
        /// <summary>
        /// Returns a wrapper that shares the given list, so changes made through either one show in
        /// both. Each call builds a new wrapper with its own lock, so two wrappers over one list do
        /// not exclude each other, and calls made on the list directly take no lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TypeRefCollection Synchronized(TypeRefCollection list)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }
            return new SyncTypeRefCollection(list);
        }
        /// <summary>
        /// Returns a view that still reflects later changes made to the given list, but rejects
        /// every write made through the view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TypeRefCollection ReadOnly(TypeRefCollection list)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }
            return new ReadOnlyTypeRefCollection(list);
        }

        /// <summary>
        /// Starts with room for DEFAULT_CAPACITY items and a count of zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TypeRefCollection()
        {
            m_array = new TypeRef[DEFAULT_CAPACITY];
        }

        /// <summary>
        /// The array gets exactly the requested length. With zero, the first Add grows it through
        /// EnsureCapacity to DEFAULT_CAPACITY.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TypeRefCollection(int capacity)
        {
            m_array = new TypeRef[capacity];
        }

        /// <summary>
        /// Sizes the array to the source's count before copying. AddRange still grows it first,
        /// because its check is "&gt;=": a source of 3 items gives a length-3 array that then grows
        /// to 6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TypeRefCollection(TypeRefCollection c)
        {
            m_array = new TypeRef[c.Count];
            AddRange(c);
        }

        /// <summary>
        /// Same pattern as the collection constructor: a 4-item array gives a length-4 array, which
        /// AddRange then grows to 8 before copying.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TypeRefCollection(TypeRef[] a)
        {
            m_array = new TypeRef[a.Length];
            AddRange(a);
        }

        /// <summary>
        /// Used only by the wrapper subclasses. They keep their items in the wrapped list and
        /// override the members that would otherwise read m_array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected TypeRefCollection(Tag t)
        {
            m_array = null;
        }



        /// <summary>
        /// Identifies this node kind to code that works on the graph.
        /// </summary>
        public override GraphTypes GraphType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GraphTypes.TypeRefCollection; }
        }

        // Count 

        public virtual int Count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_count; }
        }

        /// <summary>
        /// Copies into the destination starting at its first slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void CopyTo(TypeRef[] array)
        {
            this.CopyTo(array, 0);
        }

        /// <summary>
        /// The destination must have room for all m_count items from start onward.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void CopyTo(TypeRef[] array, int start)
        {
            // Room is upper bound + 1 - start. For example, a length-5 array with start 2 has room
            // for 3 items, so a list of 4 items throws here.
            if (m_count > (array.GetUpperBound(0) + 1 - start))
            {
                throw new System.ArgumentException("Destination array was not long enough.");
            }
            Array.Copy(m_array, 0, array, start, m_count);
        }

        // IsSynchronized

        public virtual bool IsSynchronized
        {
            // Reports whatever the backing array reports, which is false for an ordinary array.
            // Only the synchronized wrapper returns true.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_array.IsSynchronized; }
        }

        // SyncRoot

        public virtual object SyncRoot
        {
            // The collection itself, so the object stays the same when the array is replaced on
            // growth, on Clear or on Capacity changes.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this; }
        }

        // this[int index]

        public virtual TypeRef this[int index]
        {
            // Only the indexes 0 through m_count - 1 are valid, even though the array may be
            // longer.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                ValidateIndex(index);    // throws
                return (TypeRef)m_array[index];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                ValidateIndex(index);    // throws
                // The version is raised before the store, so any open enumerator throws on its
                // next MoveNext.
                ++m_version;
                m_array[index] = value;
            }
        }


        /// <summary>
        /// Appends at position m_count and returns the index it used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int Add(TypeRef item)
        {
            // Growth happens only when the array is full. For example, at length 2 and count 2,
            // EnsureCapacity(3) doubles the length to 4.
            if (m_count == m_array.Length)
            {
                EnsureCapacity(m_count + 1);
            }
            m_array[m_count] = item;
            m_version++;
            // The post-increment returns the index the item was stored at, which is the count
            // before the add.
            return m_count++;
        }

        /// <summary>
        /// Drops the old array rather than emptying it, so Capacity falls back to DEFAULT_CAPACITY
        /// whatever it was before.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Clear()
        {
            ++m_version;
            m_array = new TypeRef[DEFAULT_CAPACITY];
            m_count = 0;
        }

        /// <summary>
        /// Builds a plain TypeRefCollection whose array is exactly m_count long, and carries over
        /// the count and the version. An empty list clones to a length-0 array, which grows to
        /// DEFAULT_CAPACITY on its first Add.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual object Clone()
        {
            TypeRefCollection newColl = new TypeRefCollection(m_count);
            Array.Copy(m_array, 0, newColl.m_array, 0, m_count);
            newColl.m_count = m_count;
            newColl.m_version = m_version;
            return newColl;
        }

        /// <summary>
        /// A linear scan that calls each stored item's Equals with the argument and stops at the
        /// first match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool Contains(TypeRef item)
        {
            for (int i = 0; i != m_count; ++i)
                if (m_array[i].Equals(item))
                    return true;
            return false;
        }

        /// <summary>
        /// Returns the position of the first item whose Equals accepts the argument, or -1 if none
        /// does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int IndexOf(TypeRef item)
        {
            for (int i = 0; i != m_count; ++i)
                if (m_array[i].Equals(item))
                    return i;
            return -1;
        }

        /// <summary>
        /// Index m_count is allowed here and appends. With a count of 3, the valid positions are 0
        /// through 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Insert(int index, TypeRef item)
        {
            ValidateIndex(index, true);    // throws
            // Growth must come before the shift, because the shift writes one slot past the last
            // item.
            if (m_count == m_array.Length)
            {
                EnsureCapacity(m_count + 1);
            }
            if (index < m_count)
            {
                // Moves the tail up one slot to open a gap. For example, inserting at 1 with count
                // 4 copies items 1 through 3 into slots 2 through 4.
                Array.Copy(m_array, index, m_array, index + 1, m_count - index);
            }
            m_array[index] = item;
            m_count++;
            m_version++;
        }

        /// <summary>
        /// Removes only the first match found by IndexOf, and throws if there is none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Remove(TypeRef item)
        {
            int i = IndexOf(item);
            if (i < 0)
            {
                throw new System.ArgumentException("Cannot remove the specified item because it was not found in the specified Collection.");
            }
            // The version is raised here and again inside RemoveAt. Either raise is enough to stop
            // open enumerators.
            ++m_version;
            RemoveAt(i);
        }

        /// <summary>
        /// Shifts the tail down one slot and clears the slot that falls out of use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void RemoveAt(int index)
        {
            ValidateIndex(index);    // throws
            // The count is lowered first, so from here on m_count indexes the old last slot. For
            // example, removing index 1 from a count of 4 leaves m_count 3 and clears slot 3.
            m_count--;
            if (index < m_count)
            {
                // Copies items index+1 through the old last item down by one slot.
                Array.Copy(m_array, index + 1, m_array, index, m_count - index);
            }
            // We can't set the deleted entry equal to null, because it might be a value type.
            // Instead, we'll create an empty single-element array of the right type and copy it 
            // over the entry we want to erase.
            TypeRef[] temp = new TypeRef[1];
            Array.Copy(temp, 0, m_array, m_count, 1);
            m_version++;
        }

        // IsFixedSize

        public virtual bool IsFixedSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return false; }
        }

        // IsReadOnly

        public virtual bool IsReadOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return false; }
        }

        // GetEnumerator() 

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ITypeRefCollectionEnumerator GetEnumerator()
        {
            // The enumerator reads through this list's indexer and version, so it sees later
            // changes only as a thrown InvalidOperationException.
            return new Enumerator(this);
        }

        // Capacity

        public virtual int Capacity
        {
            // Capacity is the array length, not the count.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_array.Length; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The capacity can never drop below the count. A smaller or negative value is
                // raised to m_count.
                if (value < m_count) value = m_count;
                if (value != m_array.Length)
                {
                    // A value of zero gets here only when the list is empty. It then resets to a
                    // DEFAULT_CAPACITY array instead of a length-0 one, so TrimToSize on an empty
                    // list leaves a length of 2.
                    if (value > 0)
                    {
                        TypeRef[] newarray = new TypeRef[value];
                        Array.Copy(m_array, newarray, m_count);
                        m_array = newarray;
                    }
                    else
                    {
                        m_array = new TypeRef[DEFAULT_CAPACITY];
                    }
                }
            }
        }

        /// <summary>
        /// Appends all of x in order and returns the new count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int AddRange(TypeRefCollection x)
        {
            try
            {
                // Grows when the result would reach or pass the array length. For example, length
                // 4, count 3 and 5 incoming asks for 8 and gets the doubled 8; with 10 incoming it
                // asks for 13, which is more than double, so it gets 13.
                if ((m_count + x.Count) >= m_array.Length)
                    EnsureCapacity(m_count + x.Count);
                x.CopyTo(m_array, m_count);
                m_count += x.Count;
                m_version++;
            }
            catch (Exception ex)
            {
                // Any exception, including a null x, is written to the log and not rethrown. The
                // count and version are then left as they were, because both are updated only
                // after the copy.
                Belvelio.Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
            return m_count;
        }

        /// <summary>
        /// Works like the collection overload, with the same logging of failures and the same
        /// unchanged count when one occurs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int AddRange(TypeRef[] x)
        {
            try
            {
                if ((m_count + x.Length) >= m_array.Length)
                    EnsureCapacity(m_count + x.Length);
                Array.Copy(x, 0, m_array, m_count, x.Length);
                m_count += x.Length;
                m_version++;
            }
            catch (Exception ex)
            {
                Belvelio.Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
            return m_count;
        }

        /// <summary>
        /// Shrinks the array to the count, subject to the empty-list rule in the Capacity setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void TrimToSize()
        {
            Capacity = m_count;
        }

        // ValidateIndex 

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValidateIndex(int i)
        {
            ValidateIndex(i, false);
        }
        /// <summary>
        /// With allowEqualEnd the upper bound is m_count, used by Insert. Otherwise it is m_count -
        /// 1. An empty list therefore rejects every index except 0 for Insert.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValidateIndex(int i, bool allowEqualEnd)
        {
            int max = (allowEqualEnd) ? (m_count) : (m_count - 1);
            if (i < 0 || i > max)
            {
                throw new System.ArgumentOutOfRangeException("Index was out of range.  Must be non-negative and less than the size of the collection.", i, "Specified argument was out of the range of valid values.");
            }
        }

        // EnsureCapacity 

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnsureCapacity(int min)
        {
            // Doubles the current length, or starts at DEFAULT_CAPACITY from a length-0 array. It
            // takes min instead when doubling is not enough.
            int newCapacity = (m_array.Length == 0) ? DEFAULT_CAPACITY : m_array.Length * 2;
            if (newCapacity < min)
            {
                newCapacity = min;
            }
            Capacity = newCapacity;
        }

        /// <summary>
        /// The cast to TypeRef[] throws InvalidCastException for an array of any other element
        /// type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void System.Collections.ICollection.CopyTo(Array array, int start)
        {
            this.CopyTo((TypeRef[])array, start);
        }

        /// <summary>
        /// Non-generic access that goes through the typed indexer, so it gets the same index checks
        /// and version bump, plus a cast on set.
        /// </summary>
        object System.Collections.IList.this[int i]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this[i]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[i] = (TypeRef)value; }
        }

        /// <summary>
        /// These IList members cast the object argument to TypeRef and call the typed virtual
        /// member. A wrapper's overrides therefore also apply to callers that hold only IList.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int System.Collections.IList.Add(object x)
        {
            return Add((TypeRef)x);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool System.Collections.IList.Contains(object x)
        {
            return Contains((TypeRef)x);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        int System.Collections.IList.IndexOf(object x)
        {
            return IndexOf((TypeRef)x);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void System.Collections.IList.Insert(int pos, object x)
        {
            Insert(pos, (TypeRef)x);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void System.Collections.IList.Remove(object x)
        {
            Remove((TypeRef)x);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void System.Collections.IList.RemoveAt(int pos)
        {
            RemoveAt(pos);
        }

        /// <summary>
        /// Exposes the typed enumerator through the non-generic interface. Enumerator implements
        /// both interfaces, so the cast succeeds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return (System.Collections.IEnumerator)(this.GetEnumerator());
        }



        // Fields

        private TypeRef[] m_array;
        /// <summary>
        /// Number of slots in use, counted from 0. Slots at m_count and beyond are not part of the
        /// list.
        /// </summary>
        private int m_count;
        /// <summary>
        /// Not serialized, so a deserialized list starts again at version 0.
        /// </summary>
        [NonSerialized]
        private int m_version;


        // Constants

        private static byte DEFAULT_CAPACITY;
        /// <summary>
        /// Fixed display text for this node. It does not depend on the contents.
        /// </summary>
        public override String Text
        {
            get
            {
                return "Type References";
            }
        }
        /// <summary>
        /// Only selects the protected constructor that leaves m_array unset.
        /// </summary>
        protected enum Tag
        {
            Default
        }


        // Static initializer

        static TypeRefCollection()
        {
            // Sets the starting array length used by the default constructor, by Clear, and by
            // growth from an empty array.
            DEFAULT_CAPACITY = 2;
        }

        // Enumerator 

        private class Enumerator : System.Collections.IEnumerator, ITypeRefCollectionEnumerator
        {
            /// <summary>
            /// Captures the list's version at creation, so it can later tell whether the list has
            /// changed.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal Enumerator(TypeRefCollection tc)
            {
                m_collection = tc;
                // Starts before the first item. Current must not be read until MoveNext has
                // returned true.
                m_index = -1;
                m_version = tc.m_version;
            }

            // Current property

            public TypeRef Current
            {
                // Reads through the list's indexer, so reading before the first MoveNext, or after
                // the last one, throws ArgumentOutOfRangeException.
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return (TypeRef)(m_collection[m_index]); }
            }

            // IEnumerator's Current property

            object System.Collections.IEnumerator.Current
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return (Current); }
            }

            // MoveNext

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MoveNext()
            {
                // Any Add, Insert, Remove, set or Clear since creation makes every later step
                // throw.
                if (m_version != m_collection.m_version)
                {
                    throw new System.InvalidOperationException("Collection was modified; enumeration operation may not execute.");
                }
                ++m_index;
                // The count is read on each step, from the list's Count.
                return (m_index < m_collection.Count) ? true : false;
            }

            // Reset

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Reset()
            {
                // Rewinds without checking or refreshing the saved version, so a changed list
                // still throws on the next MoveNext.
                m_index = -1;
            }

            // Fields

            private TypeRefCollection m_collection;
            private int m_index;
            private int m_version;
        }


        // Synchronized 

        [Serializable]
        private class SyncTypeRefCollection : TypeRefCollection, System.Runtime.Serialization.IDeserializationCallback
        {
            /// <summary>
            /// Keeps a reference to the list rather than a copy. Every overridden member forwards
            /// to that list while holding this wrapper's lock.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal SyncTypeRefCollection(TypeRefCollection list)
                : base(Tag.Default)
            {
                this.rwLock = new ReaderWriterLock();
                this.collection = list;
            }



            /// <summary>
            /// The lock is not serialized, so a fresh one is created once deserialization
            /// completes. Until then, rwLock is null.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization(Object sender)
            {
                this.rwLock = new ReaderWriterLock();
            }

            // CopyTo

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void CopyTo(TypeRef[] array)
            {
                // Reads take the shared reader lock, so several readers can run at once.
                // Timeout.Infinite makes them wait as long as a writer holds the lock.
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

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void CopyTo(TypeRef[] array, int start)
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

            // Count

            public override int Count
            {
                // Reads the wrapped count under the reader lock and returns it after the release,
                // so the value may already be stale when the caller sees it.
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    int val = 0;
                    this.rwLock.AcquireReaderLock(timeout);
                    try
                    {
                        val = this.collection.Count;
                    }
                    finally
                    {
                        this.rwLock.ReleaseReaderLock();
                    }
                    return val;
                }
            }

            // IsSynchronized

            public override bool IsSynchronized
            {
                // Always reports true, whatever the wrapped list reports.
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return true; }
            }

            // Clone

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override object Clone()
            {
                // Returns the wrapped list's clone, which is an ordinary list with no lock.
                this.rwLock.AcquireReaderLock(timeout);
                try
                {
                    return this.collection.Clone();
                }
                finally
                {
                    this.rwLock.ReleaseReaderLock();
                }
            }

            // SyncRoot

            public override Object SyncRoot
            {
                // This is the wrapped list, not rwLock. Locking on it does not exclude
                // calls made through this wrapper.
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return this.collection.SyncRoot; }
            }

            // Item (get/set)

            public override TypeRef this[int i]
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    this.rwLock.AcquireReaderLock(timeout);
                    try
                    {
                        return (TypeRef)this.collection[i];
                    }
                    finally
                    {
                        this.rwLock.ReleaseReaderLock();
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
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

            // Add

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override int Add(TypeRef x)
            {
                int i = 0;
                // Writes take the exclusive writer lock, which waits for all readers and for any
                // other writer to finish.
                this.rwLock.AcquireWriterLock(timeout);
                try
                {
                    i = this.collection.Add(x);
                }
                finally
                {
                    this.rwLock.ReleaseWriterLock();
                }
                return i;
            }

            // Clear

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void Clear()
            {
                this.rwLock.AcquireWriterLock(timeout);
                try
                {
                    this.collection.Clear();
                }
                finally
                {
                    this.rwLock.ReleaseWriterLock();
                }
            }

            // Contains

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override Boolean Contains(TypeRef x)
            {
                Boolean val = false;
                this.rwLock.AcquireReaderLock(timeout);
                try
                {
                    val = this.collection.Contains(x);
                }
                finally
                {
                    this.rwLock.ReleaseReaderLock();
                }
                return val;
            }

            // IndexOf

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override int IndexOf(TypeRef x)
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

            // Insert

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void Insert(int pos, TypeRef x)
            {
                this.rwLock.AcquireWriterLock(timeout);
                try
                {
                    this.collection.Insert(pos, x);
                }
                finally
                {
                    this.rwLock.ReleaseWriterLock();
                }
            }

            // Remove

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void Remove(TypeRef x)
            {
                this.rwLock.AcquireWriterLock(timeout);
                try
                {
                    this.collection.Remove(x);
                }
                finally
                {
                    this.rwLock.ReleaseWriterLock();
                }
            }

            // RemoveAt

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void RemoveAt(int pos)
            {
                this.rwLock.AcquireWriterLock(timeout);
                try
                {
                    this.collection.RemoveAt(pos);
                }
                finally
                {
                    this.rwLock.ReleaseWriterLock();
                }
            }

            // IsFixedSize

            public override bool IsFixedSize
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return this.collection.IsFixedSize; }
            }

            // IsReadOnly

            public override bool IsReadOnly
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return this.collection.IsReadOnly; }
            }

            // GetEnumerator

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override ITypeRefCollectionEnumerator GetEnumerator()
            {
                ITypeRefCollectionEnumerator e = null;
                // The lock is held only while the enumerator is created. Later MoveNext calls run
                // unlocked against the wrapped list and rely on its version check.
                this.rwLock.AcquireReaderLock(timeout);
                try
                {
                    e = this.collection.GetEnumerator();
                }
                finally
                {
                    this.rwLock.ReleaseReaderLock();
                }
                return e;
            }

            // Capacity

            public override int Capacity
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    int val = 0;
                    this.rwLock.AcquireReaderLock(timeout);
                    try
                    {
                        val = this.collection.Capacity;
                    }
                    finally
                    {
                        this.rwLock.ReleaseReaderLock();
                    }
                    return val;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    // A capacity change replaces the wrapped list's array, so it is treated as a
                    // write.
                    this.rwLock.AcquireWriterLock(timeout);
                    try
                    {
                        this.collection.Capacity = value;
                    }
                    finally
                    {
                        this.rwLock.ReleaseWriterLock();
                    }
                }
            }

            // AddRange

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override int AddRange(TypeRefCollection x)
            {
                int i = 0;
                // A failure inside AddRange is logged by the wrapped list and does not throw, so
                // the lock is released normally and the unchanged count is returned.
                this.rwLock.AcquireWriterLock(timeout);
                try
                {
                    i = this.collection.AddRange(x);
                }
                finally
                {
                    this.rwLock.ReleaseWriterLock();
                }
                return i;
            }

            // AddRange

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override int AddRange(TypeRef[] x)
            {
                int i = 0;
                this.rwLock.AcquireWriterLock(timeout);
                try
                {
                    i = this.collection.AddRange(x);
                }
                finally
                {
                    this.rwLock.ReleaseWriterLock();
                }
                return i;
            }


            // Fields

            private const int timeout = Timeout.Infinite;    // no timeout (same as Monitor class)
            /// <summary>
            /// The list that holds the data. This wrapper's own array stays unset.
            /// </summary>
            private TypeRefCollection collection;
            /// <summary>
            /// Recreated in OnDeserialization, because ReaderWriterLock is not serialized.
            /// </summary>
            [NonSerialized]
            private ReaderWriterLock rwLock;
        };

        // ReadOnly 

        private class ReadOnlyTypeRefCollection : TypeRefCollection
        {
            /// <summary>
            /// Holds the wrapped list by reference, so reads through this view reflect later
            /// changes made to that list directly.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal ReadOnlyTypeRefCollection(TypeRefCollection list)
                : base(Tag.Default)
            {
                this.m_collection = list;
            }



            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void CopyTo(TypeRef[] array)
            {
                this.m_collection.CopyTo(array);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void CopyTo(TypeRef[] array, int start)
            {
                this.m_collection.CopyTo(array, start);
            }

            // Count 

            public override int Count
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return this.m_collection.Count; }
            }

            // IsSynchronized

            public override bool IsSynchronized
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return this.m_collection.IsSynchronized; }
            }

            // Clone

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override object Clone()
            {
                // Returns a writable copy of the wrapped list, not another read-only view.
                return this.m_collection.Clone();
            }

            // SyncRoot

            public override Object SyncRoot
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return this.m_collection.SyncRoot; }
            }

            // Item

            public override TypeRef this[int i]
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return (TypeRef)this.m_collection[i]; }
                // Item writes are rejected through both the typed indexer and the IList indexer,
                // because the IList one calls this setter.
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { throw new System.NotSupportedException("This is a Read Only Collection and can not be modified"); }
            }

            // Add

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override int Add(TypeRef x)
            {
                throw new System.NotSupportedException("This is a Read Only Collection and can not be modified"); ;
            }

            // Clear

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void Clear()
            {
                throw new System.NotSupportedException("This is a Read Only Collection and can not be modified");
            }

            // Contains

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override Boolean Contains(TypeRef x)
            {
                return this.m_collection.Contains(x);
            }

            // IndexOf

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override int IndexOf(TypeRef x)
            {
                return this.m_collection.IndexOf(x);
            }

            // Insert

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void Insert(int pos, TypeRef x)
            {
                throw new System.NotSupportedException("This is a Read Only Collection and can not be modified");
            }

            // Remove

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void Remove(TypeRef x)
            {
                throw new System.NotSupportedException("This is a Read Only Collection and can not be modified");
            }

            // RemoveAt

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void RemoveAt(int pos)
            {
                throw new System.NotSupportedException("This is a Read Only Collection and can not be modified");
            }

            // IsFixedSize

            public override bool IsFixedSize
            {
                // Reports fixed size and read-only for the view itself, even though the wrapped
                // list can still grow.
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return true; }
            }

            // IsReadOnly

            public override bool IsReadOnly
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return true; }
            }

            // GetEnumerator

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override ITypeRefCollectionEnumerator GetEnumerator()
            {
                // Returns the wrapped list's enumerator, so it throws if that list is changed
                // during enumeration.
                return this.m_collection.GetEnumerator();
            }

            // Capacity

            public override int Capacity
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return this.m_collection.Capacity; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { throw new System.NotSupportedException("This is a Read Only Collection and can not be modified"); }
            }

            // AddRange

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override int AddRange(TypeRefCollection x)
            {
                throw new System.NotSupportedException("This is a Read Only Collection and can not be modified");
            }

            // AddRange

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override int AddRange(TypeRef[] x)
            {
                throw new System.NotSupportedException("This is a Read Only Collection and can not be modified");
            }

            // Fields

            private TypeRefCollection m_collection;
        };


        /// <summary>
        /// A typed enumerator shape, so callers get TypeRef from Current without a cast. It is the
        /// return type of every GetEnumerator in this class.
        /// </summary>
        public interface ITypeRefCollectionEnumerator
        {
            TypeRef Current { get; }
            bool MoveNext();
            void Reset();
        }

    }

};
