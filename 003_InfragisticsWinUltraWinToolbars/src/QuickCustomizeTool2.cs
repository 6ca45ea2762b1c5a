#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Infragistics.Win.UltraWinToolbars
{
	#region QuickCustomizeTool2 Class

	/// <summary>
	/// A tool that provides the means to customize a toolbar.
	/// </summary>
	/// <remarks>
	/// <p class="body">This tool cannot be explicitly created by a developer. It is only created internally by the toolbar's code to provide the pop up menu that contains customization options.</p>
	/// </remarks>
	internal sealed class QuickCustomizeTool2 : PopupToolBase
	{
		#region Member Variables

		private UltraToolbar
			toolbar = null;

		private AddRemoveButtonsMenuAgent addRemoveButtonsMenu = null;

		/// <summary>
		/// The toolbar the add/remove menu currently lists. Reopening for the same toolbar is
		/// skipped, and CloseAddRemoveMenu clears it.
		/// </summary>
		private UltraToolbar addRemoveButtonsToolbar = null;

		private ToolbarPickerMenuAgent toolbarPickerMenu = null;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Creates a new instance of a quick customize tool.
		/// </summary>
		/// <param name="toolbar">The <see cref="UltraToolbar"/> instance that this tool customizes.</param>
		internal QuickCustomizeTool2( UltraToolbar toolbar ) : base( ""  )
		{
			this.toolbar = toolbar;
			// Joins the toolbar's Tools collection before the shared props agent is reset.
			this.OnAddedToCollection( toolbar.Tools );

			this.SharedProps.ResetMiscAgent( this );
		}
		#endregion //Constructor

        #region Properties

        internal UltraToolbar AddRemoveButtonsToolbar
        {
            get { return this.addRemoveButtonsToolbar; }
        }

        internal bool IsAddRemoveButtonsMenuOpen
        {
            get { return null != this.addRemoveButtonsMenu && this.addRemoveButtonsMenu.IsOpen; }
        }

        internal bool IsToolbarPickerMenuOpen
        {
            get { return null != this.toolbarPickerMenu && this.toolbarPickerMenu.IsOpen; }
        }

        internal UltraToolbar Toolbar { get { return this.toolbar; } }

		#endregion //Properties

		#region Methods

		#region CalculateLogicalSizeOfToolInstance

		/// <summary>
		/// Returns the size of the element without regard to the scaling factor of the manager.
		/// </summary>
		/// <returns>A size object representing the default size of the element.</returns>
		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
			UltraToolbar toolbar = this.OwningToolbar;
			// Vertical toolbars size from the image height, horizontal ones from the width. For
			// example, with image width 10 and EdgeMargin 2, a horizontal tool is 15x24.
			Image img = this.ToolbarsManager.GetMenuImage(true, this.Toolbar.IsVertical);
			Size size;
			if ( toolbar.IsVertical )
			{
				int width = img.Height + 1 + 2*ToolBase.EdgeMargin;
				int height = img.Height * 2 + 2*ToolBase.EdgeMargin;
				size = new Size(width, height);
			}
			else
			{
				int width = img.Width + 1 + 2*ToolBase.EdgeMargin;
				int height = (img.Width * 2) + 2*ToolBase.EdgeMargin;
				size = new Size(width, height);
			}
			return size;
		}
		#endregion // CalculateLogicalSizeOfToolInstance

		#region CloseDropDowns
		internal void CloseDropDowns( )
		{
			// Submenus are closed before the quick customize menu itself.
			if ( null != this.toolbarPickerMenu )
				this.ToolbarsManager.DropdownCloseupManager.CloseUp( this.toolbarPickerMenu );

			if ( null != this.addRemoveButtonsMenu )
				this.ToolbarsManager.DropdownCloseupManager.CloseUp( this.addRemoveButtonsMenu );

			this.ToolbarsManager.DropdownCloseupManager.CloseUp( this.MenuAgent );
		}
		#endregion //CloseDropDowns

		#region CloseAddRemoveMenu
		internal void CloseAddRemoveMenu( )
		{
			if ( null != this.addRemoveButtonsMenu )
			{
				if ( this.addRemoveButtonsMenu.IsOpen )
					this.addRemoveButtonsMenu.ClosePopup( false );

				this.ToolbarsManager.DropdownCloseupManager.CloseUp( this.addRemoveButtonsMenu );
			}

			// Cleared even when no menu exists, and the popup is then repainted.
			this.addRemoveButtonsToolbar = null;

			if ( null != this.MenuAgent.PopupControl )
				this.MenuAgent.PopupControl.Invalidate( );
		}
		#endregion //CloseAddRemoveMenu

		#region CloseAllSubMenus
		internal void CloseAllSubMenus( )
		{
			this.CloseAddRemoveMenu( );

			if ( null != this.toolbarPickerMenu )
			{
				if ( this.toolbarPickerMenu.IsOpen )
					this.toolbarPickerMenu.ClosePopup( false );

				this.ToolbarsManager.DropdownCloseupManager.CloseUp( this.toolbarPickerMenu );
			}

			if ( null != this.MenuAgent.PopupControl )
				this.MenuAgent.PopupControl.Invalidate( );
		}
		#endregion //CloseAllSubMenus

		#region ShowAddRemoveButtonsMenu
		internal void ShowAddRemoveButtonsMenu( UltraToolbar toolbar, Control owner, Point location, Rectangle exclusionRect, DropDownPosition position, bool selectFirstItem, bool isKeyboard, bool isCascaded, bool autoOpen )
		{
			// For the same toolbar an open menu is left alone. For another toolbar it is closed
			// and rebuilt.
			if ( null != this.addRemoveButtonsMenu && this.addRemoveButtonsMenu.IsOpen )
			{
				if ( this.addRemoveButtonsToolbar == toolbar )
					return;

				this.CloseAddRemoveMenu( );
			}

			// Capture and activation move to this tool before the submenu shows.
			this.ToolbarsManager.ToolbarWithCapture = this.Toolbar;
			this.ToolbarsManager.ActivateTool( this, true, true );

			// The agent is reused, but its items are rebuilt on every show to match the toolbar's
			// current tools.
			if ( null == this.addRemoveButtonsMenu )
				this.addRemoveButtonsMenu = new AddRemoveButtonsMenuAgent( this );
			else
				this.addRemoveButtonsMenu.MenuItems.Clear( );

			this.addRemoveButtonsToolbar = toolbar;

			foreach ( ToolBase tool in toolbar.Tools )
			{
				// Leaves out tools hidden by MDI merge, tools with no underlying tool, and tools
				// not visible in the toolbar's orientation.
				if ( tool.IsHiddenByMdiMerge || null == tool.UnderlyingTool )
					continue;

				if ( toolbar.IsVertical ? !tool.IsVisibleOnVerticalToolbars : !tool.IsVisibleOnToolbars )
					continue;

				this.addRemoveButtonsMenu.MenuItems.Add( new CustomizationToolAdapter( tool ) );
			}

			// Always follows the tool list. Office2000 also adds a customize item at the end.
			this.addRemoveButtonsMenu.MenuItems.Add( new AddRemoveButtonsMenuItem2( toolbar, this.addRemoveButtonsMenu ) );

			if ( this.ToolbarsManager.Style == ToolbarStyle.Office2000 )
				this.addRemoveButtonsMenu.MenuItems.Add( new CustomizeMenuItem( this.addRemoveButtonsMenu ) );

			this.addRemoveButtonsMenu.ShowPopup( owner, location, exclusionRect, position, selectFirstItem, isKeyboard, isCascaded, autoOpen );
		}
		#endregion //ShowAddRemoveButtonsMenu

		#region ShowToolbarPickerMenu
		internal void ShowToolbarPickerMenu( Control owner, Point location, Rectangle exclusionRect, DropDownPosition position, bool selectFirstItem, bool isKeyboard, bool isCascaded, bool autoOpen )
		{
			// An open picker is left as it is and is not rebuilt.
			if ( null != this.toolbarPickerMenu && this.toolbarPickerMenu.IsOpen )
				return;

			this.ToolbarsManager.ToolbarWithCapture = this.Toolbar;
			this.ToolbarsManager.ActivateTool( this, true, true );

			if ( null == this.toolbarPickerMenu )
				this.toolbarPickerMenu = new ToolbarPickerMenuAgent( this );
			else
				this.toolbarPickerMenu.MenuItems.Clear( );

			// CreateMenuAgent makes a QuickCustomizeMenuAgent. Its root toolbars come first in the
			// list, then the customize item.
			QuickCustomizeMenuAgent quickCustomizeAgent = this.MenuAgent as QuickCustomizeMenuAgent;

			foreach ( UltraToolbar rootToolbar in quickCustomizeAgent.RootToolbars )
				this.toolbarPickerMenu.MenuItems.Add( new RootToolbarMenuItem( this, rootToolbar ) );

			this.toolbarPickerMenu.MenuItems.Add( new CustomizeMenuItem( this.toolbarPickerMenu ) );

			this.toolbarPickerMenu.ShowPopup( owner, location, exclusionRect, position, selectFirstItem, isKeyboard, isCascaded, autoOpen );
		}
		#endregion //ShowToolbarPickerMenu

		#region Clone

		/// <summary>
		/// Returns a copy of this tool.
		/// </summary>
		/// <param name="cloneNewInstance">Indicates if this is a Clone operation.</param>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			// The clone customizes the same toolbar.
			QuickCustomizeTool2 tool = new QuickCustomizeTool2( this.toolbar );
			tool.InitializeFrom( this, cloneNewInstance );
			return tool;
		}

		#endregion //Clone

		#region CreateMenuAgent

		internal override MenuAgentBase CreateMenuAgent( )
		{
			QuickCustomizeMenuAgent agent = new QuickCustomizeMenuAgent( this );
			// The menu starts with only the add/remove item. RefreshDropDownContents re-adds it
			// after dirtying the items.
			agent.MenuItems.Add( new AddRemoveButtonsMenuItem( this ) );
			return agent;
		}

		#endregion //CreateMenuAgent

		#region DefaultDropDownArrowStyle

		/// <summary>
		/// Returns the default style of the drop down arrow.
		/// </summary>
		protected override DropDownArrowStyle DefaultDropDownArrowStyle
		{
			get { return DropDownArrowStyle.Standard; }
		}

		#endregion //DefaultDropDownArrowStyle

		#region GetToolbarUIElement

		/// <summary>
		/// Returns the element that represents the tool on a toolbar.
		/// </summary>
		protected override UIElement GetToolbarUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			QuickCustomizeToolUIElement element = null;

			// A previous element is reused only if it has the exact type and the same parent.
			if ( null != previousElement && previousElement.GetType( ) == typeof( QuickCustomizeToolUIElement ) )
				element = previousElement as QuickCustomizeToolUIElement;

			if ( null == element || element.Parent != parentElement )
				element = new QuickCustomizeToolUIElement( parentElement, this.toolbar );
			else
				element.SetToolbar( this.toolbar );

			return element;
		}

		#endregion //GetToolbarUIElement

		#region GetToolbarUIElementType

		/// <summary>
		/// Returns the type of the element that represents the tool on a toolbar.
		/// </summary>
		protected internal override Type GetToolbarUIElementType( )
		{
			return typeof( QuickCustomizeToolUIElement );
		}

		#endregion //GetToolbarUIElementType

		#region OnDeactivate

		/// <summary>
		/// Invoked when the tool is deactivated.
		/// </summary>
		protected internal override void OnDeactivate( )
		{
			// Deactivation only dirties the element so it redraws.
			this.DirtyUIElement( );
		}

		#endregion //OnDeactivate

		#region RefreshDropDownContents
		/// <summary>
		/// Causes the menu items to be regenerated.
		/// </summary>
		protected internal override void RefreshDropDownContents( )
		{
			if ( null == this.MenuAgent )
				return;

			this.MenuAgent.DirtyMenuItems( );

            this.MenuAgent.MenuItems.Add(new AddRemoveButtonsMenuItem(this));
		}
		#endregion // RefreshDropDownContents

		#region ResolveAppearancePhase

		/// <summary>
		/// Invoked as part of the process of resolving the final appearance for the element for a given phase with the element
		/// </summary>
		/// <param name="phase">Specifies the current phase</param>
		/// <param name="manager">The toolbars manager that created the element</param>
		/// <param name="menuSettings">MenuSettings that provide some of the settings that need to be used when resolving the appearance</param>
		/// <param name="toolbarSettings">ToolbarSettings that provide some of the settings that need to be used when resolving the appearance</param>
		/// <param name="appearance">Appearance object whose properties need to resolved</param>
		/// <param name="requestedProps">AppearancePropFlags identifying the properties to resolve</param>
		/// <param name="editArea">If true specifies that the element has the mouse over but not the edit area</param>
		/// <param name="drawAsActive">If true this element will be drawn to represent its active state</param>
		/// <param name="drawAsPressed">If true this element will be drawn to represent its pressed state</param>
		/// <param name="largeImages">If true then large images will be used by the element</param>
		protected override void ResolveAppearancePhase(ToolBase.AppearanceResolutionPhase phase, UltraToolbarsManager manager, MenuSettings menuSettings, ToolbarSettings toolbarSettings, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool editArea, bool drawAsActive, bool drawAsPressed, bool largeImages)
		{
			// When an Office2000 tool is open on a toolbar, the border color is fixed to
			// ControlDark at the owner phase. Clearing the flag keeps the base phases from
			// replacing it.
			if ( phase == ToolBase.AppearanceResolutionPhase.ToolOwner &&
				 (requestedProps & AppearancePropFlags.BorderColor) != 0 &&
				 this.OwnerIsToolbar && 
				 this.IsOpen && 
				 manager.Style == ToolbarStyle.Office2000 )
			{
				 appearance.BorderColor = SystemColors.ControlDark;
				 requestedProps &= ~AppearancePropFlags.BorderColor;
			}
			base.ResolveAppearancePhase (phase, manager, menuSettings, toolbarSettings, ref appearance, ref requestedProps, editArea, drawAsActive, drawAsPressed, largeImages);
		}
		#endregion // ResolveAppearancePhase

        #endregion //Methods
	}
	#endregion //QuickCustomizeTool2 Class
}
