using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	internal class AddRemoveButtonsMenuItem : MenuItemBase
	{
		private QuickCustomizeTool2 addRemoveButtonsTool = null;
		private bool mouseDownInTool = false;

		internal AddRemoveButtonsMenuItem(QuickCustomizeTool2 tool)
		{
			this.addRemoveButtonsTool = tool;
		}
		protected internal override bool CanActivate
		{
			get
			{
				// don't allow the add-remove buttons item to become active if the toolbar is in edit mode
				if (this.ToolbarsManager != null &&
					this.ToolbarsManager.ToolBeingEdited != null)
					return false;

				return base.CanActivate;
			}
		}

		protected internal override bool DisplayImage
		{
			get
			{
				// return false so the toolbars's image will be drawn on the insert button instead
				return false;
			}
		}

		protected internal override bool DrawAsActive
		{
			get
			{
				// Pressed look applies only while the mouse is down on it, no tool is being
				// edited, and no other tool is active.
				if (this.mouseDownInTool == true && 
					this.ToolbarsManager.ToolBeingEdited == null) // Make sure we're not in a tool edit mode.
				{			
					// Only draw as active when no other tool is active
					if (this.ToolbarsManager.ActiveTool == null ||
						this.ToolbarsManager.ActiveTool == this.Tool)
						return true;
				}

				return this.IsOpen;
			}
		}

		/// <summary>
		/// The item becomes the active item of its menu, e.g. when the mouse enters or presses it.
		/// </summary>
		protected internal override void OnActivate()
		{
			base.OnActivate();
			this.mouseDownInTool = true;
		}

		protected internal override void OnDeactivate()
		{
			base.OnDeactivate();
			this.mouseDownInTool = false;
		}

		/// <summary>
		/// Opens the add or remove buttons menu of the toolbar in the Office2000 style, the toolbar picker in the others.
		/// </summary>
		protected internal override void DropDownPopup( Control owner, Point location, Rectangle exclusionRect, DropDownPosition position, bool isFlyoutOperation, bool selectFirstItem, bool fromKeyboard, bool suppressAnimation )
		{
			if ( this.ToolbarsManager.Style == ToolbarStyle.Office2000 )
				this.addRemoveButtonsTool.ShowAddRemoveButtonsMenu( this.Toolbar, owner, location, exclusionRect, position, selectFirstItem, fromKeyboard, true, !fromKeyboard );
			else
				this.addRemoveButtonsTool.ShowToolbarPickerMenu( owner, location, exclusionRect, position, selectFirstItem, fromKeyboard, true, !fromKeyboard );
		}

		protected internal override bool Enabled
		{
			get
			{
				return true;
			}
		}

		protected internal override void OnClick()
		{
			this.ToolbarsManager.ActivateTool(null, false, true);
		}

		protected internal override ImageList ImageList
		{
			get
			{
				return null;
			}
		}

		protected internal override bool IsFirstInGroup
		{
			get
			{
				return true;
			}
		}

		protected internal override bool IsOpen
		{
			get
			{
				// Office2000 style opens the add or remove buttons menu, while other styles open
				// the toolbar picker menu, so each style checks its own menu.
				if ( this.ToolbarsManager.Style == ToolbarStyle.Office2000 )
					return this.addRemoveButtonsTool.IsAddRemoveButtonsMenuOpen;
				else
					return this.addRemoveButtonsTool.IsToolbarPickerMenuOpen;
			}
		}

		protected internal override bool IsPopup
		{
			get
			{
				return true;
			}
		}
			
		protected internal override Size Padding
		{
			get
			{
				if ( this.ToolbarsManager.Style == ToolbarStyle.Office2000 )
					return new Size( 2, 1 );
				else
					return base.Padding;
			}
		}

		protected internal override bool RecentlyUsed
		{
			get
			{ 
				return true;
			}
		}
		
		protected internal override string ShortcutText
		{
			get
			{
				return string.Empty;
			}
		}

		protected internal override string Text
		{
			get
			{
				return this.ToolbarsManager.AddRemoveButtonsLiteral;
			}
		}

		protected internal override ToolBase Tool
		{
			get
			{
				return addRemoveButtonsTool;
			}
		}

		internal UltraToolbar Toolbar
		{
			get
			{
				return this.addRemoveButtonsTool.Toolbar;
			}
		}

	}
}
