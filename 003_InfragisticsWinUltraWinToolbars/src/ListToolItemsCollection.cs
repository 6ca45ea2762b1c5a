using System;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Text;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Collection of ListToolItem(s).
	/// </summary>
	[Serializable()]
	[ListBindable( false )]
	[Editor( typeof( ListToolItemsCollection.ListToolItemsCollectionUITypeEditor ), typeof( UITypeEditor ) )]
	public class ListToolItemsCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase, ISerializable, IList
	{
		#region MemberVars

		/// <summary>
		/// Starting capacity of the item list; restoring a saved list raises it to the saved count,
		/// so for example a saved Count of 12 gives 12, while a count of 3 keeps 5.
		/// </summary>
		private int			initialCapacity = 5;

		private ListTool	listTool		= null;

		private ArrayList	deserializedTools	= null;

		#endregion // MemberVars		

		#region Constructor

		internal ListToolItemsCollection( ListTool listTool )
		{
			this.listTool = listTool;
		}

		/// <summary>
		/// ListToolItemsCollection Constructor use to deserialize..
		/// </summary>
		protected ListToolItemsCollection( SerializationInfo info, StreamingContext context )
		{
			// Items are identified by the entry's type rather than its name, because GetObjectData
			// writes each item under its index as the name.
			foreach( SerializationEntry entry in info )
			{
				ListToolItem item;
				if ( typeof( ListToolItem ) == entry.ObjectType )
				{
					item = (ListToolItem)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( ListToolItem ), null );
					if ( null != item )
					{
						// Restored items are only held aside here; they join the list when
						// AttachListTool runs, because no owning tool exists yet.
						this.DeserializedTools.Add( item );
					}
				}
				else
				{
					switch ( entry.Name )
					{
						case "Count" :
							// The current capacity is the fallback if Count cannot be read.
							int cnt = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(int), initialCapacity );
							initialCapacity = System.Math.Max( initialCapacity, cnt );
							if ( cnt > 0 )
								deserializedTools = new ArrayList( cnt );
							break;
						case "Tag":
							this.DeserializeTag( entry );
							break;
					}
				}
			}
		}
		#endregion // Constructor

		#region GetObjectData
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AssemblyName = "Infragistics.Win.UltraWinToolbars";

			//Serialize Count
			Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Count", this.Count);

			// Serialize all ListToolItem
			for( int i = 0; i < this.Count; i++ )
			{
				// Items are written in list order under their index as the name, which keeps the
				// order on restore.
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, i.ToString(), this[i]);
			}

			//  tag
			this.SerializeTag( info );
		}
		#endregion // GetObjectData

		#region Base Overrides

		#region All

		/// <summary>
		/// Not supported. Setting this property throws a <see cref="NotSupportedException"/>.
		/// </summary>
		public override object[] All 
		{
			set
			{
				throw new NotSupportedException();
			}
		}

		#endregion // All

		#region AllowDuplicateKeys

		/// <summary>
		/// Overridden. Indicates if duplicate keys are supported by a collection.
		/// </summary>
		/// <returns>Returns true if duplicates are allowed; otherwise false.</returns>
		public override bool AllowDuplicateKeys
		{
			get
			{ 
				// Two items may not share a key, but any number may have an empty key.
				return false;
			}
		}

		#endregion // AllowDuplicateKeys

		#region AllowEmptyKeys

		/// <summary>
		/// Overridden. Returns true to indicate that items with empty keys are allowed.
		/// </summary>
		public override bool AllowEmptyKeys 
		{
			get { return true; }
		}

		#endregion // AllowEmptyKeys

		#region this[]

		/// <summary>
		///  Returns a <see cref="ListToolItem"/> object at the specified index position.
		/// </summary>
		public ListToolItem this[ int index ] 
		{
			get	{ return (ListToolItem)this.GetItem( index ); }
		}

		/// <summary>
		///  Returns a <see cref="ListToolItem"/> object with the specified key value.
		/// </summary>
		public ListToolItem this[ string key ] 
		{
			get { return (ListToolItem)this.GetItem( key ); }
		}

		#endregion // this[]

		#region InitialCapacity

		/// <summary>
		/// Overridden. Specifies the initial capacity (array size) of a collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}

		#endregion //InitialCapacity			

		#region IsReadOnly

		/// <summary>
		/// Returns true if the items cannot be added or removed from the collection.
		/// </summary>
		public override bool IsReadOnly
		{
			// Assumes an owning tool is set; a collection built by deserialization has none until
			// AttachListTool runs.
			get { return this.ListTool.IsListItemsCollectionReadOnly; }
		}

		#endregion // IsReadOnly

		#region ListTool

		/// <summary>
		/// <b>Returns</b> a reference to the <see cref="ListTool"/> that owns this collection.
		/// </summary>
		[Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public ListTool ListTool
		{
			get { return this.listTool; }
		}

		#endregion //ListTool

		#region ToolbarsManager

		/// <summary>
		/// <b>Returns</b> a reference to the <see cref="UltraToolbarsManager"/> associated with this <see cref="ListToolItemsCollection"/>.
		/// </summary>
		[Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public UltraToolbarsManager ToolbarsManager 
		{
			get
			{ 
				return null != this.listTool ? this.listTool.ToolbarsManager : null;
			}
		}

		#endregion //ToolbarsManager

		#endregion // Base Overrides

		#region DeserializedTools

		private ArrayList DeserializedTools
		{
			get
			{
				// Created on first use, sized from InitialCapacity, so restoring a list with no
				// items still yields an empty buffer to iterate.
				if ( null == this.deserializedTools )
					this.deserializedTools = new ArrayList( this.InitialCapacity );

				return this.deserializedTools;
			}
		}

		#endregion // DeserializedTools

		#region ListToolItemEnumerator

		/// <summary>
		/// Class that is used to enumerate	ListToolItemsCollection.
		/// </summary>
		public class ListToolItemEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
		{
			#region Constructors
				
			/// <summary>
			/// Initializes a new <see cref="ListToolItemEnumerator"/>
			/// </summary>
			public ListToolItemEnumerator( ListToolItemsCollection listToolItems ) : base( listToolItems ) { }

			#endregion // Constructors

			#region Current

			/// <summary>
			/// Returns the current <see cref="ListToolItem"/> in the collection.
			/// </summary>
			public ListToolItem Current
			{
				get
				{
					return (ListToolItem)((IEnumerator)this).Current;
				}
			}

			#endregion // Current
			
		}

		#endregion // ListToolItemEnumerator

		#region Public Methods

		#region Add
		
		/// <summary>
		/// Adds the specified ListToolItem to the ListToolItemsCollection and returns
		/// the index of the added ListToolItem.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public int Add( object obj ) 
		{
			if( obj == null )
			{
			    throw new System.ArgumentException( Shared.ResourceStrings.GetString( "LE_V2_Exception_12" ) );
			}
			
			ListToolItem newItem = obj as ListToolItem;

			if( newItem == null)
			{
				throw new System.ArgumentException( Shared.ResourceStrings.GetString( "LER_Exception_4", obj.GetType().Name ) );
			}
			
			// Unlike the keyed overloads, a failure inside AddItem propagates here instead of
			// returning null.
			return this.AddItem( newItem );
		}

		/// <summary>
		/// Adds a ListToolItem to the ListToolItemsCollection.
		/// </summary>
		public ListToolItem Add( string key )
		{
			ListToolItem newItem = new ListToolItem( key );

			// Any failure while adding, such as a duplicate key, is swallowed and reported as a
			// null return.
			try
			{
				this.AddItem( newItem );
			}
			catch
			{
				return null;
			}

			return newItem;
		}


		/// <summary>
		/// Adds a ListToolItem to the ListToolItemsCollection.
		/// </summary>

		public ListToolItem Add( string key, string text )
		{
			ListToolItem newItem = new ListToolItem( key, text, false );

			try
			{
				this.AddItem( newItem );
			}
			catch
			{
				return null;
			}

			return newItem;
		}

		/// <summary>
		/// Adds a ListToolItem to the ListToolItemsCollection.
		/// </summary>
		public ListToolItem Add( string key, string text, bool isChecked )
		{
			ListToolItem newItem = new ListToolItem( key, text, isChecked );

			int addedIndex = -1;
			try
			{
				addedIndex = this.AddItem( newItem );				
			}
			catch
			{
				return null;
			}

			// a checked item becomes the selected item
			if ( isChecked && -1 < addedIndex )
			{
				this.ListTool.SelectedItemIndex = addedIndex;
			}

			return newItem;
		}

		#endregion Add
		
		#region Clear

		/// <summary>
		/// Clears all items from the collection.
		/// </summary>
		public void Clear() 
		{ 
			this.ClearItems( true ); 
		}

		// unhooks and removes all the items
		internal void ClearItems( bool notifyListTool ) 
		{
			ListToolItem item;

			// unhook all the items from the collection
			//
			ListToolItemsCollection.ListToolItemEnumerator enumerator = this.GetEnumerator();
			// Each item is unhooked before the list is emptied, so removed items no longer forward
			// their changes here.
			while ( enumerator.MoveNext() )
			{
				item = enumerator.Current;
				item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}

			base.InternalClear();

			// Passing false lets the owner empty the list without raising a change notification.
			if ( notifyListTool )
				this.NotifyPropChange( PropertyIds.ListToolItems );
		}

		#endregion Clear

		#region GetEnumerator

		/// <summary>
		/// Returns an enumerator to iterate through the collection.
		/// </summary>
		/// <returns>Returns a <see cref="ListToolItemEnumerator"/> to iterate through the collection.</returns>
		public ListToolItemEnumerator GetEnumerator() 
		{ 
			return new ListToolItemEnumerator( this ); 
		}

		#endregion GetEnumerator

		#region Insert

		/// <summary>
		/// Inserts a ListToolItem to the ListToolItemsCollection at the specified
		/// position.
		/// </summary>
		/// <param name="index">The position at which to insert a new ListToolItem.</param>
		/// <param name="key">A value that uniquely identifies the ListToolItem in the group.</param>
		/// <returns>A reference to the newly created ListToolItem.</returns>
		public ListToolItem Insert( int index, string key )
		{
			// Check that Index must be in the list ToolItem index range.
			//
			if ( index < 0 || index > this.Count )
				throw new System.ArgumentException( "Index out of range!" );

			ListToolItem newItem = new ListToolItem( key );
			try
			{
				// InternalInsert is used instead of AddItem, so inserted items are not hooked for
				// change forwarding and no list change notification is raised.
				base.InternalInsert( index, newItem );				
			}
			catch
			{
				return null;
			}

			return newItem;
		}


		/// <summary>
		/// Inserts a ListToolItem to the ListToolItemsCollection at the specified
		/// position.
		/// </summary>
		/// <param name="index">The position at which to insert a new ListToolItem.</param>
		/// <param name="key">A value that uniquely identifies the ListToolItem in the group.</param>
		/// <param name="text">The default text.</param>
		/// <returns>A reference to the newly created ListToolItem.</returns>
		public ListToolItem Insert( int index, string key, string text )
		{
			// Check that Index must be in the list ToolItem index range.
			//
			if ( index < 0 || index > this.Count )
				throw new System.ArgumentException( "Index out of range!" );

			ListToolItem newItem = new ListToolItem( key, text, false );
			try
			{
				base.InternalInsert( index, newItem );
			}
			catch
			{
				return null;
			}

			return newItem;
		}

		/// <summary>
		/// Inserts a ListToolItem to the ListToolItemsCollection at the specified
		/// position.
		/// </summary>
		/// <param name="index">The position at which to insert a new ListToolItem.</param>
		/// <param name="key">A value that uniquely identifies the ListToolItem in the group.</param>
		/// <param name="text">The default text.</param>
		/// <param name="isChecked">The default value for the ischecked property.</param>
		/// <returns>A reference to the newly created ListToolItem.</returns>
		public ListToolItem Insert( int index, string key, string text, bool isChecked )
		{
			// Check that Index must be in the list ToolItem index range.
			//
			if ( index < 0 || index > this.Count )
				throw new System.ArgumentException( "Index out of range!" );

			ListToolItem newItem = new ListToolItem( key, text, isChecked );
			try
			{
				base.InternalInsert( index, newItem );
			}
			catch
			{
				return null;
			}

			// a checked item becomes the selected item
			if ( isChecked && -1 < index )
			{
				this.ListTool.SelectedItemIndex = index;
			}

			return newItem;
		}

		#endregion Insert

		#region Remove

		/// <summary>
		/// Removes the specified ListToolItem.
		/// </summary>
		/// <param name="listToolItem">The ListToolItem to remove from the ListToolItemsCollection.</param>
		public void Remove( ListToolItem listToolItem )
		{
			if ( listToolItem == null )
			{
				throw new System.ArgumentException( Shared.ResourceStrings.GetString( "LE_V2_Exception_13" ) );
			}

			this.RemoveItem( listToolItem );
		}
		
		/// <summary>
		/// Removes a ListToolItem from the ListToolItemsCollection at the specified index.
		/// </summary>
		/// <param name="index">The 0-based index of the ListToolItem to remove from the ListToolItemsCollection.</param>
		public void RemoveAt( int index )
		{
			if( index >= this.Count || index < 0 )
			{
				throw new System.ArgumentException( Shared.ResourceStrings.GetString( "LE_V2_Exception_8" ) );
			}
			
			ListToolItem itemToRelease = this[index];

			if ( itemToRelease != null )			
			{
				this.RemoveItem( itemToRelease );
			}
		}
		#endregion Remove

		#region OnDispose
		/// <summary>
		/// Called when the collection is being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			ListToolItem item;

			// unhook and dispose all the items
			//
			ListToolItemsCollection.ListToolItemEnumerator enumerator = this.GetEnumerator();
			// Items are unhooked and disposed before the list is emptied, because after clearing
			// they can no longer be enumerated.
			while ( enumerator.MoveNext() )
			{
				item = enumerator.Current;
				item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				item.Dispose();
			}

			base.InternalClear();
		}
		#endregion OnDispose

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a sub object has been modified.
		/// </summary>
		/// <param name="propChange">Provides information about the sub-object property that has been modified.</param>
		protected override void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChange )
		{
			// send notification that a list tool item has changed
			this.NotifyPropChange( PropertyIds.ListToolItem, propChange );
		}
		#endregion OnSubObjectPropChanged


		#endregion // Public Methods

		#region Internal Methods

		#region AttachListTool

		internal void AttachListTool( ListTool listTool )
		{
			this.listTool = listTool;

			// The buffer is not emptied afterwards, so calling this a second time would add the
			// same items again.
			foreach ( ListToolItem item in this.DeserializedTools )
			{
				this.AddItem( item );
				item.AttachToCollection( this );
			}
		}

		#endregion // AttachListTool

		#region AddItem

		internal int AddItem( ListToolItem item )
		{
			// The item is hooked before it is added, so a change raised while it is being added is
			// already forwarded.
			item.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			int index = base.InternalAdd( item );

			this.NotifyPropChange( PropertyIds.ListToolItems );

			return index;
		}

		#endregion // AddItem

		#region RemoveItem

		internal void RemoveItem( ListToolItem item )
		{
			if ( item == null )
				return;

			// The item is removed before it is unhooked, and listeners are notified only once it
			// is gone.
			base.InternalRemove( item );

			item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.NotifyPropChange( PropertyIds.ListToolItems );
		}

		#endregion // RemoveItem

		#endregion // Internal Methods

		#region Private Methods

		#region IList.Add	
		int IList.Add(object value)
		{
			if (value == null)
				throw new ArgumentException( Shared.ResourceStrings.GetString( "LE_V2_Exception_14" ) );

			ListToolItem item = value as ListToolItem;

			if( null == item )
			{
				throw new ArgumentException( Shared.ResourceStrings.GetString( "LER_Exception_4", value.GetType().Name ) );
			}

			// Goes through the public Add overload, which hooks the item and raises a
			// notification.
			return this.Add( item );
		}
		#endregion//IList.Add

		#region IList.Insert		
		void IList.Insert(int index, object value)
		{
			if (value == null)
				throw new ArgumentException( Shared.ResourceStrings.GetString( "LE_V2_Exception_16" ) );

			ListToolItem item = value as ListToolItem;

			if( null == item )
			{
				throw new ArgumentException( Shared.ResourceStrings.GetString( "LER_Exception_4", value.GetType().Name ) );
			}

			// Unlike Add, this inserts without hooking the item or raising a notification, and it
			// does no range check of its own.
			base.InternalInsert( index, item );
		}
		#endregion//IList.Insert

		#region IList.Fixed Size
		bool IList.IsFixedSize
		{
			get
			{
				return false;
			}
		}
		#endregion//IList.Fixed Size

		#region IList.Remove
		void IList.Remove(object value)
		{
			if (value == null)
				throw new ArgumentException( Shared.ResourceStrings.GetString( "LE_V2_Exception_18" ) );

			ListToolItem item = value as ListToolItem;

			if( null == item )
			{
				throw new ArgumentException( Shared.ResourceStrings.GetString( "LER_Exception_5", value.GetType().Name ) );
			}
			this.Remove( item );
		}
		#endregion//IList.Remove

		#region IList.this
		object IList.this[int index]
		{
			get
			{
				return this.GetItem( index );
			}
			set
			{
				// Replacing an item by index is not supported; callers must remove and insert
				// instead.
				throw new System.NotSupportedException( Shared.ResourceStrings.GetString( "LE_V2_Exception_20") );
			}
		}
		#endregion//IList.this

		#region IList.Contains
		bool IList.Contains(object value)
		{
			return this.Contains(value);

		}
		#endregion//IList.Contains

		#region IList.IndexOf
		int IList.IndexOf(object value)
		{
			return this.IndexOf(value);
		}
		#endregion//IList.IndexOf
		#endregion Private Methods

		#region ListToolItemsCollectionUITypeEditor Class

		/// <summary>
		/// UITypeEditor used for editing the ListToolItems collection
		/// </summary>
		public sealed class ListToolItemsCollectionUITypeEditor : CollectionEditor
		{
			#region Constructor
			/// <summary>
			/// Initializes a new <see cref="ListToolItemsCollectionUITypeEditor"/>
			/// </summary>
			/// <param name="type">type of this collection</param>
			public ListToolItemsCollectionUITypeEditor( Type type ) : base( type )
			{
			}
			#endregion // Constructor

			#region GetEditStyle
			/// <summary>
			/// Gets the editor style used by the <see cref="EditValue"/> method. 
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
			/// <returns>An <see cref="UITypeEditorEditStyle"/> value that indicates the style of editor used by <see cref="EditValue"/>. If the UITypeEditor does not support this method, then GetEditStyle will return None.</returns>
			public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
			{
				// The MDI window list is managed by the tool itself, so it offers no collection
				// editor.
				if ( ( context.Instance is MdiWindowListTool ) )
					return System.Drawing.Design.UITypeEditorEditStyle.None;

				ToolBase tool = context.Instance as ToolBase;
				
				if ( tool == null )
				{
					// In the customize dialog the edited object is a surrogate, so the real tool
					// is taken from it.
					CustomizeToolSurrogate toolSurrogate = context.Instance as CustomizeToolSurrogate;

					if (toolSurrogate != null)
						tool = toolSurrogate.Tool;			
				}

				// Items on an inherited tool are not editable here.
				if( tool != null && tool.InheritedResolved )	
					return UITypeEditorEditStyle.None;
					
				return base.GetEditStyle( context );
			}
			#endregion // GetEditStyle
		}
		#endregion // ListToolItemsCollectionUITypeEditor Class
	}
}
