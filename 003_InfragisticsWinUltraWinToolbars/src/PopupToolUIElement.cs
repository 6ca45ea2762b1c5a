#region Using directives

using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Windows.Forms;


#endregion

namespace Infragistics.Win.UltraWinToolbars
{
	#region PopupToolUIElement Class

	/// <summary>
	/// Represents an on screen item that, when clicked, drops a menu down.
	/// </summary>
	public class PopupToolUIElement : ToolUIElement, IPopupElement
	{
		#region Constructor

        /// <summary>
        /// Set by OnMouseDown and cleared by MouseHandlingHelper. While it is clear, a second
        /// helper call within the system double-click time is ignored.
        /// </summary>
        private bool mouseDownOccurred = false;
        /// <summary>
        /// Set when a left press opens the menu from a toolbar, so the click that ends that same
        /// press does not close it again. MouseHandlingHelper clears it.
        /// </summary>
        private bool ignoreMouseClick = false;

        /// <summary>
        /// Time of the last MouseHandlingHelper run. Starting at MinValue means the first call is
        /// never inside the double-click window.
        /// </summary>
        DateTime lastMouseDown = DateTime.MinValue;

		internal PopupToolUIElement( UIElement parent, ToolBase popupTool )
			: base( parent, popupTool )
		{
            if(!popupTool.OwnerIsToolbar)
                return;
		}

		#endregion //Constructor

		#region Base Class Overrides

		#region BorderSides

		/// <summary>
		/// Gets a value indicating which sides of the element will have a 3d border
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
                // A tool being customized always gets all four sides, even a system menu handler.
                if (ToolbarsManager.IsToolBeingCustomized(this.Tool))
					return Border3DSide.All;

				if ( this.Tool is SystemMenuHandler )
					return 0;

				PopupToolBase popup = this.Tool.PopupTool;

				// In Office2000 style an open dropdown drops the side facing the menu. For
				// example, a menu shown at Bottom leaves Left, Top and Right.
				if ( popup != null && 
					popup.IsOpen && 
					popup.ToolbarsManager.Style == ToolbarStyle.Office2000 )
				{
					switch ( popup.DropDownLocation )
					{
						case ToolAlignment.Bottom:
							return Border3DSide.Left | Border3DSide.Top | Border3DSide.Right;
						case ToolAlignment.Top:
							return Border3DSide.Left | Border3DSide.Right | Border3DSide.Bottom;
						case ToolAlignment.Left:
							return Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom;
						case ToolAlignment.Right:
							return Border3DSide.Left | Border3DSide.Top | Border3DSide.Bottom;
						default:
							return base.BorderSides;
					}
				}

				return base.BorderSides;
			}
		}

		#endregion //BorderSides

		#region BorderStyle

		/// <summary>
		/// Returns the <see cref="UIElementBorderStyle"/> for this element
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get 
			{ 
				if ( this.Tool is SystemMenuHandler )
					return UIElementBorderStyle.None;

				PopupToolBase popup = this.Tool.PopupTool;
				
				// An open popup draws Solid in Office2000 and InsetSoft in any other style.
				if ( popup != null && popup.IsOpen )
				{
					if ( this.Tool.ToolbarsManager.Style == ToolbarStyle.Office2000 )
						return UIElementBorderStyle.Solid;

					return UIElementBorderStyle.InsetSoft;
				}


				return base.BorderStyle; 
			}
		}

		#endregion //BorderStyle

		#region OnAfterDraw

		/// <summary>
		/// Called when the element is done being drawn
		/// </summary>
		/// <param name="drawParams">Draw information</param>
		protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
		{
            // The customization border is drawn before the insertion grip, so the grip lands on
            // top of it.
            if (ToolbarsManager.IsToolBeingCustomized(this.Tool))
                ToolbarsManager.DrawToolBorder(this, ref drawParams);

			// The grip is drawn only on the element holding the drag insertion point, and never on
			// the tool being dragged. The first grip argument is true for horizontal toolbars.
			if (ToolbarsManager.IsToolBeingDragged() &&
					this.Tool != ToolbarsManager.ToolBeingDragged &&
                    ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint != null &&
					ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement == this)
			{
				UltraToolbarsManager.DrawGripHandle(this.Tool.OwningToolbar.IsVertical == false, ToolbarsManager.ToolDragPointInfo.DrawInsertionPointAtFarEnd, this, ref drawParams);
			}
		}

		#endregion //OnAfterDraw

		#region OnClick

		/// <summary>
		/// Called when the UI element receives a click event.
		/// </summary>
		protected override void OnClick()
		{
            // Clicks, double clicks and mouse ups all go through the same helper. It acts at most
            // once per left press.
            this.MouseHandlingHelper();
        }

		#endregion //OnClick

		#region OnDoubleClick

		/// <summary>
		/// Called when the UI element receives a double-click event.
		/// </summary>
		/// <param name="adjustableArea">True if the user clicked on a splitter area of the control.</param>
		protected override void OnDoubleClick( bool adjustableArea )
		{
			// The base runs before the helper, so base double-click handling happens even when the
			// helper ignores the call.
			base.OnDoubleClick( adjustableArea );

            this.MouseHandlingHelper();
		}

		#endregion //OnDoubleClick

		#region OnMouseDown
		/// <summary>
		/// Called when the mouse is pressed down over the element.
		/// </summary>
		/// <param name="e">Mouse event information</param>
		/// <param name="adjustableArea">True if the mouse is over an adjustable area</param>
		/// <param name="captureMouseForElement">Specifies that the element wants to capture the mouse</param>
		/// <returns>True if the mouse event was completely handled and no further processing is needed; otherwise false.</returns>
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// Records whether the left button started this press. MouseHandlingHelper acts only
			// while this is set, and clears it.
			this.ToolbarsManager.LeftButtonDownOnMenuItem = ((e.Button & MouseButtons.Left) == MouseButtons.Left);

            // Set before the customize check, so it is recorded in customize mode as well.
            this.mouseDownOccurred = true;

			// In customize mode the press is consumed and the menu neither opens nor closes.
			if ( this.ToolbarsManager.Customizing )
				return true;

			if ((e.Button & MouseButtons.Left) == MouseButtons.Left )
			{
				// if this popup's menu is already open, close it
				if ( this.PopupTool.IsOpen )
				{
					// A left press on an already open menu toggles it closed.
					this.PopupTool.ClosePopup( );
				}
				else
				{
					// Activation can be refused. The second check opens the menu only if this tool
					// actually became active.
					if ( this.ToolbarsManager.ActiveTool != this.Tool )
						this.ToolbarsManager.SetActiveTool( this.Tool, true, true, true );

					if ( this.ToolbarsManager.ActiveTool == this.Tool )
					{
						this.OpenPopup( false, true, true );

						// we need to 'eat' the next click on the dock area.
                        if (this.Tool.OwnerIsToolbar)
                        {
                            ((UltraToolbarsDockArea)this.Control).IgnoreNextMouseClick = true;

                            // Read by MouseHandlingHelper so the click from this same press does
                            // not close the menu it just opened.
                            this.ignoreMouseClick = true;
                        }
					}
				}
			}

            // Only right presses reach the base. Left and middle presses return false.
            return (e.Button & MouseButtons.Right) == MouseButtons.Right && base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}
		#endregion // OnMouseDown

		#region OnMouseHover

		/// <summary>
		/// Called when the mouse hovers over the element.
		/// </summary>
		protected override void OnMouseHover()
		{         
			// we'll make our own tooltips for the dropdowns and not let these guys
			// tooltip them
			if ( this.PopupTool.DisplayDropDownArrowSegmented )
			{
				// OnMouseLeave turns this mode back off.
				this.ToolbarsManager.ImmediateToolTipDisplayMode = true;
				this.Tool.ShowImmediateToolTip();
			}
		}
		#endregion // OnMouseHover

		#region OnMouseLeave

		/// <summary>
		/// Called when the mouse cursor is moved off the element.
		/// </summary>
		protected override void OnMouseLeave()
		{
			// we don't want to hide/close anything in customize mode
			if ( this.ToolbarsManager.Customizing == false )
			{
				// make sure the tooltips aren't visible
				this.Tool.HideImmediateToolTip();

				// Undoes the immediate mode set in OnMouseHover.
				this.ToolbarsManager.ImmediateToolTipDisplayMode = false;

				// pass on to our base
				base.OnMouseLeave ();
			}

		}

		#endregion // OnMouseLeave
		
		#region OnMouseEnter

		/// <summary>
		/// Called when the mouse cursor moves over the element
		/// </summary>
		protected override void OnMouseEnter()
		{
			// While customizing or editing a tool, entering does nothing, not even the base
			// handling.
			if (this.ToolbarsManager.Customizing ||
                this.ToolbarsManager.ToolBeingEdited != null)
				return;

			// Check for mouse capture if appropriate
			if ( this.Tool.OwnerIsToolbar &&
				this.Tool.OwningToolbar.Equals( this.ToolbarsManager.ToolbarWithCapture ) )
			{
				// Capture release is blocked while the other menus close. The finally restores it
				// even if a close throws.
				this.ToolbarsManager.AllowToolbarCaptureRelease = false;

				bool doNotSetFocus = false;

				try
				{
					this.Tool.OwningToolbar.CloseMenuAgents();

					// Closing the quick customize menu sets the flag that is later passed as
					// OpenPopup's first argument.
					if (this.Tool.OwningToolbar.QuickCustomizeTool != null &&
						this.Tool.OwningToolbar.QuickCustomizeTool.IsOpen)
					{
						this.Tool.OwningToolbar.QuickCustomizeTool.MenuAgent.ClosePopup(true);
						doNotSetFocus = true;
					}
					else
					{
						// Closes every open popup on the toolbar except this tool's own.
						this.Tool.OwningToolbar.CloseOpenPopups(this.Tool);
					}	
				}
				finally
				{
					this.ToolbarsManager.AllowToolbarCaptureRelease = true;
				}

				// Auto popup behavior
				if ( this.Tool.OwningToolbar.AutoDropDownMode )
					this.OpenPopup(doNotSetFocus, false, true);
			}

			// pass on to our base class
			base.OnMouseEnter();
		}

		#endregion // OnMouseEnter

		#region OnMouseMove

		/// <summary>
		/// Called when the mouse cursor moves with in the elements bounds.
		/// </summary>
		/// <param name="e">Mouse event arguments</param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			// we don't want to display anything in customize mode
			if ( this.ToolbarsManager.Customizing )
				return;

            // Only segmented dropdowns show the immediate tooltip, the same rule OnMouseHover
            // uses.
            if (this.PopupTool.DisplayDropDownArrowSegmented)
                this.Tool.ShowImmediateToolTip();

			base.OnMouseMove(e);
		}
		#endregion // OnMouseMove

        #region OnMouseUp
        /// <summary>
        /// Called on the mouse up element if it is in context.
        /// </summary>
        /// <param name="e">Our event info.</param>
        /// <returns>The value returned by the base implementation.</returns>
        protected override bool OnMouseUp(MouseEventArgs e)
        {
            // Only a release inside the element counts as a click. Releases elsewhere still reach
            // the base.
            if (this.Rect.Contains(new Point(e.X, e.Y)))
            {
                this.MouseHandlingHelper();
            }

            return base.OnMouseUp( e );
        }
        #endregion // OnMouseUp

        #region WantsMouseHoverNotification

        /// <summary>
        /// Returns true if we need to be notified when the mouse hovers over the element
        /// </summary>
        protected override bool WantsMouseHoverNotification
        {
            get 
            {
                // return true if we are supposed to be displaying
                // a dropdown arrow segmented style and we are not customizing
                // Hover is wanted only outside customize mode, and only for segmented arrows,
                // where OnMouseHover shows its own tooltip.
                if ( this.ToolbarsManager.Customizing )
                    return false;
                return this.PopupTool.DisplayDropDownArrowSegmented;
            }
        }

		#endregion // WantsMouseHoverNotification

		#endregion //Base Class Overrides

		#region IPopupElement Members

		void IPopupElement.ShowDropdown(bool selectFirstItem)
		{
			// Always opened as keyboard-driven and auto-open.
			this.OpenPopup(selectFirstItem, true, true);
		}

		#endregion

		#region PositionChildElements

		/// <summary>
		/// Positions the element's child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// There are two layouts. A non-segmented, text-only tool gets a text element plus an
			// optional arrow. Every other tool gets a button element plus an optional separate
			// dropdown button.
			bool displayArrow = this.PopupTool.DisplayDropDownArrow;
			bool segmented = displayArrow && this.PopupTool.DisplayDropDownArrowSegmented;
			// Active, segmented or open tools lay children over the full rect, borders included.
			// Otherwise children stay inside the borders.
			Rectangle rect = 
				(this.Tool.DrawAsActive || segmented || this.Tool.PopupTool.IsOpen)
				? this.Rect : this.RectInsideBorders;

			Rectangle textRect = Rectangle.Empty, arrowRect = Rectangle.Empty, buttonRect = Rectangle.Empty, ddbuttonRect = Rectangle.Empty;
			Size imageSize = Size.Empty;

			UIElementsCollection childElements = this.ChildElements;
			
			// Existing children are extracted from the old list and reused, so a button held down
			// keeps its pressed state.
			this.childElementsCollection = null;

			TextUIElement textElement = null;
			ArrowUIElement arrowElement = null;
			
			ButtonToolUIElement button = null;
			PopupToolDropDownButtonUIElement ddButton = null;

			if ( segmented == false && this.Tool.InstanceDisplaysImage == false && this.PopupTool.InstanceDisplaysText )
			{
				// Text with an optional dropdown arrow
				textElement = (TextUIElement)UIElement.ExtractExistingElement(childElements, typeof(TextUIElement), true);

				if ( textElement == null )
					textElement = new TextUIElement(this, this.Tool.CaptionResolved);
				else
					textElement.Text = this.Tool.CaptionResolved;

				textElement.HotkeyPrefix = HotkeyPrefix.Show;
				textElement.Vertical = this.Tool.OwningToolbar.IsVertical;

				if ( displayArrow )
				{
					ArrowUIElement.ArrowOrientation arrowOrientation = this.Tool.OwningToolbar.IsVertical ? ArrowUIElement.ArrowOrientation.Left : ArrowUIElement.ArrowOrientation.Down;

					arrowElement = (ArrowUIElement)UIElement.ExtractExistingElement(childElements, typeof(ArrowUIElement), true);

					if ( arrowElement == null )
						arrowElement = new ArrowUIElement(this, this.ToolbarsManager, arrowOrientation, ArrowUIElement.ArrowSize.Small);
					else
						arrowElement.Initialize(arrowOrientation, ArrowUIElement.ArrowSize.Small);

					// The small arrow's size is reserved out of the text rect.
					imageSize = arrowElement.Image.Size;

					if ( this.Tool.OwningToolbar.IsVertical )
					{
						textRect = rect;
						// A vertical toolbar uses the arrow width to shorten the height. For
						// example, with height 60 and arrow width 7, the text gets 53 and the
						// arrow starts at 53 - 2*ContentPadding - 1.
						textRect.Height -= imageSize.Width;

						// Position the arrow element
						arrowRect = rect;
						arrowRect.Width = imageSize.Width;
						arrowRect.Y += textRect.Height - 2 * ToolBase.ContentPadding - 1;
						arrowRect.X += (rect.Width - arrowRect.Width) / 2;
					}
					else
					{
						textRect = rect;
						textRect.Width -= imageSize.Width;

						arrowRect = rect;
						arrowRect.Height = imageSize.Height;
						// For example, with rect 80x22 and a 7x5 arrow, the text gets 73. The
						// arrow X is 73 - 2*ContentPadding - 1, and Y is offset by (22-5)/2 = 8.
						arrowRect.X += textRect.Width - 2 * ToolBase.ContentPadding - 1;
						arrowRect.Y += (rect.Height - arrowRect.Height) / 2;
					}
				}
				else
				{
					textRect = rect;
				}
			}
			else
			{
				bool isPressed = this.Tool.IsPressed;
				button = (ButtonToolUIElement)UIElement.ExtractExistingElement(childElements, typeof(ButtonToolUIElement), true);

				if ( button == null )
				{
					button = new ButtonToolUIElement(this, this.Tool, UIElementButtonType.Flat);
				}
				else
				{
					// if this button element already exists it may be the one that
					// the mouse was pressed down on
					if (button.IsMouseDownAndOver)
					{
						// Keeps the pressed look while the mouse is held down over a reused
						// button.
						isPressed = true;
					}

					// update the button to the tool
					button.BindTool(this.Tool);

					button.ButtonType = UIElementButtonType.Flat;
				}

                if (this.Tool is SystemMenuHandler)
                    button.Style = UIElementButtonStyle.WindowsXPCommandButton;

				buttonRect = rect;

				if ( displayArrow )
				{
					ddButton = (PopupToolDropDownButtonUIElement)UIElement.ExtractExistingElement(childElements, typeof(PopupToolDropDownButtonUIElement), true);

	                if (ddButton == null)
	                {
	                    ddButton = new PopupToolDropDownButtonUIElement(this, this.Tool);
	                }
	                else
	                {
	                    ddButton.SetTool(this.Tool);
	                }

					// Here the arrow size follows the large-image setting. The text layout above
					// always uses the small arrow.
					ArrowUIElement.ArrowSize arrowSizeResolved = this.ToolbarsManager.UseLargeImagesOnToolbarResolved ? ArrowUIElement.ArrowSize.ExtraLarge : ArrowUIElement.ArrowSize.Small;
					imageSize = ToolbarsManager.GetArrowImage(ArrowUIElement.ArrowOrientation.Down, arrowSizeResolved).Size;

					ddbuttonRect = rect;
					// For example, with arrow width 7 the dropdown button is 7 + 2*ContentPadding
					// wide and right-aligned. The main button shrinks by the same amount.
					ddbuttonRect.Width = imageSize.Width + (2 * ToolBase.ContentPadding );
					ddbuttonRect.X = rect.Right - ddbuttonRect.Width;
				
					buttonRect.Width -= ddbuttonRect.Width;

					// Office2000 widens the main button by one pixel, so it overlaps the dropdown
					// button by one pixel.
					if( this.ToolbarsManager.Style == ToolbarStyle.Office2000 )
						buttonRect.Width += 1;
				}

				// There are text and image elements
				//
				button.UseTextPlacement = this.Tool.InstanceDisplaysText;
				if ( this.Tool.InstanceDisplaysText )
				{
					button.Text = this.Tool.CaptionResolved;
					button.TextPlacement = this.Tool.OwningToolbar.SettingsResolved.CaptionPlacementResolved;
					button.HotkeyPrefix = HotkeyPrefix.Show;
					button.Vertical = this.Tool.OwningToolbar.IsVertical;
				}
				else
				{
					button.Text = null;
				}
				// Cleared first so a reused button keeps no image when none resolves.
				button.Image = null;
				
				if ( this.Tool.InstanceDisplaysImage )
				{
					AppearanceData appData = new AppearanceData();
					AppearancePropFlags resolveFlags = AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;
					Image image = null;

					this.Tool.ResolveAppearance(ref appData, ref resolveFlags, this.Tool.DrawAsActive, isPressed );

					if ( appData.Image != null )
						image = appData.GetImage(this.Tool.ImageList);

					// Falls back to the default image only when the tool shows no text.
					if ( image == null && this.Tool.InstanceDisplaysText == false )
						image = this.Tool.DefaultImage;

					if ( image != null )
					{
						button.Image = image;
						button.ImagePadding = new Size(ToolBase.ContentPadding, ToolBase.ContentPadding);
						button.ScaledImageSize = this.Tool.ToolbarsManagerInControl.ImageSizeToolbarResolved;
						// Scaling is allowed only when IsImageSizeFit accepts the image for the
						// toolbar image size. Otherwise the image is never scaled.
						button.ScaleImage = ToolbarsManager.IsImageSizeFit(image.Size, button.ScaledImageSize) ? ScaleImage.OnlyWhenNeeded : ScaleImage.Never;
						
						// A system menu handler reserves no shadow space. The shadow is drawn only
						// in Office2000 while the tool is open or active.
						button.ReserveShadowSpace = ( this.Tool is SystemMenuHandler ) == false;
						button.ShadowImage		  = button.ReserveShadowSpace 
							                        && this.ToolbarsManager.Style == ToolbarStyle.Office2000
							                        && (this.PopupTool.IsOpen || this.PopupTool.DrawAsActive);
						
						
						// Apply any mapping for enabled and disabled state
						button.ImageAndTextElement.ImageElement.ColorMaps = 
							ToolbarsManager.GetColorMaps( appData.Image, true );
					}
				}
			}


			if ( textElement != null )
			{
				// Every rect is assigned before any child is added. Children are added in the
				// order text, arrow, button, dropdown button.
				textElement.Rect = textRect;
			} // if ( textElement != null )
			if ( arrowElement != null )
			{
				arrowElement.Rect = arrowRect;
			}
			if ( button != null )
			{
				button.Rect = buttonRect;
			} // if ( button != null )
			if ( ddButton != null )
			{
				ddButton.Rect = ddbuttonRect;
			}
			if ( textElement != null )
			{
				this.ChildElements.Add(textElement);
			}
			if ( arrowElement != null )
			{
				this.ChildElements.Add(arrowElement);
			}
			if ( button != null )
			{
				this.ChildElements.Add(button);
			}
			if ( ddButton != null )
			{
				this.ChildElements.Add(ddButton);
			}

			// An open dropdown is moved to follow the element whenever the layout changes.
			if ( this.PopupTool.IsOpen )
			{
				this.PopupTool.RepositionDropDown(this.GetMenuPosition(), this.Control.RectangleToScreen(this.Rect));
			}
		}
		#endregion //PositionChildElements

        #region Properties

        /// <summary>
        /// Returns the PopupToolBase this UIElement is associated with
        /// </summary>
        public PopupToolBase PopupTool
        {
            get
            {
                return this.Tool.PopupTool;
            }
        }

        #endregion // Properties
		
		#region Private/Internal methods

		#region ProcessMouseDown
		internal bool ProcessMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			return this.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		} 
		#endregion

        #region OpenPopup

        /// <summary>
        /// In customize mode only PopupMenuTool opens, with no activation. Otherwise the tool must
        /// become active first, and a refused activation stops the open.
        /// </summary>
        private void OpenPopup(bool selectFirstItem, bool isKeyboard, bool autoOpen)
        {
            PopupToolBase popupTool = this.PopupTool;

            if (popupTool == null)
                return;

            if (this.ToolbarsManager.Customizing)
            {
                if (!(this.Tool is PopupMenuTool))
                    return;
            }
            else
            {
                if (this.ToolbarsManager.ActiveTool != this.Tool)
                    this.ToolbarsManager.ActivateTool(this.Tool, true, false);

                if (this.ToolbarsManager.ActiveTool != this.Tool)
                    return;
            }

            Control ctl = null;

            // Normal toolbars show the dropdown over DockWithinContainer. Any other toolbar type
            // uses this element's control.
            if (ToolbarItemState.Normal == this.Tool.OwningToolbar.ToolbarType)
                ctl = this.ToolbarsManager.DockWithinContainer;
            else
                ctl = this.Control;

            popupTool.ShowDropDownAt(ctl, this.GetMenuPosition(), this.Control.RectangleToScreen(this.Rect), this.GetDropDownPosition(), selectFirstItem, isKeyboard, false, autoOpen, null);
        }

        #endregion // OpenPopup

        #region GetMenuPosition

        /// <summary>
        /// Screen point at the element's top-left on vertical toolbars and its bottom-left on
        /// horizontal ones.
        /// </summary>
        private Point GetMenuPosition()
        {
            if (this.Tool.OwningToolbar.IsVertical)
                return this.Control.PointToScreen(new Point(this.Rect.X, this.Rect.Top));
            else
                return this.Control.PointToScreen(new Point(this.Rect.X, this.Rect.Bottom));
        }

        #endregion // GetMenuPosition

        #region GetDropDownPosition

        /// <summary>
        /// Vertical toolbars drop to BottomRight, horizontal ones to BottomLeft.
        /// </summary>
        private DropDownPosition GetDropDownPosition()
        {
            if (this.Tool.OwningToolbar.IsVertical)
                return DropDownPosition.BottomRight;
            else
                return DropDownPosition.BottomLeft;
        }

        #endregion // GetDropDownPosition
        
        #endregion // Private/Internal methods

        #region MouseHandlingHelper Methods
        /// <summary>
        /// The flag is cleared on entry, so click, double click and mouse up for one press act only
        /// once.
        /// </summary>
        private void MouseHandlingHelper()
        {
            DateTime now = DateTime.Now;
            DateTime lastMD = this.lastMouseDown;

            if (!this.ToolbarsManager.LeftButtonDownOnMenuItem)
                return;

            // always reset this flag
            this.ToolbarsManager.LeftButtonDownOnMenuItem = false;

            // A call with no mouse down since the previous call is ignored inside the double-click
            // time. For example, with a 500 ms setting, a repeat 300 ms later returns.
            try
            {
                // this prevents double click 
                if (!this.mouseDownOccurred && now.Subtract(lastMD).TotalMilliseconds < SystemInformation.DoubleClickTime)
                    return;

                // The menu closes only when the toolbar holds capture or is itself a popup, and
                // not on the press that opened it.
                if (this.ignoreMouseClick == false && this.PopupTool.IsOpen)
                {
                    // close the popup tool if its parent toolbar is dropped down
                    if (this.Tool.OwningToolbar.Equals(this.ToolbarsManager.ToolbarWithCapture) ||
                        this.Tool.OwningToolbar.ToolbarType == ToolbarItemState.Popup)
                    {
                        this.PopupTool.MenuAgent.ClosePopup(false);
                    }
                }
            }
            finally
            {
                // No matter what, we want to remember this as the last mouseDown
                this.lastMouseDown = DateTime.Now;

                // Cleared so the next call needs a new press.
                this.mouseDownOccurred = false;
            }


            // reset the flag always
            this.ignoreMouseClick = false;
        }
        #endregion // MouseHandlingHelper Methods
    }
	#endregion PopupToolUIElement Class
}
