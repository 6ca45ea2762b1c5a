/*
 * Popup window for the quick customize menu, created by ToolbarPickerMenuAgent. It builds one
 * ToolbarPickerMenuControlUIElement on first request and reads its toolbar through the agent's
 * QuickCustomizeTool.
 */
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Popup control for the quick customize menu.
    /// </summary>
    internal sealed class ToolbarPickerPopupControl : PopupControlBase
    {

        #region Private Vars

        private ToolbarPickerMenuControlUIElement menuControlUIElement = null;
        #endregion // Private Vars
        #region Constructor
        internal ToolbarPickerPopupControl( ToolbarPickerMenuAgent agent ) : base( agent )
        {
        }
        #endregion //Constructor

        #region Properties

        internal ToolbarPickerMenuAgent ToolbarPickerMenuAgent
        {
            // Returns null when the agent is of another type, in which case reading Toolbar
            // throws.
            get { return this.MenuAgent as ToolbarPickerMenuAgent; }
        }
        #endregion // Properties

        #region Base Class Overrides

        #region Properties
        #region Toolbar
        /// <summary>
        /// The associated toolbar
        /// </summary>
        internal UltraToolbar Toolbar
        {
            get
            {
                // Requires the agent to be a ToolbarPickerMenuAgent whose QuickCustomizeTool is
                // set.
                return this.ToolbarPickerMenuAgent.QuickCustomizeTool.Toolbar;
            }
        }
        #endregion //Toolbar
        #endregion // Properties

        #region GetControlUIElement
        protected internal override ControlUIElementBase GetControlUIElement()
        {
            // Created once and cached for the life of the control.
            if ( null == this.menuControlUIElement )
                this.menuControlUIElement = new ToolbarPickerMenuControlUIElement( this );

            return this.menuControlUIElement;
        }
        #endregion // GetControlUIElement

        #endregion Base Class Overrides
    }
}
