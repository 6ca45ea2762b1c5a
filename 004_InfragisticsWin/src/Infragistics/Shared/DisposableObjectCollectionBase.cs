using System;
using System.Collections;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base class of the disposable collections whose derived classes manage the item list
	/// (<see cref="List"/>) themselves.
	/// </summary>
	public abstract class DisposableObjectCollectionBase : DisposableObject, ICollection
	{
		private ArrayList list;

		/// <summary>
		/// Initializes a new instance of the <see cref="DisposableObjectCollectionBase"/> class.
		/// </summary>
		protected DisposableObjectCollectionBase()
		{
		}

		/// <summary>
		/// The capacity the item list starts with.
		/// </summary>
		protected virtual int InitialCapacity { get { return 10; } }

		/// <summary>
		/// The list that holds the items, created on first use.
		/// </summary>
		protected ArrayList List
		{
			get
			{
				if ( null == this.list )
					this.list = new ArrayList( Math.Max( 0, this.InitialCapacity ) );

				return this.list;
			}
		}

		/// <summary>
		/// Returns the item at the given index.
		/// </summary>
		protected virtual object GetItem( int index )
		{
			return this.List[ index ];
		}

		/// <summary>
		/// Returns true when the collection cannot be changed.
		/// </summary>
		[Browsable( false )]
		public abstract bool IsReadOnly { get; }

		/// <summary>
		/// The number of items in the collection.
		/// </summary>
		[Browsable( false )]
		public virtual int Count { get { return null == this.list ? 0 : this.list.Count; } }

		/// <summary>
		/// Returns an enumerator over a snapshot of the items.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return new DisposableObjectEnumeratorBase( this );
		}

		/// <summary>
		/// Copies the items into the array, starting at the given index.
		/// </summary>
		public void CopyTo( Array array, int index )
		{
			if ( null != this.list )
				this.list.CopyTo( array, index );
		}

		bool ICollection.IsSynchronized { get { return false; } }

		object ICollection.SyncRoot { get { return this; } }
	}

	/// <summary>
	/// Enumerator over a snapshot of the items of a collection, taken when it is created, so the
	/// collection may change while it is enumerated. Typed enumerators derive from it.
	/// </summary>
	public class DisposableObjectEnumeratorBase : IEnumerator
	{
		private object[] items;
		private int index = -1;

		/// <summary>
		/// Initializes the enumerator over the items the collection holds now.
		/// </summary>
		/// <param name="collection">The collection to enumerate.</param>
		public DisposableObjectEnumeratorBase( ICollection collection )
		{
			if ( null == collection )
				throw new ArgumentNullException( "collection" );

			this.items = new object[ collection.Count ];
			collection.CopyTo( this.items, 0 );
		}

		/// <summary>
		/// The item at the current position.
		/// </summary>
		public object Current
		{
			get
			{
				if ( this.index < 0 || this.index >= this.items.Length )
					throw new InvalidOperationException();

				return this.items[ this.index ];
			}
		}

		object IEnumerator.Current { get { return this.Current; } }

		/// <summary>
		/// Moves to the next item; returns false after the last one.
		/// </summary>
		public bool MoveNext()
		{
			if ( this.index < this.items.Length )
				this.index++;

			return this.index < this.items.Length;
		}

		/// <summary>
		/// Moves back before the first item.
		/// </summary>
		public void Reset()
		{
			this.index = -1;
		}
	}
}
