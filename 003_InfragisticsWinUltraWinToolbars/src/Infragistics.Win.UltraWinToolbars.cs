using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Shared;
namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolEnumerator Class

	/// <summary>
	/// A strongly typed enumerator class for ToolBase objects.
	/// </summary>
	public class ToolEnumerator : DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="tools">The collection to enumerate</param>
		public ToolEnumerator( ToolsCollectionBase tools ) : base( tools ) {}

		/// <summary>
		/// Returns the current ToolBase object in the collection.
		/// </summary>
        public new ToolBase Current
		{
			get
			{
				return (ToolBase)((System.Collections.IEnumerator)this).Current;
			}
		}
	}

	#endregion // ToolEnumerator Class

	#region RootToolsCollection Class

	/// <summary>
	/// Represents a collection of <see cref="ToolBase"/> derived tool objects at the root of a tool navigation tree.
	/// </summary>
	[Serializable()]
	public class RootToolsCollection : ToolsCollectionBase, ISerializable
	{
		/// <summary>
		/// Only the starting size of the list; the collection grows beyond it as needed.
		/// </summary>
		int initialCapacity = 70;

		#region Constructor
		internal RootToolsCollection( IToolsCollectionOwner owner ) : base( owner )
		{ }
		#endregion Constructor


		#region Constructor - deserialize

		/// <summary>
		/// Constructor used when deserializing an object.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object containing the information required to serialize the <see cref="RootToolsCollection"/>.</param>
		/// <param name="context">A <see cref="StreamingContext"/> object containing the source and destination of the serialized stream associated with the <see cref="RootToolsCollection"/>.</param>
		protected RootToolsCollection( SerializationInfo info, StreamingContext context ) : base( info, context ) 
		{ 
		}

		/// <summary>
		/// Populates a <see cref="SerializationInfo"/> object with the information needed to serialize the <see cref="RootToolsCollection"/>.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object containing the information required to serialize the <see cref="RootToolsCollection"/>.</param>
		/// <param name="context">A <see cref="StreamingContext"/> object containing the source and destination of the serialized stream associated with the <see cref="RootToolsCollection"/>.</param>
		void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			GetObjectData (info, context);
		}

		#endregion // Constructor - deserialize

		#region InitialCapacity

		/// <summary>
		/// Returns the capacity for the list. 
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{ 
                return this.initialCapacity;
			}

		}

		#endregion InitialCapacity

		#region Add

		/// <summary>
		/// Adds a tool to the collection.
		/// </summary>
		/// <param name="tool">The tool to be added to the collection</param>
		/// <returns>The 0-based index position where the tool was added to the collection.</returns>
		[EditorBrowsable(EditorBrowsableState.Always)]
		public override int Add( ToolBase tool ) 
		{
			return base.Add( tool );
		}

		#endregion // Add

		#region AddRange

		/// <summary>
		/// Adds an array of tools to the collection.
		/// </summary>
		/// <param name="tools">The array of tools to be added to the collection.</param>
		[EditorBrowsable(EditorBrowsableState.Always)]
		public override void AddRange( ToolBase[] tools ) 
		{
			base.AddRange( tools );
		}		

		#endregion // AddRange

		#region Clear

		/// <summary>
		/// Removes all tools from the collection.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Always)]
		public override void Clear() 
		{
			base.Clear();
		}

		#endregion // Clear

		#region Remove

		/// <summary>
		/// Removes the specified tool from the collection.
		/// </summary>
		/// <param name="tool">The object to remove from the collection.</param>
		[EditorBrowsable(EditorBrowsableState.Always)]
		public override void Remove( ToolBase tool ) 
		{
			base.Remove( tool );
		}

		#endregion // Remove

		#region RemoveAt	

		/// <summary>
		/// Removes the item at the specified index from the collection.
		/// </summary>
		/// <param name="index">The 0-based index position of the tool to remove.</param>
		[EditorBrowsable(EditorBrowsableState.Always)]
		public override void RemoveAt( int index ) 
		{
			base.RemoveAt( index );
		}

		#endregion // RemoveAt
	}

	#endregion // RootToolsCollection Class

	#region ToolsCollection

	/// <summary>
	/// Represents a collection of <see cref="ToolBase"/> derived tool objects.
	/// </summary>
	[Serializable()]
	public class ToolsCollection : ToolsCollectionBase, ISerializable
	{
		#region Constructor
		internal ToolsCollection( IToolsCollectionOwner owner ) : base( owner )
		{
			// A toolbar's collection is filled at creation in one of two ways: with its tearaway
			// owner's popup container tool, or with tools bumped from the root toolbars. Other
			// owners start empty.
			if ( this.OwnerIsToolbar )
			{
				UltraToolbar dock = this.Owner as UltraToolbar;

				if ( null != dock.TearawayToolOwner && 
					null != dock.TearawayToolOwner.UnderlyingTool &&
					dock.TearawayToolOwner.UnderlyingTool is PopupControlContainerToolBase )
				{
					// Add with the appendIndex set to -1 so the visibility
					// properties get properly initialized.
					// 
					this.AddHelper( dock.TearawayToolOwner, false, -1 );
				}
				else if ( dock.BumpedToolsOnly && null != dock.RootToolbars )
				{
					// Tools are collected in root toolbar order and then tool order, so the
					// resulting list keeps the order of the bumped tools across toolbars.
					foreach( UltraToolbar tempDock in dock.RootToolbars )
					{
						foreach( ToolBase tool in tempDock.Tools )
						{
							if ( tool.BumpedFromToolbar ) 
								// Add with the appendIndex set to -1 so the visibility
								// properties get properly initialized.
								// 
								this.AddHelper( tool, false, -1 );
						}
					}
				}
			}
		}
		#endregion Constructor

		#region Constructor - deserialize

		/// <summary>
		/// Constructor used when deserializing an object.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object containing the information required to serialize the <see cref="ToolsCollection"/>.</param>
		/// <param name="context">A <see cref="StreamingContext"/> object containing the source and destination of the serialized stream associated with the <see cref="ToolsCollection"/>.</param>
		protected ToolsCollection( SerializationInfo info, StreamingContext context ) : base( info, context ) 
		{ 
		}
		#endregion // Constructor - deserialize

		#region ISerializable.GetObjectData

		/// <summary>
		/// Populates a <see cref="SerializationInfo"/> object with the information needed to serialize the <see cref="ToolsCollection"/>.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object containing the information required to serialize the <see cref="ToolsCollection"/>.</param>
		/// <param name="context">A <see cref="StreamingContext"/> object containing the source and destination of the serialized stream associated with the <see cref="ToolsCollection"/>.</param>
		void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			GetObjectData( info, context );
		}

		#endregion // ISerializable implementation

		#region AddTool(string key)

		/// <summary>
		/// Adds a 'shared' <see cref="ToolBase"/> object.
		/// </summary>
		/// <param name="key">The key of the tool in the <see cref="ToolbarsManager.Tools"/> 'shared' collection to be added.</param>
		/// <returns>The object added to the collection if successful. This same object can be retrived using the tools' index or key from this collection.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="key"/> must be a valid key from the <see cref="ToolbarsManager.Tools"/> 'shared' collection</exception>
		/// <exception cref="InvalidOperationException">The owner of this tool must have a valid <see cref="ToolbarsManager"/>.</exception>
		public ToolBase AddTool(string key)
		{
			// The error message depends on the owner kind, so the caller learns whether the
			// toolbar, the popup menu or another owner is missing its manager.
			if ( null == this.ToolbarsManager)
			{
				if (this.OwnerIsToolbar)
				{
					throw new InvalidOperationException(ResourceStrings.GetString("LE_V2_Exception_85"));
				}
				else if (this.OwnerIsPopupMenu)
				{
					throw new InvalidOperationException(ResourceStrings.GetString("LE_V2_Exception_86"));
				}
				else
				{
					throw new InvalidOperationException(ResourceStrings.GetString("LE_V2_Exception_87"));
				}
			}

			// The key must already exist in the manager's shared Tools collection. This throws
			// ArgumentException, not ArgumentNullException.
			if ( false == this.ToolbarsManager.Tools.Exists(key) )
				throw new System.ArgumentException(ResourceStrings.GetString("LER_Exception_10", key));

			// The shared tool instance from the manager is passed to Add, and the entry at the
			// returned index is handed back to the caller.
			return this[ this.Add( this.ToolbarsManager.Tools[key] ) ];
		}
		
		#endregion AddTool

		#region AddToolRange
			
		/// <summary>
		/// Adds a range of 'shared' <see cref="ToolBase"/> objects to the collection.
		/// </summary>
		/// <param name="keys">Array of keys of the tools in the <see cref="ToolbarsManager.Tools"/> 'shared' collection to be added.</param>
		/// <exception cref="ArgumentNullException"><paramref name="keys"/> must specify valid keys from the <see cref="ToolbarsManager.Tools"/> 'shared' collection</exception>
		public void AddToolRange(string[] keys)
		{
			// Keys are added one at a time. If a key fails, the tools added before it remain in
			// the collection.
			foreach (string key in keys)
				this.AddTool(key);
		}
		
		#endregion AddToolRange

		#region InsertTool

		/// <summary>
		/// Inserts a 'shared' <see cref="ToolBase"/> object into the collection at the given index position.
		/// </summary>
		/// <param name="index">The index position where the tool is to be inserted.</param>
		/// <param name="key">The key of the tool in the <see cref="ToolbarsManager.Tools"/> 'shared' collection to be inserted.</param>
		/// <returns>The inserted <see cref="ToolBase"/> object.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="key"/> must be a valid key from the <see cref="ToolbarsManager.Tools"/> 'shared' collection</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="index"/> must be between 0 and the number of items in the collection.</exception>
		public ToolBase InsertTool(int index, string key)
		{
			if ( null == this.ToolbarsManager)
			{
				if (this.OwnerIsToolbar)
				{
					throw new InvalidOperationException(ResourceStrings.GetString("LE_V2_Exception_85"));
				}
				else if (this.OwnerIsPopupMenu)
				{
					throw new InvalidOperationException(ResourceStrings.GetString("LE_V2_Exception_86"));
				}
				else
				{
					throw new InvalidOperationException(ResourceStrings.GetString("LE_V2_Exception_87"));
				}
			}

			if ( false == this.ToolbarsManager.Tools.Exists(key) )
				throw new System.ArgumentException(ResourceStrings.GetString("LER_Exception_10", key));

			// The third argument to InsertAt is true here, while the constructor adds tools with
			// AddHelper(..., false, -1).
			return this[ this.InsertAt( this.ToolbarsManager.Tools[key], index, true ) ];
		}

		#endregion InsertTool

		#region InsertToolRange
			
		/// <summary>
		/// Inserts a range of 'shared' <see cref="ToolBase"/> objects into the collection at the specified index.
		/// </summary>
		/// <param name="index">The index position where the tools are to be inserted.</param>
		/// <param name="keys">Array of keys of the tools in the <see cref="ToolbarsManager"/> 'shared' collection to be inserted.</param>
		/// <exception cref="ArgumentNullException"><paramref name="keys"/> must specify valid keys from the <see cref="ToolbarsManager.Tools"/> 'shared' collection</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="index"/> must be between 0 and the number of items in the collection.</exception>
		public void InsertToolRange(int index, string[] keys)
		{
			foreach (string key in keys)
				this.InsertTool(index++, key);
		}
		
		#endregion InsertToolRange	

		#region Clear

		/// <summary>
		/// Removes all items from the collection.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Always)]
		public override void Clear() 
		{
			base.Clear();
		}

		#endregion // Clear

		#region Remove

		/// <summary>
		/// Removes the specified tool from the collection.
		/// </summary>
		/// <param name="tool">The object to remove from the collection.</param>
		[EditorBrowsable(EditorBrowsableState.Always)]
		public override void Remove( ToolBase tool ) 
		{
			base.Remove( tool );
		}

		#endregion // Remove

		#region RemoveAt	

		/// <summary>
		/// Removes the item at the specified index from the collection.
		/// </summary>
		/// <param name="index">The 0-based index position of the tool to remove.</param>
		[EditorBrowsable(EditorBrowsableState.Always)]
		public override void RemoveAt( int index ) 
		{
			base.RemoveAt( index );
		}

		#endregion // RemoveAt

		#region GetNextTool

		/// <summary>
		/// Returns the tool after the given one in keyboard order: the optional system menu, then
		/// the tools in list order, then the optional quick customize tool. Pass null to get the
		/// first stop. The three skip flags filter out hidden, disabled or unactivatable, and not
		/// recently used tools. It returns null when nothing qualifies and wrap is off.
		/// </summary>
		internal ToolBase GetNextTool( ToolBase tool, bool skipInvisible, bool skipDisabled, bool skipRU, bool wrap )
		{
			// -1 means "no current tool". The search then starts before the first tool, where the
			// system menu, if shown, comes first.
			int start = -1;

			if ( null != tool )
			{
				// The system menu sits before index 0, so the tool after it is found by scanning
				// from the first tool in the list.
				if ( tool is SystemMenuHandler )
					start = 0;
				else if ( tool is QuickCustomizeTool2 )
				{
					// The quick customize tool is the last stop, so moving forward from it can
					// only wrap to the start. Without wrap there is no next tool.
					if ( wrap )
						return this.GetNextTool( null, skipInvisible, skipDisabled, skipRU, false );
					else
						return null;
				}
				else
					start = this.IndexOf(tool) + 1;

			}

			UltraToolbar dock = this.Owner as UltraToolbar;

			if ( start < 0 )
			{
				if ( dock != null && dock.ShowSystemMenu )
					return this.ToolbarsManager.SystemMenu;

				start = 0;
			}

			for( int i = start; i < this.Count; i++ )
			{
				// A tool is skipped if it fails any of the filters that are turned on, so with all
				// three flags set a tool must be visible, enabled, able to activate and recently
				// used.
				if ( skipInvisible && ! this[i].VisibleResolved )
					continue;

				if ( skipDisabled && (!this[i].EnabledResolved || !this[i].CanActivate) )
					continue;

				if ( skipRU && !this[i].RecentlyUsedResolved )
					continue;

				return this[i];
			}

			// This is reached only when no tool at or after start qualifies. The quick customize
			// tool then acts as the stop after the last real tool.
			if ( null != dock && dock.ShowQuickCustomizeTool )
				return dock.QuickCustomizeTool;

			// Wrapping restarts from the top only when the search began past index 0; a search
			// that already started at 0 has covered every tool, so recursing again would only
			// repeat it. The recursive call passes wrap=false, so it recurses at most once.
			return ( wrap && start > 0 ) ? this.GetNextTool( null, skipInvisible, skipDisabled, skipRU, false ) : null;
		}

		#endregion // GetNextTool

		#region GetPreviousTool

		/// <summary>
		/// This mirrors GetNextTool in reverse order. Pass null to get the last stop.
		/// </summary>
		internal ToolBase GetPreviousTool( ToolBase tool, bool skipInvisible, bool skipDisabled, bool skipRU, bool wrap )
		{
			// With no current tool the scan starts at the last tool, unless the quick customize
			// tool is shown; that is returned first because it is the last stop.
			int start = this.Count - 1;

			UltraToolbar dock = this.Owner as UltraToolbar;

			if ( null != tool )
			{

				// The system menu is the first stop, so moving back from it can only wrap to the
				// end. Without wrap there is no previous tool.
				if ( tool is SystemMenuHandler )
				{
					if ( wrap )
						return this.GetPreviousTool( null, skipInvisible, skipDisabled, skipRU, false );
					else
						return null;
				}
				else if ( ! ( tool is QuickCustomizeTool2 ) )
					start = this.IndexOf(tool) - 1;
			}
			else if ( dock != null && dock.ShowQuickCustomizeTool ) 
				return dock.QuickCustomizeTool;


			for( int i = start; i >= 0; i-- )
			{
				if ( skipInvisible && ! this[i].VisibleResolved )
					continue;

				if ( skipDisabled && (!this[i].EnabledResolved || !this[i].CanActivate) )
					continue;

				if ( skipRU && !this[i].RecentlyUsedResolved )
					continue;

				return this[i];
			}

			// The system menu is the stop before index 0 and is reached only when no earlier tool
			// qualifies.
			if ( null != dock && dock.ShowSystemMenu )
				return this.ToolbarsManager.SystemMenu;

			// Wrapping restarts from the end only when the search began before the last index; a
			// search from Count-1 has covered every tool already. The recursive call passes
			// wrap=false, so it recurses at most once.
			return ( wrap && start < this.Count - 1) ? this.GetPreviousTool( null, skipInvisible, skipDisabled, skipRU, false ) : null;
		}

		#endregion // GetPreviousTool
	}

	#endregion // ToolsCollection

	#region MergedToolsCollection

	/// <summary>
	/// Represents a collection of <see cref="ToolBase"/> derived tool objects.
	/// </summary>
	[Serializable()]
	public class MergedToolsCollection : ToolsCollectionBase, ISerializable
	{
		#region Constructor
		internal MergedToolsCollection( IToolsCollectionOwner owner ) : base( owner )
		{
		}
		#endregion Constructor

		#region Constructor - deserialize

		/// <summary>
		/// Constructor used when deserializing an object.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object containing the information required to serialize the <see cref="MergedToolsCollection"/>.</param>
		/// <param name="context">A <see cref="StreamingContext"/> object containing the source and destination of the serialized stream associated with the <see cref="MergedToolsCollection"/>.</param>
		protected MergedToolsCollection( SerializationInfo info, StreamingContext context ) : base( info, context ) 
		{ 
		}
		#endregion // Constructor - deserialize

		#region ISerializable.GetObjectData

		/// <summary>
		/// Populates a <see cref="SerializationInfo"/> object with the information needed to serialize the <see cref="MergedToolsCollection"/>.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object containing the information required to serialize the <see cref="MergedToolsCollection"/>.</param>
		/// <param name="context">A <see cref="StreamingContext"/> object containing the source and destination of the serialized stream associated with the <see cref="MergedToolsCollection"/>.</param>
		void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			GetObjectData( info, context );
		}

		#endregion // ISerializable implementation



		#region Public Methods

		internal ArrayList CloneList()
		{
			// This is a shallow copy. The new list holds the same tool objects, so changes to the
			// copy do not alter this collection, but changes to the tools do.
			return this.List.Clone() as ArrayList;
		}

		#endregion

		#region GetTool

		internal ToolBase this[ string keyLowercaseInterned, ToolTypeId toolType ]
		{
			get
			{
				for ( int i = 0; i < this.Count; i++ )
				{
					ToolBase tool = this[i];

					// Keys are compared by reference, so the caller must pass a string that has
					// been lowercased and interned. An equal but separate string instance will not
					// match. Both the key and the tool type must match, so tools that share a key
					// but differ in type are kept apart.
					if ( 
						object.ReferenceEquals( tool.KeyLowercaseInterned, keyLowercaseInterned )
						&& tool.UnderlyingToolTypeID == toolType
						)
						return      tool;
				}


                // Null means no tool has both this key and this type. It is not an error.
                return null;
			}
		}

		#endregion // GetTool
	}

	#endregion // MergedToolsCollection

	#region ToolSeparatorUIElement Class

	/// <summary>
	/// Represents a UIElement for a seperator.
	/// </summary>	
	public class ToolSeparatorUIElement : UIElement
	{
		private bool vertical;
		private ToolbarStyle _style;

		/// <summary>
		/// Initializes a new instance of the ToolSeperatorUIElement class. 
		/// </summary>
		/// <param name="parentElement">An element that serves as the parent for this element</param>
		public ToolSeparatorUIElement( UIElement parentElement ) : base( parentElement )
		{}


		/// <summary>
		/// Draws the backcolor for the element.
		/// </summary>
		/// <param name="drawParams">Indicates the relevant paramaters regarding what is to be drawn as well as what classes and methods should be used to do so.
		/// </param>
		protected override void	DrawBackColor( ref	UIElementDrawParams drawParams )
		{
		}


		/// <summary>
		/// Draws an element's borders.
		/// </summary>
		/// <param name="drawParams">
		/// Includes the Graphics object used for drawing as well as paramaters
		/// used to control shared behavior
		/// </param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			Point pt1 = Point.Empty;
			Point pt2 = Point.Empty;

			if ( vertical )
			{
				// The vertical line runs through the middle of the rect, 1px left of centre and
				// 1px in from top and bottom. For example, Left 10 and Width 6 gives X=12.
				pt1.X = rect.Left + rect.Width / 2 - 1;
				pt1.Y = rect.Top + 1;
				pt2.X = pt1.X;
				pt2.Y = rect.Bottom - 1;
			}
			else
			{
				pt1.X = rect.Left+1;
				// For example, Top 20 and Height 8 gives Y=23. The line stops 1px short of each
				// end.
				pt1.Y = rect.Top + rect.Height / 2 - 1;
				pt2.X = rect.Right-1;
				pt2.Y = pt1.Y;
			}

			if ( this.Style == ToolbarStyle.Office2000 )
			{
				// In the Office2000 style the separator is drawn as two lines: a dark one, then a
				// light one offset 1px right or down, which gives an etched look.
				Pen  bottomRightBorderPen			= drawParams.GetPen( DrawCache.PenType.Office2000ButtonBottomRightBorders, SystemColors.ControlDark );
				Pen  topLeftBorderPen				= drawParams.GetPen( DrawCache.PenType.Office2000ButtonPressedBorders, SystemColors.ControlLightLight );

				drawParams.Graphics.DrawLine( bottomRightBorderPen, pt1, pt2 );

				if ( vertical )
				{
					pt1.X += 1;
					pt2.X += 1;
				}
				else
				{
					pt1.Y += 1;
					pt2.Y += 1;
				}

				drawParams.Graphics.DrawLine( topLeftBorderPen, pt1, pt2 );
			}
			else
			{
				Pen  buttonBorderPen				= drawParams.GetPen( DrawCache.PenType.InvalidPen, SystemColors.ControlDark );

				drawParams.Graphics.DrawLine( buttonBorderPen, pt1, pt2 );
			}
		}

		/// <summary>
		/// Protected method to do custom drawing on the area of the element
		/// where the image goes
		/// </summary>
		/// <param name="drawParams">
		/// Includes the Graphics object used for drawing as well as paramaters
		/// used to control shared behavior
		/// </param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Returns the style of the tool
		/// </summary>
		internal ToolbarStyle Style
		{
			get
			{
				return _style;
			}
		}

		/// <summary>
		/// Returns a boolean indicating if this seperator is vertical or horizontal
		/// </summary>
		public bool Vertical
		{
			get
			{
				return vertical;
			}
		}

		/// <summary>
		/// Initializes the element
		/// </summary>
		/// <param name="vertical">Indicates whether the the seperator is vertical</param>
		/// <param name="style">Indicates the ToolbarStyle</param>
		protected internal void Initialize( bool vertical, ToolbarStyle style )
		{
			this.vertical = vertical;
			this._style = style;
		}

	}
	#endregion // ToolSeparatorUIElement Class

    #region ToolTypeId

    internal sealed class ToolTypeId
    {
        private static ArrayList toolTypes = null;

        private string typeAsString = null;
        private Type type = null;
        private int index;

        private ToolTypeId(Type type, int index)
        {
            this.type = type;
            this.index = index;
        }

        private ToolTypeId(string typeAsString, int index)
        {
            this.typeAsString = typeAsString;
            this.index = index;
        }
    
        internal static ToolTypeId GetByName(string toolType)
        {
            // Synchronize the access to the 'toolTypes' array.
            //
            lock (typeof(ToolTypeId))
            {
                int x;
                // Names are compared against ToString(), which is the stored name if one is set,
                // otherwise the type's full name. An unknown name is registered without a Type, to
                // be bound later by GetByType.
                for (x = 0; x < ToolTypes.Count; x++)
                {
                    if (toolType.Equals(ToolTypes[x].ToString()))
                        return ToolTypes[x] as ToolTypeId;
                }

                // This type must not be in our array already, so add it.
                //
                ToolTypeId typeID = new ToolTypeId(toolType, ToolTypes.Count);
                ToolTypes.Add(typeID);
                return typeID;
            }
        }

        internal static ToolTypeId GetByType(Type type)
        {
            if (type == null)
                return null;

            // Synchronize the access to the 'toolTypes' array.
            //
            lock (typeof(ToolTypeId))
            {
                int x;
                ToolTypeId typeInfo;
                bool stringCheckNeeded = false;

                for (x = 0; x < ToolTypes.Count; x++)
                {
                    typeInfo = ToolTypes[x] as ToolTypeId;
                    // A match on Type wins at once. The string pass runs only if some entry was
                    // registered by name alone.
                    if (typeInfo.Type == type)
                        return typeInfo;
                    else if (typeInfo.Type == null)
                        stringCheckNeeded = true;
                }

                string typeAsString = null;
                if (stringCheckNeeded)
                {
                    // We should also check the type strings.
                    //
                    typeAsString = type.ToString();
                    for (x = 0; x < ToolTypes.Count; x++)
                    {
                        typeInfo = ToolTypes[x] as ToolTypeId;
                        // A name-only entry is bound to this Type in place, so it keeps its Index
                        // and ids handed out earlier stay valid.
                        if (typeInfo.Type == null && typeAsString.Equals(typeInfo.ToString()))
                        {
                            typeInfo.SetType(type);
                            return typeInfo;
                        }
                    }
                }

                // This type must not be in our array already, so add it.
                //
                ToolTypeId typeID = new ToolTypeId(type, ToolTypes.Count);
                // The name is cached only when it was already computed for the string check.
                if (typeAsString != null)
                    typeID.SetTypeName(typeAsString);

                ToolTypes.Add(typeID);
                return typeID;
            }
        }

        static private ArrayList ToolTypes
        {
            get
            {
                if (toolTypes == null)
                {
                    toolTypes = new ArrayList(20);
                    int index = 0;
                    // NOTE - The order of these should be kept in alphabetical order
                    toolTypes.Add(new ToolTypeId(typeof(ButtonTool), index++));
                    toolTypes.Add(new ToolTypeId(typeof(ComboBoxTool), index++));
                    toolTypes.Add(new ToolTypeId(typeof(ControlContainerTool), index++));
                    toolTypes.Add(new ToolTypeId(typeof(FontListTool), index++));
                    toolTypes.Add(new ToolTypeId(typeof(LabelTool), index++));
                    toolTypes.Add(new ToolTypeId(typeof(ListTool), index++));
                    toolTypes.Add(new ToolTypeId(typeof(MdiWindowListTool), index++));
                    toolTypes.Add(new ToolTypeId(typeof(PopupColorPickerTool), index++));
                    toolTypes.Add(new ToolTypeId(typeof(PopupControlContainerTool), index++));
                    toolTypes.Add(new ToolTypeId(typeof(PopupMenuTool), index++));
                    toolTypes.Add(new ToolTypeId(typeof(StateButtonTool), index++));
                    toolTypes.Add(new ToolTypeId(typeof(TextBoxTool), index++));
                }

                return toolTypes;
            }
        }
        internal int Index
        {
            get
            {
                return this.index;
            }
        }

        internal Type Type
        {
            get
            {
                return this.type;
            }
        }

        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        internal void SetType(Type type)
        {
            this.type = type;
        }

        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        internal void SetTypeName(String type)
        {
            this.typeAsString = type;
        }

        public override string ToString()
        {
            // When neither the name nor the Type is set this throws; both constructors set one of
            // them.
            if (this.typeAsString != null)
                return this.typeAsString;
            else
                return this.type.ToString();
        }
    }

    #endregion ToolTypeId

	#region ToolbarsLicenseAttribute

	/// <summary>
	/// ToolbarsLicenseAttribute
	/// </summary>
	[ AttributeUsage( AttributeTargets.Class ) ]
	internal sealed class ToolbarsLicenseAttribute : UltraLicenseAttributeBase
	{
        /// <summary>
        /// Shared by every instance of the attribute and returned as the same array each time, so
        /// callers must not change it.
        /// </summary>
        private static UltraProductInfoBase[] productInfo = { 
			new UltraProductInfo( "UltraWinToolbars", "Infragistics.UltraWinToolbars.NET", "3701", new Guid( "{44CDE099-C38C-4D95-9C60-8F735DFD41D6}" ), true, (byte)1, (byte)0 )
			, new UltraProductInfo( "UltraWinSuite", "Infragistics.UltraWinSuite.NET", "8102", new Guid( "{45D15D75-8828-4224-B4BB-15C6F3144D34}" ), true, (byte)2, (byte)0 )
			, new UltraProductInfo( "NetAdvantage Suite", "Infragistics.NET.Advantage", "8403", new Guid( "{2353EDA0-6995-4113-807F-9EB2D7E31649}" ), true, (byte)2, (byte)0 )
		};

		internal ToolbarsLicenseAttribute( string componentName ) : base( componentName ) { }


		/// <summary>
		/// Array of UltraProductInfo components licensed using this license attribute.
		/// </summary>
		public override UltraProductInfoBase[] LicensedWithProducts
		{
			get
			{
				return productInfo;
			}
		}
	}

	#endregion // ToolbarsLicenseAttribute
}
