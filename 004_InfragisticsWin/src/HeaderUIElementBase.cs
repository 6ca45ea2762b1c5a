#region Using directives

using System;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

#endregion // Using directives

namespace Infragistics.Win
{
    #region HeaderUIElementBase class

    /// <summary>
    /// UI Element for a header that supports moving, sizing etc.
    /// </summary>
    public class HeaderUIElementBase : AdjustableUIElement
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="HeaderUIElementBase"/>
		/// </summary>
		public HeaderUIElementBase( UIElement parent, bool supportsLeftRightAdjustments, bool supportsUpDownAdjustments ) 
			: base(parent, supportsLeftRightAdjustments, supportsUpDownAdjustments)
		{
		}

		#endregion Constructor

		#region Base Class Overrides

		#region OnMouseEnter


		/// <summary>
		/// Called when the mouse enteres the element's rect.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			// Repainting on enter and leave happens only when themed tracking is on, so hover
			// state can be redrawn.
			if ( this.ActiveThemeMouseTracking && this.ControlElement.UltraControl.SupportThemes )
				this.Invalidate();
		}
		#endregion // OnMouseEnter

		#region OnMouseLeave


		/// <summary>
		/// Called when the mouse leaves the element's rect
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			if ( this.ActiveThemeMouseTracking && this.ControlElement.UltraControl.SupportThemes )
				this.Invalidate();
		}
		#endregion // OnMouseLeave

		#endregion Base Class Overrides

		#region Methods/Properties

		#region ActiveThemeMouseTracking

		/// <summary>
        /// Indicates whether we are tracking the mouse over the element for themed mouse over.
		/// </summary>
        protected virtual bool ActiveThemeMouseTracking
		{
			get { return false; }
		}

		#endregion // ActiveThemeMouseTracking
		
		#region HeaderState

		/// <summary>
		/// Returns the Header State
		/// </summary>
		protected virtual UIElementButtonState HeaderState
		{
			get
			{
				// Zero means no hover or pressed state; it is always returned when themed mouse
				// tracking is off.
				UIElementButtonState state = 0;

				// We are not going to track the mouse unless themed mouse tracking is active.
				//
				if ( !this.ActiveThemeMouseTracking)
					return	state;

				// Holding capture wins over position, so the header stays pressed while the mouse
				// is dragged outside it.
				if  ( this.HasCapture )                
				{
					state = UIElementButtonState.MouseDownAndOver;                    
				}                        
				else if ( null != this.Control && this.Control.Capture )
				{	
					// DOn't track anything when control has capture
				}
				else
				{
					// The screen mouse position is converted to client coordinates before it is
					// tested against the element rect.
					Point mouse = Control.MousePosition;
					mouse = Control.PointToClient(mouse);

					if ( this.Contains( mouse ) )
				      state = UIElementButtonState.MouseOver;
				}

                return state;
			}
		}

		#endregion // HeaderState //

		#region DrawTheme

		/// <summary>
		/// Draws the visual element using the windows themes.
		/// </summary>
		/// <returns>True if drawing was performed false otherwise.</returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			// A header without a separator is drawn as the last item.
			ThemedHeader.HeaderItemType type = this.RequiresSeparator ? ThemedHeader.HeaderItemType.HeaderItem : ThemedHeader.HeaderItemType.HeaderItemLeft;
			bool drawn = XPThemes.Header.DrawHeaderItem( type, 
																								ref drawParams,
																								this.Rect,
																								drawParams.InvalidRect,
																								this.HeaderState );
			return drawn;
		}

		#endregion // DrawTheme //

		/// <summary>
		/// Gets a value indicating whether a Header separator needs to be drawn.  By default, no separator is drawn.
		/// Derived classes can override this property to specify their own logic.
		/// </summary>
		protected virtual bool RequiresSeparator
		{
			get { return false; }
		}

		#region Adjustable

		/// <summary>
		/// Returns true if this element can be adjusted.
		/// </summary>
		public override bool Adjustable
		{
			get { return false; }
		}


		#endregion Adjustable

		#endregion // Methods/Properties
	}

	#endregion // HeaderUIElementBase class
}
