using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// ButtonToolUIElement class - button specific class that supports the ability to draw images and text and a dropdown arrow if needed.
	/// </summary>
	public class ButtonToolUIElement  : ImageAndTextButtonUIElement
	{
		#region Private Vars

		private DateTime	lastMouseUpTime = DateTime.MinValue;		
		private bool		leftButtonDown = false;

		#endregion //Private Vars 

		#region Constructor

		internal ButtonToolUIElement( UIElement parent, ToolBase tool, UIElementButtonType buttonType ):base( parent, buttonType )
		{
			// save off the primary context
			this.PrimaryContext = tool;
		}

		#endregion //Constructor

		#region Base Overrides


		/// <summary>
		/// Allows the element to adjust the image attributes. This method is called after the 
		/// ColorAdjustTable and ColorMap have been set on ImageAttributes object and is just before
		/// the image is drawn.
		/// </summary>
		/// <param name="drawParams">The thread's current UIElementDrawParams used for drawing</param>
		/// <param name="attributes">ImageAttributes object to adjust</param>
        protected override void AdjustImageAttributes(ref UIElementDrawParams drawParams, System.Drawing.Imaging.ImageAttributes attributes)
		{
			// A MenuIdentifiedTool draws its image in the control text color.
			//
			MenuIdentifiedTool identifiedTool = this.Tool as MenuIdentifiedTool;
			if ( null != identifiedTool )
			{
				// Magenta in the image is drawn as ControlText. This replaces any remap table set
				// earlier.
				ColorMap[] map = new ColorMap[ 1 ];
				map[0] = new ColorMap( );
				map[0].NewColor = SystemColors.ControlText;
				map[0].OldColor = Color.Magenta;
				attributes.SetRemapTable( map );
			}
			else if ( this.Tool.UnderlyingTool is PopupColorPickerTool )
			{
				// If button underlying tool is a color picker, then map its replaceable
				// color to the selected color in addition to the image's color map.
				//
				PopupColorPickerTool colorPicker = (PopupColorPickerTool)this.Tool.UnderlyingTool;
				// The picker's replaceable colour is always mapped to SelectedColor. The image's
				// own colour map goes first only when one exists, so the array holds one or two
				// entries.
				ColorMap colorMapFromImage = this.ToolbarsManager.CreateColorMap( drawParams.AppearanceData.Image, true );
                
				int mapsCount = 0;
				ColorMap[ ] maps;
				if ( null != colorMapFromImage )
				{
					maps = new ColorMap[ 2 ];
					maps[ mapsCount++ ] = colorMapFromImage;
				}
				else
					maps = new ColorMap[ 1 ];

				maps[ mapsCount ] = new ColorMap( );
				maps[ mapsCount ].NewColor = colorPicker.SelectedColor;
				maps[ mapsCount ].OldColor = colorPicker.ReplaceableColor;

				attributes.SetRemapTable( maps );
			}
		}

		/// <summary>
		/// Border sides
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				if ( this.Tool is SystemMenuHandler )
					return 0;

				if ( null != this.Tool )
				{
					PopupToolBase popupTool = this.Tool.PopupTool;
					if ( null != popupTool 
						&& popupTool.DisplayDropDownArrow 
						&& ( popupTool.IsOpen || ! popupTool.DisplayDropDownArrowSegmented ) 
						)
					{
						// The Office2000 style drops the right border so that the button joins its
						// dropdown arrow segment.
						if ( this.ToolbarsManager.Style == ToolbarStyle.Office2000 )
							return this.Parent.BorderSides & ( Border3DSide.Left | Border3DSide.Top | Border3DSide.Bottom );
						else
							return this.Parent.BorderSides;
					}
				}

				return base.BorderSides;
			}
		}

		/// <summary>
		/// Border style (Defaults to <see cref="UIElementBorderStyle.Custom"/> if AppearancesSmall.BorderStyle is not changed)
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				if ( null != this.Tool )
				{
					if ( this.Tool is SystemMenuHandler )
						return UIElementBorderStyle.None;
                    
					if ( this.Tool is MenuIdentifiedTool && this.Tool.OwnerIsToolbar )
						return UIElementBorderStyle.Raised;

					PopupToolBase popupTool = this.Tool.PopupTool;
					if ( null != popupTool && popupTool.IsOpen )
					{
						if ( this.Tool.ToolbarsManager.Style == ToolbarStyle.Office2000 )
							return Parent.BorderStyle;
						else
							return UIElementBorderStyle.InsetSoft;
					}
				}

				return base.BorderStyle;
			}
		}

		/// <summary>
		/// Button state
		/// </summary>
		public override UIElementButtonState ButtonState
		{
			get
			{

				if ( this.Tool is SystemMenuHandler )
					// If this is a SystemMenuHandler then we need to turn off the mouseover, activated and pressed states
					//
					return base.ButtonState & ( ~( UIElementButtonState.MouseOver | UIElementButtonState.Activated | UIElementButtonState.MouseDown ) );
				else if ( this.ButtonStyle == UIElementButtonStyle.OfficeXPButtonDistinct )
					return base.ButtonState;
				else
				{
					PopupToolBase popupTool = this.Tool.PopupTool;
					// An open or active popup forces the activated state.
					if ( null != popupTool && ( popupTool.IsOpen || popupTool.DrawAsActive ) )
						return base.ButtonState | UIElementButtonState.Activated;

					// If a tool is being edited, we don't want it to draw as activated.
					//
					if ( null != this.ToolbarsManager.ToolBeingEdited )
						return base.ButtonState & ~UIElementButtonState.Activated;

					return this.Tool.DrawAsActive
						? base.ButtonState | UIElementButtonState.Activated
						: base.ButtonState;
				}
			}
			set 
			{
				base.ButtonState = value;
			}
		}

		/// <summary>
		/// Button style
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				if ( this.Tool is SystemMenuHandler )
					return UIElementButtonStyle.ToolStackButton;

				if ( this.Tool is MenuIdentifiedTool && this.Tool.OwnerIsToolbar )
				{
					return this.ToolbarsManager.Style == ToolbarStyle.Office2000 
						? UIElementButtonStyle.VisualStudioButton 
						: UIElementButtonStyle.OfficeXPButtonDistinct;
				}

				
				// An activated button that isn't the manager's active tool is drawn in the stack
				// style; otherwise the style depends on the toolbar style.
				return this.Tool != this.ToolbarsManager.ActiveTool 
					&& ( base.ButtonState & UIElementButtonState.Activated ) != 0
					? UIElementButtonStyle.ToolStackButton
					: this.ToolbarsManager.Style == ToolbarStyle.Office2000 
					? UIElementButtonStyle.OnBarOrCustomizableButton
					: UIElementButtonStyle.FlatButton;
			}
		}
		#endregion	// Base Overrides
		
		#region Draw
		
		#region DrawBackColor
		/// <summary>
		/// Draws the background color
		/// </summary>
		/// <param name="drawParams">Includes information related to drawing such as Graphics object, ClipRectangle, DrawRequest</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			if ( Tool is SystemMenuHandler )
				return;

			// Popup tools only draw their back color while pressed.
			//
			if ( null != Tool && null != Tool.PopupTool && ! Tool.IsPressed && ! IsMouseDownAndOver )
				return;

			base.DrawBackColor( ref drawParams );
		}
		#endregion // DrawBackColor

		#region DrawBorders
		/// <summary>
		/// Draws borders if the element has a custom border style
		/// </summary>
		/// <param name="drawParams">The thread's current UIElementDrawParams used for drawing</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			if ( this.Tool is SystemMenuHandler )
				return;

			PopupToolBase popupTool = this.Tool.PopupTool;
			if ( null != popupTool && popupTool.IsOpen
				&& this.ToolbarsManager.Style == ToolbarStyle.Office2000 )
			{
				drawParams.DrawBorders();
			}
			else
				base.DrawBorders( ref drawParams );
		}
		#endregion	// DrawBorders

		#region DrawImageBackground
		/// <summary>
		/// Draws the image background
		/// </summary>
		/// <param name="drawParams">Includes information related to drawing such as Graphics object, ClipRectangle, DrawRequest</param>		
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			if ( this.Tool is SystemMenuHandler || this.Tool is MenuIdentifiedTool )
				return;

			// Popup tools don't draw an image background.
			//
			if ( null != this.Tool && null != this.Tool.PopupTool )
				return;

			base.DrawImageBackground( ref drawParams );
		}
		#endregion		// DrawImageBackground

		#region DrawForeground
		/// <summary>
		/// Draws the foreground (checkmark, dropdown arrow etc.
		/// </summary>
		/// <param name="drawParams">Includes information related to drawing such as Graphics object, ClipRectangle, DrawRequest</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			if ( this.Tool is SystemMenuHandler )
				return;

			base.DrawForeground (ref drawParams);

			// The rest of the foreground of popup tools is handled by PopupToolUIElement.
			//
			if ( null != this.Tool && null != this.Tool.PopupTool )
				return;

			if ( this.ToolbarsManager.IsToolBeingCustomized( this.Tool ) )
				this.ToolbarsManager.DrawToolBorder( this, ref drawParams );

			// If this toolbars instance has a tool being draged and it contains the
			// insertion point. make a note of it.
			//
			if ( this.ToolbarsManager.IsToolBeingDragged( )					&&
				this.ToolbarsManager.ToolBeingDragged != this.Tool			&&
				this.ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint != null	&& 
				this.ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement == this )
			{
				UltraToolbarsManager.DrawGripHandle( !this.Tool.OwningToolbar.IsVertical, 
					this.ToolbarsManager.ToolDragPointInfo.DrawInsertionPointAtFarEnd, 
					this, 
                    ref drawParams );
			}
		}
		#endregion	// DrawForeground

		#region DrawTheme
		/// <summary>
		/// Abstract method that subclasses should override  to draw themes
		/// </summary>
		/// <param name="drawParams">The thread's current UIElementDrawParams used for drawing</param>
		/// <returns>True if theme parts were drawn. False to allow default drawing of subsequently called methods like DrawBorders, DrawForeground etc </returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			return false;
		}
		#endregion	// DrawTheme

		#endregion	// Draw

		#region Other Overrides
		/// <summary>
		/// Called when an element needs to obtain the appearances to use for drawing
		/// </summary>
		/// <param name="appearance">The AppearanceData structure to be filled in</param>
		/// <param name="requestedProps">The properties the caller needs to have resolved</param>
		protected override void InitAppearance(ref AppearanceData appearance
                                              ,ref AppearancePropFlags requestedProps)
		{

			// A pressed state button in the Office2000 style is drawn with a hatched background.
			//
			if (this.ToolbarsManager.Style == ToolbarStyle.Office2000 &&
				!(this.Tool is SystemMenuHandler) &&
				this.IsStateButtonDown &&
				this.IsMouseOver == false &&
				this.IsMouseOver == false)
			{
				appearance.BackHatchStyle = BackHatchStyle.Percent50;
				appearance.BackColor2 = System.Drawing.Color.White;
				appearance.BackGradientStyle = GradientStyle.None;
				
				// Since we have set the above, we want to ensure that the BackHatchStyle, BackColor2 and
				// BackGradientStyle aren't resolved over the assignments above.
				requestedProps &= ~(AppearancePropFlags.BackHatchStyle | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle);
			}
			

			this.Tool.ResolveAppearance(ref appearance, ref requestedProps, this.Tool.DrawAsActive, this.Tool.IsPressed || this.IsMouseDownAndOver);

			// Office2000 darkens a pressed active button. Known highlight colours map to the
			// mouse-down colour, and any other colour has its brightness shifted by 25.
			if ( this.Tool.DrawAsActive && this.ToolbarsManager.Style == ToolbarStyle.Office2000 )
			{
				if ( this.IsMouseDownAndOver || ( this.IsMouseOver && this.Tool.IsPressed ) )
				{
					if ( appearance.BackColor == XPItemColor.HighlightMouseOver 
						|| appearance.BackColor == XPItemColor.HighlightStateToolPressed )
					{
						appearance.BackColor = XPItemColor.HighlightMouseDown;
					}
					else
					{
						// Make the pressed button darker so it looks like a pressed 3d button.
						appearance.BackColor = UltraToolbarsManager.ChangeColorBrightness( appearance.BackColor, 25 );
					}
				}
			}
		}
		#endregion	// Other Overrides
		
		#region Events
		
		#region OnClick
		/// <summary>
		/// Called when a mouse down is followed by a quick mouse up
		/// </summary>
		protected override void OnClick( )
		{
			this.ProcessMouseUp( null );
		}
		#endregion	// OnClick

		#region OnDoubleClick
		/// <summary>
		/// The primary method that must be overridden in order for any elements to
		/// respond to a double left click
		/// </summary>
		/// <param name="adjustableArea">True if sizing edges are being honored</param>
		protected override void OnDoubleClick( bool adjustableArea )
		{
			// Disable double clicks if disabled.
			//
			if ( null != this.Tool && ! this.Tool.EnabledResolved )
				return;

			base.OnDoubleClick( adjustableArea );
		}
		#endregion	// OnDoubleClick

		#region OnAfterDraw
		/// <summary>
		/// called after an element is drawn so any post element drawing can 
		/// take place
		/// </summary>
		/// <param name="drawParams">The thread's current UIElementDrawParams used for drawing</param>
		protected override void OnAfterDraw( ref UIElementDrawParams drawParams )
		{
			// Don't do anything if this button tool ui element is drawing a popup tool.
			//
			if ( null != this.Tool && null != this.Tool.PopupTool )
				return;					

			if ( this.ToolbarsManager.IsToolBeingCustomized( this.Tool ) )
			{				
				this.ToolbarsManager.DrawToolBorder( this, ref drawParams );
			}

			// If this toolbars instance has a tool being draged and it contains the
			// insertion point. make a note of it.
			//
            if ( this.ToolbarsManager.IsToolBeingDragged( )					&&
				this.ToolbarsManager.ToolBeingDragged != this.Tool			&&
				this.ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint != null	&& 
				this.ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement == this )
			{
				UltraToolbarsManager.DrawGripHandle( !this.Tool.OwningToolbar.IsVertical, 
					this.ToolbarsManager.ToolDragPointInfo.DrawInsertionPointAtFarEnd, 
					this, 
					ref drawParams );
			}
		}
		#endregion	// OnAfterDraw

		#region OnButtonStateChange
		/// <summary>
		/// Called when the button state property of an element changes
		/// </summary>
		protected override void OnButtonStateChange()
		{
			base.OnButtonStateChange();

			// delay the parent from refreshing if:
			// 1) our underlying tool is a state button (since we will refresh the parent as part of the state 
			//    change as a result of the click
			// 2) we are in the middle of drawing since the OnAfterDraw is called before we pop out of the stack
			//	  where we check for button state changes
			//
			if( !(this.Tool.UnderlyingTool is StateButtonTool) &&
				!this.IsDrawing )
			{
				this.Parent.DirtyChildElements();

				
			}
		}
		#endregion	// OnButtonStateChange

		#region OnMouseDown
		/// <summary>
		/// Called when the left mouse button is clicked down
		/// </summary>
		/// <param name="e">MouseEventArgs object found in the UIElement.RouteMouseEvent</param>
		/// <param name="adjustableArea">True if the mouse down occurred in the sizing edges as found in the UIElement.AdjustableArea property </param>
		/// <param name="captureMouseForElement">Receives the element that should capture the mouse.</param>
		/// <returns>True if the mouse down was handled.</returns>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea , ref UIElement captureMouseForElement )
		{
			// Remember that the left button went down so that the following mouse up
			// is processed as a click.
			//
			this.leftButtonDown = true;
				
			// Disabled while toolbars are being customized.
			//
			if ( this.ToolbarsManager.Customizing )
				return true;

			// Ignore mouse clicks if the tool is disabled.
			//
			if ( ! this.Tool.EnabledResolved )
				return true;

			// If this is an different tool, then set it up.
			//
			if ( this.ToolbarsManager.ActiveTool != this.Tool )
				this.ToolbarsManager.SetActiveTool( this.Tool, true, true, true );
			
			PopupToolBase popupTool = this.Tool.PopupTool;
			// Popups without a segmented arrow hand the press to the parent popup element, which
			// opens the dropdown.
			if ( null != popupTool && ! popupTool.DisplayDropDownArrowSegmented )
			{
				PopupToolUIElement popupToolElem = this.Parent as PopupToolUIElement;
				if ( null != popupToolElem )
					return popupToolElem.ProcessMouseDown( e, adjustableArea, ref captureMouseForElement );
			}

			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}
		#endregion	// OnMouseDown
        
		#region OnMouseEnter( )
		/// <summary>
		/// Called when the mouse enters the UIElement
		/// </summary>
		protected override void OnMouseEnter( )
		{
			// Disabled while toolbars are being customized.
			if ( this.ToolbarsManager.Customizing )
				return;

			if ( null != this.Tool && null != this.Tool.PopupTool )
			{
				base.OnMouseEnter( );			
				return;
			}

			// The tooltip is shown even when the tool is disabled, before the enabled check.
			this.Tool.ShowImmediateToolTip();


			if ( this.Tool.EnabledResolved )
			{
				// If not already the active tool, then set it up.
				//	
				this.ToolbarsManager.ActivateTool( this.Tool, true, false );

				// Activation may be refused. In that case nothing is closed and the base mouse
				// enter is skipped.
				if ( null == this.ToolbarsManager.ActiveTool || ! this.ToolbarsManager.ActiveTool.Equals( this.Tool ) )
					return;

				//	Keep the toolbar manager from releasing capture while the
				//	open popups are being closed.
				this.ToolbarsManager.AllowToolbarCaptureRelease = false;
				
				try
				{
					//	Closes the opened popup if different from the previous.
					//
					if( this.Tool.OwningToolbar.QuickCustomizeTool != null && 
						this.Tool.OwningToolbar.QuickCustomizeTool.IsOpen )
					{	
						this.Tool.OwningToolbar.QuickCustomizeTool.MenuAgent.PopDownSubMenu( true );
					}
					else
						this.Tool.OwningToolbar.CloseOpenPopups( this.Tool );
				}
					
				finally
				{
					this.ToolbarsManager.AllowToolbarCaptureRelease = true;
				}
			}
			else
				return;

			base.OnMouseEnter( );
		}
		#endregion	// OnMouseEnter

		#region OnMouseHover
		/// <summary>
		/// Called when the mouse stops moving
		/// </summary>
		protected override void OnMouseHover()
		{
			this.ToolbarsManager.ImmediateToolTipDisplayMode = true;
		}
		#endregion	// OnMouseHover

		#region OnMouseLeave( )
		/// <summary>
		/// Called when the mouse leaves the UIElement 
		/// </summary>
		protected override void OnMouseLeave( )
		{
			// Disabled while toolbars are being customized.
			if ( this.ToolbarsManager.Customizing )
				return;

			if ( null != this.Tool && null != this.Tool.PopupTool )
			{
				base.OnMouseLeave( );
				return;
			}

			// Don't do anything when the tool is disabled.
			//
			if ( ! this.Tool.EnabledResolved )
				return;

			// The immediate tooltip mode is cleared on leave, but it is set only by hover, so the
			// next tool shows its tooltip after the normal delay.
			this.Tool.HideImmediateToolTip();

			this.ToolbarsManager.ImmediateToolTipDisplayMode = false;

			base.OnMouseLeave ();
		
			// We need to do this after the above OnMouseLeave since we may need to cancel
			// the pending mouse leave.
			//
			if ( this.Tool.EnabledResolved )
			{
				//If this is an active tool, when the mouse leaves, we need to reset the active
				//tool.
				if ( this.ToolbarsManager.ActiveTool == this.Tool
					|| this.ToolbarsManager.ActiveTool == this.Tool.UnderlyingTool )
				{
					// If the tool is on the toolbar with capture, then that toolbar
					// controls when the tool is deactivated.
					//
					if ( !this.Tool.OwnerIsToolbar ||this.Tool.OwningToolbar != this.ToolbarsManager.ToolbarWithCapture )
						this.ToolbarsManager.ActivateTool( this.Tool, false, false );
				}
			}
		}
		#endregion	// OnMouseLeave
		
		#region OnMouseMove
		/// <summary>
		/// Called when the mouse moves
		/// </summary>
		/// <param name="e">MouseEventArgs object found in the UIElement.RouteMouseEvent</param>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			// Disabled while toolbars are being customized.
			//
			if ( this.ToolbarsManager.Customizing )
				return;
			
			// Only the active, enabled tool updates its tooltip and base hover state on move.
			if ( ! this.Tool.EnabledResolved || null == this.ToolbarsManager.ActiveTool 
				|| ! this.ToolbarsManager.ActiveTool.Equals( this.Tool ) )
				return;

			this.Tool.ShowImmediateToolTip();

			base.OnMouseMove (e);
		}
		#endregion	// OnMouseMove
		
		#region OnMouseUp
		/// <summary>
		/// Called when the left mouse button is released
		/// </summary>
		/// <param name="e">MouseEventArgs object found in the UIElement.RouteMouseEvent</param>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			// Disabled while toolbars are being customized.
			//
			if ( this.ToolbarsManager.Customizing )
				return true;

			// Ignore mouse clicks if the tool is disabled.
			//
			if ( ! this.Tool.EnabledResolved )
				return true;
			
			// Do the processing only if mouse up happens within the button.
			//
			if ( ! this.Rect.Contains( new Point( e.X, e.Y ) ) )
				return base.OnMouseUp( e );

			return this.ProcessMouseUp( e );			
		}
		#endregion	// OnMouseUp

		#endregion	// Events		

		#region Other

		/// <summary>
		/// Indicates whether the element wants OnMouseHover to be called.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				// Disabled while toolbars are being customized.
				//
				if ( this.ToolbarsManager.Customizing )
					return false;

				// Popup tools don't want hover notifications.
				//
				if ( null != this.Tool && null != this.Tool.PopupTool )
					return false;

				return true;
			}
		}

		/// <summary>
		/// Returns the ToolBase object associated with this UIElement.
		/// </summary>
		public ToolBase Tool
		{
			get
			{
				return (ToolBase)this.PrimaryContext;
			}
		}

		/// <summary>
		/// The UltraToolbarsManager associated with the Tool.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.Tool.ToolbarsManager;
			}
		}


		internal void ResetStateAndRedraw()
		{
			// The order matters: the state is reset and the siblings are dirtied before
			// OnMouseLeave deactivates the tool.
			this.ResetButtonState();

			this.Parent.DirtyChildElements();

			// reset the element's state
			this.OnMouseLeave();
		}

		internal void BindTool( ToolBase tool )
		{
			this.PrimaryContext = tool;
		}
        #region ProcessMouseUp

		/// <summary>
		/// Processes a mouse up or a click on the button.
		/// </summary>
		/// <param name="e">Event arguments can be null.</param>
		private bool ProcessMouseUp( MouseEventArgs e ) 
		{
			// Returns false whenever the click is ignored. Whatever happens, the finally block
			// clears leftButtonDown and stamps lastMouseUpTime, so a second call for the same
			// press does nothing.
			bool retVal = false;

			// We need to use the time elapsed between this (~ first) mouse up, after 
			// the initial mouse down, stored in lastMouseUpTime, for determining double 
			// clicks.  If we call something that blocks the process (i.e. bringing up 
			// a dialog, browser, etc.) we lose the ability to capture the user's 
			// double click (treated as two clicks).  We need to wait until just before 
			// we process the click, and just after we store away it's value.
			//
			DateTime current		 = DateTime.Now;
			// The previous mouse-up time is copied before the finally block overwrites the field.
			// The double-click test below compares against this copy.
			DateTime lastMouseUpTime = this.lastMouseUpTime;

			// Without a preceding mouse down on this element, the up or click is ignored. OnClick
			// and OnMouseUp may both arrive for one press, and only the first is handled.
			if ( ! this.leftButtonDown )
				return retVal;

			try 
			{
				// Disabled while toolbars are being customized.
				//
				if ( this.ToolbarsManager.Customizing )
					return retVal;

				// ignore clicks if disabled.
				//
				if ( ! this.Tool.EnabledResolved )
					return retVal;

				if ( this.Tool is SystemMenuHandler )
					return retVal;

				// Don't handle mouse up if popup tool and its drop down arrow is not segmented.
				//
				PopupToolBase popupTool = this.Tool.PopupTool;
				if ( null != popupTool && popupTool.DisplayDropDownArrow && ! popupTool.DisplayDropDownArrowSegmented )
					return retVal;
			
				if ( null != e )
					retVal = base.OnMouseUp( e );
				else
					base.OnClick( );

				// If mouse click happened within the double click time, then it is not
				// processed as a new click.
				//
				if ( ! this.leftButtonDown )
				{
					TimeSpan ts = current.Subtract( lastMouseUpTime );
					if ( ts.TotalMilliseconds < SystemInformation.DoubleClickTime )
						return retVal;
				}

				this.Tool.IncrementClickCount();

				// If this tool is no longer the active tool, activate it again and
				// return if that fails.
				// 
				if ( this.ToolbarsManager.ActiveTool != this.Tool )
				{
					// If activation is refused, for example by another tool holding focus, the
					// click is dropped after the click count has already been incremented.
					this.ToolbarsManager.SetActiveTool( this.Tool, true, true, true );
					if ( this.ToolbarsManager.ActiveTool != this.Tool )
						return retVal;
				}

				// Don't release the capture if clicking results in the popup getting opened.
				//
				this.ToolbarsManager.PopupManager.DontReleaseMouseCaptureInPopupClosing( );

				// The children are dirtied before OnToolClick, because the click handler may
				// block, for example by opening a dialog, or may dispose the control.
				DirtyChildElements();

				// Call the protected virtual method on ToolBase that will initiate the invokation
				// controlable tool event and do any pre and post processing.
				//
				this.Tool.OnToolClick( );
			
				// If the click destroyed this element then don't do processing on this element.
				//
				if ( Control.IsDisposed )
					return false;

				// Reset the button's state so that it doesn't remain pressed after the tool is clicked.
				//
				this.ResetButtonState( );

				if ( this.ToolbarsManager.ActiveTool == this.Tool )
				{
					// mouse location in Toolbar coordinates
					// is always in client area coordinates
					//
					Control control = this.Control;
					if ( null != control )
					{
						// If the mouse is no longer over the button after the click, the tool is
						// deactivated so that it doesn't stay highlighted.
						Point mouseLoc = control.PointToClient( Control.MousePosition );
						if ( ! this.Rect.Contains( mouseLoc ) )
							this.ToolbarsManager.ActivateTool( this.Tool, false, true );
					}
				}
				
				return retVal;
			}
			finally
			{
				// The time is taken after the click ran. A slow handler therefore doesn't stretch
				// the double-click window measured from this up.
				this.lastMouseUpTime = DateTime.Now;

				// Prevent multiple mouse up/click processings.
				//
				this.leftButtonDown = false;
			}	
		}

        #endregion	// ProcessMouseUp

		#endregion	// Other
	}

	#region CheckmarkUIElement Class (Infragistics internal use, subject to change)
	/// <summary>
	/// Element used for drawing checkmark
	/// </summary>
	public class CheckMarkImageUIElement : ImageUIElement 
	{
		internal CheckMarkImageUIElement( UIElement parentElement, Image image ) : base( parentElement, image)
		{
		}

		/// <summary>
		/// Returns the image attributes used to draw the checkmark image, with the
		/// checkmark color mapped in.
		/// </summary>
		/// <param name="drawParams">The thread's current UIElementDrawParams used for drawing</param>
		/// <returns>A new ImageAttributes object whose properties reflect the color mapping.</returns>
		protected override ImageAttributes GetImageAttributes(ref UIElementDrawParams drawParams)
		{
			ImageAttributes retVal = base.GetImageAttributes (ref drawParams);

			// Use the system color for the checkmark.
			//
			Color checkmarkColor = SystemColors.ControlText;

			// The colour is compared against Magenta, the key colour. Mapping Magenta to itself
			// would be a no-op, so no table is set in that case.
			if ( checkmarkColor != Color.Magenta )
			{
				ColorMap[] map = new ColorMap[ 1 ];

				map[0] = new ColorMap( );
				map[0].NewColor = checkmarkColor;
				map[0].OldColor = Color.Magenta;
				
				retVal.SetRemapTable( map );
			}

			return retVal;
		}
	}
	#endregion //CheckmarkUIElement Class

	#region CheckmarkUIElement Class (Infragistics internal use, subject to change)
	/// <summary>
	/// Element used for drawing checkmark
	/// </summary>
	public class CheckMarkUIElement  : UIElement
	{
		bool drawAsActive = false;

		private CheckMarkImageUIElement imageElement = null;

		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="parentElement">Parent element</param>
		/// <param name="toolbarsManager">The associated UltraToolbarsManager</param>
		internal CheckMarkUIElement( UIElement parentElement, UltraToolbarsManager toolbarsManager)
			:base(parentElement)
		{
			this.toolbarsManager = toolbarsManager;
		}

		#region BorderSides

		/// <summary>
		/// Border sides
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				return Border3DSide.All;
			}
		}

		#endregion BorderSides

		#region BorderStyle

		/// <summary>
		/// Border style (Defaults to UIElementBorderStyle.Custom if AppearancesSmall.BorderStyle is not changed)
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.toolbarsManager.Style == ToolbarStyle.Office2000 ?
					UIElementBorderStyle.Solid :
					UIElementBorderStyle.InsetSoft;

			}
		}

		#endregion BorderStyle

		#region InitAppearance
        
		/// <summary>
		/// Called when an element needs to obtain the appearances to use for drawing
		/// </summary>
		/// <param name="appearance">The AppearanceData structure to be filled in</param>
		/// <param name="requestedProps">The properties the caller needs to have resolved</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			PopupMenuTool menuTool = null;

			// If possible, get the menu info from the owning tool if it's in a menu.
			//
			ToolBase ownerTool = this.Parent.GetContext( typeof( ToolBase ) ) as ToolBase;

			if ( null != ownerTool && ownerTool.OwnerIsMenu )
				menuTool = ownerTool.OwningMenu;			

			this.toolbarsManager.ResolveMenuItemCheckMarkAppearance( menuTool, ref appearance, ref requestedProps, this.drawAsActive );
		}

		#endregion	// InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Positions child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle rect;
			Rectangle badgeRect;

			rect = Rect;

			// position the bitmap in the middle of the rect
			badgeRect = rect;
			badgeRect.Size = this.toolbarsManager.CheckMarkBitmap.Size;

			// The children are cleared and the single cached image element is added back on each
			// layout, so it is never added twice.
			this.ChildElements.Clear();

			// Centres the checkmark bitmap. With a 20x20 rect and a 16x16 bitmap, the offset is
			// (2,2); if the bitmap is larger, the offset is negative.
			badgeRect.Offset((rect.Width - badgeRect.Width) / 2, (rect.Height - badgeRect.Height) / 2);

			this.ImageElement.Rect = badgeRect;
			this.ChildElements.Add(this.ImageElement);

		}
		#endregion // PositionChildElements

		#region ImageElement
		internal CheckMarkImageUIElement ImageElement
		{
			get
			{
				if (null == this.imageElement)
				{
					// Get the checkmark image from the UltraToolbarsManager
					this.imageElement = new CheckMarkImageUIElement(this, this.toolbarsManager.CheckMarkBitmap);
				}

				return this.imageElement;
			}
		}
		#endregion // ImageElement

		#region SetDrawAsActive
		/// <summary>
		/// Sets whether the checkmark is drawn active (hot)
		/// </summary>
		internal void SetDrawAsActive( bool drawAsActive )
		{
			this.drawAsActive = drawAsActive;
		}
		#endregion // SetDrawAsActive

		#region ToolbarsManager
		/// <summary>
		/// Returns the associated UltraToolbarsManager
		/// </summary>
		private UltraToolbarsManager toolbarsManager;
		#endregion // ToolbarsManager

	}
	#endregion //CheckmarkUIElement Class

	#region ChevronUIElement class (Infragistics internal use, subject to change)
	/// <summary>
	/// Element used for drawing Chevrons
	/// </summary>
	public class ChevronUIElement  : ImageUIElement
	{
		internal ChevronUIElement( UIElement parentElement, Image image ) : base( parentElement, image)
		{
		}

		/// <summary>
		/// Returns the image attributes used to draw the chevron image, with the
		/// fore color mapped in.
		/// </summary>
		/// <param name="drawParams">The thread's current UIElementDrawParams used for drawing</param>
		/// <returns>A new ImageAttributes object whose properties reflect the color mapping.</returns>
		protected override ImageAttributes GetImageAttributes(ref UIElementDrawParams drawParams)
		{
			ImageAttributes retVal = base.GetImageAttributes (ref drawParams);

			// The color that should be used to draw the chevrons
			//
			Color foreColor = drawParams.AppearanceData.ForeColor;

			// Chevron pixels in Magenta take the resolved fore colour. When the fore colour is
			// Magenta itself, no table is needed.
			if ( foreColor != Color.Magenta )
			{
				ColorMap[] map = new ColorMap[ 1 ];

				map[0] = new ColorMap( );
				map[0].NewColor = foreColor;
				map[0].OldColor = Color.Magenta;
				
				retVal.SetRemapTable( map );
			}

			return retVal;
		}
	}
	#endregion	// ChevronUIElement class
}
