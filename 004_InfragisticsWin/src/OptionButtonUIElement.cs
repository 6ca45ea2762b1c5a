using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.ComponentModel.Design;
using System.Reflection;
using Infragistics.Shared;

namespace Infragistics.Win
{
    /// <summary>
    /// OptionButtonUIElement
    /// </summary>
	public class OptionButtonUIElement: ButtonWithTextUIElementBase, IButtonDrawStateSource
	{
		private CheckState checkState;
		private OptionButtonIndicatorUIElement checkUIElement;
		private ContentAlignment contentAlign;
		private int textIndentation = 0;

		/// <summary>
		/// OptionButtonUIElement
		/// </summary>
		/// <param name="parent"></param>
		public OptionButtonUIElement(UIElement parent):base( parent )
		{
			this.contentAlign	    = ContentAlignment.MiddleLeft;
			this.checkState			= CheckState.Unchecked;
			this.checkUIElement     = new OptionButtonIndicatorUIElement(this, this);
		}

		/// <summary>
		/// Specifies the state of the button.
		/// </summary>
		public override UIElementButtonState ButtonState
		{
			get
			{
				UIElementButtonState baseButtonState = base.ButtonState;
				// A checked option reports the pushed state even when the mouse is not over it, so
				// themed drawing shows it as down.
				if ( this.CheckState == CheckState.Checked )
					baseButtonState |= UIElementButtonState.StateButtonDown;

				return baseButtonState;
			}
		}

		#region IButtonDrawStateSource Members

		CheckState IButtonDrawStateSource.CheckState
		{
			get
			{
				return this.CheckState;
			}
		}

		UIElementButtonState IButtonDrawStateSource.ElementButtonState 
		{
			get
			{
				return this.ButtonState;
			}
		}

		ButtonState IButtonDrawStateSource.ButtonDrawState
		{
			get
			{
				// ButtonState
				ButtonState buttonState = System.Windows.Forms.ButtonState.Normal;

				// Pushed needs both mouse down and mouse over; a press that has moved off the
				// button draws as normal.
				if ( ( UIElementButtonState.MouseDownAndOver & this.ButtonState ) == UIElementButtonState.MouseDownAndOver )
					buttonState |= System.Windows.Forms.ButtonState.Pushed;
				// Indeterminate is drawn the same as Checked, since ButtonState has no separate
				// value for it.
				if ( CheckState.Checked == this.checkState || CheckState.Indeterminate == this.checkState )
					buttonState |= System.Windows.Forms.ButtonState.Checked;
				if ( !this.Enabled )
					buttonState |= System.Windows.Forms.ButtonState.Inactive;

				return buttonState;
			}
		}
		#endregion //IButtonDrawStateSource Members

        /// <summary>
        /// Positions the child elements. Appropriate dividers will be inserted based upon the UIElement.BorderStyle of childElements. If a divider is not wanted between two adjacent child elements then set the UIElement.BorderStyle property of one of the two child elements to None. An incoming childElements value can be null at which point a new elements collection will be created.
        /// </summary>
        protected override void PositionChildElements()
		{
			// The old collection is parked and the field cleared so ChildElements starts empty and
			// is rebuilt from the indicator and text element below.
			UIElementsCollection newElements = this.childElementsCollection;
												
			this.childElementsCollection = null;

			if ( null == this.checkUIElement )
				return;
			
			this.ChildElements.Add( this.checkUIElement );
			this.checkUIElement.Rect = this.CheckRect;

			if ( null == this.textElement )
				return;

			this.ChildElements.Add( this.textElement );
			this.textElement.Rect = this.TextRect;
		}

        /// <summary>
        /// Gets the size of the option indicator.
        /// </summary>
        public virtual Size CheckSize
		{
			get
			{
				// This is a minor hack to draw the check box bigger because in a
				// dialog theme 16x16 was appearing really small
				//
				return new Size( 13, 13 );
			}
		}

		/// <summary>
		/// The horizontal space to be added to the left edge of the text display area.
		/// </summary>
		public virtual int TextIndentation
		{
			get
			{
				return this.textIndentation;
			}
			set
			{
				this.textIndentation = value;
			}
		}

		/// <summary>
		/// Retrieves the rectangle that describes the bounds of the indicator.
		/// </summary>
        public virtual Rectangle CheckRect
		{
			get
			{
				Rectangle rect = this.rectValue;
                
                Rectangle checkRect = new Rectangle(rect.Left, rect.Top, this.CheckSize.Width, this.CheckSize.Height);
                
				int xOffset = 0;
				int yOffset = 0;
                
				// get the horizontal position
				switch ( this.contentAlign )
				{
					case ContentAlignment.TopCenter: 
					case ContentAlignment.MiddleCenter: 
					case ContentAlignment.BottomCenter: 
						// Integer halving rounds down, so with a rect width of 20 the indicator
						// starts at offset 3 and leaves 4 pixels on the right.
						xOffset = (rect.Width - checkRect.Width) / 2;
						break;
					case ContentAlignment.TopRight: 
					case ContentAlignment.MiddleRight: 
					case ContentAlignment.BottomRight: 
						xOffset = rect.Width - checkRect.Width;
						break;
					default: 
						break;
				}
                
				// now the vertical position
				switch ( this.contentAlign )
				{
					case ContentAlignment.MiddleLeft: 
					case ContentAlignment.MiddleCenter: 
					case ContentAlignment.MiddleRight: 
						yOffset = (rect.Height - checkRect.Height) / 2;
						break;
					case ContentAlignment.BottomLeft: 
					case ContentAlignment.BottomCenter: 
					case ContentAlignment.BottomRight: 
						yOffset = rect.Height - checkRect.Height;
						break;
					default: 
						break;
				}
                
				checkRect.Offset( xOffset, yOffset );
                
				return checkRect;
			}
		}

		/// <summary>
		/// Retrieves the TextRect
		/// </summary>
		public override Rectangle TextRect
		{
			get
			{
				Rectangle textRect = this.rectValue;
				Rectangle checkRect = this.CheckRect;

				// Centered alignments put the text below the indicator; right alignments keep the
				// text left of it; every other alignment shifts the text right by the indicator
				// width.
				switch ( this.contentAlign )
				{
					case ContentAlignment.TopCenter: 
					case ContentAlignment.MiddleCenter: 
						textRect.Height = this.Rect.Bottom - checkRect.Bottom;
						// Worked example: rect top 0, height 40, middle-centered indicator at 13
						// to 26 gives text from 26 with height 14.
						textRect.Offset( 0, checkRect.Bottom - this.Rect.Top );
                        break;
					case ContentAlignment.TopRight: 
					case ContentAlignment.MiddleRight: 
					case ContentAlignment.BottomRight: 
						textRect.Width -= checkRect.Width;
						break;
					case ContentAlignment.BottomCenter: 
						textRect.Height -= checkRect.Height;
						break;
					default: 
						textRect.Width -= checkRect.Width;
						textRect.Offset( checkRect.Width, 0 );
						break;
				}

				// Add the text indentation
				textRect.X += this.textIndentation;
				textRect.Width -= this.textIndentation;

				return textRect;
			}
		}

		/// <summary>
		/// Invalidates the button display area.
		/// </summary>
		protected override void InvalidateBtnStateArea()
		{
			this.checkUIElement.Invalidate();
		}

		/// <summary>
		/// The state of this indicatorElement.
		/// </summary>
		public override CheckState CheckState
		{
			get
			{
				return this.checkState;
			}
			set
			{
				if ( this.checkState != value )
				{
					this.checkState = value;

					// No invalidation or Click while the parent is drawing, so a state set during
					// paint cannot start another repaint.
					if ( !( this.Parent.IsDrawing ) )
					{
						this.InvalidateBtnStateArea();

						//fire Click event just like VB6
						base.OnClick();
					}					
				}
			}
		}

		/// <summary>
		/// Sets or gets the alignment of the indicator relative to text in the checkButton item.
		/// </summary>
		public ContentAlignment CheckAlign
		{
			get
			{
				return this.contentAlign;
			}
			set
			{
				// Undefined enum values are rejected before they can fall into the default layout
				// branches.
				if ( !System.Enum.IsDefined( typeof( ContentAlignment ), value ) )
					throw new ArgumentException();

				if ( value != this.contentAlign )
				{
					this.contentAlign = value;

					if ( !( this.Parent.IsDrawing ) )
						this.Invalidate();
				}
			}
		}
		
		/// <summary>
		/// Return ButtonStyle.Borderless
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				return UIElementButtonStyle.Borderless;
			}
		}

		/// <summary>
		/// Gets True if the currrent button style requires
		/// mouse events (MouseEnter and MouseLeave)
		/// </summary>
		protected override bool IsButtonStyleMouseActive
		{
			get
			{
				return true;
			}
		}
		
		/// <summary>
		/// OnClick event handler
		/// </summary>
		protected override bool ButtonClick()
		{
			// If button hasnt been pushed before, handle appropriately.  Otherwize leave alone.
			if ( this.checkState == CheckState.Unchecked )
				this.checkState = CheckState.Checked;

			return true;
		}
	}
}
