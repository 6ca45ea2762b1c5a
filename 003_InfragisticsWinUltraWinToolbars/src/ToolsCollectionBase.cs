using System;
using System.Text;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Runtime.Serialization;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;


namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A collection of ToolBase-derived objetcts.
	/// </summary>
	[Serializable()]
	[Editor(typeof(Infragistics.Win.UltraWinToolbars.ToolsCollectionBase.ToolsCollectionUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
	[TypeConverter(typeof(Infragistics.Win.UltraWinToolbars.ToolsCollectionBase.ToolsCollectionConverter))]
	public abstract class ToolsCollectionBase : KeyedSubObjectsCollectionBase
	{
		#region Member Variables

		private IToolsCollectionOwner owner = null;

		private int initialCapacity = 12;

		/// <summary>Used to determine if the collection has been modified.</summary>
		private int cachedVersion = 0;
		
		/// <summary>
		/// Holds the original list of Tools when merging or customizing. It is used to restore
		/// the tools when the merge is undone.
		/// </summary>
		private ArrayList originalTools = null;

		private bool internalAccessOnly = false;		

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Optional constructor to create a ToolsCollection with an owner.
		/// </summary>
		/// <param name="owner">The owner for this object</param>
		internal ToolsCollectionBase( IToolsCollectionOwner owner )
		{
			this.Attach(owner);
		}

		#endregion Constructor

		#region Base Overrides

		/// <summary>
		/// Deserialization ctor.
		/// </summary>
		/// <param name="info">ISerializable data.</param>
		/// <param name="context">ISerializable context.</param>
		protected ToolsCollectionBase(SerializationInfo info, StreamingContext context)
		{
			foreach(SerializationEntry serEntry in info)
			{
				// if this is a tool, add the tool directly.
				if ( serEntry.ObjectType.IsSubclassOf( typeof(ToolBase) ) )
				{
					ToolBase tool = (ToolBase)Utils.DeserializeProperty(serEntry, typeof(ToolBase), null);

					if (null != tool)
						this.List.Add(tool);

					continue;
				}

				switch (serEntry.Name)
				{
					case "Count":
						// Capacity is never lowered below the default, even if a smaller saved
						// count is read.
						this.initialCapacity = Math.Max( this.initialCapacity, (int)Utils.DeserializeProperty(serEntry, typeof(int), this.initialCapacity) );
						break;

					case "UnCustomizedTools":
						this.originalTools  = (ArrayList)Utils.DeserializeProperty( serEntry, typeof(ArrayList), null );
						break;

					case "Tag":
						base.DeserializeTag(serEntry);
						break;

				}	// end switch (serEntry.Name)

			}	// end foreach ( ...
		}

		/// <summary>
		/// Serialization function.
		/// </summary>
		/// <param name="info">ISerializable data.</param>
		/// <param name="context">ISerializable context.</param>
		protected void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AssemblyName = "Infragistics.Win.UltraWinToolbars";

			Utils.SerializeProperty( info, "Count", this.Count );

			// The streaming context must carry a bool, so this cast fails for any other context.
			bool internalPersistanceOnly = (bool)context.Context;

			bool forcePersistTools = false;

			// Internal persistence writes the current tools plus the saved list under a separate
			// name. Layout persistence writes the saved unmerged tools in place of the merged
			// ones.
			if ( internalPersistanceOnly )
			{
				if ( null != this.originalTools )
					Utils.SerializeProperty( info, "UnCustomizedTools", this.originalTools );
				
				forcePersistTools = true;
			}
			else
			{
				if ( null != this.originalTools )
				{
					// When we are persisting out the layout, if we have an
					// internal list of the original "unmerged" tools, persist
					// that instead
					//
					for ( int i = 0; i < this.originalTools.Count; i++ )
					{
						Utils.SerializeProperty( info, i.ToString(), this.originalTools[i] );
					}
				}
				else
					forcePersistTools = true;
			}

			if ( forcePersistTools )
			{
				for (int i = 0; i < this.Count; i++)
				{
					Utils.SerializeProperty( info, i.ToString(), this[i ] );
				}
			}

			base.SerializeTag(info);
		}

		/// <summary>
		/// Returns a string representation of this instance.
		/// </summary>
		/// <returns>a string representation of this instance.</returns>
		public override string ToString()
		{
			return string.Empty;
		}


		#endregion Base Overrides

		#region Properties

        /// <summary>
        /// Sets all the items in the collection.
        /// </summary>
        public override object[] All
        {
            set
            {
                throw new NotSupportedException();
            }
        }


		/// <summary>
		/// Returns whether the collection allows tools with duplicate keys.
		/// </summary>
		public override bool AllowDuplicateKeys
		{
			get
			{
				return ( null != this.owner && this.owner.CanRemoveTools( this ) );
			}
		}


		/// <summary>
		/// AllowEmptyKeys when set to true indicates that the key value null is acceptable
		/// when adding an object to the collection.
		/// </summary>
		public override bool AllowEmptyKeys
		{
			get
			{
				return ( null != this.owner && this.owner.CanReorderTools( this ) );
			}
		}


		/// <summary>
		/// Count property returns the number of elements contained by the ToolsCollection.
		/// </summary>
		public override int Count
		{
			get
			{
				this.SynchronizeWithRoot();
				return base.Count;
			}
		}
		
		/// <summary>
		/// Property for accessing collection elements.
		/// </summary>
        public ToolBase this[int index]
        {
            get
            {
                this.SynchronizeWithRoot();
                return (ToolBase)base.GetItem(index);
            }
        }

		/// <summary>
		/// Property for accessing collection elements.
		/// </summary>
        public ToolBase this[string key]
        {
            get
            {
                this.SynchronizeWithRoot();
                return (ToolBase)base.GetItem(key);
            }
        }

		/// <summary>InitialCapacity returns the initial capacity of the collection.</summary>
		protected override int InitialCapacity { get { return this.initialCapacity; } }

		/// <summary>Returns true if this object is read-only</summary>
		public override bool IsReadOnly { get { return this.owner.IsReadOnly(this); } }

		/// <summary>Returns the owner of this collection.</summary>
		public object Owner { get { return this.owner.Object; } }

		/// <summary>Returns the ToolbarsManager for this collection.</summary>
        public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				if ( this.owner == null )
					return null;

				return this.owner.ToolbarsManager;
			}
		}

		internal bool HookedUp
		{
			get { return ( null != this.Owner && null != this.ToolbarsManager ); }
		}


		internal bool OwnerIsOptionSet
		{ get { return null != this.owner && this.owner.Object is OptionSet; } }


		internal bool OwnerIsPopupMenu
		{ 
			get 
			{

				if ( null != this.owner && this.owner.Object is ToolBase )
				{
					ToolBase tool = this.owner.Object as ToolBase;

					return null != tool && null != tool.UnderlyingTool as PopupMenuTool;
				}
				else
					return false;
			}
		}


		internal bool OwnerIsToolbar
		{ get { return null != this.owner && this.owner.Object is UltraToolbar; } }


		internal bool OwnerIsToolbarsManager
		{ get { return null != this.owner && this.owner.Object is UltraToolbarsManager; } }


		internal bool OwnerIsSharedProps
		{ get { return null != this.owner && this.owner.Object is SharedProps; } }


		internal int Version
		{
			get { return this.cachedVersion; }
		}


		private bool OwnerIsTemporaryToolbar
		{
			get
			{
				if ( this.OwnerIsToolbar )
				{
					UltraToolbar ownerToolbar = this.owner as UltraToolbar;

					if ( null != ownerToolbar )
					{
						// Return true if the toolbar (owner's owner) is a tearaway toolbar or
						// if it's a temporary toolbar holding the PopupToolOwner.
						//
						if ( null != ownerToolbar.TearawayToolOwner || null != ownerToolbar.RootToolbars )
							return true;						
					}

					return false;
				}

				return false;
			}
		}


		private PopupMenuTool OwningPopupMenu
		{
			get
			{
				if ( this.OwnerIsPopupMenu )
					return this.owner.Object as PopupMenuTool;

				if ( this.OwnerIsToolbar )
				{
					UltraToolbar ownerToolbar = this.owner as UltraToolbar;

					if ( null != ownerToolbar && null != ownerToolbar.TearawayToolOwner )
					{
						PopupMenuTool poupTool = ownerToolbar.TearawayToolOwner as PopupMenuTool;

						if ( null != poupTool )
							return poupTool;
					}
				}

				return null;
			}
		}



		private ToolsCollectionBase ToolsCollectionToSynchronizeWith
		{
			get
			{
				if ( this.Owner is SystemMenuHandler )
					return null;

				PopupMenuTool popUpOwner = this.OwningPopupMenu;

				if ( null == popUpOwner )
					return null;

				if ( this.OwnerIsPopupMenu && popUpOwner.IsRootTool )
					return null;

				PopupMenuTool rootTool = popUpOwner.SharedProps.RootTool as PopupMenuTool;

				if ( null == rootTool )
					return null;

				return rootTool.Tools;
			}
		}

		#endregion Properties


		#region Methods


		/// <summary>
		/// Adds an item to the collection.
		/// </summary>
		/// <param name="tool">Tool to add to the collection.</param>
		/// <returns>Index of the newly added item.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual int Add(ToolBase tool)
		{
			if ( tool == null )
				throw new ArgumentException(ResourceStrings.GetString("LE_V2_Exception_70"));

			return this.AddHelper(tool, true, -1);
		}


		/// <summary>
		/// Adds a range of tools to this collection.
		/// </summary>
		/// <param name="tools">The list of tools to add to the collection</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void AddRange(ToolBase[] tools)
		{
			// add each instance to the tools collections
			//
			foreach (ToolBase tool in tools)
				this.Add(tool);
		}		    
				

		/// <summary>
		/// Removes all items from the collection.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Clear()
		{
			if ( this.IsReadOnly )
				throw new InvalidOperationException(ResourceStrings.GetString("LE_V2_Exception_71"));

			// If we are not in customization then reset the original list of tools
			// we kept around for the MDI merge process
			//
			if ( null != this.originalTools &&
				null != this.ToolbarsManager &&
				!this.ToolbarsManager.Customizing )
			{
				this.originalTools = null;
			}

			object[] arr = this.All;
			
			foreach (ToolBase item in arr)
			{
				this.RemoveHelper(item, false);
			}

			this.InternalClear( );

			if ( !this.internalAccessOnly )
			{
				this.NotifyPropChange( PropertyIds.Tools );
			}
		}


		/// <summary>
		/// Removes given tool from the collection.
		/// </summary>
		/// <param name="tool">Tool to remove.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Remove(ToolBase tool)
		{
			this.RemoveTool(tool, true);
		}


		/// <summary>
		/// Removes the item at specified index.
		/// </summary>
		/// <param name="index">Index of the item in the collection.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void RemoveAt(int index)
		{
			if ( this.IsReadOnly )
				throw new InvalidOperationException(ResourceStrings.GetString("LE_V2_Exception_72"));

			if ( index >= this.Count || index < 0 )
				throw new ArgumentException(ResourceStrings.GetString("LE_V2_Exception_8"));

			ToolBase tool = this[index];

			if ( tool != null )
				this.RemoveHelper( tool, true );
		}


		#endregion Methods

		#region Enumerator

		/// <summary>
		/// Returns an enumerator for this collection.
		/// </summary>
		/// <returns></returns>
		public ToolEnumerator GetEnumerator()
		{
			return new ToolEnumerator(this);
		}
		
		#endregion Enumerator

		#region Internal Methods

		/// <summary>
		/// Adds the tool to the collection, optionally at the given index.
		/// </summary>
		/// <param name="tool">Tool to add.</param>
		/// <param name="honorReadOnlyStatus">True to throw when the collection is read-only.</param>
		/// <param name="insertAtIndex">Index to insert the tool at or -1 to add it to the end.</param>
		/// <returns>Index of the added tool.</returns>
		protected internal int AddHelper( ToolBase tool, bool honorReadOnlyStatus, int insertAtIndex )
		{
			if ( honorReadOnlyStatus && this.IsReadOnly )
				throw new InvalidOperationException(ResourceStrings.GetString("LE_V2_Exception_73"));

			// Verify that the tool has a key
			//
			if (tool.Key == null || tool.Key.Length < 1)
				throw new InvalidOperationException(ResourceStrings.GetString("LE_V2_Exception_74"));


			int addedAtIndex = 0;

			// If the owner or manager is not attached yet, the tool is stored without validation.
			// A tool already held by another collection is cloned, since only one collection can
			// hold an item.
			if ( !this.HookedUp )
			{
				// If we are adding an item that is already added to another collection, clone this item and
				// add it because only one collection can hold an item.
				//
				if ( insertAtIndex > -1 )
				{
					if ( null != tool.ParentCollection )
						this.InternalInsert( insertAtIndex, tool.Clone( true ) );
					else
						this.InternalInsert( insertAtIndex, tool );

					addedAtIndex = insertAtIndex;
				}
				else
				{
					if ( null != tool.ParentCollection )
						addedAtIndex = this.AddInternal( tool.Clone( true ) );
					else
						addedAtIndex = this.AddInternal( tool );
				}
			}
			else if ( this.OwnerIsToolbarsManager )
			{
				// A tool that already belongs to a manager cannot become a root tool here.
				if ( tool.ToolbarsManager != null )
					throw new InvalidOperationException(ResourceStrings.GetString("LE_V2_Exception_75"));

				this.ValidateKeyDoesNotExist( tool.Key );

				// Tools added to the manager collection are their own root tools.
				tool.SharedProps.SetRootTool( tool );

				if ( insertAtIndex > -1 )
				{
					this.InternalInsert( insertAtIndex, tool );
					addedAtIndex = insertAtIndex;
				}
				else
				{
					addedAtIndex = this.AddInternal( tool );
				}

				// Popup menus are excluded from resetting instance props.
				if ( ! (tool is PopupMenuTool) )
					tool.SetInstanceProps( null );
			}
			else
			{
				// If we are adding an instance of a tool then verify that it does not
				// belong to another ToolbarsManager.
				//
				if( null != this.ToolbarsManager && null != tool.ToolbarsManager && tool.ToolbarsManager != this.ToolbarsManager )
					throw new InvalidOperationException(ResourceStrings.GetString("LE_V2_Exception_76"));

				// Collections that cannot clone, the string cache and the system menu handler hold
				// the given tool itself. Any other tool is cloned as an instance that shares the
				// root tool's SharedProps.
				if ( !this.owner.CanCloneTools( this ) ||
					tool is ToolbarStringCache ||
					tool is SystemMenuHandler )
				{
					if ( insertAtIndex > -1 )
					{
						this.InternalInsert( insertAtIndex, tool );
						addedAtIndex = insertAtIndex;
					}
					else
					{
						addedAtIndex = this.AddInternal( tool );
					}
				}
				else
				{
					// Get the root instance of the tool from the ToolbarsManager.
					//
					ToolBase existingToolInstance = this.owner.ToolbarsManager.ResolveMdiTool( tool );
					if ( null == existingToolInstance )
						throw new InvalidOperationException(ResourceStrings.GetString("LE_V2_Exception_77"));

					this.EnsureOriginalTools( );

					// The tool takes the root's shared props before cloning, so the clone shares
					// them too.
					tool.SetSharedPropsInternal( existingToolInstance.SharedProps );

					// Make a clone of the tool so we can set certain properties on the clone
					//
					ToolBase toolClone = tool.Clone(true);

					// See if the owner of the tools collection where we are adding the tool is a PopupMenuTool.
					//
					PopupMenuTool ownerPopupTool = this.OwningPopupMenu;
					if ( null != ownerPopupTool )
					{
						if ( ownerPopupTool.IsRootTool )
						{
							// Only one instance is allowed unless multiple instances resolve as
							// allowed. Temporary toolbars are exempt, so tearaways and popup
							// holders do not clear the flag.
							if ( ! tool.AllowMultipleInstancesResolved &&
								!this.OwnerIsTemporaryToolbar )
								tool.SharedProps.SetAllowMultipleInstances( false );

							if ( insertAtIndex > -1 )
							{
								// When the owner is a root popup menu, the clone goes into that
								// menu's own Tools.
								addedAtIndex = ownerPopupTool.Tools.InsertInternal( toolClone, insertAtIndex );
							}
							else
							{
								addedAtIndex = ownerPopupTool.Tools.AddInternal( toolClone );
							}
						}
						else
						{
							PopupMenuTool rootPopupTool = ownerPopupTool.SharedProps.RootTool as PopupMenuTool;

							if ( null != rootPopupTool )
							{
								if ( ! tool.AllowMultipleInstancesResolved &&
									!this.OwnerIsTemporaryToolbar )
									tool.SharedProps.SetAllowMultipleInstances( false );

								// Add to the tools of the root popup menu so the order of the tools
								// in the root popup menu is preserved.
								// 
								if ( insertAtIndex > -1 )
								{
									// When the owner is a non-root menu instance, the clone goes
									// into the root menu's tools. This instance picks it up on its
									// next sync, so the root's order is kept.
									addedAtIndex = rootPopupTool.Tools.InsertInternal( toolClone, insertAtIndex );
								}
								else
								{
									addedAtIndex = rootPopupTool.Tools.AddInternal( toolClone );
								}
							}
							else
							{
								throw new InvalidOperationException(ResourceStrings.GetString("LE_V2_Exception_78"));
							}
						}
					}
					else
					{
						if ( ! tool.AllowMultipleInstancesResolved &&
							!this.OwnerIsTemporaryToolbar )
							tool.SharedProps.SetAllowMultipleInstances( false );

						// This insert path wires events, bumps the version, notifies and raises
						// OnToolAdded by hand instead of going through InsertInternal's checks and
						// original-tools snapshot.
						if ( insertAtIndex > -1 )
						{
							toolClone.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

							this.InternalInsert( insertAtIndex, toolClone );
							addedAtIndex = insertAtIndex;
							this.IncrementVersion( );

							if ( !this.internalAccessOnly )
								this.NotifyPropChange( PropertyIds.Tools );

							this.owner.OnToolAdded( toolClone, this );
						}
						else
						{
							addedAtIndex = this.AddInternal( toolClone );
						}
					}

					// Make sure that the toolClone is in the ToolInstances collection. We need to do this
					// after we add the tool to the collection.
					//
					if ( toolClone.SharedProps.ToolInstances.IndexOf( toolClone ) < 0 )
						toolClone.SharedProps.ToolInstances.AddHelper( toolClone, false, -1 );

					this.AddToOriginalTools( toolClone );
				}
			}

			return addedAtIndex;
		}

		/// <summary>
		/// Dispose of the object.
		/// </summary>
		protected override void OnDispose()
		{
			ToolBase tool;
            ToolEnumerator enumerator = this.GetEnumerator();
            while ( enumerator.MoveNext( ) )
            {
                tool = enumerator.Current;

				tool.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				tool.Dispose();
			}

			this.InternalClear();
		}

		/// <summary>
		/// Called when a property of a tool in the collection has changed.
		/// </summary>
		/// <param name="propChange">The property change information.</param>
		protected override void  OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange( PropertyIds.Tools, propChange );
		}

		internal void IncrementVersion()
		{
			// Only a collection that syncs with no root keeps its own version. A non-root menu
			// instance takes its version from the root in SynchronizeWithRoot.
			if ( null == this.ToolsCollectionToSynchronizeWith )
				this.cachedVersion++;
		}


		// Sets the index of the tool.
		//
		internal void MoveTool( ToolBase tool, int index )
		{
			this.SynchronizeWithRoot( );

			if ( this.OwnerIsPopupMenu )
			{
				PopupMenuTool ownerPopupTool = this.Owner as PopupMenuTool;
				if ( null != ownerPopupTool )
				{
					if ( !ownerPopupTool.IsRootTool )
					{
						PopupMenuTool rootPopupTool = ownerPopupTool.SharedProps.RootTool as PopupMenuTool;

						if ( null != rootPopupTool )
						{
							// Moves on a non-root menu instance are applied to the root menu's
							// collection. This instance follows it on its next sync.
							rootPopupTool.Tools.MoveTool( rootPopupTool.Tools[ tool.Index ], index );
							return;
						}
						else
						{
							throw new InvalidOperationException(ResourceStrings.GetString("LE_V2_Exception_78"));
						}
					}
				}
				else
				{
					throw new InvalidOperationException(ResourceStrings.GetString("LE_V2_Exception_79"));
				}
			}
			
			if ( null == tool || ! this.Exists( tool.Key ) )
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_80") );

			if ( index < 0 )
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_81") );

			// No reason to do anything if we are the only tool
			//
			if ( this.Count == 1 )
				return;

			this.EnsureOriginalTools( );

			int origIndex = this.IndexOf(tool);

			if ( origIndex != index )
			{
				// Moving later removes the tool first, which shifts the target down by one.
				// Example: moving from 1 to 4 inserts at 3.
				if ( origIndex > index )
				{
					this.InternalRemoveAt( origIndex );
					this.InternalInsert( index, tool );
				}
				else
				{
					this.InternalRemoveAt( origIndex );
					this.InternalInsert( --index, tool);
				}
			}

			this.IncrementVersion( );

			if ( !this.internalAccessOnly )
				this.NotifyPropChange( PropertyIds.Tools );
		}

		internal void ClearInternal( )
		{
			// Don't bother iterating over tool instances for the ToolsCollection owned by the 
			// system menu.
			// 
			if ( ! (this.owner is SystemMenuHandler) )
			{
				ToolBase tool;

				ToolEnumerator enumerator = this.GetEnumerator();
				while ( enumerator.MoveNext() )
				{
					tool = enumerator.Current;

					this.RemoveHelper( tool, false );
				}
			}

			base.InternalClear();

			if ( !this.internalAccessOnly )
			{
				this.NotifyPropChange( PropertyIds.Tools );
			}
		}


		/// <summary>
		/// Given a control identifies the tool containing the given control inside the collection
		/// or null if not found.
		/// </summary>
		/// <param name="control">The control belonging to one of the tools contained in the collection.</param>
		/// <returns>Tool whose control equals the given control.</returns>
		internal ToolBase FindByControl( Control control )
		{
            if (control == null)
				throw new ArgumentNullException(ResourceStrings.GetString("LER_Exception_13"));

			ToolBase curTool;
			ToolEnumerator enumerator = this.GetEnumerator();
			while ( enumerator.MoveNext() )
			{
				curTool = enumerator.Current;

				if ( curTool.IsControlContainer )
				{
					if ( curTool.IsContainedControlShared )
					{
						if ( curTool.Control == control )
							return curTool.ToolWithContainedControl;
					}
					else if ( curTool.Control == control )
					{
						return curTool;
					}
					else
					{
						ToolBase childTool;
						ToolEnumerator childEnumerator = curTool.SharedProps.ToolInstances.GetEnumerator();
						while ( childEnumerator.MoveNext() )
						{
							childTool = childEnumerator.Current;

							if ( childTool.Control == control )
								return childTool;
						}
					}
				}
			}

			return null;
		}


		/// <summary>
		/// Returns the one based occurrence of the given tool within the collection based upon the tool
		/// key. For example if the collection has tools with keys "Tool1", "Tool2", "Tool3", "Tool1" and
		/// if you pass the that last tool with key "Tool1", then this method will return 2 because the tool
		/// is the second occurrence of a tool whose key is "Tool1".
		/// </summary>
		/// <param name="tool">A tool whose occurrence to return</param>
		/// <returns>The occurrence or 0 if the tool is not in the collection.</returns>
		internal int GetKeyOccurrence( ToolBase tool ) 
		{
			// Counts from one. The return is the number of earlier tools with the same key plus
			// one, or 0 if the tool is absent.
			int nOccurrence = 1;

			// Keys are compared by reference on interned lowercase strings, so the match ignores
			// case.
			string toolLcKey = ((IKeyedSubObjectEx)tool).KeyLowercaseInterned;

			for(int i = 0; i < this.Count; i++)
			{
				ToolBase curTool = this[ i ];

				if(object.ReferenceEquals(tool, curTool))
					return nOccurrence;

				if(object.ReferenceEquals(toolLcKey, ((IKeyedSubObjectEx)curTool).KeyLowercaseInterned))
					++nOccurrence;
			}

			return 0;
		}


		internal ToolBase FindByKeyOccurrence( string toolKey, int occurrence )
		{
			int nOccurrence = 0;

			// loop over the items in the collection and see if any of the items match the key
			for(int i = 0; i < this.Count; i++)
			{
				ToolBase curTool = this[i];
				
				// see if we have a match for the key
				if ( object.ReferenceEquals( toolKey, ((IKeyedSubObjectEx)curTool).KeyLowercaseInterned ) )
				{
					nOccurrence++;

					// We found it. We can stop looping now
					//
					if(nOccurrence == occurrence)
						return curTool;
				}
			}

			return null;
		}


		internal ToolBase FindByShortcut( int keyCode, Keys modifiers )
		{
			foreach ( ToolBase tool in this )
			{
				if ( !tool.IsHiddenByMdiMerge &&
					null != tool.UnderlyingTool )
				{
					if ( tool.MatchesShortcut( keyCode, modifiers ) )
						return tool;

					if ( tool is SystemMenuHandler )
					{
						ToolBase foundTool = ((SystemMenuHandler)tool).Tools.FindByShortcut( keyCode, modifiers );

						if ( null != foundTool )
							return foundTool;
					}
				}
			}

			return null;
		}

		internal ArrayList GetSortedByKey( )
		{
			ArrayList toolList = this.List.Clone() as ArrayList;

			toolList.Sort( new KeyComparer() );

			return toolList;
		}

		internal ArrayList GetSortedByDefault()
		{
			ArrayList toolList = this.List.Clone() as ArrayList;

			toolList.Sort( );

			return toolList;
		}


		internal void ResetInternal( )
		{
			this.InternalClear( );
			this.cachedVersion = 0;
		}


		internal int AddInternal( ToolBase tool )
		{
			return this.InsertInternal( tool, -1 );
		}


		internal int InsertInternal( ToolBase tool, int index )
		{
			if ( !this.owner.CanCreateTool( tool.GetType(), this ) )
				throw new ArgumentException(ResourceStrings.GetString("LE_V2_Exception_82"));

			tool.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

			this.EnsureOriginalTools( );

			int addedAtIndex = 0;

			if ( index > -1 )
			{
				base.InternalInsert( index, tool );
				addedAtIndex = index;
			}
			else
			{
				addedAtIndex = base.InternalAdd( tool );
			}

			this.IncrementVersion( );

			if ( !this.internalAccessOnly && !this.OwnerIsSharedProps )
				this.NotifyPropChange( PropertyIds.Tools );

			this.owner.OnToolAdded( tool, this );

			return addedAtIndex;
		}


		internal int InsertAt( ToolBase tool, int index, bool honorReadOnlyStatus )
		{
			if ( tool == null )
				throw new ArgumentException(ResourceStrings.GetString("LE_V2_Exception_70"));

			// index may equal Count, which appends at the end.
			if ( index < 0 || index > this.Count )
				throw new ArgumentException(ResourceStrings.GetString("LE_V2_Exception_83"));

			return this.AddHelper( tool, honorReadOnlyStatus, index );
		}


		internal void RemoveInternal( ToolBase tool, bool notify )
		{
			if ( null == tool )
				return;

			this.EnsureOriginalTools( );

			// The tool may belong to another collection. For menus and toolbars the copy removed
			// is the one with the same key at the same occurrence. Elsewhere it is matched by
			// reference or else by key, and an unmatched tool is ignored.
			if ( tool.ParentCollection != this )
			{
				if ( this.OwnerIsPopupMenu || this.OwnerIsToolbar )
				{
					// Find the matching instance of the tool in this collection.
					//
					int occurrence = tool.ParentCollection.GetKeyOccurrence( tool );
					tool = this.FindByKeyOccurrence( ((IKeyedSubObjectEx)tool).KeyLowercaseInterned, occurrence );

					if ( null == tool )
						return;
				}
				else if ( !this.Contains( tool ) )
				{
					if ( this.Exists( tool.Key ) )
						tool = this[ tool.Key ];
					else
						return;
				}
			}

			base.InternalRemove( tool );

			this.IncrementVersion( );

			this.RemoveFromOriginalTools( tool );

			tool.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

			if ( notify && !this.internalAccessOnly )
				this.NotifyPropChange( PropertyIds.Tools );

			this.owner.OnToolRemoved( tool, this );
		}


		internal void ResetVersion( )
		{
			this.cachedVersion = 0;
		}


        internal void Attach(IToolsCollectionOwner e)
        {

			this.owner = e;

			ToolBase childTool;

			ToolEnumerator enumerator = this.GetEnumerator();
			while ( enumerator.MoveNext() )
			{
				ToolBase tool = enumerator.Current;
                tool.Initialize(this);
				tool.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			}

			// If there are any tools that are hidden due to mdi merge when this
			// tools collection is created then we need to initialize them as well.
			//
			if ( null != this.originalTools )
			{
				// Tools saved but hidden by the merge are not in the list, so they need the same
				// initialization as tools added through AddHelper.
				foreach ( ToolBase tool in this.originalTools )
				{
					tool.Initialize( this );

					// Do the same initialization that we do in AddHelper.
					//
					childTool = this.ToolbarsManager.ResolveMdiTool( tool );

					if ( null != childTool )
					{
						tool.SetSharedPropsInternal( childTool.SharedProps );
						tool.SharedProps.SetRootTool( childTool );
					}

					tool.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
			}
        }

		// Merges the tools of the active mdi child's tools collection into this collection.
		// 
		internal void MergeMdiChildTools( ToolsCollection childTools )
		{
			// Only root popup menus merge; instances follow their root through
			// SynchronizeWithRoot.
			if ( this.OwnerIsPopupMenu  && !((PopupMenuTool)this.Owner).IsRootTool )
				return;

			// Only perform the merge with the tools of the active mdi child manager.
			//
			if ( null != childTools && 
				childTools.ToolbarsManager != this.ToolbarsManager.ActiveMdiChildManager )
				return;

            ToolOrderComparer comparer = new ToolOrderComparer();

			ArrayList origList = this.originalTools;

			// Without a saved list, a copy is sorted instead of the live list.
			if ( null == origList )
				origList = this.List.Clone() as ArrayList;

			ArrayList parentDataList;
			ArrayList cachedToolsList;
			
			if ( null == childTools )
			{
				cachedToolsList = new ArrayList( );
				parentDataList  = new ArrayList( origList.Count );
			}
			else
			{
				cachedToolsList = childTools.List.Clone() as ArrayList;
				parentDataList  = new ArrayList( cachedToolsList.Count );
			}

			if ( origList.Count > 1 )
				origList.Sort( comparer );
                
			if ( cachedToolsList.Count > 1 )
				cachedToolsList.Sort( comparer );

			int i  = 0;
			int j  = 0;

			ToolBase parentTool = null;
			ToolBase childTool  = null;

			if ( origList.Count > 0 )
				parentTool = origList[0] as ToolBase;

			// Set this variable to true if the PopupMenuTool on which this is the owner list is
			// replaced as a part of the MDI merge by another popup menu from the child.
			// 
			bool replacedByMdiChild = false;
			// When a child menu replaces this popup menu, every original tool is hidden and the
			// hidden tool passes below are skipped.
			if ( this.OwnerIsPopupMenu && this.OwningPopupMenu.IsReplacedByMdiChildMenu )
			{
				replacedByMdiChild = true;

				foreach ( ToolBase t in origList )
					t.IsHiddenByMdiMerge = true;
			}

			try
			{
                for (i = 0; i < cachedToolsList.Count; i++)
                {
                    childTool = cachedToolsList[i] as ToolBase;

					if ( null != parentTool )
					{
						// Both lists are sorted by ToolOrderComparer, so this is a merge walk.
						// Parent tools that sort before the current child have no child match and
						// are handled as not added.
						while ( j < origList.Count && comparer.Compare(parentTool, childTool) < 0 )
						{
							this.ProcessNotAddedParentTool( parentTool, replacedByMdiChild );

							j++;
							if ( j < origList.Count )
								parentTool = origList[j] as ToolBase;
							else
								parentTool = null;
						}
					}

					// A parent and child that compare equal (same key, type and owner occurrence)
					// are merged according to their merge type.
					if (parentTool != null && comparer.Compare(parentTool, childTool) == 0)
					{
						MenuMergeType mergeType = UltraToolbarsManager.GetMergeType( parentTool, childTool );

						switch ( mergeType )
						{
							case MenuMergeType.Add:
								
								// if this is a merged tool, the child becomes its underlying tool.
								// Otherwise, add the tool to the list of tools to add.
								//
								if (parentTool.IsMdiMergeTool)
								{	
									parentTool.SetUnderlyingTool( childTool );
								}
								else
								{
									// A non merge parent under Add stays in place and the child
									// gets a new entry with no parent tool, so it is placed as a
									// child tool.
									parentDataList.Add( new MdiMergeEntry( childTool, null ) );
								}

								parentTool.IsHiddenByMdiMerge = false;

								break;
							case MenuMergeType.MergeItems:
								parentTool.IsHiddenByMdiMerge = false;
								break;
							case MenuMergeType.Replace:
								
								if ( parentTool is PopupMenuTool || parentTool.IsMdiMergeTool )
								{
                                    parentTool.IsHiddenByMdiMerge = false;
								}
								else
								{
									// Replace on an ordinary tool hides the parent and queues the
									// child to take its place, flagged as being replaced.
									parentDataList.Add( new MdiMergeEntry( childTool, parentTool, true ) );

									parentTool.IsHiddenByMdiMerge = ! parentTool.IsMdiMergeTool;
								}

								break;
							case MenuMergeType.Default:
								break;
						}

						j++;
						if ( j < origList.Count )
							parentTool = origList[j] as ToolBase;
						else
							parentTool = null;
					}
					else
					{
						// A child with no parent match is queued only for Default, Add or Replace.
						// Any other merge type skips the child.
						switch( childTool.SharedProps.MergeType )
						{
							case MenuMergeType.Default:
								break;

							case MenuMergeType.Add:
								break;

							case MenuMergeType.Replace:
								break;

							default:
								continue;
						}

						parentDataList.Add( new MdiMergeEntry( childTool, null ) );
					}			
				}

				// process any remaining parent tools
				while ( parentTool != null )
				{
					this.ProcessNotAddedParentTool( parentTool, replacedByMdiChild );

					j++;
					if ( j < origList.Count )
						parentTool = origList[j] as ToolBase;
					else
						parentTool = null;
				}

				if ( !replacedByMdiChild )
					this.ProcessHiddenListTools( origList, parentDataList );

				if ( null != this.originalTools )
					this.ProcessHiddenCollectionTools( origList, parentDataList );

				ToolBase[] addedToolsArr = new ToolBase[ parentDataList.Count ];
				for ( int index = 0; index < parentDataList.Count ; index++)
				{
                    MdiMergeEntry pd = parentDataList[ index ] as MdiMergeEntry;
					ToolBase tool = pd.ChildTool;
					ToolBase cloneTool;

					// Child popup menus get a PopupMenuTool with the same key that shares the
					// resolved root's props, falling back to the child menu's root. Other child
					// tools are shown through a placeholder.
					if ( tool is PopupMenuTool )
					{
						cloneTool = new PopupMenuTool( tool.Key );
						PopupMenuTool popupMenuTool = this.ToolbarsManager.ResolveMdiTool( cloneTool ) as PopupMenuTool;
						if ( null == popupMenuTool )
						{
							((PopupMenuTool)cloneTool).IsMdiChildMenu = true;
							popupMenuTool = this.ToolbarsManager.ResolveMdiTool( cloneTool ) as PopupMenuTool;
						}
						
						if ( null != popupMenuTool )
						{
							cloneTool.SetSharedPropsInternal( popupMenuTool.SharedProps );
							((PopupMenuTool)cloneTool).IsMdiChildMenu = popupMenuTool.IsMdiChildMenu;
						}
						else
						{
							((PopupMenuTool)cloneTool).IsMdiChildMenu = true;
						}
					}
					else
					{
						cloneTool = new MdiMergePlaceholderTool( tool.Key );
					}

					tool.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					origList.Add( cloneTool );

					// The merge entry rides on Tag until the tool is inserted, since
					// MergeOrderComparer reorders origList and the array index no longer maps to
					// an entry.
					cloneTool.Tag = pd;

					// Tools with no parent tool sort after the parent's own tools at the same
					// merge order.
					cloneTool.MergeAsChildTool = null == pd.ParentTool;

					addedToolsArr[ index ] = cloneTool;
				}

				// sort the tools list according to the merge order.
				//
				if ( origList.Count > 1 )
					origList.Sort( new MergeOrderComparer( ) );

				// If this is the first time we have merged, add the tools
				// as it would be done normally.
				//
				if ( null == this.originalTools )
				{
					for (i = 0; i < addedToolsArr.Length; i++)
					{
						ToolBase addedTool = addedToolsArr[ i ];

						base.InternalAdd( addedTool );
						addedTool.SetUnderlyingTool( ((MdiMergeEntry)addedTool.Tag).ChildTool );
						addedTool.Tag = null;
					}

					this.List.Clear();
					this.List.AddRange( origList );
					return;
				}

				// On later merges each added tool is placed relative to what is already shown. A
				// replacing tool goes after the tool it replaces, and any other tool goes after
				// the nearest visible tool before it in merge order that is also in this list.
				for ( i = 0; i < addedToolsArr.Length; i++ )
				{
					ToolBase addedTool = addedToolsArr[ i ];
					int sortedIndex = origList.IndexOf( addedTool );
					int insertIndex = -1;
					MdiMergeEntry pd = (MdiMergeEntry)addedTool.Tag;

					if ( pd.IsToolBeingReplaced )
					{
						insertIndex = pd.ParentTool.Index;
					}
					else
					{
						// Insert after the closest preceding visible tool that is in the collection.
						//
						for ( int previous = sortedIndex - 1; previous >= 0; previous-- )
						{
							if ( ((ToolBase)origList[ previous ]).VisibleResolved )
							{
								ToolBase previousTool = origList[ previous ] as ToolBase;
								insertIndex = this.List.IndexOf( previousTool );

								if ( insertIndex >= 0 )
									break;
							}
						}
					}

					// -1 (no preceding tool found) becomes 0, so the tool is inserted at the
					// front.
					insertIndex++;

					if ( insertIndex >= this.List.Count )
						base.InternalAdd( addedTool );
					else
						base.InternalInsert( insertIndex, addedTool );

					addedTool.SetUnderlyingTool( pd.ChildTool );
					addedTool.Tag = null;
				}

				// The merged, sorted list becomes the new saved list, so the next merge starts
				// from it.
				this.originalTools = origList;
			}
			finally
			{
				// Runs even when the merge throws or returns early, so synced collections always
				// see a change.
				this.IncrementVersion( );
			}
		}

		internal void RestoreUncustomizedTools()
		{
			if ( this.originalTools != null ) 
			{
				this.List.Clear();
				this.List.AddRange( this.originalTools );
				this.originalTools = null;
			}

			ToolBase tool;
            ToolEnumerator enumerator = this.GetEnumerator();
            while ( enumerator.MoveNext( ) )
            {
                tool = enumerator.Current;

				tool.ResetCacheIndex();

				tool.ResetState();
			}

			this.IncrementVersion( );

			this.NotifyPropChange( PropertyIds.Tools );
		}


		internal void RemoveTool( ToolBase tool, bool honorReadOnlyStatus )
		{
			if ( honorReadOnlyStatus && this.IsReadOnly )
				throw new InvalidOperationException(ResourceStrings.GetString("LE_V2_Exception_72"));

			if ( null == tool )
				throw new InvalidOperationException(ResourceStrings.GetString("LE_V2_Exception_84"));

			this.RemoveHelper( tool, true );
		}

		#endregion Internal Methods

		#region Private Methods

		// Goes thru the tools of this collection that are hidden by the merge and either shows
		// the matching tool of the list or adds the tool of the child that replaces it.
		//
		private void ProcessHiddenCollectionTools( ArrayList tools, ArrayList parentDataList )
		{
			ToolBase listTool;
			bool found;
			ToolBase curTool;
			ToolBase replacingTool;

			ToolEnumerator enumerator = this.GetEnumerator();
			while ( enumerator.MoveNext() )
			{
				curTool = enumerator.Current;

				if ( !(curTool is PopupMenuTool) && curTool.IsHiddenByMdiMerge && !curTool.IsMdiMergeTool )
				{
					found = false;

					for ( int i = 0; i < tools.Count; i++ )
					{
						listTool = tools[ i ] as ToolBase;

						if ( listTool.UnderlyingToolTypeID == curTool.UnderlyingToolTypeID &&
							object.ReferenceEquals( ((IKeyedSubObjectEx)listTool).KeyLowercaseInterned, ((IKeyedSubObjectEx)curTool).KeyLowercaseInterned ) )
						{
							if ( listTool.IsHiddenByMdiMerge )
							{
								if ( listTool.IsMdiMergeTool )
								{
									listTool.IsHiddenByMdiMerge = false;
									found = true;
								}
							}
							else
							{
								found = true;
							}
						}
					}

					if ( !found )
						found = this.ToolIsBeingReplaced( curTool, parentDataList );

					if ( !found )
					{
						replacingTool = this.FindReplacingChildTool( curTool );

						if ( null != replacingTool )
							parentDataList.Add( new MdiMergeEntry( replacingTool, curTool, true ) );
					}
				}
			}
		}

		// Goes thru the tools of the list that are hidden by the merge and either shows
		// the matching tool or adds the tool of the child that replaces it.
		//
		private void ProcessHiddenListTools( ArrayList tools, ArrayList parentDataList )
		{
			ToolBase listTool;
			ToolBase curTool;

			for ( int i = 0; i < tools.Count; i++ )
			{
				curTool = tools[ i ] as ToolBase;

				if ( !(curTool is PopupMenuTool) && curTool.IsHiddenByMdiMerge && !curTool.IsMdiMergeTool )
				{
					bool found = false;

					for ( int j = 0; j < tools.Count; j++ )
					{
						listTool = tools[ j ] as ToolBase;

						if ( listTool.UnderlyingToolTypeID == curTool.UnderlyingToolTypeID &&
							object.ReferenceEquals( ((IKeyedSubObjectEx)listTool).KeyLowercaseInterned, ((IKeyedSubObjectEx)curTool).KeyLowercaseInterned ) )
						{
							if ( listTool.IsHiddenByMdiMerge )
							{
								// A hidden non merge match is skipped and the search goes on to
								// the next tool.
								if ( !listTool.IsMdiMergeTool )
									continue;

								listTool.IsHiddenByMdiMerge = false;
								found = true;
								break;
							}

							found = true;
							break;
						}
					}

					if ( !found )
						found = this.ToolIsBeingReplaced( curTool, parentDataList );

					if ( !found )
					{
						ToolBase replacingTool = this.FindReplacingChildTool( curTool );

						if ( null != replacingTool )
							parentDataList.Add( new MdiMergeEntry( replacingTool, curTool, true ) );
					}
				}
			}
		}

		// Returns the tool of the active mdi child manager that replaces the given tool or null.
		//
		private ToolBase FindReplacingChildTool( ToolBase tool )
		{
			if ( tool is PopupMenuTool )
				return null;

			// A tool stays hidden only if it is a merge tool. A replacement is searched for only
			// while its root is hidden.
			tool.IsHiddenByMdiMerge = tool.IsMdiMergeTool;

			if ( tool.SharedProps.RootTool.IsHiddenByMdiMerge &&
				null != this.ToolbarsManager.ActiveMdiChildManager &&
				this.ToolbarsManager.ActiveMdiChildManager.Tools.Exists( tool.Key ) )
			{
				ToolBase childTool = this.ToolbarsManager.ActiveMdiChildManager.Tools[ tool.Key ];

				if ( null != childTool && childTool.GetType( ) == tool.GetType( ) )
				{
					MenuMergeType mergeType = UltraToolbarsManager.GetMergeType( tool, childTool );

					if ( mergeType == MenuMergeType.Replace )
						return childTool;
				}
			}

			return null;
		}

		private void ProcessNotAddedParentTool( ToolBase tool, bool replacedByMdiChild )
		{
			if ( replacedByMdiChild )
				return;

			if ( tool is PopupMenuTool )
			{
				if ( !((PopupMenuTool)tool).IsReplacedByMdiChildMenu )
					tool.IsHiddenByMdiMerge = tool.IsMdiMergeTool;

				return;
			}

			tool.IsHiddenByMdiMerge = tool.IsMdiMergeTool;
		}

		private bool ToolIsBeingReplaced( ToolBase tool, ArrayList merged )
		{
			foreach ( MdiMergeEntry pd in merged )
			{
				if ( pd.ParentTool == tool && pd.IsToolBeingReplaced )
					return true;
			}
			
			return false;
		}

		// Adds the tool to the list of original tools after the closest preceding tool that is in it.
		//
		private void AddToOriginalTools( ToolBase tool )
		{
			// The saved list is left alone while customizing, so it keeps the uncustomized tools.
			if ( null == this.originalTools || null == this.ToolbarsManager || this.ToolbarsManager.Customizing )
				return;

			int index = this.List.IndexOf( tool );
			int originalIndex = -1;

			// The tool goes after the nearest earlier tool that is also in the saved list, or at
			// the front if none is.
			if ( index > 0 )
			{
				for ( int i = index - 1; i >= 0; i-- )
				{
					ToolBase previousTool = this.List[ i ] as ToolBase;
					originalIndex = this.originalTools.IndexOf( previousTool );

					if ( originalIndex >= 0 )
						break;
				}
			}

			originalIndex++;

			if ( originalIndex >= this.originalTools.Count )
			{
				this.originalTools.Add( tool );
				return;
			}

			this.originalTools.Insert( originalIndex, tool );
		}

		private void RemoveFromOriginalTools( ToolBase tool )
		{
			if ( null == this.originalTools || null == this.ToolbarsManager || this.ToolbarsManager.Customizing )
				return;

			if ( this.originalTools.Contains( tool ) )
				this.originalTools.Remove( tool );
		}

		// Makes the tools of this collection match the tools of the root popup menu's collection.
		//
		private void SynchronizeWithRoot( )
		{
			// No syncing while the manager is absent, initializing or loading, since root menus
			// may not be attached yet.
			if ( null == this.ToolbarsManager || this.ToolbarsManager.Initializing || this.ToolbarsManager.Loading )
				return;

			if ( this.internalAccessOnly )
				return;

			ToolsCollectionBase rootTools = this.ToolsCollectionToSynchronizeWith;

			if ( null == rootTools || rootTools == this )
				return;

			// The root collection is synchronized first so that its Version and Count are current
			// before they are compared.
			rootTools.SynchronizeWithRoot( );

			// Equal version and equal count mean nothing in the root changed since the last sync,
			// so the rebuild is skipped.
			if ( this.Version == rootTools.Version && this.List.Count == rootTools.List.Count )
				return;

			// Set while rebuilding so that Count, the indexers and AddInternal called below do not
			// re-enter SynchronizeWithRoot or raise Tools change notifications.
			this.internalAccessOnly = true;

			try
			{
				ArrayList removedTools = new ArrayList( this.Count + 1 );

				// Walks both lists in step up to the longer length. Example: root has 3 tools and
				// this has 5, so i runs 0..4 and positions 3 and 4 find no root tool and are
				// dropped.
				for ( int count = Math.Max( rootTools.Count, this.Count ), i = 0; i < count; i++ )
				{
					ToolBase rootTool = null;
					ToolBase tool = null;

					if ( rootTools.Count > i )
						rootTool = rootTools[ i ];

					if ( this.Count > i )
						tool = this[ i ];

					// A mismatch first tries to reuse a tool dropped earlier, then drops tools
					// from this list until one matches, and only then adds a transient clone of
					// the root tool.
					if ( null == tool || null == rootTool || !tool.IsEquivalentTo( rootTool ) )
					{
						bool found = false;

						// See if the matching tool was removed earlier.
						//
						if ( null != rootTool )
						{
							for ( int j = 0; j < removedTools.Count; j++ )
							{
								ToolBase removedTool = removedTools[ j ] as ToolBase;

								if ( removedTool.IsEquivalentTo( rootTool ) )
								{
									this.List.Insert( i, removedTool );
									removedTools.RemoveAt( j );
									found = true;
									break;
								}
							}
						}

						if ( !found )
						{
							if ( null != tool )
							{
								while ( i < this.Count )
								{
									tool = this[ i ];

									if ( null != rootTool && tool.IsEquivalentTo( rootTool ) )
									{
										found = true;
										break;
									}

									removedTools.Add( tool );
									this.List.RemoveAt( i );
								}
							}

							if ( !found && null != rootTool )
								this.AddInternal( rootTool.CloneTransient( ) );
						}
					}
				}

				// Dropped tools that were never reinserted stop forwarding property changes to
				// this collection.
				for ( int i = 0; i < removedTools.Count; i++ )
				{
					ToolBase removedTool = removedTools[ i ] as ToolBase;
					removedTool.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
			}
			finally
			{
				// Runs even if the rebuild throws, so the version is always taken from the root
				// and internalAccessOnly is always cleared.
				this.cachedVersion = rootTools.Version;
				this.internalAccessOnly = false;
			}
		}

		private void RemoveHelper( ToolBase tool, bool notify )
		{
			// Removing from the manager collection first removes every toolbar and root-menu
			// instance of the tool. Any other removal only drops the tool from its instance list.
			if ( this.OwnerIsToolbarsManager )
				this.RemoveToolInstances( tool );
			else
				tool.SharedProps.ToolInstances.RemoveInternal( tool, false );

			PopupMenuTool ownerPopupTool = this.OwningPopupMenu;
			if ( null != ownerPopupTool )
			{
				// Removal from a menu instance goes to the root menu's collection, and an open
				// drop-down is refreshed to show it.
				if ( !ownerPopupTool.IsRootTool )
				{
					PopupMenuTool rootPopupTool = ownerPopupTool.SharedProps.RootTool as PopupMenuTool;

					if ( null != rootPopupTool )
					{
						rootPopupTool.Tools.RemoveInternal( tool, notify );

						if ( ownerPopupTool.IsOpen )
							ownerPopupTool.RefreshDropDownContents( );
					}
					else
					{
						throw new InvalidOperationException(ResourceStrings.GetString("LE_V2_Exception_78"));
					}
				}
				else
				{
					ownerPopupTool.Tools.RemoveInternal( tool, notify );

					PopupMenuTool instance;
					ToolEnumerator enumerator = ownerPopupTool.SharedProps.ToolInstances.GetEnumerator();
					while ( enumerator.MoveNext() )
					{
						instance = (PopupMenuTool)enumerator.Current;

						if ( null != instance && instance.IsOpen )
						{
							instance.RefreshDropDownContents( );
							// Stops after the first open instance.
							return;
						}
					}
				}
			}
			else
			{
				this.RemoveInternal( tool, notify );
			}
		}

		// Keeps a copy of the tools when the collection of a stock toolbar or a root popup menu
		// is first modified during customization.
		//
		private void EnsureOriginalTools( )
		{
			// The unmodified tools are copied only at run-time customization and only once, for
			// stock toolbars and root popup menus. They are later used to restore the uncustomized
			// tools.
			if ( !this.internalAccessOnly && 
				null != this.ToolbarsManager && 
				this.ToolbarsManager.Customizing && 
				!this.ToolbarsManager.IsDesignMode )
			{
				if ( null != this.originalTools )
					return;

				if ( this.OwnerIsToolbar )
				{
					if ( !((UltraToolbar)this.Owner).IsStockToolbar )
						return;
				}
				else if ( this.OwnerIsPopupMenu )
				{
					if ( !((PopupMenuTool)this.Owner).IsRootTool )
						return;
				}
				else
				{
					return;
				}

				// An empty collection still gets an empty saved list, so later changes know a copy
				// was taken.
				if ( this.Count == 0 )
				{
					this.originalTools = new ArrayList( 10 );
					return;
				}

				this.originalTools = this.List.Clone() as ArrayList;

				for ( int i = 0; i < this.Count; i++ )
				{
					// Non merge tools record their owner position, which MergeOrderComparer reads
					// as OwnerIndex when sorting.
					if ( !this[ i ].IsMdiMergeTool )
						this[ i ].CacheOwnerPosition( );
				}
			}
		}

		// Removes the instances of the tool from the toolbars and root popup menus.
		//
		private void RemoveToolInstances( ToolBase tool )
		{
			object[] instances = tool.SharedProps.ToolInstances.All;

			foreach ( ToolBase instance in instances )
			{
				if ( !instance.IsRootTool )
				{
					if ( instance.OwnerIsMenu && instance.OwningMenu.IsRootTool )
						instance.ParentCollection.Remove( instance );
					else if ( instance.OwnerIsToolbar )
						instance.ParentCollection.RemoveTool( instance, false );
				}
			}
		}

		#endregion Private Methods

		#region MdiMergeEntry Class

		internal class MdiMergeEntry
		{
			private ToolBase childTool;
			private ToolBase parentTool;
			private bool isToolBeingReplaced = false;

			internal MdiMergeEntry( ToolBase childTool, ToolBase parentTool )
			{
				this.childTool  = childTool;
				this.parentTool = parentTool;
			}

			internal MdiMergeEntry( ToolBase childTool, ToolBase parentTool, bool isToolBeingReplaced )
			{
				this.childTool  = childTool;
				this.parentTool = parentTool;
				this.isToolBeingReplaced = isToolBeingReplaced;
			}

			internal ToolBase ChildTool
			{
				get	{ return this.childTool; }
			}

			internal ToolBase ParentTool
			{
				get { return this.parentTool; }
			}

			// If true, then the ParentTool is being replaced by the new child tool.
			internal bool IsToolBeingReplaced
			{
				get { return this.isToolBeingReplaced; }
			}
		}

		#endregion // MdiMergeEntry Class

		#region KeyComparer

		private class KeyComparer : IComparer
		{
			#region IComparer Members

			int IComparer.Compare(object x, object y)
			{
				ToolBase xTool = x as ToolBase;
				ToolBase yTool = y as ToolBase;

				// Keys are compared through interned lowercase strings, so reference equality is a
				// quick exact match.
				if ( object.ReferenceEquals( ((IKeyedSubObjectEx)xTool).KeyLowercaseInterned, ((IKeyedSubObjectEx)yTool).KeyLowercaseInterned ) )
				{
					return 0;
				}

				return ((IKeyedSubObjectEx)xTool).KeyLowercaseInterned.CompareTo( ((IKeyedSubObjectEx)yTool).KeyLowercaseInterned );
			}

			#endregion
		}
		#endregion		// KeyComparer

		#region ToolOrderComparer

		private class ToolOrderComparer: IComparer
		{
			#region IComparer Members

			public int Compare(object x, object y)
			{
				ToolBase tool1 = x as ToolBase;
				ToolBase tool2 = y as ToolBase;

				if ( object.ReferenceEquals( ((IKeyedSubObjectEx)tool1).KeyLowercaseInterned, ((IKeyedSubObjectEx)tool2).KeyLowercaseInterned ) )
				{
					ToolTypeId tt1 = tool1.UnderlyingToolTypeID;
					ToolTypeId tt2 = tool2.UnderlyingToolTypeID;

					// Same key: ordered by underlying tool type index, with a null type first,
					// then by occurrence within the owner.
					if ( tt1 != tt2 )
					{
						if ( tt1 == null )
							return -1;
                        
						if ( tt2 == null )
							return 1;

						if ( tt1.Index < tt2.Index )
							return -1;
						if ( tt1.Index > tt2.Index )
							return 1;
					}

					if ( tool1.OwnerOccurrence < tool2.OwnerOccurrence )
						return -1;
					else if ( tool1.OwnerOccurrence > tool2.OwnerOccurrence )
						return 1;

					return 0;
				}

				return ((IKeyedSubObjectEx)tool1).KeyLowercaseInterned.CompareTo( ((IKeyedSubObjectEx)tool2).KeyLowercaseInterned );
			}

			#endregion
		}
			
		#endregion // ToolOrderComparer

		#region MergeOrderComparer

		/// <summary>
		/// The comparer used to sort the menus.
		/// </summary>
		private class MergeOrderComparer : IComparer
		{
			#region IComparer Members

			public int Compare(object x, object y)
			{
                ToolBase tool1 = x as ToolBase;
                ToolBase tool2 = y as ToolBase;

				int mergeOrder1 = tool1.MergeOrderResolved;
				int mergeOrder2 = tool2.MergeOrderResolved;

				if ( mergeOrder1 < mergeOrder2 )
					return -1;
				if ( mergeOrder1 > mergeOrder2 )
					return 1;

				bool logicalChild1 = tool1.MergeAsChildTool;
				bool logicalChild2 = tool2.MergeAsChildTool;

				// Logical child tools are always after the root tools.
				//
				if ( logicalChild1 != logicalChild2 )
				{
					if ( logicalChild2 )
						return -1;
					else if ( logicalChild1 )
						return 1;
				}

				// Tools were add in that order.
				//
				int index1 = tool1.OwnerIndex;
				int index2 = tool2.OwnerIndex;
				// A negative owner index sorts after the others. Example: -1 is treated as 10000.
				if ( index1 < 0 )
					index1 = 10000;
				if ( index2 < 0 )
					index2 = 10000;

				if ( index1 < index2 )
					return -1;
				else if ( index1 > index2 )
					return 1;

				return 0;
			}

			#endregion
		}

		#endregion // MergeOrderComparer
	
		/// <summary>
		/// Returns a special editor for the "Tools" property in the PropertyGrid
		/// </summary>
		public sealed class ToolsCollectionUITypeEditor : UITypeEditor
		{
			/// <summary>
			/// Returns the edit style of the editor.
			/// </summary>
			public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
			{
				return UITypeEditorEditStyle.None;
			}
		}

		/// <summary>
		/// A class used to convert a ToolsCollection to a string and also a mechanism 
		/// to display each tool within the collection as a separate element when expanded
		/// within a PropertyGrid
		/// </summary>
		public class ToolsCollectionConverter : TypeConverter
		{
			/// <summary>
			/// Returns true so the property grid calls GetProperties.
			/// </summary>
			public override bool GetPropertiesSupported(System.ComponentModel.ITypeDescriptorContext context)
			{
				// return true to cause the property grid to call GetProperties. We're overriding
				// that as well to return custom descriptors that represent our tools.
				return true;
			}

			/// <summary>
			/// Returns a descriptor for each tool in the collection.
			/// </summary>
			public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
			{
				PropertyDescriptorCollection collection = null;
				
				ToolsCollectionBase tools = value as ToolsCollectionBase;

				if ( null != tools && tools.Count > 0 )
				{
					PropertyDescriptor [] descriptors = new PropertyDescriptor[tools.Count];
					int index = 0;
					// Width of the largest index. Example: 12 tools gives width 2, so index 3
					// shows as " 3".
					int indexWidth = (tools.Count - 1).ToString().Length;

					foreach (ToolBase tool in tools )
					{
						StringBuilder sb = new StringBuilder();

						// pad the index with spaces so they line up in the property grid
						string index_str = index.ToString();
						if (index_str.Length < indexWidth)
							sb.Append(new string(' ', indexWidth - index_str.Length));

						sb.Append(index_str);

						string key = tool.Key;

						if (key != null && key.Length > 0)
						{
							sb.Append(" - ");
							sb.Append(key);
						}

						descriptors[index] = new ToolPropertyDescriptor( tool, sb.ToString() );
						index ++;
					}

					collection = new PropertyDescriptorCollection( descriptors );
				}

				return collection;
			}
		}

		/// <summary>
		/// A custom PropertyDescriptor used to display each ToolBase object within a ToolsCollection 
		/// as an item when expanded within the PropertyGrid.
		/// </summary>
		private class ToolPropertyDescriptor : PropertyDescriptor
		{
			private ToolBase tool = null;
			private string toolName = null;

			public ToolPropertyDescriptor( ToolBase tool, string name ) : base( name, null )
			{
				this.tool = tool;
				this.toolName = name;
			}

			public override string Category
			{
				get
				{
					// have all the tools put within a category instead of in alphabetical order under
					// the root level.
					//
					return typeof( ToolBase ).Name;
				}
			}

			public override Type ComponentType
			{
				get { return typeof( ToolBase ); }
			}

			public override bool IsReadOnly
			{
				get { return false; }
			}

			public override Type PropertyType
			{
				get { return typeof( ToolBase ); }
			}

			public override bool CanResetValue(object component)
			{
				return true;
			}

			public override object GetValue(object component)
			{
				return tool;
			}

			public override void ResetValue(object component)
			{
				this.tool.Reset( );
			}

			public override void SetValue(object component, object value)
			{
			}

			public override bool ShouldSerializeValue(object component)
			{
				return false;
			}
		}
	}
}
