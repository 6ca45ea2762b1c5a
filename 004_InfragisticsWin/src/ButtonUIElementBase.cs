#region Using directives

using System;
using System.Drawing.Printing;
using System.Drawing.Design;
using System.Security;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;


using System.ComponentModel.Design.Serialization;

using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win
{
    /// <summary>
    /// Abstract base element for push button UI elements.
    /// Derives from UIElement. You cannot create instances of this class. 
    /// You use ButtonUIElement instead.
    /// </summary>
    public abstract class ButtonUIElementBase : UIElement
    {
        
#region Private Members

		/// <summary>
		/// Only UIElementButtonType.Toggle turns a click into a check-state change; any other type
		/// goes through ButtonClick and base.OnClick.
		/// </summary>
		private UIElementButtonType btnType			= UIElementButtonType.PushButton;

		/// <summary>
		/// Backs ThreeState. When it is true and the button is a toggle, each click cycles
		/// Unchecked, Checked, Indeterminate, then back to Unchecked.
		/// </summary>
		private bool			mem_btnToggle		= false;

		/// <summary>
		/// Kept in step with the StateButtonDown and Indeterminate bits of buttonStateValue by
		/// InternalSetCheckState, so assign it only through that method.
		/// </summary>
		private CheckState		btnChecked			= CheckState.Unchecked;	// For 3 state buttons

        /// <summary>
        /// Holds the appearance settings used by this button element.
        /// Objects can be used or reused by setting the Appearance property.
        /// </summary>
		private AppearanceBase			appearanceValue		= null;


		/// <summary>
		/// Indicates the button state.
		/// </summary>
		protected UIElementButtonState buttonStateValue = UIElementButtonState.Normal;

		/// <summary>
		/// Flag to indicate whether a left button event was fired.
		/// </summary>
		protected bool		leftButtonDown			= false;
      /// <summary>
      /// Backing delegate for ElementClick; it is null while no handler is attached.
      /// </summary>
      private UIElementEventHandler elementClickEvent = null;
    #endregion Private Members	
  
#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">Parent of this element.</param>
		public ButtonUIElementBase( UIElement parent ) : base(parent)
		{
			// This check runs only after base(parent) has already received the null parent.
			if ( null == parent )
				throw new ArgumentNullException();
		}

#endregion Constructor

#region Base class overrides

		/// <summary>
		/// Used to update the UIElement's appearance.
		/// </summary>
		/// <param name="appearance">AppearanceData struct to merge 
		/// the element's new properties into.</param>
		/// <param name="requestedProps">Flags indicating which 
		/// properties the caller is interested in</param>
		protected override void InitAppearance( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			// The element's own Appearance is merged first, and requestedProps goes by ref so
			// later steps see what is still unresolved.
			if ( this.appearanceValue != null )
				AppearanceData.MergeAppearance( ref appearance,
					this.appearanceValue.Data, ref requestedProps );

			// The toolbar style colours only while the mouse is down or over the button. Otherwise
			// the system defaults below apply.
			if ( this.ButtonStyle == UIElementButtonStyle.OfficeXPToolbarButton )
			{
				if ( this.IsMouseDown || this.IsMouseOver )
				{
					// Push button: pressed and over shows the mouse-down colour. Merely over, or
					// pressed but dragged off, shows the mouse-over colour.
					if ( this.ButtonType == UIElementButtonType.PushButton )
					{
						if ( this.IsMouseDownAndOver )
							appearance.BackColor = XPItemColor.HighlightMouseDown;
						else
							appearance.BackColor = XPItemColor.HighlightMouseOver;
					}
					else if ( this.IsMouseDown )
					{
						// Toggle while pressed: the pressed colour shows if the pointer is still
						// over it or it is already checked, otherwise the hover colour.
						if ( this.IsMouseOver )
							appearance.BackColor = XPItemColor.HighlightMouseDown;
						else if ( this.IsStateButtonDown )
							appearance.BackColor = XPItemColor.HighlightMouseDown;
						else
							appearance.BackColor = XPItemColor.HighlightMouseOver;
					}
					else
					{
						// Hover on an unpressed toggle: a checked button keeps the pressed colour,
						// so its checked state stays visible.
						if ( this.IsStateButtonDown )
							appearance.BackColor = XPItemColor.HighlightMouseDown;
						else
							appearance.BackColor = XPItemColor.HighlightMouseOver;
					}

					if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						requestedProps &= ~AppearancePropFlags.BackColor;

					// The highlight border colour is applied whenever the toolbar highlight is
					// active.
					appearance.BorderColor = XPItemColor.HighlightBorder;

					if ( ( requestedProps & AppearancePropFlags.BorderColor ) == AppearancePropFlags.BorderColor
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
						requestedProps &= ~AppearancePropFlags.BorderColor;
				}
			}

			// Last fallback for an unresolved BackColor. Clearing the flag marks it as resolved.
			if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			// Same fallback for ForeColor, using the system control text colour.
			if ( ( requestedProps & AppearancePropFlags.ForeColor ) == AppearancePropFlags.ForeColor
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = SystemColors.ControlText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}
	
		/// <summary>
		/// Button type for this element.
		/// </summary>
		public virtual UIElementButtonType ButtonType
		{ 
			get { return this.btnType; }
			set { this.btnType = value; }
		}

		/// <summary>
		/// Flag that determines if this button can have 3 states
		/// when <see cref="ButtonType"/> is Toggle.
		/// </summary>
		public virtual bool ThreeState
		{ 
			get { return this.mem_btnToggle; }
			set { this.mem_btnToggle = value; }
		}


      /// <summary>
      /// Gets or sets whether the ButtonElement is checked.
      /// </summary>
      public bool IsChecked
		{
			// Indeterminate counts as checked here, so this returns true for both Checked and
			// Indeterminate.
			get { return (this.btnChecked != CheckState.Unchecked); }
			set 
            { 
                // Only an exact match is a no-op. Setting true while Indeterminate moves to
                // Checked; setting false while Indeterminate moves to Unchecked.
                if (value && this.btnChecked == CheckState.Checked 
                    || !value && this.btnChecked == CheckState.Unchecked)
					return;


               // Tested after the no-op check, so assigning the current value to a disabled button
               // does not throw.
               if (  this.CanClickButton == false )
                  	throw new NotSupportedException( SR.GetString("LE_NotSupportedException_39") );

				this.InternalSetIsChecked( value );

				// Runs after the state is stored, so ElementClick handlers raised from
				// OnCheckStateChange read the new state.
				this.OnCheckStateChange();
			}
		}

      /// <summary>
      /// Gets or sets the Check value. Used when the UIElementButtonType is Toggle.
      /// </summary>
      public virtual CheckState CheckState 
		{ 
			get { return this.btnChecked; }
			set
			{
				// Assigning the current value returns before the CanClickButton test and raises
				// nothing.
				if ( this.btnChecked == value )
					return;

               // A disabled (or otherwise unclickable) button rejects a real change with
               // NotSupportedException.
               if (  this.CanClickButton == false )
               	throw new NotSupportedException( SR.GetString("LE_NotSupportedException_39") );

				this.InternalSetCheckState( value );

				this.OnCheckStateChange();
			}
		}

		private void InternalSetIsChecked( bool value )
		{
			this.InternalSetCheckState( value ? CheckState.Checked : CheckState.Unchecked );
		}

		/// <summary>
		/// After this runs, StateButtonDown is set only for Checked and Indeterminate only for
		/// Indeterminate; the two are never set together.
		/// </summary>
		private void InternalSetCheckState( CheckState value )
		{
			this.btnChecked = value;

			switch ( value ) 
			{
				case ( CheckState.Checked ):
				{
					this.buttonStateValue |=  UIElementButtonState.StateButtonDown;
					this.buttonStateValue &= ~UIElementButtonState.Indeterminate;
					break;
				}

				case ( CheckState.Unchecked ):
				{
					this.buttonStateValue &= ~UIElementButtonState.StateButtonDown;
					this.buttonStateValue &= ~UIElementButtonState.Indeterminate;
					break;
				}

				case ( CheckState.Indeterminate ):
				{
					this.buttonStateValue &= ~UIElementButtonState.StateButtonDown;
					this.buttonStateValue |=  UIElementButtonState.Indeterminate;
					break;
				}
			}

			// Invalidation is skipped while drawing, but OnButtonStateChange is still raised.
			if (!this.IsDrawing)
				this.InvalidateBtnStateArea();

			this.OnButtonStateChange();
		}


      /// <summary>
		/// Used to initialized the check state. Doesn't invalidate and doesn't fire any events.
      /// </summary>
		/// <param name="isChecked"></param>
      public void InitializeCheckState(bool isChecked)
		{
			// Unlike the IsChecked and CheckState setters, this skips the CanClickButton test and
			// OnCheckStateChange, so no ElementClick is raised.
			this.InternalSetIsChecked( isChecked );
		}

      /// <summary>
      /// Used to initialized the check state. Doesn't invalidate and doesn't fire any events.
      /// </summary>
			/// <param name="checkState">Initial check state.</param>
      public void InitializeCheckState( CheckState checkState )
		{
			this.InternalSetCheckState( checkState );
		}

		/// <summary>
		/// Called when this element receives a click. Derived classes must override this method
		/// to define the specific behavior.
		/// </summary>
		protected internal override void OnClick()
		{
            // Only a left press that OnMouseDown accepted counts; leftButtonDown is false for
            // other buttons and for unclickable presses.
            if (this.leftButtonDown
                && this.CanClickButton )
            {
                // Toggle clicks change the check state and return without calling ButtonClick or
                // base.OnClick.
                if( this.ButtonType == UIElementButtonType.Toggle )
                {
                    // Two-state flip goes through IsChecked, so Indeterminate becomes Unchecked,
                    // because IsChecked reads true for it.
                    if (!this.mem_btnToggle)
                        this.InternalSetIsChecked(!this.IsChecked);
					else
                    {
                        // Three-state cycle: Unchecked to Checked, Checked to Indeterminate,
                        // Indeterminate to Unchecked.
                        switch( this.btnChecked )
                        {
                            case CheckState.Checked:
                                this.InternalSetCheckState( CheckState.Indeterminate );
                                break;
                            case CheckState.Unchecked:
                                this.InternalSetCheckState( CheckState.Checked );
                                break;
                            case CheckState.Indeterminate:
                                this.InternalSetCheckState( CheckState.Unchecked );
                                break;
                        }
                    }

                    // With the default OnCheckStateChange this raises ElementClick once per toggle
                    // click.
                    this.OnCheckStateChange();
                    return;
                }

                // A derived ButtonClick returning true suppresses base.OnClick for push buttons.
                if (this.ButtonClick())
                    return;
            }

			// Reached for non-left clicks, unclickable buttons, and push buttons whose ButtonClick
			// returned false.
			base.OnClick();
		}
         
        /// <summary>
        /// (protected virtual) Called when a ButtonElement is clicked.
        /// </summary>
        /// <returns>True to stop the base implementation from running</returns>
        protected virtual bool ButtonClick()
        {
            // The default false lets base.OnClick run after a push-button click.
            return false;
        }

	
      #region UIElement overrides

        

        /// <summary>
        /// Draws this element.
        /// </summary>
        /// <param name="drawParams">Parameters to pass along to children.</param>
        protected override bool DrawTheme(ref UIElementDrawParams drawParams)
        {

            // Borderless buttons never reach the theme renderer; false is returned instead.
            if (this.ButtonStyle == UIElementButtonStyle.Borderless)
                return false;

            bool toggle = this.ButtonType == UIElementButtonType.Toggle;
                        
            return Infragistics.Win.XPThemes.Button.DrawPushButton(ref drawParams, this.Rect, drawParams.InvalidRect, this.ButtonState, toggle);
        }

        #region OnCheckStateChange

        /// <summary>
        /// (protected virtual) Called when a ButtonElement's CheckState changes.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Derived classes can override this method to perform additional action.
        /// </para>
        /// </remarks>
        protected virtual void OnCheckStateChange()
        {
            // Every check-state change made through the setters or a toggle click raises
            // ElementClick by default.
            this.FireClickEvent();
        }

        #endregion //OnCheckStateChange

        #region OnButtonStateChange

        /// <summary>
        /// (protected virtual) Called when the button state changes.
        /// </summary>
        protected virtual void OnButtonStateChange()
        {
        }

        #endregion //OnButtonStateChange

        /// <summary>
        /// (protected virtual) extends the base class DrawBackColor
        /// </summary>
        /// <param name="drawParams"></param>
        /// <remarks>
        /// <p class="body">Parameters to pass along to children.</p>
        /// 
        /// <p class="body">
        /// Derived classes that override DrawBackColor should first call
        /// the base class DrawBackColor and then do its custom drawing.
        /// </p>
        /// </remarks>
	    protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            base.DrawBackColor(ref drawParams);

            // An indeterminate toggle gets a 50% white hatch over the invalid area, drawn on top
            // of the normal back colour.
            if (this.ButtonType == UIElementButtonType.Toggle &&
                this.CheckState == CheckState.Indeterminate)
            {
                HatchBrush hatchBrush = new HatchBrush(
                    HatchStyle.Percent50, Color.White, Color.Transparent);

                drawParams.Graphics.FillRectangle( hatchBrush, drawParams.InvalidRect );
                hatchBrush.Dispose();
            }
        }

        /// <summary>
        /// Draws the button borders using the element's button style and state.
        /// </summary>
        /// <param name="drawParams">Parameters to pass along to children.</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            drawParams.DrawButtonBorders(this.ButtonStyle, this.ButtonState);
        }

        #endregion // UIElement overrides

        #region ButtonUIElement specific members
              
		/// <summary>
      /// Event triggered when the button is clicked.
      /// </summary>
		public event UIElementEventHandler ElementClick
		{
			add
			{ 
				if ( this.elementClickEvent == null )
					this.elementClickEvent = value; 
				else
					this.elementClickEvent += value;
			}
			remove
			{ 
				// Removing a handler when none is attached does nothing.
				if ( this.elementClickEvent != null )
					this.elementClickEvent -= value; 
			}
		}


      /// <summary>
      /// Gets or sets the appearance used by this object
      /// </summary>
    public AppearanceBase Appearance
		{
			get
			{
				return this.appearanceValue;
			}
			set 
			{
				// Assigning the same reference neither stores nor repaints.
				if ( this.appearanceValue != value )
				{
					this.appearanceValue = value;

					// call invalidate to initiate a repaint, pass 
					// false so the cache doesn't get marked as dirty
					//
					// if this is the first time this element is being 
					// drawn or it has already been marked dirty
					// then don't bother trying to invalidate it since
					// that could cause steack overflow.
					if ( !this.Parent.IsDrawing )
						this.Invalidate( false );
				}
			}
		}

	
		/// <summary>
		/// (virtual) Button style for this element. Derived classes must override this.
      /// UIElementButtonStyle.Borderless will suppress drawing borders on this
      /// button. Any other style will allow the button borders to draw.
		/// </summary>
		/// <value>The button style for this element.</value> 
		public virtual UIElementButtonStyle ButtonStyle
		{ 
			// Constant Button here; derived classes override this to get another style.
			get { return UIElementButtonStyle.Button; }
		}

		/// <summary>
		/// (virtual) State of the button. The Inactive flag is added when the 
		/// element is disabled.
		/// </summary>
		/// <value>The state of the button.</value>
		public virtual UIElementButtonState ButtonState
		{ 
            get
            { 
                // Inactive is added only on read and never stored, so re-enabling the element
                // drops it without a reset.
                return this.Enabled 
                    ? this.buttonStateValue
                    : this.buttonStateValue | UIElementButtonState.Inactive;
            }
			set 
			{ 
                // Replaces the whole flag set, including the StateButtonDown and Indeterminate
                // bits that InternalSetCheckState maintains for the check state.
                if (value != this.buttonStateValue)
                {
                    this.buttonStateValue = value;

                    if (!this.IsDrawing)
                        this.Invalidate(true);
                }
			}
		}


        /// <summary>
        /// Resets the button state (clears the MouseDown, MouseOver and MouseDownAndOver states).
        /// </summary>
        protected virtual void ResetButtonState()
        {
            // Clears only the three mouse flags; the check-state bits survive. MouseOver is then
            // re-tested, so a release over the button keeps its hover look.
            this.buttonStateValue &= ~(UIElementButtonState.MouseDown | UIElementButtonState.MouseOver | UIElementButtonState.MouseDownAndOver);
            this.VerifyMouseOverButton();
        }


        /// <summary>
        /// Will verify if the mouse is currently over this button to set the MouseOver button state flag.
        /// </summary>
        /// <remarks>
        /// <p class="body">This helper method will update the MouseOver bit flag for this button based on whether the mouse is currently over this button element.</p>
        /// </remarks>
        protected void VerifyMouseOverButton()
        {
            // Without a live control there is nothing to map the cursor position against.
            if (this.Control == null || this.Control.IsDisposed || this.Control.Disposing)
                return;

			if ( null == this.ControlElement )
				return;

            UIElementButtonState oldButtonState = this.buttonStateValue;

            // Control.MousePosition is in screen coordinates, so it is converted to the control's
            // client coordinates before Contains.
            Point screenCursorPosition = Control.MousePosition;
            Point clientCursorPosition = this.ControlElement.Control.PointToClient(screenCursorPosition);
            if (this.Contains(clientCursorPosition))
                this.buttonStateValue |= UIElementButtonState.MouseOver;
            else
                this.buttonStateValue &= ~UIElementButtonState.MouseOver;



			// Repaints and notifies only when the MouseOver bit actually changed.
			if ( this.buttonStateValue != oldButtonState )
			{
				this.Invalidate();
				this.OnButtonStateChange();
			}

		}


        /// <summary>
        /// (read-only) returns the Rect, inset based on the element's border style. 
		/// This will return the smallest rect that is inside the button's borders.
        /// </summary>
        /// <value>Rect, inset based on the element's border style. This will return the smallest rect that is inside the button's borders.</value>
        public virtual Rectangle RectInsideButtonBorders
        {
            get
            {
                return DrawUtility.CalculateSmallestButtonClientRect( this.ButtonStyle, 
					this.Rect, this );
            }
        }

		/// <summary>
		/// Returns the widths of the left, right, top, bottom borders for 
		///		border style specified.
		/// </summary>
		/// <param name="style">Border style the width is being requested for</param>
		/// <param name="sides">Sides to use. The border widths are calculated 
		///			based on the ButtonStyle
		///			(DrawUtility.CalculateButtonBorderWidths) </param>
		/// <returns>UISideWidths that represent the border border widths</returns>
		public override UIElementBorderWidths GetBorderWidths( 
			UIElementBorderStyle style,
			Border3DSide sides )
		{
			UIElementButtonStyle	btnStyle = this.ButtonStyle;

			// The style argument is not used; the widths follow ButtonStyle and ButtonState.
			return DrawUtility.CalculateButtonBorderWidths (
				btnStyle, this.ButtonState, sides, this, false );
		}

		/// <summary>
		/// (read-only) Whether the element gives up the mouse capture when the escape key is pressed.
		/// </summary>
         /// <value>Always returns <c>false</c>.</value>
        public override bool CancelCaptureOnEscape
        {
            // Mouse capture is kept when Escape is pressed.
            get { return false; }
        }

        /// <summary>
        /// Helper method to be called from sub-classed DoubleClick events.
        /// </summary>
        /// <param name="adjustableArea">whether the mouse was located inside an area that supports reizing such as row/column borders</param>
        /// <remarks>
        /// <para class="body">The implementation simply forwards the method call to the <see cref="UIElement.OnClick()"/> method if the mouse left button was down before the double click otherwise it delegates the call to the base element.</para>
        /// </remarks>
        protected internal override void OnDoubleClick(bool adjustableArea)
        {
            // After a left press, a double-click counts as one more click, so a toggle flips again
            // on the second click.
            if (this.leftButtonDown)
            {
                // replace the current double-click action with a simple mouse click
                this.OnClick();
            }
            else
            {
                // default to the base implementation
                base.OnDoubleClick(adjustableArea);
            }
        }

        /// <summary>
        /// (read-only) Whether the mouse if currently over this button.
        /// </summary>
		/// <value>Whether the mouse if currently over this button.</value> 
		public bool IsMouseOver
        {
            get { return (this.buttonStateValue & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver; }
        }

        /// <summary>
        /// Returns true if the mouse button was pressed when the mouse was
        /// over this button.
        /// </summary>
		/// <value>Whether the mouse has been pressed over this button.</value> 
		public bool IsMouseDown
        {
            get { return (this.buttonStateValue & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown; }
        }


        /// <summary>
        /// (read-only) Whether the mouse button is down and is over this button element.
        /// </summary>
		/// <value>Whether the mouse is down and is over this button element.</value> 
        public bool IsMouseDownAndOver
        {
            get { return (this.buttonStateValue & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver; }
        }




      /// <summary>
      /// (read-only) Checks whether the button is a STATEButton or not by
      /// comparing its ButtonState.
      /// </summary>
		/// <value>Check if this is a STATEButton.</value> 
      /// <remarks>
      /// <b>Note:</b> In order to mark a button as a STATEButton you need to set the
      /// ButtonState to StateButtonDown.
      /// </remarks>
      public bool IsStateButtonDown
      {
            get { return (this.buttonStateValue & UIElementButtonState.StateButtonDown) == UIElementButtonState.StateButtonDown; }
      }

      /// <summary>
      /// (virtual) Whether the element is sensitive to user input. 
      /// </summary>
	  /// <value>Whether the element is sensitive to user input.</value>
      public override bool Enabled
      { 
            get { return base.Enabled; }
            
            set
            {
                base.Enabled = value;
                
                // if we are being disabled and the button is currently being pressed
                // then tell the control to abort the capture.
                //
                if (!value && this.HasCapture && this.ControlElement != null)
                    this.ControlElement.TerminateCapture();
            }
      }

        /// <summary>
        /// (invocation only) Called when the mouse is pressed while over this element.
        /// </summary>
        /// <param name="e">Mouse click event data.</param>
        /// <param name="adjustableArea">Whether the mouse was pressed while over the adjustable area.</param>
        /// <param name="captureMouseForElement">Which element should capture mouse events.</param>
        /// <returns>True if we should do default processing.</returns>
		protected internal override bool OnMouseDown( MouseEventArgs e, 
			bool adjustableArea, ref UIElement captureMouseForElement  ) 
        {
        	// Recorded for every press; it is false for non-left buttons and is cleared again
        	// below when the button cannot be clicked.
        	this.leftButtonDown = e.Button == MouseButtons.Left;

			if (this.Enabled && e.Button == MouseButtons.Left)
			{
				// Get the control element
				//
				ControlUIElementBase controlElement = this.ControlElement;

				// Without a control the press is dropped: no capture, and base.OnMouseDown is not
				// called.
				if ( null == controlElement || null == controlElement.Control )
					return false;
                
                // if this control can be focused and the control
                // doesn't currently have the input focus, try to force the 
                // input focus to go to this control.
                //
                if (controlElement.Control.CanSelect && !controlElement.Control.Focused )
                    this.OnControlFocus(ref controlElement);
                
               
				if (this.CanClickButton)
				{
					// Set the capture flag so that we will also get the
					// MouseMove and MouseUp message processed
					//
					captureMouseForElement = this;


					// Update the button state
					this.buttonStateValue |= UIElementButtonState.MouseDownAndOver;
					// Children are dirtied so they re-cache for the pressed look.
					this.DirtyChildElements();

					this.OnButtonStateChange();

					// Returns true after taking capture; base.OnMouseDown is skipped on this path.
					return true;
				}
				else
				{
					// Forgets the press, so a following OnClick or OnDoubleClick does nothing.
					this.leftButtonDown = false;
				}
			}

			// Reached for non-left presses, disabled elements, and unclickable buttons.
			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>
		/// (override) Invalidates the area(s) that need to be redrawn after the button state changes.
		/// </summary>
		protected virtual void InvalidateBtnStateArea()
		{
			this.Invalidate();
		}

        /// <summary>
        /// Called when the mouse has entered this element.  
        /// </summary>
        protected internal override void OnMouseEnter()
        {
			// Hover is set only when no element holds capture or this one does, so a button does
			// not highlight while another element is being dragged.
			if (this.HasCapture || this.ControlElement.ElementWithMouseCapture == null)
			{
				this.buttonStateValue |= UIElementButtonState.MouseOver;

				// dirty child elements since they may need to recache
				if ( this.IsButtonStyleMouseActive )
					this.DirtyChildElements();

				this.OnButtonStateChange();

			}

			base.OnMouseEnter();
		}

        /// <summary>
        /// Called when the mouse has left this element.  
        /// </summary>
        protected internal override void OnMouseLeave()
        {
			// Leaving always clears MouseOver, even while this element holds capture.
			this.buttonStateValue &= ~UIElementButtonState.MouseOver;

			this.DirtyChildElements();

			if ( this.IsButtonStyleMouseActive )
				this.OnButtonStateChange();

			base.OnMouseLeave();
        }

        /// <summary>
        /// Indicates whether the appearance of the button changes when the mouse 
        /// moves over it.
        /// </summary>
        protected virtual bool IsButtonStyleMouseActive
        {
			get
			{
				// Toggles always track hover, so the checked and unchecked highlight colours stay
				// current.
				if ( this.ButtonType == UIElementButtonType.Toggle )
					return true;

				// Themed drawing uses hover states whenever the control supports themes and the
				// application is themed.
				if ( this.ControlElement.UltraControl.SupportThemes && XPThemes.IsAppThemed )
					return true;

				// The adjusted style is tested, not the raw ButtonStyle.
				UIElementButtonStyle adjustedStyle = DrawUtility.AdjustedButtonStyle( this.ButtonStyle, this );

				switch ( adjustedStyle )
				{
					case UIElementButtonStyle.FlatBorderless:
					case UIElementButtonStyle.PopupSoft:
					case UIElementButtonStyle.PopupSoftBorderless:
					case UIElementButtonStyle.Popup:
					case UIElementButtonStyle.PopupBorderless:
					case UIElementButtonStyle.ButtonSoftExtended:
					case UIElementButtonStyle.OfficeXPToolbarButton:
						return true;
				}

				return false;
			}
        }

        /// <summary>
        /// Called when the mouse is moved over this element.
        /// </summary>
        /// <param name="e">Mouse event data.</param>
        protected internal override void OnMouseMove( MouseEventArgs e )
        {
			// MouseOver is also re-tested while the MouseDown flag is set, even for styles that
			// ignore hover.
			if ( this.IsButtonStyleMouseActive
				|| ( this.ButtonState & UIElementButtonState.MouseDown ) == UIElementButtonState.MouseDown )
				this.VerifyMouseOverButton();

			base.OnMouseMove( e );
        }

		/// <summary>
		/// (helper method) This method is used to try to set the input focus to the current UltraControl
		/// and is used when the a control's UIElement has been clicked.
		/// </summary>
		/// <param name="controlElement">ControlUIElement that the focus should be set to</param>
		protected virtual void OnControlFocus(ref ControlUIElementBase controlElement)
		{
            // we need to assert the 'AllWindow' Permission in order to change focus in
            // full-trust inter-process or inter-app-domain scenarios
            //
            try
            {
                UIPermission perm = null;
                // The AllWindows assertion is made only when HasSamePublicKey is true for the
                // control's type; otherwise Focus runs with the caller's own permissions.
                if (DisposableObject.HasSamePublicKey(controlElement.Control.GetType()))
                {
                    // Instantiate a UIPermission instance.
                    perm = new UIPermission(UIPermissionWindow.AllWindows);
                    perm.Assert();
                }

                // set the input focus to the control.
                controlElement.Control.Focus();

                // Reverts only an assertion this method actually made.
                if (perm != null)
                {
                    // remove the assertion that we asserted earlier.
                    CodeAccessPermission.RevertAssert();
                }
            }
            catch
            {
                // would happen if no permission to assert
            }
		}

		/// <summary>
		/// Indicates if the ButtonElement can be clicked depending its current state.
		/// </summary>
		protected virtual bool CanClickButton
		{
			get
			{
				// Derived classes may override this to block clicks on an enabled element.
				return this.Enabled;
			}

		}

        /// <summary>
        /// Called when the mouse is released while over this element.
        /// </summary>
        /// <param name="e">Mouse click event data.</param>
        /// <returns>True if we should do default processing.</returns>
        protected internal override bool OnMouseUp( MouseEventArgs e ) 
        {
			// False when the press is still down and over this button, true otherwise. It must be
			// read before ResetCaptureFlags clears those flags.
			bool result = ( this.ButtonState 
				& UIElementButtonState.MouseDownAndOver )
				!= UIElementButtonState.MouseDownAndOver;

			this.ResetCaptureFlags();

			return result;
		}

        /// <summary>
        /// Helper method to reset the capture flags for this element (called after the mouse is released)
        /// </summary>
        protected void ResetCaptureFlags()
        {
            this.ResetButtonState();
        }

        /// <summary>
        /// Called to notify this element that mouse capture will be given up for a specific reason.
        /// </summary>
        protected internal override void OnCaptureAborted()
        {
            // Losing capture clears the mouse flags exactly as a release does.
            this.ResetCaptureFlags();
        }

		/// <summary>
		/// Method used to fire the ElementClick event.
		/// </summary>
		public void FireClickEvent()
		{
			// Nothing is raised without handlers or without a control. The sender is the Control,
			// and the element travels in the event args.
			if ( this.elementClickEvent != null )
			{
				Control control = this.Control;

				if ( control != null )
					this.elementClickEvent( control, new UIElementEventArgs(this) );
			}
		}
        #endregion // ButtonUIElementBase specific members

#endregion // Base class overrides
	}
}
