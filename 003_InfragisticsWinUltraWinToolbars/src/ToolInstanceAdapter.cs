#region Using directives
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
#endregion Using directives
namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolInstanceAdapter

	/// <summary>
	/// Presents a single tool instance as a menu item, so every menu query is answered from the
	/// wrapped tool.
	/// </summary>
	internal class ToolInstanceAdapter : MenuItemBase
	{
		private ToolBase tool = null;

		public ToolInstanceAdapter( ToolBase tool )
		{
			this.tool = tool;
		}

		#region MenuItemBase implementation

		protected internal override bool CanActivate
		{
			get
			{
				return this.tool.CanActivate;
			}
		}
		protected internal override bool DisplayImage
		{
			get
			{
				return this.Tool.InstanceDisplaysImage;
			}
		}
		protected internal override bool DisplayText
		{
			get
			{
				return this.Tool.InstanceDisplaysText;
			}
		}
		protected internal override bool DrawAsActive
		{
			get
			{
				return this.Tool.DrawAsActive;
			}
		}
		protected internal override bool DrawAsPressed
		{
			get
			{
				// The null check and type test mean any tool that is not a state button never
				// draws pressed, rather than throwing.
				return this.Tool != null && this.Tool.UnderlyingTool is StateButtonTool &&
					((StateButtonTool)this.Tool.UnderlyingTool).Checked;
			}
		}
		protected internal override bool DrawStateUsingCheckmark
		{
			get
			{
				// A state button asks for a checkmark only when its menu display style is
				// DisplayCheckmark; every other tool returns false.
				return this.Tool != null && this.Tool.UnderlyingTool is StateButtonTool &&
					StateButtonMenuDisplayStyle.DisplayCheckmark == ((StateButtonTool)this.Tool.UnderlyingTool).MenuDisplayStyle;
			}
		}
		protected internal override EmbeddableEditorBase Editor
		{
			get
			{
				return this.Tool.Editor;
			}
		}
		protected internal override bool Enabled
		{
			get
			{
				return this.Tool.EnabledResolved;
			}
		}

		protected internal override void OnClick()
		{
			this.Tool.OnToolClick();
		}
		protected internal override System.Windows.Forms.ImageList ImageList
		{
			get
			{
				return this.Tool.ImageList;
			}
		}
		/// <summary>
		/// Setting true makes this tool the one being customized; setting false clears it when
		/// this tool is the one being customized.
		/// </summary>
		protected internal override bool IsBeingCustomized
		{
			get
			{
				return ToolbarsManager.IsToolBeingCustomized( this.Tool );
			}

			set
			{
				if ( value )
					ToolbarsManager.ToolBeingCustomized = this.Tool;
				else if ( ToolbarsManager.IsToolBeingCustomized( this.Tool ) )
					ToolbarsManager.ToolBeingCustomized = null;
			}
		}

		protected internal override bool IsFirstInGroup
		{
			get
			{
				// Items in the add/remove buttons menu never start a group, so no separator is
				// drawn between them.
				if ( this.MenuAgent is AddRemoveButtonsMenuAgent )
					return false;
				else
					return this.Tool.IsFirstInGroupResolved;
			}
		}

		protected internal override bool IsOpen
		{
			get
			{
				// Checking IsPopup first covers the null tool and missing popup cases before
				// PopupTool is read.
				if ( !this.IsPopup )
					return false;
				PopupToolBase popupTool = null;
				if ( this.Tool != null )
					popupTool = this.Tool.PopupTool;

				if ( popupTool != null )
					return popupTool.IsOpen;
				else
					return false;
			}
		}
		protected internal override bool IsPopup
		{
			get
			{
				return this.Tool != null && this.Tool.PopupTool != null;
			}
		}
		protected internal override bool RecentlyUsed
		{
			get
			{
				return this.Tool.RecentlyUsedResolved;
			}
		}
		protected internal override string ShortcutText
		{
			get
			{
				return this.Tool.SharedProps.ShortcutString;
			}
		}
		protected internal override string Text
		{
			get
			{
				// List tools get their caption wrapped in parentheses, e.g. a caption of Files is
				// shown as (Files).
				if ( this.tool.UnderlyingTool != null && this.tool.UnderlyingTool is ListTool )
					return "(" + this.tool.CaptionResolved + ")";
				else
					return this.tool.CaptionResolved;
			}
		}
		protected internal override System.Drawing.Size TextAreaSize
		{
			get
			{
				// Customization adapters always use the base text area size, even when the tool's
				// width can be set.
				if ( ( false == ( this is CustomizationToolAdapter ) ) && this.tool.CanSetToolWidth )
				{
					Size returnSize = this.tool.CalculateLogicalSizeOfToolInstance( );

					
					
					// Only an instance with its own properties has its measured width replaced by
					// WidthResolved; the height from the logical size is kept.
					if ( null != this.tool.InstanceProps )
						returnSize.Width = this.tool.WidthResolved;

					return returnSize;
				}

				return base.TextAreaSize;
			}
		}
		protected internal override ToolBase Tool
		{
			get
			{
				return this.tool;
			}
		}

		#endregion // MenuItemBase implementation

		#region PropertiesAndMethodsPromotedToUltraDropDownBase
		protected virtual bool ActivatesTool
		{
			get{ return true; }
		}
		#endregion //PropertiesAndMethodsPromotedToUltraDropDownBase

	
	}

	#endregion // ToolInstanceAdapter

	#region CustomizationToolAdapter

	/// <summary>
	/// Menu item used while customizing, where clicking turns the tool's visibility on or off
	/// instead of running the tool.
	/// </summary>
	internal class CustomizationToolAdapter : ToolInstanceAdapter
	{
		private bool fDrawAsActive = false;

		internal CustomizationToolAdapter( ToolBase tool ) : base( tool )
		{
		}

		protected override bool ActivatesTool
		{
			get
			{
				return false;
			}
		}

		#region From MenuItemBase

		/// <summary>
		/// Every item stays activatable so hidden or disabled tools can still be toggled.
		/// </summary>
		protected internal override bool CanActivate
		{
			get
			{
				// Always activate regardless of the CanActivate setting.
				return true;
			}
		}
		
		protected internal override bool DrawAsActive
		{
			get
			{
				return this.fDrawAsActive;
			}
		}

		protected internal override bool DrawStateUsingCheckmark
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// The item becomes the active item of its menu: it draws as active, and the tool it toggles
		/// is not activated (<see cref="ActivatesTool"/>).
		/// </summary>
		protected internal override void OnActivate()
		{
			this.fDrawAsActive = true;
			this.InvalidateToolFromMouseInteraction();
		}

		protected internal override void OnDeactivate()
		{
			this.fDrawAsActive = false;
			this.InvalidateToolFromMouseInteraction();
		}

		protected internal override Infragistics.Win.EmbeddableEditorBase Editor
		{
			get
			{
				return null;
			}
		}
		protected internal override bool Enabled
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// At design time the instance Visible setting is written and the method returns; at run
		/// time CustomizedVisible is set instead.
		/// </summary>
		protected internal override void OnClick()
		{
			if ( this.ToolbarsManager.IsDesignMode )
			{
				// A visible tool that is visible by shared settings drops to False; otherwise
				// Default is enough to hide it again through the shared setting.
				if ( this.Tool.VisibleWhenFloating )
				{
					if ( this.Tool.SharedProps.Visible )
						this.Tool.InstanceProps.Visible = DefaultableBoolean.False;
					else
						this.Tool.InstanceProps.Visible = DefaultableBoolean.Default;
				}
				else
				{
					// A hidden tool goes back to Default when the shared setting already shows it,
					// and is forced to True when the shared setting hides it.
					if ( this.Tool.SharedProps.Visible )
						this.Tool.InstanceProps.Visible = DefaultableBoolean.Default;
					else
						this.Tool.InstanceProps.Visible = DefaultableBoolean.True;
				}

				return;
			}

			if ( this.Tool.VisibleWhenFloating )
				this.Tool.CustomizedVisible = DefaultableBoolean.False;
			else
				this.Tool.CustomizedVisible = DefaultableBoolean.True;
		}

		/// <summary>
		/// The checkmark reflects whether the tool currently shows when floating, which matches
		/// what OnClick flips.
		/// </summary>
		protected internal override bool IsCheckedAsVisible
		{
			get
			{
				return this.Tool.VisibleWhenFloating;
			}
		}
		/// <summary>
		/// Customization items never open a popup, so submenus are not shown while toggling.
		/// </summary>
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

		#endregion // From MenuItemBase
	}

	#endregion // CustomizationToolAdapter
}

namespace Infragistics.Win.UltraWinToolbars
{
	#region ArrowUIElement
	/// <summary>
	/// UI Element that represents the down arrow.
	/// </summary>
	public class ArrowUIElement : Infragistics.Win.ImageUIElementBase
	{
		private ArrowOrientation orientation;
		private ArrowSize size;
		private UltraToolbarsManager manager = null;

		#region enums
		/// <summary>
		/// Value indicating the direction the arrow should point.
		/// </summary>
		/// <seealso cref="ArrowUIElement"/>
		public enum ArrowOrientation
		{
			/// <summary>
			/// An arrow that points down.
			/// </summary>
			Down,
			/// <summary>
			/// An arrow that points up.
			/// </summary>
			Up,
			/// <summary>
			/// An arrow that points right.
			/// </summary>
			Right,
			/// <summary>
			/// An arrow that points left.
			/// </summary>
			Left

		}

		/// <summary>
		/// Value indicating the size of the arrow.
		/// </summary>
		/// <seealso cref="ArrowUIElement"/>
		public enum ArrowSize
		{
			/// <summary>
			/// A small down arrow image.
			/// </summary>
			Small,
			/// <summary>
			/// A medium down arrow image.
			/// </summary>
			Medium,
			/// <summary>
			/// An extra large down arrow image.
			/// </summary>
			ExtraLarge
		}
		#endregion enums

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public ArrowUIElement( Infragistics.Win.UIElement parentElement, 
			UltraToolbarsManager toolbarsManager,
			ArrowOrientation orientation, 
			ArrowSize size ) : base( parentElement )
		{
			this.manager = toolbarsManager;
			this.orientation = orientation;
			this.size = size;
		}
		#endregion Constructor

		#region Methods

		#region Image

		/// <summary>
		/// Overridden. Sets/Gets the image to be displayed in the UIElement. 
		/// </summary>
		public override System.Drawing.Image Image
		{
			get
			{
				// The image comes from the manager on every read, so orientation or size changes
				// made in Initialize take effect at the next draw.
				return this.manager.GetArrowImage( orientation, size );
			}

			set
			{
				throw new System.NotSupportedException( Infragistics.Shared.ResourceStrings.GetString("LE_V2_Exception_0"));
			}
		}

		#endregion Image

		#region GetImageAttributes
		/// <summary>
		/// Overridden. Returns a reference to the object that specifies 
		/// how the bitmap should be color mapped when rendered.
		/// </summary>
		/// <param name="drawParams">A reference to the UIElementDrawParams which can be used to provide additional information about how the element should be drawn.</param>
		/// <returns></returns>
		protected override System.Drawing.Imaging.ImageAttributes GetImageAttributes( ref Infragistics.Win.UIElementDrawParams drawParams )
		{
			// Let the base class construct its attributes object first.
			System.Drawing.Imaging.ImageAttributes attributes = base.GetImageAttributes( ref drawParams );

			// Magenta in the arrow bitmap is replaced by this fore color; a fore color of Magenta
			// skips the remap and leaves the bitmap unchanged.
			Color color = drawParams.AppearanceData.ForeColor;

			// If the color is magenta, this will make the image default to what the image
			// was before we set the foreground color.
			//
			if ( color != Color.Magenta )
			{
				// Set the remap color table so we can change the magenta normally used for
				// transparency to the color specified on the appearance. Currently only the
				// fore color is the supported color that we use to modify the colors.
				//
				ColorMap[] reMap = new ColorMap[1];
				// A single entry is enough because only magenta pixels are recolored.
				reMap[0] = new ColorMap();
				reMap[0].NewColor = color;
				reMap[0].OldColor = Color.Magenta;
				attributes.SetRemapTable( reMap );
			}

			return attributes;
		}
		#endregion GetImageAttributes

		#region Initialize
		/// <summary>
		/// Initializes the element.
		/// </summary>
		protected internal void Initialize( 
			ArrowOrientation orientation, 
			ArrowSize size )
		{
			this.orientation = orientation;
			this.size = size;
		}
		#endregion Initialize

		#endregion Methods
	}
	#endregion ArrowUIElement
}
