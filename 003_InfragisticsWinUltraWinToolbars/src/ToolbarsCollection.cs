using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Text;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolbarsCollection Class

	/// <summary>
	/// The collection of the <see cref="UltraToolbar"/> objects of an <see cref="UltraToolbarsManager"/>,
	/// indexed by position or by key.
	/// </summary>
	[Serializable()]
	public class ToolbarsCollection : KeyedSubObjectsCollectionBase, ISerializable
	{
		#region Private Members

		private int capacity = 5;

		private UltraToolbarsManager toolbarsManager = null;

		#endregion Private Members

		#region Constructors

		internal ToolbarsCollection( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;
		}

		/// <summary>
		/// Constructs an instance from data in a SerializationInfo. The toolbars are kept until
		/// <see cref="InitializeProperly"/> gives the collection its manager.
		/// </summary>
		protected ToolbarsCollection( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				if ( entry.ObjectType == typeof( UltraToolbar ) )
				{
					UltraToolbar toolbar = (UltraToolbar)Utils.DeserializeProperty( entry, typeof( UltraToolbar ), null );

					if ( null != toolbar && null != toolbar.Key && toolbar.Key.Length > 0 )
						this.InternalAdd( toolbar );

					continue;
				}

				switch ( entry.Name )
				{
					case "Count":
						this.capacity = Math.Max( this.capacity, (int)Utils.DeserializeProperty( entry, typeof( int ), this.capacity ) );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
				}
			}
		}

		/// <summary>
		/// Writes the count, each toolbar under its index and the tag.
		/// </summary>
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			info.AssemblyName = "Infragistics.Win.UltraWinToolbars";

			Utils.SerializeProperty( info, "Count", this.Count );

			for ( int i = 0; i < this.Count; i++ )
				Utils.SerializeProperty( info, i.ToString(), this[i] );

			this.SerializeTag( info );
		}

		#endregion Constructors

		#region Base Class Overrides

		/// <summary>
		/// Returns false: each toolbar has its own key.
		/// </summary>
		public override bool AllowDuplicateKeys
		{
			get { return false; }
		}

		/// <summary>
		/// Returns false: every toolbar needs a key.
		/// </summary>
		public override bool AllowEmptyKeys
		{
			get { return false; }
		}

		/// <summary>
		/// Returns the initial capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return this.capacity; }
		}

		/// <summary>
		/// Always returns false.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Disposes the toolbars when the collection is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			foreach ( UltraToolbar toolbar in this.All )
			{
				toolbar.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				toolbar.Dispose();
			}

			this.InternalClear();
		}

		/// <summary>
		/// Passes a change in one of the toolbars up under the Toolbars id.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.Toolbars, propChange );
		}

		/// <summary>
		/// Returns a description of the collection.
		/// </summary>
		public override string ToString()
		{
			StringBuilder result = new StringBuilder();

			result.Append( "Count: " );
			result.Append( this.Count );

			return result.ToString();
		}

		#endregion Base Class Overrides

		#region Indexers

		/// <summary>
		/// The toolbar at the specified index.
		/// </summary>
		public new UltraToolbar this[int index]
		{
			get { return (UltraToolbar)this.GetItem( index ); }
		}

		/// <summary>
		/// The toolbar with the specified key.
		/// </summary>
		public new UltraToolbar this[string key]
		{
			get { return (UltraToolbar)this.GetItem( key ); }
		}

		#endregion Indexers

		#region Properties

		/// <summary>
		/// Returns the <see cref="UltraToolbarsManager"/> that owns the collection.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Adds the toolbar to the collection; once the manager is initialized the toolbar is
		/// checked against the manager's tools and docked.
		/// </summary>
		/// <param name="toolbar">The toolbar to add.</param>
		/// <returns>The index of the added toolbar.</returns>
		public int Add( UltraToolbar toolbar )
		{
			if ( null == toolbar )
				throw new ArgumentNullException( "toolbar" );

			// The base collection refuses an empty or repeated key before anything is hooked.
			int index = this.InternalAdd( toolbar );

			toolbar.InitializeSubObjects( this );
			toolbar.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			UltraToolbarsManager manager = this.toolbarsManager;

			if ( null != manager && manager.Initialized )
			{
				toolbar.ValidateToolsAgainstManager();

				if ( toolbar.VisibleResolved )
					manager.DockToolbar( toolbar );
			}

			this.NotifyPropChange( PropertyIds.Toolbars );

			return index;
		}

		/// <summary>
		/// Adds the toolbars to the collection.
		/// </summary>
		/// <param name="toolbars">The toolbars to add.</param>
		public void AddRange( UltraToolbar[] toolbars )
		{
			if ( null == toolbars )
				throw new ArgumentNullException( "toolbars" );

			foreach ( UltraToolbar toolbar in toolbars )
				this.Add( toolbar );
		}

		/// <summary>
		/// Removes the toolbar from the collection and from the screen.
		/// </summary>
		/// <param name="toolbar">The toolbar to remove.</param>
		public void Remove( UltraToolbar toolbar )
		{
			if ( null == toolbar )
				throw new ArgumentNullException( "toolbar" );

			if ( !this.Contains( toolbar ) )
				return;

			if ( null != this.toolbarsManager && this.toolbarsManager.Initialized )
				this.toolbarsManager.UndockToolbar( toolbar );

			toolbar.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.InternalRemove( toolbar );

			this.NotifyPropChange( PropertyIds.Toolbars );
		}

		/// <summary>
		/// Removes the toolbar at the specified index.
		/// </summary>
		/// <param name="index">The index of the toolbar to remove.</param>
		public void RemoveAt( int index )
		{
			if ( index < 0 || index >= this.Count )
				throw new ArgumentOutOfRangeException( "index" );

			this.Remove( this[index] );
		}

		/// <summary>
		/// Removes all the toolbars.
		/// </summary>
		public void Clear()
		{
			foreach ( UltraToolbar toolbar in this.All )
				this.Remove( toolbar );
		}

		/// <summary>
		/// Returns a type-safe enumerator for the collection.
		/// </summary>
		public new ToolbarEnumerator GetEnumerator()
		{
			return new ToolbarEnumerator( this );
		}

		#endregion Methods

		#region Internal Methods

		/// <summary>
		/// Gives the collection and its toolbars their manager, after the collection was
		/// deserialized or created before the manager was initialized.
		/// </summary>
		internal void InitializeProperly( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;

			foreach ( UltraToolbar toolbar in this.All )
			{
				toolbar.InitializeSubObjects( this );

				toolbar.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				toolbar.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		/// <summary>
		/// Shows the toolbars of a layout the manager has just loaded: each visible toolbar is docked
		/// at its position, or gets its floating window.
		/// </summary>
		internal void InitializeTools()
		{
			if ( null == this.toolbarsManager || !this.toolbarsManager.Initialized )
				return;

			foreach ( UltraToolbar toolbar in this.All )
			{
				if ( toolbar.VisibleResolved )
					this.toolbarsManager.DockToolbar( toolbar );
			}
		}

		#endregion Internal Methods

		#region ToolbarEnumerator

		/// <summary>
		/// Enumerates the toolbars of the collection.
		/// </summary>
		public class ToolbarEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Initializes a new enumerator over the collection.
			/// </summary>
			public ToolbarEnumerator( ToolbarsCollection toolbars ) : base( toolbars )
			{
			}

			/// <summary>
			/// Gets the current toolbar.
			/// </summary>
			public new UltraToolbar Current
			{
				get { return (UltraToolbar)( (IEnumerator)this ).Current; }
			}
		}

		#endregion ToolbarEnumerator
	}

	#endregion ToolbarsCollection Class
}
