using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	#region PopupMenuSeparatorItemUIElement

	/// <summary>
	/// The line that separates two groups of items on a popup menu.
	/// </summary>
	public class PopupMenuSeparatorItemUIElement : UIElement
	{
		/// <summary>
		/// Creates a separator element.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public PopupMenuSeparatorItemUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// Draws the line across the middle of the element; in the Office XP and 2003 styles it starts after the
		/// image column, in the Office 2000 style it is etched.
		/// </summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			MenuAgentBase agent = ((PopupControlBase)this.Control).MenuAgent;
			ToolbarLayoutMetrics metrics = agent.Metrics;
			Rectangle rect = this.Rect;
			int y = rect.Top + rect.Height / 2;
			int left = rect.Left;

			if ( agent.ToolbarsManager.Style == ToolbarStyle.Office2000 )
			{
				left += metrics.MenuitemSeparatorPaddingLeftRight2000;

				using ( Pen light = new Pen( SystemColors.ControlLightLight ) )
					drawParams.Graphics.DrawLine( light, left, y, rect.Right - metrics.MenuitemSeparatorPaddingLeftRight2000, y );

				y--;
			}
			else if ( agent.ShowImages )
				left += agent.ImageSize.Width + 2 * metrics.MenuitemImagePaddingLeftRight + metrics.MenuitemTextPaddingLeft;

			using ( Pen dark = new Pen( SystemColors.ControlDark ) )
				drawParams.Graphics.DrawLine( dark, left, y, rect.Right - 1, y );
		}
	}

	#endregion // PopupMenuSeparatorItemUIElement

	#region PopupMenuTearawayStripUIElement

	/// <summary>
	/// The strip at the top of a menu whose tool allows tearaway: dragging it tears the menu away into a floating toolbar.
	/// </summary>
	public class PopupMenuTearawayStripUIElement : PopupMenuSpecialItemUIElement
	{
		private bool mouseInside = false;
		private bool dragging = false;

		internal PopupMenuTearawayStripUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// The strip is highlighted while the mouse is over it.
		/// </summary>
		protected internal override bool DrawAsActive
		{
			get { return this.mouseInside || this.dragging; }
		}

		/// <summary>
		/// Draws the grip in the middle of the strip.
		/// </summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.RectInsideBorders;
			int y = rect.Top + rect.Height / 2;

			using ( Pen pen = new Pen( SystemColors.ControlDark ) )
			{
				pen.DashStyle = DashStyle.Dot;
				drawParams.Graphics.DrawLine( pen, rect.Left + 2, y, rect.Right - 3, y );
			}
		}

		/// <summary>
		/// The strip has no child element.
		/// </summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();
		}

		/// <summary>
		/// Starts tearing the menu away.
		/// </summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			TearawayToolBase tool = this.MenuAgent.TearawayTool;

			if ( e.Button != MouseButtons.Left || null == tool || !this.MenuAgent.AllowTearaway )
				return false;

			Rectangle popupBounds = this.Control.RectangleToScreen( this.Control.ClientRectangle );
			Point mouse = Control.MousePosition;

			this.dragging = true;
			this.ToolbarsManager.BeginTearawayDrag( tool, new Point( mouse.X - popupBounds.X, mouse.Y - popupBounds.Y ), popupBounds );

			captureMouseForElement = this;
			return true;
		}

		protected override void OnMouseMove( MouseEventArgs e )
		{
			if ( this.dragging )
				this.ToolbarsManager.UpdateTearawayDrag();
		}

		protected override bool OnMouseUp( MouseEventArgs e )
		{
			if ( !this.dragging )
				return false;

			this.dragging = false;
			this.ToolbarsManager.EndTearawayDrag();
			return true;
		}

		protected override void OnMouseEnter()
		{
			base.OnMouseEnter();
			this.mouseInside = true;
			this.Invalidate();
		}

		protected override void OnMouseLeave()
		{
			base.OnMouseLeave();
			this.mouseInside = false;
			this.Invalidate();
		}
	}

	#endregion // PopupMenuTearawayStripUIElement

	#region PopupMenuSideStripUIElement

	/// <summary>
	/// The strip along the left side of a popup menu that shows the menu's side strip text from bottom to top.
	/// </summary>
	public class PopupMenuSideStripUIElement : UIElement
	{
		internal PopupMenuSideStripUIElement( UIElement parent ) : base( parent )
		{
		}

		private MenuAgentBase MenuAgent
		{
			get { return ((PopupControlBase)this.Control).MenuAgent; }
		}

		/// <summary>
		/// The strip is drawn with the side strip appearance of the menu.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.MenuAgent.ResolveSideStripAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Draws the side strip text turned a quarter to the left, starting at the bottom of the strip.
		/// </summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			string text = this.MenuAgent.SideStripText;

			if ( null == text || text.Length == 0 )
				return;

			Rectangle rect = this.RectInsideBorders;
			Graphics graphics = drawParams.Graphics;
			GraphicsState state = graphics.Save();

			try
			{
				graphics.TranslateTransform( rect.Left, rect.Bottom );
				graphics.RotateTransform( -90 );

				using ( Brush brush = new SolidBrush( drawParams.AppearanceData.ForeColor.IsEmpty ? SystemColors.ControlText : drawParams.AppearanceData.ForeColor ) )
				using ( StringFormat format = new StringFormat( StringFormatFlags.NoWrap ) )
				{
					format.LineAlignment = StringAlignment.Center;
					graphics.DrawString( text, this.Control.Font, brush, new RectangleF( 2, 0, rect.Height - 4, rect.Width ), format );
				}
			}
			finally
			{
				graphics.Restore( state );
			}
		}
	}

	#endregion // PopupMenuSideStripUIElement

	#region PopupMenuScrollItemUIElement

	/// <summary>
	/// The element at the top or bottom of a menu too tall for the screen: while the mouse is over it the items scroll.
	/// </summary>
	public class PopupMenuScrollItemUIElement : PopupMenuSpecialItemUIElement
	{
		private bool scrollsUp;
		private bool mouseInside = false;

		internal PopupMenuScrollItemUIElement( UIElement parent, bool scrollsUp ) : base( parent )
		{
			this.scrollsUp = scrollsUp;
		}

		internal bool ScrollsUp
		{
			get { return this.scrollsUp; }
		}

		protected internal override bool DrawAsActive
		{
			get { return this.mouseInside; }
		}

		/// <summary>
		/// Draws an arrow pointing in the scroll direction.
		/// </summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.RectInsideBorders;
			int x = rect.Left + rect.Width / 2;
			int y = rect.Top + rect.Height / 2;
			Point[] arrow = this.scrollsUp
				? new Point[] { new Point( x - 4, y + 2 ), new Point( x + 4, y + 2 ), new Point( x, y - 2 ) }
				: new Point[] { new Point( x - 4, y - 2 ), new Point( x + 4, y - 2 ), new Point( x, y + 2 ) };

			drawParams.Graphics.FillPolygon( SystemBrushes.ControlText, arrow );
		}

		/// <summary>
		/// The element has no child element.
		/// </summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();
		}

		protected override void OnMouseEnter()
		{
			base.OnMouseEnter();
			this.mouseInside = true;
			this.MenuAgent.StartScrolling( this.scrollsUp );
			this.Invalidate();
		}

		protected override void OnMouseLeave()
		{
			base.OnMouseLeave();
			this.mouseInside = false;
			this.MenuAgent.StopScrolling();
			this.Invalidate();
		}
	}

	#endregion // PopupMenuScrollItemUIElement
}
