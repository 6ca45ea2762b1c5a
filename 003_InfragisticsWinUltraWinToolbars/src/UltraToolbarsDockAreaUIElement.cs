/*
 * Lays out and routes mouse input for the area that draws a dock area's toolbars.
 * PositionChildElements places one ToolbarUIElement per visible toolbar, row by row, working
 * inward from the docked edge and reusing existing elements; floating areas instead go through
 * PositionChildElementsFloating. A toolbar stored through SetCapturedToolbar marks a pending
 * press: mouse move, mouse up and capture loss then drive or end the manager's toolbar drag and
 * clear that field. Appearance comes from the popup tearaway tool when the parent is a
 * PopupMenuControl, and a right click outside design and customize mode opens the toolbar list
 * popup.
 */
#region Using directives
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
    #region UltraToolbarsDockAreaUIElement

    /// <summary>
    /// Element that draws everything inside an UltraToolbarsDockArea.
    /// </summary>
	public class UltraToolbarsDockAreaUIElement : ControlUIElementBase
	{
		private UltraToolbarsDockArea   dockArea;
		/// <summary>
		/// Set by SetCapturedToolbar. It stays meaningful only while the manager reports this
		/// toolbar as its drag source; otherwise the mouse handlers clear it.
		/// </summary>
		private UltraToolbar            toolbarWithPendingPress;
		/// <summary>
		/// Fixed by the constructor and read only through IsPopupArea.
		/// </summary>
		private bool                    insidePopup=false;

		/// <summary>
		/// Creates the element of the dock area.
		/// </summary>
		/// <param name="dockArea">The dock area drawn by the element.</param>
		/// <param name="insidePopup">True when the dock area shows a toolbar inside a popup.</param>
		public UltraToolbarsDockAreaUIElement( UltraToolbarsDockArea dockArea, bool insidePopup ) : base( dockArea, dockArea )
		{
			this.dockArea = dockArea;
			this.insidePopup = insidePopup;
		}

		#region Overriden Properties and Methods

        /// <summary>
        /// Draws the back color
        /// </summary>
        /// <param name="drawParams">UIElementDrawParams structure.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			base.DrawBackColor(ref drawParams);
		}
		
        /// <summary>
        /// The the style of the border around this element.
        /// </summary>
		public override UIElementBorderStyle BorderStyle{ get { return UIElementBorderStyle.None; } }

		
		/// <summary>
		/// AllocateChildElementArray
		/// </summary>
		protected override int ChildElementArrayCapacity
		{
			get
			{
				return 5;
			}
		}
		/// <summary>
		/// Called to allow elements to set initial appearance.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps ) 
		{
			// If we're in the drop-down, use the tool appearance, rather
			// than toolbar appearance. So the path continues to flow through
			// to the tool.
			//
			PopupControlBase popup = dockArea.Parent as PopupMenuControl;
			// A torn-away menu hosts the dock area in a PopupMenuControl, so appearance resolves
			// through that menu agent's tearaway tool; any other parent uses the manager's general
			// toolbar appearance.
			if ( popup != null )
				ToolbarsManager.ResolvePopupAppearance(
					popup.MenuAgent.TearawayTool, ref appearance, ref requestedProps );
			else
				ToolbarsManager.ResolveAppearance( ref appearance, ref requestedProps );
		}
		/// <summary>
		/// OnAfterDraw
		/// </summary>
		/// <param name="drawParams">Contains the parameters required for drawing.</param>
		protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
		{
			// If customizing, then after drawing outline around toolbar being resized.
			if ( ToolbarsManager.Customizing && 
				 ToolbarsManager.ToolBeingResized != null )
			{
				// Runs after this element has painted, so the resize outline is not covered by the
				// element's own drawing.
				ToolbarsManager.DrawToolbarSizeOutline( this.Control, ref drawParams );
			}
		}

		/// <summary>
		/// OnCaptureAborted
		/// </summary>
		protected override void OnCaptureAborted()
		{
			// Capture was lost mid-press, so any toolbar drag this element started is ended here,
			// since no mouse up will arrive to end it.
			if ( toolbarWithPendingPress != null && ToolbarsManager.IsToolbarDragSource( toolbarWithPendingPress ) )
			{
				ToolbarsManager.EndToolbarDrag();
			}

			// Cleared in every case so a later mouse move cannot resume a drag.
			toolbarWithPendingPress = null;

			// We should abort the dragging and resizing.
			//
			if ( ToolbarsManager.Customizing )
			{
				// While customizing, tool drags and tool resizes are also abandoned, since they
				// depend on the lost capture.
				if ( null != ToolbarsManager.ToolBeingDragged )
					ToolbarsManager.EndToolDrag( );
				if ( null != ToolbarsManager.ToolBeingResized )
					ToolbarsManager.ResizeAbort( );
			}

			base.OnCaptureAborted();
		}

		/// <summary>
		/// OnMouseEnter
		/// </summary>
		protected override void OnMouseEnter()
		{
			if ( ToolbarsManager.Customizing )
				return;
			
			// Only for a floating area holding exactly one row with one toolbar: the first root
			// toolbar whose quick customize menu is open has its menu agent reported as opened to
			// the DropdownCloseupManager.
			if ( dockArea.DockedPosition == DockedPosition.Floating &&
				 dockArea.DockRows.Count == 1 &&
				 ((DockRow)dockArea.DockRows[0]).Toolbars.Count == 1 )
			{
				UltraToolbar tool = ((DockRow)dockArea.DockRows[0]).Toolbars[0] as UltraToolbar;
				if ( tool != null && tool.RootToolbars != null )
				{
					foreach ( UltraToolbar t in tool.RootToolbars )
					{ 
						if ( t != null && t.QuickCustomizeTool.IsOpen )
						{
							ToolbarsManager.DropdownCloseupManager.DropDownOpened( t.QuickCustomizeTool.MenuAgent );
							break;
						}
					}
				}
			}

			base.OnMouseEnter();

		}

		/// <summary>
		/// OnMouseMove
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			// While this element still holds mouse capture the drag follows the mouse; once
			// capture has moved elsewhere the drag ends. Without an active drag the pending press
			// is dropped. The base handler is not called.
			if ( toolbarWithPendingPress != null &&
				 ToolbarsManager.IsToolbarDragSource( toolbarWithPendingPress ) )
			{
				if ( this.ControlElement.ElementWithMouseCapture == this  )
					ToolbarsManager.UpdateToolbarDrag( );
				else
					ToolbarsManager.EndToolbarDrag();
			}
			else
				toolbarWithPendingPress = null;
		}

		/// <summary>
		/// OnMouseUp
		/// </summary>
		protected override bool OnMouseUp(MouseEventArgs e)
		{
			// A release ends an active toolbar drag; the pending press is then cleared whether or
			// not a drag was running.
			if ( toolbarWithPendingPress != null &&
				 ToolbarsManager.IsToolbarDragSource( toolbarWithPendingPress ) )
			{
				ToolbarsManager.EndToolbarDrag();
			}
			
			toolbarWithPendingPress = null;

			return base.OnMouseUp( e );
		}

		/// <summary>
		/// OnPreMouseDown
		/// </summary>
		/// <param name="msgInfo">Contains values common to all mouse messages.</param>
		/// <returns></returns>
		protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
		{
			// Detect right mouse button click.
			//
			if ( ( msgInfo.Buttons & MouseButtons.Right ) == MouseButtons.Right && 
				 // Neither in design-mode or customize mode.
				 !ToolbarsManager.Customizing && !ToolbarsManager.IsDesignMode &&
				 ToolbarsManager.Enabled )
			{
				// Client coordinates are converted to screen coordinates for the popup, and true
				// is returned without calling the base handler.
				Point p = new Point( msgInfo.X, msgInfo.Y );
				ToolbarsManager.ShowToolbarListPopup( this.Control.PointToScreen( p ) );
				return true;
			}

			// Allow the base.class to process.
			//
			return base.OnPreMouseDown(ref msgInfo);
		}

		/// <summary>
		/// Position a childed element
		/// </summary>
		protected override void PositionChildElements()
		{
			if ( dockArea.DockedPosition == DockedPosition.Floating )
			{
				this.PositionChildElementsFloating();
				return;
			}
			
			Rectangle rect = new Rectangle( 0, 0, 0, 0 );

			UIElementsCollection existingElements = this.ChildElements;
			// The current children are kept in existingElements and the collection field is
			// cleared, so the Adds below build a new list. ExtractExistingElement pulls reusable
			// ToolbarUIElements out of the saved list, and any left unused are not added back.
			childElementsCollection = null;

			Rectangle insideBorders = this.RectInsideBorders;
			int itemPos = 0;
			// itemPos starts at the docked edge (right or bottom edge for Right and Bottom,
			// otherwise left or top) and each row moves it inward. Example: Top, inside top 0, row
			// height 24, padding 4: the toolbar sits at Y 2 and the next row starts at 28.
			switch ( dockArea.DockedPosition )
			{
				case DockedPosition.Right:
					itemPos = insideBorders.Right;
					break;
				case DockedPosition.Left:
					itemPos = insideBorders.Left;
					break;
				case DockedPosition.Bottom:
					itemPos = insideBorders.Bottom;
					break;
				case DockedPosition.Top:
				default:
					itemPos = insideBorders.Top;
					break;
			}

			foreach (object o in this.dockArea.DockRows)
			{
				DockRow row = o as DockRow;
				// Rows with zero logical height take no space and get no elements.
				if ( row.LogicalHeight == 0 )
					continue;
				
				// Read at i and i+1 below, so the gap between neighbouring entries is the slot
				// available to toolbar i.
				int[] rowPositions = row.GetItemPositions();

				System.Collections.ArrayList items = row.Toolbars;
				for (int i = 0; i < items.Count; i++ )
				{
					UltraToolbar item = items[i] as UltraToolbar;
					// Hidden toolbars are skipped without using up an existing element.
					if ( !item.VisibleResolved )
						continue;

					// Find the existing ToolbarUIElement for this toolbar.
					//
					ToolbarUIElement toolElem = 
						(ToolbarUIElement)UIElement.ExtractExistingElement( 					
						existingElements, typeof( ToolbarUIElement ), true );

					// If the ToolbarUIElement currently exists, just update it.
					//
					if ( toolElem == null )
					{
						toolElem = new ToolbarUIElement(this, item, this.dockArea ); 
					}
					else
					{
						toolElem.SetToolbar( item ); 
					}

					int itemStart;
					int itemLength;
					if ( this.IsVertical )
					{
						itemStart = insideBorders.Y;
					}
					else
					{
						itemStart = insideBorders.X;
					}

					// A toolbar that fills its row spans the whole inside length from the inside
					// edge and ignores the row positions.
					if ( item.SettingsResolved.FillEntireRowResolved )
					{
						if ( this.IsVertical )
							itemLength = insideBorders.Height;
						else
							itemLength = insideBorders.Width;
					}
					else
					{
						// The length is clipped to the slot when tools were bumped or the toolbar
						// is wider. Example: positions 0 and 100 with width 120 give length 100;
						// width 80 with no bumping keeps 80.
						itemStart += rowPositions[i];
						if ( item.ToolsHaveBeenBumped ||
							item.Width > rowPositions[ i + 1 ] - rowPositions[ i ] )
							itemLength = rowPositions[ i + 1 ] - rowPositions[ i ];
						else
							itemLength = item.Width;
					}

					// In vertical areas the row height becomes the element width and the toolbar
					// length its height.
					if ( this.IsVertical )
					{
						rect.Width = row.LogicalHeight;
						rect.Height = itemLength;
					}
					else
					{
						rect.Width = itemLength;
						rect.Height = row.LogicalHeight;
					}

					switch ( dockArea.DockedPosition )
					{
						case DockedPosition.Right:
							// Half the row padding separates the toolbar from the row's outer
							// edge. For Right and Bottom, the row height or rect.Height is
							// subtracted so the rectangle ends inside that edge.
							rect.X = itemPos - ( row.LogicalHeight + row.Padding / 2 );
							rect.Y = itemStart;
							break;
						case DockedPosition.Left:
							rect.X = itemPos + row.Padding / 2;
							rect.Y = itemStart;
							break;
						case DockedPosition.Bottom:
							rect.X = itemStart;
							rect.Y = itemPos - ( row.Padding / 2 + rect.Height);
							break;
						case DockedPosition.Top:
						default:
							rect.X = itemStart;
							rect.Y = itemPos + row.Padding / 2;
							break;
					}

					toolElem.Rect = rect;   
					this.ChildElements.Add( toolElem );
				}

				switch ( dockArea.DockedPosition )
				{
					case DockedPosition.Right:
						// Each row advances by its full height plus padding, toward the interior
						// of the area.
						itemPos -= row.LogicalHeight + row.Padding;
						break;
					case DockedPosition.Left:
						itemPos += row.LogicalHeight + row.Padding;
						break;
					case DockedPosition.Bottom:
						itemPos -= row.LogicalHeight + row.Padding;
						break;
					case DockedPosition.Top:
					default:
						itemPos += row.LogicalHeight + row.Padding;
						break;
				}
			}
		}

        /// <summary>
        /// Positions the UIelements associated with a floating toolbarsdockarea.
        /// </summary>
		protected void PositionChildElementsFloating()
		{
			UIElementsCollection existingElements = this.ChildElements;
			childElementsCollection = null;

			// Floating layout uses only the first toolbar of the first row.
			DockRow row = dockArea.DockRows[0] as DockRow;
			UltraToolbar item = row.Toolbars[0] as UltraToolbar;
			ToolbarUIElement toolElem = 
				(ToolbarUIElement)UIElement.ExtractExistingElement( 					
				existingElements, typeof( ToolbarUIElement ), true );

			if ( toolElem == null )
			{
				toolElem = new ToolbarUIElement(this, item, this.dockArea ); 
			}
			else
			{
				toolElem.SetToolbar( item ); 
			}

            Rectangle rect = this.RectInsideBorders;
			// The rectangle is inset by one pixel on each side, unless the toolbar's tearaway
			// owner is a control container; then it keeps its size and is shifted by one pixel.
			if ( item.TearawayToolOwner == null
				 || !item.TearawayToolOwner.IsControlContainer )
				rect.Inflate(-1,-1);
			else
				rect.Offset( 1, 1 );

			toolElem.Rect = rect; 

			this.ChildElements.Add( toolElem );
		}


		#endregion Overriden Properties and Methods

		#region Internal Methods

		internal void SetCapturedToolbar( UltraToolbar tool )
		{
			toolbarWithPendingPress = tool;
		}

		#endregion Internal Methods

		#region Public Properties

		/// <summary>
		/// Property: IsVertical
		/// </summary>
		public bool IsVertical
		{
			get
			{
				// Left and Right docking count as vertical, which swaps the roles of width and
				// height in the layout.
				return this.dockArea.DockedPosition == DockedPosition.Left ||
					this.dockArea.DockedPosition == DockedPosition.Right;
			}
		}
			
		/// <summary>
		/// Property: ToolbarsManager
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.dockArea.ToolbarsManager;
			}
		}

		internal bool IsPopupArea { get { return this.insidePopup; } }

		#endregion Public Properties
	}

	#endregion // UltraToolbarsDockAreaUIElement
}
