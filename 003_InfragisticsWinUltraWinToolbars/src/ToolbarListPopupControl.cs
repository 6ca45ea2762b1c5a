/*
 * Popup window for the toolbar list, built by ToolbarDragState. It creates one
 * ToolbarListMenuControlUIElement on first request and returns that same instance afterwards.
 */
using System.Windows.Forms;
using System.Drawing.Design;


namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Popup control that displays the list of toolbars.
    /// </summary>
    internal sealed class ToolbarListPopupControl : PopupControlBase
    {
        #region Private Vars

        private ToolbarListMenuControlUIElement menuControlUIElement = null;

        #endregion // Private Vars

        #region Constructor
        internal ToolbarListPopupControl( ToolbarDragState agent ) : base( agent )
        {
        }
        #endregion //Constructor

        #region Base Class Overrides

        #region SupportsAnimation
        protected internal override bool SupportsAnimation { get { return true; } }
        #endregion // SupportsAnimation

		#region GetControlUIElement

		protected internal override ControlUIElementBase GetControlUIElement()
        {
            // Created lazily and cached, so every later call reuses this element.
            if ( null == this.menuControlUIElement )
                this.menuControlUIElement = new ToolbarListMenuControlUIElement( this );

            return this.menuControlUIElement;
        }

        #endregion // GetControlUIElement

        #endregion // Base Class Overrides

        #region Properties

        internal ToolbarDragState ToolbarListMenuAgent
        {
            // Returns null when the agent is not a ToolbarDragState.
            get { return this.MenuAgent as ToolbarDragState; }
        }

        #endregion // Properties
    }
}
