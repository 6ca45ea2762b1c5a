using System;
using Infragistics.Win;
using System.Windows.Forms;


namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// UI Element that represents a scroll arrow
	/// </summary>
	public class ScrollArrowUIElement : ScrollButtonUIElement
	{
		private System.Windows.Forms.ScrollButton scrollDirection;
		/// <summary>
		/// Confructor. Creates a new ScrollArrowUIElement
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="scrollButtonType"></param>
		public ScrollArrowUIElement(ScrollBarUIElement parent, System.Windows.Forms.ScrollButton scrollButtonType)
			: base(parent,scrollButtonType,50,200)
		{
			this.scrollDirection = scrollButtonType;			
		}

		/// <summary>
		/// Scroll Direction
		/// </summary>
		public System.Windows.Forms.ScrollButton Direction
		{
			get { return this.scrollDirection; }
		}


		#region ButtonStyle
		/// <summary>
		/// Returns the UIElementButtonStyle of the control.
		/// </summary>	
		public override UIElementButtonStyle ButtonStyle
		{
			get 
			{
				ScrollBarInfo info = this.ScrollInfo;
				if ( info == null )
					return base.ButtonStyle;

				return this.ScrollInfo.ButtonStyleResolved; 
			}
		}
		#endregion ButtonStyle

		#region DrawsImageBackground

		/// <summary>
		/// The control draws its own background
		/// </summary>
		protected override bool DrawsImageBackground
		{
			// Returning true tells the base that this element draws its own image background.
			get { return true; }
		}
		#endregion DrawsImageBackground

		#region ScrollInfo
		private ScrollBarInfo ScrollInfo
		{
            get
            {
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


	
        

		#region OnMouseUp
		/// <summary>
		/// Overridden. Called when the mouse button is released over the element.
		/// </summary>
		/// <param name="e"></param>
        protected internal override bool OnMouseUp(MouseEventArgs e)
        {
            // Bug fix for intercepting capture when clicked on the last part of the scroll
            // bar
            if ( ( this.ButtonState & UIElementButtonState.MouseDown ) != UIElementButtonState.MouseDown )
                return base.OnMouseUp( e );

			// The base handles the release first, and only then is the owner told that scrolling
			// ended.
			bool ret =	base.OnMouseUp( e );
			
            // Runs only when this button had the mouse down, so a release that started elsewhere
            // does not raise a scroll notice.
            ScrollBarInfo info = this.ScrollInfo;
			if (info != null)
				info.EndScroll();

			return ret;
		}

		#endregion OnMouseUp

		#region OnCaptureAborted
		/// <summary>
		/// Overridden. Processes the OnCaptureAborted message.
		/// </summary>
        protected internal override void OnCaptureAborted()
        {
            // Bug fix for intercepting capture when clicked on the last part of the scroll
            // bar
            if ( ( this.ButtonState & UIElementButtonState.MouseDown ) != UIElementButtonState.MouseDown )
            {
                base.OnCaptureAborted();
                return;
            }

            // As in OnMouseUp, the owner is told of the scroll end only if this button was
            // actually pressed.
            base.OnCaptureAborted(); 

			ScrollBarInfo info = this.ScrollInfo;
			if (info != null)
				info.EndScroll();

            // The timers probably aren't running and the buttons were getting left in the
            // pressed-down state. Reset the state.
            //
            this.ResetButtonState( );
            // Clearing this keeps a later OnClick from firing after the capture was lost.
            this.leftButtonDown = false;
        }

		#endregion OnCaptureAborted

		#region Overrides

		#region InitAppearance

		/// <summary>
		/// Overridden Merges the Object level appearance into the control.
		/// </summary>
		/// <param name="requestedProps">The properties requested to be merged.</param>
		/// <param name="appearance"></param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            ScrollBarLook look = this.ScrollLook;
			if ( look != null )
				look.ResolveButtonAppearance( ref appearance, ref requestedProps );
		}

		#endregion InitAppearance

		#region DrawTheme

		/// <summary>
        /// Drwas the button surface if there is a theme active.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams</param>
		/// <returns></returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
            // The theme draws the arrow itself, using the button's direction and state; a false
            // result leaves drawing to the base.
            return XPThemes.ScrollBar.DrawScrollButton( this.Direction, 
                                                        ref drawParams, 
                                                        this.Rect, 
                                                        drawParams.InvalidRect, 
                                                        this.ButtonState );
		}

		#endregion DrawTheme

		#endregion Overrides
	}
}
