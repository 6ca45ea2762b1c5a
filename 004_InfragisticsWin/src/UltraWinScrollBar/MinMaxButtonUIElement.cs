using System;
using Infragistics.Win;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinScrollBar
{
    /// <summary>
    /// UI Element that represents the min and max arrows usually found at the end of the scrollbar track.
    /// </summary>
    public class MinMaxButtonUIElement : ButtonUIElementBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The parent scroll bar element.</param>
        /// <param name="direction">Scroll direction of the button.</param>
        public MinMaxButtonUIElement( ScrollBarUIElement parent, ScrollButton direction )
            : base( parent )
        {
            // The direction picks the arrow that DrawForeground paints.
            this.scrollDirection = direction;
        }
        /// <summary>
        /// Resets the scroll direction of the button.
        /// </summary>
        /// <param name="direction">Scroll direction of the button.</param>
        protected internal void Reset(ScrollButton direction)
        {
			// Lets a reused element change direction without being built again.
			this.scrollDirection = direction;
        }
		/// <summary>
		/// Scroll Direction
		/// </summary>
		public System.Windows.Forms.ScrollButton Direction
		{
			get { return this.scrollDirection; }
		}
        private ScrollButton scrollDirection;


		#region ButtonStyle
        /// <summary>
        /// Returns the ButtonStyle from the <see cref="ScrollBarInfo"/>.
        /// </summary>		
        public override UIElementButtonStyle ButtonStyle
        {
            get
            {
                // ScrollInfo reads through the ancestor element, so the button style follows the
                // owning bar, falling back to the base style when there is no info.
                ScrollBarInfo info = this.ScrollInfo;
                if (info != null)
                    return info.ButtonStyleResolved;

                return base.ButtonStyle;
            }
        }
		#endregion ButtonStyle

		#region ScrollInfo
		private ScrollBarInfo ScrollInfo
		{
            get
            {
                // The cast and member access assume a ScrollBarUIElement ancestor is always
                // present; with none, this throws instead of returning null.
                ScrollBarUIElement scrollBarUIElement = (ScrollBarUIElement)this.GetAncestor(typeof(ScrollBarUIElement));
                return scrollBarUIElement.ScrollInfo;
            }
		}
		#endregion ScrollInfo

		#region ScrollLook
		private ScrollBarLook ScrollLook
		{
            get
            {
                ScrollBarUIElement scrollBarUIElement = (ScrollBarUIElement)this.GetAncestor(typeof(ScrollBarUIElement));
                return scrollBarUIElement.ScrollLook;
            }
		}
		#endregion ScrollLook

		#region Overrides

		#region DrawForeGround
		/// <summary>
		/// Override to draw the foreground.
		/// </summary>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
			// The arrow is drawn to fill the whole button rectangle, with the button's own state,
			// style and type.
			drawParams.DrawArrowIndicator(this.scrollDirection, this.Rect, this.Rect.Size, this.ButtonState, this.ButtonStyle, this.ButtonType, true, true);
        }

		#endregion DrawForeGround

		#region InitAppearance

		/// <summary>
		/// Overridden Merges the Object level appearance into the control.
		/// </summary>
		/// <param name="requestedProps">The properties requested to be merged.</param>
		/// <param name="appearance"></param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            // With no look, the appearance is left as the base resolved it.
            ScrollBarLook look = this.ScrollLook;
			if ( look != null )
				look.ResolveButtonAppearance( ref appearance, ref requestedProps );
		}

		#endregion InitAppearance

		#region OnClick
		/// <summary>
		/// Called when the button is clicked.
		/// </summary>
		protected internal override void OnClick()
		{
			// Only a click that began with the left button raises the Click event.
			if ( this.leftButtonDown )
				this.FireClickEvent();
		}
		#endregion OnClick

		#region DrawTheme

		/// <summary>
        /// Drwas the button surface if there is a theme active.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams</param>
		/// <returns></returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			ScrollBarInfo info = this.ScrollInfo;

			if ( info == null )
				return false;

			// The theme's thumb part, not a scroll arrow part, is used for the min/max button
			// surface.
			bool themeHandled = XPThemes.ScrollBar.DrawScrollThumb(info.Orientation,
				                                   ref drawParams,									   
												   this.Rect, 
				                                   drawParams.InvalidRect, 								  
												   this.ButtonState, 
                                                   false);

			// The arrow is drawn only over a themed surface; when the theme is not handled, the
			// caller draws the button instead, and the arrow comes from its foreground pass.
			if ( themeHandled )
				this.DrawForeground( ref drawParams );

            return themeHandled;
		}

		#endregion DrawTheme

		#endregion Overrides
    }
}
