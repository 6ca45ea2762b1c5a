/*
 * Base for entries in a toolbar popup menu, where each item reaches its menu agent through the
 * MenuItemCollection2 that holds it, and through the agent the toolbars manager, metrics and image
 * size. Virtual properties supply defaults that derived items override, and Size combines them
 * with agent settings to measure the item. CreateUIElement records the element that draws the
 * item, and UIElement stops returning it once it is disposed. IsInEditMode drives the item's
 * editor, if it has one, through its tool.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	internal abstract partial class MenuItemBase : KeyedSubObjectBase
	{
		#region Private Members

		/// <summary>
		/// Starting flags for ResolveItemAppearance in TextAreaSize; they are passed by reference,
		/// so each call copies them into a local first and this constant stays unchanged.
		/// </summary>
		private const AppearancePropFlags	TextAppearanceFlags	= (AppearancePropFlags)0x3E00008;

		private UIElement					uiElement			= null;

		#endregion Private Members

		#region Constructor

		internal MenuItemBase()
		{
		}

		#endregion Constructor

		#region Abstract Members

		/// <summary>
		/// Drops down the popup of the item's tool, if it has one, at the given screen location.
		/// </summary>
		protected internal virtual void DropDownPopup( Control owner, Point location, Rectangle exclusionRect, DropDownPosition position, bool isFlyoutOperation, bool selectFirstItem, bool fromKeyboard, bool suppressAnimation )
		{
			// Nothing is shown when the item has no tool, the tool has no popup, or that popup is
			// already open.
			PopupToolBase popupTool = null != this.Tool ? this.Tool.PopupTool : null;

			if ( null != popupTool && !popupTool.IsOpen )
				popupTool.ShowDropDownAt( owner, location, exclusionRect, position, selectFirstItem, false, false, !fromKeyboard, null );
		}

		/// <summary>
		/// Creates, or reuses, the element that displays the item, enabled as the item is, and remembers it as the item's element.
		/// </summary>
		internal UIElement CreateUIElement( UIElement parentElement, UIElement existingElement )
		{
			// The element is stored so that UIElement, and through it the agent's LastItemIndex,
			// can find it later; Enabled is copied onto the element only here, whenever it is
			// created or reused.
			this.uiElement = this.OnCreateNewUIElement( parentElement, existingElement );
			this.uiElement.Enabled = this.Enabled;

			return this.uiElement;
		}

		/// <summary>
		/// Returns the type of the element that displays the item.
		/// </summary>
		protected internal Type GetUIElementType()
		{
			return this.OnCreateNewUIElementType();
		}

		#endregion Abstract Members

		#region Virtual Properties

		protected internal virtual bool CanActivate
		{
			get { return true; }
		}

		protected internal virtual bool DisplayImage
		{
			get { return true; }
		}

		protected internal virtual bool DisplayText
		{
			get { return true; }
		}

		protected internal virtual bool DrawAsActive
		{
			get { return false; }
		}

		protected internal virtual bool DrawAsPressed
		{
			get { return false; }
		}

		protected internal virtual bool DrawStateUsingCheckmark
		{
			get { return false; }
		}

		protected internal virtual EmbeddableEditorBase Editor
		{
			get { return null; }
		}

		protected internal virtual bool Enabled
		{
			get { return true; }
		}

		protected internal virtual ImageList ImageList
		{
			get { return null; }
		}

		/// <summary>
		/// The base setter discards the value, so the getter stays false unless a derived item
		/// overrides both accessors.
		/// </summary>
		protected internal virtual bool IsBeingCustomized
		{
			get { return false; }
			set {}
		}

		protected internal virtual bool IsCheckedAsVisible
		{
			get { return false; }
		}

		protected internal virtual bool IsOpen
		{
			get { return false; }
		}

		protected internal virtual bool IsPopup
		{
			get { return false; }
		}

		/// <summary>
		/// With this default, Size adds separator height to every item except the first one shown.
		/// </summary>
		protected internal virtual bool IsFirstInGroup
		{
			get { return true; }
		}

		protected internal virtual Size Padding
		{
			get { return Size.Empty; }
		}

		protected internal virtual bool RecentlyUsed
		{
			get { return true; }
		}

		protected internal virtual string ShortcutText
		{
			get { return string.Empty; }
		}

		protected virtual bool ShowAddRemoveCheck
		{
			get { return false; }
		}

		protected internal virtual Size Size
		{
			get
			{
				// Width is MenuitemTextPaddingLeft plus 2 * PaddingAroundMenuitem, plus the image
				// width and its left/right padding when images show, the side strip width, 2 in
				// Office2000 style or the raised border widths otherwise, the check column width
				// plus 2, and last the text area width.
				Size size = new Size( 0, 0 );
				Size imageSize = this.MenuAgent.ImageSize;
				ToolbarLayoutMetrics metrics = this.MenuAgent.Metrics;

				size.Width = metrics.MenuitemTextPaddingLeft + 2 * metrics.PaddingAroundMenuitem;

				if ( this.MenuAgent.ShowImages )
					size.Width += imageSize.Width + 2 * metrics.MenuitemImagePaddingLeftRight;

				if ( this.MenuAgent.IsSideStripVisible )
					size.Width += this.MenuAgent.SideStripWidth;

				if ( this.ToolbarsManager.Style == ToolbarStyle.Office2000 )
				{
					size.Width += 2;
				}
				else
				{
					UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths( UIElementBorderStyle.Raised, System.Windows.Forms.Border3DSide.All );
					size.Width += borderWidths.Left + borderWidths.Right;
				}

				Size textAreaSize = this.TextAreaSize;
				Size checkMarkSize;

				if ( this.MenuAgent.ShowAddRemoveCheckColumn )
				{
					checkMarkSize = this.ToolbarsManager.CheckMarkElementSize;
					size.Width += checkMarkSize.Width + 2;
				}
				else
				{
					checkMarkSize = new Size( 0, 0 );
				}

				// Size starts at zero, so this sets the height. Example: text height 13, image
				// height 18, top/bottom padding 2 and border 1 give 18 + 4 + 2 = 24, and a
				// checkmark of 20 leaves 24. FindNextItem(null, ...) returns the first item shown,
				// and that item is the only one that gets no separator height.
				size.Height += System.Math.Max( System.Math.Max( textAreaSize.Height, imageSize.Height ) + 2 * metrics.MenuitemPaddingTopBottom + 2 * metrics.MenuItemBorderThickness, checkMarkSize.Height );

				// leave room for the separator unless this is the first item shown
				if ( this.IsFirstInGroup && this != this.MenuAgent.MenuItems.FindNextItem( null, false, this.MenuAgent.HideNonRecentlyUsedItems, false ) )
					size.Height += metrics.MenuitemSeparatorHeight;

				size.Width += textAreaSize.Width;

				return size;
			}
		}

		protected internal virtual string Text
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// Appearance is resolved for the DrawAsActive state. Example: text width 60 plus arrow
		/// area 10, then shortcut 30 plus padding 8, gives 108; with no shortcut the result is 70.
		/// </summary>
		protected internal virtual Size TextAreaSize
		{
			get
			{
				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags flags = TextAppearanceFlags;

				this.ResolveItemAppearance( ref appearance, ref flags, this.DrawAsActive );

				Size textSize = this.CalculateTextSize( appearance );
				Size shortcutSize = Size.Empty;
				string shortcutText = this.ShortcutText;

				// Null and empty shortcut text both skip measuring, so the shortcut padding is
				// added only when a shortcut exists.
				if ( shortcutText != null && shortcutText != string.Empty )
					shortcutSize = this.ToolbarsManager.MeasureTextSize( appearance, null, shortcutText );

				textSize.Width += this.MenuAgent.Metrics.MenuitemArrowAreaWidth;

				if ( shortcutSize.Width > 0 )
					textSize.Width += this.MenuAgent.Metrics.MenuitemTextToShortcutPadding + shortcutSize.Width;

				return textSize;
			}
		}

		protected internal virtual ToolBase Tool
		{
			get { return null; }
		}

		#endregion Virtual Properties

		#region Properties

		internal int Index
		{
			get
			{
				// Returns -1 when the item is not in a collection.
				if ( this.ParentCollection != null )
					return this.ParentCollection.IndexOf( (IKeyedSubObject)this );

				return -1;
			}
		}

		internal bool IsInEditMode
		{
			get
			{
				// False when the item has no manager or no editor.
				if ( this.ToolbarsManager == null )
					return false;

				return this.Editor != null && this.Editor.IsInEditMode;
			}
			set
			{
				if ( this.Editor == null )
					return;

				if ( this.IsInEditMode == value )
					return;

				if ( value )
				{
					// Activation can be refused, so the flag is read back. Any missing step (the
					// tool stays inactive, it has no element, or no embeddable descendant is
					// found) leaves the item out of edit mode with no error.
					this.Tool.IsActiveTool = true;

					if ( !this.Tool.IsActiveTool )
						return;

					UIElement element = this.Tool.UIElement;

					if ( element == null )
						return;

					element = element.GetDescendant( typeof( EmbeddableUIElementBase ) );

					if ( element != null )
						this.Editor.EnterEditMode( element as EmbeddableUIElementBase );
				}
				else
				{
					this.Editor.ExitEditMode( false, true );
				}
			}
		}

		internal MenuAgentBase MenuAgent
		{
			get
			{
				// A detached item has no agent, so ToolbarsManager also returns null for it.
				if ( this.ParentCollection == null )
					return null;

				return this.ParentCollection.MenuAgent;
			}
		}

		internal MenuItemCollection2 ParentCollection
		{
			get { return base.PrimaryCollection as MenuItemCollection2; }
		}

		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				if ( this.MenuAgent == null )
					return null;

				return this.MenuAgent.ToolbarsManager;
			}
		}

		internal UIElement UIElement
		{
			get
			{
				// A disposed element is dropped, so callers get null instead of an element that
				// can no longer draw.
				if ( this.uiElement != null && this.uiElement.Disposed )
					this.uiElement = null;

				return this.uiElement;
			}
		}

		#endregion Properties

		#region OnClick

		/// <summary>
		/// Does nothing by default; the add/remove buttons item overrides it to call ActivateTool
		/// with a null tool.
		/// </summary>
		protected internal virtual void OnClick()
		{
		}

		#endregion OnClick
	}
}
