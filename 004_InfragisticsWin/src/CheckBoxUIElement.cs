using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// UIElement for a check box. Contains a checkindicator and text element.
	/// </summary>
	public class CheckBoxUIElement : Infragistics.Win.ButtonWithTextUIElementBase,
		Infragistics.Win.IButtonDrawStateSource
    {
		#region Member Variables

		/// <summary>
		/// Initial or desired check state of the CheckBox.
		/// </summary>
		private System.Windows.Forms.CheckState checkState;

        
		/// <summary>
		/// The element that is used to draw the Check Box itself.
		/// </summary>
		private CheckIndicatorUIElement checkIndicatorElement;

		/// <summary>
		/// If indeterminate is allowed.
		/// </summary>
		private bool threeState;

		/// <summary>
		/// Property, used to specify/determine the alignment of the checkbox part of the checkboxelement within the parent element..
		/// </summary>
		protected System.Drawing.ContentAlignment checkAlignValue = System.Drawing.ContentAlignment.MiddleLeft;

        /// <summary>
        /// Indicates if the back color should be drawn.
        /// </summary>
        private bool drawsBackColor = true;

        // We need to support read only checkboxes in the web client
        private bool checkBoxReadOnly = false;
        #endregion //Member Variables        

		/// <summary>
		/// Create a new CheckBoxUIElement.
		/// </summary>
		/// <param name="parent">Parent element of the new CheckBoxUIElement.</param>
		public CheckBoxUIElement( UIElement parent ) : base( parent )
		{
			// Starts as a two-state, unchecked box. The indicator's ThreeState and this element's
			// threeState field are kept equal from here on.
			this.checkState = System.Windows.Forms.CheckState.Unchecked;
			this.checkIndicatorElement = new CheckIndicatorUIElement(this, this);
			this.checkIndicatorElement.ThreeState = false;
			this.threeState = false;
		}

		/// <summary>
		/// Returns the button state, including the pressed state for a checked box
		/// and the indeterminate state for an indeterminate box.
		/// </summary>
		public override UIElementButtonState ButtonState
		{
			get
			{
				// Checked adds StateButtonDown and Indeterminate adds the Indeterminate flag.
				// Unchecked returns the base state unchanged.
				UIElementButtonState buttonState = base.ButtonState;
				if (this.CheckState == CheckState.Checked)
				{
					buttonState |= UIElementButtonState.StateButtonDown;
				}
				else if (this.CheckState == CheckState.Indeterminate)
				{
					buttonState |= UIElementButtonState.Indeterminate;
				}
				return buttonState;
			}
		}

		// Initialize element's member variables. This method fixes rep callback order problem. This
		// only needs to be called if the threeState flag or checkbox's checkstate will be set to a
		// non-default value.
		public void InitializeState(bool threeState, CheckState checkState)
		{
			// Sets the fields directly, with no invalidation and no click or change notification,
			// unlike the CheckState and ThreeState setters.
			if (this.checkIndicatorElement != null)
				this.checkIndicatorElement.ThreeState = threeState;
			this.threeState = threeState;
			this.checkState = checkState;
		}

		// This is to support this's interface member. In default behavior, we just want to return the CheckState property.
		CheckState Infragistics.Win.IButtonDrawStateSource.CheckState
		{
			get
			{
				return this.CheckState;
			}
		}

		// this is to support this's interface member. In default behavior, we just want to return the ButtonState property
		UIElementButtonState Infragistics.Win.IButtonDrawStateSource.ElementButtonState
		{
			get
			{
				return this.ButtonState;
			}
		}

		// This is to support this's interface member. In default behavior, we just want to return the ButtonState converted to a System.Windows.Forms.ButtonState
		System.Windows.Forms.ButtonState Infragistics.Win.IButtonDrawStateSource.ButtonDrawState
		{
			get
			{
				System.Windows.Forms.ButtonState buttonState = System.Windows.Forms.ButtonState.Normal;
				// Pushed needs both the mouse-down and mouse-over bits, not either one.
				if ((this.ButtonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
				{
					buttonState |= System.Windows.Forms.ButtonState.Pushed;
				}
				// ButtonState has no indeterminate value, so an indeterminate box is reported as
				// Checked.
				if (CheckState.Checked == this.checkState || CheckState.Indeterminate == this.checkState)
				{
					buttonState |= System.Windows.Forms.ButtonState.Checked;
				}
				if (!this.Enabled)
				{
					buttonState |= System.Windows.Forms.ButtonState.Inactive;
				}
				// Without a control element the Flat flag is never added.
				if (this.ControlElement != null)
					if (this.ControlElement.UltraControl.IsFlatMode)
						buttonState |= System.Windows.Forms.ButtonState.Flat;

				return buttonState;
			}
		}
		
		#region OnPosition

		/// <summary>
		/// Position the checkbox's child elements. If threeState is false, checkIndicatorElement will never draw as an
		/// Indeterminate(dashed) element. It will only draw as checked or unchecked.
		/// </summary>
		protected override void PositionChildElements ()
		{
			// remove any existing child elements
			this.childElementsCollection = null;

            // Without an indicator no children are added at all, not even the text element.
            if ( null == this.checkIndicatorElement )
                return;

			this.ChildElements.Add( this.checkIndicatorElement );
			// The indicator rect is set before the text rect because TextRect is derived from
			// CheckRect.
			this.checkIndicatorElement.Rect = this.CheckRect;
            
			if ( null != this.textElement )
            {
				this.ChildElements.Add ( this.textElement );
				textElement.FocusableMouseButtons = MouseButtons.Left;
				this.textElement.Rect = TextRect;
			}
        }


		/// <summary>
		/// Property, determines the size of the checkbox portion of the CheckBoxUIElement.
		/// If the size is changed, only the size of the Checkbox's check will change. The
		/// size of your text and the whole element will not change.
		/// </summary>
        public virtual System.Drawing.Size CheckSize
		{
			get
			{
				// Fixed at 13x13. Derived classes may override, and CheckRect, TextRect and
				// GetPrefferedSize all follow it.
				return new Size(13,13);
			}
		}


		/// <summary>
		/// Get the Rectangle of the Checkbox to be painted.
		/// </summary>
        public virtual Rectangle CheckRect
        {
            get
            {
                // Set up our check rectangle.
				Rectangle rect = this.Rect;
                // Anchored at the element's top-left corner, then shifted by the alignment offsets
                // below.
                Rectangle checkRect = new Rectangle(rect.Left, rect.Top, this.CheckSize.Width, this.CheckSize.Height);

                // Need to set up x and y alignment to variables before doing
                // offsets with them.
                // 
                int xAlignmentAdjustment = 0;
				int yAlignmentAdjustment = 0;
				switch ( this.checkAlignValue )
				{
					case System.Drawing.ContentAlignment.TopLeft:
					case System.Drawing.ContentAlignment.MiddleLeft:
					case System.Drawing.ContentAlignment.BottomLeft:
						break;
					case System.Drawing.ContentAlignment.TopCenter:
					case System.Drawing.ContentAlignment.MiddleCenter:
					case System.Drawing.ContentAlignment.BottomCenter:
						// Integer division rounds down: a width of 100 with a 13-wide check gives
						// (100 - 13) / 2 = 43.
						xAlignmentAdjustment = (rect.Width - checkRect.Width) / 2;
						break;
					case System.Drawing.ContentAlignment.MiddleRight:
					case System.Drawing.ContentAlignment.TopRight:
					case System.Drawing.ContentAlignment.BottomRight:
						xAlignmentAdjustment = rect.Width - checkRect.Width;
						break;
				}
                switch (this.checkAlignValue)
				{
					case System.Drawing.ContentAlignment.TopLeft:
					case System.Drawing.ContentAlignment.TopCenter:
					case System.Drawing.ContentAlignment.TopRight:
						break;
					case System.Drawing.ContentAlignment.MiddleLeft:
					case System.Drawing.ContentAlignment.MiddleCenter:
					case System.Drawing.ContentAlignment.MiddleRight:
						// If the element is shorter than the check, this offset is negative and
						// the check extends above the element.
						yAlignmentAdjustment = (rect.Height - checkRect.Height) / 2; 
						break;
					case System.Drawing.ContentAlignment.BottomLeft:
					case System.Drawing.ContentAlignment.BottomCenter:
					case System.Drawing.ContentAlignment.BottomRight:
						yAlignmentAdjustment = rect.Height - checkRect.Height;
						break;
				}
                checkRect.Offset(xAlignmentAdjustment, yAlignmentAdjustment); 

                return checkRect;
            }
        }
		

		/// <summary>
		/// Get the Rectangle of the Text to be painted.
		/// </summary>
		public override Rectangle TextRect
		{
			get
			{
				// Starts from the element's own rect, and the check area is carved out of it
				// below.
				Rectangle textRect = this.rectValue;
				Rectangle checkRect = this.CheckRect;

                //The check box region is inflated by two pixels on each side
               	checkRect.Inflate(2, 2);

				// adjust based on checkalign value
				switch ( this.checkAlignValue )
				{
					case System.Drawing.ContentAlignment.TopCenter:
					case System.Drawing.ContentAlignment.MiddleCenter:
                        
						// The text goes below the check. For example, with Top 0, Height 40 and
						// MiddleCenter, the check is at y 13, its inflated bottom is 28, and the
						// text gets y 28 with height 12.
						textRect.Height = this.Rect.Bottom - checkRect.Bottom;	// adjust to bottom
                        textRect.Offset( 0, checkRect.Bottom - this.Rect.Top );
                        break;
					// The width shrinks without an offset, so the text stays on the left and the
					// check is on the right.
					case System.Drawing.ContentAlignment.TopRight:
					case System.Drawing.ContentAlignment.MiddleRight:
					case System.Drawing.ContentAlignment.BottomRight:
						// adjust to left/right
						textRect.Width -= checkRect.Width;
						break;
					// The text keeps the top portion, above a bottom-centred check.
					case System.Drawing.ContentAlignment.BottomCenter:
						textRect.Height -= checkRect.Height;
						break;
					// Left alignments: the text starts after the check. A 100-wide element gives
					// text x + 17 and width 83.
					default:
						textRect.Width -= checkRect.Width;
						textRect.Offset( checkRect.Width, 0 );
						break;
				}

				return textRect;
			}
		}
		#endregion	// OnPosition


        #region OnClick
        //--------------------------------------------------------
		/// <summary>
		/// OnClick handler. If the ThreeState flag is true, then the Indeterminate state becomes part of
		/// the cycle of CheckStates. The cycle goes Unchecked->Checked->Indeterminate. If ThreeState is false, then the
		/// cycle becomes Unchecked->Checked .  
		/// </summary>
		protected internal override void OnClick ()
		{
			// Only a left-button click changes the state. base.OnClick still runs either way.
			if(this.leftButtonDown == true)
			{
				if( this.CanClickButton )
				{
					// Unchecked always goes to Checked. Checked goes to Indeterminate only when
					// three-state. Every other case, including an Indeterminate set in code on a
					// two-state box, goes to Unchecked.
					if(this.checkState == System.Windows.Forms.CheckState.Unchecked)
						this.checkState = CheckState.Checked;	// always transition from unchecked
					else if(this.threeState == true && this.checkState == CheckState.Checked)
					{
						// we use the checked state to transition to intermediate(auto behavior)
						this.checkState = System.Windows.Forms.CheckState.Indeterminate;
					}
                        else
                        {
                              this.checkState = System.Windows.Forms.CheckState.Unchecked;
                        }						
					// The field is written directly, bypassing the CheckState setter, so the
					// setter's invalidation and base.OnClick do not run here.
					this.OnCheckStateChange();
				}
			}
			base.OnClick();
        }
        

        /// <summary>
        /// invalidates the btn state area. Used when mouse goes in and out of the client area
        /// </summary>
        protected override void InvalidateBtnStateArea()
        {
            // Only the indicator is repainted. The text element is not invalidated.
            this.checkIndicatorElement.Invalidate();
		}
		
		/// <summary>
		/// Property. Sets/Gets the actual checkstate of the CheckBoxUIElement.
		/// If the CheckState of the CheckBoxUIElement is being set to a different state than what it
		/// is currently at, the HotTrack states will get automatically cleared, we will then invalidate, repaint
		/// and call the CheckStateChange event.
		/// </summary>
		public override System.Windows.Forms.CheckState CheckState
		{
			get
			{
				return this.checkState;
			}
			set
			{
				// Assigning the current value does nothing.
				if ( this.checkState != value )
				{
					this.checkState = value;
					// Requires a non-null Parent. While the parent is drawing, the value is only
					// stored, with no repaint or click notification.
					if ( ! this.Parent.IsDrawing )
					{
						this.InvalidateBtnStateArea();
						// This calls base.OnClick rather than this.OnClick, so setting the state
						// does not advance the click cycle again.
						base.OnClick();
					}
					
                    
				}
			}
		}
		#endregion //Onclick 
        
		#region CheckAlign

		/// <summary>
		/// Property. Alignment of the checkbox portion of the CheckBoxUIElement.
		/// </summary>
		public System.Drawing.ContentAlignment CheckAlign
		{
			get
			{
				return this.checkAlignValue;
			}

			set
			{
                // Added a check for a valid ContentAlignment value
                if (!Enum.IsDefined(typeof(ContentAlignment), value))
                    throw new ArgumentException();

				if ( value != this.checkAlignValue )
				{
					this.checkAlignValue = value;
					// No invalidation while the parent is drawing, which avoids repainting in the
					// middle of a paint.
					if ( ! this.Parent.IsDrawing )
					{
						// This calls dirty child elements
						this.Invalidate();
					
					}
				}
			}
		}
		#endregion	//CheckAlign

		#region ThreeState
		/// <summary>
		/// Property. Three state flag for the checkbox.
		/// </summary>
		public override System.Boolean ThreeState
		{
			get
			{
				return this.threeState;
			}
			set
			{
				// Unchanged values return early, so the indicator is not touched and nothing is
				// repainted.
				if (this.threeState == value)
				{
					return;
				}

				this.threeState = value;
				// Keeps the indicator's flag equal to this element's flag.
				this.checkIndicatorElement.ThreeState = value;

				// Only an indeterminate box can look different when the flag flips, so other
				// states skip the repaint.
				if ( ! this.Parent.IsDrawing && this.CheckState == CheckState.Indeterminate )
					this.InvalidateBtnStateArea();
			}
        }
		#endregion	// ThreeState

        /// <summary>
		/// Must be overriden to return the proper ButtonStyle of the checkbox based
		/// on the XP style.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				// Always borderless, whatever the app style.
				return UIElementButtonStyle.Borderless; // ignore the app-style property because XP-style checkbox does the border on mouseover
            }
        }
		


		/// <summary>
		/// Initializes the appearance of the button element
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps )
		{
			// Only this element's Appearance is merged, and base appearance resolution is not
			// called. MergeAppearance updates requestedProps as it fills values.
			if ( this.Appearance != null )
				AppearanceData.MergeAppearance( ref appearance, this.Appearance.Data, ref requestedProps );
		}


		protected override bool IsButtonStyleMouseActive
		{
			get
			{
                // Always true, so mouse activity always counts for this button style.
                return true;
			}
        }

		/// <summary>
		/// Gets / sets a value indicating whether this element draws its background using any of the backcolor properties.
		/// </summary>
		public bool DrawsBackColor 
		{ 
			get
			{
				return this.drawsBackColor;
			}
			set
			{
				this.drawsBackColor = value;
			}
        }

        /// <summary>
        /// Overrides UIElement.DrawBackColor.
        /// </summary>
        /// <param name="drawParams"></param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
            // When false, no background is painted at all.
            if ( this.drawsBackColor )
			{
				base.DrawBackColor ( ref drawParams );
			}
		}	

		/// <summary>
		/// Rectangle of text element when the check box is part of an editor.
		/// </summary>
		public System.Drawing.Rectangle TextArea
		{
			get
			{
				// Requires textElement to be non-null.
				return this.textElement.TextArea;
			}
		}


		/// <summary>
		/// ReadOnly property of the checkbox
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				return this.checkBoxReadOnly;
			}
			set
			{
				this.checkBoxReadOnly = value;
			}
        }

        /// <summary>
        /// Returns true if the check box allows left clicking on it.
        /// </summary>
        protected override bool CanClickButton
        {
         	get 
         	{
				// Read-only blocks clicks ahead of the base checks. The CheckState setter still
				// changes the state in code.
				if ( this.checkBoxReadOnly )
					return false;

				return base.CanClickButton;
			}
        }
    }
}
