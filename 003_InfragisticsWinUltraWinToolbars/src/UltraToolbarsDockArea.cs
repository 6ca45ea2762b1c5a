using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization.Formatters;
using System.Collections;
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents a UI element that can be used to associate a toolbar with a particular area.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <see cref="UltraToolbarsDockArea"/> object is a control contains one or more rows of child <see cref="UltraToolbar"/> objects and is the associated with a <see cref="UltraToolbarsManager"/> object. It has to be associated with a  <see cref="UltraToolbarsManager"/> object to work.</p>
	/// </remarks>
	[DesignerAttribute(typeof(Infragistics.Win.UltraWinToolbars.Design.UltraToolbarsDockAreaDesigner))]
	[ToolboxItem(false)]  
	public class UltraToolbarsDockArea : UltraControlBase, Infragistics.Win.UltraWinDock.IDockingArea, IUltraControl 
	{
		private UltraToolbarsDockAreaUIElement controlUIElement = null;
		private UltraToolbarsManager		toolbarsManager = null;
		private DockedPosition				dockedPosition = DockedPosition.Floating; 	
		private System.Collections.ArrayList dockedRows = new System.Collections.ArrayList (5);
		private bool						inUse = false;
		private bool						ignoreNextMouseClick = false;
		private bool						ignoreControlInWindow = false;
		private CancelEventHandler			parentCancelHandler = null;

		/// <summary>
		/// <p class="body">Initializes a new instance of the <see cref="UltraToolbarsDockArea"/> class.</p>
		/// </summary>
		public UltraToolbarsDockArea()
		{
			this.Initialize ();
		}

		/// <summary>
		/// <p class="body">Initializes a new instance of the <see cref="UltraToolbarsDockArea"/> class with a specific <see cref="DockedPosition"/>.</p>
		/// </summary>
		/// <param name="dockedPosition">A <see cref="DockedPosition"/> value for the toolbar registered with this dock area.</param>
		public UltraToolbarsDockArea( DockedPosition dockedPosition )
		{
			this.Initialize ();

			this.ApplyDockedPosition( dockedPosition );
		}       

		internal UltraToolbarsDockArea( DockStyle dockStyle )
		{
			this.Initialize ();

			// This constructor sets the dock style directly and leaves the docked position
			// Floating, so ApplyDockedPosition's mapping is bypassed.
			this.dockedPosition = DockedPosition.Floating;
			base.Dock = dockStyle;
			this.inUse = true;
		}

		#region Base Class Overrides

		#region Dock

		/// <summary>
		/// Not supported.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new DockStyle Dock
		{
			get
			{
				return base.Dock;
			}
			set
			{
				throw new NotSupportedException( Shared.ResourceStrings.GetString("LE_V2_Exception_89") );
			}
		}
		#endregion //Dock

		#region Font

		/// <summary>
		/// Not supported.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public new System.Drawing.Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
			}
		}
		#endregion //Font

		#region IsPointDesignTimeActive

		/// <summary>
		/// Returns a boolean indicating whether the given point (in client coordinates of this 
		/// control) should cause this control to be made design time active.
		/// </summary>
		/// <param name="pt">The point to check (in client coordinates of this control)</param>
		/// <returns>True if the point given should cause this control to be marked as design time active</returns>
		protected override bool IsPointDesignTimeActive(System.Drawing.Point pt)
		{
			// If we aren't in customize mode, return the base implementation
			if (!this.ToolbarsManager.Customizing)
				return base.IsPointDesignTimeActive(pt);

			// If we are in customize mode, we need to check the element under the point in question
			UIElement elementFromPoint = this.ControlElement.ElementFromPoint(pt);

			// If there is no element, return the base implementation
			if (elementFromPoint == null)
				return base.IsPointDesignTimeActive(pt);

			// If the element is a toolbar UIElement, return true since we want to make the control design time active,
			// instead of having the drag and drop go through as usual
			if (elementFromPoint is ToolbarUIElement)
				return true;

			// If the element is inside a toolbar UIElement, return true since we want to make the control design time active,
			// instead of having the drag and drop go through as usual
			UIElement toolbarUIElement = elementFromPoint.GetAncestor(typeof(ToolbarUIElement));
			if (toolbarUIElement != null)
				return true;

			// Return the base implementation
			return base.IsPointDesignTimeActive(pt);
		}

		#endregion //IsPointDesignTimeActive

		#region OnClick

		/// <summary>
		/// Called after the control has been clicked. Resets flags.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClick( System.EventArgs e )
		{
			base.OnClick (e);

			// A click clears the toolbar with capture, unless the click is flagged to be ignored,
			// the manager is customizing, or this is an in-use area. The flag lasts one click
			// only.
			if (this.ignoreNextMouseClick == false && 
				!this.ToolbarsManager.Customizing &&
				this.inUse == false)
				ToolbarsManager.ToolbarWithCapture = null;

			this.ignoreNextMouseClick = false;
		}
		#endregion //OnClick

		#region OnKeyDown

		/// <summary>
		/// Occurs when a key is pressed while the control has focus.
		/// </summary>
		/// <param name="e">A <see cref="System.Windows.Forms.KeyEventArgs"/> that contains the event data.</param>
		/// <remarks>
		/// <p class="body">This member overrides <see cref="System.Windows.Forms.Control.OnKeyDown">Control.OnKeyDown</see>.</p>
		/// </remarks>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			this.toolbarsManager.ForwardKeyDown(e);

			base.OnKeyDown(e);
		}
		#endregion //OnKeyDown

		#region OnKeyPress

		/// <summary>
		/// Occurs when a character, space or backspace key are pressed while the control has focus.
		/// </summary>
		/// <param name="e">A <see cref="System.Windows.Forms.KeyPressEventArgs"/> that contains the event data.</param>
		/// <remarks>
		/// <p class="body">This member overrides <see cref="System.Windows.Forms.Control.OnKeyPress">Control.OnKeyPress</see>.</p>
		/// </remarks>
		protected override void OnKeyPress( KeyPressEventArgs e )
		{
			this.toolbarsManager.ForwardKeyPress(e);

			base.OnKeyPress(e);
		}
		#endregion //OnKeyPress
		
		#region OnKeyUp

		/// <summary>
		/// Occurs when a key is released while the control has focus.
		/// </summary>
		/// <param name="e">A <see cref="System.Windows.Forms.KeyEventArgs"/> that contains the event data.</param>
		/// <remarks>
		/// <p class="body">This member overrides <see cref="System.Windows.Forms.Control.OnKeyUp">Control.OnKeyUp</see>.</p>
		/// </remarks>
		protected override void OnKeyUp( KeyEventArgs e )
		{
			this.toolbarsManager.ForwardKeyUp(e);

			base.OnKeyUp(e);
		}
		#endregion //OnKeyUp

		#region OnLeave

		/// <summary>
		/// Called when the control is no longer the active control on a form. Cancels operations.
		/// </summary>
		protected override void OnLeave( System.EventArgs e )
		{
			// Leaving the control ends the capture and deactivates the tool, but only when the
			// captured toolbar is drawn in this control.
			if (this.toolbarsManager != null && 
				this.toolbarsManager.ToolbarWithCapture != null && 
				this.toolbarsManager.ToolbarWithCapture.UIElement != null && 
				this.toolbarsManager.ToolbarWithCapture.UIElement.Control == this)
			{
				this.toolbarsManager.ClearCachedBorderStylesGoingToGrow();

				// set our toolbar with capture to null
				this.toolbarsManager.ToolbarWithCapture = null;

				this.toolbarsManager.ActivateTool(null, false, true);
			}

			base.OnLeave (e);
		}
		#endregion //OnLeave

		#region OnMouseDown

		/// <summary>
		/// Called when clicked. Anchors dock areas.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			this.ToolbarsManager.LeftButtonDownOnMenuItem = false;

			// While customizing, a press that starts a design-time drag is consumed here and does
			// not reach the base handler.
			if (ToolbarsManager.Customizing)
			{
				// Hit test against our control element for purposes of designtime mouse drag/drop
				if (this.ToolbarsManager.ProcessCustomizeMouseDown( this.ControlElement, e ) == true)
					return;
			}

			base.OnMouseDown (e);

			// Reset the capture unless an element took it while the base
			// OnMouseDown was handled
			//
			if ( ControlUIElementBase.ControlElementWithMouseCapture == null )
				this.Capture = false;
		}
		#endregion //OnMouseDown

		#region OnMouseEnter

		/// <summary>
		/// Called when the mouse enters. Notifies the base method and notifies the containing form.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseEnter( System.EventArgs e )
		{
			FloatingToolbarWindowBase floatingToolbarWindowBase = this.Parent as FloatingToolbarWindowBase;

			if (floatingToolbarWindowBase != null)
				floatingToolbarWindowBase.OnMouseEnterForDockArea( e );

			base.OnMouseEnter (e);
		}
		#endregion //OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Called when the mouse leaves the control. Notifies the containing form and the base class.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseLeave( System.EventArgs e )
		{
			FloatingToolbarWindowBase floatingToolbarWindowBase = this.Parent as FloatingToolbarWindowBase;

			if (floatingToolbarWindowBase != null)
				floatingToolbarWindowBase.OnMouseLeaveForDockArea( e );
       
			base.OnMouseLeave (e);
		}
		#endregion //OnMouseLeave

		#region OnMouseUp

		/// <summary>
		/// Called on mouse up.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
			base.OnMouseUp (e);

			this.ToolbarsManager.LeftButtonDownOnMenuItem = false;
		}
		#endregion //OnMouseUp

		#region OnPaint

		/// <summary>
		/// Called when the control is painted. Refreshes the appearance and the contained control of a torn away popup.
		/// </summary>
		/// <param name="pe"></param>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{	
			this.UpdateAppearance();

			base.OnPaint (pe);

			// A floating torn-away popup holds exactly one toolbar. Its contained control is
			// re-attached to this area on paint, unless it is shared and another tool currently
			// holds it.
			if ( this.DockRows.Count == 1 )
			{
                DockRow toolbarsDockRow = this.DockRows[0] as DockRow;
                if (toolbarsDockRow != null && toolbarsDockRow.Toolbars.Count == 1)
				{
					UltraToolbar toolbar = toolbarsDockRow.Toolbars[ 0 ] as UltraToolbar;

					ToolBase toolbarOwner = null;
					PopupControlContainerToolBase cct = null;
					
					if ( toolbar.TearawayToolOwner != null )
					{
						toolbarOwner = toolbar.TearawayToolOwner;
                            
						if ( toolbarOwner != null )
							cct = toolbarOwner.UnderlyingTool as PopupControlContainerToolBase;
					}
					
					if ( cct != null && cct.IsControlContainer &&
						( this.inUse == true || cct.IsContainedControlShared == false ) &&
						( cct.ToolWithContainedControl != cct || cct.IsContainedControlShared == false ) )
					{
						cct.PopupToolbar.Tools[ 0 ].InitializeContainedControl( true, this );
					}
				}
			}
		}

		/// <summary>
		/// Invoked when the parent of the dock area has changed.
		/// </summary>
		protected override void OnParentChanged(System.EventArgs e)
		{
			base.OnParentChanged (e);

			if (this.parentCancelHandler == null)
			{
				try
				{
					// A floating area listens for its form's closing so it can detach contained
					// controls before the form goes away. The handler is added only once.
					if ( this.DockedPosition == DockedPosition.Floating && this.Parent != null )
					{
						Form form = this.FindForm();

						if ( form != null )
						{
							this.parentCancelHandler = new CancelEventHandler( this.OnParentClosing );
							// Exceptions here are swallowed, so a failure to subscribe does not
							// break reparenting.
							form.Closing += this.parentCancelHandler;
						}
					}
				}
				catch 
				{
				}
			}
		}

		#endregion //OnPaint

		#region OnResize

		/// <summary>
		/// Called when the control is resized. Updates the size of the dock area.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnResize( System.EventArgs e )
		{
			base.OnResize( e );

			this.UpdateDockSize();
		}
		#endregion //OnResize
 
		#region ProcessMnemonic

		/// <summary>
		/// Processes a mnemonic character.
		/// </summary>
		/// <param name="charCode">The character to process.</param>
		/// <returns>True if the character was processed.</returns>
		protected override bool ProcessMnemonic(char charCode)
		{
			if ( toolbarsManager != null && 
				!toolbarsManager.Customizing )
			{
				// Only floating areas, or areas whose position value is 0, pass mnemonics to the
				// manager. Docked areas use the standard handling.
				if ( this.DockedPosition == DockedPosition.Floating ||
					this.DockedPosition == 0 )
				{ 
					// for floating toolbars we can check to see if the
					// mnemonic is associated with one of our toolbars
					return toolbarsManager.ProcessMnemonicKey( charCode );
				} 
			}

			return base.ProcessMnemonic( charCode );
		}
		#endregion

		#region TabIndex

		/// <summary>
		/// Not supported.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new int TabIndex
		{
			get
			{
				return base.TabIndex;
			}
			set
			{
				throw new NotSupportedException( Shared.ResourceStrings.GetString("LE_V2_Exception_90") );
			}
		}

		/// <summary>
		/// Not used since property is not supported.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTabIndex()
		{
			return false;
		}
		#endregion //TabIndex

		#region TabStop

		/// <summary>
		/// Not supported.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new bool TabStop
		{
			get
			{
				return false;
			}
			set
			{
				throw new NotSupportedException( Shared.ResourceStrings.GetString("LE_V2_Exception_91") );
			}
		}

		/// <summary>
		/// Not used since property is not supported.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTabStop()
		{
			return false;
		}
		#endregion //TabStop
	
		#endregion // Base Class Overrides

		#region Properties

		#region Public Properties

		#region ControlUIElement

		/// <summary>
		/// Retrieves the main element for the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is used to programmatically access the main control element. This is useful, for example, when you want to hit test or perform a mouse action over a certain part of the control element.</p>
		/// </remarks>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// The element is created lazily, and only once a manager exists. Before that this
				// returns null.
				if(this.controlUIElement == null && this.toolbarsManager != null)
					this.controlUIElement = new UltraToolbarsDockAreaUIElement(this, this.inUse);

				return this.controlUIElement;
			}
		}
		#endregion //ControlUIElement

		#region ToolbarsManager
		/// <summary>
		/// Identifies the <see cref="UltraToolbarsManager"/> to which the toolbar is a member
		/// </summary>
		/// <remarks>
		/// <p class="body">ToolbarsManager is set once by the UltraToolbarsManager class when the control is added to that control's collection.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[EditorBrowsable(EditorBrowsableState.Never)]  
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return toolbarsManager;
			}
			set
			{
				// A dock area belongs to one manager. Reassigning it to another manager throws,
				// while setting the same manager again or null is allowed.
				if ( value != null && this.toolbarsManager != null &&
					this.toolbarsManager != value )
				{
					throw new NotSupportedException( Shared.ResourceStrings.GetString("LE_V2_Exception_92") );
				}
         
				this.toolbarsManager = value;

				if ( this.toolbarsManager != null )
				{               
					this.UpdateAppearance();
					
					this.toolbarsManager.RegisterDockArea (this);
				}
			}
		}

		/// <summary>
		/// Indicates whether the toolbars manager should be serialized.
		/// </summary>
		/// <returns>True if the toolbars manager should be serialized.</returns>
		protected bool ShouldSerializeToolbarsManager()
		{		
			return this.toolbarsManager != null;
		}
		#endregion //ToolbarsManager

		#region DockedPosition

		/// <summary>
		/// Gets or sets the position of the dock.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]  
		public DockedPosition DockedPosition 
		{
			get
			{
				return this.dockedPosition;
			}
			set
			{
				this.dockedPosition = value;
				this.ApplyDockedPosition( this.dockedPosition );
			}
		}

		/// <summary>
		/// Indicates whether the DockedPosition should be serialized.
		/// </summary>
		/// <returns>True if the DockedPosition should be serialized.</returns>
		protected bool ShouldSerializeDockedLocation()
		{			
			return true;
		}
		#endregion //DockedPosition

		#region IsVertical

		/// <summary>
		/// Gets a boolean indicating whether the dock area is horizontal or vertical.
		/// </summary>
		public bool IsVertical
		{
			get
			{
				return
					this.DockedPosition == DockedPosition.Left ||
					this.DockedPosition == DockedPosition.Right;
			}
		}
		#endregion //IsVertical

		#endregion // Public Properties

		#region Internal Properties

		#region DockRows
		internal System.Collections.ArrayList DockRows { get { return this.dockedRows; } }
		#endregion //DockRows

		#region ControlElement

		/// <summary>
		/// Returns the ControlUIElement
		/// </summary>
		internal ControlUIElementBase ControlElement {get{ return this.ControlUIElement; }}
		#endregion //ControlElement

		#region IgnoreNextMouseClick

		/// <summary>
		/// Gets or sets a boolean indicating whether to ignore the next mouse click event.
		/// </summary>
		internal bool IgnoreNextMouseClick
		{
			get{ return this.ignoreNextMouseClick; }
			set{ this.ignoreNextMouseClick = value; }
		}
		#endregion //IgnoreNextMouseClick

		#region IsDesignMode

		/// <summary>
		/// Returns a boolean indicating whether the container is in design mode.
		/// </summary>
		internal bool IsDesignMode
		{
			get{ return this.DesignMode; }
		}
		#endregion //IsDesignMode

		#region LogicalWidth
		internal int LogicalWidth
		{
			get
			{           
				if ( this.IsVertical )
					return this.Height;

				return this.Width;
			}
		}
		#endregion // LogicalWidth

		#endregion // Internal Properties

		#endregion //Properties

		#region Methods

		#region Private Methods

		#region CalculateRowInsertionIndex
		/// <summary>
		/// Maps a distance from the docked edge to the index of the row a dragged toolbar should
		/// join or be inserted at. -1 means the position is too close to the edge; a result equal
		/// to the row count means a new last row.
		/// </summary>
		private int CalculateRowInsertionIndex( int viewPosition, UltraToolbar toolbar, int insertRow )
		{
			// Positions within the first 4 pixels count as in front of every row. Such a position
			// returns 0 only when the dragged toolbar is already alone in the first row, which
			// keeps it in place instead of creating another row.
			if ( viewPosition < 5 ) // very small so it seems like there are no rows
			{
				if ( this.dockedRows != null && this.dockedRows.Count > 0 )
				{			
					DockRow firstRow = this.dockedRows[ 0 ] as DockRow;

					if ( firstRow.Toolbars.Count == 1 && firstRow.Toolbars[  0 ] == toolbar )
						return 0;
				}

				return -1;
			}

			if ( this.dockedRows == null || this.dockedRows.Count <= 0 )
				return 0;
            
			// Toolbars that do not fill a row may be dropped into the middle band of a row. The
			// margins above and below that band are where a new row is inserted.
			bool decideBasedOnMiddleArea = ! toolbar.SettingsResolved.FillEntireRowResolved;
			int tmpPosInView = 0;
			DockRow row;
			int rowHeight;
			for ( int i = 0; i < this.dockedRows.Count; i++ )
			{
				row = this.dockedRows[ i ] as DockRow;
                if (row == null)
                    continue;

                rowHeight = row.LogicalHeight;

				// The extra middle-band logic is applied only to the row that the caller
				// identifies as insertRow.
				if ( i == insertRow )
				{
					// make sure that the next row or the one before ours doesn't hold a toolbar which
					// fills the entire row.. we don't want users to drop tools in the middle of such a row
					if ( decideBasedOnMiddleArea && this.DockRows.Count > i + 1 && ( (DockRow)this.DockRows[ i + 1 ] ).Toolbars.Count == 1 &&
						((UltraToolbar)((DockRow)this.DockRows[ i + 1 ]).Toolbars[ 0 ]).SettingsResolved.FillEntireRowResolved )
						decideBasedOnMiddleArea = false;

					if ( decideBasedOnMiddleArea &&
						i > 0 && ( (DockRow)this.DockRows[ i - 1 ] ).Toolbars.Count == 1 &&
						((UltraToolbar)((DockRow)this.DockRows[ i - 1 ]).Toolbars[ 0 ]).SettingsResolved.FillEntireRowResolved )
						decideBasedOnMiddleArea = false;

					int areaBeforeAndAfterAllowed;
					// The margin is a quarter of the row height, capped at 5. For example, a row
					// 24 high gives a margin of 5, and a row 12 high gives 3.
					if ( decideBasedOnMiddleArea )
						areaBeforeAndAfterAllowed = Math.Min( 5, rowHeight / 4 );
					else
						areaBeforeAndAfterAllowed = 0;

					if ( viewPosition + areaBeforeAndAfterAllowed <= tmpPosInView + rowHeight )
					{
						// When the dragged toolbar is alone in the first row and the pointer lies
						// well inside that row, the result is the index after it. This keeps the
						// drop from targeting the row the toolbar is leaving.
						if ( i == 0 && decideBasedOnMiddleArea // first row and the one being dragged allows to fill entire rows..
							&& row.Toolbars.Count == 1 && row.Toolbars[ 0 ] == toolbar )
						{
							// it is the one being dragged, and it is the only one in its row
							if ( viewPosition + areaBeforeAndAfterAllowed * 2 <= tmpPosInView + rowHeight && viewPosition - areaBeforeAndAfterAllowed >= tmpPosInView )
								return i + 1;
						}

						if ( viewPosition - areaBeforeAndAfterAllowed >= tmpPosInView ) // in middle
							return i;
					}
				}

				// Without a middle-band hit, the row boundary sits 10 pixels past the row's
				// midpoint. For example, a row 24 high starting at 0 claims positions below 22.
				if ( viewPosition < tmpPosInView + 10 + rowHeight / 2 )
					return i;

				tmpPosInView += rowHeight;
			}

			return this.dockedRows.Count;
		}
		#endregion //CalculateRowInsertionIndex

		#region GetRowCol

		private ToolbarCell GetRowCol( UltraToolbar toolbar )
		{
			for ( int rowIndex = 0; rowIndex < this.DockRows.Count; rowIndex++ )
			{
				DockRow row = this.DockRows[ rowIndex ] as DockRow;

				if ( row != null )
				{
					for ( int i = 0; i < row.Toolbars.Count; i++ )
					{
						if ( row.Toolbars[i].Equals(toolbar) )
							return new ToolbarCell( rowIndex, i );
					}
				}
			}

			return new ToolbarCell( -1, -1 );
		}
		#endregion // GetRowCol

		#region Initialize

		private void Initialize()
		{
			// initialize the font on create so the next time the toolbar row calculates
			// its width it has the proper font
			//
			if ( this.toolbarsManager != null )
				base.Font = toolbarsManager.MenuFont;

			// The area never takes focus or a tab stop. Fixed width and height let only
			// UpdateDockSize size it.
			this.SetStyle( ControlStyles.Selectable, false );
			this.SetStyle( ControlStyles.ContainerControl, true );
			this.SetStyle( ControlStyles.DoubleBuffer, false );
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			this.SetStyle( ControlStyles.UserMouse, true );
			this.SetStyle( ControlStyles.StandardClick, true );
			this.SetStyle( ControlStyles.StandardDoubleClick, true );
			this.SetStyle( ControlStyles.FixedHeight, true );
			this.SetStyle( ControlStyles.FixedWidth, true );

			// Since we support TabStop = false only, force it to be false.
			//
			base.TabStop = false;

			this.UpdateAppearance();
		}
		#endregion //Initialize
		
		#region OnParentClosing
		private void OnParentClosing(object sender, CancelEventArgs e)
		{
			Form form = (Form)sender;

			// The handler is removed first, so a cancelled and then repeated close does not detach
			// the controls twice.
			form.Closing -= this.parentCancelHandler;
			this.parentCancelHandler = null;

			this.SetAllToolContainers(false);
		}
		#endregion //OnParentClosing

		#endregion //Private Methods

		#region Internal Methods

		#region AddToolbar

		internal ToolbarCell AddToolbar( UltraToolbar toolbar, int dockedRow, int dockedColumn )
		{
			return this.DockToolbar( toolbar, dockedRow, dockedColumn, true, false );
		}
		#endregion //AddToolbar

		#region DockToolbar

		internal ToolbarCell DockToolbar( UltraToolbar toolbar, int dockedRow, int dockedColumn, bool updateSize, bool insertAsNewRow )
		{
			// A toolbar that is already docked here is left where it is, and its current cell is
			// returned.
			ToolbarCell cell = this.GetRowCol( toolbar );

			if ( cell.Row != -1 && cell.Col != -1 )
				return cell;

			DockRow row = null;
			int rowIndex = -1;
			int columnIndex = -1;
			bool insertNewRow = false;

			// Walks forward from the requested row until the toolbar can be placed. Only a toolbar
			// whose initial dock is still pending keeps moving down past rows it cannot join; any
			// other toolbar stops and gets a new row inserted at the requested index.
			while ( true )
			{
				// An out-of-range row index, negative or past the end, always appends a new row at
				// the bottom. So passing -1 is the way to ask for a new last row.
				if ( dockedRow < 0 || dockedRow >= this.dockedRows.Count )
				{
					row = new DockRow( this );
					this.dockedRows.Add( row );
					rowIndex = this.dockedRows.Count - 1;
					break;
				}

				DockRow candidate = (DockRow)this.dockedRows[ dockedRow ];

				// An empty row is reused as it is, with no width or fill-row check.
				if ( candidate.Toolbars.Count == 0 )
				{
					row = candidate;
					rowIndex = dockedRow;
					break;
				}

				// join the existing row unless either toolbar fills the entire row
				// or the row would overflow while customizing
				if ( !insertAsNewRow &&
					!((UltraToolbar)candidate.Toolbars[ 0 ]).SettingsResolved.FillEntireRowResolved &&
					( !toolbar.SettingsResolved.FillEntireRowResolved || candidate.Toolbars.Count <= 0 ) &&
					!( this.ToolbarsManager.Customizing && toolbar.Width + candidate.TotalToolbarWidth > this.LogicalWidth ) )
				{
					row = candidate;
					rowIndex = dockedRow;
					break;
				}

				if ( !toolbar.InitialDockPending )
				{
					insertNewRow = true;
					break;
				}

				dockedRow++;
			}

			// Inserting a row shifts every later row down by one, so the stored row indexes of
			// their toolbars must be rewritten. Otherwise they would point one row too high.
			if ( insertNewRow )
			{
				row = new DockRow( this );
				this.dockedRows.Insert( dockedRow, row );
				rowIndex = dockedRow;

				// the toolbars of the following rows move down one row
				this.SetDockedRowsFrom( rowIndex + 1 );
			}

			if ( toolbar.InitialDockPending )
				toolbar.InitialDockPending = false;

			// An in-range column inserts the toolbar and renumbers the toolbars after it. Any
			// other column, including -1 or a value past the end, appends the toolbar at the end
			// of the row.
			if ( dockedColumn > -1 && dockedColumn < row.Toolbars.Count )
			{
				row.Toolbars.Insert( dockedColumn, toolbar );
				columnIndex = dockedColumn;

				for ( int i = columnIndex + 1; i < row.Toolbars.Count; i++ )
					((UltraToolbar)row.Toolbars[ i ]).SetDockedColumn( i );
			}
			else
			{
				row.Toolbars.Add( toolbar );
				columnIndex = row.Toolbars.Count - 1;
			}

			if ( updateSize )
				this.UpdateDockSize();

			// MoveToolbar sets ignoreControlInWindow, so that during a move within this area the
			// contained controls are neither hidden nor re-shown.
			if ( !this.ignoreControlInWindow )
			{
				this.ControlUIElement.VerifyChildElements( true );
				this.SetToolContainers( toolbar, true );
			}

			// Returns the row and column the toolbar actually landed in, which may differ from the
			// ones requested.
			return new ToolbarCell( rowIndex, columnIndex );
		}
		#endregion //DockToolbar

		#region RefreshDockLayout

		internal void RefreshDockLayout()
		{
			this.SplitOverflowRows();
			this.UpdateDockSize();

			this.UpdateAppearance();

			// Invalidate the element so its child elements will be refreshed.
			//
			this.ControlUIElement.DirtyChildElements(); 
		}
		#endregion //RefreshDockLayout

		#region GetDropIndex
		/// <summary>
		/// Gets the target row based on the mouse position.
		/// </summary>
		/// <param name="mousePos"></param>
		/// <param name="toolbar"></param>
		/// <param name="insertRow"></param>
		/// <returns>The index of the target row</returns>
		internal int GetDropIndex( System.Drawing.Point mousePos, UltraToolbar toolbar, int insertRow )
		{                       			
			// get the client area of our dock area
			System.Drawing.Point pt = this.PointToClient(mousePos);
			int viewPosition;
            
			// determine the position measured from the docked edge
			switch (this.dockedPosition)
			{
				case DockedPosition.Right :
					viewPosition = this.ClientRectangle.Right - pt.X;
					break;
				case DockedPosition.Left :
					viewPosition = pt.X;
					break;
				case DockedPosition.Bottom :
					viewPosition = this.ClientRectangle.Bottom - pt.Y;
					break;
				// Floating, and any other value, is treated like Top.
				default:	// top
					viewPosition = pt.Y;
					break;
			}

			return this.CalculateRowInsertionIndex( viewPosition, toolbar, insertRow );
		}
		#endregion //GetDropIndex

		#region DrawDockedControl

		internal void DrawDockedControl(Control control, Graphics grfx, Rectangle clip, Rectangle viewport, float zoom)
		{
		    base.DrawControl(control, grfx, clip, viewport, zoom);
		}
		#endregion //DrawDockedControl

		#region SplitOverflowRows

		/// <summary>
		/// Only runs while customizing a docked area. A row whose toolbars no longer fit is cut at
		/// the first toolbar that overflows, and the rest move into a new row directly below.
		/// </summary>
		internal void SplitOverflowRows()
		{	
			if ( this.DockedPosition == DockedPosition.Floating )
				return;

			if ( this.toolbarsManager == null || this.toolbarsManager.Customizing == false )
				return;

			bool resynced = false;

			int logicalWidth;
			if ( this.IsVertical )
				logicalWidth = this.ClientRectangle.Height;
			else
				logicalWidth = this.ClientRectangle.Width;

			int rowIndex, totalWidth, toolWidth;
			DockRow row;
			for ( rowIndex = 0; rowIndex < this.DockRows.Count; rowIndex++ )
			{
				row = this.DockRows[ rowIndex ] as DockRow;

				if ( row != null && row.Toolbars.Count > 0 )
				{
					totalWidth = 0;
					toolWidth = 0;
					UltraToolbar toolbar;
					for( int column = 0; column < row.Toolbars.Count; column ++ )
					{                   
						toolbar = row.Toolbars[ column ] as UltraToolbar;

						if ( toolbar != null )
						{
							toolWidth = toolbar.Width;

							// check if it will fit in the row
							if ( totalWidth > 0 && toolWidth + totalWidth > logicalWidth )
							{
								// shift the remainder out of here into a new row
								// for the customization mode
								DockRow newRow = new DockRow ( this );

								// remove the rest
								newRow.Toolbars.AddRange( row.Toolbars.GetRange(column, row.Toolbars.Count - column ) );
								row.Toolbars.RemoveRange( column, row.Toolbars.Count - column );

								// insert the new row
								this.dockedRows.Insert( rowIndex + 1, newRow );
								// The outer loop then reaches the new row and splits it again if
								// needed. One pass is therefore enough even for long rows.
								resynced = true;

								for( int j = 0; j < newRow.Toolbars.Count; j++ )
								{
									toolbar = newRow.Toolbars[ j ] as UltraToolbar;

									// always shift into position 0
									toolbar.TargetPositionInDockedRow = 0;
								}

								break;
							}

							totalWidth += toolWidth;

							// Row and column values are written without a further layout update,
							// because the caller refreshes the layout afterwards.
							toolbar.SetDockedRowValue(rowIndex, false);
							toolbar.SetDockedColumnValue(column, false);
						}
					}
				}
			}

			if ( resynced == true )
				this.UpdateDockSize();
		}
		#endregion //SplitOverflowRows

		#region ApplyDockedPosition
		internal void ApplyDockedPosition( DockedPosition newDockedPosition )
		{
			this.dockedPosition = newDockedPosition;

			switch ( this.dockedPosition )
			{
				case (DockedPosition.Top): base.Dock = DockStyle.Top; break;
				case (DockedPosition.Bottom): base.Dock = DockStyle.Bottom; break;
				case (DockedPosition.Left): base.Dock = DockStyle.Left; break;
				case (DockedPosition.Right): base.Dock = DockStyle.Right; break;
				// A floating area fills its floating window. Any undefined value throws.
				case (DockedPosition.Floating): base.Dock = DockStyle.Fill; break;
				default:
					throw new ArgumentOutOfRangeException( 
						Shared.ResourceStrings.GetString("LE_V2_Exception_93"),
						Shared.ResourceStrings.GetString("LE_V2_Exception_94") );
			}
		}
		#endregion //ApplyDockedPosition

		#region IsPointInDockArea

		/// <summary>
		/// Determines whether the point is within the bounds of the dock area's client rectangle. In addition it
		/// also includes the allowable margins around the area for which it is to be considered as "within the area bounds".
		/// </summary>
		/// <param name="ptScreen">The screen coordinates of the point.</param>
		/// <param name="draggingTool">
		/// The toolbar being dragged, because we include extra margins in this case.
		/// </param> 
		/// <returns></returns>
		internal bool IsPointInDockArea( Point ptScreen, UltraToolbar draggingTool )
		{
			// Mapped through the parent: an empty area is a window of no size, which Mono's X11
			// driver leaves where it was when the form moves or grows.
			Rectangle rect = this.Parent.RectangleToScreen( this.Bounds );

			// The hit area grows outward from the docked edge by 20 pixels, and by more on Left
			// and Bottom when a toolbar of this area is being dragged.
			int defaultMargin = 20;

			// if dragging a toolbar of this dock area then calculate a margin which
			// is enough to hold its height
			bool allowDockingMultipleRows = false;
			if ( draggingTool != null && draggingTool.DockedPosition == this.dockedPosition )
			{
				allowDockingMultipleRows = true;

				if ( this.dockedPosition == DockedPosition.Left || this.dockedPosition == DockedPosition.Bottom )
					defaultMargin = Math.Max( defaultMargin, draggingTool.Height + this.toolbarsManager.DefaultToolBarPadding * 2 + 2 );
			}

			// calc rect around the dock area's rect to include
			// area in which we will allow users to dock toolbars
			switch ( this.dockedPosition )
			{
				case DockedPosition.Top:
					// An empty Top area has no height of its own, so it receives the margin twice
					// to still give a usable target.
					if ( rect.Height < 1 )
						rect.Height += defaultMargin;

					rect.Height += defaultMargin;
					rect.Y -= defaultMargin;
					break;
				case DockedPosition.Bottom:

					// Bottom and Right areas also extend 20 inward when empty, or when a toolbar
					// of this area is being dragged, so a new row can be started on their inner
					// side.
					if ( rect.Height < 1 || allowDockingMultipleRows )
					{
						rect.Y -= 20;
						rect.Height += 20;
					}

					rect.Height += defaultMargin;

					break;
				case DockedPosition.Left:
					if ( rect.Width < 1 || allowDockingMultipleRows )
						rect.Width += 20;

					rect.Width += defaultMargin;
					rect.X -= defaultMargin;
					break;
				case DockedPosition.Right:

					if ( rect.Width < 1 || allowDockingMultipleRows )
					{
						rect.X -= defaultMargin;
						rect.Width += defaultMargin;
					}

					rect.Width += defaultMargin;
					break;
			}

			return rect.Contains( ptScreen );
		}
		#endregion //IsPointInDockArea

		#region AdjustRowAfterRemove

		/// <summary>
		/// Recomputes the target offsets of the toolbars sharing the row of a tool's owning
		/// toolbar, once that tool has been removed from it.
		/// </summary>
		internal void AdjustRowAfterRemove( ToolBase tool )
		{
			if ( this.DockedPosition == DockedPosition.Floating )
				return;

			UltraToolbar toolbar = tool.OwningToolbar;

			if ( toolbar == null )
				return;

			if ( toolbar.DockedPosition != this.DockedPosition )
				return;

			// Indexes the rows with the toolbar's stored DockedRow. That value must still be in
			// range here.
			DockRow row = this.DockRows[ toolbar.DockedRow ] as DockRow;

			if ( row == null || row.Toolbars.Count < 2 )
			{
				this.RefreshDockLayout();
				return;
			}

			// calc width of tool
			int toolWidth = tool.CalculateLogicalSizeOfToolInstance().Width;

			// shift toolbar positions in between the toolbar we are removing, and the ones at the end
			bool shiftToolsRight = true;
			UltraToolbar tmpToolbar;
			for ( int i = row.Toolbars.Count - 1; i >= 0; i-- )
			{
				tmpToolbar = row.Toolbars[i] as UltraToolbar;

				if ( tmpToolbar != null )
				{                
					if ( tmpToolbar == toolbar )
					{
						// When the owning toolbar is not the last in the row, the walk stops at it
						// and the toolbars before it keep their positions.
						shiftToolsRight = false;

						if ( i != row.Toolbars.Count - 1 )
							break;
					}
					else if ( tmpToolbar.TargetPositionInDockedRow > 0 )
					{
						if ( shiftToolsRight )
							tmpToolbar.TargetPositionInDockedRow += toolWidth;
						else
							tmpToolbar.TargetPositionInDockedRow = Math.Max( 0, 
								tmpToolbar.TargetPositionInDockedRow - toolWidth );
					}
				}
			} // end for

			this.RefreshDockLayout();
		}
		#endregion //AdjustRowAfterRemove

		#region ResetToolbarLayouts

		internal void ResetToolbarLayouts()
		{	
			if ( this.DockedPosition == DockedPosition.Floating )
				return;

			foreach ( object value in this.DockRows )
			{
				DockRow row = value as DockRow;

				if ( row != null )
				{
					foreach ( UltraToolbar tmpToolbar in row.Toolbars )
						tmpToolbar.SaveDockState();
				}
			}
		}
		#endregion //ResetToolbarLayouts

		#region SetDockedRowsFrom

		/// <summary>
		/// Gives the toolbars of each row from firstRowIndex on that row's index, after a row was
		/// inserted or removed above them.
		/// </summary>
		private void SetDockedRowsFrom( int firstRowIndex )
		{
			for ( int i = firstRowIndex; i < this.dockedRows.Count; i++ )
			{
				DockRow followingRow = this.DockRows[ i ] as DockRow;

				if ( followingRow != null )
				{
					for ( int j = 0; j < followingRow.Toolbars.Count; j++ )
						((UltraToolbar)followingRow.Toolbars[ j ]).SetDockedRow( i );
				}
			}
		}

		#endregion //SetDockedRowsFrom

		#region CompactDockRows

		/// <summary>
		/// Restores the saved row and column of every docked toolbar, then removes the rows left
		/// empty. Each restored row and column must be valid indexes here.
		/// </summary>
		internal void CompactDockRows()
		{
			if ( this.DockedPosition == DockedPosition.Floating )
				return;

			for ( int rowIndex = 0; rowIndex < this.DockRows.Count; rowIndex++ )
			{
				DockRow row = this.DockRows[ rowIndex ] as DockRow;

				if ( row != null )
				{
					for ( int column = 0; column < row.Toolbars.Count; column++ )
					{
						UltraToolbar toolbar = row.Toolbars[ column ] as UltraToolbar;

						toolbar.RestoreDockState();

						// move the toolbar to the row and column it was restored to
						if ( this.DockRows[ toolbar.DockedRow ] != row )
						{
							row.Toolbars.RemoveAt( column );
							((DockRow)this.DockRows[ toolbar.DockedRow ]).Toolbars.Insert( toolbar.DockedColumn, toolbar );
							column--;
						}
						else if ( toolbar.DockedColumn != column )
						{
							row.Toolbars.RemoveAt( column );
							row.Toolbars.Insert( toolbar.DockedColumn, toolbar );
						}
					}
				}
			}

			// clean up the rows when there are no more toolbars in them
			for ( int rowIndex = 0; rowIndex < this.DockRows.Count; rowIndex++ )
			{
				DockRow row = this.DockRows[ rowIndex ] as DockRow;

				if ( row == null || row.Toolbars.Count < 1 )
				{
					this.DockRows.RemoveAt( rowIndex );

					// the toolbars of the following rows move up one row
					this.SetDockedRowsFrom( rowIndex );

					// The index is stepped back after a removal so the row that slid into this
					// slot is still checked.
					rowIndex--;
				}
			}

			this.UpdateDockSize();
		}
		#endregion //CompactDockRows
       
		#region UpdateDockSize

		/// <summary>
		/// Sizes the area across its docked edge to the sum of each row's height plus its padding.
		/// For example, two rows 25 high with padding 2 give 54. A floating area is left at its
		/// current size.
		/// </summary>
		internal void UpdateDockSize()
		{		
			// The font is refreshed first, because row heights depend on the menu font.
			if ( this.toolbarsManager != null )
				base.Font = toolbarsManager.MenuFont;

			if ( this.DockedPosition == DockedPosition.Floating )
				return;

			// skip this if the manager is in the process of hiding all toolbars
			if ( this.ToolbarsManager != null && this.ToolbarsManager.HideToolbarsResolved )
			{
				// While the manager hides all toolbars, the area collapses to zero thickness
				// instead of being removed.
				if ( this.IsVertical )
					this.Width = 0;
				else
					this.Height = 0;

				return;
			}

			int totalMovement = 0;

			foreach( object value in this.DockRows)
			{
				DockRow row = value as DockRow;

				if (row != null)
					totalMovement += row.LogicalHeight + row.Padding;
			}

			// stretch the docking area to the size needed
			if ( this.IsVertical )
				this.Width = totalMovement;
			else
				this.Height = totalMovement;
		}
		#endregion //UpdateDockSize

		#region RemoveToolbar

		internal bool RemoveToolbar( UltraToolbar toolbar )
		{
			return this.RemoveToolbarFromRows( toolbar, true );
		}
		#endregion //RemoveToolbar

		#region RemoveToolbarFromRows

		/// <summary>
		/// Removes the toolbar, renumbers the columns after it, and drops the row once it is empty.
		/// Returns false when the toolbar is in no row.
		/// </summary>
		internal bool RemoveToolbarFromRows( UltraToolbar toolbar, bool updateSize )
		{
			if ( !this.ignoreControlInWindow )
				this.SetToolContainers( toolbar, false );

			for ( int rowIndex = 0; rowIndex < this.DockRows.Count; rowIndex++ )
			{
				DockRow row = this.DockRows[ rowIndex ] as DockRow;

				if ( row != null )
				{
					for ( int column = 0; column < row.Toolbars.Count; column++ )
					{
						if ( row.Toolbars[ column ].Equals( toolbar ) )
						{
							row.Toolbars.RemoveAt( column );

							// the following toolbars move one column to the left
							for ( int i = column; i < row.Toolbars.Count; i++ )
								((UltraToolbar)row.Toolbars[ i ]).SetDockedColumn( i );

							// A row is considered for removal only when it has no visible height
							// left. A row that still holds only hidden toolbars stays in place.
							if ( row.LogicalHeight == 0 )
							{
								if ( updateSize )
									this.UpdateDockSize();

								if ( row.Toolbars.Count < 1 )
								{
									// Removing a row shifts the rows below it up, so their
									// toolbars' stored row indexes are rewritten.
									this.DockRows.RemoveAt( rowIndex );

									// the toolbars of the following rows move up one row
									this.SetDockedRowsFrom( rowIndex );
								}
							}

							return true;
						}
					}
				}
			}

			return false;
		}
		#endregion //RemoveToolbarFromRows

		#region SetAllToolContainers

		internal void SetAllToolContainers( bool show )
		{
			foreach ( DockRow row in this.DockRows )
			{
				foreach ( UltraToolbar toolbar in row.Toolbars )
					this.SetToolContainers( toolbar, show );
			}
		}
		#endregion //SetAllToolContainers

		#region SetToolContainers

		/// <summary>
		/// Shows the contained controls of a toolbar's tools in this area, or detaches them.
		/// </summary>
		internal void SetToolContainers( UltraToolbar toolbar, bool show )
		{
			PopupControlContainerToolBase ownerTool;

			foreach ( ToolBase tool in toolbar.Tools )
			{
				if ( tool.IsControlContainer )
				{
					if ( tool.UnderlyingTool is PopupControlContainerToolBase )
					{
						ownerTool = null;

						if ( toolbar.TearawayToolOwner != null )
							ownerTool = toolbar.TearawayToolOwner.UnderlyingTool as PopupControlContainerToolBase;

						// A popup-container tool on a toolbar that is not torn from such a
						// container is skipped, and the walk goes on with the remaining tools.
						if ( ownerTool == null )
							continue;
					}

					if ( show )
						tool.InitializeContainedControl( true, this );
					else if ( tool.ToolWithContainedControl == tool || !tool.IsContainedControlShared )
						tool.InitializeContainedControl( false, null );
				}
			}
		}
		#endregion //SetToolContainers

		#region MoveToolbar

		/// <summary>
		/// Moves the toolbar by removing it and docking it again, and stores the cell it actually
		/// landed in. This always returns true.
		/// </summary>
		internal bool MoveToolbar( UltraToolbar toolbar, int dockedRow, int dockedColumn, bool insertAsNewRow )
		{
			ToolbarCell currentCell = this.GetRowCol( toolbar );

			if ( currentCell.Row == dockedRow && currentCell.Col == dockedColumn )
				return true;

			// the contained controls stay in place while the toolbar is moved within this area
			if ( currentCell.Row >= 0 )
				this.ignoreControlInWindow = true;

			ToolbarCell newCell = new ToolbarCell( -1, -1 );

			try
			{
				this.RemoveToolbarFromRows( toolbar, false );
				newCell = this.DockToolbar( toolbar, dockedRow, dockedColumn, true, insertAsNewRow );
			}
			finally
			{
				this.ignoreControlInWindow = false;
			}

			toolbar.SetDockedRow( newCell.Row );
			toolbar.SetDockedColumn( newCell.Col );

			return true;
		}
		#endregion //MoveToolbar

		#region UpdateAppearance
		/// <summary>
		/// Takes the back and fore colours from the manager. A floating area takes them from its
		/// first toolbar. This does nothing until the manager has a container to dock within.
		/// </summary>
		internal void UpdateAppearance()
		{
			if (this.toolbarsManager == null || this.toolbarsManager.DockWithinContainer == null)
				return;

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = (AppearancePropFlags)3;
			
			// if we are floating, let the toolbar provide its own appearance in case this is an MDI toolbar
			if (this.DockedPosition == DockedPosition.Floating)
			{
				// use the first toolbar's appearance
				UltraToolbar toolbar = null;

				// A floating area uses its first toolbar's look. An MDI menu toolbar resolves
				// through its tear-away owner's popup appearance.
				if (this.DockRows.Count > 0 && ((DockRow)this.DockRows[ 0 ]).Toolbars.Count > 0)
					toolbar = ((DockRow)this.DockRows[ 0 ]).Toolbars[0] as UltraToolbar;

				if (toolbar == null)
					this.ToolbarsManager.ResolvePopupAppearance(null, ref appData, ref flags);
				else if (toolbar.ToolbarType == ToolbarItemState.MdiMenu)
					this.ToolbarsManager.ResolvePopupAppearance(toolbar.TearawayToolOwner, ref appData, ref flags);
				else
					this.ToolbarsManager.ResolveToolbarAppearance(toolbar, ref appData, ref flags);                
			}
			// resolve the appropriate color for this type
			else
			{
				this.ToolbarsManager.ResolveAppearance(ref appData, ref flags);
			}

			// fall back to the container's color and then the system color if the color is transparent
			if ( appData.BackColor == Color.Transparent && this.toolbarsManager != null && this.toolbarsManager.DockWithinContainer != null )
				appData.BackColor = this.toolbarsManager.DockWithinContainer.BackColor;
			if (appData.BackColor == Color.Transparent)
				appData.BackColor = SystemColors.Control;

			// Use the control's BackColor/ForeColor properties
			this.BackColor = appData.BackColor;
			this.ForeColor = appData.ForeColor;
		}
		#endregion //UpdateAppearance

		#endregion //Internal Methods

		#endregion //Methods
		
		#region IDockingArea Members

		int Infragistics.Win.UltraWinDock.IDockingArea.PriorityLevel
		{
			get
			{
				switch (this.dockedPosition)
				{
					case DockedPosition.Top:
					case DockedPosition.Bottom:
						return Infragistics.Win.UltraWinDock.DockingAreaManager.PRIORITY_LEVEL_TOOLBAR_HORIZONTAL;
					default:
						return Infragistics.Win.UltraWinDock.DockingAreaManager.PRIORITY_LEVEL_TOOLBAR_VERTICAL;
				}
			}
		}

		#endregion
	}

	internal class DockRow
	{
		private ArrayList		toolbarsList = new ArrayList (5);
		private UltraToolbarsDockArea dockArea = null;

		internal DockRow( UltraToolbarsDockArea ultraToolbarsDockArea )
		{
			this.dockArea = ultraToolbarsDockArea;
		}
 
		#region LogicalHeight
		internal int LogicalHeight
		{
			get
			{
				int height = 0;

				foreach( object value in this.toolbarsList )
				{
					UltraToolbar toolbar = value as UltraToolbar;

					if ( toolbar != null && toolbar.VisibleResolved == true )
						height = Math.Max ( height, toolbar.Height );
				}

				return height;
			}
		}
		#endregion //LogicalHeight

		#region Padding

		internal int Padding
		{
			get
			{
				// Row padding follows the docked border style. Some styles add no gap, while style
				// 0 adds 2 only in the Windows XP style.
				ToolbarSettings settings = this.dockArea.ToolbarsManager.ToolbarSettings;   
                
				switch ( settings.BorderStyleDocked )
				{
					case UIElementBorderStyle.Inset:
					case UIElementBorderStyle.Raised:
					case UIElementBorderStyle.InsetSoft:
					case UIElementBorderStyle.RaisedSoft:
						return 0;
					case UIElementBorderStyle.None:
						return 2;
					case UIElementBorderStyle.Default:
						if ( this.dockArea.ToolbarsManager.Style == ToolbarStyle.WindowsXP )
							return 2;
						else
							return 0;
					default:
						return 1;
				}
			}
		}
		#endregion // Padding      
        
		#region Toolbars
		internal ArrayList Toolbars{ get { return this.toolbarsList; } }
		#endregion //Toolbars

		#region TotalToolbarWidth
		internal int TotalToolbarWidth
		{
			get
			{
				int totalWidth = 0;

				foreach( object value in this.toolbarsList )
				{
					UltraToolbar toolbar = value as UltraToolbar;

					// Only visible toolbars count toward the width, matching LogicalHeight.
					if ( toolbar != null && toolbar.VisibleResolved == true )
						totalWidth += toolbar.Width;
				}

				return totalWidth;
			}
		}
		#endregion //TotalToolbarWidth

		#region GetItemPositions

		/// <summary>
		/// Returns where each toolbar of the row starts, measured from the start of the dock area,
		/// plus one last entry for the end of the row. A toolbar starts at its target position when
		/// there is room and right after the previous one otherwise; toolbars that do not fit are
		/// pushed back toward the start. Each toolbar then bumps or spreads its tools to its slot.
		/// </summary>
		internal int[] GetItemPositions()
		{
			int count = this.toolbarsList.Count;
			int[] positions = new int[ count + 1 ];
			int available = Math.Max( 0, this.dockArea.LogicalWidth );

			int position = 0;

			for ( int i = 0; i < count; i++ )
			{
				UltraToolbar toolbar = (UltraToolbar)this.toolbarsList[ i ];

				positions[ i ] = position;

				if ( toolbar.VisibleResolved )
				{
					positions[ i ] = Math.Max( position, toolbar.TargetPositionInDockedRow );
					position = positions[ i ] + toolbar.Width;
				}
			}

			// Toolbars that end past the row are moved back toward the start, the last one first.
			int limit = available;

			for ( int i = count - 1; i >= 0; i-- )
			{
				UltraToolbar toolbar = (UltraToolbar)this.toolbarsList[ i ];
				int width = toolbar.VisibleResolved ? toolbar.Width : 0;

				if ( positions[ i ] + width > limit )
					positions[ i ] = Math.Max( 0, limit - width );

				limit = positions[ i ];
			}

			// When the toolbars are wider than the row together, they follow each other from the
			// start and the ones past the end get what is left.
			if ( this.TotalToolbarWidth > available )
			{
				position = 0;

				for ( int i = 0; i < count; i++ )
				{
					UltraToolbar toolbar = (UltraToolbar)this.toolbarsList[ i ];

					positions[ i ] = Math.Min( position, available );

					if ( toolbar.VisibleResolved )
						position += toolbar.Width;
				}
			}

			positions[ count ] = available;

			this.SyncToolLocations( positions );

			return positions;
		}

		#endregion //GetItemPositions

		#region SyncToolLocations

		private void SyncToolLocations(int[] cumulativeWidths)
		{
			for (int i = 0; i < this.toolbarsList.Count; i++)
			{
				UltraToolbar toolbar = this.toolbarsList[i] as UltraToolbar;

				if (toolbar != null)
					toolbar.BumpOrSpreadTools(cumulativeWidths[i + 1] - cumulativeWidths[i]);
			}
		}

		#endregion //SyncToolLocations
	}

	internal struct ToolbarCell
	{
		private int row;
		private int col;

		internal ToolbarCell( int row, int col )
		{
			this.row = row;
			this.col = col;
		}

		internal int Row { get { return this.row; } }
		internal int Col { get { return this.col; } }
	}
}
