using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	#region PopupToolBase Class

	/// <summary>
	/// Base class that encapsulates common behavior for tools that, when clicked, will display a popup.
	/// </summary>
	/// <remarks>
    /// <para class="body">
    /// Popup tools are tools that, when clicked, will display a popup window with contents that define the available commands for the tool. If your applcation has a menu bar, you may have noticed that when you click on a command in the menus, the popup will display additional commands beneath it. Smart tags are another example of popup tools, they are represented with a little button-like element that will display the smart tag options when clicked.
    /// </para>
    /// <para class="body">
    /// When you create a popup tool, it has attached to it a toolbar that is automatically displayed when a user clicks on the tool. That toolbar will contain additional tools that are accessible through <see cref="Infragistics.Win.UltraWinToolbars.PopupToolBase.PopupToolbar"/> property.
    /// </para>
	/// </remarks>
	public abstract class PopupToolBase : ToolBase
    {
        #region Private Members

		private bool isSubMenuAnimationActive = true;
		private MenuAgentBase popupHelper = null;
		private UltraToolbar popupToolbar = null;
		private PopupSharedProps serializedProps = null;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Creates a new <see cref="PopupToolBase"/> instance.
        /// </summary>
        /// <param name="key">Unique key for this tool.</param>
		public PopupToolBase( string key ) : base( key ) { }

        /// <summary>
        /// Create a new <see cref="PopupToolBase"/> instance during deserialization.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The serialization info.</param>
        protected PopupToolBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
			// Only DropDownArrowStyle is read here. It lands in SerializedProps because the shared
			// props slot is not reachable until the tool joins a collection, and Initialize moves
			// it across later.
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
                    case "DropDownArrowStyle":
                        // The current arrowStyle, which starts as DefaultDropDownArrowStyle, is
                        // handed in as the fallback when the entry cannot be read.
                        this.SerializedProps.arrowStyle = (DropDownArrowStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DropDownArrowStyle), this.SerializedProps.arrowStyle);
                        break;
				}
			}
        }
        #endregion Constructor

        #region Base Overrides

        #region CalculateLogicalSizeOfToolInstance
        /// <summary>
        /// Returns the logical size of this tool when it's instrinic to its container.
		/// </summary>
		/// <returns></returns>
		/// <seealso cref="CalculateLogicalSizeOfToolInstance"/>
		protected internal override Size CalculateLogicalSizeOfToolInstance( ) 
		{
			// Only toolbar-owned instances are measured. Menu-owned and unowned instances both
			// fall back to DefaultSize.
			if ( this.OwnerIsToolbar )
			{
				Size arrowSize = Size.Empty;
				Size captionSize = Size.Empty;
				Size arrowElementSize = Size.Empty;

				UltraToolbar owningToolbar = this.OwningToolbar;

				if ( this.DisplayDropDownArrow )
				{
					// The arrow glyph is measured at the image size the toolbar resolves to, so
					// the arrow width follows the large or small image setting.
					arrowElementSize = ToolbarsManager.GetArrowImage( 
						ArrowUIElement.ArrowOrientation.Down, 
						ToolbarsManager.UseLargeImagesOnToolbarResolved ? ArrowUIElement.ArrowSize.ExtraLarge : ArrowUIElement.ArrowSize.Small ).Size;
				}

				// Segmented arrows and image-bearing instances are measured the way a ButtonTool
				// is, and then widened by the arrow segment.
				if ( this.DisplayDropDownArrowSegmented || this.InstanceDisplaysImage  )
				{
					Size size = ButtonTool.CalculateToolDisplaySize( this );

					// add in the width of the arrow element
					if ( this.DisplayDropDownArrow )
						size.Width += arrowElementSize.Width + (2 * ToolBase.ContentPadding);

					// The sizing above assumes a horizontal toolbar. A vertical toolbar swaps
					// width and height.
					if ( owningToolbar.IsVertical )
						size = new Size( size.Height, size.Width );
								
					return size;
				}
				else
				{
					// This branch runs only when the earlier test failed, which means
					// InstanceDisplaysImage is false here. arrowSize therefore stays empty in
					// practice.
					if ( InstanceDisplaysImage )
					{
						// If this is a vertical toolbar then flip the image size dimenions.
						if ( owningToolbar.IsVertical )
						{
							arrowSize.Width		= ToolbarsManager.ImageSizeToolbarResolved.Height;
							arrowSize.Height	= ToolbarsManager.ImageSizeToolbarResolved.Width;
						}
						else
						{
							arrowSize.Width		= ToolbarsManager.ImageSizeToolbarResolved.Width;
							arrowSize.Height	= ToolbarsManager.ImageSizeToolbarResolved.Height;
						}
			
					}

					if ( InstanceDisplaysText )
					{
						captionSize = this.GetAppearanceTextSize( );
					}

					// Content is never narrower or shorter than DefaultSize. Padding and edge
					// margin are then added on both sides.
					int width	= Math.Max( this.DefaultSize.Width,  arrowSize.Width  + captionSize.Width ) + ( 2 * ToolBase.ContentPadding ) + ( 2 * ToolBase.EdgeMargin );
					int height  = Math.Max( this.DefaultSize.Height, captionSize.Height ) + ( 2 * ToolBase.ContentPadding ) + ( 2 * ToolBase.EdgeMargin );

					// The arrow is added after the Max so it always widens the tool, even when
					// DefaultSize won.
					if ( this.DisplayDropDownArrow )
						width = width + arrowElementSize.Width  + ( 2 * ToolBase.ContentPadding );

					return new Size( width, height );
				}
			}
			else if ( this.OwnerIsNull )
			{
				return this.DefaultSize;
			}
			else
			{
				return this.DefaultSize;
			}
		}
		#endregion //CalculateLogicalSizeOfToolInstance

		#region CanSetDisplayStyle - Overridden

		/// <summary>
		/// Indicates if <see cref="ToolBase.DisplayStyle"/> can be set to a value other than 	<b>Image</b>, 
		/// <b>Text</b> or <b>ImageAndText</b>.
		/// </summary>
		/// <seealso cref="ToolBase.DisplayStyle"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		protected internal override bool CanSetDisplayStyle
		{
			// Returning true lets DisplayStyle take values beyond Image, Text and ImageAndText for
			// every popup tool.
			get{ return true; }
		}


		#endregion //CanSetDisplayStyle

		#region DrawAsActive - Overridden

		/// <summary>
		/// If the tool is displayed on a toolbar, returns true if the tool should be drawn as active. Returns <b>false</b> for
		/// popup tools on a toolbar while open.
		/// </summary>
		/// <seealso cref="DrawAsPressed"/>
		protected internal override bool DrawAsActive
		{
			get
			{
				// While the drop-down of a toolbar instance is open, the active highlight is
				// suppressed so the open state is drawn instead.
				if ( this.IsOpen && this.OwnerIsToolbar )
					return false;

				return base.DrawAsActive;
			}
		}

		#endregion // DrawAsActive

        #region GetObjectData
        /// <summary>
		/// This member overrides <see cref="ToolBase.GetObjectData"/>.
		/// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
		protected override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData( info, context );

			// The style is written only for root tools whose style differs from the default. The
			// deserializing constructor keeps the default when the entry is absent.
			if ( this.ShouldSerializeDropDownArrowStyle() )
				Utils.SerializeProperty(info, "DropDownArrowStyle", this.DropDownArrowStyle);
		}
        #endregion GetObjectData
       
        #region GetToolbarUIElement
        /// <summary>
		/// Creates a UIElement for this instance of this tool.
		/// </summary>
		/// <param name="tool">The tool instance for which to create the UIElement.</param>
		/// <param name="parentElement">The parent element for the UIElement being created.</param>
		/// <param name="previousElement">The previously cached UIElement may be passed in if recycling is desired. May be null.</param>
		/// <param name="drawAsActive">True if the element should be drawn as active (highlited).</param>
		/// <param name="drawAsPressed">True if the element should be drawn as pressed down.</param>
		/// <returns>A UIElement.</returns>
		protected override UIElement GetToolbarUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			PopupToolUIElement arrowElement = null;
			// An element is recycled only when its type is exactly PopupToolUIElement. Instances
			// of derived element types are rebuilt rather than reused.
			if ( previousElement != null &&
				previousElement.GetType() == typeof( PopupToolUIElement ) )
				arrowElement = previousElement as PopupToolUIElement;

			if ( arrowElement == null )
				arrowElement = new PopupToolUIElement(parentElement, tool);
			else
				arrowElement.SetTool(tool);

			return arrowElement;
		}
		#endregion GetToolbarUIElement
        
        #region GetToolbarUIElementType
        /// <summary>
		/// Returns the UIElement type that is expected to be generated 
		/// by <see cref="GetToolbarUIElement"/>
		/// </summary>
		/// <returns>PopupToolUIElement or a derived type.</returns>
		/// <seealso cref="GetToolbarUIElement"/>
		protected internal override Type GetToolbarUIElementType()
		{
			return typeof( PopupToolUIElement );
		}
		#endregion GetToolbarUIElementType

        #region Initialize
        /// <summary>
		/// Called when the tool instance is initially added to the parent collection. This method is
		/// not called until the tool is added to a collection and any associated instances are added
		/// to the appropriate property pages or associated collections.
		/// </summary>
		/// <param name="parentCollection">The current collection that contains this tool</param>
		protected internal override void Initialize( ToolsCollectionBase parentCollection )
		{
			base.Initialize( parentCollection );

			// This applies the style read by the deserializing constructor. Clearing it afterwards
			// means a second Initialize call cannot overwrite later changes.
			if (serializedProps != null)
			{
                // apply the serialization data.
				this.ExtraSharedProps.DropDownArrowStyle = this.serializedProps.arrowStyle;
				this.serializedProps = null;
			}
		}
		#endregion Initialize

        #region InitializeFrom
        /// <summary>
        /// Initializes all the settable properties of this object
        /// using another obeject of the same type
        /// <param name="sourceTool">The source to copy settings from</param>
        /// <param name="cloneNewInstance">Indictes if this is a new instance of the source tool.</param> 
        /// </summary>
        protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
		{
			base.InitializeFrom (sourceTool, cloneNewInstance);
			
			// initialize over our own data
			PopupToolBase popupTool = sourceTool as PopupToolBase;

			// The arrowStyle field is set directly. This skips the key validation and change
			// notification that the DropDownArrowStyle setter performs.
			if ( !cloneNewInstance )
				this.ExtraSharedProps.arrowStyle = ((PopupToolBase)sourceTool).ExtraSharedProps.DropDownArrowStyle;
			
		}
		#endregion InitializeFrom

		#region OnEnterKeyPressed - Overridden

		/// <summary>
		/// Invoked when the tool has been activated using the keyboard and the enter key was pressed. 
		/// This method will be called only if the tool has the focus as a result of a KeyDown or KeyUp
		/// UltraToolbarsManager event or if it is within a popup menu. Returns true to indicate the
		/// event was handled.
		/// </summary>
		/// <returns>True if the keyboard event was handled.</returns>
		protected internal override bool OnEnterKeyPressed()
		{
			// just perform a click on the tool
			this.OnToolClick( );

			// The key press always counts as handled, even when the click opened nothing.
			return true;
		}

		#endregion // OnEnterKeyPressed

		#region OnToolClick

		/// <summary>
		/// Called when a tool is clicked by the end user.
		/// </summary>
		protected internal override void OnToolClick( )
		{
			// On a toolbar, a segmented tool fires its own click instead of dropping down. The
			// arrow segment opens the list by another path.
			if ( this.DropDownArrowStyleResolved == DropDownArrowStyle.Segmented && this.OwnerIsToolbar )
			{
				base.OnToolClick( );
				 return;
			}

			// display the popup if it currently is closed and enabled.
			if ( this.IsOpen == false && this.EnabledResolved == true )
			{
				// OpenDropDown throws when the owner is closed or hidden, or when the tool is a
				// root tool. Callers reaching this point are expected to meet those conditions.
				this.OpenDropDown( false );

				// select the first item of the submenu
				if (this.OwnerIsMenu && this.MenuAgent.IsOpen && this.MenuAgent.ActiveMenuItem == null)
				{
					// When a submenu was opened from a menu by click or Enter and no item has the
					// focus, the first navigable item is activated. The recently-used filter is
					// honoured.
					MenuItemBase nav = this.MenuAgent.MenuItems.FindNextItem(null, true, this.MenuAgent.HideNonRecentlyUsedItems, false);

					if (nav != null)
						nav.Activate();
				}
			}
		}

		#endregion // OnToolClick

		#region ResolveAppearancePhase - Overridden

		/// <summary>
		/// Performs the specified resolution phase.
		/// </summary>
		/// <param name="phase">The resolution phase to perform</param>
		/// <param name="manager">The UltraToolbarsManager</param>
		/// <param name="menuSettings">The MenuSettings used for resolution</param>
		/// <param name="toolbarSettings">The ToolbarSettings used for resolution</param>
		/// <param name="appearance">The AppearanceData structure</param>
		/// <param name="requestedProps">The flags specifying the members to resolve</param>
		/// <param name="editArea">Indicates whether we are resolving properties for the edit area or dropdown area. Set to false for dropdown area and true for the edit area.</param>
		/// <param name="drawAsActive">Indicates whether the tool is being drawn as active.</param>
		/// <param name="drawAsPressed">Indicates whether the tool is being drawn as pressed.</param>
		/// <param name="largeImages">true to indicate that the images should be large.</param>
		protected override void  ResolveAppearancePhase(ToolBase.AppearanceResolutionPhase phase, UltraToolbarsManager manager, MenuSettings menuSettings, ToolbarSettings toolbarSettings, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool editArea, bool drawAsActive, bool drawAsPressed, bool largeImages)
		{
			// In Office2000 style, an open toolbar tool takes the dropped-border colour. The flag
			// is cleared so that later phases and the base class leave that colour alone.
			if ( phase == ToolBase.AppearanceResolutionPhase.ToolOwner &&
				(requestedProps & AppearancePropFlags.BorderColor) != 0 &&
				this.OwnerIsToolbar &&
				this.IsOpen &&
				manager.Style == ToolbarStyle.Office2000 )
			{
				appearance.BorderColor = XPItemColor.MenuDroppedBorder;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			base.ResolveAppearancePhase (phase, manager, menuSettings, toolbarSettings, ref appearance, ref requestedProps, editArea, drawAsActive, drawAsPressed, largeImages);
		}

		#endregion // ResolveAppearancePhase

		#endregion Base Overrides

		#region Abstract Overrides

		#region DefaultDropDownArrowStyle
		/// <summary>
		/// Default DropDownArrowStyle for the tool.
		/// </summary>				
		protected abstract DropDownArrowStyle DefaultDropDownArrowStyle{  get; }
		#endregion DefaultDropDownArrowStyle

		#region CreateMenuAgent
		/// <summary>
		/// Creates the menu agent that displays the drop down of the tool.
		/// </summary>
		internal abstract MenuAgentBase CreateMenuAgent();
		#endregion CreateMenuAgent

        #endregion Abstract Overrides

        #region Properties

        #region Public Properties

        #region DropDownArrowStyle

        /// <summary>
        /// Specifies whether the tool shows a drop down arrow.
        /// </summary>
        [LocalizedDescription("LD_PopupToolBase_P_DropDownArrowStyle")]
        [LocalizedCategory("LC_Appearance")]
		public DropDownArrowStyle DropDownArrowStyle
		{
			// The style lives in the shared props, so every instance of the same tool key reads
			// and writes one value.
			get
			{
				return this.ExtraSharedProps.DropDownArrowStyle;
			}

			set
			{
				this.ExtraSharedProps.DropDownArrowStyle = value;
			}
		}

		#region ShouldSerializeDropDownArrowStyle

		/// <summary>
		/// Indicates whether to serialize the DropDownArrowStyle value.  This is used internally.
		/// </summary>
        protected internal bool ShouldSerializeDropDownArrowStyle()
		{
			// Only the root tool carries the value. Instances share it, so serializing it on each
			// instance would duplicate it.
			return this.IsRootTool && this.DropDownArrowStyle != this.DefaultDropDownArrowStyle;
		}
		#endregion //ShouldSerializeDropDownArrowStyle	

		#region ResetDropDownArrowStyle

		/// <summary>
		/// Resets the DropDownArrowStyle property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ] 
		public void ResetDropDownArrowStyle()
		{
			this.DropDownArrowStyle = this.DefaultDropDownArrowStyle;
		}
		#endregion //ResetDropDownArrowStyle	

		#endregion // DropDownArrowStyle 

		#region DropDownArrowStyleResolved

		/// <summary>
		/// The <see cref="Infragistics.Win.UltraWinToolbars.DropDownArrowStyle">DropDownArrowStyle</see> property value resolved. Returns
		/// <see cref="DefaultDropDownArrowStyle">DefaultDropDownArrowStyle</see> if the 
		/// <see cref="Infragistics.Win.UltraWinToolbars.DropDownArrowStyle">DropDownArrowStyle</see> property is set to <b>Default</b>.
		/// </summary>
		/// <seealso cref="DefaultDropDownArrowStyle"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
		public DropDownArrowStyle DropDownArrowStyleResolved 
		{
			get
			{
				// An MDI merge copy of a PopupMenuTool resolves through its underlying tool, so
				// merged menus keep the child tool's arrow style.
				if ( this is PopupMenuTool && this.IsMdiMergeTool
					&& this.UnderlyingTool != null && this.UnderlyingTool != this )
					return ((PopupToolBase)this.UnderlyingTool).DropDownArrowStyleResolved;

				if ( this.ExtraSharedProps.DropDownArrowStyle == DropDownArrowStyle.Default )
					return this.DefaultDropDownArrowStyle;
				return this.ExtraSharedProps.DropDownArrowStyle;
			}
		}

		#endregion // DropDownArrowStyleResolved

		#region IsOpen

		/// <summary>
		/// Indicates whether the popup is currently dropped down.
		/// </summary>
        [Browsable(false)]
		public bool IsOpen
		{
			get
			{
				if ( this.popupHelper == null )
					return false;

				return this.popupHelper.IsOpen;
			}
		}

		#endregion // IsOpen

		#endregion // Public Properties

		#region Internal Properties

		#region DisplayDropDownArrow

		internal bool DisplayDropDownArrow
		{
			get
			{
				// On the main menu bar, a PopupMenuTool instance shows an arrow only when the
				// style is Segmented. Everywhere else, any style other than None shows one.
				if ( this.UnderlyingTool != null
					&& this.UnderlyingTool is PopupMenuTool
					&& this.InstanceProps != null
					&& this.OwningToolbar != null
					&& this.OwningToolbar.IsMainMenuBar )
				{
					return this.DropDownArrowStyleResolved == DropDownArrowStyle.Segmented ? true : false;
				}

				return this.DropDownArrowStyleResolved == DropDownArrowStyle.None ? false : true;
			}
		}

		#endregion // DisplayDropDownArrow

		#region DisplayDropDownArrowSegmented

		internal bool DisplayDropDownArrowSegmented
		{
			get
			{
				if ( !this.DisplayDropDownArrow )
					return false;

				return this.DropDownArrowStyleResolved == DropDownArrowStyle.Segmented;
			}
		}

		#endregion // DisplayDropDownArrowSegmented

		#region DropDownLocation

		/// <summary>
		/// The open direction is inferred by comparing where the drop-down ended up with the tool's
		/// screen rectangle. Screen placement may have flipped the requested side.
		/// </summary>
		internal ToolAlignment DropDownLocation
		{
			get
			{
				// This requires the drop-down to be open, because DropDownRect is meaningful only
				// then.
				if ( this.IsOpen == false )
					throw new InvalidOperationException( ResourceStrings.GetString("LE_V2_Exception_36") );

				// Use the UIElement to get the rect of the tool in screen coordinates.
				//
				Rectangle screenRect = new Rectangle();

				UIElement parentElement = this.UIElement;
				// Without a UI element, screenRect stays empty at the origin, and the comparisons
				// below are made against zero.
				if ( parentElement != null )
					screenRect = parentElement.Control.RectangleToScreen( parentElement.Rect );

				if ( this.OwnerIsToolbar )
				{
					if ( this.OwningToolbar.IsVertical )
					{
						// if the left side of the menu is to the left of the left edge 
						// of the tool
						if ( this.MenuAgent.DropDownRect.Left < screenRect.Left )
						{
							return ToolAlignment.HorizontalLeft;
						}
						else
						{
							return ToolAlignment.HorizontalRight;
						}
					}
					else
					{
						// On a horizontal toolbar, a drop-down whose bottom lies above the tool's
						// bottom opened upward.
						if ( this.MenuAgent.DropDownRect.Bottom < screenRect.Bottom )
						{
							return ToolAlignment.VerticalUp;
						}
						else
						{
							return ToolAlignment.VerticalDown;
						}
					}
				}
				else if ( this.OwnerIsMenu )
				{
					if ( this.MenuAgent.DropDownRect.Left < screenRect.Left )
					{
						return ToolAlignment.HorizontalLeft;
					}
					else
					{
						return ToolAlignment.HorizontalRight;
					}
				}
				else
					return ToolAlignment.HorizontalRight;

			}
		}

		#endregion // DropDownLocation

		#region IsMenuAgentCreated

		internal bool IsMenuAgentCreated
		{
			get
			{
				return null != this.popupHelper;
			}
		}

		#endregion // IsMenuAgentCreated

		#region IsSubMenuAnimationActive
		internal bool IsSubMenuAnimationActive
		{
			get 
			{
				return this.isSubMenuAnimationActive;
			}
			set 
			{ 
				this.isSubMenuAnimationActive = value; 
			}
		}
		#endregion //IsSubMenuAnimationActive

		#region MenuAgent

		internal MenuAgentBase MenuAgent
		{
			get
			{
				// The menu agent is created lazily on first use. IsOpen and IsMenuAgentCreated
				// test the field directly so they never create one.
				if ( this.popupHelper == null )
				{
					this.popupHelper = this.CreateMenuAgent( );
				}

				return this.popupHelper;
			}
		}

		#endregion // MenuAgent

		#region PopupToolbar
		/// <summary>
		/// The UltraToolbar within which child tools are contained.
		/// </summary>
		internal UltraToolbar PopupToolbar
		{
			get
			{
				if ( this.popupToolbar == null )
				{
					// A popup toolbar cannot be built until the tool belongs to a toolbars manager
					// that is sited in a control.
					if ( null == this.ToolbarsManagerInControl )
						throw new InvalidOperationException( ResourceStrings.GetString("LE_V2_Exception_37") );

					// An attached instance hands its parent tool to the toolbar as owner, so every
					// instance shares one logical owner.
					this.popupToolbar = new UltraToolbar(string.Empty,
						this.AttachedParentTool != null ? this.AttachedParentTool : this,
						ToolbarItemState.Popup);

					this.OnPopupToolbarCreated();
				}

				return this.popupToolbar;
			}
		}

		#endregion // PopupToolbar

        #region SerializedProps
        /// <summary>
        /// Internal structure holding serialized property values.
        /// </summary>
        private PopupSharedProps SerializedProps
        {
            get
            {
                if (this.serializedProps == null)
                    this.serializedProps = new PopupSharedProps(this);

                return this.serializedProps;
            }
        }
        #endregion SerializedProps

        #endregion Internal Properties

        #endregion // Properties

        #region Methods

        #region Internal Methods

        #region CloseDropDown

        /// <summary>
        /// Closes the MenuAgent immediately.
        /// </summary>
        internal void CloseDropDown()
        {
            this.SetDropDownOpen(false);
        }
        #endregion // CloseDropDown

        #region SetDropDownOpen

        /// <summary>
        /// Despite the name, this only closes the drop-down. showAnimations chooses whether the
        /// close is animated, and nothing happens if no agent exists yet.
        /// </summary>
        internal void SetDropDownOpen( bool showAnimations )
		{
			if ( this.popupHelper != null )
				this.popupHelper.ClosePopup( showAnimations );
		}

		#endregion // SetDropDownOpen

		#region OpenDropDownDefault

		internal void OpenDropDownDefault()
		{
			this.OpenDropDown( false );
		}

		#endregion // OpenDropDownDefault

		#region OpenDropDown

		internal void OpenDropDown( bool bDefaultSelectFirstTool )
		{
			// A root tool is not displayed anywhere and has no position to open from, so only
			// instances can drop down.
			if ( this.IsRootTool )
				throw new InvalidOperationException( ResourceStrings.GetString("LE_V2_Exception_38") );

			if ( this.OwnerIsMenu )
			{
				if ( false == this.OwningMenu.IsOpen )
					throw new InvalidOperationException( ResourceStrings.GetString("LE_V2_Exception_39") );
			}
			else if ( this.OwnerIsToolbar )
			{
				if ( !this.OwningToolbar.VisibleResolved )
					throw new InvalidOperationException( ResourceStrings.GetString("LE_V2_Exception_40") );
			}
			else
				throw new InvalidOperationException( ResourceStrings.GetString("LE_V2_Exception_41") );
			
			if ( false == this.EnabledResolved )
				throw new InvalidOperationException( ResourceStrings.GetString("LE_V2_Exception_42") );

			// exit if we are already dropped down
			if ( this.IsOpen )
				return;


			UIElement uiElement = this.UIElement;

			// return if we aren't currently display ourselves.
			if ( null == uiElement )
				return;

			Control topControl = null;
			Point ptScreen = Point.Empty;
			DropDownPosition position = DropDownPosition.HorizontalLeft;
			Rectangle screenRect = uiElement.Control.RectangleToScreen( uiElement.Rect );

			// From a menu the list opens to the right of the tool, at its top edge. From a
			// vertical toolbar it opens at the tool's left edge, and from a horizontal toolbar
			// below it.
			if ( this.OwnerIsMenu )
			{
                topControl = this.OwningMenu.MenuAgent.PopupControl;

				ptScreen = new Point( screenRect.Right, screenRect.Top );
				position = DropDownPosition.HorizontalRight;
			}
			else 
			{
				if ( this.OwningToolbar.IsVertical )
				{
					position = DropDownPosition.HorizontalLeft;
					ptScreen = new Point( screenRect.X, screenRect.Top );	
				}
				else
				{
					position = DropDownPosition.VerticalDown;
					ptScreen	= new Point( screenRect.X, screenRect.Bottom );
				}

				// On a Control-type toolbar the drop-down is parented to the manager's dock
				// container rather than to the toolbar's own control.
				if ( this.OwningToolbar.ToolbarType == ToolbarItemState.Standard )
					topControl  = ToolbarsManager.DockWithinContainer;
				else
					topControl  = uiElement.Control;
			}

			this.ShowDropDownAt(topControl, ptScreen, screenRect, position, bDefaultSelectFirstTool, false, false, true, null ); 
		}

		#endregion // OpenDropDown

		#region ShowDropDownAt

		internal void ShowDropDownAt( Control topControl, Point location, Rectangle exclusionRect, 
			DropDownPosition position, bool bDefaultSelectFirstTool,
			bool searchTool, bool createMenusOnLoad, bool userInitiated,
			Control searchControl )
		{
			// A freshly created agent already has current contents. Only a reused agent is asked
			// to refresh before it is shown again.
			if ( null == this.popupHelper )
				this.popupHelper = this.CreateMenuAgent( );
			else
				this.RefreshDropDownContents( );

			// CreateMenuAgent is abstract and may return null. In that case nothing is shown.
			if ( null == this.popupHelper )
				return;
			
			// The search control is passed on only to host-based agents. All other agents ignore
			// it.
			if ( this.popupHelper is PopupToolHostBase )
				((PopupToolHostBase)this.popupHelper).SetSourceControl( searchControl );

			// perform actual drop down
			this.popupHelper.ShowPopup( topControl, location, exclusionRect, position, bDefaultSelectFirstTool, searchTool, createMenusOnLoad, userInitiated ); 
		}

		#endregion // ShowDropDownAt

		#region SetPopupToolbar

		internal void SetPopupToolbar(UltraToolbar popupToolbar)
		{
		    this.popupToolbar = popupToolbar;
		}

		#endregion // SetPopupToolbar

		#region RepositionDropDown

		internal void RepositionDropDown( Point location, Rectangle exclusionRect )
		{
			if ( !this.IsOpen )
				return;

			this.MenuAgent.RepositionSubMenu( location, exclusionRect );
		}

		#endregion // RepositionDropDown

		#endregion // Internal Methods

		#region Protected Methods

		/// <summary>
		/// Called before an existing drop down is displayed again.
		/// </summary>
		protected internal virtual void RefreshDropDownContents()
		{
		}

		#endregion // Protected Methods
		
		#region Public Methods


		#region ClosePopup

		public void ClosePopup()
		{
			PopupToolBase popup;
			// Every instance that shares this tool's props is checked, so any instance can close
			// the open drop-down of another.
			foreach ( ToolBase tool in this.SharedProps.ToolInstances )
			{
				popup = tool as PopupToolBase;
				if ( popup != null && popup.IsOpen )
					popup.CloseDropDown();
			}
		}

		#endregion // ClosePopup

		#region Reset
		/// <summary>
		/// Resets properties to their default values.
		/// </summary>
		/// <see cref="ToolBase.Reset()"/> for additional details.
		public override void Reset( )
		{
			base.Reset( );
			this.ResetDropDownArrowStyle();
		}
		#endregion //Reset

		#region ShowPopup

		public void ShowPopup( Point screenPoint )
		{			
			if ( null == this.ToolbarsManager  )
				throw new InvalidOperationException( ResourceStrings.GetString("LE_V2_Exception_43") );

			// This overload opens to the right, with no exclusion rectangle.
			this.ToolbarsManager.ShowPopupAtPoint( this, screenPoint, Rectangle.Empty, 
				DropDownPosition.HorizontalRight, null );

		}
		
		public void ShowPopup( Point screenPoint, Rectangle exclusionRect, DropDownPosition dropdownPosition )
		{			
			if ( null == this.ToolbarsManager  )
				throw new InvalidOperationException( ResourceStrings.GetString("LE_V2_Exception_43") );

			this.ToolbarsManager.ShowPopupAtPoint( this, screenPoint, exclusionRect, 
				dropdownPosition, null );
		}
		#endregion ShowPopup

		#endregion // Public Methods

		#endregion Methods

        #region Events

        #region "PopupToolbarCreated" Event

        /// <summary>
        /// Called after the tool has created its <see cref="Infragistics.Win.UltraWinToolbars.PopupToolBase.PopupToolbar"/> to associate with the popup tool.
        /// </summary>
        protected virtual void OnPopupToolbarCreated()
        {
        }

        #endregion "PopupToolbarCreated" Event

        #endregion Events

        #region Extra Shared Props

        /// <summary>
        /// The extra shared props count.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        protected override int ExtraSharedPropsCount
        {
            // This class takes one extra shared-props slot after the base's slots. The accessor
            // below uses the base count as its index, so a subclass must likewise append its own
            // slot.
            get { return base.ExtraSharedPropsCount + 1; }
        }

        private PopupSharedProps ExtraSharedProps
        {
            get
            {
                // The slot is filled lazily. Each shared-props holder keeps one PopupSharedProps
                // for all instances.
                if (this.GetExtraSharedProps(base.ExtraSharedPropsCount) == null)
                {
                    PopupSharedProps props = new PopupSharedProps(this);
                    this.SetExtraSharedProps(props, base.ExtraSharedPropsCount);
                }

                return (PopupSharedProps)this.GetExtraSharedProps(base.ExtraSharedPropsCount);
            }
        }

        private class PopupSharedProps : SubObjectBase
        {
            internal DropDownArrowStyle arrowStyle;

            private PopupToolBase owningTool = null;

            internal PopupSharedProps(PopupToolBase owningTool)
            {
                this.owningTool = owningTool;

                // The initial value is the concrete tool's default, which is why a plain
                // DropDownArrowStyle read returns the default rather than Default.
                this.arrowStyle = owningTool.DefaultDropDownArrowStyle;
            }

            internal DropDownArrowStyle DropDownArrowStyle
            {
                get
                {
                    return this.arrowStyle;
                }
                set
                {
                    // Assigning the current value is a no-op. The key is not validated and no
                    // change notification is raised.
                    if (value != this.arrowStyle)
                    {
                        this.owningTool.ValidateKeyChange();

                        // The key check runs before the enum range check, so an invalid value on a
                        // tool whose key cannot change fails on the key first.
                        if (!Enum.IsDefined(typeof(DropDownArrowStyle), value))
                            throw new InvalidEnumArgumentException(ResourceStrings.GetString("LE_V2_Exception_44"));

                        this.arrowStyle = value;

                        this.owningTool.NotifyPropertyChanged(PropertyIds.DropDownArrowStyle);
                    }
                }
            }
        }

        #endregion Extra Shared Props
    }

	#endregion // PopupToolBase Class
}
