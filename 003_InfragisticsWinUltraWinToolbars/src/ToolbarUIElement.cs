using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolbarUIElement

	/// <summary>
	/// Element that draws one <see cref="UltraToolbar"/> inside an <see cref="UltraToolbarsDockArea"/>: its
	/// grab handle (or caption when floating), its tools in their groups, the window buttons of a merged
	/// MDI child and the quick customize button.
	/// </summary>
	public class ToolbarUIElement : UIElement
	{
		#region Member Variables

		private UltraToolbar			toolbar;
		private UltraToolbarsDockArea	dockArea;
		private ArrayList				separators = new ArrayList();

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Creates the element of the toolbar in the dock area.
		/// </summary>
		/// <param name="parent">The element of the dock area.</param>
		/// <param name="toolbar">The toolbar drawn by the element.</param>
		/// <param name="dockArea">The dock area that holds the toolbar.</param>
		public ToolbarUIElement( UIElement parent, UltraToolbar toolbar, UltraToolbarsDockArea dockArea ) : base( parent )
		{
			this.toolbar = toolbar;
			this.dockArea = dockArea;

			// Searches by context (for example FindDescendantUIElement) find the toolbar's element.
			this.PrimaryContext = toolbar;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Returns the toolbar drawn by the element.
		/// </summary>
		public UltraToolbar Toolbar
		{
			get { return this.toolbar; }
		}

		private bool IsFloating
		{
			get { return DockedPosition.Floating == this.toolbar.DockedPosition; }
		}

		/// <summary>
		/// Docked toolbars use their resolved border style; a floating toolbar has a solid frame.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				if ( this.IsFloating )
					return UIElementBorderStyle.Solid;

				return this.toolbar.SettingsResolved.BorderStyleDockedResolved;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Binds a reused element to the toolbar.
		/// </summary>
		internal void SetToolbar( UltraToolbar toolbar )
		{
			if ( this.toolbar != toolbar )
			{
				this.toolbar = toolbar;
				this.PrimaryContext = toolbar;
				this.DirtyChildElements();
			}
		}

		/// <summary>
		/// In customize mode, selects the toolbar in the customize dialog and opens its toolbars tab.
		/// </summary>
		internal void ShowCustomizeProperties()
		{
			UltraToolbarsManager manager = this.toolbar.ToolbarsManager;

			if ( null != manager && manager.Customizing && null != manager.CustomizeDialog )
				manager.CustomizeDialog.SelectToolbarInList( this.toolbar );
		}

		#endregion Methods

		#region Base Class Overrides

		/// <summary>
		/// Resolves the appearance of the toolbar.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.toolbar.ToolbarsManager.ResolveToolbarAppearance( this.toolbar, ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Draws the separators between the groups of tools.
		/// </summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			foreach ( Rectangle line in this.separators )
			{
				if ( line.Width > line.Height )
				{
					drawParams.Graphics.DrawLine( SystemPens.ControlDark, line.Left, line.Top, line.Right, line.Top );
					drawParams.Graphics.DrawLine( SystemPens.ControlLightLight, line.Left, line.Top + 1, line.Right, line.Top + 1 );
				}
				else
				{
					drawParams.Graphics.DrawLine( SystemPens.ControlDark, line.Left, line.Top, line.Left, line.Bottom );
					drawParams.Graphics.DrawLine( SystemPens.ControlLightLight, line.Left + 1, line.Top, line.Left + 1, line.Bottom );
				}
			}
		}

		/// <summary>
		/// Positions the grab handle or caption, the tools and the special buttons of the toolbar.
		/// </summary>
		protected override void PositionChildElements()
		{
			ArrayList existing = this.childElementsCollection;
			this.childElementsCollection = null;
			this.separators.Clear();

			if ( null == this.toolbar || null == this.toolbar.ToolbarsManager )
				return;

			if ( this.IsFloating )
				this.PositionFloatingElements( existing );
			else
				this.PositionDockedElements( existing );
		}

		#endregion Base Class Overrides

		#region Layout

		private void PositionDockedElements( ArrayList existing )
		{
			UltraToolbar tb = this.toolbar;
			ToolbarSettingsResolved settings = tb.SettingsResolved;
			bool vertical = tb.IsVertical;

			Rectangle inside = this.RectInsideBorders;

			// Positions run along the row (x when horizontal, y when vertical); the thickness runs
			// across it.
			int rowStart	= vertical ? inside.Top : inside.Left;
			int rowEnd		= vertical ? inside.Bottom : inside.Right;
			int crossStart	= ( vertical ? inside.Left : inside.Top ) + settings.PaddingTopResolved;
			int crossLength	= ( vertical ? inside.Width : inside.Height ) - settings.PaddingTopResolved - settings.PaddingBottomResolved;

			int position	= rowStart + settings.PaddingLeftResolved;
			int end			= rowEnd - settings.PaddingRightResolved;

			if ( tb.GrabHandleWidth > 0 )
			{
				GrabHandleUIElement grabHandle = (GrabHandleUIElement)ExtractExistingElement( existing, typeof( GrabHandleUIElement ), true );

				if ( null == grabHandle )
					grabHandle = new GrabHandleUIElement( this );

				grabHandle.Rect = this.MapRect( vertical, position, tb.GrabHandleWidth, crossStart, crossLength );
				this.ChildElements.Add( grabHandle );

				position += tb.GrabHandleWidth + UltraToolbar.grabHandleSpacing;
			}

			// The quick customize button takes the far end of the row, across the full thickness.
			int quickCustomizeWidth = tb.QuickCustomizeToolWidth;

			if ( quickCustomizeWidth > 0 )
			{
				end -= quickCustomizeWidth;
				this.AddTool( existing, tb.QuickCustomizeTool, this.MapRect( vertical, end, quickCustomizeWidth, vertical ? inside.Left : inside.Top, vertical ? inside.Width : inside.Height ), vertical );
			}

			// The window buttons of a maximized MDI child sit right before it, close last.
			ToolBase[] windowTools = new ToolBase[] { tb.CloseWindowTool, tb.RestoreWindowTool, tb.MinimizeWindowTool };

			foreach ( ToolBase windowTool in windowTools )
			{
				if ( null == windowTool || null == tb.ToolbarsManager.ActiveMdiChildForm )
					continue;

				Size size = windowTool.CalculateLogicalSizeOfToolInstance();
				int length = vertical ? size.Height : size.Width;

				end -= length;
				this.AddTool( existing, windowTool, this.MapRect( vertical, end, length, crossStart, crossLength ), vertical );
			}

			if ( tb.ShowSystemMenu )
			{
				Size size = tb.SystemMenuToolSize;
				int length = vertical ? size.Height : size.Width;

				this.AddTool( existing, tb.ToolbarsManager.SystemMenu, this.MapRect( vertical, position, length, crossStart, crossLength ), vertical );
				position += length;
			}

			bool firstTool = true;

			foreach ( ToolBase tool in tb.Tools )
			{
				if ( !tool.VisibleResolved || tool.BumpedFromToolbar )
					continue;

				if ( !firstTool )
				{
					if ( tool.IsFirstInGroupResolved )
					{
						this.separators.Add( this.MapRect( vertical, position + UltraToolbar.groupSeparatorWidth / 2 - 1, 0, crossStart + 1, crossLength - 2 ) );
						position += UltraToolbar.groupSeparatorWidth;
					}
					else
						position += settings.ToolSpacingResolved;
				}

				int width = tool.WidthResolved;

				// Tools that no longer fit are left out; the quick customize button lists them.
				if ( position + width > end && !firstTool )
					break;

				this.AddTool( existing, tool, this.MapRect( vertical, position, width, crossStart, crossLength ), vertical );

				position += width;
				firstTool = false;
			}
		}

		private void PositionFloatingElements( ArrayList existing )
		{
			UltraToolbar tb = this.toolbar;
			ToolbarSettingsResolved settings = tb.SettingsResolved;
			Rectangle inside = this.RectInsideBorders;

			int captionHeight = tb.ToolbarsManager.FloatingToolbarCaptionHeight;

			GrabHandleUIElement caption = (GrabHandleUIElement)ExtractExistingElement( existing, typeof( GrabHandleUIElement ), true );

			if ( null == caption )
				caption = new GrabHandleUIElement( this );

			caption.Rect = new Rectangle( inside.Left, inside.Top, inside.Width, captionHeight );
			this.ChildElements.Add( caption );

			Rectangle toolArea = new Rectangle( inside.Left + settings.PaddingLeftResolved,
				inside.Top + captionHeight + settings.PaddingTopResolved,
				inside.Width - settings.PaddingLeftResolved - settings.PaddingRightResolved,
				inside.Height - captionHeight - settings.PaddingTopResolved - settings.PaddingBottomResolved );

			UltraToolbar.ToolbarLayout layout = tb.CreateLayoutMetrics( new Size( toolArea.Width, toolArea.Height ), Size.Empty );

			int y = toolArea.Top;

			foreach ( UltraToolbar.ToolRow row in layout.GetRows() )
			{
				// The separator between two groups of tools is drawn above the group's first row.
				if ( row.NeedsHorizontalSeparator )
				{
					this.separators.Add( new Rectangle( toolArea.Left + 1, y + UltraToolbar.horizontalSeparatorHeight / 2 - 1, toolArea.Width - 2, 0 ) );
					y += UltraToolbar.horizontalSeparatorHeight;
				}

				int x = toolArea.Left;
				bool firstTool = true;

				foreach ( ToolBase tool in row.GetTools() )
				{
					if ( !firstTool )
					{
						if ( tool.IsFirstInGroupResolved )
						{
							this.separators.Add( new Rectangle( x + UltraToolbar.groupSeparatorWidth / 2 - 1, y + 1, 0, row.Size.Height - 2 ) );
							x += UltraToolbar.groupSeparatorWidth;
						}
						else
							x += settings.ToolSpacingResolved;
					}

					int width = tool.WidthResolved;

					this.AddTool( existing, tool, new Rectangle( x, y, width, row.Size.Height ), false );

					x += width;
					firstTool = false;
				}

				y += row.Size.Height;
			}
		}

		/// <summary>
		/// Adds the element of the tool, reusing the element it had before.
		/// </summary>
		private void AddTool( ArrayList existing, ToolBase tool, Rectangle rect, bool vertical )
		{
			UIElement previous = null;

			// Elements already taken from the old list are left there as null entries.
			for ( int i = 0; null != existing && i < existing.Count; i++ )
			{
				UIElement element = existing[ i ] as UIElement;

				if ( null != element && element.GetContext( typeof( ToolBase ) ) == tool )
				{
					previous = element;
					existing[ i ] = null;
					break;
				}
			}

			UIElement toolElement = vertical
				? tool.GetVerticalToolbarUIElement( this, previous, tool.DrawAsActive, tool.IsPressed )
				: tool.GetToolbarUIElement( this, previous, tool.DrawAsActive, tool.IsPressed );

			if ( null == toolElement )
				return;

			toolElement.Rect = rect;
			toolElement.Enabled = tool.EnabledResolved;
			this.ChildElements.Add( toolElement );
		}

		private Rectangle MapRect( bool vertical, int position, int length, int crossStart, int crossLength )
		{
			if ( vertical )
				return new Rectangle( crossStart, position, crossLength, length );

			return new Rectangle( position, crossStart, length, crossLength );
		}

		#endregion Layout
	}

	#endregion ToolbarUIElement

	#region GrabHandleUIElement

	/// <summary>
	/// The grip at the start of a docked toolbar, or the caption of a floating toolbar: pressing it
	/// starts moving the toolbar. The caption also shows the toolbar's text and its close button.
	/// </summary>
	public class GrabHandleUIElement : UIElement
	{
		/// <summary>
		/// Creates the grab handle of the toolbar element.
		/// </summary>
		/// <param name="parent">The element of the toolbar.</param>
		public GrabHandleUIElement( ToolbarUIElement parent ) : base( parent )
		{
		}

		private UltraToolbar Toolbar
		{
			get { return ((ToolbarUIElement)this.Parent).Toolbar; }
		}

		private bool IsCaption
		{
			get { return DockedPosition.Floating == this.Toolbar.DockedPosition; }
		}

		/// <summary>
		/// Returns the move cursor while the toolbars may be moved.
		/// </summary>
		public override Cursor Cursor
		{
			get
			{
				if ( this.Toolbar.ToolbarsManager.LockToolbars )
					return base.Cursor;

				return Cursors.SizeAll;
			}
		}

		/// <summary>
		/// The caption is drawn in the active caption colors.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.IsCaption )
			{
				if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
				{
					appearance.BackColor = SystemColors.ActiveCaption;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
				{
					appearance.ForeColor = SystemColors.ActiveCaptionText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Adds the caption text and close button of a floating toolbar.
		/// </summary>
		protected override void PositionChildElements()
		{
			ArrayList existing = this.childElementsCollection;
			this.childElementsCollection = null;

			if ( !this.IsCaption )
				return;

			Rectangle rect = this.Rect;
			int buttonSize = rect.Height;

			if ( this.Toolbar.SettingsResolved.AllowHidingResolved )
			{
				CloseButtonUIElement close = (CloseButtonUIElement)ExtractExistingElement( existing, typeof( CloseButtonUIElement ), true );

				if ( null == close )
					close = new CloseButtonUIElement( this );

				close.Rect = new Rectangle( rect.Right - buttonSize, rect.Top, buttonSize, buttonSize );
				this.ChildElements.Add( close );

				rect.Width -= buttonSize;
			}

			TextUIElement text = (TextUIElement)ExtractExistingElement( existing, typeof( TextUIElement ), true );

			if ( null == text )
				text = new TextUIElement( this, this.Toolbar.Text );
			else
				text.Text = this.Toolbar.Text;

			text.Rect = new Rectangle( rect.Left + 2, rect.Top, Math.Max( 0, rect.Width - 2 ), rect.Height );
			this.ChildElements.Add( text );
		}

		/// <summary>
		/// Draws the grip of a docked toolbar.
		/// </summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			if ( this.IsCaption )
				return;

			bool isRtl = null != this.Control && RightToLeft.Yes == this.Control.RightToLeft;

			UltraToolbarsManager.DrawGripHandle( !this.Toolbar.IsVertical, isRtl, this, ref drawParams );
		}

		/// <summary>
		/// Starts moving the toolbar with the left button, unless the toolbars are locked.
		/// </summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			UltraToolbar tb = this.Toolbar;
			UltraToolbarsManager manager = tb.ToolbarsManager;

			if ( MouseButtons.Left != e.Button || manager.LockToolbars )
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			UIElement toolbarElement = this.Parent;
			Point offset = new Point( e.X - toolbarElement.Rect.Left, e.Y - toolbarElement.Rect.Top );

			manager.BeginToolbarDrag( tb, offset );

			UltraToolbarsDockAreaUIElement dockAreaElement = this.ControlElement as UltraToolbarsDockAreaUIElement;

			if ( null != dockAreaElement )
				dockAreaElement.SetCapturedToolbar( tb );

			// The dock area's element moves and ends the drag, and only while it holds the capture.
			captureMouseForElement = dockAreaElement;
			return true;
		}

		#region CloseButtonUIElement

		/// <summary>
		/// The close button of a floating toolbar's caption: hides the toolbar.
		/// </summary>
		internal class CloseButtonUIElement : UIElement
		{
			internal CloseButtonUIElement( GrabHandleUIElement parent ) : base( parent )
			{
			}

			protected override void DrawForeground( ref UIElementDrawParams drawParams )
			{
				UltraToolbar tb = ((ToolbarUIElement)this.Parent.Parent).Toolbar;
				Image image = tb.ToolbarsManager.FloatingToolbarCloseButtonBitmap;

				if ( null == image )
					return;

				Rectangle rect = this.Rect;

				drawParams.Graphics.DrawImage( image,
					rect.Left + ( rect.Width - image.Width ) / 2,
					rect.Top + ( rect.Height - image.Height ) / 2,
					image.Width, image.Height );
			}

			protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
			{
				// The press is the button's own: it does not start moving the toolbar.
				return true;
			}

			protected override void OnClick()
			{
				UltraToolbar tb = ((ToolbarUIElement)this.Parent.Parent).Toolbar;

				tb.Visible = false;
			}
		}

		#endregion CloseButtonUIElement
	}

	#endregion GrabHandleUIElement
}
