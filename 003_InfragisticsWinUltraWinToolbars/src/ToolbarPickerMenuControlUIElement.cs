using System.Windows.Forms;
using Infragistics.Win;
using System.Windows.Forms.Design;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Represents the UIElement for the quick customize popup menu control.
    /// </summary>
    public class ToolbarPickerMenuControlUIElement : PopupMenuControlUIElement
    {
        internal ToolbarPickerMenuControlUIElement( ToolbarPickerPopupControl popupControl ) : base( popupControl )
        {

        }

        protected override int ChildElementArrayCapacity
        {
            get
            {
                // Reserves one child slot per tool of the toolbar plus five more. For example, 4
                // tools start the array at 9.
                return this.Toolbar.Tools.Count + 5;
            }
        }

        #region Toolbar

        /// <summary>
        /// Accesses the popup control to retrieve the toolbar.
        /// </summary>
        public UltraToolbar Toolbar
        {
            get
            {
                // The cast relies on the popup control being a ToolbarPickerPopupControl, the only
                // type the constructor accepts.
                return ((ToolbarPickerPopupControl)this.PopupControl).Toolbar;
            }
        }

        #endregion //Toolbar
        
        #region Tool
        internal QuickCustomizeTool2 Tool
        {
            get { return this.Toolbar.QuickCustomizeTool; }
        }

        #endregion // Tool
    }

}
