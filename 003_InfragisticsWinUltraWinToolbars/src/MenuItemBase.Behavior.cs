using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The element, activation, click and appearance members of a menu item.
	/// </summary>
	internal abstract partial class MenuItemBase
	{
		#region Element Creation

		/// <summary>
		/// Returns the type of the element that displays the item: the add/remove buttons entry, the special
		/// command entries and control container tools have their own elements.
		/// </summary>
		protected internal virtual Type OnCreateNewUIElementType()
		{
			if ( this is AddRemoveButtonsMenuItem )
				return typeof( AddRemoveButtonsUIElement );

			if ( this is MenuItemBase2 )
				return typeof( CustomizeMenuItemUIElement );

			if ( null != this.Tool && this.Tool.IsControlContainer )
				return typeof( ControlContainerToolMenuItemUIElement );

			return typeof( PopupMenuItemUIElement );
		}

		/// <summary>
		/// Returns the element that displays the item, reusing <paramref name="uiElement"/> when it has the right
		/// type and parent.
		/// </summary>
		protected virtual UIElement OnCreateNewUIElement( UIElement parent, UIElement uiElement )
		{
			Type type = this.OnCreateNewUIElementType();

			if ( null != uiElement && uiElement.GetType() == type && uiElement.Parent == parent )
			{
				if ( uiElement is PopupMenuItemUIElement )
					((PopupMenuItemUIElement)uiElement).SetMenuItem( this );
				else
					((SpecialCommandMenuItemUIElement)uiElement).SetMenuItem( this );

				return uiElement;
			}

			if ( type == typeof( AddRemoveButtonsUIElement ) )
				return new AddRemoveButtonsUIElement( parent, (AddRemoveButtonsMenuItem)this );

			if ( type == typeof( CustomizeMenuItemUIElement ) )
				return new CustomizeMenuItemUIElement( parent, this );

			if ( type == typeof( ControlContainerToolMenuItemUIElement ) )
				return new ControlContainerToolMenuItemUIElement( parent, this );

			return new PopupMenuItemUIElement( parent, this );
		}

		#endregion // Element Creation

		#region Activation

		/// <summary>
		/// Makes this item the active item of its menu, if it can be activated.
		/// </summary>
		internal void Activate()
		{
			MenuAgentBase agent = this.MenuAgent;

			if ( null != agent && this.CanActivate && agent.ActiveMenuItem != this )
				agent.SetSelectedItem( this, false );
		}

		internal void ActivateFromKeyboard()
		{
			MenuAgentBase agent = this.MenuAgent;

			if ( null != agent )
				agent.MenuItemsActivated = true;

			this.Activate();
		}

		internal void DeactivateFromKeyboard()
		{
			this.Deactivate();
		}

		/// <summary>
		/// Makes the item active unless it already is, e.g. when the mouse enters it.
		/// </summary>
		internal void EnsureListAndMenuActive()
		{
			if ( this.Enabled )
				this.Activate();
		}

		/// <summary>
		/// Deactivates the item when the mouse leaves it, unless its submenu is open.
		/// </summary>
		internal void LoseActiveDropDown()
		{
			if ( !this.IsOpen )
				this.Deactivate();
		}

		internal void ToolHottracked()
		{
			this.Activate();
		}

		internal void ToolNotHottracked()
		{
			this.Deactivate();
		}

		private void Deactivate()
		{
			MenuAgentBase agent = this.MenuAgent;

			if ( null != agent && agent.ActiveMenuItem == this )
				agent.SetSelectedItem( null, false );
		}

		/// <summary>
		/// Called when the item becomes the active item of its menu; the item's tool becomes the active tool of the manager.
		/// </summary>
		protected internal virtual void OnActivate()
		{
			ToolBase tool = this.Tool;

			if ( null != tool && null != this.ToolbarsManager && !( tool is QuickCustomizeTool2 ) )
				this.ToolbarsManager.ActivateTool( tool, true, false );

			this.InvalidateToolFromMouseInteraction();
		}

		/// <summary>
		/// Called when the item stops being the active item of its menu.
		/// </summary>
		protected internal virtual void OnDeactivate()
		{
			ToolBase tool = this.Tool;

			if ( null != tool && null != this.ToolbarsManager && this.ToolbarsManager.ActiveTool == tool )
				this.ToolbarsManager.ActivateTool( tool, false, false );

			this.InvalidateToolFromMouseInteraction();
		}

		#endregion // Activation

		#region Click

		/// <summary>
		/// Runs the item from the keyboard (Enter): a popup item opens its submenu, any other item is clicked.
		/// </summary>
		protected internal virtual void ExecuteAction( bool fromKeyboard )
		{
			this.PerformClick();
		}

		/// <summary>
		/// Clicks the item from code or the keyboard. A popup item opens its submenu with its first item
		/// selected; any other enabled item closes the menus and runs its click.
		/// </summary>
		internal void PerformClick()
		{
			if ( !this.Enabled )
				return;

			if ( this.IsPopup )
			{
				UIElement element = this.UIElement;

				if ( null != element && null != element.Control )
				{
					Rectangle rect = element.Control.RectangleToScreen( element.Rect );

					this.DropDownPopup( element.Control, new Point( rect.Right, rect.Top ), rect, DropDownPosition.PopupRightBottom, false, true, true, true );
				}

				return;
			}

			if ( null != this.ToolbarsManager && !this.MenuAgent.ShowAddRemoveCheckColumn )
				this.ToolbarsManager.PopupManager.CloseUpAll();

			this.OnClick();
		}

		/// <summary>
		/// Redraws the item after the mouse changed its state.
		/// </summary>
		internal void InvalidateToolFromMouseInteraction()
		{
			UIElement element = this.UIElement;

			if ( null != element )
				element.DirtyChildElements( true );
		}

		/// <summary>
		/// Returns true if the character is the mnemonic of the item's text.
		/// </summary>
		internal bool IsMatch( char charCode )
		{
			return this.Enabled && this.DisplayText && Control.IsMnemonic( charCode, this.Text );
		}

		#endregion // Click

		#region Popup

		/// <summary>
		/// Moves the open submenu of the item to the given screen location.
		/// </summary>
		internal void DisplayPopup( Point location, Rectangle exclusionRect )
		{
			this.PositionDropDown( location, exclusionRect );
		}

		/// <summary>
		/// Moves the open popup of the item's tool to the given screen location.
		/// </summary>
		protected internal virtual void PositionDropDown( Point point, Rectangle excludeRect )
		{
			PopupToolBase popupTool = null != this.Tool ? this.Tool.PopupTool : null;

			if ( null != popupTool )
				popupTool.RepositionDropDown( point, excludeRect );
		}

		#endregion // Popup

		#region Appearance and Size

		/// <summary>
		/// Resolves the appearance of the item: from its tool when it has one, else from the manager's menu item appearance.
		/// </summary>
		protected internal virtual void ResolveItemAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolveActiveAppearance )
		{
			ToolBase tool = this.Tool;

			if ( null != tool && !( tool is QuickCustomizeTool2 ) )
				tool.ResolveAppearance( ref appearance, ref requestedProps, resolveActiveAppearance, this.DrawAsPressed );
			else
				this.ToolbarsManager.ResolvePopupItemAppearance( null != tool ? tool.PopupTool : null, ref appearance, ref requestedProps, resolveActiveAppearance );
		}

		/// <summary>
		/// Returns the size the item's text needs.
		/// </summary>
		protected internal virtual Size CalculatePreferredSize()
		{
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = TextAppearanceFlags;

			this.ResolveItemAppearance( ref appearance, ref flags, this.DrawAsActive );

			return this.CalculateSizeForAppearance( appearance );
		}

		/// <summary>
		/// Returns the size of the item's text in the given appearance.
		/// </summary>
		protected internal virtual Size CalculateSizeForAppearance( AppearanceData appearance )
		{
			return this.ToolbarsManager.MeasureTextSize( appearance, null, this.Text );
		}

		/// <summary>
		/// Returns the width the item needs beside its text.
		/// </summary>
		protected internal virtual int GetExtraWidth()
		{
			return 0;
		}

		internal Size CalculateTextSize( AppearanceData appearance )
		{
			Size size = this.CalculateSizeForAppearance( appearance );
			size.Width += this.GetExtraWidth();

			return size;
		}

		/// <summary>
		/// Returns the column at the left of the item's element that holds the check mark and the image.
		/// </summary>
		internal Rectangle CalculateImageRect( UIElement element )
		{
			Rectangle rect = this.MenuAgent.GetImageArea( element, true );

			// The check column is a pixel wider in the Office2003 style.
			if ( this.MenuAgent.ShowAddRemoveCheckColumn && this.ToolbarsManager.Style == ToolbarStyle.Office2003 )
				rect.Width++;

			return rect;
		}

		#endregion // Appearance and Size
	}
}
