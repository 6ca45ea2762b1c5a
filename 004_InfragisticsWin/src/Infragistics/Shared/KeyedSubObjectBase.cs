using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// An object that can be found by its key in a keyed collection.
	/// </summary>
	public interface IKeyedSubObject
	{
		/// <summary>
		/// The key of the object.
		/// </summary>
		string Key { get; set; }
	}

	/// <summary>
	/// A keyed object that also gives its key in lower case, interned, so two keys that differ
	/// only in case are the same string instance.
	/// </summary>
	public interface IKeyedSubObjectEx : IKeyedSubObject
	{
		/// <summary>
		/// The key in lower case, interned; null when the object has no key.
		/// </summary>
		string KeyLowercaseInterned { get; }
	}

	/// <summary>
	/// A sub-object with a key by which its collection finds it.
	/// </summary>
	public abstract class KeyedSubObjectBase : SubObjectBase, IKeyedSubObjectEx
	{
		private string key = string.Empty;
		private string keyLowercaseInterned;
		private KeyedSubObjectsCollectionBase primaryCollection;

		/// <summary>
		/// Initializes a new instance without a key.
		/// </summary>
		protected KeyedSubObjectBase()
		{
		}

		/// <summary>
		/// Initializes a new instance with the given key.
		/// </summary>
		/// <param name="key">The key of the object.</param>
		protected KeyedSubObjectBase( string key )
		{
			this.SetKey( key );
		}

		/// <summary>
		/// Gets or sets the key of the object. Within its <see cref="PrimaryCollection"/> a key
		/// that another item already has is refused unless the collection allows duplicate keys,
		/// and an empty key is refused unless it allows empty keys.
		/// </summary>
		[LocalizedCategory( "LC_Data" )]
		public virtual string Key
		{
			get { return this.key; }
			set
			{
				if ( value == this.key )
					return;

				if ( null != this.primaryCollection )
					this.primaryCollection.ValidateKeyChange( this, value );

				this.SetKey( value );
			}
		}

		private void SetKey( string value )
		{
			this.key = value;
			this.keyLowercaseInterned = null == value ? null : string.Intern( value.ToLower( System.Globalization.CultureInfo.InvariantCulture ) );
		}

		/// <summary>
		/// Returns true when the key is set.
		/// </summary>
		public virtual bool ShouldSerializeKey()
		{
			return null != this.key && this.key.Length > 0;
		}

		/// <summary>
		/// Clears the key.
		/// </summary>
		public virtual void ResetKey()
		{
			this.Key = null;
		}

		/// <summary>
		/// The key in lower case, interned, so keys that differ only in case are the same string
		/// instance; null when the object has no key.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public string KeyLowercaseInterned
		{
			get { return this.keyLowercaseInterned; }
		}

		/// <summary>
		/// The collection that owns the object, whose key rules apply to a key change.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		protected internal KeyedSubObjectsCollectionBase PrimaryCollection
		{
			get { return this.primaryCollection; }
			set { this.primaryCollection = value; }
		}

		/// <summary>
		/// Called by a keyed collection after the object has been added to it. The first
		/// collection becomes the <see cref="PrimaryCollection"/>.
		/// </summary>
		/// <param name="collection">The collection the object was added to.</param>
		protected internal virtual void OnAddedToCollection( KeyedSubObjectsCollectionBase collection )
		{
			if ( null == this.primaryCollection )
				this.primaryCollection = collection;
		}
	}
}
