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
    #region ControlContainerUIElement Class

    /// <summary>
    /// A UIElement-derived class for the control hosted by a control container tool
    /// </summary>
    public class ControlContainerUIElement : UIElement,
        IProvideToolElementResizeInfo
    {
        #region Member Variables

        private Control containedControl = null;

        #endregion Member Variables

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="tool">The tool represented by the element.</param>
        /// <param name="containedControl">The control contained in the tool.</param>
        public ControlContainerUIElement(UIElement parent, ToolBase tool, Control containedControl)
            : base(parent)
        {
            this.PrimaryContext = tool;

            this.containedControl = containedControl;
        }
        #endregion Constructor

        #region Base Class Overrides

        /// <summary>
        /// Returns the maximum expected child element count.
        /// </summary>
        protected override int ChildElementArrayCapacity
        {
            get
            {
                return 1;
            }
        }

        #region DrawBackColor

        /// <summary>
        /// Draws the image background; nothing is drawn for this element.
        /// </summary>
        /// <param name="drawParams">Reference to a <see cref="UIElementDrawParams"/> data structure that contains information about the draw operation</param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {

        }

        /// <summary>
        /// Draws the contained control as an image when it is not hosted by the tool or during customization.
        /// </summary>
        /// <param name="drawParams">Reference to a <see cref="UIElementDrawParams"/> data structure that contains information about the draw operation.</param>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            // Drawing happens only inside a toolbar dock area.
            UltraToolbarsDockArea dockArea = drawParams.ControlElement.Control as UltraToolbarsDockArea;

            if (null != dockArea)
            {
                // While the control is hosted live it paints itself; otherwise, or during
                // customization, a faded image of it is drawn at 0.6.
                if (!this.ToolbarsManager.Customizing || null == this.containedControl)
                {
                    if (this.ToolHasControl)
                        return;
                }

                dockArea.DrawDockedControl(this.containedControl, drawParams.Graphics, this.Rect, drawParams.InvalidRect, 0.6F);
            }
        }


        /// <summary>
        /// Draws the background color
        /// </summary>
        /// <param name="drawParams">Reference to a <see cref="UIElementDrawParams"/> data structure that contains information about the draw operation</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {

        }
        #endregion DrawBackColor

        /// <summary>
        /// Handles the mouse down on the element.
        /// </summary>
        protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            if (this.ToolbarsManager.Customizing)
            {
                this.ToolbarsManager.ToolBeingCustomized = this.Tool;
                this.ToolbarsManager.ClearToolbarOverrides();

                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    Point ptScreen = this.Control.PointToScreen(new Point(e.X, e.Y));
                    if (this.ToolbarsManager.CustomizeDialog != null)
                        this.ToolbarsManager.CustomizeDialog.ShowContextMenuAtTool(this.Tool, ptScreen);
                }

                return true;
            }

            if (this.Tool.IsControlContainer)
            {
                this.Tool.InitializeContainedControl(true, this.Control as UltraToolbarsDockArea);
            }

            return true;
        }

        /// <summary>
        /// Positions the contained control at the location of this element.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Only moves the control when it is hosted live and not docked with Fill, and only if
            // its location differs, to avoid extra moves.
            if (!this.ToolbarsManager.Customizing &&
                this.ToolHasControl &&
                this.containedControl.Dock != DockStyle.Fill)
            {
                if (this.containedControl.Location != this.Rect.Location)
                    this.containedControl.Location = this.Rect.Location;
            }
        }

        /// <summary>
        /// Determines if elements should be able to be resized.
        /// </summary>
        /// <param name="point">Point to check if it is in the resize area.</param>
        /// <returns>true if the element should be in a resizeable area.</returns>
        public override bool PointInAdjustableArea(Point point)
        {
            // Resize hit testing and resize permissions are taken from the parent element.
            return this.Parent.PointInAdjustableArea(point);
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

        #region ToolHasControl

        /// <summary>
        /// Indicates whether the tool that owns this element is the container for the display control.
        /// </summary>
        internal bool ToolHasControl
        {
            get
            {
                // Only the instance that currently holds the control counts; others draw a picture
                // of it.
                if (this.Tool.IsControlContainer == false ||
                    this.Tool.ToolWithContainedControl != this.Tool)
                    return false;

                // make sure the control is still parented to this control, since
                // multiple instances of a control container tool share the same control
                try
                {
                    // Instances share one control, so it must be parented to this element's
                    // control; an exception during the check counts as parented.
                    if (this.Tool.Control.Parent != this.Control)
                        return false;
                }
                catch
                {
                }
                return true;
            }
        }

        #endregion // ToolHasControl

        #region internal Methods

        /// <summary>
        /// Used it when trying to reuse the element.
        /// </summary>
        internal void UpdateTool(ToolBase newTool, Control newControl)
        {
            this.PrimaryContext = newTool;
            this.containedControl = newControl;
        }

        #endregion internal Methods

        #region IProvideToolElementResizeInfo Members

        bool IProvideToolElementResizeInfo.CanResizeHeight
        {
            get
            {
                IProvideToolElementResizeInfo parent = this.Parent as IProvideToolElementResizeInfo;

                // Without a parent that supports resizing, resizing is not allowed.
                return null != parent && parent.CanResizeHeight;
            }
        }

        bool IProvideToolElementResizeInfo.CanResizeWidth
        {
            get
            {
                IProvideToolElementResizeInfo parent = this.Parent as IProvideToolElementResizeInfo;

                return null != parent && parent.CanResizeWidth;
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

    #endregion ControlContainerUIElement Class
}
