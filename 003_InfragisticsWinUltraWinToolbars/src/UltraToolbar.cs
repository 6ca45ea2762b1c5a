namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Drawing;
	using System.Globalization;
	using System.Reflection;
	using System.Runtime.Serialization;
	using System.Security.Permissions;
	using System.Windows.Forms;
	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;

	/// <summary>
	/// Represents a Toolbar object that can contain other toolbar objects.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// A <see cref="UltraToolbar"/> object represents a single toolbar in an <see cref="UltraToolbarsManager"/>.
	/// When added to a <see cref="ToolbarsCollection"/>, a <see cref="UltraToolbar"/> 
	/// provides a unique identity (<see cref="UltraToolbar.Key"/> property), location (<see cref="UltraToolbar.DockedPosition"/>, 
	/// <see cref="UltraToolbar.DockedRow"/>, and <see cref="UltraToolbar.DockedColumn"/> properties), and
	/// size (<see cref="FloatingSize"/> property) for the toolbar that it represents in a <see cref="UltraToolbarsManager"/>.
	/// The size property only applies to floating toolbars.
	/// </p>
	/// <p class="body">
	/// The <see cref="Tools"/> property provides a collection of tools that are displayed
	/// on the surface of the toolbar.
	/// </p>
	/// <p class="body">
	/// To add/remove a toolbar to/from a <see cref="UltraToolbarsManager"/>, the
	/// <see cref="UltraToolbarsManager.Toolbars"/> collection should be used.
	/// </p>
	/// </remarks>
	[TypeConverter(typeof(UltraToolbar.ToolbarConverter))]
	[Serializable()]
	public partial class UltraToolbar : KeyedSubObjectBase, ISerializable, IToolsCollectionOwner
	{
	
		#region Private Members

		private const int SC_MINIMIZE				= 0xF020;
		private const int SC_CLOSE					= 0xF060;
		private const int SC_RESTORE				= 0xF120;

		internal static readonly int defaultSpacing				= 3;
		internal static readonly int grabHandleSpacing			= 4;
		internal static readonly int minimumWidthPadding		= 10;
		internal static readonly int zeroOffset					= 0;
		internal static readonly int groupSeparatorWidth		= 6;
		internal static readonly int horizontalSeparatorHeight	= 5;

		private int dockedColumn					= -1;
		private int dockedRow						= -1;

		// Dock state recorded by SaveDockState and put back by RestoreDockState.
		//
		private int savedDockedColumn				= -1;
		private int savedDockedRow					= -1;
		private int savedTargetPosition				= -1;

		private int targetPositionInDockedRow		= 0;

		private System.Drawing.Point floatingLocation	= System.Drawing.Point.Empty;
		private System.Drawing.Size	floatingSize		= System.Drawing.Size.Empty;

		private bool			isMainMenuBar			= false;
		private bool			isStockToolbar			= true;
		private bool			showInToolbarList		= true;
		private bool			visible					= true;
		private bool			bumpedToolsOnly			= false;
		private bool			toolsHaveBeenBumped		= false;
		private bool			isMenuAnimationActive	= true;
		private bool			autoDropDownMode		= false;
		private string			text					= string.Empty;
		private ToolsCollection		tools				= null;
		private UltraToolbar[]			rootToolbars	= null;
		private UltraToolbar			mainRootToolbar	= null;
		private ToolBase				tearawayToolOwner	= null;
		private QuickCustomizeTool2		quickCustomizeTool	= null;
		private DockedPosition			dockedPosition		= Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
		private DockedPosition			positionWhenLastDocked	= Infragistics.Win.UltraWinToolbars.DockedPosition.Floating;
		private int						dockedColumnWhenLastDocked	= -1;
		private int						dockedRowWhenLastDocked		= -1;
		private ToolbarSettings			settings			= null;
		private ToolbarSettingsResolved	settingsResolved	= null;
		private ToolbarItemState		toolbarType			= ToolbarItemState.Standard;
		private bool					isHiddenByMdiMerge	= false;
		private bool					isMdiMergeToolbar	= false;
		private UltraToolbar			underlyingToolbar	= null;
		private ToolbarStringCache		closeWindowTool		= null;
		private ToolbarStringCache		restoreWindowTool	= null;
		private ToolbarStringCache		minimizeWindowTool	= null;
		private bool					initialDockPending	= false;
		private bool					inherited			= false;

		#endregion Private Members

		#region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="key">Key by which this toolbar will be accessed</param>
        public UltraToolbar( string key )
        {
            base.Key = key;
        }

		internal UltraToolbar( string key, bool isStockToolbar )
		{
			base.Key = key;			
			this.isStockToolbar = isStockToolbar;
		}

		internal UltraToolbar( string key, ToolBase tearawayToolOwner, ToolbarItemState toolbarType )
		{
			base.Key = key;
			this.tearawayToolOwner = tearawayToolOwner;
			this.dockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Floating;

			this.Visible = false;

			this.toolbarType = toolbarType;
		}

		internal UltraToolbar( UltraToolbar mainRootToolbar, UltraToolbar[] rootToolbars )
		{
			this.mainRootToolbar = mainRootToolbar;
			this.rootToolbars = rootToolbars;
			this.dockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Floating;

			this.bumpedToolsOnly = true;

			this.toolbarType = ToolbarItemState.InternalBumpedTools;
		}

		/// <summary>
		/// Initializes a new instance of the toolbar
		/// </summary>
		protected UltraToolbar(SerializationInfo info, StreamingContext context)
		{
			// The name-to-index table is shared by all instances and built only once; the case
			// numbers below must match these indexes.
			if ( SerializationTables.styleCache == null )
			{
				System.Collections.Hashtable table = new System.Collections.Hashtable(42, 0.5f);
				table.Add("DockedColumn", 0);
				table.Add("DockedPosition", 1);
				table.Add("DockedColumnWhenLastDocked", 2);
				table.Add("DockedRow", 3);
				table.Add("DockedRowWhenLastDocked", 4);
				table.Add("FloatingLocation", 5);
				table.Add("FloatingSize", 6);
				table.Add("IsMainMenuBar", 7);
				table.Add("IsMdiMergeToolbar", 8);
				table.Add("IsStockToolbar", 9);
				table.Add("Key", 10);
				table.Add("PositionWhenLastDocked", 11);
				table.Add("Settings", 12);
				table.Add("ShowInToolbarList", 13);
				table.Add("Tag", 14);
				table.Add("TearawayToolOwner", 15);
				table.Add("Text", 16);
				table.Add("ToolbarType", 17);
				table.Add("Tools", 18);
				table.Add("Visible", 19);
				SerializationTables.styleCache = table;
			}

			// Every field is set back to its declared default because a deserialization
			// constructor skips field initializers; keys missing from the stream keep these
			// values.
			this.dockedColumn = -1;
			this.dockedRow = -1;
			this.savedDockedColumn = -1;
			this.savedDockedRow = -1;
			this.savedTargetPosition = -1;
			this.targetPositionInDockedRow = 0;
			this.floatingLocation = System.Drawing.Point.Empty;
			this.floatingSize = System.Drawing.Size.Empty;
			this.isMainMenuBar = false;
			this.isStockToolbar = true;
			this.showInToolbarList = true;
			this.visible = true;
			this.bumpedToolsOnly = false;
			this.toolsHaveBeenBumped = false;
			this.isMenuAnimationActive = true;
			this.autoDropDownMode = false;
			this.text = string.Empty;
			this.tools = null;
			this.rootToolbars = null;
			this.mainRootToolbar = null;
			this.tearawayToolOwner = null;
			this.quickCustomizeTool = null;
			this.dockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this.positionWhenLastDocked = Infragistics.Win.UltraWinToolbars.DockedPosition.Floating;
			this.dockedColumnWhenLastDocked = -1;
			this.dockedRowWhenLastDocked = -1;
			this.settings = null;
			this.settingsResolved = null;
			this.toolbarType = ToolbarItemState.Standard;
			this.isHiddenByMdiMerge = false;
			this.isMdiMergeToolbar = false;
			this.underlyingToolbar = null;
			this.closeWindowTool = null;
			this.restoreWindowTool = null;
			this.minimizeWindowTool = null;
			this.initialDockPending = false;
			this.inherited = false;

			// Loop through the entries in the object 
			// and initialize all of the fields.
			//
			foreach ( SerializationEntry entry in info )
			{
				String name = entry.Name;

				if ( name == null )
					continue;

				// Names that are not in the table are skipped, so unknown entries in the stream
				// are ignored.
				object index = SerializationTables.styleCache[ name ];

				if ( index == null )
					continue;

				switch ( (int)index )
				{
					case 0:
					{
						// DockedColumn
						this.dockedColumn = (System.Int32)Utils.DeserializeProperty(entry, typeof(System.Int32), this.dockedColumn);
						break;
					}
					case 1:
					{
						// DockedPosition
						this.dockedPosition = (DockedPosition)Utils.DeserializeProperty(entry, typeof(DockedPosition), this.dockedPosition);
						break;
					}
					case 2:
					{
						// DockedColumnWhenLastDocked
						this.dockedColumnWhenLastDocked = (System.Int32)Utils.DeserializeProperty(entry, typeof(System.Int32), this.dockedColumnWhenLastDocked);
						break;
					}
					case 3:
					{
						// DockedRow
						this.dockedRow = (System.Int32)Utils.DeserializeProperty(entry, typeof(System.Int32), this.dockedRow);
						break;
					}
					case 4:
					{
						// DockedRowWhenLastDocked
						this.dockedRowWhenLastDocked = (System.Int32)Utils.DeserializeProperty(entry, typeof(System.Int32), this.dockedRowWhenLastDocked);
						break;
					}
					case 5:
					{
						// FloatingLocation
						this.floatingLocation = (System.Drawing.Point)Utils.DeserializeProperty(entry, typeof(System.Drawing.Point), this.floatingLocation);
						break;
					}
					case 6:
					{
						// FloatingSize
						this.floatingSize = (System.Drawing.Size)Utils.DeserializeProperty(entry, typeof(System.Drawing.Size), this.floatingSize);
						break;
					}
					case 7:
					{
						// IsMainMenuBar
						this.isMainMenuBar = (System.Boolean)Utils.DeserializeProperty(entry, typeof(System.Boolean), this.isMainMenuBar);
						break;
					}
                    case 8:
                    {
                        // IsMdiMergeToolbar
                        this.isMdiMergeToolbar = (System.Boolean)Utils.DeserializeProperty(entry, typeof(System.Boolean), this.isMdiMergeToolbar);
                        break;
                    }
                    case 9:
					{
						// IsStockToolbar
						this.isStockToolbar = (System.Boolean)Utils.DeserializeProperty(entry, typeof(System.Boolean), this.isStockToolbar);
						break;
					}
					case 10:
					{
                        // Key
                        this.Key = (System.String)Utils.DeserializeProperty(entry, typeof(System.String), this.Key);
						break;
					}
					case 11:
					{
						// PositionWhenLastDocked
						this.positionWhenLastDocked = (DockedPosition)Utils.DeserializeProperty(entry, typeof(DockedPosition), this.positionWhenLastDocked);
						break;
					}
					case 12:
					{
						// Settings
						this.settings = (ToolbarSettings)Utils.DeserializeProperty(entry, typeof(ToolbarSettings), null);
						break;
					}
					case 13:
					{
						// ShowInToolbarList
						this.showInToolbarList = (System.Boolean)Utils.DeserializeProperty(entry, typeof(System.Boolean), this.showInToolbarList);
						break;
					}
					case 14:
					{
						// Tag
						this.DeserializeTag(entry);
						break;
					}
					case 15:
					{
						// TearawayToolOwner
						this.tearawayToolOwner = (ToolBase)Utils.DeserializeProperty(entry, typeof(ToolBase), null);
						break;
					}
					case 16:
					{
						// Text
						this.text = (System.String)Utils.DeserializeProperty(entry, typeof(System.String), this.text);
						break;
					}
					case 17:
					{
						// ToolbarType
						this.toolbarType = (ToolbarItemState)Utils.DeserializeProperty(entry, typeof(ToolbarItemState), this.toolbarType);
						break;
					}
					case 18:
					{
						// Tools
						this.tools = (ToolsCollection)Utils.DeserializeProperty(entry, typeof(ToolsCollection), null);
						break;
					}
					case 19:
					{
						// Visible
						this.visible = (System.Boolean)Utils.DeserializeProperty(entry, typeof(System.Boolean), this.visible);
						break;
					}
				}
			}
		}//end ISerializable constructor

		#endregion Constructors

		#region ISerializable

		// Called when the object has to be serialized to the stream.
		//
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Add the culture assembly qualified name so we can deserialize
			// properly in other cultures
			//
			info.AssemblyName = "Infragistics.Win.UltraWinToolbars";

			// If the private member doesn't match the default values 
			// add them to the SerializationInfo.
			//

			if ( this.ShouldSerializeDockedColumn() )
				Utils.SerializeProperty( info, "DockedColumn", this.dockedColumn );

			if ( this.ShouldSerializeDockedPosition() )
				Utils.SerializeProperty( info, "DockedPosition", this.dockedPosition );

			if ( this.ShouldSerializeDockedRow() )
				Utils.SerializeProperty( info, "DockedRow", this.dockedRow );

			if ( this.ShouldSerializeFloatingLocation() )
				Utils.SerializeProperty( info, "FloatingLocation", this.floatingLocation );

			if ( this.ShouldSerializeFloatingSize() )
				Utils.SerializeProperty( info, "FloatingSize", this.floatingSize );

			if ( this.ShouldSerializeIsMainMenuBar() )
				Utils.SerializeProperty( info, "IsMainMenuBar", this.isMainMenuBar );

            // Flags are written only when they differ from their defaults; the reading constructor
            // restores the defaults for anything missing.
            if (this.isMdiMergeToolbar)
                Utils.SerializeProperty(info, "IsMdiMergeToolbar", this.isMdiMergeToolbar);

			if ( !this.isStockToolbar )
				Utils.SerializeProperty( info, "IsStockToolbar", this.isStockToolbar );

			// Key is always written, even though ShouldSerializeKey returns false for the
			// designer.
			Utils.SerializeProperty( info, "Key", this.Key );

			// The position when last docked is only serialized when the toolbar
			// has been docked somewhere before.
			//
			if ( this.positionWhenLastDocked != Infragistics.Win.UltraWinToolbars.DockedPosition.Floating )
			{
				Utils.SerializeProperty( info, "PositionWhenLastDocked", this.positionWhenLastDocked );
				Utils.SerializeProperty( info, "DockedRowWhenLastDocked", this.dockedRowWhenLastDocked );
				Utils.SerializeProperty( info, "DockedColumnWhenLastDocked", this.dockedColumnWhenLastDocked );			
			}

			if ( this.ShouldSerializeSettings() )
				Utils.SerializeProperty( info, "Settings", this.settings );

			if ( this.ShouldSerializeShowInToolbarList() )
				Utils.SerializeProperty( info, "ShowInToolbarList", this.showInToolbarList );

			if ( null != this.tearawayToolOwner )
				Utils.SerializeProperty( info, "TearawayToolOwner", this.tearawayToolOwner );

			if ( this.ShouldSerializeText() )
				Utils.SerializeProperty( info, "Text", this.text );

			if ( this.toolbarType != ToolbarItemState.Standard )
				Utils.SerializeProperty( info, "ToolbarType", this.toolbarType );

			if ( this.ShouldSerializeTools() )
				Utils.SerializeProperty( info, "Tools", this.tools );

			if ( this.ShouldSerializeVisible() )
				Utils.SerializeProperty( info, "Visible", this.visible );					

			this.SerializeTag( info );
		}

		#endregion ISerializable

		/// <summary>
		/// Returns the key for the toolbar.
		/// </summary>
		/// <returns>The toolbar key.</returns>
		public override string ToString()
		{			
			// Produces "[key] - text", leaving out the bracketed part when the key is null or
			// empty.
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			string key = this.Key;

			if ( key != null && key.Length > 0)
			{
				sb.Append( "[" );
				sb.Append( this.Key );
				sb.Append("] - ");
			}

			sb.Append( this.Text );

			if ( this.IsMainMenuBar )
				sb.Append(" (main menu)");

			return sb.ToString( );
		}
	
		#region Public Members

		#region DockedColumn

		/// <summary>
		/// Returns or sets the zero based column in which the toolbar is docked.
		/// </summary>
		/// <value>
		/// <para class="body">A zero based integer value that represents the column in which the toolbar is displayed.</para>
		/// </value>
		/// <remarks>
		/// <para class="body">-1 means that a column has not been assigned.</para>
		/// </remarks>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraToolbar_P_DockedColumn")]
		public int DockedColumn
		{
			set
			{
				if ( value != this.dockedColumn )
				{
					this.EnsureModifiable( );

					this.dockedColumn = value;

					// Without a manager only the field changes; repositioning happens once the
					// toolbar is attached.
					if (this.ToolbarsManager != null)
						this.Reposition(this.DockedPosition, this.DockedRow, this.DockedColumn);

                    this.NotifyPropChange(PropertyIds.DockedColumn);
				}
			}
			get
			{
				return this.dockedColumn;
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the <see cref="DockedColumn"/> property should be persisted.
		/// </summary>
		/// <returns>True if <see cref="DockedColumn"/> is non-default and should be persisted.</returns>
		protected internal  bool ShouldSerializeDockedColumn()
		{	  
			return -1 != this.dockedColumn;
		}

		/// <summary>
		/// Resets the <see cref="DockedColumn"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDockedColumn()
		{
			this.DockedColumn = -1;
		}

		#endregion DockedColumn

		#region DockedPosition
		
		/// <summary>
		///	Returns or sets the docked position of a <see cref="UltraToolbar"/> object.
		/// </summary>
		/// <value>
		/// <p class="body">A <see cref="DockedPosition"/> enumeration value that represents the location of the toolbar.</p>
		/// </value>
		/// <seealso cref="DockedColumn"/>
		[LocalizedDescription("LD_UltraToolbar_P_DockedPosition")]
		[LocalizedCategory("LC_Appearance")]
		public DockedPosition DockedPosition
		{
			set
			{                                
				if ( value != this.dockedPosition )
				{
					this.EnsureModifiable( );

					// Open popups are closed before the toolbar is undocked and docked again.
					if ( null != this.ToolbarsManager )
						this.CloseOpenPopups( null );

					this.ChangeDockedPosition( value );
				}
			}
			get
			{
				return this.dockedPosition;
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the <see cref="DockedPosition"/> property should be persisted.
		/// </summary>
		/// <returns>True if <see cref="DockedPosition"/> is non-default and should be persisted.</returns>
		protected internal  bool ShouldSerializeDockedPosition()
		{	  
			return Infragistics.Win.UltraWinToolbars.DockedPosition.Top != this.dockedPosition;
		}

		/// <summary>
		/// Resets the <see cref="DockedPosition"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDockedPosition()
		{
			this.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
		}

		#endregion DockedPosition

		#region DockedRow

		/// <summary>
		/// Returns or sets the zero based row for the toolbar.
		/// </summary>
		/// <value>
		/// <para class="body">A zero based integer value that represents the row in a dock area that that this toolbar is displayed in.</para>
		/// </value>
		/// <remarks>
		/// <para class="body">-1 means that a row has not been assigned.</para>
		/// </remarks>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraToolbar_P_DockedRow")]
		public int DockedRow
		{
			set
			{
				if ( value != this.dockedRow )
				{
					this.EnsureModifiable( );

					this.dockedRow = value;

					if (this.ToolbarsManager != null)
						this.Reposition(this.DockedPosition, this.DockedRow, this.DockedColumn);

					this.NotifyPropChange( PropertyIds.DockedRow );
				}
			}
			get
			{
				return this.dockedRow;
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the <see cref="DockedRow"/> property should be persisted.
		/// </summary>
		/// <returns>True if <see cref="DockedRow"/> is non-default and should be persisted.</returns>
		protected internal  bool ShouldSerializeDockedRow()
		{	  
			return -1 != this.dockedRow;
		}

		/// <summary>
		/// Resets the <see cref="DockedRow"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDockedRow()
		{
			this.DockedRow = -1;
		}

		#endregion DockedRow

		#region FloatingLocation
		
		/// <summary>
		/// Returns or sets the floating location of the toolbar.
		/// </summary>
		/// <value>
		/// <p class="body">A Point object which represents the top left corner of the floating toolbar.</p>
		/// </value>
		/// <remarks>
		/// <p class="body"><b>Note</b>: The location of the toolbar only applies to toolbars whose 
		/// DockedPosition is floating. The DockedColumn and DockedRow properties apply to docked toolbars.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraToolbar_P_FloatingLocation")]
		public Point FloatingLocation
		{
			set
			{
				if ( value != this.floatingLocation )
				{
					this.EnsureModifiable( );

					this.floatingLocation = value;
                    this.NotifyPropChange(PropertyIds.FloatingLocation);
				}
			}
			get
			{
				return this.floatingLocation;
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the <see cref="FloatingLocation"/> property should be persisted.
		/// </summary>
		/// <returns>True if <see cref="FloatingLocation"/> is non-default and should be persisted.</returns>
		protected internal  bool ShouldSerializeFloatingLocation()
		{	  
			return ( this.floatingLocation.X != 0 || this.floatingLocation.Y != 0 );
		}

		/// <summary>
		/// Resets the <see cref="FloatingLocation"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFloatingLocation()
		{
			this.EnsureModifiable( );

			// The fields are set directly, so no change notification is raised, unlike the
			// FloatingLocation setter.
			this.floatingLocation.X = 0;
			this.floatingLocation.Y = 0;
		}
			
		#endregion FloatingLocation

		#region FloatingSize

		/// <summary>
		/// Returns or sets the floating size of the toolbar.
		/// </summary>
		/// <value>
		/// <p class="body">A Size object containing the Width and Height in pixels for a floating toolbar.</p>
		/// </value>
		/// <remarks>
		/// <p class="body"><b>Note</b>: The Width and Height properties only apply
		/// to toolbars whose <see cref="DockedPosition"/> is floating.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraToolbar_P_FloatingSize")]
		public Size FloatingSize
		{
			set
			{
				if ( value != this.floatingSize )
				{
					this.EnsureModifiable( );

					this.floatingSize = value;
					this.NotifyPropChange( PropertyIds.FloatingSize );
				}
			}
			get
			{
				return this.floatingSize;
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the <see cref="FloatingSize"/> property should be persisted.
		/// </summary>
		/// <returns>True if <see cref="FloatingSize"/> is non-default and should be persisted.</returns>
		protected internal  bool ShouldSerializeFloatingSize()
		{	  
			return ( this.floatingSize.Width != 0 || this.floatingSize.Height != 0 );
		}

		/// <summary>
		/// Resets the <see cref="FloatingSize"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFloatingSize()
		{
			this.EnsureModifiable( );

			// As with FloatingLocation, the fields are set directly and no notification is raised.
			this.floatingSize.Width = 0;
			this.floatingSize.Height = 0;
		}

		#endregion FloatingSize
		
		#region Index

		/// <summary>
		/// Returns the index of this object in the <see cref="UltraToolbarsManager.Toolbars"/> collection.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		[MergableProperty( false )]
		public int Index
		{
			get
			{ 
				if ( null != this.ToolbarsManager )
					return this.ToolbarsManager.Toolbars.IndexOf( this );
				else
					return -1;
			}
		}
		#endregion Index		
		
		#region IsMainMenuBar

		/// <summary>
		/// Returns or sets a boolean value that determines if the toolbar is the menu toolbar for the
		/// <see cref="UltraToolbarsManager"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body"><b>Note</b>: An exception is thrown if the UltraToolbarsManager already has one menu bar toolbar.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraToolbar_P_IsMainMenuBar")]
		[LocalizedCategory("LC_Appearance")]
		public bool IsMainMenuBar
		{
			set
			{
				// After initialization, the main menu flag cannot be changed while the manager is
				// MDI-merged.
				if (null != this.ToolbarsManager && this.ToolbarsManager.Initialized && this.ToolbarsManager.IsMdiMerged)
					throw new InvalidOperationException( ResourceStrings.GetString("LE_V2_Exception_52") );

				if ( value != this.isMainMenuBar )
				{
					this.EnsureModifiable();

					// A manager allows only one main menu bar, so turning the flag on throws if
					// another one already exists.
					if ( value && null != this.ToolbarsManager && this.ToolbarsManager.MainMenuBar != null )
						throw new InvalidOperationException( ResourceStrings.GetString("LE_V2_Exception_53") );

					this.isMainMenuBar = value;

					// A main menu bar is always made visible.
					//
					if ( this.IsMainMenuBar )
						this.visible = true;

					if ( value && null != this.ToolbarsManager )
						this.Reposition(this.DockedPosition, this.DockedRow, this.DockedColumn);

					this.NotifyPropChange( PropertyIds.IsMainMenuBar );
				}
			}
			get
			{
				return this.isMainMenuBar;
			}
		}

		/// <summary>
		/// Resets the <see cref="IsMainMenuBar"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIsMainMenuBar()
		{
			this.IsMainMenuBar = false;
		}

		/// <summary>
		/// Returns true if <see cref="IsMainMenuBar"/> differs from its default (false).
		/// </summary>
		protected bool ShouldSerializeIsMainMenuBar()
		{
			return this.isMainMenuBar;
		}

		#endregion IsMainMenuBar

		#region IsStockToolbar

		/// <summary>
		/// Returns a boolean value that determines if the toolbar is a stock toolbar.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		public bool IsStockToolbar
		{
			get
			{
				return this.isStockToolbar;
			}
		}

		#endregion IsStockToolbar

		#region Key

		/// <summary>
		/// Returns/Sets a user-defined value that uniquely identifies the object within a specified collection.
		/// </summary>
		/// <remarks>
		/// <b>NOTE</b> You can only set the Key property if the UltraToolbarsManager is in Design Mode 
		/// (See UltraToolbarsManager.IsDesignMode)
		/// </remarks>
		/// <exception cref="NotSupportedException">If you try to set the Key property when not in design mode.</exception>
		[LocalizedDescription("LD_UltraToolbar_P_Key")]
		[LocalizedCategory("LC_Data")]
		[MergableProperty(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		public override string Key
		{
			get
			{
				return base.Key;
			}
			set
			{
				// The comparison calls Equals on the current Key, so the current key must not be
				// null.
				if (!this.Key.Equals(value))
				{
					// At run time a key change throws; it is allowed only in design mode or when
					// there is no manager.
					if (this.ToolbarsManager != null && !this.ToolbarsManager.IsDesignMode)
						throw new NotSupportedException( ResourceStrings.GetString("LE_V2_Exception_54") );

					this.EnsureModifiable( );

					base.Key = value;
					this.NotifyPropChange( PropertyIds.Key );
				}

			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the <see cref="Key"/> property should be persisted.
		/// </summary>
		/// <returns>Always returns false.</returns>
		public override  bool ShouldSerializeKey()
		{
			// The key is passed through the constructor by ToolbarConverter, so it is never
			// written as a property.
			return false;
		}

		#endregion Key

		/// <summary>
		/// Returns the parent collection of this instance.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		[Browsable(false)]
		public ToolbarsCollection ParentCollection
		{
			get 
			{ 
				return (ToolbarsCollection)this.PrimaryCollection; 
			}
		}

		#region Settings

		/// <summary>
		/// Returns an object that contains members that define the appearance and behavior 
		/// of a <see cref="UltraToolbar"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">If an instance does not exist, then one will be created when
		/// this property is accessed. You can use the <see cref="ResetSettings"/> method to remove this
		/// property value from the instance.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraToolbar_P_Settings")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]		
		public ToolbarSettings Settings
		{
			get
			{
				if (null == this.settings)
				{
					this.settings = new ToolbarSettings( this );
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

		/// <summary>
		/// Returns if the subobject should be serialized
		/// </summary>
		/// <remarks>
		/// Returns true if the instance is not null and it should serialize itself
		/// </remarks>
		protected bool ShouldSerializeSettings()
		{
			return ( null != this.settings && this.settings.ShouldSerialize() ); 
		}

		/// <summary>
		/// Resets the <see cref="Settings"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSettings()
		{
			// The old settings are dropped without detaching their change handler.
			this.settings = null;
		}		

		#endregion Settings

		#region SettingsResolved
		
		/// <summary>
		/// Returns an object that contains the resolved settings for the unspecified values
		/// in the <see cref="Settings"/> object. 
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		public ToolbarSettingsResolved SettingsResolved
		{
			get
			{
				if (null == this.settingsResolved)
				{
					this.settingsResolved = new ToolbarSettingsResolved( this );
				}

				return this.settingsResolved;
			}
		}

		#endregion SettingsResolved

		#region ShowInToolbarList

		/// <summary>
		/// Returns or sets a boolean that determines if the toolbar will be displayed in the toolbar list.
		/// </summary>
		/// <value>
		/// <para class="body">True (default) if the toolbar appears in the toolbar list.</para>
		/// </value>
		[LocalizedDescription("LD_UltraToolbar_P_ShowInToolbarList")]
		[LocalizedCategory("LC_Appearance")]
		public bool ShowInToolbarList 
		{
			set
			{
				if ( value != this.showInToolbarList )
				{
					this.EnsureModifiable( );

					this.showInToolbarList = value;
					this.NotifyPropChange( PropertyIds.ShowInToolbarList );
				}
			}
			get
			{
				return this.showInToolbarList;
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the <see cref="ShowInToolbarList"/> property should be persisted.
		/// </summary>
		/// <returns>True if <see cref="ShowInToolbarList"/> is non-default and should be persisted.</returns>
		protected  bool ShouldSerializeShowInToolbarList()
		{	  
			bool defValue = true;

			return defValue != this.showInToolbarList;
		}

		/// <summary>
		/// Resets the <see cref="ShowInToolbarList"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShowInToolbarList()
		{
			this.ShowInToolbarList = true;
		}

		#endregion ShowInToolbarList

		#region TearawayToolOwner

		/// <summary>
		/// Returns the tool that owns a specific <see cref="UltraToolbar"/>.
		/// </summary>
		/// <value>
		/// <p class="body">A ToolBase object that represents the tool that owns this toolbar.</p>
		/// </value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		[Browsable(false)]
		public ToolBase TearawayToolOwner
		{
			get
			{ 
				return this.tearawayToolOwner; 
			}
		}

		#endregion TearawayToolOwner

		#region Text

		/// <summary>
		/// Returns or sets the text that appears as the caption of the toolbar.
		/// </summary>
		[LocalizedDescription("LD_UltraToolbar_P_Text")]
		[LocalizedCategory("LC_Data")]
		[LocalizableAttribute( true )]
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				if ( this.text != value )
				{
					this.EnsureModifiable( );

					this.text = value;
					this.NotifyPropChange( PropertyIds.Text );
				}
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the <see cref="Text"/> property should be persisted.
		/// </summary>
        /// <returns>True if <see cref="Text"/> is non-default and should be persisted.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected internal  bool ShouldSerializeText()
		{
			return string.Empty != this.text;
		}

		/// <summary>
		/// Resets the <see cref="Text"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetText()
		{
			this.Text = string.Empty;
		}

		#endregion Text

		#region ToolbarsManager

		/// <summary>
		/// Returns the <see cref="UltraToolbarsManager"/> instance to which this toolbar belongs.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		[Browsable(false)]
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				// The manager is found through the parent collection first, then the tearaway
				// owner, then the first root toolbar.
				if (null != this.ParentCollection)
					return this.ParentCollection.ToolbarsManager;

				else if (null != this.TearawayToolOwner )
					return this.TearawayToolOwner.ToolbarsManager;

                else if (null != this.rootToolbars)
                    return this.rootToolbars[0].ToolbarsManager;

				// if not part of an ToolbarsManager, return null.
				//
				return null;
			}
		}

		#endregion ToolbarsManager

		#region Tools

		/// <summary>
		/// Returns the collection of tools for this toolbar.
		/// </summary>
		[LocalizedDescription("LD_UltraToolbar_P_Tools")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]		
		public ToolsCollection Tools
		{
			get
			{
				if ( null == this.tools )
				{ 
					this.tools = new ToolsCollection( this );
					((SubObjectBase)this.tools).SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.tools;
			}
		}

		/// <summary>
		/// Returns if the subobject should be serialized
		/// </summary>
		/// <remarks>
		/// Returns true if the instance is not null and contains tools
		/// </remarks>
		protected bool ShouldSerializeTools()
		{
			return null != this.tools && this.tools.Count > 0;
		}

		/// <summary>
		/// Resets the <see cref="Tools"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTools()
		{
			if ( null != this.tools ) 
				this.tools.Clear();
		}

		#endregion Tools

		#region UIElement
		
		/// <summary>
		/// Returns the UIElement that is associated with this <see cref="UltraToolbar"/>.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UIElement UIElement
		{
			get
			{
				// This dereferences ToolbarsManager, so it requires the toolbar to belong to a
				// manager.
				return this.ToolbarsManager.FindDescendantUIElement( typeof(ToolbarUIElement), this );
			}
		}

		#endregion UIElement

		#region Visible

		/// <summary>
		/// Returns or set a boolean value determining whether the <see cref="UltraToolbar"/> 
		/// instance is visible.
		/// </summary>
		[LocalizedDescription("LD_UltraToolbar_P_Visible")]
		[LocalizedCategory("LC_Appearance")]
		public bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				this.EnsureModifiable( );

				this.SetVisibleInternal( value, true );
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the <see cref="Visible"/> property should be persisted.
		/// </summary>
		/// <returns>True if <see cref="Visible"/> is non-default and should be persisted.</returns>
		protected  bool ShouldSerializeVisible()
		{	  
			bool visible = true;

			return visible != this.visible;
		}

		/// <summary>
		/// Resets the <see cref="Visible"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVisible()
		{
			this.Visible = true;
		}

		/// <summary>
		/// Returns true if the toolbar is to be displayed.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		public bool VisibleResolved
		{
			get
			{
				// An inherited floating toolbar is not shown at design time.
				//
				if ( this.Inherited && Infragistics.Win.UltraWinToolbars.DockedPosition.Floating == this.DockedPosition && this.ToolbarsManager.IsDesignMode )
					return false;

                if ( this.IsHiddenByMdiMerge )
					return false;

                if ( this.IsMdiMergeToolbar && null == this.UnderlyingToolbar )
					return false;

                if ( null != this.tearawayToolOwner )
                {
                    if ( this.tearawayToolOwner.IsMdiMergeTool && null == this.tearawayToolOwner.UnderlyingTool )
						return false;

					if ( this.tearawayToolOwner.IsControlContainer && null == this.tearawayToolOwner.Control )
						return false;
                }

				return this.Visible;
			}
		}

        #endregion // Visible

        #region UnderlyingToolbar

		/// <summary>
		/// Returns the toolbar this toolbar was merged from.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraToolbar UnderlyingToolbar
        {
            get
            {
                return this.underlyingToolbar;
            }
        } 

        #endregion // UnderlyingToolbar

        #endregion Public Members

        #region Internal Members

		internal bool AutoDropDownMode
		{
			get { return this.autoDropDownMode; }
			set
			{ 
				this.autoDropDownMode = value; 
			}
		}

		internal bool BumpedToolsOnly
		{
			get
			{
				return this.bumpedToolsOnly;
			}
		}

		internal ToolbarStringCache CloseWindowTool
		{
			get
			{
				if (false == this.IsMainMenuBar)
					return null;

				if (null == this.ToolbarsManager.SystemMenu)
					return null;
					
				if (null == this.closeWindowTool)
				{
					this.closeWindowTool = new ToolbarStringCache(string.Empty, this, SC_CLOSE, false, null);
				}

				return this.closeWindowTool;
			}
		}

		internal int GrabHandleWidth
		{
			get
			{
				// The grab handle has no width when toolbars are locked, the toolbar is floating,
				// or the handle style is None; otherwise it is a fixed 5 pixels.
				if (this.ToolbarsManager.LockToolbars
					|| this.dockedPosition == Infragistics.Win.UltraWinToolbars.DockedPosition.Floating
					|| this.SettingsResolved.GrabHandleStyleResolved == GrabHandleStyle.None)
				{
					return 0;
				}

				return 5;
			}
		}

        internal bool HasCapture
        {
            get
            {
                return this.ToolbarsManager.ToolbarWithCapture.Equals(this);
            }
        }

		/// <summary>
		/// Returns the height of the toolbar as it would be displayed in its current orientation.
		/// </summary>
		internal int Height
		{
			get
			{						
				ToolbarSettingsResolved settings = this.SettingsResolved;

                if ( this.dockedPosition != Infragistics.Win.UltraWinToolbars.DockedPosition.Floating
					&& null != this.ToolbarsManager )
				{
					// Docked main menu bars and toolbars being customized are measured with a full
					// layout across the dock area, since their tools may wrap.
					if ( this.ToolbarsManager.Customizing || this.IsMainMenuBar )						
					{
						UltraToolbarsDockArea dockArea = this.ToolbarsManager.GetDockAreaForToolbar( this );

						if ( dockArea != null )
						{
							Size sizeForRow;

							if ( this.IsVertical )
								sizeForRow = new Size( dockArea.ClientRectangle.Size.Height,
													   ToolBase.DefaultHeight );
							else
								sizeForRow = new Size( dockArea.ClientRectangle.Size.Width,
													   ToolBase.DefaultHeight );

							// The grab handle and the padding of the toolbar are not available to the tools.
							//
							sizeForRow.Width -= this.GrabHandleWidth + this.SettingsResolved.PaddingLeftResolved + this.SettingsResolved.PaddingRightResolved;
							
							ToolbarLayout layout = this.CreateLayoutMetrics( sizeForRow, Size.Empty );

							return layout.Size.Height;
						}
					}

				}
				
				int			height = 0;

				if (this.DockedPosition != Infragistics.Win.UltraWinToolbars.DockedPosition.Floating)
				{
					UIElementBorderWidths m_Border = 
						DrawUtility.CalculateBorderWidths( this.SettingsResolved.BorderStyleDockedResolved, Border3DSide.Top | Border3DSide.Bottom );
					height += m_Border.Top + m_Border.Bottom;
				}

				// Sum height of all tools.
				height = height + this.MaxToolHeight + settings.PaddingTopResolved + settings.PaddingBottomResolved;
				
				return height;
			}
		}

		internal bool Inherited
		{
			get
			{
				return this.inherited;
			}
			set
			{ 
				this.inherited = value; 
			}
		}

        internal bool InitialDockPending       
        {
            get
            {
                return this.initialDockPending;
            }
            set
            {
                this.initialDockPending = value;
            }
        }

        /// <summary>
        /// Indicates whether any of the child tools, including menu tools and the quick 
        /// customize tool are opened.
        /// </summary>
        internal bool IsAnyToolOpen
        {
            get
            {                
                // check if the qct is opened
                if (this.quickCustomizeTool != null && this.quickCustomizeTool.IsOpen )
                    return true;

                // check if the system menu is opened
                if (this.ShowSystemMenu && null != this.ToolbarsManager.SystemMenu && this.ToolbarsManager.SystemMenu.IsOpen)
                    return true;

                // check if any popup tool is opened
                foreach (ToolBase toolInstance in this.Tools)
                {
                    if (toolInstance.PopupTool != null && 
                        toolInstance.PopupTool.IsOpen)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Returns true if the toolbar is hidden as a result of an mdi merge.
        /// </summary>
        protected internal virtual bool IsHiddenByMdiMerge
        {
            get
            {
				// An MDI merge toolbar with nothing merged into it counts as hidden, whatever the
				// stored flag says.
				if ( this.isMdiMergeToolbar && null == this.underlyingToolbar )
                    return true;

				if ( this.isHiddenByMdiMerge )
					return true;

				return null != this.tearawayToolOwner && this.tearawayToolOwner.IsHiddenByMdiMerge;
            }
			set
			{
				this.isHiddenByMdiMerge = value;
			}
        }

        internal bool IsMdiMergeToolbar
        {
            get
            {
				return this.isMdiMergeToolbar;
            }
			set
			{
				this.isMdiMergeToolbar = value;
			}
        }

		internal bool IsMenuAnimationActive
		{
			get
			{  
				return this.isMenuAnimationActive;
			}
			set
			{ 
				this.isMenuAnimationActive = value; 
			}
		}

		internal bool IsVertical
		{
			get
			{ 
				return ( this.DockedPosition == Infragistics.Win.UltraWinToolbars.DockedPosition.Left 
						 || this.DockedPosition == Infragistics.Win.UltraWinToolbars.DockedPosition.Right ); 
			}
		}

		internal UltraToolbar MainRootToolbar
		{
			get
			{
				return this.mainRootToolbar;
			}
		}

		internal ToolbarStringCache MinimizeWindowTool
		{
			get
			{
				if (false == this.IsMainMenuBar)
					return null;

				if (null == this.ToolbarsManager.SystemMenu)
					return null;
					
				if (null == this.minimizeWindowTool)
				{
					this.minimizeWindowTool = new ToolbarStringCache(string.Empty, this, SC_MINIMIZE, false, null);
				}
				
				return this.minimizeWindowTool;
			}
		}

		internal int MinimumWidth
		{
			get
			{
				ToolbarSettingsResolved settings = this.SettingsResolved;
				int targetWidth = 0;
				int priorityOfLargestTool = 0;

				// Use the width of the visible tool with the highest priority.
				if ( this.tools != null && this.tools.Count > 0 )
				{
					for ( int i = 0; i < this.tools.Count; i++ )
					{
						ToolBase tool = this.tools[i];

						if ( tool.VisibleResolved )
						{
							// The first visible tool seeds the width; after that only a strictly
							// higher priority replaces it, so ties keep the earliest tool.
							if ( targetWidth == 0 || priorityOfLargestTool < tool.SharedProps.Priority )
							{
								priorityOfLargestTool = tool.SharedProps.Priority;
								targetWidth = tool.WidthResolved;
							}
						}
					}
				}

				// Example: a 40-pixel tool with a 5-pixel grab handle and padding of 2 on each
				// side gives 40 + 10 + 5 + 2 + 2 = 59, and 61 in Office2000 style.
				targetWidth = targetWidth + UltraToolbar.minimumWidthPadding + this.GrabHandleWidth + settings.PaddingLeftResolved + settings.PaddingRightResolved;
						
				if ( this.ToolbarsManager.Style == ToolbarStyle.Office2000 )
					targetWidth += 2;

				return targetWidth;
			}
		}
		
		internal DockedPosition PositionWhenLastDocked
		{
			get
			{ 
				return this.positionWhenLastDocked; 
			}
		}		
		
		internal QuickCustomizeTool2 QuickCustomizeTool
		{
			get
			{
				if (null == this.quickCustomizeTool)
				{
					this.quickCustomizeTool = new QuickCustomizeTool2(this);
				}

				return this.quickCustomizeTool;
			}
		}

		internal int QuickCustomizeToolWidth
		{
			get
			{
				if ( false == this.ShowQuickCustomizeTool || this.DockedPosition == Infragistics.Win.UltraWinToolbars.DockedPosition.Floating )
					return 0;

                return this.QuickCustomizeTool.CalculateLogicalSizeOfToolInstance().Width;
			}
		}

		internal ToolbarStringCache RestoreWindowTool
		{
			get
			{
				if (false == this.IsMainMenuBar)
					return null;

				if (null == this.ToolbarsManager.SystemMenu)
					return null;
					
				if (null == this.restoreWindowTool)
				{
					this.restoreWindowTool = new ToolbarStringCache(string.Empty, this, SC_RESTORE, false, null);
				}
				
				return this.restoreWindowTool;
			}
		}

		internal UltraToolbar[] RootToolbars
		{
			get
			{ 
				return this.rootToolbars; 
			}
		}

		// Determines whether the QuickCustomizeTool should be shown.
		//
		internal bool ShowQuickCustomizeTool
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				if ( null != manager && manager.Customizing )
					return false;

				// A tearaway toolbar that holds just one popup control container tool never shows
				// the quick customize button.
				if ( null != this.tearawayToolOwner 
					&& this.Tools.Count == 1 
					&& null != this.Tools[0].UnderlyingTool
					&& this.Tools[0].UnderlyingTool is PopupControlContainerToolBase )
					return false;

				// Toolbars that only hold bumped tools never show the quick customize tool.
				if ( null != this.rootToolbars )
					return false;

				// When customizing is not allowed, the button still appears on a docked toolbar
				// whose tools were bumped, so those tools can be reached.
				if ( false == this.SettingsResolved.AllowCustomizeResolved || !this.ToolbarsManager.ShowQuickCustomizeButton )
				{
					if ( this.DockedPosition == Infragistics.Win.UltraWinToolbars.DockedPosition.Floating || false == this.toolsHaveBeenBumped )
						return false;
				}

				if (false == this.IsMainMenuBar)
					return true;

				// A main menu bar shows the button only while floating in the Default style.
				return this.ToolbarsManager.Style == ToolbarStyle.Default &&
					this.DockedPosition == Infragistics.Win.UltraWinToolbars.DockedPosition.Floating;
			}
		}

		internal bool ShowSystemMenu
		{
			get
			{
				if (this.ToolbarsManager.Customizing || false == this.IsMainMenuBar || null == this.ToolbarsManager.ActiveMdiChildForm)
					return false;

				return null != this.ToolbarsManager.SystemMenu;
			}
		}

		internal Size SystemMenuToolSize
		{
			get
			{
				if (false == this.ShowSystemMenu)
					return Size.Empty;

                return this.ToolbarsManager.SystemMenu.CalculateLogicalSizeOfToolInstance();
			}
		}
		
		internal int TargetPositionInDockedRow
		{
			get
			{
				return this.targetPositionInDockedRow;
			}
			set
			{
				this.targetPositionInDockedRow = value;
			}
		}
	
		/// <summary>
        /// Returns the height of the tallest tool on the toolbar (does not include the toolbar padding)
        /// </summary>
		internal int MaxToolHeight
		{
			get
			{
				int targetHeight = 0;
                
				foreach (ToolBase tool in this.Tools)
				{
					if ( tool.VisibleResolved )
						targetHeight = Math.Max( targetHeight, tool.Height );
				}

				// We need a default height to use when the height of all tools
				// is zero.
				if (0 == targetHeight)
					return ToolBase.DefaultHeight;

				return targetHeight;
			}
		}

		internal bool ToolsHaveBeenBumped
		{
			get
			{ 
				return this.toolsHaveBeenBumped; 
			}
		}

		internal ToolbarItemState ToolbarType
		{
			get
			{ 
				return this.toolbarType; 
			}
		}

		internal int Width
		{
			get
			{
				if ( this.tools == null || this.tools.Count < 1 )
					return this.MinimumWidth;

				ToolbarSettingsResolved settings = this.SettingsResolved;

				int groupSpacing			= settings.ToolSpacingResolved;
				int targetWidth				= 0;

				int i;
				// Sum width of all tools.
				for ( i = 0; i < this.tools.Count; i++ )
				{
					ToolBase tool = this.tools[i];
					
					if ( tool.VisibleResolved )
					{
						targetWidth += tool.WidthResolved;
																				
						// The first tool adds no leading spacing; each tool after it adds a group
						// separator or normal spacing before itself.
						if ( i > 0 )
						{
							if ( tool.IsFirstInGroupResolved )
								targetWidth += UltraToolbar.groupSeparatorWidth;
							else
								targetWidth += groupSpacing;
						}
					}
				}

				// Add the various grip, system menu, and quick customize tool areas.       
				targetWidth = 
					targetWidth + this.GrabHandleWidth + this.SystemMenuToolSize.Width + this.QuickCustomizeToolWidth + settings.PaddingLeftResolved + settings.PaddingRightResolved;

				if (this.GrabHandleWidth > 0)
				{
					targetWidth += UltraToolbar.grabHandleSpacing;
				}

				if ( this.ToolbarsManager.Style == ToolbarStyle.Office2000 )
					targetWidth += 2;

				if ( this.DockedPosition != Infragistics.Win.UltraWinToolbars.DockedPosition.Floating )
				{
					UIElementBorderWidths borderWidths = 
						DrawUtility.CalculateBorderWidths( SettingsResolved.BorderStyleDockedResolved, Border3DSide.Left | Border3DSide.Right );

					// The extra pixel keeps this width equal to the width the layout computes for
					// a docked toolbar.
					targetWidth += 1 + borderWidths.Left + borderWidths.Right;
				}

				return targetWidth;
			}
		}
		
		#endregion Internal Members	

        #region IToolsCollectionOwner Members

        bool IToolsCollectionOwner.CanRemoveTools(ToolsCollectionBase collection)
        {
            return true;
        }

        bool IToolsCollectionOwner.CanReorderTools(ToolsCollectionBase collection)
        {
            return false;
        }

        bool IToolsCollectionOwner.CanCloneTools(ToolsCollectionBase collection)
        {
            return true;
        }

        bool IToolsCollectionOwner.IsReadOnly(ToolsCollectionBase collection)
        {
            // The tools of a tearaway or bumped-tools toolbar are read-only.
            return this.tearawayToolOwner != null || this.rootToolbars != null;
        }

        UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
        {
            get
            {
                return this.ToolbarsManager;
            }
        }

        object IToolsCollectionOwner.Object
        {
            get
            {
                return this;
            }
        }

        void IToolsCollectionOwner.OnToolAdded(ToolBase tool, ToolsCollectionBase collection)
        {
            // A ControlContainerTool must be associated with a dock area. If it doesn't
            // have an owner yet, associate it with the dock area in which the toolbar
            // currently resides.
            // 
            if (null != this.ToolbarsManager)
            {
                ControlContainerTool ccTool = tool.UnderlyingTool as ControlContainerTool;

                if (null != ccTool && null == ccTool.ToolWithContainedControl)
                {
                    UltraToolbarsDockArea container = this.ToolbarsManager.GetDockAreaForToolbar(this);
                    if (null != container)
                        tool.InitializeContainedControl(true, container );
                }
            }
        }

        void IToolsCollectionOwner.OnToolRemoved(ToolBase tool, ToolsCollectionBase collection)
        {
            ControlContainerTool ccTool = tool.UnderlyingTool as ControlContainerTool;
            if (null != ccTool && ccTool.ToolWithContainedControl == tool)
                tool.InitializeContainedControl(false, null);
        }

        bool IToolsCollectionOwner.CanCreateTool(Type type, ToolsCollectionBase collection)
        {
            return type.IsSubclassOf(typeof(ToolBase));
        }

        #endregion // IToolsCollectionOwner Members

		#region Methods

		#region Public

		/// <summary>
		/// Positions this instance in the specified docked position and row.
		/// </summary>
		/// <param name="newDockPosition">The new <see cref="DockedPosition"/> within which to reposition the toolbar</param>
		/// <param name="newDockedRow">The row to which this toolbar is being moved.</param>
		/// <seealso cref="Reposition(DockedPosition, int, int)"/>
		public void Reposition(DockedPosition newDockPosition, int newDockedRow)
		{
			this.ToolbarsManager.RepositionToolbar( this, newDockPosition, newDockedRow, -1, true );
		}

		/// <summary>
		/// Positions this instance in the specified docked position, row and column.
		/// </summary>
		/// <param name="newDockPosition">The new <see cref="DockedPosition"/> for this toolbar object.</param>
		/// <param name="newDockedRow">The row to which this toolbar is being moved.</param>
		/// <param name="newDockedColumn">The column to which this toolbar is being moved</param>
		/// <seealso cref="Reposition(DockedPosition, int)"/>
		public void Reposition(DockedPosition newDockPosition, int newDockedRow, int newDockedColumn)
		{
			this.ToolbarsManager.RepositionToolbar( this, newDockPosition, newDockedRow, newDockedColumn, false );
		}

		/// <summary>
		/// Reset all properties of a toolbar to default values.
		/// </summary>
		public void Reset()
		{
			this.ResetDockedColumn();
			this.ResetDockedPosition();
			this.ResetDockedRow();
			this.ResetFloatingLocation();
			this.ResetFloatingSize();
			this.ResetIsMainMenuBar();
			this.ResetShowInToolbarList();
			base.ResetTag();
			this.ResetText();
			this.ResetVisible();
		}

		/// <summary>
		/// Restores the uncustomized state of the tools on the toolbar.
		/// </summary>
		public void ResetState()
		{
			this.Tools.RestoreUncustomizedTools();

			if (this.UIElement != null)
				this.UIElement.Parent.DirtyChildElements( );
		}

		#endregion Public

		#region Event Handlers

        /// <summary>
        /// Invoked when a subobject of this subobject fires the PropChange event
        /// </summary>
        /// <param name="propChange">Information about the sub object property change</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
	    {
			// Notify the main object that a change has caused this wrapping
			// object to send a change notification
			//
			if (propChange.Source == this.settings)
			{
                this.NotifyPropChange(PropertyIds.ToolbarSettings, propChange);
				return;
			}

			if (propChange.Source == this.tools)
			{
                this.NotifyPropChange(PropertyIds.Tools, propChange);
				return;
			}
	    }

		#endregion Event Handlers

		#region Non-Public

		#region BumpOrSpreadTools
		internal void BumpOrSpreadTools( int targetWidth )
		{
			// The bumped flag is cleared up front so every early return below leaves the toolbar
			// marked as not bumped.
			this.toolsHaveBeenBumped = false;

			// While the toolbar is being customized every tool stays in place; nothing is bumped
			// or stretched.
			if ( this.ToolbarsManager.Customizing )
				return;

			if ( this.Tools.Count < 1 )
				return;

			int totalwidthneeded		= 0;
			int tgtwidthneedingspring	= 0;
			int[] widths				= new int[this.Tools.Count];
			int[] minwidths				= new int[this.Tools.Count];
			int iSpring					= 0;
			System.Collections.ArrayList widestspring	= null;

			// Make a pass through the toolbar tools...
			int i;
			for ( i = 0; i < this.Tools.Count; i++)
			{
				ToolBase tool		= this.Tools[i];
				
				tool.BumpedFromToolbar = false;
				tool.SpringWidth = 0;

				// Get the (resolved) width of the tool in this instance.
				if ( tool.VisibleResolved )
					widths[i] = tool.WidthResolved;
				else
					widths[i] = 0;
										
				// If the width of a spring (visible) tool exceeds its minimum
				if ( widths[i] > 0 && tool.SpringResolved )
				{
					iSpring++;
					minwidths[i] = tool.MinWidthResolved;
					int widthdelta = widths[i] - minwidths[i];
					if ( widthdelta > 0)
					{
						if ( widestspring == null )
							widestspring = new System.Collections.ArrayList(5);

						widestspring.Add( tool );
						tgtwidthneedingspring += widthdelta;
					}
				}
			}

			// Width includes grab handle, padding, separators and borders, so it is compared
			// against the full target width rather than the sum of tool widths alone.
			totalwidthneeded	= this.Width;

			// No need to iterate if tool widths are satisfactory
			if ( totalwidthneeded == targetWidth )
				return;

			if ( totalwidthneeded < targetWidth )
			{
				// If proper option is set, spring tools expand to fill available space
				if ( this.SettingsResolved.FillEntireRowResolved && iSpring > 0 )
				{
					int iExtraWidth			= targetWidth - totalwidthneeded;
					// Each spring gets an equal share plus one pixel so integer division never
					// leaves space unfilled, capped at the total extra. Example: 10 extra pixels
					// over 3 springs gives min(10, 10/3+1) = 4 pixels each.
					int iExtraWidthPerSpring = Math.Min( iExtraWidth, iExtraWidth / iSpring + 1);

					// iterate springs and set width to normalized value
					for( i = 0; i < this.Tools.Count; i++)
					{
						ToolBase tool	= this.Tools[i];

						if( tool.VisibleResolved && tool.SpringResolved )
							tool.SpringWidth = widths[i] + Math.Min( iExtraWidthPerSpring, iExtraWidth );
					}
				}
				return;
			}

			// Bump any oversized tools
			int iExcessWidth		= totalwidthneeded - targetWidth;

			// Any tool wider than the whole target can never fit, so it is bumped first and its
			// width is taken off the excess before springs are shrunk.
			for( i = 0; i < this.Tools.Count; i++)
			{
				if( widths[i] > targetWidth )
				{
					ToolBase wideSpring	= this.Tools[i];

					if( wideSpring.SpringResolved && wideSpring.SpringWidth > targetWidth )
					{
						wideSpring.BumpedFromToolbar	= true;
						iExcessWidth		-= wideSpring.SpringWidth;
					}
					else
					{
						wideSpring.BumpedFromToolbar	= true;
						iExcessWidth		-= widths[i];
					}
				}
			}

			if( iExcessWidth <= 0 )
				return;
					
			if( widestspring != null )
			{
				if ( widestspring.Count > 1 )
					widestspring.Sort();

				// Springs can give back at most the width they have above their minimums, so the
				// cut is limited to the smaller of that slack and the excess.
				int iWidthToCut			= Math.Min( tgtwidthneedingspring, iExcessWidth );

				for( int j = 0; j < widestspring.Count; j++)
				{
					ToolBase widespring	= widestspring[j] as ToolBase;
				
					if( ! widespring.BumpedFromToolbar )
					{
						// Tool.Index is used to look up the widths captured in the first pass, so
						// the arrays must stay indexed like the Tools collection.
						int iWidthAllowed		= widths[widespring.Index] - minwidths[widespring.Index];
						int iSpringWidthDelta	= Math.Min( iWidthToCut, iWidthAllowed );
						widespring.SpringWidth	= widths[widespring.Index] - iSpringWidthDelta;
						iWidthToCut				= iWidthToCut - iSpringWidthDelta;
						iExcessWidth	= iExcessWidth - iSpringWidthDelta;
						if ( iWidthToCut < 1 )
							break;
					}
				}
			}
						
			// The main menu bar never bumps fixed-width tools; any remaining excess is left as is.
			if ( iExcessWidth < 1 || this.IsMainMenuBar )
				return;

			// We haven't found enough slack from shrinking springs, so we'll have to bump fixed width tools.
			System.Collections.ArrayList bumptools	= this.Tools.GetSortedByDefault();
	
			int iSkippedSeparators	= 0;

			for( int j = 0; j < bumptools.Count; j++ )
			{
				ToolBase tool	= bumptools[j] as ToolBase;

				if( tool.VisibleResolved && ! tool.BumpedFromToolbar )
				{
					int iToolWidth = widths[ tool.Index ];

					this.toolsHaveBeenBumped	= true;
					tool.BumpedFromToolbar	= true;
					iExcessWidth		-= iToolWidth;

					// Bumping the first tool of a group also removes its group separator, which
					// the running excess does not account for.
					if (tool.IsFirstInGroupResolved)
						iSkippedSeparators++;
				
					// The removed separators change the width, so recalculate it.
					if (iSkippedSeparators * UltraToolbar.groupSeparatorWidth > Math.Abs(iExcessWidth))
						iExcessWidth = this.Width - targetWidth;
				
					if( iExcessWidth < 1 )
						break;
				}
			}
		}
		#endregion // BumpOrSpreadTools

		internal void CloseMenuAgents()
		{
			if (null != this.quickCustomizeTool)
				this.quickCustomizeTool.CloseDropDowns();

			if (this.ShowSystemMenu && null != this.ToolbarsManager.SystemMenu && this.ToolbarsManager.SystemMenu.IsMenuAgentCreated)
				this.ToolbarsManager.SystemMenu.MenuAgent.Close();

			foreach (ToolBase tool in this.Tools)
			{
				if (null != tool.PopupTool)
				{
					PopupToolBase ptb = tool.PopupTool;

					if (ptb.IsMenuAgentCreated)
						ptb.MenuAgent.Close();
				}
			}
		}

		internal UltraToolbar Clone()
		{
			UltraToolbar instance = new UltraToolbar( this.Key );

			instance.dockedColumn		= this.dockedColumn;
			instance.dockedPosition	= this.dockedPosition;
			instance.dockedRow		= this.dockedRow;
			instance.floatingLocation	= this.floatingLocation;
			instance.floatingSize		= this.floatingSize;
			instance.isMainMenuBar	= this.isMainMenuBar;
			instance.isStockToolbar	= this.isStockToolbar;

            // This goes through the Key setter on a new instance with no collection, so it is not
            // blocked by the design-mode check.
            instance.Key					= base.Key;
			instance.showInToolbarList		= this.showInToolbarList;
			instance.text				= this.text;
			instance.visible				= this.visible;

            // The column of a cloned toolbar is moved 5000 columns right when the manager has an
            // MDI parent, so it sorts after the parent's toolbars in the same row.
            if ( !instance.isMainMenuBar &&
                 ( null != this.ToolbarsManager ) && ( null != this.ToolbarsManager.MdiParentManager ) )
            {
                instance.dockedColumn += 5000;
            }

			return instance;
		}

		internal void CloseOpenPopups( ToolBase excludedTool )
		{
			if ( null != this.quickCustomizeTool && this.quickCustomizeTool != excludedTool && this.quickCustomizeTool.IsOpen )
				this.quickCustomizeTool.MenuAgent.Close( false );

			if ( this.ShowSystemMenu && null != this.ToolbarsManager.SystemMenu
				&& this.ToolbarsManager.SystemMenu != excludedTool && this.ToolbarsManager.SystemMenu.IsOpen )
				this.ToolbarsManager.SystemMenu.MenuAgent.Close( false );

			foreach ( ToolBase tool in this.Tools )
			{
				if ( !tool.Equals( excludedTool ) && null != tool.PopupTool )
				{
					PopupToolBase ptb = tool.PopupTool;

					if ( ptb.IsMenuAgentCreated )
						ptb.MenuAgent.Close( false );
				}
			}
		}

		internal ToolbarLayout CreateLayoutMetrics(Size startingSize, Size delta)
		{
            return new ToolbarLayout(this, startingSize, delta );
		}

		internal UltraToolbar CreateBumpedRowToolbar()
		{
			// Floating and Office2000 toolbars collect only their own bumped tools; docked
			// toolbars collect the bumped tools of every toolbar in their row.
			if ( this.ToolbarsManager.Style == ToolbarStyle.Office2000 
				|| this.DockedPosition == Infragistics.Win.UltraWinToolbars.DockedPosition.Floating )
			{
				if ( !this.ToolsHaveBeenBumped )
					return null;

				return new UltraToolbar( this, new UltraToolbar[] { this } );
			}

			if ( null != this.tearawayToolOwner || null != this.rootToolbars )
				return null;

			UltraToolbarsDockArea dockArea = this.ToolbarsManager.GetDockAreaForToolbar( this );

			if ( null == dockArea )
				return null;

			try
			{
				// An out-of-range DockedRow throws here, and the catch below turns that into a
				// null result.
				DockRow row = dockArea.DockRows[ this.DockedRow ] as DockRow;

				if ( null == row )
					return null;

				UltraToolbar[] toolbarsInRow = row.Toolbars.ToArray( typeof(UltraToolbar) ) as UltraToolbar[];

				if ( null == toolbarsInRow )
					return null;

				UltraToolbar bumpedToolbar = new UltraToolbar( this, toolbarsInRow );

				// The temporary toolbar is returned only if it holds tools; otherwise it is
				// disposed.
				if ( bumpedToolbar.Tools.Count > 0 )
					return bumpedToolbar;

				bumpedToolbar.Dispose();
			}
			catch ( Exception )
			{
			}

			return null;
		}

		/// <summary>
		/// Collects the tools of the toolbar whose mnemonic matches the specified character.
		/// </summary>
		/// <param name="ch">The character to match</param>
		/// <param name="tools">Receives the matching tools.</param>
		internal void CollectToolsByAccessKey(char ch, ArrayList tools)
		{
			if (this.Visible == false)
				return;

			foreach (ToolBase tool in this.Tools)
			{
				if (tool.IsMnemonicMatch(ch))
				{
					tools.Add(tool);
				}
			}
		}

		internal void ValidateToolsAgainstManager()
		{
			if ( null != this.ToolbarsManager )
			{
				// The loop counter is stepped back after each removal so the next tool is not
				// skipped.
				for ( int i = 0; i < this.Tools.Count; i++ )
				{
					ToolBase tool = this.Tools[i];
					ToolBase managerTool = this.ToolbarsManager.ResolveMdiTool( tool );

					if ( null != managerTool )
					{
						tool.SetSharedPropsInternal( managerTool.SharedProps );
					}
					else
					{
						try
						{
							// A tool unknown to the manager is cloned into the manager's tools so
							// it can share its properties; if that fails the tool is removed from
							// this toolbar.
							ToolBase clonedTool = tool.Clone( true );
							this.ToolbarsManager.Tools.Add( clonedTool );
							managerTool = this.ToolbarsManager.Tools[ tool.Key ];
							if ( null != managerTool )
							{
								tool.SetSharedPropsInternal( managerTool.SharedProps );
								// Keep the tool since it has been successfully cloned.
								continue;
							}
						}
						catch ( Exception ) 
						{
						}

						this.Tools.RemoveAt( i );
						i--;
					}
				}
			}
		}

		internal void InitializeSubObjects(ToolbarsCollection parent)
		{
			this.SetParentCollection(parent);

			if ( null != this.tools )
			{
				((SubObjectBase)this.tools).SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.tools.Attach(this);
			}

			if (null != this.settings)
			{
				this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;	
				this.settings.Initialize( this );
			}
		}

		internal void SetDockedColumn(int iCol)
		{
			this.SetDockedColumnValue(iCol, true);
		}

		/// <summary>
		/// resetScratch clears the saved dock state, so a later RestoreDockState will not overwrite
		/// the new column.
		/// </summary>
		internal void SetDockedColumnValue(int iCol, bool resetScratch)
		{
			this.dockedColumn = iCol;

			if ( resetScratch )
			{
				this.savedDockedColumn		= -1;
				this.savedTargetPosition	= -1;
			}
		}

		internal void SetDockedRow(int row)
		{
			this.SetDockedRowValue( row, true );
		}

		internal void SetDockedRowValue(int row, bool resetScratch)
		{
			this.dockedRow = row;

			if ( resetScratch )
			{
				this.savedDockedRow			= -1;
				this.savedDockedColumn		= -1;
				this.savedTargetPosition	= -1;
			}
		}

		internal void SetKeyInternal(string key)
		{
			base.Key = key;
		}

		internal void SetFloatingLocationInternal(Point point)
		{
			this.floatingLocation = point;
		}

		internal void SetFloatingSizeInternal(System.Drawing.Size size)
		{
			this.floatingSize = size;
		}

		internal void SetParentCollection(ToolbarsCollection parent)
		{
			this.PrimaryCollection = parent;
		}

		internal void SetSettingsInternal(ToolbarSettings settings)
		{
			this.settings = settings;
		}

		internal void SetUnderlyingToolbar(UltraToolbar toolbar)
		{
			// Clearing the underlying toolbar closes the floating window first, even when the
			// value is already null.
			if ( null == toolbar )
				this.ToolbarsManager.CloseFloatingWindow( this );

			if ( this.underlyingToolbar == toolbar )
				return;

			// The change handler moves from the old underlying toolbar to the new one, so only the
			// current one reports changes.
			if ( null != this.underlyingToolbar )
				this.underlyingToolbar.SubObjectPropChanged -= this.ToolbarsManager.ChildToolbarPropChangeHandler;

			this.underlyingToolbar = toolbar;

			if ( null != this.underlyingToolbar )
			{
				this.underlyingToolbar.SubObjectPropChanged += this.ToolbarsManager.ChildToolbarPropChangeHandler;
				return;
			}

			// An MDI merge toolbar left with nothing under it is marked hidden.
			if ( this.isMdiMergeToolbar )
				this.isHiddenByMdiMerge = true;
		}

		internal void SetVisibleInternal(bool visible, bool checkMdiMerge)
		{
			if ( visible == this.visible )
				return;

			UltraToolbarsManager manager = this.ToolbarsManager;

			// After initialization a main menu bar's visibility cannot be changed; that check
			// comes before the early return only when the value actually changes.
			if ( null != manager && manager.Initialized && this.IsMainMenuBar )
				throw new InvalidOperationException( ResourceStrings.GetString("LE_V2_Exception_55") );

			this.visible = visible;

			if ( null != manager && manager.Initialized )
			{
				// With checkMdiMerge set, merge toolbars and toolbars hidden by a merge keep their
				// dock state; only the flag changes.
				if ( !checkMdiMerge || ( !this.IsMdiMergeToolbar && !this.IsHiddenByMdiMerge ) )
				{
					if ( this.VisibleResolved )
						manager.DockToolbar( this );
					else
						manager.UndockToolbar( this );
				}

				// Toolbars hidden by an MDI merge raise no opened or closed event.
				if ( !this.IsHiddenByMdiMerge )
				{
					ToolbarModifiedEventArgs e;

					if ( this.visible )
						e = new ToolbarModifiedEventArgs( this, ToolbarChangeType.Opened );
					else
						e = new ToolbarModifiedEventArgs( this, ToolbarChangeType.Closed );

					manager.RaiseToolbarEvent( ToolbarEventIds.ToolbarModified, e );
				}
			}

			this.NotifyPropChange( PropertyIds.Visible );
		}

		internal void SaveDockState()
		{
			this.savedDockedColumn		= this.dockedColumn;
			this.savedDockedRow			= this.dockedRow;
			this.savedTargetPosition	= this.targetPositionInDockedRow;
		}

		internal void RestoreDockState()
		{
			// A saved value of -1 means nothing was saved, so that field keeps its current value;
			// afterwards all saved values are cleared.
			if ( this.savedDockedRow != -1 )
				this.dockedRow = this.savedDockedRow;

			if ( this.savedDockedColumn != -1 )
				this.dockedColumn = this.savedDockedColumn;

			if ( this.savedTargetPosition != -1 )
				this.targetPositionInDockedRow = this.savedTargetPosition;

			this.savedDockedRow			= -1;
			this.savedDockedColumn		= -1;
			this.savedTargetPosition	= -1;
		}

		internal void RefreshDockArea()
		{
			if ( this.dockedPosition == Infragistics.Win.UltraWinToolbars.DockedPosition.Floating )
			{
				FloatingToolbarWindowBase floatingWindow = this.ToolbarsManager.FindFloatingWindow( this );

				if ( null != floatingWindow )
					floatingWindow.RefreshLayout();
			}
			else
			{
				UltraToolbarsDockArea dockArea = this.ToolbarsManager.GetDockAreaForToolbar( this );

				if ( null != dockArea )
					dockArea.RefreshDockLayout();
			}
		}

		internal void ResetBumpedState()
		{
			this.toolsHaveBeenBumped	= false;

			for( int j = 0; j < this.Tools.Count; j++ )
			{
				ToolBase tool	= this.Tools[j];

				tool.BumpedFromToolbar = false;
				tool.SpringWidth = 0;
			}
		}

		internal void RestoreLastDockPosition()
		{
			// Restoring only happens if the toolbar has been docked before; a toolbar that has
			// only floated stays where it is.
			if ( this.positionWhenLastDocked != Infragistics.Win.UltraWinToolbars.DockedPosition.Floating )
				this.Reposition( this.positionWhenLastDocked, this.dockedRowWhenLastDocked, this.dockedColumnWhenLastDocked );
		}

		internal void SaveLastDockPosition()
		{
			if ( this.dockedPosition != Infragistics.Win.UltraWinToolbars.DockedPosition.Floating )
			{
				this.positionWhenLastDocked = this.dockedPosition;
                this.dockedRowWhenLastDocked = this.dockedRow;
                this.dockedColumnWhenLastDocked = this.dockedColumn;
			}
		}

		internal void ChangeDockedPosition(DockedPosition position)
		{
			// The change is recorded before undocking so the notification reflects the caller's
			// value, while undock and dock still run even when the position is unchanged.
			bool changed = position != this.dockedPosition;

			// Values outside the DockedPosition enumeration are rejected before anything is
			// undocked.
			if ( !Enum.IsDefined( typeof(DockedPosition), position ) )
				throw new InvalidEnumArgumentException( ResourceStrings.GetString("LE_V2_Exception_56") );

			if ( null != this.ToolbarsManager )
				this.ToolbarsManager.UndockToolbar( this );

			this.dockedPosition = position;

			if ( null != this.ToolbarsManager )
				this.ToolbarsManager.DockToolbar( this );

			if ( changed )
				this.NotifyPropChange( PropertyIds.DockedPosition );
		}

		internal void EnsureModifiable()
		{
			// In design mode an inherited toolbar cannot be edited; every public setter calls this
			// first.
			if ( this.inherited && null != this.ToolbarsManager && this.ToolbarsManager.IsDesignMode )
				throw new NotSupportedException( ResourceStrings.GetString("LE_V2_Exception_113") );
		}

		#endregion Non-Public

		#region Keyboard Support Methods

		internal bool ProcessNavigationKey(ToolBase activeTool, Keys keyData)
		{
			// Keys meant for a tool on another toolbar are not handled here.
			if (activeTool != null && activeTool.Owner != this)
				return false;

			// When alt is not down, treat TAB as RIGHT arrow and SHIFT+TAB as LEFT arrow.
			//
			Keys originalKeyData = keyData;

			if (keyData == Keys.Tab)
			{
				if ( (Control.ModifierKeys & Keys.Shift ) == Keys.Shift )
					keyData = Keys.Left;
				else
					keyData = Keys.Right;
			}

			ToolBase target = null;

			switch (keyData)
			{
				case Keys.Enter:
				{
					if (null != activeTool && activeTool.EnabledResolved)
						return activeTool.OnEnterKeyPressed();
				
					break;
				}

				case Keys.Left:
				case Keys.Right:
				{
					// On a vertical toolbar Left and Right move between tool rows or open the
					// active popup, while Up and Down move through the tool sequence.
					if (this.IsVertical)
					{
						// If a popup tool is active, open it.
						//
						if (null != activeTool && activeTool.PopupTool != null)
							return this.OpenPopupTool(activeTool.PopupTool);

						return this.NavigateToolRows(activeTool, keyData == Keys.Right);
					}

					bool navigated = this.NavigateSequential(activeTool, keyData == Keys.Left);

					UltraToolbarsManager manager = this.ToolbarsManager;

					if ( navigated && originalKeyData == Keys.Tab && null != manager.ActiveTool
						&& manager.ActiveTool != activeTool && null != manager.ActiveTool.Editor )
						manager.ActiveTool.BeginEditMode();

					return navigated;
				}
				case Keys.Up:
				case Keys.Down:
				{
					if (this.IsVertical)
					{
						if ( keyData == Keys.Up )
							target = this.Tools.GetPreviousTool(activeTool, true, true, false, true);
						else
							target = this.Tools.GetNextTool(activeTool, true, true, false, true);

						break;
					}

					if (null != activeTool && activeTool.PopupTool != null )
					{
						// Display the submenu or dropdown for the current tool.                            
						return this.OpenPopupTool( activeTool.PopupTool );
					}

					// Up or Down on a tool with an editor enters edit mode and drops the editor
					// down if it can, instead of moving.
					if (null != activeTool && activeTool.Editor != null)
					{
						UIElement elem = activeTool.UIElement;

						if (null != elem)
							elem = elem.GetDescendant(typeof(EmbeddableUIElementBase));

						if (null != elem)
						{
							activeTool.Editor.EnterEditMode(elem as EmbeddableUIElementBase);

							if (activeTool.Editor.IsInEditMode && activeTool.Editor.SupportsDropDown)
								activeTool.Editor.DropDown();

							return true;
						}
					}

					return this.NavigateToolRows(activeTool, keyData == Keys.Up);
				}
			}
						
			return target != null && this.ActivateTargetTool( activeTool, target );
		}

		private bool NavigateToolRows(ToolBase activeTool, bool previous)
		{
			// Moving between tool rows applies only to floating toolbars, since only they are laid
			// out in several rows here.
			if ( this.DockedPosition != Infragistics.Win.UltraWinToolbars.DockedPosition.Floating )
				return false;

			ToolBase target = null;
			ToolbarLayout metrics = this.CreateLayoutMetrics( this.FloatingSize, Size.Empty );

            // With a single row there is nowhere to move up or down, so the key is not handled.
            if ( metrics != null && metrics.GetRows().Length > 1 )
			{
				if ( previous )
					target = metrics.FindPreviousTool( activeTool, true, false );
				else
					target = metrics.FindNextTool( activeTool, true, false );

				// If there is no tool in the next row, move on to the quick
				// customize tool if it is open, otherwise wrap around.
				//
				if ( target == null )
				{
					// For a bumped-tools toolbar, running off the end moves into an open quick
					// customize menu before wrapping around.
					if ( this.rootToolbars != null && this.ActivateOpenQuickCustomizeTool() )
						return true;

					if ( previous )
						target = metrics.FindPreviousTool( null, true, false );
					else
						target = metrics.FindNextTool( null, true, false );
				}
			}

			if ( target != null )
				return this.ActivateTargetTool( activeTool, target );

			return false;
		}

		private bool NavigateSequential(ToolBase activeTool, bool previous)
		{
			ToolBase target = null;

			if ( previous )
				target = this.Tools.GetPreviousTool( activeTool, true, true, false, false );
			else
				target = this.Tools.GetNextTool( activeTool, true, true, false, false );

			if ( target == null )
			{
				if ( this.rootToolbars != null && this.ActivateOpenQuickCustomizeTool() )
					return true;

				if ( previous )
					target = this.Tools.GetPreviousTool( null, true, true, false, false );
				else
					target = this.Tools.GetNextTool( null, true, true, false, false );
			}

			if ( target != null )
				return this.ActivateTargetTool( activeTool, target );

			return false;
		}

		// Returns true if the quick customize tool of one of the root toolbars is open,
		// in which case its first menu item gets activated.
		//
		private bool ActivateOpenQuickCustomizeTool()
		{
			foreach ( UltraToolbar t in this.rootToolbars )
			{
				if ( t.QuickCustomizeTool.IsOpen )
				{
					if ( t.QuickCustomizeTool.MenuAgent.MenuItems.Count > 0 )
					{
						// The active tool is cleared first so that the menu item, not a toolbar
						// tool, has the focus.
						this.ToolbarsManager.ActivateTool( null, false, true );
						t.QuickCustomizeTool.MenuAgent.MenuItems[0].Activate();
					}

					return true;
				}
			}

			return false;
		}

		private bool ActivateTargetTool(ToolBase activeTool, ToolBase target)
		{
			if ( target == null || target == activeTool )
				return false;

			UltraToolbarsManager manager = this.ToolbarsManager;

			// Capture release and menu animation are turned off while focus moves between tools,
			// and the finally block turns them back on even if activation throws.
			manager.AllowToolbarCaptureRelease = false;
			manager.MenuAnimationEnabled = false;

			try
			{
				PopupToolBase activePopup = null;

				if ( activeTool != null )
					activePopup = activeTool.PopupTool;

				if ( activePopup != null && activePopup.IsOpen )
					activePopup.CloseDropDown();

				manager.ActivateTool( target, true, true );

				// In auto drop-down mode the new tool's popup opens at once and is repainted right
				// away.
				if ( this.AutoDropDownMode && target.IsActiveTool && this == manager.ToolbarWithCapture && target.PopupTool != null )
				{
					target.PopupTool.OpenDropDownDefault();

					if ( target.PopupTool.IsOpen )
						((Control)target.PopupTool.MenuAgent.PopupControl).Update();
				}
			}
			finally
			{
				manager.AllowToolbarCaptureRelease = true;
				manager.MenuAnimationEnabled = true;
			}

			return true;
		}

		private bool OpenPopupTool( PopupToolBase popupTool )
		{
			if ( popupTool != null && !popupTool.IsOpen)
			{
				// Open the popup tool like on the mouse move.
				//
				popupTool.OpenDropDownDefault();

				if ( popupTool.IsOpen )
				{
					// Popup menus keep the keyboard through their menu agent; other popups get
					// their form activated and any contained control focused.
					if ( !( popupTool.UnderlyingTool is PopupMenuTool ) )
					{
						try
						{
							// Activating the popup form needs the UI permission; any failure is
							// ignored and the popup stays open.
							UIPermission permission = new UIPermission( UIPermissionWindow.SafeTopLevelWindows );
							permission.Assert();

							((Control)popupTool.MenuAgent.PopupControl).FindForm().Activate();

							if ( popupTool.IsControlContainer && popupTool.Control != null )
								popupTool.Control.Focus();
						}
						catch
						{
						}
					}

					return true;
				}
			}

			return false;
		}

		#endregion Keyboard Support Methods

		#endregion Methods

		#region ToolbarPositionComparer

		internal class ToolbarPositionComparer : IComparer
		{
			public int Compare( object x, object y )
			{
				UltraToolbar toolbarX = x as UltraToolbar;
				UltraToolbar toolbarY = y as UltraToolbar;

				// Toolbars are ordered by docked position, then row, then column; the casts assume
				// both arguments are UltraToolbar instances.
				if ( toolbarX.DockedPosition < toolbarY.DockedPosition )
					return -1;

				if ( toolbarX.DockedPosition > toolbarY.DockedPosition )
					return 1;

				if ( toolbarX.DockedRow < toolbarY.DockedRow )
					return -1;

				if ( toolbarX.DockedRow > toolbarY.DockedRow )
					return 1;

				if ( toolbarX.DockedColumn < toolbarY.DockedColumn )
					return -1;

				if ( toolbarX.DockedColumn > toolbarY.DockedColumn )
					return 1;

				return 0;
			}
		}

		#endregion ToolbarPositionComparer

		#region ToolbarLayout

		internal sealed class ToolbarLayout
		{
			private UltraToolbar toolbar = null;
			private ArrayList rows = null;

			internal ToolbarLayout( UltraToolbar toolbar, Size cachedSize, Size delta )
			{
				this.toolbar = toolbar;
				this.rows = new ArrayList( 10 );
				this.UpdateLayout( cachedSize, delta );
			}

			internal void UpdateLayout( Size cachedSize, Size delta )
			{
				int captionHeight = ( null != this.Toolbar && null != this.Toolbar.ToolbarsManager )
					? this.Toolbar.ToolbarsManager.FloatingToolbarCaptionHeight
					: SystemInformation.ToolWindowCaptionHeight;

				Size workingArea = SystemInformation.WorkingArea.Size;
				Size maxSize;

				// With no cached size, the floating toolbar may use the whole working area less a
				// 6-pixel frame and the caption.
				if ( cachedSize == Size.Empty )
				{
					maxSize = workingArea;
					maxSize.Width -= 6;
					maxSize.Height -= 6 + captionHeight;
				}
				else
				{
					maxSize = cachedSize;
					maxSize.Width = Math.Min( maxSize.Width + delta.Width, workingArea.Width - 6 );
					maxSize.Height = Math.Min( maxSize.Height + delta.Height, workingArea.Height - ( captionHeight + 6 ) );
				}

				// Each group of tools starts a new row.
				//
				ToolsCollection tools = this.toolbar.Tools;
				int rowCount = 0;
				bool hasVisibleTool = false;

				for ( int i = 0; i < tools.Count; i++ )
				{
					ToolBase tool = tools[i];

					// A row starts at the first visible tool and at every visible tool that begins
					// a group, so each group gets its own row.
					if ( tool.VisibleResolved && ( tool.IsFirstInGroupResolved || !hasVisibleTool ) )
					{
						rowCount++;
						hasVisibleTool = true;
					}
				}

				// With no visible tools, one row is still kept when the quick customize tool,
				// window buttons or system menu need space; otherwise the layout is empty.
				if ( rowCount == 0 )
				{
					if ( this.Toolbar.QuickCustomizeToolWidth > 0 
						|| null != this.Toolbar.CloseWindowTool 
						|| this.Toolbar.SystemMenuToolSize.Width > 0 )
					{
						rowCount = 1;
					}
					else
					{
						this.rows.Clear();
						return;
					}
				}

				RowMetrics[] rowMetrics = new RowMetrics[ rowCount ];
				int narrowestWidth = 0;
				int widestWidth = 0;
				int shortestHeight = 0;

				if ( !hasVisibleTool )
				{
					rowMetrics[0] = new RowMetrics( this, null );
					narrowestWidth = rowMetrics[0].NarrowestToolWidth;
					shortestHeight = rowMetrics[0].ShortestToolHeight;
					widestWidth = rowMetrics[0].WidestToolWidth;
				}
				else
				{
					int rowIndex = 0;
					bool foundVisibleTool = false;

					for ( int i = 0; i < tools.Count; i++ )
					{
						ToolBase tool = tools[i];

						if ( !tool.VisibleResolved || ( !tool.IsFirstInGroupResolved && foundVisibleTool ) )
							continue;

						foundVisibleTool = true;

						RowMetrics row = new RowMetrics( this, tool );
						rowMetrics[ rowIndex++ ] = row;

						narrowestWidth = narrowestWidth == 0 ? row.NarrowestToolWidth : Math.Min( narrowestWidth, row.NarrowestToolWidth );
						shortestHeight = shortestHeight == 0 ? row.ShortestToolHeight : Math.Min( shortestHeight, row.ShortestToolHeight );
						widestWidth = widestWidth == 0 ? row.WidestToolWidth : Math.Max( widestWidth, row.WidestToolWidth );
					}
				}

				int targetWidth = maxSize.Width;
				// The first pass uses at least the widest tool's width, so no single tool is ever
				// split across rows; later passes then trade width for height.
				this.ArrangeRows( rowMetrics, Math.Max( widestWidth, targetWidth ) );

				if ( delta.Height > 0 )
				{
					// Growing in height: narrow the toolbar until it is tall enough.
					//
					while ( targetWidth > widestWidth && this.Size.Height < maxSize.Height - shortestHeight / 2 )
					{
						// Each step narrows by the narrowest tool, but never below the widest
						// tool, so no tool would need to be split.
						targetWidth = Math.Max( widestWidth, targetWidth - narrowestWidth );
						this.ArrangeRows( rowMetrics, targetWidth );
					}
				}
				else if ( delta.Height < 0 )
				{
					// Shrinking in height: widen the toolbar until it is short enough.
					//
					while ( this.rows.Count > 1 && this.Size.Height >= maxSize.Height + shortestHeight / 2 )
					{
						targetWidth = Math.Min( SystemInformation.WorkingArea.Width - 6, targetWidth + narrowestWidth );
						this.ArrangeRows( rowMetrics, targetWidth );

						// The width is capped at the working area minus 6 pixels, and the loop
						// ends there to avoid spinning forever when the height cannot shrink
						// further.
						if ( targetWidth >= SystemInformation.WorkingArea.Width - 6 )
							break;
					}
				}

				Size size = this.Size;

				// If a row ended up wider than the target, the rows are laid out again at that
				// width plus one so every row fits it.
				if ( size.Width > targetWidth )
					this.ArrangeRows( rowMetrics, size.Width + 1 );
			}

			private void ArrangeRows( RowMetrics[] rowMetrics, int width )
			{
				this.rows.Clear();

				for ( int i = 0; i < rowMetrics.Length; i++ )
					rowMetrics[i].ArrangeTools( width );
			}

			internal ToolBase FindPreviousTool( ToolBase tool, bool activatableOnly, bool wrap )
			{
				if ( null == this.rows || this.rows.Count < 1 )
					return null;

				int offset = 0;
				ToolRow currentRow = null;

				for ( int i = this.rows.Count - 1; i >= 0; i-- )
				{
					ToolRow row = this.rows[i] as ToolRow;

					if ( null != tool )
					{
						// Rows are searched from the bottom; the row holding the tool is
						// remembered and skipped, and the rows above it are searched at the same
						// horizontal offset.
						if ( null == currentRow && row.ContainsTool( tool ) )
						{
							currentRow = row;
							offset = currentRow.GetToolOffset( tool );
							continue;
						}

						if ( null == currentRow )
							continue;
					}

					ToolBase target = row.GetToolAtOffset( offset, activatableOnly );

					if ( null != target )
						return target;
				}

				// With no match above, the search wraps once, starting with no tool so it begins
				// at the last row.
				if ( wrap && null != tool )
					return this.FindPreviousTool( null, activatableOnly, false );

				return null;
			}

			internal ToolBase FindNextTool( ToolBase tool, bool activatableOnly, bool wrap )
			{
				if ( null == this.rows || this.rows.Count < 1 )
					return null;

				int offset = 0;
				ToolRow currentRow = null;

				for ( int i = 0; i < this.rows.Count; i++ )
				{
					ToolRow row = this.rows[i] as ToolRow;

					if ( null != tool )
					{
						if ( null == currentRow && row.ContainsTool( tool ) )
						{
							currentRow = row;
							offset = currentRow.GetToolOffset( tool );
							continue;
						}

						if ( null == currentRow )
							continue;
					}

					ToolBase target = row.GetToolAtOffset( offset, activatableOnly );

					if ( null != target )
						return target;
				}

				// With no match below, the search wraps once, starting with no tool so it begins
				// at the first row.
				if ( wrap && null != tool )
					return this.FindNextTool( null, activatableOnly, false );

				return null;
			}

			internal ToolRow[] GetRows()
			{
				ToolRow[] result = new ToolRow[ this.rows.Count ];

				for ( int i = 0; i < this.rows.Count; i++ )
					result[i] = this.rows[i] as ToolRow;

				return result;
			}

			internal ToolRow GetLastOrNewRow()
			{
				if ( this.rows.Count > 0 )
					return this.rows[ this.rows.Count - 1 ] as ToolRow;

				return this.AddRow();
			}

			internal ToolRow AddRow()
			{
				ToolRow row = new ToolRow( this );
				this.rows.Add( row );
				return row;
			}

			internal Size Size
			{
				get
				{
					Size size = Size.Empty;
					ToolbarSettingsResolved settings = this.toolbar.SettingsResolved;

					for ( int i = 0; i < this.rows.Count; i++ )
					{
						ToolRow row = this.rows[i] as ToolRow;
						Size rowSize = row.Size;

						size.Height += rowSize.Height;
						size.Width = Math.Max( size.Width, rowSize.Width );

						if ( row.NeedsHorizontalSeparator )
							size.Height += UltraToolbar.horizontalSeparatorHeight;
					}

					// An empty layout still gets one default tool height so the toolbar never
					// collapses to zero.
					if ( size.Height == 0 )
						size.Height = ToolBase.DefaultHeight;

					// In customize mode an empty toolbar gets a default width so there is still
					// somewhere to drop tools.
					if ( size.Width == 0 && this.Toolbar.ToolbarsManager.Customizing )
						size.Width += ToolBase.DefaultWidth;

					size.Width += this.Toolbar.GrabHandleWidth + settings.PaddingLeftResolved + settings.PaddingRightResolved;
					size.Height += settings.PaddingTopResolved + settings.PaddingBottomResolved;

					if ( this.toolbar.GrabHandleWidth > 0 )
						size.Width += UltraToolbar.grabHandleSpacing;

					if ( this.toolbar.ToolbarsManager.Style == ToolbarStyle.Office2000 )
						size.Width += 2;

					if ( this.toolbar.DockedPosition != Infragistics.Win.UltraWinToolbars.DockedPosition.Floating )
					{
						UIElementBorderWidths borderWidths = 
							DrawUtility.CalculateBorderWidths( settings.BorderStyleDockedResolved, Border3DSide.All );

						// The extra 1 pixel for docked toolbars matches the same addition in
						// UltraToolbar.Width.
						size.Width += 1 + borderWidths.Left + borderWidths.Right;
						size.Height += borderWidths.Top + borderWidths.Bottom;
					}

					return size;
				}
			}

			internal UltraToolbar Toolbar
			{
				get
				{
					return this.toolbar;
				}
			}
		}

		#endregion ToolbarLayout

		#region RowMetrics

		internal sealed partial class RowMetrics
		{
			private ToolbarLayout layout = null;
			private ToolBase firstVisibleTool = null;
			private Size[] toolSizes = null;
			private ToolBase[] toolsInRow = null;
			private int narrowestToolWidth = 0;
			private int widestToolWidth = 0;
			private int shortestToolHeight = 0;
			private int tallestToolHeight = 0;

			internal RowMetrics( ToolbarLayout metrics, ToolBase firstVisibleTool )
			{
				this.layout = metrics;
				this.firstVisibleTool = firstVisibleTool;

				UltraToolbar toolbar = this.layout.Toolbar;
				ToolsCollection tools = toolbar.Tools;

				int toolCount = 0;
				// A null first tool gives IndexOf -1, which is clamped to 0 so the scan starts at
				// the beginning.
				int startIndex = Math.Max( 0, tools.IndexOf( firstVisibleTool ) );
				bool isLastRow = true;
				bool isFirstRow = true;

				// Count the visible tools of the group that starts with the first visible tool.
				//
				for ( int i = 0; i < tools.Count; i++ )
				{
					ToolBase tool = tools[i];

					if ( !tool.VisibleResolved )
						continue;

					// Finding any visible tool before the start index shows this is not the first
					// row; the index then jumps straight to the start.
					if ( i < startIndex )
					{
						isFirstRow = false;
						i = startIndex - 1;
						continue;
					}

					// The next group start ends this row, which also shows this is not the last
					// row.
					if ( tool.IsFirstInGroupResolved && tool != firstVisibleTool )
					{
						isLastRow = false;
						break;
					}

					toolCount++;
				}

				int extraToolCount = 0;
				int quickCustomizeWidth = 0;
				Size systemMenuSize = Size.Empty;
				Size windowToolSize = Size.Empty;

				// The system menu goes in the first row.
				//
				if ( isFirstRow )
				{
					systemMenuSize = toolbar.SystemMenuToolSize;

					if ( systemMenuSize.Width > 0 )
						extraToolCount++;
				}

				// The quick customize tool and the window buttons go in the last row.
				//
				if ( isLastRow )
				{
					quickCustomizeWidth = toolbar.QuickCustomizeToolWidth;

					if ( quickCustomizeWidth > 0 )
						extraToolCount++;

					if ( null != toolbar.CloseWindowTool )
					{
						windowToolSize = toolbar.CloseWindowTool.CalculateLogicalSizeOfToolInstance();
						extraToolCount++;

						if ( null != toolbar.RestoreWindowTool )
							extraToolCount++;

						if ( null != toolbar.MinimizeWindowTool )
							extraToolCount++;
					}
				}

				// The arrays hold the row's tools plus the system menu, quick customize tool and
				// window buttons, in that order, so the counts above must match the inserts below.
				this.toolSizes = new Size[ toolCount + extraToolCount ];
				this.toolsInRow = new ToolBase[ toolCount + extraToolCount ];

				int index = 0;

				if ( systemMenuSize.Width > 0 )
				{
					this.toolsInRow[0] = toolbar.ToolbarsManager.SystemMenu;
					this.toolSizes[0] = systemMenuSize;
					this.UpdateExtents( this.toolSizes[0] );
					index++;
				}

				for ( int i = startIndex; i < tools.Count; i++ )
				{
					ToolBase tool = tools[i];

					if ( !tool.VisibleResolved )
						continue;

					if ( tool.IsFirstInGroupResolved && tool != firstVisibleTool )
						break;

					this.toolsInRow[ index ] = tool;
					this.toolSizes[ index ] = tool.CalculateLogicalSizeOfToolInstance();
					// The logical height is kept, but the width is replaced by the resolved width,
					// which can differ from the logical one.
					this.toolSizes[ index ].Width = tool.WidthResolved;
					this.UpdateExtents( this.toolSizes[ index ] );
					index++;
				}

				int quickCustomizeIndex = -1;

				if ( quickCustomizeWidth > 0 )
				{
					this.toolsInRow[ index ] = toolbar.QuickCustomizeTool;
					quickCustomizeIndex = index;
					index++;
				}

				if ( windowToolSize.Width > 0 )
				{
					// The window buttons are added as minimize, restore, then close, all with the
					// close button's size.
					if ( null != toolbar.MinimizeWindowTool )
					{
						this.toolsInRow[ index ] = toolbar.MinimizeWindowTool;
						this.toolSizes[ index ] = windowToolSize;
						index++;
					}

					if ( null != toolbar.RestoreWindowTool )
					{
						this.toolsInRow[ index ] = toolbar.RestoreWindowTool;
						this.toolSizes[ index ] = windowToolSize;
						index++;
					}

					this.toolsInRow[ index ] = toolbar.CloseWindowTool;
					this.toolSizes[ index ] = windowToolSize;
					index++;

					this.UpdateExtents( windowToolSize );
				}

				// The quick customize tool is as tall as the tallest tool in the row.
				//
				if ( quickCustomizeIndex >= 0 )
				{
					this.toolSizes[ quickCustomizeIndex ].Width = quickCustomizeWidth;
					this.toolSizes[ quickCustomizeIndex ].Height = this.tallestToolHeight;
					this.UpdateExtents( this.toolSizes[ quickCustomizeIndex ] );
				}
			}

			private void UpdateExtents( Size size )
			{
				// Zero means no value has been recorded yet, so the first size seeds each extent;
				// a genuine zero-width tool is treated the same way.
				if ( this.narrowestToolWidth == 0 )
					this.narrowestToolWidth = size.Width;
				else
					this.narrowestToolWidth = Math.Min( this.narrowestToolWidth, size.Width );

				if ( this.shortestToolHeight == 0 )
					this.shortestToolHeight = size.Height;
				else
					this.shortestToolHeight = Math.Min( this.shortestToolHeight, size.Height );

				if ( this.widestToolWidth == 0 )
					this.widestToolWidth = size.Width;
				else
					this.widestToolWidth = Math.Max( this.widestToolWidth, size.Width );

				if ( this.tallestToolHeight == 0 )
					this.tallestToolHeight = size.Height;
				else
					this.tallestToolHeight = Math.Max( this.tallestToolHeight, size.Height );
			}

			internal int NarrowestToolWidth
			{
				get
				{
					return this.narrowestToolWidth;
				}
			}

			internal int ShortestToolHeight
			{
				get
				{
					return this.shortestToolHeight;
				}
			}

			internal Size SingleRowSize
			{
				get
				{
					Size size = Size.Empty;

					if ( null != this.toolSizes && this.toolSizes.Length > 0 )
					{
						for ( int i = 0; i < this.toolSizes.Length; i++ )
						{
							Size toolSize = this.toolSizes[i];
							size.Width += toolSize.Width;
							size.Height = Math.Max( size.Height, toolSize.Height );
						}
					}

					return size;
				}
			}

			internal int TallestToolHeight
			{
				get
				{
					return this.tallestToolHeight;
				}
			}

			internal int WidestToolWidth
			{
				get
				{
					return this.widestToolWidth;
				}
			}
		}

		#endregion RowMetrics

		#region ToolRow

		internal sealed class ToolRow
		{
			private ToolbarLayout layout = null;
			private Size size = Size.Empty;
			private ArrayList tools = null;
			private bool needsHorizontalSeparator = false;

			internal ToolRow( ToolbarLayout metrics )
			{
				this.layout = metrics;
				this.tools = new ArrayList( this.layout.Toolbar.Tools.Count );
			}

			internal bool ContainsTool( ToolBase tool )
			{
				if ( null == this.tools )
					return false;

				return this.tools.Contains( tool );
			}

			internal ToolBase GetToolAtOffset( int offset, bool activatableOnly )
			{
				if ( null == this.tools )
					return null;

				int position = 0;
				int candidateEnd = 0;
				ToolBase candidate = null;

				foreach ( ToolBase tool in this.tools )
				{
					// Group separators add 6 pixels between groups but never before the first
					// tool, matching GetToolOffset and AddTool.
					if ( position != 0 && tool.IsFirstInGroupResolved )
						position += UltraToolbar.groupSeparatorWidth;

					int width = tool.WidthResolved + this.layout.Toolbar.SettingsResolved.ToolSpacingResolved;

					if ( !activatableOnly || ( tool.CanActivate && tool.EnabledResolved ) )
					{
						if ( position + width > offset )
						{
							// Use the previous candidate if it is closer to the offset.
							//
							if ( position > offset && null != candidate && position - offset > offset - candidateEnd )
								return candidate;

							return tool;
						}

						candidate = tool;
						candidateEnd = position + width;
					}

					position += width;
				}

				// If no tool reaches the offset, the last activatable tool in the row is returned,
				// or null if there is none.
				return candidate;
			}

			internal int GetToolOffset( ToolBase tool )
			{
				if ( null == this.tools || null == tool )
					return 0;

				int position = 0;

				foreach ( ToolBase rowTool in this.tools )
				{
					if ( position != 0 && rowTool.IsFirstInGroupResolved )
						position += UltraToolbar.groupSeparatorWidth;

					if ( rowTool == tool )
						return position;

					position += rowTool.WidthResolved + this.layout.Toolbar.SettingsResolved.ToolSpacingResolved;
				}

				return 0;
			}

			internal ToolBase[] GetTools()
			{
				ToolBase[] result = new ToolBase[ this.tools.Count ];

				for ( int i = 0; i < this.tools.Count; i++ )
					result[i] = this.tools[i] as ToolBase;

				return result;
			}

			internal void AddTool( ToolBase tool, Size toolSize, bool needsSeparator )
			{
				this.needsHorizontalSeparator = this.needsHorizontalSeparator || needsSeparator;

				// Tool spacing is added after every tool, including the last, which makes row
				// widths slightly larger than the tools alone.
				this.size.Width += toolSize.Width + this.layout.Toolbar.SettingsResolved.ToolSpacingResolved;

				if ( this.tools.Count != 0 && tool.IsFirstInGroupResolved )
					this.size.Width += UltraToolbar.groupSeparatorWidth;

				this.size.Height = Math.Max( toolSize.Height, this.size.Height );
				this.tools.Add( tool );
			}

			internal bool NeedsHorizontalSeparator
			{
				get
				{
					return this.needsHorizontalSeparator;
				}
			}

			internal Size Size
			{
				get
				{
					return this.size;
				}
			}

			internal int ToolCount
			{
				get
				{
					return this.tools.Count;
				}
			}
		}

		#endregion ToolRow

		#region ToolbarConverter

		/// <summary>
		/// Type converter for the <see cref="UltraToolbar"/> that supports conversion to an <see cref="InstanceDescriptor"/>.
		/// </summary>
		public class ToolbarConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Returns whether this converter can convert the object to the specified type.
			/// </summary>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				if ( destinationType == typeof( InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// Converts the given value object to the specified type.
			/// </summary>
			public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
			{
				if ( destinationType == typeof( InstanceDescriptor ) )
				{
					// Designer code rebuilds a toolbar through the public key-only constructor;
					// other properties are written separately.
					ConstructorInfo ctor = typeof( UltraToolbar ).GetConstructor( new Type[] { typeof( string ) } );
					UltraToolbar toolbar = (UltraToolbar)value;

					return new InstanceDescriptor( ctor, new object[] { toolbar.Key }, false );
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}
		}

		#endregion ToolbarConverter
    }
}
