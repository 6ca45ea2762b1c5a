/*
 * Menu entry that stands for one UltraToolbar in a toolbar list. Clicking it toggles that
 * toolbar's visibility and then closes the menu through its agent. It draws no image, never opens
 * a submenu and shows as checked while the toolbar is visible. Its label is the toolbar's Text, or
 * the Key when Text is empty, and its preferred size is that label measured in the font of the
 * manager's popup appearance. Highlighting follows the isActive flag that OnActivate sets and
 * OnDeactivate clears.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// A menu item that represents a toolbar.
    /// </summary>
    internal sealed class ToolbarListMenuItem : MenuItemBase
    {
        #region Private Members

        /// <summary>
        /// Hover state set by OnActivate, cleared by OnDeactivate and read by DrawAsActive.
        /// </summary>
        private bool isActive = false;

        // The toolbar that this menu item represents.
        //
        private UltraToolbar toolbar = null;

        #endregion // Private Members

        #region Constructor
        internal ToolbarListMenuItem( UltraToolbar toolbar ) 
        { 
            this.toolbar = toolbar;
        }
        #endregion //Constructor

        #region Base Class Overrides

		#region OnActivate

		protected internal override void OnActivate()
		{
			base.OnActivate();

			// Enabled and CanActivate both return true in this sealed class, so each activation
			// sets the flag.
			if ( this.Enabled && this.CanActivate )
				this.isActive = true;
		}

		#endregion // OnActivate

		#region CanActivate
		
		protected internal override bool CanActivate { get { return true; } }

		#endregion // CanActivate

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
			get
			{
				return this.isActive;
			}
		}

		#endregion // DrawAsActive

        #region DropDownPopup
        
        /// <summary>
        /// Left empty because the item has no popup of its own, matching IsPopup and IsOpen
        /// returning false.
        /// </summary>
        protected internal override void DropDownPopup( System.Windows.Forms.Control parent, System.Drawing.Point point, System.Drawing.Rectangle excludeRect, DropDownPosition position, bool ensureFullVisibility, bool selectFirstItem, bool focusFirstItem, bool displayCheckedItems ) { }

        #endregion // DropDownPopup

        #region Editor
		
		/// <summary>
		/// Used for embedable tools as well. See <see cref="ToolBase.Editor"/> property
		/// for more information.
		/// </summary>
		protected internal override EmbeddableEditorBase Editor
		{ 
			get 
			{
				return null;
			}
		}
		#endregion // Editor

        #region Enabled

        protected internal override bool Enabled
        {
            get
            {
                return true;
            }
        }

        #endregion // Enabled
        #region OnClick
        protected internal override void OnClick( )
        {
            // A hidden toolbar can always be shown, but a visible one is hidden only when
            // AllowHidingResolved is true. If the toolbar is visible and hiding is disallowed, the
            // condition is false and the toolbar stays shown.
            if ( !this.Toolbar.VisibleResolved || this.Toolbar.SettingsResolved.AllowHidingResolved )
                this.Toolbar.SetVisibleInternal( !this.Toolbar.VisibleResolved, false );

            // The menu closes after every click, whether or not the visibility changed.
            this.MenuAgent.CancelPopup( false );
        }
        #endregion //OnClick

        #region OnCreateNewUIElement

        protected override UIElement OnCreateNewUIElement( UIElement parent, UIElement uiElement )
        {
            // A new element is made when none exists. Otherwise the given element is rebound to
            // this item; it must be a ToolbarListMenuItemUIElement, or the cast throws.
            if ( null == uiElement )
                return new ToolbarListMenuItemUIElement( parent, this );

			((ToolbarListMenuItemUIElement)uiElement).SetMenuItem( this );
			return uiElement;
        }
        #endregion //OnCreateNewUIElement

        #region OnCreateNewUIElementType
        protected internal override System.Type OnCreateNewUIElementType()
        {
            return typeof( ToolbarListMenuItemUIElement );
        }
        #endregion //OnCreateNewUIElementType

		#region CalculatePreferredSize
		
		protected internal override Size CalculatePreferredSize()
		{
			AppearanceData appData = new AppearanceData();

			AppearancePropFlags flags = AppearancePropFlags.FontData;

            // Unlike ResolveItemAppearance, this takes the font from the popup appearance rather
            // than the item appearance, and it ignores the active state.
            this.ToolbarsManager.ResolvePopupAppearance( null, ref appData, ref flags );

            return this.CalculateSizeForAppearance( appData );
		}

		#endregion // CalculatePreferredSize

        #region CalculateSizeForAppearance

        protected internal override System.Drawing.Size CalculateSizeForAppearance( AppearanceData appData )
        {
            // Returns the size of the label text alone, in the resolved font.
            return this.ToolbarsManager.MeasureTextSize( appData, null, this.Text );
        }

        #endregion // CalculateSizeForAppearance

        #region GetExtraWidth

        protected internal override int GetExtraWidth()
        {
            return 0;
        }

        #endregion // GetExtraWidth

        #region IsCheckedAsVisible

        protected internal override bool IsCheckedAsVisible
        {
            // The check mark follows the toolbar's resolved visibility, which is the same value
            // OnClick toggles.
            get { return this.Toolbar.VisibleResolved; }
        }

        #endregion // IsCheckedAsVisible

        #region IsFirstInGroup

        protected internal override bool IsFirstInGroup { get { return false; } }

        #endregion // IsFirstInGroup

        #region IsOpen
        protected internal override bool IsOpen
        {
            get
            {
                return false;
            }
        } 
        #endregion

        #region IsPopup

        protected internal override bool IsPopup { get { return false; } }

        #endregion // IsPopup

        #region RecentlyUsed

        protected internal override bool RecentlyUsed { get { return true; } }

        #endregion // RecentlyUsed

        #region ResolveItemAppearance

        protected internal override void ResolveItemAppearance( ref AppearanceData appearance, 
            ref AppearancePropFlags requestedProps, bool resolveActiveAppearance )
        {
            // Text alignment is fixed to left and middle here. The flags are then cleared so the
            // manager does not resolve those values again.
            if ( 0 != ( requestedProps & AppearancePropFlags.TextHAlign ) )
            {
                appearance.TextHAlign = HAlign.Left;
                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }

            if ( 0 != ( requestedProps & AppearancePropFlags.TextVAlign ) )
            {
                appearance.TextVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.TextVAlign;
            }

            // The remaining requested properties come from the manager's popup item appearance,
            // with no tool given.
            this.ToolbarsManager.ResolvePopupItemAppearance( null, ref appearance,
                ref requestedProps, resolveActiveAppearance );
        }

		#endregion // ResolveItemAppearance

		#region ShortcutText
		
		/// <summary>
		/// Returns empty string since popup menus do not support short cut texts.
		/// </summary>
		protected internal override string ShortcutText { get { return string.Empty; } }

		#endregion // ShortcutText
       
        #region Text
		
		protected internal override string Text
		{
			get
			{
                // Key is used when Text is null or empty. Text "Edit" with Key "EditBar" shows
                // "Edit".
                return string.IsNullOrEmpty( this.Toolbar.Text ) ? this.Toolbar.Key : this.Toolbar.Text;
			}
		}

		#endregion // Text

        #endregion // Base Class Overrides

        #region Properties

        /// <summary>
		/// Indicates the toolbar that this list menu item represents.
		/// </summary>
		internal UltraToolbar Toolbar
		{
			get
			{ 
				return this.toolbar;
			}
		}
		#endregion // Properties
    }
}
