using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// The appearances a control or component shares between its objects. Each appearance added
	/// gets an id that is unique in the collection, and a change of any of them is passed on to
	/// the listeners of the collection.
	/// </summary>
	[ Serializable() ]
	public class AppearancesCollection : KeyedSubObjectsCollectionBase, ISerializable, IDeserializationCallback
	{
		#region Members

		[ NonSerialized() ]
		private IImageListProvider imageListProvider;

		private int lastID = 0;

		// The appearances read by the deserialization constructor, added once the whole object
		// graph is deserialized.
		private Appearance[] deserializedItems = null;

		#endregion Members

		#region Constructors

		/// <summary>
		/// Creates an empty collection whose images are looked up in the provider's image list.
		/// </summary>
		public AppearancesCollection( IImageListProvider imageListProvider )
		{
			this.imageListProvider = imageListProvider;
		}

		/// <summary>
		/// Creates the collection from serialized data.
		/// </summary>
		protected AppearancesCollection( SerializationInfo info, StreamingContext context )
		{
			int count = info.GetInt32( "Count" );

			this.deserializedItems = new Appearance[ count ];

			for ( int i = 0; i < count; i++ )
				this.deserializedItems[ i ] = (Appearance)info.GetValue( "Item" + i, typeof( Appearance ) );
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// The object whose image list holds the images the appearances refer to by index.
		/// </summary>
		[ Browsable( false ) ]
		public IImageListProvider ImagelistProvider
		{
			get { return this.imageListProvider; }
		}

		/// <summary>
		/// Returns the appearance at the index.
		/// </summary>
		public Appearance this[ int index ]
		{
			get { return (Appearance)this.GetItem( index ); }
		}

		/// <summary>
		/// Returns the appearance with the key; throws when there is none.
		/// </summary>
		public Appearance this[ string key ]
		{
			get { return (Appearance)this.GetItem( key ); }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Sets the image list provider after the collection was deserialized.
		/// </summary>
		public void Initialize( IImageListProvider imageListProvider )
		{
			this.imageListProvider = imageListProvider;
		}

		/// <summary>
		/// Adds the appearance to the collection and returns its index.
		/// </summary>
		public int Add( Appearance appearance )
		{
			if ( null == appearance )
				throw new ArgumentNullException( "appearance" );

			int index = this.InternalAdd( appearance );

			appearance.Collection = this;
			appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.NotifyPropChange( AppearancePropIds.AppearancesCollection );

			return index;
		}

		/// <summary>
		/// Adds a new appearance with the key and returns it.
		/// </summary>
		public Appearance Add( string key )
		{
			Appearance appearance = new Appearance( key );
			this.Add( appearance );
			return appearance;
		}

		/// <summary>
		/// Removes the appearance from the collection.
		/// </summary>
		public void Remove( Appearance appearance )
		{
			int index = this.IndexOf( appearance );

			if ( index < 0 )
				return;

			appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalRemoveAt( index );

			this.NotifyPropChange( AppearancePropIds.AppearancesCollection );
		}

		/// <summary>
		/// Removes every appearance.
		/// </summary>
		public void Clear()
		{
			foreach ( Appearance appearance in this.All )
				appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.InternalClear();

			this.NotifyPropChange( AppearancePropIds.AppearancesCollection );
		}

		/// <summary>
		/// Returns an id that no appearance of the collection has.
		/// </summary>
		internal int GetNextID()
		{
			foreach ( Appearance appearance in this.All )
				this.lastID = Math.Max( this.lastID, appearance.InternalID );

			return ++this.lastID;
		}

		/// <summary>
		/// Returns the appearance of the collection with the id, or null.
		/// </summary>
		internal Appearance GetAppearanceByID( int id )
		{
			foreach ( Appearance appearance in this.All )
			{
				if ( appearance.InternalID == id )
					return appearance;
			}

			return null;
		}

		/// <summary>
		/// Passes a change of one of the appearances on to the listeners of the collection.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( AppearancePropIds.AppearancesCollection, propChange );
		}

		#endregion Methods

		#region Serialization

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			object[] items = this.All;

			info.AddValue( "Count", items.Length );

			for ( int i = 0; i < items.Length; i++ )
				info.AddValue( "Item" + i, items[ i ], typeof( Appearance ) );
		}

		void IDeserializationCallback.OnDeserialization( object sender )
		{
			Appearance[] items = this.deserializedItems;
			this.deserializedItems = null;

			if ( null == items )
				return;

			foreach ( Appearance appearance in items )
			{
				if ( null != appearance )
					this.Add( appearance );
			}
		}

		#endregion Serialization
	}
}
