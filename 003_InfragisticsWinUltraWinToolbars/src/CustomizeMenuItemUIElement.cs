/*
 * Models and draws special command entries in toolbar menus, such as the entry that opens the
 * customize dialog. MenuItemBase2 gives fixed answers for a plain text command (enabled, no image,
 * no popup, no shortcut) and tracks activation, which drives DrawAsActive. CustomizeMenuItem
 * closes the dropdown when clicked and starts the manager's customize dialog.
 * SpecialCommandMenuItemUIElement draws one such item: it takes the item as its primary context
 * and sets its borders and OfficeXP icon column by style and active state. It places a single text
 * child past the image or check column and runs the item's OnClick only after a left-button press
 * on this element.
 */
using System;
using Infragistics.Shared;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	#region MenuItemBase2

	internal abstract class MenuItemBase2 : MenuItemBase
	{
		private MenuAgentBase menuAgent;
		/// <summary>
		/// True while the item is the active item of its menu (OnActivate / OnDeactivate).
		/// </summary>
		private bool isActive = false;

		/// <summary>
		/// The agent is kept in a private field that these derived classes cannot reach directly.
		/// </summary>
		internal MenuItemBase2( MenuAgentBase menuAgent )
		{
			this.menuAgent = menuAgent;
		}

		#region Protected Props

		protected internal override bool CanActivate
		{
			get
			{
				return true;
			}
		}

		protected internal override bool DisplayImage
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Tracks isActive, so the highlighted look switches on in OnActivate and off in
		/// OnDeactivate.
		/// </summary>
		protected internal override bool DrawAsActive
		{
			get
			{
				return this.isActive;
			}
		}


		protected internal override bool Enabled
		{
			get
			{
				return true;
			}
		}

		protected internal override ImageList ImageList
		{
			get
			{
                return null;
			}
		}

		protected internal override bool IsOpen
		{
			get
			{
				return false;
			}
		}


		protected internal override bool IsPopup
		{
			get
			{
				return false;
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


		#endregion //Protected Props

		/// <summary>
		/// The base handler runs first, then the flag is set.
		/// </summary>
		protected internal override void OnActivate()
		{
			base.OnActivate();
			this.isActive = true;
		}

		protected internal override void OnDeactivate()
		{
			base.OnDeactivate();
			this.isActive = false;
		}

		/// <summary>
		/// Exposes the same flag as DrawAsActive, for callers outside the override chain.
		/// </summary>
		internal bool IsActivated
		{
			get
			{
				return this.isActive;
			}
		}
	}

	#endregion //MenuItemBase2


	#region CustomizeMenuItem

	internal class CustomizeMenuItem : MenuItemBase2
	{
		/// <summary>
		/// Default means IsFirstInGroup computes the answer from the agent type and the style; True
		/// or False overrides that computation.
		/// </summary>
		private DefaultableBoolean isFirstInGroup = DefaultableBoolean.Default;

		internal CustomizeMenuItem(MenuAgentBase menuAgent) : base ( menuAgent )
		{
		}
		/// <summary>
		/// Maps the bool onto an explicit True or False, so the computed default never applies to
		/// items built this way.
		/// </summary>
		internal CustomizeMenuItem(MenuAgentBase menuAgent, bool isFirstInGroup) : base ( menuAgent )
		{
			if ( isFirstInGroup )
				this.isFirstInGroup = DefaultableBoolean.True;
			else
				this.isFirstInGroup = DefaultableBoolean.False;
		}
		#region Overrides
		#region Protected

		/// <summary>
		/// Performs the actions neccessary to run the tool. Called when 
		/// the button is clicked.
		/// </summary>
		protected internal override void OnClick()
		{
			// The dropdown is closed first. When an owning control exists, BeginInvoke posts
			// Customize to that control's message queue so it runs after the current click
			// handling instead of inside it.
			this.MenuAgent.RaiseCloseDropDown( false );
			// Use the OwningControlForDropDown
			if ( this.MenuAgent != null && null != this.MenuAgent.OwningControlForDropDown )
				this.MenuAgent.OwningControlForDropDown.BeginInvoke( new MethodInvoker( ToolbarsManager.Customize ) );
			else
			    ToolbarsManager.Customize();
		}
		/// <summary>
		/// An explicit True or False wins. Otherwise the item starts a group when the agent is a
		/// ToolbarDragState or the manager's style is OfficeXP.
		/// </summary>
		protected internal override bool IsFirstInGroup
		{
			get
			{
				if ( DefaultableBoolean.True == this.isFirstInGroup )
					return true;
				if ( DefaultableBoolean.False == this.isFirstInGroup )
					return false;
				return ( this.MenuAgent is ToolbarDragState ||
					ToolbarStyle.OfficeXP == this.ToolbarsManager.Style );
			}
		}
		/// <summary>
		/// The text of the button
		/// </summary>
		protected internal override string Text
		{
			get
			{
				// The caption comes from the manager, so it follows whatever literal the manager
				// holds.
				return ToolbarsManager.CustomizeLiteral;
			}
		}
		#endregion //Protected
		#endregion //Overrides
	}
	#endregion  //CustomizeMenuItem


	#region CustomizeMenuItemUIElement

	/// <summary>
	/// Summary description for CustomizeMenuItemUIElement.
	/// </summary>
	public class CustomizeMenuItemUIElement : SpecialCommandMenuItemUIElement
	{
		#region Constructor
		/// <summary>
		/// Adds nothing to the base element; it only gives the customize entry its own element
		/// type.
		/// </summary>
		internal CustomizeMenuItemUIElement( UIElement parent, MenuItemBase menuItem ) : base( parent, menuItem )
		{
		}
		#endregion	// end Constructor
	}
	#endregion //CustomizeMenuItemUIElement



	#region SpecialCommandMenuItemUIElement

	/// <summary>
	/// Summary description for SpecialCommandMenuItemUIElement.
	/// </summary>
	public class SpecialCommandMenuItemUIElement : UIElement
	{
		#region Private vars

		/// <summary>
		/// Created on the first TextElement access and reused afterwards.
		/// </summary>
		private TextUIElement						specialMenuTextElement	= null;
		/// <summary>
		/// Records whether the last mouse down used the left button; OnClick reads it.
		/// </summary>
		private bool								clickedThisElement		= false;
		#endregion	// end Private vars

		#region Constructor
		internal SpecialCommandMenuItemUIElement( UIElement parent, MenuItemBase menuItem ) : base( parent )
		{
			// MenuItem reads this context back with an as-cast, so the value passed here decides
			// what the element draws.
			this.PrimaryContext = menuItem;
		}
		#endregion	// end Constructor
		#region Properties

		#region Public Properties


		#region BorderSides
		public override Border3DSide BorderSides
		{
			get
			{
				// All four sides are drawn only for an active item in the Office2000 style; 0
				// means no sides.
				if ( this.MenuItem.DrawAsActive && 
					ToolbarStyle.Office2000 == this.ToolbarsManager.Style )
					return Border3DSide.All;
				else
					return 0;
			}
		}
		#endregion //BorderSides
		#region BorderStyle
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// Pairs with BorderSides: a raised border appears only in the same active
				// Office2000 case.
				if ( this.MenuItem.DrawAsActive )
				{
					if ( ToolbarStyle.Office2000 == this.ToolbarsManager.Style )
						return UIElementBorderStyle.Raised;
					else
						return UIElementBorderStyle.None;
				}
				else
					return UIElementBorderStyle.None;
			}
		}
		#endregion //BorderStyle
		#endregion	// end Public Properties


		#region Internal Properties
		internal MenuItemBase MenuItem
		{
			get
			{
				// Yields null when the primary context is not a MenuItemBase.
				return this.PrimaryContext as MenuItemBase;
			}
		}
		internal MenuAgentBase MenuAgent
		{
			get
			{
				// The element's Control must be a PopupControlBase; otherwise the cast in
				// PopupControl throws.
				return this.PopupControl.MenuAgent;
			}
		}
		internal PopupControlBase PopupControl
		{
			get
			{
				return (PopupControlBase)this.Control;
			}
		}
		internal TextUIElement TextElement
		{ 
			get
			{
				// Refreshes the text on every access, so a changed item text shows at the next
				// positioning. HotkeyPrefix.Show underlines the character after an ampersand.
				if ( null == this.specialMenuTextElement )
					specialMenuTextElement = new TextUIElement( this, this.MenuItem.Text );
				else
					this.specialMenuTextElement.Text = this.MenuItem.Text;

				this.specialMenuTextElement.HotkeyPrefix = HotkeyPrefix.Show;

				return this.specialMenuTextElement;
			}
		}
		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.PopupControl.ToolbarsManager;
			}
		}
		#endregion	// end Internal Properties
		#endregion	// end Properties


		#region Methods
		#region Public Methods

		#region GetContext
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			// When an UltraToolbar is requested and the tool is a QuickCustomizeTool2, answers
			// with that tool's toolbar instead of searching the contexts.
			if ( typeof( UltraToolbar ) == type &&
				this.MenuItem.Tool is QuickCustomizeTool2 )
				return ((QuickCustomizeTool2)this.MenuItem.Tool).Toolbar;
			else
				return base.GetContext( type, checkParentElementContexts );
		}
		#endregion GetContext

		#endregion	// end Public Methods
		#region Internal Methods

		#region SetMenuItem
		internal void SetMenuItem( MenuItemBase menuItem )
		{
			// Lets one element be reused for a different item; TextElement picks up the new text
			// at the next positioning.
			this.PrimaryContext = menuItem;
		}
		#endregion SetMenuItem

		#endregion	// end Internal Methods
		#region Protected Methods

		#region DrawBackColor
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			base.DrawBackColor( ref drawParams );

			// In the OfficeXP style an inactive item fills the image column with the menu
			// icon-area color so it lines up with the other items.
			if ( ToolbarStyle.OfficeXP == this.ToolbarsManager.Style &&
				false == this.MenuItem.DrawAsActive )
			{
				if ( this.MenuAgent.ShowImages || this.MenuAgent.ShowAddRemoveCheckColumn )
				{
					// Width runs from the element's left edge to one pixel short of the image
					// area's right edge, plus padding on both sides when images are shown. For
					// example, with Left 0, image Right 24 and padding 3, the width is 23 + 6 =
					// 29.
					Rectangle iconAreaRect = this.Rect;
					iconAreaRect.Width = this.MenuAgent.GetImageArea( this, false ).Right - iconAreaRect.Left - 1;
					if ( this.MenuAgent.ShowImages )
						iconAreaRect.Width += 2 * this.MenuAgent.Metrics.MenuitemImagePaddingLeftRight;

					
					Color iconAreaColor = XPItemColor.MenuIconArea;

					// The brush is disposed right after the single fill.
					SolidBrush iconAreaBrush = new SolidBrush( iconAreaColor );
					drawParams.Graphics.FillRectangle( iconAreaBrush, iconAreaRect );
					iconAreaBrush.Dispose();
				}
			}
		}
		#endregion DrawBackColor
		#region InitAppearance
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The item resolves the appearance itself, passing its active flag so active and
			// normal looks can differ.
			this.MenuItem.ResolveItemAppearance( ref appearance, ref requestedProps, this.MenuItem.DrawAsActive );
		}
		#endregion InitAppearance
		#region OnClick
		protected override void OnClick()
		{
			base.OnClick ();

			// A click counts only if the press on this element used the left button. Visible
			// popups are closed before the item's action runs.
			if ( clickedThisElement )
			{
				this.ToolbarsManager.PopupManager.CloseAnyVisiblePopup();
				this.MenuItem.OnClick();
			}
		}
		#endregion OnClick
		#region OnMouseDown
		protected override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// The bitwise test still counts a left press when other buttons are held down as well.
			this.clickedThisElement = ( System.Windows.Forms.MouseButtons.Left == ( e.Button & MouseButtons.Left ) );
			return false;
		}
		#endregion OnMouseDown
		#region OnMouseEnter
		protected override void OnMouseEnter()
		{
			base.OnMouseEnter ();

			// The children are dirtied so the text redraws with the hot-tracked appearance.
			this.MenuItem.ToolHottracked();
			this.DirtyChildElements();
			// if the mouse moves over the menu area we need to dirty it
			// since shortcuts printed at the right can overlap it
			this.Parent.Invalidate();
		}
		#endregion OnMouseEnter
		#region OnMouseLeave
		protected override void OnMouseLeave()
		{
			base.OnMouseLeave ();

			// Hot tracking is cleared only while the menu is still open.
			if ( this.MenuAgent.IsOpen )
			{
				this.MenuItem.ToolNotHottracked();
				this.DirtyChildElements();
			}
		}
		#endregion OnMouseLeave
		#region PositionChildElements
		protected override void PositionChildElements()
		{
			Rectangle textRect = this.Rect;
			// Shrinks the text area by one pixel on each side, inside the border.
			textRect.Inflate( -1, -1 );

			// The children are cleared and exactly one text element is re-added on every layout
			// pass.
			this.ChildElements.Clear();

			int cc = 0;
			if ( this.MenuAgent.ShowImages || this.MenuAgent.ShowAddRemoveCheckColumn )
			{
				// Offsets the text past the image or check column. For example, with Rect width
				// 200 (198 after the inflate), image width 20, text padding 4 and image padding 3,
				// cc = 20 - 1 + 4 + 6 = 29, so the text starts 29 pixels in and is 169 wide.
				cc = this.MenuItem.CalculateImageRect( this ).Width - 1 + this.MenuAgent.Metrics.MenuitemTextPaddingLeft;
				if ( this.MenuAgent.ShowImages )
					cc += 2 * this.MenuAgent.Metrics.MenuitemImagePaddingLeftRight;
			}

			textRect.X += cc;
			textRect.Width -= cc;

			this.TextElement.Rect = textRect;
			this.ChildElements.Add( this.TextElement );
		}
		#endregion PositionChildElements
		#endregion	// end Protected Methods
		#endregion	// end Methods
	}
	#endregion //SpecialCommandMenuItemUIElement


}
