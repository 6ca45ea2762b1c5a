using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	#region PopupMenuControlUIElement Class

	/// <summary>
	/// UIElement class that represents a <see cref='PopupToolsControl'/>.
	/// </summary>
	public class PopupMenuControlUIElement : ControlUIElementBase
	{
		internal PopupMenuControlUIElement( PopupControlBase popupControl ) : base( popupControl, popupControl )
		{
			this.PrimaryContext = popupControl;
		}

		/// <summary>
		/// Returns a solid border if Office2000 style, otherwise a soft raised border.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				if (ToolbarsManager.Style == ToolbarStyle.Office2000)
					return UIElementBorderStyle.Solid;
				else
					return UIElementBorderStyle.RaisedSoft;
			}
		}

		/// <summary>
		/// Overridden. Returns the maximum number of child elements the element can have
		/// </summary>
		protected override int ChildElementArrayCapacity
		{
			get
			{
				// Covers the tear-off strip, side strip and item area, with room to spare.
				return 5;
			}
		}

		/// <summary>
		/// Overridden. Draws a 1-pixel-wide frame and leaves the edge open where
		/// the popup meets its exclusion rectangle
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			// Office2000 uses the base border, so the open edge is never drawn in that style.
			if ( ToolbarsManager.Style == ToolbarStyle.Office2000 )
			{
				base.DrawBorders( ref drawParams );
				return;
			}
			// Draw a 1-pixel border around popup areas.
			Pen borderPen = new Pen(XPItemColor.MenuDroppedBorder);
			Rectangle borderRect = this.Rect;
			// DrawRectangle covers Width + 1 by Height + 1 pixels, so shrinking by one keeps the
			// right and bottom edges inside the element.
			borderRect.Width -= 1;
			borderRect.Height -= 1;
			drawParams.Graphics.DrawRectangle( borderPen, borderRect );
			borderPen.Dispose();

			if ( this.MenuAgent.DrawInterruptedBorders )
			{
				Rectangle		exclusionRect	= this.Control.RectangleToClient( this.MenuAgent.ExclusionRect );
				Point			p1				= Point.Empty;
				Point			p2				= Point.Empty;
				Rectangle br = this.Rect;

				if ( exclusionRect != Rectangle.Empty )
				{
					// Each test checks one edge where the exclusion rectangle touches the popup.
					// If more than one matches, the last match wins. The open segment is inset one
					// pixel at the start and two at the end, so for an exclusion spanning x 10 to
					// 50 the line runs from 11 to 48.
					if ( exclusionRect.Bottom == br.Top )
					{
						p1 = new Point( exclusionRect.Left + 1, br.Top );
						p2 = new Point( exclusionRect.Right - 2, br.Top );
					}
					if ( exclusionRect.Top == br.Bottom )
					{
						p1 = new Point( exclusionRect.Left + 1, br.Bottom );
						p2 = new Point( exclusionRect.Right - 2, br.Bottom );
					}
					if ( exclusionRect.Right == br.Left )
					{
						p1 = new Point( br.Left, exclusionRect.Top + 1 );
						p2 = new Point( br.Left, exclusionRect.Bottom - 2 );
					}
					if ( exclusionRect.Left == br.Right )
					{
						// Right and Bottom are exclusive, so the last column inside the frame is
						// Right - 1; the frame itself was drawn at Right - 1 after shrinking the
						// width by one.
						p1 = new Point( br.Right - 1, exclusionRect.Top + 1 );
						p2 = new Point( br.Right - 1, exclusionRect.Bottom - 2 );
					}

					// Skips the line when no edge touched, because both points stay at
					// Point.Empty. A match whose point happens to be (0,0) is skipped as well.
					if ( ( p1 != Point.Empty ) && ( p2 != Point.Empty ) )
					{
						// The edge is opened by painting over the frame in the icon-area colour
						// rather than by leaving a gap while drawing.
						Pen p = new Pen( XPItemColor.MenuIconArea );
						drawParams.Graphics.DrawLine( p, p1, p2 );
						p.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Overridden. Initializes the element's appearance.
		/// </summary>
		/// <param name="appearance">Appearance object to resolve</param>
		/// <param name="requestedProps">Flags that specify properties that need to be resolved</param>
		protected override void InitAppearance( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#region PositionChildElements

		/// <summary>
		/// Overridden. Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle	rectSideStrip	= Rectangle.Empty;
			Rectangle	rectInside		= this.RectInsideBorders;
			Rectangle	rectTop			= new Rectangle( 0, rectInside.Y, 0, 0 );

			// Cache the ChildElements collection to avoid repeated calls to the getter which
			// could result in the collection being lazily created for each call
			//
			UIElementsCollection childElements = this.ChildElements;

			// Reset the lazy collection since we will be rebuilding it
			//
			this.childElementsCollection = null;

			PopupMenuTearawayStripUIElement	tearawayElement;

			#region Tearaway UI element
			if ( this.MenuAgent.AllowTearaway )
			{
				// Get the element if it already exists, otherwise create one
				//
				tearawayElement = (PopupMenuTearawayStripUIElement)UIElement.ExtractExistingElement( (ArrayList)childElements, typeof( PopupMenuTearawayStripUIElement ), true );
				if ( tearawayElement == null )
					tearawayElement = new PopupMenuTearawayStripUIElement( this );

				rectTop = rectInside; 
				rectTop.X += this.ToolbarsManager.Metrics.PaddingAroundMenuitem;
				rectTop.Width -= 2 * this.ToolbarsManager.Metrics.PaddingAroundMenuitem;
				rectTop.Y = rectInside.Y + this.ToolbarsManager.Metrics.PaddingAroundMenuitem;
				rectTop.Height = this.ToolbarsManager.Metrics.TearawayStripHeight;
				tearawayElement.Rect = rectTop;
				this.ChildElements.Add( tearawayElement );
			}
			else
			{
				// A zero-height top rectangle at the inside top lets the side strip and item area
				// start at rectInside.Y when there is no tear-off strip.
				rectTop = new Rectangle( 0, rectInside.Y, 0, 0 );
			}
			
			// A toolbar-style popup gets only the tear-off strip. The side strip and item area are
			// left out.
			if ( this.MenuAgent.PopupStyle == PopupStyle.Toolbar )
				return;

			#endregion //Tearaway UI element

			#region Side strip UI element

			PopupMenuSideStripUIElement sideStripElement;

			if (this.MenuAgent.IsSideStripVisible)
			{
				// Get the element if it already exists, otherwise create one
				//
				sideStripElement = (PopupMenuSideStripUIElement)UIElement.ExtractExistingElement( (ArrayList)childElements, typeof( PopupMenuSideStripUIElement ), true );
				if ( sideStripElement == null )
					sideStripElement = new PopupMenuSideStripUIElement( this );

				// The side strip runs from under the tear-off strip to the inside bottom, at the
				// width the menu agent reports.
				rectSideStrip = rectInside;
				rectSideStrip.Y = rectTop.Bottom;
				rectSideStrip.Height = rectInside.Bottom - rectSideStrip.Y;
				rectSideStrip.Width = this.MenuAgent.SideStripWidth;
				sideStripElement.Rect = rectSideStrip;
				this.ChildElements.Add( sideStripElement );
			}
			#endregion //Side strip UI element

			#region Item area UI element

			PopupMenuItemAreaUIElement itemAreaElement;

			// Get the element if it already exists, otherwise create one
			//
			itemAreaElement = (PopupMenuItemAreaUIElement)UIElement.ExtractExistingElement( (ArrayList)childElements, typeof( PopupMenuItemAreaUIElement ), true );
			if ( itemAreaElement == null )
				itemAreaElement = new PopupMenuItemAreaUIElement( this, this.MenuAgent );
			else
			{
				// Notify the element of the new MenuAgent. 
				itemAreaElement.SetMenuAgent( this.MenuAgent );
			}

			Rectangle	rectItemArea	= rectInside;
			rectItemArea.Y = rectTop.Bottom;
			rectItemArea.Height = rectInside.Bottom - rectItemArea.Y;
			// rectSideStrip is still empty when the side strip is hidden, so the item area then
			// takes the full inside width.
			rectItemArea.X += rectSideStrip.Width;
			rectItemArea.Width -= rectSideStrip.Width;
			itemAreaElement.Rect = rectItemArea;
			this.ChildElements.Add( itemAreaElement );

			#endregion //Item area UI element
		}

		#endregion //PositionChildElements

		#region ToolbarsManager

		/// <summary>
		/// Returns the associated ToolbarsManager.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager { get { return this.MenuAgent.ToolbarsManager; } }

		#endregion ToolbarsManager

		#region MenuAgent

		internal MenuAgentBase MenuAgent { get { return this.PopupControl.MenuAgent; } }

		#endregion MenuAgent

		#region PopupControl

		/// <summary>
		/// Returns null if the primary context is not a PopupControlBase, and MenuAgent would then
		/// throw.
		/// </summary>
		internal PopupControlBase PopupControl { get { return this.PrimaryContext as PopupControlBase; } }

		#endregion //PopupControl
	}

	#endregion //PopupMenuControlUIElement Class

	#region AddRemoveButtonsPopupControlUIElement

	/// <summary>
	/// UIElement class that represents an <see cref="AddRemoveButtonsPopupControl"/>.
	/// </summary>
	public class AddRemoveButtonsPopupControlUIElement : PopupMenuControlUIElement
	{
		internal AddRemoveButtonsPopupControlUIElement( AddRemoveButtonsPopupControl popupControl )
			: base( popupControl )
		{
		}

		#region ChildElementArrayCapacity

		/// <summary>
		/// Overridden. Returns the maximum number of child elements the element can have
		/// </summary>
		protected override int ChildElementArrayCapacity
		{
			get
			{
				// Leaves one slot for each tool on the owning toolbar, plus the five the base
				// element reserves.
				return this.Toolbar.Tools.Count + 5;
			}
		}

		#endregion ChildElementArrayCapacity

		#region Toolbar

		/// <summary>
		/// Gets the 'owner' toolbar.
		/// </summary>
		public UltraToolbar Toolbar { get { return ((AddRemoveButtonsPopupControl)this.PopupControl).Toolbar; } }

		#endregion Toolbar

		#region Tool

		internal QuickCustomizeTool2 Tool { get { return this.Toolbar.QuickCustomizeTool; } }

		#endregion Tool
	}
	#endregion AddRemoveButtonsPopupControlUIElement
}
