using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	#region FloatingToolbarWindowBase

	/// <summary>
	/// The borderless window that holds a floating <see cref="UltraToolbar"/>: a floating
	/// <see cref="UltraToolbarsDockArea"/> fills it and draws the toolbar with its caption. The window is
	/// owned by the manager's form, sized to the toolbar's layout and can be resized by its edges.
	/// </summary>
	internal class FloatingToolbarWindowBase : Form
	{
		#region Constants

		private const int ResizeBorder = 3;

		#endregion Constants

		#region Member Variables

		private UltraToolbar			toolbar;
		private UltraToolbarsDockArea	dockArea;
		private bool					resizing = false;
		private Point					resizeStart;
		private Size					resizeStartSize;

		#endregion Member Variables

		#region Constructor

		internal FloatingToolbarWindowBase( UltraToolbar toolbar )
		{
			this.toolbar = toolbar;

			this.FormBorderStyle	= FormBorderStyle.None;
			this.ShowInTaskbar		= false;
			this.StartPosition		= FormStartPosition.Manual;
			this.ControlBox			= false;
			this.MinimizeBox		= false;
			this.MaximizeBox		= false;
			this.Text				= toolbar.Text;

			UltraToolbarsManager manager = toolbar.ToolbarsManager;

			Form owner = manager.GetOwnerForm();

			if ( null != owner && !owner.IsMdiChild )
				this.Owner = owner;

			this.dockArea = new UltraToolbarsDockArea( DockStyle.Fill );
			this.Controls.Add( this.dockArea );
			this.dockArea.ToolbarsManager = manager;

			this.Location = manager.GetFloatingLocation( toolbar );
			this.RefreshLayout();
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// The floating dock area that fills the window.
		/// </summary>
		internal UltraToolbarsDockArea DockArea
		{
			get { return this.dockArea; }
		}

		/// <summary>
		/// The toolbar shown in the window.
		/// </summary>
		internal UltraToolbar Toolbar
		{
			get { return this.toolbar; }
		}

		/// <summary>
		/// The element of the dock area that draws the toolbar.
		/// </summary>
		internal UIElement UIElement
		{
			get { return this.dockArea.ControlElement; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Sizes the window to the layout of the toolbar's tools at its floating size.
		/// </summary>
		internal void RefreshLayout()
		{
			if ( null == this.toolbar.ToolbarsManager )
				return;

			Size size = this.toolbar.FloatingSize;

			UltraToolbar.ToolbarLayout layout = this.toolbar.CreateLayoutMetrics( size, Size.Empty );

			// The dock area element insets the toolbar by one pixel on each side, and the toolbar
			// element adds its frame and caption.
			Size layoutSize = layout.Size;

			this.ClientSize = new Size( layoutSize.Width + 4,
				layoutSize.Height + this.toolbar.ToolbarsManager.FloatingToolbarCaptionHeight + 4 );

			this.DirtyChildElements();
		}

		/// <summary>
		/// Moves the window back to the toolbar's floating location and shows it again when the
		/// toolbar is visible.
		/// </summary>
		internal void RefreshLocation()
		{
			if ( DockedPosition.Floating != this.toolbar.DockedPosition )
				return;

			if ( this.toolbar.FloatingLocation != Point.Empty && this.Location != this.toolbar.FloatingLocation )
				this.Location = this.toolbar.FloatingLocation;

			this.RestoreVisibility();
			this.DirtyChildElements();
		}

		/// <summary>
		/// Shows the window again after an MDI merge hid it.
		/// </summary>
		internal void RefreshLocationInMdiMerge()
		{
			this.RefreshLayout();
			this.RefreshLocation();
		}

		/// <summary>
		/// Shows the window when its toolbar is visible and the manager shows its toolbars.
		/// </summary>
		internal void RestoreVisibility()
		{
			UltraToolbarsManager manager = this.toolbar.ToolbarsManager;

			if ( this.toolbar.VisibleResolved && null != manager && !manager.HideToolbarsResolved && !this.Visible )
				this.Show();
		}

		/// <summary>
		/// Shows the window the first time the manager activates it, after the toolbar was added to
		/// its dock area, and then activates it.
		/// </summary>
		internal new void Activate()
		{
			if ( !this.Visible )
				this.Show();

			base.Activate();
		}

		/// <summary>
		/// Called when the manager starts moving the toolbar: ends a resize in progress.
		/// </summary>
		internal void PrepareForDrag()
		{
			this.resizing = false;
			this.Capture = false;
		}

		/// <summary>
		/// Marks the elements of the dock area for layout.
		/// </summary>
		internal void DirtyChildElements()
		{
			if ( null != this.dockArea.ControlElement )
				this.dockArea.ControlElement.DirtyChildElements();
		}

		internal void OnMouseEnterForDockArea( EventArgs e )
		{
			this.OnMouseEnter( e );
		}

		internal void OnMouseLeaveForDockArea( EventArgs e )
		{
			this.OnMouseLeave( e );
		}

		internal void HookMouseMoveMessageHandler_MouseDown( MouseEventArgs e )
		{
			this.OnMouseDown( e );
		}

		internal void HookMouseMoveMessageHandler_MouseMove( MouseEventArgs e )
		{
			this.OnMouseMove( e );
		}

		internal void HookMouseMoveMessageHandler_MouseUp( MouseEventArgs e )
		{
			this.OnMouseUp( e );
		}

		private bool IsOnResizeBorder( Point point )
		{
			return point.X >= this.ClientSize.Width - ResizeBorder || point.Y >= this.ClientSize.Height - ResizeBorder;
		}

		#endregion Methods

		#region Base Class Overrides

		/// <summary>
		/// Starts resizing the toolbar when the left button is pressed on the right or bottom edge.
		/// </summary>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			base.OnMouseDown( e );

			if ( MouseButtons.Left == e.Button && this.IsOnResizeBorder( new Point( e.X, e.Y ) ) )
			{
				this.resizing = true;
				this.resizeStart = Control.MousePosition;
				this.resizeStartSize = this.ClientSize;
				this.Capture = true;
			}
		}

		/// <summary>
		/// While resizing, lays the tools out again for the new size.
		/// </summary>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			base.OnMouseMove( e );

			if ( !this.resizing )
			{
				this.Cursor = this.IsOnResizeBorder( new Point( e.X, e.Y ) ) ? Cursors.SizeNWSE : Cursors.Default;
				return;
			}

			Point current = Control.MousePosition;
			Size delta = new Size( current.X - this.resizeStart.X, current.Y - this.resizeStart.Y );

			UltraToolbar.ToolbarLayout layout = this.toolbar.CreateLayoutMetrics( this.resizeStartSize, delta );

			this.toolbar.SetFloatingSizeInternal( layout.Size );
			this.RefreshLayout();
		}

		/// <summary>
		/// Ends resizing.
		/// </summary>
		protected override void OnMouseUp( MouseEventArgs e )
		{
			base.OnMouseUp( e );

			if ( this.resizing )
			{
				this.resizing = false;
				this.Capture = false;
			}
		}

		/// <summary>
		/// Keeps the toolbar's floating location in step with the window.
		/// </summary>
		protected override void OnMove( EventArgs e )
		{
			base.OnMove( e );

			this.toolbar.SetFloatingLocationInternal( this.Location );
		}

		#endregion Base Class Overrides
	}

	#endregion FloatingToolbarWindowBase

	#region FloatingToolbarWindow

	/// <summary>
	/// The floating toolbar window used when the code may call native window functions: a tool
	/// window that is shown without taking the activation from the form.
	/// </summary>
	internal class FloatingToolbarWindow : FloatingToolbarWindowBase
	{
		private const int WS_EX_TOOLWINDOW = 0x00000080;

		internal FloatingToolbarWindow( UltraToolbar toolbar ) : base( toolbar )
		{
		}

		/// <summary>
		/// Adds the tool window style, so the window has no task bar button.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				cp.ExStyle |= WS_EX_TOOLWINDOW;

				return cp;
			}
		}

		/// <summary>
		/// The toolbar window is shown without activating it.
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}
	}

	#endregion FloatingToolbarWindow
}
