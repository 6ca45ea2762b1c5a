#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

#endregion Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A <see cref="ToolBase"/> that can be displayed as a sub-menu and/or have its contents displayed as a torn-off toolbar.
	/// </summary>
	[ Serializable, TypeConverter(typeof(PopupMenuTool.PopupMenuToolConverter)) ]

	public class PopupMenuTool : TearawayToolBase, ISerializable, IToolsCollectionOwner
	{
		#region Private Vars

		private ToolsCollection				tools					= null;
		/// <summary>
		/// Set for a menu built from an MDI child's menu; it is serialized only when true.
		/// </summary>
		private bool						isMdiChildMenu			= false;
		/// <summary>
		/// Read through the root tool for non-root instances, so only the root's value normally
		/// matters.
		/// </summary>
		private bool						isReplacedByMdiChildMenu = false;
		private MenuSettings				menuSettings			= null;
		/// <summary>
		/// Guards Initialize so a deserialized tools collection is attached and hooked up only
		/// once.
		/// </summary>
		private bool						toolsInitialized			= false;

		/// <summary>
		/// The default width in pixels of a menu's side strip.
		/// </summary>
		internal static readonly int		DefaultSideStripWidth	= 24;

		#endregion Private Vars
		
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="PopupMenuTool"/> class.
		/// </summary>
		/// <param name="key">The <see cref="ToolBase.Key"/> of the tool.</param>
		public PopupMenuTool( string key ) : base( key ) 
		{
		}
		#endregion Constructor

		#region Constructor (Deserialization)

		/// <summary>
		/// Called durng deserialization to deserialize a serialized object.
		/// </summary>
		/// <param name="info">An object that holds all the data needed to deserialize the object.</param>
		/// <param name="context">An object that holds all the data needed to deserialize the object.</param>
		protected PopupMenuTool( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			// Initialize private members that wont get serialized with defaults.
			this.tools				= null;
			this.isMdiChildMenu	= false;
			this.isReplacedByMdiChildMenu = false;
			this.menuSettings	= null;
			this.toolsInitialized = false;

			#region Deserialize

			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while ( enumerator.MoveNext() )
			{
				SerializationEntry entry = enumerator.Current;

				if ( null == entry.Name )
					continue;

				switch ( String.Intern( entry.Name ) )
				{
					case "IsMdiChildMenu":
						// A missing entry leaves the default false; GetObjectData writes this
						// entry only when the flag is true.
						this.isMdiChildMenu = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.isMdiChildMenu );
						break;
					case "Settings":
						// The settings are held here only until Initialize hands them to the
						// shared props holder and clears this field.
						this.menuSettings = (MenuSettings)Utils.DeserializeProperty( entry, typeof(MenuSettings), null );
						break;
					case "Tools":
						// The deserialized collection is not yet attached to this tool; Initialize
						// attaches it once the tool joins a collection.
						this.tools = (ToolsCollection)Utils.DeserializeProperty( entry, typeof( ToolsCollection ), null );
						break;
					default:
						break;

				}
			}	

			#endregion Deserialize
		}

		#endregion Constructor (Deserialization)

		#region ISerializable Members

		/// <summary>
		/// Explicit implementation forwards to the overridable GetObjectData so derived classes
		/// extend serialization there.
		/// </summary>
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		#endregion ISerializable Members

		#region Public properties


		#region Settings
		/// <summary>
		/// Returns or sets an object that defines the behavior, appearance and layout of the PopupMenuTool.. (Read/Write) 
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>Settings</b> property returns a <see cref="Infragistics.Win.UltraWinToolbars.MenuSettings"/> object that defines the behavior, appearance and layout of the <see cref="PopupMenuTool"/>.</p>
		/// </remarks>
		[ LocalizedDescription("LD_PopupMenuTool_P_Settings")]
		[ LocalizedCategory("LC_Data") ]		
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public MenuSettings Settings
		{
			get
			{					
				// When this tool wraps another tool, return the settings of the underlying tool
				// so that changes made to them are shared.
				//
				if ( null != this.UnderlyingTool && 
					this.UnderlyingTool != this )
				{
					// Recursion continues down the chain of underlying tools until a tool is its
					// own underlying tool or has none.
					return ( (PopupMenuTool)this.UnderlyingTool ).Settings;
				}

				// All instances sharing the same shared props see one MenuSettings object, created
				// lazily on first access.
				return this.ExtraSharedProps.Settings;
			}
		}

		/// <summary>
		/// Used by the Visual Studio .NET Windows Forms Designer to control the serialization of the Settings property
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeSettings()
		{
			// Only the root tool writes settings, so each shared settings object is serialized
			// once rather than per instance.
			return this.IsRootTool && this.ExtraSharedProps.HasSettings && this.ExtraSharedProps.Settings.ShouldSerialize();
		}


		#endregion Settings

		#region SettingsResolved

		/// <summary>
		/// Returns merged settings for the tool.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable(false) ]
		public MenuSettingsResolved SettingsResolved
		{
			get
			{
				// An MDI child menu resolves through its underlying tool; note Settings checks
				// UnderlyingTool != this but this path does not.
				if ( this.IsMdiChildMenu && null != this.UnderlyingTool )
					return ((PopupMenuTool)this.UnderlyingTool).SettingsResolved;

				return this.ExtraSharedProps.SettingsResolved;
			}
		}

		#endregion SettingsResolved

		#region Tools

		/// <summary>
		/// Returns the collection of tools displayed by the menu.
		/// </summary>
		[ LocalizedDescription("LD_PopupMenuTool_P_Tools")]
		[ LocalizedCategory("LC_Data") ]		
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public ToolsCollection Tools
		{
			get
			{
				if ( null == this.tools )
				{
					// Created on first access so a menu with no tools costs nothing and serializes
					// nothing.
					this.tools = new ToolsCollection( this );
					this.tools.SubObjectPropChanged += this.GetSubObjectPropChangeHandler();
				}

				return this.tools;
			}
		}

		/// <summary>
		/// Used by the Visual Studio .NET Windows Forms Designer to control the serialization of the Tools property
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeTools()
		{
			// Reading Tools here creates an empty collection as a side effect when none exists.
			if ( this.IsRootTool && null != this.Tools && this.Tools.Count > 0 &&
				// The tools of an MDI child menu are not serialized.
				//
				!this.IsMdiChildMenu )
				return true;

			return false;
		}

		#endregion Tools

		#region IsMdiChildMenu

		internal bool IsMdiChildMenu
		{
			get
			{
				// Also return true when the menu has been replaced by the MDI child menu.
				// See the IsReplacedByMdiChildMenu.
				//
				return this.isMdiChildMenu || this.IsReplacedByMdiChildMenu;
			}
			set
			{
				this.isMdiChildMenu = value;
			}
		}

		#endregion IsMdiChildMenu

		#region IsReplacedByMdiChildMenu

		internal bool IsReplacedByMdiChildMenu
		{
			get
			{
				// If this is the root tool, then check this.isReplacedByMdiChildMenu
				// else see if the root tool has been replaced by the mdi child menu rather
				// than using our own setting.
				//
				if ( this.IsRootTool )
					return this.isReplacedByMdiChildMenu;

				// Falls back to this instance's own flag when no root tool is known.
				if ( null != this.SharedProps.RootTool )
					return ((PopupMenuTool)this.SharedProps.RootTool).isReplacedByMdiChildMenu;

				return this.isReplacedByMdiChildMenu;
			}
			set
			{
				this.isReplacedByMdiChildMenu = value;
			}
		}

		#endregion // IsReplacedByMdiChildMenu

		#endregion Public properties

		#region Public methods


		#region ResetSettings

		/// <summary>
		/// Resets the Settings property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSettings()
		{
			// Checks HasSettings first so resetting never creates a settings object that did not
			// exist.
			if ( this.ExtraSharedProps.HasSettings )
				this.ExtraSharedProps.Settings.Reset();
		}

		#endregion ResetSettings

		#region ResetTools

		/// <summary>
		/// Resets the Tools property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTools()
		{
			this.Tools.Clear();
		}

		#endregion ResetTools

		#region Reset

		/// <summary>
		/// Resets all of the instance properties to their default values.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			// Settings are reset before tools; both act on state shared with other instances of
			// this tool.
			this.ResetSettings();
			this.ResetTools();
		}

		#endregion Reset

		#endregion Public methods

		#region Private methods

		#region ReplaceToolsCollection

		internal void ReplaceToolsCollection( ToolsCollection c )
		{
			// Unhooks the old collection first so its later changes no longer notify this tool.
			if ( null != this.tools )
				this.tools.SubObjectPropChanged -= this.GetSubObjectPropChangeHandler();

			this.tools = c;
			// The new collection must not be null; it is dereferenced without a check.
			this.tools.SubObjectPropChanged += this.GetSubObjectPropChangeHandler();
		}

		#endregion ReplaceToolsCollection
		
		#region IsAnotherToolActive
		
		internal bool IsAnotherToolActive( PopupMenuTool menuTool )
		{
			foreach ( ToolBase tool in this.Tools )
			{
				// The menu passed in is skipped so it does not count itself as the other active
				// tool.
				if ( ! tool.Equals( menuTool ) )
				{
					if ( tool is PopupMenuTool )
					{
						// Passing false avoids recursing back into IsAnotherToolActive on this
						// same menu.
						if ( ( (PopupMenuTool)tool ).IsMenuOpen( false ) )
							return true;
					}
					else if ( tool.DrawAsActive )
						return true;
				}
			}

			return false;
		}

		#endregion IsAnotherToolActive

		#region SyncToolsWithManager
		
		internal void SyncToolsWithManager( )
		{
			if ( null == this.ToolbarsManager )
				return;

			for ( int i = 0; i < this.Tools.Count; i++ )
			{
				ToolBase tool = this.Tools[i];

				// A null result means the tool has no counterpart in the manager and is removed
				// below.
				ToolBase mdiChildTool = this.ToolbarsManager.ResolveMdiTool( tool );
				if ( null != mdiChildTool )
				{
					tool.SetSharedPropsInternal( mdiChildTool.SharedProps );


					if ( ! this.IsRootTool )
					{
						PopupMenuTool rootMenuTool = this.SharedProps.RootTool as PopupMenuTool;

						// When we have a hierachy of menus (e.g. File->New->Mail Message) we
						// want to share the instance properties with the tool at the same position
						// in the root menu.
						// 
						if ( null != rootMenuTool )
						{
							// Assumes the root menu holds at least as many tools as this one, in
							// the same order; a shorter root list throws.
							ToolBase rootTool = rootMenuTool.Tools[i];


							if ( rootTool.SharedProps == tool.SharedProps && 
								rootTool.InstanceProps != tool.InstanceProps )
							{
								// Keeps whichever instance props carry serializable changes, so a
								// customized copy is not overwritten by a default one.
								if ( tool.InstanceProps != null && 
									tool.InstanceProps.ShouldSerialize() &&
									! rootTool.InstanceProps.ShouldSerialize() )
								{
									rootTool.SetInstanceProps( tool.InstanceProps );
								}
								else
								{
									tool.SetInstanceProps( rootTool.InstanceProps );
								}
							}
						}
					}
				}
				else
				{
					// Remove tools that have no counterpart in the toolbars manager.
					// 
					this.Tools.RemoveAt( i );
					// Steps back so the tool that slid into index i after RemoveAt is not skipped.
					--i;
				}
			}

			// Bumped even when nothing changed, so cached views of the collection are rebuilt.
			this.Tools.IncrementVersion();
		}

		#endregion SyncToolsWithManager

		#region OnPopulate

		/// <summary>
		/// Called from Populate() method just before the menu is repopulated. Allows the deriving classes to
		/// add their own menu items to the menu.
		/// </summary>
		protected virtual void OnPopulate( )
		{
		}

		#endregion OnPopulate

		#region Populate

		private void Populate( MenuAgentBase menuAgent )
		{
			// Only the Menu popup style uses menu items; the toolbar style shows its tools another
			// way.
			if ( null == menuAgent || this.SettingsResolved.PopupStyleResolved != PopupStyle.Menu )
				return;


			// Call the OnPopulate method before we start populating the menu so the deriving
			// classes can add their own custom menu items.
			//
			this.OnPopulate( );


			// Clear the Menu before re-Populating
			//
			menuAgent.MenuItems.Clear( );


			foreach ( ToolBase tool in this.Tools )
			{
				// Based on the tools visible state, add the tool to the menu
				//
				if ( tool.VisibleResolved )
				{
					MenuItemToolEntry menuItemToolEntry = null;


					if ( null != tool.UnderlyingTool && 
						tool.UnderlyingTool is ListTool && ! this.ToolbarsManager.Customizing )
					{
						ListTool listTool = tool.UnderlyingTool as ListTool;


						// For MDI Window List, refresh the window list so it reflects
						// the changes in the mdi children.
						//
						if ( null != tool.UnderlyingTool && tool.UnderlyingTool is MdiWindowListTool )
						{
							MdiWindowListTool mdiWindowListTool = tool.UnderlyingTool as MdiWindowListTool;

							// Refreshed before counting items so the window list matches the
							// current MDI children.
							mdiWindowListTool.RefreshWindowList( );

							// Counts the commands added so far; only the first added command is
							// forced to start a new group.
							int windowCommandCount = 0;
						
							// Add the Window Arrange Icon Command? Users have the option of suppressing.
							//
							if ( mdiWindowListTool.DisplayArrangeIconsCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenu 
								|| mdiWindowListTool.DisplayArrangeIconsCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog )
							{
								menuItemToolEntry		= new MenuItemToolEntry( tool, MenuItemToolEntry.ArrangeIconCommandIndex );
								menuItemToolEntry.ForceFirstInGroup = windowCommandCount == 0;

								menuAgent.MenuItems.Add	( menuItemToolEntry );

								windowCommandCount++;
							}


							// Add the Cascade Command? Users have the option of suppressing
							//
							if ( mdiWindowListTool.DisplayCascadeCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenu || mdiWindowListTool.DisplayCascadeCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog )
							{
								menuItemToolEntry = new MenuItemToolEntry  ( tool, MenuItemToolEntry.CascadeCommandIndex );
								menuItemToolEntry.ForceFirstInGroup = windowCommandCount == 0;

								menuAgent.MenuItems.Add( menuItemToolEntry );

								windowCommandCount++;
							}

							
							// Add the Close Window Command? Users have the option of suppressing
							//
							if ( mdiWindowListTool.DisplayCloseWindowsCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenu || mdiWindowListTool.DisplayCloseWindowsCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog )
							{
								menuItemToolEntry = new MenuItemToolEntry  ( tool, MenuItemToolEntry.CloseWindowsCommandIndex );
								menuItemToolEntry.ForceFirstInGroup = windowCommandCount == 0;

								menuAgent.MenuItems.Add( menuItemToolEntry );

								windowCommandCount++;
							}


							// Add the Size Horizontal Command? Users have the option of suppressing
							//
							if ( mdiWindowListTool.DisplayTileHorizontalCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenu || mdiWindowListTool.DisplayTileHorizontalCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog )
							{
								menuItemToolEntry	= new MenuItemToolEntry  ( tool, MenuItemToolEntry.SizeHorCommandIndex  );
								menuItemToolEntry.ForceFirstInGroup = windowCommandCount == 0;

								menuAgent.MenuItems.Add( menuItemToolEntry );

								windowCommandCount++;
							}


							// Add the Size Vertical Command? Users have the option of suppressing
							//
							if ( mdiWindowListTool.DisplayTileVerticalCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenu || mdiWindowListTool.DisplayTileVerticalCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog )
							{
								menuItemToolEntry	= new MenuItemToolEntry  ( tool, MenuItemToolEntry.SizeVerCommandIndex  );
								menuItemToolEntry.ForceFirstInGroup = windowCommandCount == 0;

								menuAgent.MenuItems.Add( menuItemToolEntry );

								windowCommandCount++;
							}


							// Add the Minimize Window Command? Users have the option of suppressing
							//
							if ( mdiWindowListTool.DisplayMinimizeCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenu || mdiWindowListTool.DisplayMinimizeCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog )
							{
								menuItemToolEntry = new MenuItemToolEntry  ( tool, MenuItemToolEntry.MinimizeCommandIndex );
								menuItemToolEntry.ForceFirstInGroup = windowCommandCount == 0;

								menuAgent.MenuItems.Add( menuItemToolEntry );

								windowCommandCount++;
							}
						}


						// Zero MaxItemsToDisplay means no limit. Example: 12 items with a maximum
						// of 9 show 9 entries plus the overflow entry.
						int maxItems = ( listTool.MaxItemsToDisplay == 0 ) ? 
							listTool.ListToolItems.Count : 
							listTool.MaxItemsToDisplay;
						int max = Math.Min( maxItems, listTool.ListToolItems.Count );
						int i;
					
						for ( i = 0; i < max; i++ )
						{
							menuItemToolEntry = new MenuItemToolEntry( tool, i );
							
							menuAgent.MenuItems.Add( menuItemToolEntry );
						}


						// Adds the overflow entry only when items were cut off by the maximum.
						if ( listTool.ListToolItems.Count > maxItems )
						{
							menuItemToolEntry = new MenuItemToolEntry( tool, MenuItemToolEntry.MoreWindowsIndex );
							menuAgent.MenuItems.Add( menuItemToolEntry );
						}
					}
					else
					{
						menuAgent.MenuItems.Add( new ToolInstanceAdapter( tool ) );
					}
				}
			}


			// No MenuItems in our list, so add a dummy one
			//
			if ( menuAgent.MenuItems.Count < 1 )
			{
				// A placeholder keeps an empty menu from showing with no items at all.
				PlaceholderMenuItem dummyMenuItem = new PlaceholderMenuItem( this );
				menuAgent.MenuItems.Add( dummyMenuItem );
			}
		}

		#endregion Populate

		#region IsMenuOpen

		private bool IsMenuOpen( bool forToolsWithinMenuOwner )
		{
			// An open tool that sits directly on a toolbar shows a drop-down toolbar, not a menu,
			// so it is not reported as an open menu.
			if ( this.IsOpen && this.OwnerIsToolbar )
			{
				// If the menu tool is a direct descendent of a toolbar, then it means it's just
				// a drop down toolbar and if it's open, then it just means the popup tool is
				// open and not the menu. So return false.
				//
				return false;
			}


			if ( IsActiveTool )
			{
				return true;
			}
			else if ( OwnerIsMenu && this.IsOpen )
			{
				// Verify that no other tool within the menu that holds this menu is active.
				//
				if ( forToolsWithinMenuOwner && this.OwningMenu.IsAnotherToolActive( this ) )
					return false;

				return true;
			}
			else
			{
				return false;
			}
		}

		#endregion IsMenuOpen

		#endregion Private methods

		#region Base overrides

		#region CanSetDisplayStyle

		/// <summary>
		/// Returns true if the property can be set. This is used to tell if the property should appear in
		/// the PropertyGrid and if it should be serialized. 
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		protected internal override bool CanSetDisplayStyle
		{
			get
			{
				// Only the segmented arrow style splits the tool into a button and an arrow, so
				// only then does display style apply.
				return this.DropDownArrowStyleResolved == DropDownArrowStyle.Segmented;
			}
		}

		#endregion CanSetDisplayStyle

		#region Clone

		/// <summary>
		/// Creates a copy of the tool that can be added to the same or different <see cref="UltraToolbarsManager"/>.
		/// </summary>
		/// <param name="cloneNewInstance">If true then a new instance will be cloned.</param>
		/// <returns>A copy of the tool.</returns>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			PopupMenuTool t = new PopupMenuTool( this.Key );
			// InitializeFrom copies shared state unless cloneNewInstance is true.
			t.InitializeFrom( this, cloneNewInstance );
			return t;
		}

		#endregion Clone

		#region CreateMenuAgent

		internal override MenuAgentBase CreateMenuAgent( )
		{
			PopupMenuToolAgent popupMenuToolMenuAgent = new PopupMenuToolAgent( this );

			// A toolbar-style popup has no menu items to fill in.
			if ( this.SettingsResolved.PopupStyleResolved != PopupStyle.Toolbar )
				this.Populate( popupMenuToolMenuAgent );

			return popupMenuToolMenuAgent;
		}

		#endregion CreateMenuAgent

		#region DefaultDropDownArrowStyle

		protected override DropDownArrowStyle DefaultDropDownArrowStyle		
		{
			get
			{
				return DropDownArrowStyle.Standard;
			}
		}

		#endregion DefaultDropDownArrowStyle

		#region DefaultInstanceDisplaysTextOnToolbars

		protected internal override bool DefaultInstanceDisplaysTextOnToolbars
		{
			get
			{
				// With a segmented arrow the tool shows its image by default; otherwise it shows
				// text.
				return this.DropDownArrowStyleResolved != DropDownArrowStyle.Segmented;
			}
		}

		#endregion DefaultInstanceDisplaysTextOnToolbars

		#region DefaultInstanceDisplaysImageOnToolbars

		protected internal override bool DefaultInstanceDisplaysImageOnToolbars
		{
			get
			{
				return this.DropDownArrowStyleResolved == DropDownArrowStyle.Segmented;
			}
		}

		#endregion DefaultInstanceDisplaysImageOnToolbars

		#region DefaultMergeType

		protected internal override MenuMergeType DefaultMergeType
		{
			get
			{
				return MenuMergeType.MergeItems;
			}
		}

		#endregion DefaultMergeType

		#region DrawAsActive

		/// <summary>
		/// Returns true when the tool should be shown in an active state.
		/// </summary>
		protected internal override bool DrawAsActive
		{
			get { return this.IsMenuOpen( true ); }
		}

		#endregion DrawAsActive

		#region GetObjectData

		/// <summary>
		/// Called by the serialization code to serialize the tool.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			if ( this.ShouldSerializeSettings() )
				Utils.SerializeProperty( info, "Settings", this.Settings );

			if ( this.ShouldSerializeTools() )
				Utils.SerializeProperty( info, "Tools", this.tools );



			// Only serialize IsMdiChildMenu when it is true.
			//
			if(this.isMdiChildMenu)
				Utils.SerializeProperty( info, "IsMdiChildMenu", this.isMdiChildMenu );
		}

		#endregion GetObjectData

		#region Initialize

		/// <summary>
		/// Initializes the tool.
		/// </summary>
		/// <param name="parentCollection">The collection in which the tool is contained.</param>
		protected internal override void Initialize(ToolsCollectionBase parentCollection)
		{
			base.Initialize( parentCollection );

			// Initialize the tools collection when this menu tool gets added to the ToolbarsManager.
			// The toolsInitialized flag guarantees it is only initialized once.
			//
			if ( null != this.tools && ! this.toolsInitialized )
			{
				this.toolsInitialized = true;
				// Attach binds the deserialized tools to this menu before any events are wired.
				this.tools.Attach( this );

				this.tools.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				this.tools.IncrementVersion();
			}


			// A MDI child menu bumps the version on every Initialize so its contents are rebuilt.
			if ( this.isMdiChildMenu )
				this.Tools.IncrementVersion( );


			// Initialize the ExtraSharedProps with the deserialized settings and release our
			// own reference to them.
			//
			if ( null != this.menuSettings )
			{
				// Moves the deserialized settings into the shared holder; clearing the field keeps
				// a later Initialize from wiring them twice.
				this.ExtraSharedProps.cachedSettings = this.menuSettings;
				this.ExtraSharedProps.cachedSettings.Initialize( this );
				this.ExtraSharedProps.cachedSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.menuSettings = null;
			}
		}

		#endregion Initialize

		#region InitializeFrom

		/// <summary>
		/// Initializes the properties of this tools and all the tools contained within (if any).
		/// </summary>
		/// <param name="sourceTool">The tool from which to copy (source).</param>
		/// <param name="cloneNewInstance">Whether this is being cloned into a new instance.</param>
		protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			// Copied before the base call because base.InitializeFrom may read IsMdiChildMenu.
			this.isMdiChildMenu = ( (PopupMenuTool)sourceTool ).isMdiChildMenu;

			base.InitializeFrom ( sourceTool, cloneNewInstance );

			if ( ! cloneNewInstance )
			{
				// A same-manager copy shares the source's settings object instead of copying it.
				this.ExtraSharedProps.cachedSettings = ( (PopupMenuTool)sourceTool ).ExtraSharedProps.Settings;

				PopupMenuTool srcPopupMenuTool = sourceTool as PopupMenuTool;

				for ( int i = 0; i < srcPopupMenuTool.Tools.Count; i++ )
				{
					// Child tools are cloned as new instances so this menu gets its own copies.
					this.Tools.Add( srcPopupMenuTool.Tools[i].Clone( true ) );
				}
			}
		}

		#endregion InitializeFrom

		#region OnSubObjectPropChanged

		/// <summary>
		/// This method is called by SubObjectPropChangeHandler method where a sub object notifies the owner about
		/// a change in one of its properties.
		/// </summary>
		/// <param name="propChange">Source object and the Property ID of the property that is notifying the owner.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( propChange.Source == this.ExtraSharedProps.Settings ) 
			{
				// When the PopupStyle changes, close the drop downs of all the instance copies
				// of the tool.
				// 
				PropChangeInfo pc = propChange.FindPropId( PropertyIds.PopupStyle );
				// All instances share the settings, so every open drop-down is closed rather than
				// left showing the old style.
				if ( null != pc )
				{
					foreach ( ToolBase tool in this.SharedProps.ToolInstances )
					{
						PopupMenuTool popupMenuTool = tool as PopupMenuTool;
						if ( null != popupMenuTool )
							popupMenuTool.CloseDropDown( );
					}
				}

				this.NotifyPropChange( PropertyIds.MenuSettings, propChange );
			}
			else if ( propChange.Source == this.tools ) 
			{
				this.NotifyPropChange( PropertyIds.Tools, propChange );
			}
			else
			{
				base.OnSubObjectPropChanged( propChange );
			}
		}

		#endregion OnSubObjectPropChanged
		
		#region RefreshDropDownContents

		/// <summary>
		/// Called by the framework when the tool is about to become visible or invisible.
		/// </summary>
		protected internal override void RefreshDropDownContents( )
		{
			// Failures while refreshing are swallowed so a refresh never throws into the caller.
			try
			{
				if ( this.SettingsResolved.PopupStyleResolved == PopupStyle.Menu )
				{
					this.MenuAgent.Verify( );
					this.Populate( this.MenuAgent );

					// Invalidate the popup and update so the changes can be reflected on screen if
					// the popup is already open.
					//
					if ( this.IsOpen )
					{
						// Repositions and repaints at once so an already open popup shows the new
						// items.
						this.MenuAgent.PositionChildElements( );
						this.MenuAgent.PopupControl.ControlElement.DirtyChildElements( true );
						this.MenuAgent.PopupControl.Update( );
					}
				}
				else
				{
					if ( this.IsOpen )
					{
						PopupMenuToolAgent popupMenuToolAgent = this.MenuAgent as PopupMenuToolAgent;

						if ( null != popupMenuToolAgent )
						{
							this.MenuAgent.Verify( );
							popupMenuToolAgent.RefreshPopupToolbarSize( );
						}
					}
				}
			}
			catch
			{ }
		}

		#endregion // RefreshDropDownContents

		#region ShouldDisplayToolTip

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public override bool ShouldDisplayToolTip
		{
			// Tooltips display for PopupMenuTools when the DropDownArrowStyle is segmented.
			//
			get { return this.DropDownArrowStyleResolved == DropDownArrowStyle.Segmented; }
		}

		#endregion ShouldDisplayToolTip

		#endregion Base overrides

		#region IToolsCollectionOwner Members

		bool IToolsCollectionOwner.CanRemoveTools( ToolsCollectionBase parentCollection )
		{
			return true;
		}

		bool IToolsCollectionOwner.CanReorderTools( ToolsCollectionBase parentCollection )
		{
			// Tools can be removed or cloned in this collection but not added or reordered through
			// this owner.
			return false;
		}

		bool IToolsCollectionOwner.CanCloneTools( ToolsCollectionBase parentCollection )
		{
			return true;
		}

		bool IToolsCollectionOwner.IsReadOnly( ToolsCollectionBase parentCollection )
		{
			return false;
		}

		#region ToolbarsManager

		UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
		{
			get
			{
				return this.ToolbarsManager;
			}
		}

		#endregion ToolbarsManager

		object IToolsCollectionOwner.Object
		{
			get { return this; }
		}

		void IToolsCollectionOwner.OnToolAdded( ToolBase tool, ToolsCollectionBase parentCollection )
		{
		}

		void IToolsCollectionOwner.OnToolRemoved( ToolBase tool, ToolsCollectionBase parentCollection )
		{
		}

		bool IToolsCollectionOwner.CanCreateTool( Type type, ToolsCollectionBase parentCollection )
		{
			// Only strict ToolBase subclasses qualify; ToolBase itself returns false.
			return type.IsSubclassOf( typeof( ToolBase ) );
		}

		#endregion IToolsCollectionOwner Members

		#region ExtraSharedProps

		/// <summary>
		/// Override to specify how many custom shared props you have.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected override int ExtraSharedPropsCount
		{
			// Reserves one slot after the base class's slots for this class's holder.
			get { return base.ExtraSharedPropsCount + 1; }
		}

		private ExtraSharedPropsHolder ExtraSharedProps
		{
			get
			{
				// The holder index equals the base count, matching the extra slot added in
				// ExtraSharedPropsCount.
				if ( null == this.GetExtraSharedProps( base.ExtraSharedPropsCount ) )
				{
					ExtraSharedPropsHolder tmpExtraSharedProps = new ExtraSharedPropsHolder( this );
					this.SetExtraSharedProps( tmpExtraSharedProps, base.ExtraSharedPropsCount );
				}

				return (ExtraSharedPropsHolder)this.GetExtraSharedProps( base.ExtraSharedPropsCount );
			}
		}

		#endregion ExtraSharedProps

		#region class PopupMenuToolConverter

		/// <summary>
		/// Type converter that lets the designer recreate a <see cref="PopupMenuTool"/> from its key.
		/// </summary>
		public class PopupMenuToolConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="PopupMenuToolConverter"/> class.
			/// </summary>
			public PopupMenuToolConverter()
			{
			}

			/// <summary>
			/// Returns true when the tool can be converted to the specified type.
			/// </summary>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				if ( destinationType == typeof( InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// Converts the tool to the specified type.
			/// </summary>
			public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
			{
				if ( destinationType == typeof( InstanceDescriptor ) )
				{
					ConstructorInfo constructor = typeof( PopupMenuTool ).GetConstructor( new Type[] { typeof( string ) } );
					PopupMenuTool tool = (PopupMenuTool)value;

					// The designer recreates the tool through the key constructor; other
					// properties are written separately.
					return new InstanceDescriptor( constructor, new object[] { tool.Key }, false );
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}
		}

		#endregion // class PopupMenuToolConverter

		#region class ExtraSharedPropsHolder

		/// <summary>
		/// Holds settings shared by all instances of the tool; each is created on first access.
		/// </summary>
		private class ExtraSharedPropsHolder : SubObjectBase
		{
			
			private PopupMenuTool popupMenuTool  	= null;

			internal MenuSettings cachedSettings		  	= null;
			private MenuSettingsResolved settingsResolved 	= null;
			
			internal ExtraSharedPropsHolder( PopupMenuTool owningTool )
			{
				this.popupMenuTool = owningTool;
			}

			#region Settings 
		
			internal MenuSettings Settings
			{
				get
				{
					if ( null == this.cachedSettings )
					{
						// Created lazily, so HasSettings stays false until some code reads
						// Settings.
						this.cachedSettings = new MenuSettings( this.popupMenuTool );
						this.cachedSettings.SubObjectPropChanged += this.popupMenuTool.GetSubObjectPropChangeHandler();
					}

					return this.cachedSettings;
				}
			}

			internal bool HasSettings
			{
				get
				{
					return null != this.cachedSettings;
				}
			}
			#endregion Settings 

			#region SettingsResolved
			
			internal MenuSettingsResolved SettingsResolved
			{
				get
				{	
					if ( null == this.settingsResolved )
						this.settingsResolved = new MenuSettingsResolved( this.popupMenuTool );

					return this.settingsResolved;
				}
			}
			
			#endregion SettingsResolved
		}

		#endregion // class ExtraSharedPropsHolder
	}
}
