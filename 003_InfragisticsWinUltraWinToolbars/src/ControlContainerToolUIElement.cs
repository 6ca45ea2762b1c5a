#region Using directives
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Design;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolbars.Design;
#endregion Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	#region ControlContainerToolUIElement Class

    /// <summary>
    /// A UIElement-derived class for ControlContainerTool' controls
    /// </summary>
	public class ControlContainerToolUIElement : UIElement,
		IProvideToolElementResizeInfo
	{
		#region Member Variables

		private Control				containedControl = null;
		private ControlContainerUIElement	ccUIElem = null;

		#endregion Member Variables

		#region Constructor
        /// <summary>
        /// Initializes a new instance of <see cref="ControlContainerToolUIElement"/>
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="tool">The tool represented by the element.</param>
        /// <param name="containedControl">The control contained in the tool.</param>
        public ControlContainerToolUIElement(UIElement parent, ToolBase tool, Control containedControl) : base(parent)
		{
			this.PrimaryContext = tool;

			this.containedControl = containedControl;
		}
		#endregion Constructor

		#region Base Class Overrides

		#region ChildElementArrayCapacity
		/// <summary>
		/// Returns the maximum expected child element count.
		/// </summary>
		protected override int ChildElementArrayCapacity
		{
			get
			{
				// Capacity for two child elements.
				return 2;	
			}
		}
		#endregion ChildElementArrayCapacity
		#region InitAppearance
		/// <summary>
		/// Initializes the appearance for this instance.		
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.Tool.ResolveAppearance( ref appearance, ref requestedProps, this.Tool.DrawAsActive, false );
		}
		#endregion InitAppearance
		#region OnAfterDraw
		/// <summary>
		/// Called right after drawing this element and all of its child elements.		
		/// </summary>
		protected override void OnAfterDraw( ref UIElementDrawParams drawParams )
		{
			// Draws the customization border unless this tool is the one being resized.
			if ( this.ToolbarsManager.IsToolBeingCustomized( this.Tool ) &&
				 this.ToolbarsManager.ToolBeingResized != this.Tool )
			{
				this.ToolbarsManager.DrawToolBorder( this, ref drawParams );
			}

			// Draws the drag insertion mark when another tool is being dropped onto this element.
			if ( this.ToolbarsManager.IsToolBeingDragged() &&
				this.ToolbarsManager.ToolBeingDragged != this.Tool &&
				null != this.ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint &&
				this.ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement == this )
			{
				UltraToolbarsManager.DrawGripHandle( !this.Tool.OwningToolbar.IsVertical, 
					this.ToolbarsManager.ToolDragPointInfo.DrawInsertionPointAtFarEnd,
					this, ref drawParams );
			}
		}
		#endregion OnAfterDraw
		/// <summary>
		/// Handles the mouse down on the element.
		/// </summary>
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// In customize mode a click selects the tool and a right click opens the customize
			// menu instead of reaching the control.
			if (this.ToolbarsManager.Customizing ) 
			{		
				this.ToolbarsManager.ToolBeingCustomized = this.Tool;		
				this.ToolbarsManager.ClearToolbarOverrides();	
				
				if (e.Button == System.Windows.Forms.MouseButtons.Right) 
				{		
					Point ptScreen = this.Control.PointToScreen(new Point(e.X,e.Y));		
					if ( this.ToolbarsManager.CustomizeDialog != null)	
						this.ToolbarsManager.CustomizeDialog.ShowContextMenuAtTool(this.Tool, ptScreen);	
				}		
                
				return true;
			}

            if (this.Tool.IsControlContainer )
            {
                // Outside customization a click hosts the control in this dock area and rebuilds
                // the child elements.
                this.Tool.InitializeContainedControl( true, this.Control as UltraToolbarsDockArea );
                
                this.DirtyChildElements(true);
            }		
	
			return true;
		}
		
		/// <summary>
		/// Determines if elements should be able to be resized.
		/// </summary>
		/// <param name="point">Point to check if it is in the resize area.</param>
		/// <returns>true if the element is in a resizeable area.</returns>
		public override bool PointInAdjustableArea( Point point )
		{
			// The tool can't be resized if isn't displayed on a horizontal toolbar dock 
			// area (e.g. the left toolbar dock area)
			//
			if ( ( this.Tool.OwnerIsToolbar && this.Tool.OwningToolbar.IsVertical ) ||
				 ! this.Tool.CanSetToolWidth )
				return false;
            // Resizing is allowed only on horizontal toolbars and only when the tool permits width
            // changes.
            return UltraToolbarsManager.PointInAdjustableArea( ToolOptions.Left | ToolOptions.Right, this.Rect, point );
		}
		#endregion Base Class Overrides
		
		#region Tool Property

		/// <summary>
		/// Returns the tool ref.
		/// </summary>
		public ToolBase Tool
		{
			get
			{
				return this.PrimaryContext as ToolBase;
			}
		}
		#endregion Tool Property		
		#region ToolbarsManager Property
		/// <summary>
		/// Returns the ToolbarsManager of the Tool.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.Tool.ToolbarsManager;
			}
		}
		#endregion ToolbarsManager Property
		#region internal Methods

		/// <summary>
		/// Used it when trying to reuse the element.
		/// </summary>
		internal void UpdateTool( ToolBase newTool, Control newControl )
		{
			this.PrimaryContext = newTool;
			this.containedControl = newControl;
		}

		#endregion internal Methods

		#region IProvideToolElementResizeInfo Members

		bool IProvideToolElementResizeInfo.CanResizeHeight
		{
			// Height is never resizable; it follows the control.
			get { return false; }
		}

		bool IProvideToolElementResizeInfo.CanResizeWidth
		{
			get
			{
				// The tool can't be resized if isn't displayed on a horizontal toolbar dock 
				// area (e.g. the left toolbar dock area)
				//
				if ( this.Tool.OwnerIsToolbar && this.Tool.OwningToolbar.IsVertical )
					return false;

				return this.Tool.CanSetToolWidth;
			}
		}

		#endregion

		#region ContainedControl

		/// <summary>
		/// The control contained in the <see cref="ControlContainerTool"/>. 
		/// </summary>
		public Control ContainedControl 
		{
			get { return this.containedControl; } 
		}

		#endregion ContainedControl
	}

	#endregion ControlContainerToolUIElement Class
}
