namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Windows.Forms;

	using Infragistics.Win;
	using Infragistics.Shared;
    using System.Security.Permissions;

    #region  DropDownRequest Class

    /// <summary>
    /// Holds all the arguments for one drop-down request together, copied field for field from the
    /// constructor.
    /// </summary>
    internal class DropDownRequest
    {
        #region Private Instance Members

        internal MenuAgentBase OwningAgent;
        internal Control OwningControl;
        internal Point AnchorPoint;
        internal Rectangle ExclusionRect;
        internal DropDownPosition Placement;
        internal bool CloseIfAlreadyOpen;
        internal bool AlignRight;
        internal bool AutocloseDropdown;

        #endregion Private Instance Members

		#region Constructor

		internal DropDownRequest(MenuAgentBase menuAgent, Control owningControl, Point point, Rectangle exclusionRect,
			DropDownPosition dropDownPosition, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown)
		{
			this.OwningAgent = menuAgent;
			this.OwningControl = owningControl;
			this.AnchorPoint = point;
			this.ExclusionRect = exclusionRect;
			this.Placement = dropDownPosition;
			this.CloseIfAlreadyOpen = closeIfAlreadyOpen;
			this.AlignRight = alignRight;
			this.AutocloseDropdown = autocloseDropdown;
		}

		#endregion // Constructor
	}
    #endregion DropDownRequest Class

	/// <summary>
    /// A collection of menu items.
    /// </summary>
    internal class MenuItemCollection2 : Infragistics.Shared.KeyedSubObjectsCollectionBase
	{
        #region Private Instance Members

		/// <summary>
		/// This is only the starting capacity; the collection can still grow past it.
		/// </summary>
		private int				initialItemCount = 10;
        private MenuAgentBase   menuAgent = null;
        #endregion // Private Instance Members

		internal MenuItemCollection2(MenuAgentBase menuAgent )
		{
			this.menuAgent = menuAgent;
		}

        #region Abstract Overridden methods

		protected override int InitialCapacity
		{
			get
			{
				return this.initialItemCount;
			}
		}

		protected override void OnDispose()
		{
			// Each handler is detached before the item is disposed so a disposed item cannot raise
			// change notices into this collection.
			MenuItemEnumerator enumerator = this.GetItemEnumerator();
			MenuItemBase item;
			while ( enumerator.MoveNext() )
			{
				item = enumerator.Current;
				item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				item.Dispose();
			}
			// Clears the list without raising a MenuItems notice, because the collection itself is
			// being disposed.
			this.InternalClear();
		}

		/// <summary>
		/// Any change inside an item is reported as a change of the whole MenuItems collection.
		/// </summary>
		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{
			this.NotifyPropChange( PropertyIds.MenuItems, propChange );
		}

		public override bool AllowDuplicateKeys
		{
			get
			{
				// Menu items may share a key and may have an empty key, so the string indexer
				// cannot be relied on to find a particular item.
				return true;
			}
		}

		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		public override bool AllowEmptyKeys
		{
			get
			{
				return true;
			}
		}
        #endregion // Abstract Overridden methods
        
        #region	Overridden methods

		public override System.Object[] All
		{
			set
			{
				// Replacing the whole contents at once is not supported; items must be added one
				// by one so their handlers are attached.
				throw new System.NotSupportedException();
			}
		}

        #endregion // Overridden methods

        #region Indexer (all overloads)

		/// <summary>
		/// Returns a MenuItemBase with the specified index
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The MenuItemCollection2 indexed property will return a specific MenuItemBase based on the index. An exception will be thrown
		/// if the index is outside the range of 0 and Count-1.
		/// </p>
		/// </remarks>
		public MenuItemBase this[ int index ] 
		{
			get { return (MenuItemBase) this.GetItem( index ); }
		}

		/// <summary>
		/// Returns a MenuItemBase with the specified key
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Any <seealso cref="MenuItemBase"/> object in the collection can be retreived
		/// based upon the its 'Key'. Because the key is an alphanumeric value it can be used as
		/// a named reference to a specific object.
		/// </p>
		/// </remarks>
		public MenuItemBase this[ string key ] 
		{
			get { return (MenuItemBase) this.GetItem( key ); }
        }

        #endregion // Indexer (all overloads)

        #region Internal Properties

		internal MenuAgentBase MenuAgent
		{
			get
			{
				return this.menuAgent;
			}
		}

		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.menuAgent.ToolbarsManager;
			}
		}

        #endregion // Internal Properties

        #region Methods

		internal int Add( MenuItemBase item )
		{
			// A null item is rejected here, before the unchecked add that follows.
			if ( item == null )
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_29") );

			return this.AddItemInternal( item );
		}

		internal void Clear()
		{
			this.InternalClear();
			this.NotifyPropChange( PropertyIds.MenuItems );
		}

		/// <summary>
		/// Returns a type safe enumerator over the menu items.
		/// </summary>
		public MenuItemEnumerator GetItemEnumerator()
		{
			return new MenuItemEnumerator( this );
		}

		internal void RemoveItem( MenuItemBase item )
		{
			if ( item == null )
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_30") );

			this.RemoveItemInternal( item );
		}

		internal void RemoveItemAt( int index )
		{
			// Out of range indexes are reported as ArgumentException instead of the collection's
			// own range error.
			if ( index >= this.Count || index < 0 )
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_8") );

			MenuItemBase item = this[ index ];

			if ( item != null )
				this.RemoveItemInternal( item );
		}

		internal MenuItemBase FindNextItem( MenuItemBase startItem, bool activatableOnly, bool recentlyUsedOnly, bool wrapAround )
		{
			int startIndex = 0;

			// When startItem is missing from the collection, IndexOf gives -1, so the search
			// starts at index 0.
			if ( startItem != null )
				startIndex = this.IndexOf( startItem ) + 1;

			for ( int i = startIndex; i < this.Count; i++ )
			{
				// An item passes only if it meets every filter that is turned on.
				if ( !activatableOnly || ( this[i].Enabled && this[i].CanActivate ) )
				{
					if ( !recentlyUsedOnly || this[i].RecentlyUsed )
						return this[i];
				}
			}

			// start over from the beginning if we did not start there
			if ( wrapAround && startIndex > 0 )
				return this.FindNextItem( null, activatableOnly, recentlyUsedOnly, false );

			return null;
		}

		internal MenuItemBase FindPreviousItem( MenuItemBase startItem, bool activatableOnly, bool recentlyUsedOnly, bool wrapAround )
		{
			int startIndex = this.Count - 1;

			// When startItem is not found, IndexOf gives -1 and startIndex becomes -2, so the loop
			// runs no passes and only the wrapped search can find an item.
			if ( startItem != null )
				startIndex = this.IndexOf( startItem ) - 1;

			for ( int i = startIndex; i >= 0; i-- )
			{
				if ( !activatableOnly || ( this[i].Enabled && this[i].CanActivate ) )
				{
					if ( !recentlyUsedOnly || this[i].RecentlyUsed )
						return this[i];
				}
			}

			// start over from the end if we did not start there
			if ( wrapAround && startIndex < this.Count - 1 )
				return this.FindPreviousItem( null, activatableOnly, recentlyUsedOnly, false );

			return null;
		}

		internal int AddItemInternal( MenuItemBase item )
		{
			// The handler is attached before the item is added, so a notice raised while it is
			// being added still reaches the collection.
			item.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			int index = this.InternalAdd( item );

			this.NotifyPropChange( PropertyIds.MenuItems );

			return index;
		}

		internal void RemoveItemInternal( MenuItemBase item )
		{
			// A null item is ignored here, while the public RemoveItem throws on null.
			if ( item == null )
				return;

			this.InternalRemove( item );

			item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.NotifyPropChange( PropertyIds.MenuItems );
		}

        #endregion // Methods

        #region MenuItemEnumerator

		/// <summary>
		/// Type safe enumerator over a collection of menu items.
		/// </summary>
		public class MenuItemEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Initializes a new enumerator over the specified collection.
			/// </summary>
			public MenuItemEnumerator( MenuItemCollection2 menuItems ) : base( menuItems )
			{
			}

			/// <summary>
			/// Returns the current menu item.
			/// </summary>
			public MenuItemBase Current
			{
				get
				{
					// Casts through the IEnumerator member to return a typed item; it throws if
					// the collection holds anything other than MenuItemBase.
					return (MenuItemBase)((IEnumerator)this).Current;
				}
			}
		}

        #endregion // MenuItemEnumerator
	}
}
