#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

#endregion Using directives

namespace Infragistics.Win.UltraWinToolbars
{
    #region TextBoxToolUIElement

    /// <summary>
    /// Base class for UI elements representing <see cref="TextBoxTool"/> or <see cref="ComboBoxTool"/> instances in a toolbar.
    /// </summary>
    public class TextBoxToolUIElement : UIElement, IProvideToolElementResizeInfo
	{
		#region Member Variables

		private EmbeddableUIElementBase embeddableElement = null;

		#endregion //Member Variables

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="TextBoxToolUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent element of this element</param>
		/// <param name="tool">The <see cref="TextBoxTool"/> represented by this element</param>
		public TextBoxToolUIElement(UIElement parent, ToolBase tool) : base(parent)
        {
            // The tool is the primary context, and Tool and ToolbarsManager are derived from it.
            base.PrimaryContext = tool;
        }
		#endregion //Constructor

		#region Base Class Overrides

		#region ChildElementArrayCapacity

        /// <summary>
        /// Returns the initial capacity of the child element array. Normally 4,
        /// Overridden by special element types such as scroll regions.
        /// </summary>
        protected override int ChildElementArrayCapacity
        {
            get
            {
                // Only one or two children are expected, for example the embedded editor element.
                return 2;
            }
        }
		#endregion //ChildElementArrayCapacity

        #region Cursor
        /// <summary>
		/// Gets or sets the mouse cursor that is displayed when the mouse pointer is over the element.
		/// </summary>
		public override System.Windows.Forms.Cursor Cursor 
		{
			get
			{
				// While this tool is being resized, shows the east-west resize cursor over it.
				if ( this.ToolbarsManager.ToolBeingResized == this.Tool )
					return this.ToolbarsManager.CustomizeToolResizeCursorEW;

				return base.Cursor;
			}
		}
        #endregion //Cursor

		#region DrawImageBackground

		/// <summary>
		/// Draws the background of the image part of the element.
		/// </summary>
		/// <param name="drawParams"><see cref="UIElementDrawParams"/></param>
		protected override void DrawImageBackground ( ref UIElementDrawParams drawParams )
		{
		}

		#endregion //DrawImageBackground

        #region InitAppearance

        /// <summary>
        /// Called to allow the element to initialize any appearance settings that it may be responsible for.
        /// </summary>
        /// <param name="appearance"><see cref="AppearanceData"/> structure defining the element's appearance</param>
        /// <param name="requestedProps">Properties that need to be resolved. </param>
        /// <seealso cref="AppearancePropFlags"/>
        /// <seealso cref="UIElement.InitAppearanceHelper"/>
        protected override void InitAppearance ( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            this.Tool.ResolveAppearance( false, ref appearance, ref requestedProps, this.Tool.DrawAsActive, false );
        }

        #endregion //InitAppearance

        #region OnAfterDraw

        /// <summary>
        /// Called after an element has been drawn
        /// </summary>
        /// <param name="drawParams"><see cref="UIElementDrawParams"/></param>
        protected override void OnAfterDraw( ref UIElementDrawParams drawParams )
        {
            // A border is drawn during customizing, but not while this tool itself is being
            // resized.
            if ( this.ToolbarsManager.IsToolBeingCustomized( this.Tool ) &&
                this.ToolbarsManager.ToolBeingResized != this.Tool )
            {
                this.ToolbarsManager.DrawToolBorder( this, ref drawParams );
            }

            // Draws the insertion mark only on the element where a dragged tool of another kind
            // would drop.
            if ( this.ToolbarsManager.IsToolBeingDragged() &&
                this.ToolbarsManager.ToolBeingDragged != this.Tool &&
                this.ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint != null &&
                this.ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement == this )
            {
                UltraToolbarsManager.DrawGripHandle( !this.Tool.OwningToolbar.IsVertical,
                    this.ToolbarsManager.ToolDragPointInfo.DrawInsertionPointAtFarEnd,
                    this,
                    ref drawParams );
            }
        }

        #endregion //OnAfterDraw

		#region OnMouseDown
		/// <summary>
		/// Called when the mouse button is depressed and the element needs to handle the event.
		/// </summary>
		/// <param name="e">The source event arguments</param>
		/// <param name="adjustableArea">True if the point was in the <see cref="UIElement.AdjustableArea"/></param>
		/// <param name="captureMouseForElement">Out parameter used to capture mouse on 'this' element - specifies an element other than 'this' to capture the mouse for</param>
		/// <returns>True to cancel default processing. This typically indicates that the element wants to take over the mouse.</returns>
		/// <seealso cref="UIElement.ProcessMouseDown"/>
		/// <seealso cref="UIElement.StartLocalModalLoop"/>
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// Don't allow tool interaction while customizing.
			//
			if ( this.ToolbarsManager.Customizing )
				return true;

			// Returning true while customizing stops the editor from receiving the click.
			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}
		#endregion //OnMouseDown	
    
		#region OnMouseEnter
        /// <summary>
        /// Called when the mouse has entered the bounding rectangle of the element.
        /// </summary>
		protected override void OnMouseEnter()
		{
			// Don't allow tool interation while customizing.
			//
			if ( this.ToolbarsManager.Customizing )
				return;

            // Only continue if no other tool is being edited.
            //
            if (this.ToolbarsManager.ToolBeingEdited != null &&
                this.ToolbarsManager.ToolBeingEdited != this.Tool)
                return;

            // The tooltip is shown even for a disabled tool, before the enabled check below.
            this.Tool.ShowImmediateToolTip();

            // Only activate the tool if it is enabled.
            if (this.Tool.EnabledResolved)
            {
                this.ToolbarsManager.ActivateTool( this.Tool, true, false );

	            // Activation can be refused; if this tool did not become active, nothing else here
	            // runs and the base is not called.
	            if ( this.ToolbarsManager.ActiveTool == null || !this.ToolbarsManager.ActiveTool.Equals( this.Tool ) )
		            return;

	            // Stops the toolbar from releasing capture while popups are closed or the quick
	            // customize menu is shown; the finally block always restores it.
	            this.ToolbarsManager.AllowToolbarCaptureRelease = false;

	            try
	            {
		            if ( null != this.Tool.OwningToolbar.QuickCustomizeTool && this.Tool.OwningToolbar.QuickCustomizeTool.IsOpen )
		            {
			            this.Tool.OwningToolbar.QuickCustomizeTool.MenuAgent.PopDownSubMenu( true );
		            }
		            else
		            {
			            this.Tool.OwningToolbar.CloseOpenPopups( this.Tool );
		            }
	            }
	            finally
	            {
		            this.ToolbarsManager.AllowToolbarCaptureRelease = true;
	            }
            }
            else
	            return;

			// Only reached when the tool is enabled and was activated.
			base.OnMouseEnter ();
		}
		#endregion //OnMouseEnter	

        #region OnMouseHover
        /// <summary>
        /// Called when the mouse pointer rests on the element for a specified amount of time.
        /// </summary>
        protected override void OnMouseHover()
        {
            // Once hover has fired, later tooltips for tools appear without delay until the mouse
            // leaves.
            this.ToolbarsManager.ImmediateToolTipDisplayMode = true;
        }
        #endregion // OnMouseHover

		#region OnMouseLeave
        /// <summary>
        /// Called when the mouse has left the bounding rectangle of the element.
        /// </summary>
		protected override void OnMouseLeave()
		{
			// Don't allow tool interation while customizing.
			//
			if ( this.ToolbarsManager.Customizing )
				return;

            // No need to do anything if the tool is disabled or if the tool is being edited.
            //
            if ( !this.Tool.EnabledResolved || null != this.ToolbarsManager.ToolBeingEdited )
                return;

            this.Tool.HideImmediateToolTip();

            this.ToolbarsManager.ImmediateToolTipDisplayMode = false;

            // The base runs before deactivation, and only for enabled tools that are not being
            // edited.
            base.OnMouseLeave();

            if ( this.Tool.EnabledResolved )
            {
	            if ( this.ToolbarsManager.ActiveTool == this.Tool ||
		            this.ToolbarsManager.ActiveTool == this.Tool.UnderlyingTool )
	            {
		            // A toolbar that holds capture keeps its tool active when the mouse leaves.
		            if ( !this.Tool.OwnerIsToolbar || this.Tool.OwningToolbar != this.ToolbarsManager.ToolbarWithCapture )
		            {
			            this.ToolbarsManager.ActivateTool( this.Tool, false, false );
		            }
	            }
            }
		}
		#endregion //OnMouseLeave	

		#region OnMouseMove
		/// <summary>
		/// <see cref="UIElement.OnMouseMove"/>
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			// Don't allow tool interaction while customizing.
			//
			if ( this.ToolbarsManager.Customizing )
				return;

            this.Tool.ShowImmediateToolTip();
			base.OnMouseMove (e);
		}
		#endregion //OnMouseMove		
    
		#region PointInAdjustableArea
		/// <summary>
		/// <see cref="UIElement.PointInAdjustableArea"/>
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public override bool PointInAdjustableArea(Point point)
		{
			// Vertical toolbars offer no resize area, which matches CanResizeWidth.
			if (this.Tool.OwnerIsToolbar && this.Tool.OwningToolbar.IsVertical)
				return false;

			return UltraToolbarsManager.PointInAdjustableArea(ToolOptions.Left | ToolOptions.Right, this.Rect, point);
		}
		#endregion //PointInAdjustableArea

		#region PositionChildElements
		/// <summary>
		/// Adds the element of the tool's editor, which draws the text and takes the typing, over the area inside the borders.
		/// </summary>
		protected override void PositionChildElements()
		{
			this.embeddableElement = this.Tool.Editor.GetEmbeddableElement( this, this.ToolbarsManager.EmbeddableEditorOwner, this.Tool, this.embeddableElement );
			this.embeddableElement.Rect = this.RectInsideBorders;

			this.ChildElements.Clear();
			this.ChildElements.Add( this.embeddableElement );
		}
		#endregion //PositionChildElements

		#region WantsMouseHoverNotification
        /// <summary>
        /// Overridable method which returns true if the element wants to receive <see cref="OnMouseHover"/> notification.
        /// </summary>
        /// <remarks>
        /// <p class="body">This method can be overridden to indicate whether the element wants to receive notification when the mouse hovers
        /// over it. By default a UIElements receives mouse hover messagage of the mouse directly over top of it and it does not have
        /// an element directly over top of it. Note: Unless the element is in Z-Order the one over top is considered the one in Z-Order
        /// with the highest index in the children array of the next down element in Z-Order.</p>
        /// </remarks>
        /// <returns>Returns true if the element wants to receive <see cref="OnMouseHover"/> notification. Default is true.</returns>
        protected override bool WantsMouseHoverNotification
        {
            get
            {
				// Don't allow tool interaction while customizing.
				//
				if ( this.ToolbarsManager.Customizing )
					return false;

                // Tools that own a popup do not take hover notifications.
                return ( this.Tool == null || this.Tool.PopupTool == null);
            }
        }
        #endregion // WantsMouseHoverNotification
		#endregion Base Class Overrides

		#region Properties

		#region Tool

		/// <summary>
		/// Returns the associated <see cref="ToolBase"/> instance
		/// </summary>
		public ToolBase Tool { get { return this.PrimaryContext as ToolBase; } }
		#endregion //Tool

		#region ToolbarsManager

        /// <summary>
        /// Returns the <see cref="UltraToolbarsManager"/> through which the control this element is associated with is exposed. Returns a null reference(Nothing in VisualBasic) if the associated control is not in the hierarchy of a container that is exposing an <b>UltraToolbarsManager</b>
        /// </summary>
        public UltraToolbarsManager ToolbarsManager
        {
            // Assumes a tool is set; a null PrimaryContext throws here.
            get { return this.Tool.ToolbarsManager; }
        }

        #endregion //ToolbarsManager

        #endregion //Properties

        #region Methods

        #region Internal Methods

        /// <summary>
        /// Lets GetToolbarUIElement reuse an element for another instance.
        /// </summary>
        internal void SetTool(ToolBase tool)
        {
            base.PrimaryContext = tool;
        }

        #endregion // Internal Methods

        #endregion //Methods

        #region IProvideToolElementResizeInfo Members

        bool IProvideToolElementResizeInfo.CanResizeHeight
        {
            // Height is fixed; only the width can be resized.
            get { return false; }
        }

        bool IProvideToolElementResizeInfo.CanResizeWidth
        {
            // Width can be resized unless the tool sits on a vertical toolbar.
            get { return !this.Tool.OwnerIsToolbar || !this.Tool.OwningToolbar.IsVertical; }
        }

        #endregion
    }
    #endregion //TextBoxToolUIElement

    #region ComboBoxToolUIElement

    /// <summary>
    /// UI element used to display a <see cref="ComboBoxTool"/> instance.
    /// </summary>
    public class ComboBoxToolUIElement : TextBoxToolUIElement
    { 
		#region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ComboBoxToolUIElement"/> class.
        /// </summary>
        /// <param name="parent">The parent element of this element</param>
        /// <param name="tool">The <see cref="ComboBoxTool"/> represented by this element</param>
		public ComboBoxToolUIElement(UIElement parent, ToolBase tool) : base(parent, tool)
        {
        }
		#endregion //Constructor
    }
    #endregion //ComboBoxToolUIElement
}
