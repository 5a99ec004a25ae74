/*
 * Wraps an existing ParamCollection in one of two ways and also supplies the collection's display
 * text. SyncParamCollection forwards each overridden member to the wrapped list inside a
 * ReaderWriterLock, taking a reader lock for queries and a writer lock for changes.
 * ReadOnlyParamCollection forwards queries and throws NotSupportedException for every overridden
 * mutator. Both wrappers are built through the protected constructor selected by Tag.Default,
 * which leaves the base array null. Their own storage therefore stays empty, and all real data
 * lives in the list they hold.
 */
namespace Belvelio.Dom
{
	public partial class ParamCollection
	{
		/// <summary>
		/// Returns a fixed label for the whole collection, whatever it contains.
		/// </summary>
		public override string Text 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
			get 
			{
				return "Paramaters";
			}
		} // Text
		/// <summary>
		/// Thread-safe wrapper that guards the wrapped collection with a reader/writer lock.
		/// </summary>
		[System.Serializable]
		private class SyncParamCollection : ParamCollection, System.Runtime.Serialization.IDeserializationCallback
		{
			/// <summary>
			/// An infinite timeout means ReaderWriterLock waits: if the lock is held in a
			/// conflicting mode, Acquire blocks until the lock becomes available.
			/// </summary>
			private const int timeout = System.Threading.Timeout.Infinite;
			/// <summary>
			/// The list that every locked call is forwarded to. It is serialized with the wrapper,
			/// so a deserialized wrapper holds its own deserialized copy of the list.
			/// </summary>
			private ParamCollection collection;
			/// <summary>
			/// The lock is not serialized, so it is null after deserialization until
			/// OnDeserialization recreates it.
			/// </summary>
			[System.NonSerialized]
			private System.Threading.ReaderWriterLock rwLock;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal SyncParamCollection(ParamCollection list) : base(Tag.Default)
			{
				// The lock belongs to this wrapper alone. Two wrappers made by separate
				// Synchronized calls over the same list do not exclude each other.
				rwLock = new System.Threading.ReaderWriterLock();
				collection = list;
			} // Constructor
			/// <summary>
			/// Replaces the lock lost during serialization. Without this, the first member call on
			/// a deserialized wrapper would dereference a null lock.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization(object sender)
			{
				rwLock = new System.Threading.ReaderWriterLock();
			} // OnDeserialization
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override void CopyTo(Param[] array)
			{
				rwLock.AcquireReaderLock(timeout);
				try
				{
					collection.CopyTo(array);
				}
				finally
				{
					rwLock.ReleaseReaderLock();
				}
			} // CopyTo
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override void CopyTo(Param[] array, int start)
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
			} // CopyTo
			public override int Count
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get
				{
					// The value is read under the reader lock, but it is only a snapshot. A writer
					// on another thread can change it as soon as the lock is released.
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
			} // Count
			public override bool IsSynchronized
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get
				{
					return true;
				}
			} // IsSynchronized
			/// <summary>
			/// Returns the wrapped list's root, which for a plain ParamCollection is that list
			/// object itself. Code that uses lock(SyncRoot) does not interact with rwLock.
			/// </summary>
			public override object SyncRoot
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get
				{
					return collection.SyncRoot;
				}
			} // SyncRoot
			/// <summary>
			/// Index validation happens inside the wrapped indexer. An out-of-range index throws
			/// there, and the finally block still releases the lock.
			/// </summary>
			public override Param this[int i]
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
			} // this
			/// <summary>
			/// The return value is the wrapped Add's result, the zero-based position of the new
			/// item. For example, adding to a list of 3 returns 3.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override int Add(Param x)
			{
				int result = 0;
				rwLock.AcquireWriterLock(timeout);
				try
				{
					result = collection.Add(x);
				}
				finally
				{
					rwLock.ReleaseWriterLock();
				}
				return result;
			} // Add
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
			} // Clear
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override bool Contains(Param x)
			{
				bool result = false;
				rwLock.AcquireReaderLock(timeout);
				try
				{
					result = collection.Contains(x);
				}
				finally
				{
					rwLock.ReleaseReaderLock();
				}
				return result;
			} // Contains
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override int IndexOf(Param x)
			{
				int result = 0;
				rwLock.AcquireReaderLock(timeout);
				try
				{
					result = collection.IndexOf(x);
				}
				finally
				{
					rwLock.ReleaseReaderLock();
				}
				return result;
			} // IndexOf
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override void Insert(int pos, Param x)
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
			} // Insert
			/// <summary>
			/// The wrapped Remove calls its own IndexOf and RemoveAt directly rather than going
			/// back through this wrapper, so the search and the removal both run under this one
			/// writer lock.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override void Remove(Param x)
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
			} // Remove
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
			} // RemoveAt
			public override bool IsFixedSize
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get
				{
					return collection.IsFixedSize;
				}
			} // IsFixedSize
			public override bool IsReadOnly
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get
				{
					return collection.IsReadOnly;
				}
			} // IsReadOnly
			/// <summary>
			/// The reader lock covers only the creation of the enumerator. Later MoveNext and
			/// Current calls run on the wrapped list without the lock, and the enumerator's version
			/// check throws if a writer changes the list in between.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override IParamCollectionEnumerator GetEnumerator()
			{
				IParamCollectionEnumerator enumerator = null;
				rwLock.AcquireReaderLock(timeout);
				try
				{
					enumerator = collection.GetEnumerator();
				}
				finally
				{
					rwLock.ReleaseReaderLock();
				}
				return enumerator;
			} // GetEnumerator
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
				// The wrapped setter raises any value below the current count to the count. A
				// value of 0 or less on an empty list resets it to the default capacity.
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set
				{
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
			} // Capacity
			/// <summary>
			/// The wrapped AddRange catches and logs its own exceptions and returns the count, so a
			/// failed append leaves this method returning normally with the writer lock released.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override int AddRange(ParamCollection x)
			{
				int result = 0;
				rwLock.AcquireWriterLock(timeout);
				try
				{
					result = collection.AddRange(x);
				}
				finally
				{
					rwLock.ReleaseWriterLock();
				}
				return result;
			} // AddRange
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override int AddRange(Param[] x)
			{
				int result = 0;
				rwLock.AcquireWriterLock(timeout);
				try
				{
					result = collection.AddRange(x);
				}
				finally
				{
					rwLock.ReleaseWriterLock();
				}
				return result;
			} // AddRange
		} // SyncParamCollection
		/// <summary>
		/// Read-only wrapper that rejects every modification of the wrapped collection.
		/// </summary>
		private class ReadOnlyParamCollection : ParamCollection
		{
			/// <summary>
			/// Holds a reference to the list, not a copy. Changes made through the original list
			/// are visible through this wrapper.
			/// </summary>
			private ParamCollection m_collection;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal ReadOnlyParamCollection(ParamCollection list) : base(Tag.Default)
			{
				m_collection = list;
			} // Constructor
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override void CopyTo(Param[] array)
			{
				m_collection.CopyTo(array);
			} // CopyTo
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override void CopyTo(Param[] array, int start)
			{
				m_collection.CopyTo(array, start);
			} // CopyTo
			public override int Count
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get
				{
					return m_collection.Count;
				}
			} // Count
			public override bool IsSynchronized
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get
				{
					return m_collection.IsSynchronized;
				}
			} // IsSynchronized
			public override object SyncRoot
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get
				{
					return m_collection.SyncRoot;
				}
			} // SyncRoot
			/// <summary>
			/// Reads go to the wrapped list and use its index checks. Assignment is rejected before
			/// any index check, so even a valid index throws NotSupportedException.
			/// </summary>
			public override Param this[int i]
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get
				{
					return m_collection[i];
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set
				{
					throw new System.NotSupportedException("This is a Read Only Collection and can not be modified");
				}
			} // this
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override int Add(Param x)
			{
				throw new System.NotSupportedException("This is a Read Only Collection and can not be modified");
			} // Add
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override void Clear()
			{
				throw new System.NotSupportedException("This is a Read Only Collection and can not be modified");
			} // Clear
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override bool Contains(Param x)
			{
				return m_collection.Contains(x);
			} // Contains
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override int IndexOf(Param x)
			{
				return m_collection.IndexOf(x);
			} // IndexOf
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override void Insert(int pos, Param x)
			{
				throw new System.NotSupportedException("This is a Read Only Collection and can not be modified");
			} // Insert
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override void Remove(Param x)
			{
				throw new System.NotSupportedException("This is a Read Only Collection and can not be modified");
			} // Remove
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override void RemoveAt(int pos)
			{
				throw new System.NotSupportedException("This is a Read Only Collection and can not be modified");
			} // RemoveAt
			/// <summary>
			/// Reports true because this wrapper refuses Add, Insert and removal. The wrapped list
			/// itself can still grow through other references.
			/// </summary>
			public override bool IsFixedSize
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get
				{
					return true;
				}
			} // IsFixedSize
			public override bool IsReadOnly
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get
				{
					return true;
				}
			} // IsReadOnly
			/// <summary>
			/// Returns the wrapped list's own enumerator, whose version is compared with the
			/// wrapped list. A change made through the original list during enumeration makes
			/// MoveNext throw.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override IParamCollectionEnumerator GetEnumerator()
			{
				return m_collection.GetEnumerator();
			} // GetEnumerator
			public override int Capacity
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get
				{
					return m_collection.Capacity;
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set
				{
					throw new System.NotSupportedException("This is a Read Only Collection and can not be modified");
				}
			} // Capacity
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override int AddRange(ParamCollection x)
			{
				throw new System.NotSupportedException("This is a Read Only Collection and can not be modified");
			} // AddRange
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override int AddRange(Param[] x)
			{
				throw new System.NotSupportedException("This is a Read Only Collection and can not be modified");
			} // AddRange
		} // ReadOnlyParamCollection
		/// <summary>
		/// Its only value exists to select the protected constructor that skips allocating the
		/// backing array, which the wrapper classes use.
		/// </summary>
		protected enum Tag
		{
			Default = 0
		} // Tag
	} // ParamCollection
} // Namespace Belvelio.Dom
