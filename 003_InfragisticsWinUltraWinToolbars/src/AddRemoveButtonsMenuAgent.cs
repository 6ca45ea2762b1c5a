using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Agent for the add or remove buttons menu. It shows every item with a check column, ignores
	/// IsVisible and uses the quick customize tool's images.
	/// </summary>
	internal class AddRemoveButtonsMenuAgent : MenuAgentBase
	{

		#region Private Vars
		private QuickCustomizeTool2 addRemoveButtonsTool =null;
		#endregion Private Vars

		#region Constructor

		public AddRemoveButtonsMenuAgent( QuickCustomizeTool2 popupMenuTool )
			: base( popupMenuTool.ToolbarsManager )
		{
			this.addRemoveButtonsTool = popupMenuTool;
		}
		#endregion Constructor

		#region QuickCustomizeTool

		/// <summary>
		/// Returns the quick customize tool, for Office XP style
		/// </summary>
		internal QuickCustomizeTool2 QuickCustomizeTool
		{
			get { return this.addRemoveButtonsTool; }
		}
		#endregion QuickCustomizeTool


		#region Base Class overrides

		#region CreatePopupControl

		protected internal override PopupControlBase CreatePopupControl()
		{
			AddRemoveButtonsPopupControl popupControl = new AddRemoveButtonsPopupControl( this );
			popupControl.Size = this.GetResolvedMinMenuSize();

			return popupControl;
		}
		#endregion CreatePopupControl

		#region EnforceIsVisibleOnMenus

		/// <summary>
		/// Implementation of property from menu agent base class
		/// </summary>
		/// <value>Always returns false</value>
		protected internal override bool EnforceIsVisibleOnMenus
		{
			get { return	false; }
		}
		#endregion EnforceIsVisibleOnMenus
	
		#region HideNonRecentlyUsedItems

		/// <summary>
		/// Hide non recently used items in the add remove buttons menu
		/// </summary>
		/// <value>Returns false</value>
		protected internal override bool HideNonRecentlyUsedItems
		{
			// Filtering is switched off here, so VisibleMenuItemCount equals the total item count
			// for this menu.
			get { return false; }
		}
		#endregion HideNonRecentlyUsedItems

		#region ImageList

		/// <summary>
		/// Get the ImageList used by this agent, if different than the ToolbarsManage
		/// </summary>
		/// <value>Returns the image list of the quick customize tool</value>
		protected internal override ImageList ImageList
		{
			get
			{
				return this.QuickCustomizeTool.ImageList;
			}
		}

		#endregion ImageList
		
		#region ImageBaseSize
		protected internal override Size ImageBaseSize
		{
			// Always uses the small image size, even when a larger menu image size is set.
			get { return this.ToolbarsManager.ImageSizeSmall; }
		}
		#endregion ImageBaseSize

		#region IsMenuAnimationActive

		/// <summary>
		/// Implementation of property that returns an indication if the parent
		/// menu is animating
		/// </summary>
		/// <value>Returns the animation state of the owning toolbar or menu</value>
		protected internal override bool IsMenuAnimationActive
		{
			// Returning true here means animation stays off: the popup only animates when this
			// value is false.
			get
			{
				// Animations are not supported in Office2000 style.
				// Return 'true' here which disables animation.
				//
				if( this.ToolbarsManager.Style == ToolbarStyle.Office2000 )
					return true;

				// Animation state belongs to the owning toolbar or owning menu, so the popup
				// shares it with the control it drops from.
				if ( this.QuickCustomizeTool.OwnerIsToolbar )
					return this.QuickCustomizeTool.OwningToolbar.IsMenuAnimationActive;

				if ( this.QuickCustomizeTool.OwnerIsMenu )
					return this.QuickCustomizeTool.OwningMenu.IsSubMenuAnimationActive;

				return true;
			}
			set
			{
				// With neither kind of owner the value is dropped, and the getter keeps returning
				// true.
				if ( this.QuickCustomizeTool.OwnerIsToolbar )
					this.QuickCustomizeTool.OwningToolbar.IsMenuAnimationActive = value;
				else
					if ( this.QuickCustomizeTool.OwnerIsMenu )
					this.QuickCustomizeTool.OwningMenu.IsSubMenuAnimationActive = value;
			}
		}
		#endregion IsMenuAnimationActive

		#region OkToDropDown

		protected internal override bool OkToDropDown
		{
			get	{ return this.VisibleMenuItemCount != 0 ;	}
		}
		#endregion OkToDropDown

		#region ShowAddRemoveCheckColumn

		/// <summary>
		/// Check to see if the agent uses the add remove buttons column
		/// </summary>
		/// <value>Always returns true</value>
		protected internal override bool ShowAddRemoveCheckColumn
		{
			get { return true; }
		}
		#endregion ShowAddRemoveCheckColumn

		#region ShowSupplementalDropShadows

		/// <summary>
		/// Returns whether drop shadows are shown on this menu's supplemental menu (i.e. CV menu)
		/// </summary>
		protected override bool ShowSupplementalDropShadows
		{
			get { return false; }
		}
		#endregion ShowSupplementalDropShadows


		#endregion Base Class overrides
	}
}
