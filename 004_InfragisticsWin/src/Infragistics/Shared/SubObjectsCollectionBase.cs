using System;
using System.Collections;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base class of the collections of sub-objects. The items are kept in <see cref="List"/>;
	/// derived classes add and remove them through the Internal methods and decide what the
	/// public surface allows.
	/// </summary>
	public abstract class SubObjectsCollectionBase : SubObjectBase, ICollection
	{
		private ArrayList list;

		/// <summary>
		/// Initializes a new instance of the <see cref="SubObjectsCollectionBase"/> class.
		/// </summary>
		protected SubObjectsCollectionBase()
		{
		}

		#region List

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

		#endregion List

		#region Public surface

		/// <summary>
		/// Returns true when the collection cannot be changed directly.
		/// </summary>
		[Browsable( false )]
		public virtual bool IsReadOnly { get { return false; } }

		/// <summary>
		/// The number of items in the collection.
		/// </summary>
		[Browsable( false )]
		public virtual int Count { get { return null == this.list ? 0 : this.list.Count; } }

		/// <summary>
		/// Gets a copy of the items as an array, or replaces every item with the given ones.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual object[] All
		{
			get { return null == this.list ? new object[0] : this.list.ToArray(); }
			set
			{
				if ( this.IsReadOnly )
					throw new NotSupportedException();

				this.InternalClear();

				if ( null != value )
				{
					foreach ( object item in value )
						this.InternalAdd( item );
				}
			}
		}

		/// <summary>
		/// Returns the index of the item, or -1 when it is not in the collection.
		/// </summary>
		public int IndexOf( object item )
		{
			return null == this.list ? -1 : this.list.IndexOf( item );
		}

		/// <summary>
		/// Returns true when the item is in the collection.
		/// </summary>
		public bool Contains( object item )
		{
			return this.IndexOf( item ) >= 0;
		}

		/// <summary>
		/// Returns an enumerator over a snapshot of the items, so the collection may change while
		/// it is enumerated.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.All.GetEnumerator();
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

		#endregion Public surface

		#region Internal methods

		/// <summary>
		/// Returns the item at the given index.
		/// </summary>
		protected virtual object GetItem( int index )
		{
			return this.List[ index ];
		}

		/// <summary>
		/// Adds the item at the end of the collection and returns its index.
		/// </summary>
		protected virtual int InternalAdd( object item )
		{
			int index = this.Count;
			this.InternalInsert( index, item );
			return index;
		}

		/// <summary>
		/// Inserts the item at the given index.
		/// </summary>
		protected virtual void InternalInsert( int index, object item )
		{
			if ( null == item )
				throw new ArgumentNullException( "item" );

			this.List.Insert( index, item );
		}

		/// <summary>
		/// Removes the item from the collection; an item that is not there is ignored.
		/// </summary>
		protected virtual void InternalRemove( object item )
		{
			int index = this.IndexOf( item );

			if ( index >= 0 )
				this.InternalRemoveAt( index );
		}

		/// <summary>
		/// Removes the item at the given index.
		/// </summary>
		protected virtual void InternalRemoveAt( int index )
		{
			this.List.RemoveAt( index );
		}

		/// <summary>
		/// Removes every item.
		/// </summary>
		protected virtual void InternalClear()
		{
			if ( null != this.list )
				this.list.Clear();
		}

		#endregion Internal methods
	}
}
