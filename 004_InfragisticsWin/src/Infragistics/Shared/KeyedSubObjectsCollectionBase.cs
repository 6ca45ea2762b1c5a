using System;
using System.Collections;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base class of the collections of keyed sub-objects. Items are found by index or by key
	/// (keys compare without regard to case); an item whose key another item already has is
	/// refused unless <see cref="AllowDuplicateKeys"/> is true, and an item without a key is
	/// refused unless <see cref="AllowEmptyKeys"/> is true.
	/// </summary>
	public abstract class KeyedSubObjectsCollectionBase : SubObjectsCollectionBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="KeyedSubObjectsCollectionBase"/> class.
		/// </summary>
		protected KeyedSubObjectsCollectionBase()
		{
		}

		#region Key rules

		/// <summary>
		/// Returns true when two items may have the same key. False by default.
		/// </summary>
		[Browsable( false )]
		public virtual bool AllowDuplicateKeys { get { return false; } }

		/// <summary>
		/// Returns true when an item may have no key. True by default.
		/// </summary>
		[Browsable( false )]
		public virtual bool AllowEmptyKeys { get { return true; } }

		/// <summary>
		/// Throws when the key may not be used by a new item: an empty key when
		/// <see cref="AllowEmptyKeys"/> is false, a key that is already in the collection when
		/// <see cref="AllowDuplicateKeys"/> is false.
		/// </summary>
		/// <param name="key">The key to check.</param>
		public void ValidateKeyDoesNotExist( string key )
		{
			this.ValidateKey( null, key );
		}

		/// <summary>
		/// Throws when the item may not take the given key.
		/// </summary>
		internal void ValidateKeyChange( IKeyedSubObject item, string key )
		{
			this.ValidateKey( item, key );
		}

		private void ValidateKey( IKeyedSubObject item, string key )
		{
			if ( null == key || key.Length == 0 )
			{
				if ( !this.AllowEmptyKeys )
					throw new ArgumentException( SR.GetString( "LE_ArgumentException_EmptyKey" ) );

				return;
			}

			if ( this.AllowDuplicateKeys )
				return;

			int index = this.IndexOf( key );

			if ( index >= 0 && this.GetItem( index ) != item )
				throw new ArgumentException( SR.GetString( "LE_ArgumentException_DuplicateKey", key ) );
		}

		#endregion Key rules

		#region Find by key

		/// <summary>
		/// Returns the index of the first item with the given key, or -1.
		/// </summary>
		/// <param name="key">The key to look for; case is ignored.</param>
		public int IndexOf( string key )
		{
			if ( null == key || key.Length == 0 )
				return -1;

			for ( int i = 0; i < this.Count; i++ )
			{
				IKeyedSubObject item = this.GetItem( i ) as IKeyedSubObject;

				if ( null != item && string.Compare( item.Key, key, true, System.Globalization.CultureInfo.InvariantCulture ) == 0 )
					return i;
			}

			return -1;
		}

		/// <summary>
		/// Returns the index of the item, or -1 when it is not in the collection.
		/// </summary>
		public int IndexOf( IKeyedSubObject item )
		{
			return base.IndexOf( (object)item );
		}

		/// <summary>
		/// Returns true when an item with the given key is in the collection.
		/// </summary>
		/// <param name="key">The key to look for; case is ignored.</param>
		public bool Exists( string key )
		{
			return this.IndexOf( key ) >= 0;
		}

		/// <summary>
		/// Returns the item with the given key; throws when there is none.
		/// </summary>
		/// <param name="key">The key to look for; case is ignored.</param>
		protected virtual object GetItem( string key )
		{
			int index = this.IndexOf( key );

			if ( index < 0 )
				throw new ArgumentException( SR.GetString( "LE_ArgumentException_KeyNotFound", key ) );

			return this.GetItem( index );
		}

		#endregion Find by key

		#region Internal methods

		/// <summary>
		/// Inserts the item after checking its key, and tells the item that it was added.
		/// </summary>
		protected override void InternalInsert( int index, object item )
		{
			IKeyedSubObject keyed = item as IKeyedSubObject;

			if ( null != keyed )
				this.ValidateKey( keyed, keyed.Key );

			base.InternalInsert( index, item );

			KeyedSubObjectBase subObject = item as KeyedSubObjectBase;

			if ( null != subObject )
				subObject.OnAddedToCollection( this );
		}

		/// <summary>
		/// Removes the item at the given index; the item leaves this collection as its primary
		/// collection.
		/// </summary>
		protected override void InternalRemoveAt( int index )
		{
			KeyedSubObjectBase subObject = this.GetItem( index ) as KeyedSubObjectBase;

			base.InternalRemoveAt( index );

			if ( null != subObject && subObject.PrimaryCollection == this )
				subObject.PrimaryCollection = null;
		}

		/// <summary>
		/// Removes every item; the items leave this collection as their primary collection.
		/// </summary>
		protected override void InternalClear()
		{
			foreach ( object item in this.All )
			{
				KeyedSubObjectBase subObject = item as KeyedSubObjectBase;

				if ( null != subObject && subObject.PrimaryCollection == this )
					subObject.PrimaryCollection = null;
			}

			base.InternalClear();
		}

		#endregion Internal methods
	}
}
