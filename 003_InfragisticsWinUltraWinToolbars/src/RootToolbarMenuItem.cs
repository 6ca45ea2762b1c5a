/*
 * Represents one toolbar as an entry of a popup menu. Opening the entry asks the
 * QuickCustomizeTool2 passed in to show the add/remove buttons menu for that toolbar, and
 * executing it asks the picker agent's tool to close that menu. Whether the entry is open is not
 * stored here; it is read from the tool's AddRemoveButtonsToolbar. That value, together with the
 * isActive flag kept by OnActivate and OnDeactivate, decides whether the item draws highlighted.
 * The label is the toolbar's Text, or its Key when Text is empty, and it is measured in the font
 * of the manager's popup item appearance.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// A menu item that opens the add/remove buttons menu of a toolbar.
    /// </summary>
    internal class RootToolbarMenuItem : MenuItemBase
    {
        #region Private Vars
        /// <summary>
        /// Tool that owns the add/remove buttons menu. DropDownPopup and IsOpen both dereference
        /// it, so it must be set before either runs.
        /// </summary>
        private QuickCustomizeTool2 tool = null;
        private UltraToolbar toolbar = null;
        /// <summary>
        /// Set by OnActivate and cleared by OnDeactivate. Only DrawAsActive reads it.
        /// </summary>
        private bool isActive = false;

        #endregion // Private Vars
        #region Constructor
        internal RootToolbarMenuItem( QuickCustomizeTool2 tool, UltraToolbar toolbar )
        { 
            this.tool = tool;
            this.toolbar = toolbar;
        }
		#endregion //Constructor
        

        #region Base Class Overrides

        #region OnActivate

        protected internal override void OnActivate()
        {
            base.OnActivate();

            // Enabled returns true in this class, so each activation marks the item active.
            if ( this.Enabled )
                this.isActive = true;
        }

        #endregion // OnActivate

        #region CanActivate

        protected internal override bool CanActivate { get { return true; } }

        #endregion // CanActivate

        #region ExecuteAction

        protected internal override void ExecuteAction( bool fromKeyboard )
        {
            // The cast yields null when the item sits in a menu run by another agent type, and
            // then executing does nothing.
            ToolbarPickerMenuAgent agent = this.MenuAgent as ToolbarPickerMenuAgent;

            if ( null != agent )
                agent.QuickCustomizeTool.CloseAddRemoveMenu();
        }

        #endregion // ExecuteAction

        #region OnDeactivate

        protected internal override void OnDeactivate()
        {
            base.OnDeactivate();

            this.isActive = false;
        }

        #endregion // OnDeactivate

        #region DisplayImage

        protected internal override bool DisplayImage { get { return false; } }

        #endregion // DisplayImage

        #region DrawAsActive

        protected internal override bool DrawAsActive
        {
            // The item is highlighted while activated, or while IsOpen reports that the tool's
            // add/remove menu is bound to this toolbar.
            get { return this.isActive || this.IsOpen; }
        }

        #endregion // DrawAsActive

        #region DropDownPopup
		protected internal override void DropDownPopup( System.Windows.Forms.Control parent, System.Drawing.Point point,
            System.Drawing.Rectangle excludeRect, DropDownPosition position, bool ensureFullVisibility,
            bool selectFirstItem, bool focusFirstItem, bool displayCheckedItems )
		{
			// Placement and display are handed to the tool together with this item's toolbar.
			// focusFirstItem is not forwarded; false is passed in its place.
			this.tool.ShowAddRemoveButtonsMenu( this.Toolbar, parent, point, excludeRect, position,
				ensureFullVisibility, selectFirstItem, false, displayCheckedItems );
		}
		#endregion // DropDownPopup

        #region Enabled

        protected internal override bool Enabled { get { return true; } }

        #endregion // Enabled

        #region OnCreateNewUIElement

        protected override UIElement OnCreateNewUIElement( UIElement parent, UIElement uiElement )
        {
            PopupMenuItemUIElement element = uiElement as PopupMenuItemUIElement;

            if ( null == element )
                element = new PopupMenuItemUIElement( parent, this );

            element.SetMenuItem( this );
            return element;
        }

        #endregion // OnCreateNewUIElement

        #region OnCreateNewUIElementType

        protected internal override System.Type OnCreateNewUIElementType()
        {
            return typeof( PopupMenuItemUIElement );
        }

        #endregion // OnCreateNewUIElementType

        #region CalculatePreferredSize

        protected internal override Size CalculatePreferredSize()
        {
            AppearanceData appData = new AppearanceData();

            // Only the font is requested, because the size depends on the measured text alone. The
            // active state is passed so that the highlighted font is the one measured.
            AppearancePropFlags flags = AppearancePropFlags.FontData;

            this.ResolveItemAppearance( ref appData, ref flags, this.DrawAsActive );

            return this.CalculateSizeForAppearance( appData );
        }

        #endregion // CalculatePreferredSize

        #region CalculateSizeForAppearance

        protected internal override Size CalculateSizeForAppearance( AppearanceData appData )
        {
            // The size is that of Text alone, with no image or shortcut space, in line with
            // DisplayImage being false and ShortcutText being empty.
            return this.ToolbarsManager.MeasureTextSize( appData, null, this.Text );
        }

        #endregion // CalculateSizeForAppearance

        #region ImageList

        protected internal override System.Windows.Forms.ImageList ImageList { get { return null; } }

        #endregion // ImageList

        #region IsFirstInGroup

        protected internal override bool IsFirstInGroup { get { return false; } }

        #endregion // IsFirstInGroup

        #region IsOpen

        protected internal override bool IsOpen
        {
            // This is a reference comparison. The item counts as open only while the tool's
            // add/remove menu belongs to this exact toolbar instance; another toolbar's menu, or
            // none, reads as closed.
            get { return this.tool.AddRemoveButtonsToolbar == this.toolbar; }
        }

        #endregion // IsOpen

        #region IsPopup

        protected internal override bool IsPopup { get { return true; } }

        #endregion // IsPopup

        #region RecentlyUsed

        protected internal override bool RecentlyUsed { get { return true; } }

        #endregion // RecentlyUsed

        #region PositionDropDown

        /// <summary>
        /// No positioning is done here. Where the menu appears is decided by
        /// ShowAddRemoveButtonsMenu, called from DropDownPopup.
        /// </summary>
        protected internal override void PositionDropDown( Point point, Rectangle excludeRect )
        {
        }

        #endregion // PositionDropDown

        #region ResolveItemAppearance

        protected internal override void ResolveItemAppearance( ref AppearanceData appearance, 
            ref AppearancePropFlags requestedProps, bool resolveActiveAppearance )
		{
            // Resolves through the manager's popup item appearance, with no tool given.
            this.ToolbarsManager.ResolvePopupItemAppearance( null, ref appearance, ref requestedProps, resolveActiveAppearance );
		}
		#endregion // ResolveItemAppearance

        #region ShortcutText

        protected internal override string ShortcutText { get { return string.Empty; } }

        #endregion // ShortcutText

        #region Text

        protected internal override string Text
        {
            get
            {
                // Falls back to Key when Text is null or empty. For Text "" and Key "Standard",
                // the item shows "Standard".
                return string.IsNullOrEmpty( this.Toolbar.Text ) ? this.Toolbar.Key : this.Toolbar.Text;
            }
        }

        #endregion // Text

        #region Tool

        protected internal override ToolBase Tool
        {
            // Exposes the quick customize tool as this item's tool.
            get { return this.tool; }
        }

        #endregion // Tool

        #endregion // Base Class Overrides

        #region Properties

        /// <summary>
        /// Indicates the toolbar that this menu item represents.
        /// </summary>
        internal UltraToolbar Toolbar
        {
            get { return this.toolbar; }
        }

        #endregion // Properties
	}
}
