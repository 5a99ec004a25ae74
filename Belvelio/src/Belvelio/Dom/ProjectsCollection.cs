/*
 * Implements a growable, typed list of Project items. It stores them in an array with a separate
 * item count and a version number that goes up on each change. Add, Insert and AddRange grow the
 * array through EnsureCapacity, which uses the Capacity setter to copy into a larger array, and
 * removals shift later items down. Enumerators record the version when created and throw if the
 * list changes while they run. Synchronized and ReadOnly return wrapper subclasses that keep a
 * reference to the given list and forward to it, either under a reader/writer lock or by throwing
 * on any change.
 */
namespace Belvelio.Dom
{
   using System;
   using System.Collections;
   using System.Threading;
   using System.Runtime.Serialization;
	using System.Runtime.CompilerServices;

	[Serializable]	
   public class ProjectsCollection : CSharpGraph, ICollection, IList, ICloneable
	{
      
		/// <summary>
		/// Reports the graph kind of this node as GraphTypes.CompileUnitCollection, not a
		/// project-specific value.
		/// </summary>
		public override GraphTypes GraphType { [MethodImpl(MethodImplOptions.NoInlining)] get { return GraphTypes.CompileUnitCollection ; } }

		#region Collection Members
		/// <summary>
		/// Typed enumerator contract so callers can read Current as a Project without a cast, in
		/// addition to the object-based IEnumerator.
		/// </summary>
		public interface IProjectsCollectionEnumerator
		{
			Project Current { get; }
			bool MoveNext();
			void Reset();
		} 

		/// <summary>
		/// Returns a wrapper that shares the given list rather than copying it, so changes made
		/// through either are seen by both. A null list throws ArgumentNullException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
      public static ProjectsCollection Synchronized( ProjectsCollection list )
		{
			if( list == null )
            throw new ArgumentNullException( "list" );
			return new SyncProjectsCollection( list );
		}
		/// <summary>
		/// Returns a wrapper that shares the given list without copying it, so later changes made
		/// directly to that list still show through the wrapper.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
      public static ProjectsCollection ReadOnly( ProjectsCollection list )
		{
			if( list == null )
            throw new ArgumentNullException( "list" );
			return new ReadOnlyProjectCollection( list );
		}

		//protected allows for extending only
		protected enum Tag{ Default };

		/// <summary>
		/// Starts with room for DEFAULT_CAPACITY (2) items and a count of zero.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
      public ProjectsCollection()
		{
         m_array = new Project[ DEFAULT_CAPACITY ];
		}
		/// <summary>
		/// A negative capacity throws from the array allocation. A capacity of 0 is allowed, and
		/// the first Add then grows the array to DEFAULT_CAPACITY through EnsureCapacity.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
      public ProjectsCollection( int capacity )
		{
         m_array = new Project[ capacity ];
		}
		/// <summary>
		/// Sizes the array to the source count, then appends its items. Because AddRange grows when
		/// the sum is greater than or equal to the length, an exact fit still triggers
		/// EnsureCapacity. For example, 3 items give length 3, then EnsureCapacity(3) doubles it to
		/// 6, and an empty source ends up with DEFAULT_CAPACITY.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
      public ProjectsCollection( ProjectsCollection c )
		{
         m_array = new Project[ c.Count ];
			AddRange( c );
		}
		/// <summary>
		/// Copies the elements of the given array into a new backing array, so later changes to the
		/// argument do not affect this list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
      public ProjectsCollection( Project[] a )
		{
         m_array = new Project[ a.Length ];
			AddRange( a );
		}
		/// <summary>
		/// Used only by the wrapper subclasses. It leaves the backing array null because the
		/// wrappers forward to another list instead of storing items.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
      protected ProjectsCollection( Tag t )
		{
			m_array = null;
		}

		/// <summary>
		/// Number of items actually stored, which can be less than Capacity, the length of the
		/// backing array.
		/// </summary>
		public  virtual int Count 
		{	
			[MethodImpl(MethodImplOptions.NoInlining)]
         get { return m_count; }
		}
		//Copy to a simple Array
		[MethodImpl(MethodImplOptions.NoInlining)]
      public  virtual void CopyTo( Project[] array )
		{
			this.CopyTo( array, 0 );
		}
		/// <summary>
		/// Copies the first m_count items into the target array, beginning at index start.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
      public  virtual void CopyTo( Project[] array, int start )
		{
         // Checks that the room left after start can hold every item. For example, with 3 items, a
         // target of length 5 and start 3, 3 > 5 - 3 throws ArgumentException.
         if( m_count > array.GetUpperBound( 0 ) + 1 - start )
            throw new System.ArgumentException( "Destination array was not long enough." );
            
			Array.Copy( m_array, 0, array, start , m_count );
		}
		//Supporting ICollection
		//Very bad threaded solution, as User still needs to lock the entire Collection
		public  virtual bool IsSynchronized 
		{	
			// For a plain array this is false, so an unwrapped list reports itself as not
			// synchronized.
			[MethodImpl(MethodImplOptions.NoInlining)]
         get { return m_array.IsSynchronized; }
		} 
		/// <summary>
		/// The list itself is the lock object. The synchronized wrapper forwards to this, so code
		/// that locks either one locks the same object.
		/// </summary>
		public  virtual object SyncRoot  
		{   
			[MethodImpl(MethodImplOptions.NoInlining)]
         get { return this; }
		} 
		//Item[ index ] in .Net parlance
		public  virtual Project this [ int index ] 
		{	
			[MethodImpl(MethodImplOptions.NoInlining)]
         get 
			{ 
				// ValidateIndex has no body, so an index outside the backing array is rejected
				// only by the array access itself.
				ValidateIndex( index );
				return m_array[ index ]; 
			} //short-circuit

			[MethodImpl(MethodImplOptions.NoInlining)]
         set 
			{ 
				// The version is raised before the store, so any open enumerator will throw on its
				// next MoveNext.
				ValidateIndex( index );
				++m_version; 
				m_array[ index ] = value; 
			}
		}
		/// <summary>
		/// Returns the index at which the item was placed. For example, with 2 items in a length-2
		/// array, EnsureCapacity(3) grows it to 4, the item goes to slot 2, the method returns 2
		/// and the count becomes 3.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
      public  virtual int Add( Project item )
		{	
			if ( m_count == m_array.Length )
				EnsureCapacity( m_count + 1 );

			m_array[ m_count ] = item;
			m_version++;
         return m_count++;
		}
		/// <summary>
		/// Replaces the backing array with a new DEFAULT_CAPACITY array instead of clearing it, so
		/// any earlier capacity is lost.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
      public  virtual void Clear()
		{	
			++m_version;
			m_array = new Project[ DEFAULT_CAPACITY ];
			m_count = 0;
		}
		/// <summary>
		/// Produces a shallow copy: the new list has its own array but refers to the same Project
		/// objects. It also copies the version number.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
      public  virtual object Clone() 
		{
			// Allocates exactly Count slots, so after the copy the array length equals the item
			// count. The next line relies on this to set m_count.
			ProjectsCollection newColl = new ProjectsCollection( Count );
			CopyTo( newColl.m_array, 0 );
			newColl.m_count = newColl.m_array.Length;
			newColl.m_version = m_version;
			return newColl;
		}
		/// <summary>
		/// Compares by calling Equals on each stored item, so the check depends on Project's
		/// Equals, and a null slot makes the call throw.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
      public  virtual bool Contains( Project item )
		{
			for ( int i=0; i != m_count; ++i )
				if ( m_array[i].Equals( item ) )
					return true;
				return false;
		}
		/// <summary>
		/// Returns the first matching position found by a front-to-back scan, or -1 when no stored
		/// item equals the argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
      public  virtual int IndexOf( Project item )
		{
			for ( int i=0; i != m_count; ++i )
				if ( m_array[i].Equals( item ) )
					return i;
				return -1;
		}
		/// <summary>
		/// Any index from 0 to Count is accepted as a place to insert. An index equal to Count
		/// appends the item.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
      public  virtual void Insert( int index, Project item )
		{
         if( true )
         {
            // The true argument allows index == m_count, but the called overload has no body.
            ValidateIndex( index, true ); //Additionally allow equal to m_Count index to insert easier
            if ( m_count == m_array.Length )
               EnsureCapacity( m_count + 1 );
            // Moves the tail up one slot to open a gap. For example, inserting at 1 with 3 items
            // copies slots 1 and 2 to slots 2 and 3.
            if ( index < m_count )
               Array.Copy( m_array, index, m_array, index + 1, m_count - index );
            m_array[ index ] = item;
            m_count++;
            m_version++;
         }
      }
		/// <summary>
		/// Removes only the first match found by IndexOf. An item that is not found throws
		/// ArgumentException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
      public  virtual void Remove( Project item )
		{
			int i = IndexOf( item);
            
			if(  i < 0 )
				throw new ArgumentException("Cannot remove the specified item because it was not found in the specified Collection.");
			
         // RemoveAt raises the version again, so one Remove advances it by two. Enumerators only
         // check for any difference, so this has no other effect.
         ++m_version;
			RemoveAt( i );
		}
		/// <summary>
		/// Shifts later items down over the removed one, then clears the last used slot so the
		/// array no longer holds a reference to it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
      public  virtual void RemoveAt( int index )
		{
			ValidateIndex( index );
			// For example, removing index 0 of 3 items drops the count to 2, copies slots 1 and 2
			// into slots 0 and 1, and then clears slot 2.
			m_count--;
			if ( index < m_count )
				Array.Copy( m_array, index + 1, m_array, index, m_count - index );
         
			//We can't set the deleted entry equal to null, because it might be a value type.
			Project[] tmp = new Project[1];
			// Copies the default value from a new one-element array into the freed slot at the new
			// m_count.
			Array.Copy( tmp, 0, m_array, m_count, 1 );
			++m_version;
		}
		//Supporting IList
		public  virtual bool IsFixedSize 
		{	
			[MethodImpl(MethodImplOptions.NoInlining)]
         get { return false; } 
		} 
		public  virtual bool IsReadOnly  
		{	
			[MethodImpl(MethodImplOptions.NoInlining)]
         get { return false; }
		}
		//IEnumerator definition... ahh, the magic!
		[MethodImpl(MethodImplOptions.NoInlining)]
      public virtual ProjectsCollection.IProjectsCollectionEnumerator GetEnumerator()
		{
			return new Enumerator( this );
		}
		/// <summary>
		/// Shorthand for the overload that does not accept index == Count.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateIndex( int i )
		{
			ValidateIndex( i, false );
		}
		/// <summary>
		/// Has an empty body, so neither overload checks anything. Out-of-range access fails only
		/// where the array itself is indexed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateIndex( int i, bool allowEqualEnd )
		{
		}
		//Added so that we could control the iteration speed and size of items
		//When they get added and removed from the collection
      public virtual int Capacity
		{
			// Length of the backing array, meaning the number of slots allocated, not the number
			// of items.
			[MethodImpl(MethodImplOptions.NoInlining)]
         get 
			{ 
				return m_array.Length; 
			}
			// Reallocates the array and copies the first m_count items into it, keeping their
			// order.
			[MethodImpl(MethodImplOptions.NoInlining)]
         set
			{
				// Requests below the current count are raised to the count, so resizing never
				// drops stored items.
				if ( value < m_count ) value = m_count;

				if ( value != m_array.Length )
				{
					// A positive size allocates exactly that many slots. Reaching the else branch
					// requires both the requested value and the count to be 0.
					if ( value > 0 )
					{
						Project[] temp = new Project[ value ];
						Array.Copy( m_array, temp, m_count );
						m_array = temp;
					}
					else
					{
						// A request for 0 with an empty list gives DEFAULT_CAPACITY slots instead
						// of an empty array.
						m_array = new Project[ DEFAULT_CAPACITY ];
					}
				}
			}
		}
		/// <summary>
		/// Appends all items of another list and returns the new count. For example, with 2 items
		/// in a length-4 array, adding 2 gives 4 &gt;= 4, so EnsureCapacity(4) makes the length 8.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
      public virtual int AddRange( ProjectsCollection x )
		{
			try
			{
				// only resize if we have to
				if ( m_count + x.Count >= m_array.Length )
					EnsureCapacity( m_count + x.Count );
				// The source writes straight into this list's backing array at the current end.
				// When the source is a wrapper, its overridden CopyTo is used.
				x.CopyTo( m_array, m_count );
				m_count += x.Count;
				m_version++;
			}
			catch( Exception e )
			{
				// Any exception, including a null argument, is written to the log and not
				// rethrown. The caller just gets the count as it stands.
				Belvelio.Log.Write( System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e );
			}
			return m_count;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
      public virtual int AddRange( Project[] x )
		{
			try
			{
				// only resize if we have to
				if ( m_count + x.Length >= m_array.Length )
					EnsureCapacity( m_count + x.Length );
				Array.Copy( x, 0, m_array, m_count, x.Length );
				m_count += x.Length;
				m_version++;
			}
			catch( Exception e )
			{
				Belvelio.Log.Write( System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e );
			}

			return m_count;
		}
		//User can call this method to make sure the capacity is excatly
		//what they need at the end of adding a bunch of items, to make the Collection smaller in memory
		[MethodImpl(MethodImplOptions.NoInlining)]
      public virtual void TrimToSize()
		{
			// Sets Capacity to the count, so the array length equals Count. When the list is
			// empty, the Capacity setter gives DEFAULT_CAPACITY slots instead.
			this.Capacity = m_count;
		}

		//This class derived from IEnumerator
		private class Enumerator : IEnumerator, ProjectsCollection.IProjectsCollectionEnumerator
		{
			/// <summary>
			/// List being walked. Reads go through its virtual indexer and Count, so a wrapper's
			/// own behaviour applies.
			/// </summary>
			private ProjectsCollection m_collection;
			private int index;
			/// <summary>
			/// Version of the list recorded when the enumerator was created. MoveNext compares it
			/// with the list's current version.
			/// </summary>
			private int version;

			//A collection should provide its own specialized Enumerator class to create
			//Indexed/Typesafe way to iterate through the collection
			//The Enumerator will be able to access all the state of the collection class
			//but, there might be multiple Enumuerators active at any given time
			[MethodImpl(MethodImplOptions.NoInlining)]
         internal Enumerator( ProjectsCollection tc )
			{
				// Starts before the first item. Current must not be read until MoveNext has
				// returned true.
				m_collection = tc;
				this.index = -1;
				version = tc.m_version;
			}
			public Project Current 
			{	
				[MethodImpl(MethodImplOptions.NoInlining)]
            get
				{
					// Reads through the indexer at the current position. Before the first MoveNext
					// the position is -1, so the read fails.
					return m_collection[index];
				}
			}
			
			[MethodImpl(MethodImplOptions.NoInlining)]
         public bool MoveNext()
			{
				// Throws as soon as any Add, Insert, Remove, set or Clear has happened since the
				// enumerator was created.
				if ( version != m_collection.m_version )
					throw new System.InvalidOperationException("Collection was modified; enumeration operation may not execute.");
				++index;
				return ( index < m_collection.Count ) ? true : false;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
         public void Reset()
			{
				// Moves back before the first item but keeps the recorded version, so a list
				// changed before Reset still makes MoveNext throw.
				index = -1;
			}
			//Supporting System.Collections.IEnumerator
			object System.Collections.IEnumerator.Current
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
            get{ return Current; }
			}
		}
		#endregion Collection Members

		#region Synchronized Collection
		/// <summary>
		/// Each forwarded call holds a reader lock for reads or a writer lock for changes while it
		/// calls the wrapped list.
		/// </summary>
		[Serializable]
		private class SyncProjectsCollection : ProjectsCollection, IDeserializationCallback
		{
			
			/// <summary>
			/// A ReaderWriterLock timeout of Timeout.Infinite means the acquire call waits until
			/// the lock is free instead of throwing.
			/// </summary>
			private const int timeout = Timeout.Infinite;
			
			/// <summary>
			/// The shared list that all calls are forwarded to, under the lock.
			/// </summary>
			private ProjectsCollection collection;
			/// <summary>
			/// The lock is not serialized. OnDeserialization builds a new one after the object is
			/// read back.
			/// </summary>
			[NonSerialized]
			private ReaderWriterLock rwLock;


			/// <summary>
			/// The Tag base constructor leaves this wrapper's own array null, so only the forwarded
			/// list holds items.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
         internal SyncProjectsCollection( ProjectsCollection list ) : base ( ProjectsCollection.Tag.Default )
			{
				rwLock = new ReaderWriterLock();
				collection = list;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
         void IDeserializationCallback.OnDeserialization( object sender )
			{
				// Without this step, rwLock would be null after deserialization and every locked
				// call would throw.
				rwLock = new ReaderWriterLock();
			}			
			[MethodImpl(MethodImplOptions.NoInlining)]
         public override void CopyTo( Project[] array )
			{
				rwLock.AcquireReaderLock( timeout );
				try
				{
					collection.CopyTo( array );
				}
				finally
				{
					rwLock.ReleaseReaderLock();
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
         public override void CopyTo( Project[] array, int start )
			{
				rwLock.AcquireReaderLock( timeout );
				try
				{
					collection.CopyTo( array, start );
				}
				finally
				{
					rwLock.ReleaseReaderLock();
				}
			}
			/// <summary>
			/// The count is read under a reader lock, but it can change as soon as the lock is
			/// released.
			/// </summary>
			public override int Count 
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
            get
				{
					int count;
					rwLock.AcquireReaderLock( timeout );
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
			//Supporting ICollection
			public override bool IsSynchronized { 
				[MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
			}
			/// <summary>
			/// Returns the wrapped list's lock object, not this wrapper, so callers that lock for
			/// several steps share one lock with the unwrapped list.
			/// </summary>
			public override object SyncRoot { 
				[MethodImpl(MethodImplOptions.NoInlining)]
            get { return collection.SyncRoot; }
			}
			public override Project this[ int i ] 
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
            get 
				{ 
					rwLock.AcquireReaderLock( timeout );
					try
					{
						return collection[ i ]; 
					}
					finally
					{
						 rwLock.ReleaseReaderLock();
					}
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
            set 
				{ 
					rwLock.AcquireWriterLock( timeout );
					try
					{
						collection[ i ] = value; 
					}
					finally
					{
						rwLock.ReleaseWriterLock();
					}
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
         public override int Add( Project x )
			{
				int index;
				rwLock.AcquireWriterLock( timeout );
				try
				{
					index = collection.Add( x );
				}
				finally
				{
					rwLock.ReleaseWriterLock();
				}
				return index;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
         public override void Clear() 
			{
				rwLock.AcquireWriterLock( timeout );
				try
				{
					collection.Clear();
				}
				finally
				{
					rwLock.ReleaseWriterLock();
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
         public override bool Contains( Project x )
			{
				bool ret;
				rwLock.AcquireReaderLock( timeout );
				try
				{
					ret = collection.Contains( x );
				}
				finally
				{
					rwLock.ReleaseReaderLock();
				}
				return ret;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
         public override int IndexOf( Project x )
			{
				int ret;
				rwLock.AcquireReaderLock( timeout );
				try
				{
					ret = collection.IndexOf( x );
				}
				finally
				{
					rwLock.ReleaseReaderLock();
				}
				return ret;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
         public override void Insert( int pos, Project x )
			{
				rwLock.AcquireWriterLock( timeout );
				try
				{
					collection.Insert( pos, x );
				}
				finally
				{
					rwLock.ReleaseWriterLock();
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
         public override void Remove( Project x )
			{
				rwLock.AcquireWriterLock( timeout );
				try
				{
					collection.Remove( x );
				}
				finally
				{
					rwLock.ReleaseWriterLock();
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
         public override void RemoveAt( int pos )
			{
				rwLock.AcquireWriterLock( timeout );
				try
				{
					collection.RemoveAt( pos );
				}
				finally
				{
					rwLock.ReleaseWriterLock();
				}
			}
			public override bool IsFixedSize 
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
            get 
				{
					return collection.IsFixedSize; 
				}
			}
			public override bool IsReadOnly { 
				[MethodImpl(MethodImplOptions.NoInlining)]
            get 
				{
					return collection.IsReadOnly; 
				}
			}
			/// <summary>
			/// Creates the enumerator under a reader lock. Its later MoveNext and Current calls go
			/// straight to the wrapped list without this lock.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
         public override ProjectsCollection.IProjectsCollectionEnumerator GetEnumerator()
			{
            ProjectsCollection.IProjectsCollectionEnumerator iter = null;
                
				rwLock.AcquireReaderLock( timeout );
				try
				{
					iter = collection.GetEnumerator();
				}
				finally
				{
					rwLock.ReleaseReaderLock();
				}
				return iter;
			}
			/// <summary>
			/// Reading takes a reader lock. Setting takes a writer lock because the setter
			/// reallocates the array.
			/// </summary>
			public override int Capacity
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
            get
				{
					int icap;
					rwLock.AcquireReaderLock( timeout );
					try
					{
						icap = collection.Capacity;
					}
					finally
					{
						rwLock.ReleaseReaderLock();
					}
					return icap;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
            set
				{
					rwLock.AcquireWriterLock( timeout );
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
			[MethodImpl(MethodImplOptions.NoInlining)]
         public override int AddRange( ProjectsCollection x )
			{
				int count;
				rwLock.AcquireWriterLock( timeout );
				try
				{
					count = collection.AddRange( x );
				}
				finally
				{
					rwLock.ReleaseWriterLock();
				}
				return count;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
         public override int AddRange( Project[] x )
			{
				int count;
				rwLock.AcquireWriterLock( timeout );
				try
				{
					count = collection.AddRange( x );
				}
				finally
				{
					rwLock.ReleaseWriterLock();
				}
				return count;
			}
		}
		#endregion Synchronized Collection

		#region Read Only Collection
		/// <summary>
		/// Forwards every read to the wrapped list and throws NotSupportedException from each
		/// member that would change it.
		/// </summary>
		private class ReadOnlyProjectCollection : ProjectsCollection
		{ 
			/// <summary>
			/// The wrapped list. Changes made directly to it remain visible through this view.
			/// </summary>
			private ProjectsCollection m_collection; 
			[MethodImpl(MethodImplOptions.NoInlining)]
         internal ReadOnlyProjectCollection( ProjectsCollection list ): base ( ProjectsCollection.Tag.Default ) 
			{ 
				m_collection = list;
			} 
			[MethodImpl(MethodImplOptions.NoInlining)]
         public override void CopyTo( Project[] array )
			{
				m_collection.CopyTo( array );
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
         public override void CopyTo( Project[] array, int start )
			{
				m_collection.CopyTo( array, start );
			}
			public override int Count 
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
            get
				{
					return m_collection.Count;
				}
			}
			//Supporting ICollection
			public override bool IsSynchronized { 
				[MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_collection.IsSynchronized; }
			}
			public override object SyncRoot { 
				[MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_collection.SyncRoot; }
			}
			/// <summary>
			/// Reading forwards to the wrapped list. Assigning always throws NotSupportedException.
			/// </summary>
			public override Project this[ int i ] { 
				[MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_collection[ i ]; } //short-circuit
				[MethodImpl(MethodImplOptions.NoInlining)]
            set 
				{
					throw new NotSupportedException( "This is a Read Only Collection and can not be modified" );
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
         public override int Add( Project x )
			{ 
				throw new NotSupportedException( "This is a Read Only Collection and can not be modified" );
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
         public override void Clear() 
			{
				throw new NotSupportedException( "This is a Read Only Collection and can not be modified" );
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
         public override bool Contains( Project x )
			{
				return m_collection.Contains( x );
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
         public override int IndexOf( Project x )
			{
				return m_collection.IndexOf( x );
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
         public override void Insert( int pos, Project x )
			{ 
				throw new NotSupportedException( "This is a Read Only Collection and can not be modified" );
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
         public override void Remove( Project x )
			{ 
				throw new NotSupportedException( "This is a Read Only Collection and can not be modified" );
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
         public override void RemoveAt( int pos )
			{ 
				throw new NotSupportedException( "This is a Read Only Collection and can not be modified" );
			}
			/// <summary>
			/// Always reports a fixed size, whatever the wrapped list reports.
			/// </summary>
			public override bool IsFixedSize 
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
            get 
				{
					return true; 
				}
			}
			public override bool IsReadOnly
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
            get 
				{
					return true; 
				}
			}
			/// <summary>
			/// Returns the wrapped list's own enumerator, so it checks that list's version.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
         public override ProjectsCollection.IProjectsCollectionEnumerator GetEnumerator()
			{ 
				return m_collection.GetEnumerator(); 
			} 
			public override int Capacity
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
            get
				{
					return m_collection.Capacity;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
            set
				{
					throw new NotSupportedException( "This is a Read Only Collection and can not be modified" );
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
         public override int AddRange( ProjectsCollection x )
			{
				throw new NotSupportedException( "This is a Read Only Collection and can not be modified" );
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
         public override int AddRange( Project[] x )
			{
				throw new NotSupportedException( "This is a Read Only Collection and can not be modified" );
			}
		}
		#endregion Read Only Collection

		#region Misc
		/// <summary>
		/// Starting array length used by the default constructor, Clear, and a Capacity set to
		/// zero. EnsureCapacity also uses it when growing an empty array.
		/// </summary>
		private const int DEFAULT_CAPACITY = 2;

		/// <summary>
		/// Backing storage. Only slots 0 to m_count - 1 hold items, and the rest are unused.
		/// </summary>
		private Project[] m_array;
		private int m_count;
		/// <summary>
		/// The version is not serialized, so a deserialized list starts counting again from 0.
		/// </summary>
		[NonSerialized]
		private int m_version;
		/// <summary>
		/// Grows to at least min slots by doubling the current length, or by taking min when that
		/// is larger.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
      private void EnsureCapacity( int min )
		{ 
			// For example, length 2 and min 3 give 4. Length 0 gives DEFAULT_CAPACITY (2), and min
			// 5 then raises this to 5.
			int newCapacity = ( ( m_array.Length == 0 ) ? DEFAULT_CAPACITY : m_array.Length * 2 ); 
			if ( newCapacity < min ) newCapacity = min; 
			Capacity = newCapacity; 
		}
		//These are explicit interface methods.  Marking them private ensures that they
		//are only accessed by being cast as an interface.
		//This allows us to customize the behavior of the method if we are being accessed
		//as a Collection or as an IList.
		[MethodImpl(MethodImplOptions.NoInlining)]
      void ICollection.CopyTo( Array array, int start )
		{
			// Only a Project[] target is accepted. Any other array type throws
			// InvalidCastException at the cast.
			CopyTo( (Project[])array, start );
		}
		/// <summary>
		/// Object-based indexer for IList. Setting it casts the value to Project, so a value of
		/// another type throws InvalidCastException.
		/// </summary>
		object IList.this[int i] 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
         get { return this[ i ]; }

			[MethodImpl(MethodImplOptions.NoInlining)]
         set { this[i] = (Project)value; }
		}
		/// <summary>
		/// Casts the object to Project and calls the typed Add, so a value of another type throws
		/// InvalidCastException before anything is stored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
      int IList.Add( object x )
		{ 
			return this.Add( (Project)x ); 
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
      bool IList.Contains( object x )
		{
			return this.Contains( (Project)x ); 
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
      int IList.IndexOf( object x )
		{
			return this.IndexOf( (Project)x ); 
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
      void IList.Insert( int pos, object x )
		{
			this.Insert( pos, (Project)x ); 
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
      void IList.Remove( object x )
		{
			this.Remove( (Project)x ); 
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
      void IList.RemoveAt( int pos )
		{
			RemoveAt( pos ); 
		}
		/// <summary>
		/// Gives non-generic callers, including foreach over IEnumerable, the same version-checked
		/// enumerator as the typed GetEnumerator.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
      System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			return (System.Collections.IEnumerator)GetEnumerator();
		}
		#endregion Misc

		#region CSharpGraph Members

		/// <summary>
		/// Fixed display text for this graph node. It does not depend on the items in the list.
		/// </summary>
		public override string Text
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return "Projects"; }
		}

		#endregion
	}
}
