using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

[assembly: Xunit.CollectionBehavior( DisableTestParallelization = true )]

namespace Infragistics.Win.UltraWinToolbars.Tests
{
	/// <summary>
	/// A form whose toolbars manager is set up in the order of DidjEdit's InitializeComponent: between
	/// BeginInit and EndInit, four dock areas, a main menu bar with the popup menu "File" (New, Open),
	/// a toolbar "Standard" (New with an instance caption, Open), then the root tools. Records the
	/// keys of ToolClick.
	/// </summary>
	sealed class ToolbarForm : IDisposable
	{
		public readonly Form Form = new Form();
		public readonly UltraToolbarsManager Manager;
		public readonly List<string> Clicks = new List<string>();
		readonly Container components = new Container();

		public ToolbarForm()
		{
			this.Manager = new UltraToolbarsManager( this.components );
			( (ISupportInitialize)this.Manager ).BeginInit();
			this.Form.SuspendLayout();

			List<Control> areas = new List<Control>();
			foreach ( DockedPosition position in new DockedPosition[] { DockedPosition.Left, DockedPosition.Right, DockedPosition.Top, DockedPosition.Bottom } )
			{
				UltraToolbarsDockArea area = new UltraToolbarsDockArea();
				area.DockedPosition = position;
				area.ToolbarsManager = this.Manager;
				areas.Add( area );
			}
			this.Manager.DockWithinContainer = this.Form;

			UltraToolbar menuBar = new UltraToolbar( "MainMenuBar" );
			menuBar.DockedRow = 0;
			menuBar.IsMainMenuBar = true;
			menuBar.Tools.AddRange( new ToolBase[] { new PopupMenuTool( "File" ) } );
			UltraToolbar standard = new UltraToolbar( "Standard" );
			standard.DockedRow = 1;
			ButtonTool newOnToolbar = new ButtonTool( "New" );
			newOnToolbar.InstanceProps.Caption = "Nouveau";
			standard.Tools.AddRange( new ToolBase[] { newOnToolbar, new ButtonTool( "Open" ) } );
			this.Manager.Toolbars.AddRange( new UltraToolbar[] { menuBar, standard } );
			PopupMenuTool file = new PopupMenuTool( "File" );
			file.SharedProps.Caption = "&File";
			file.Tools.AddRange( new ToolBase[] { new ButtonTool( "New" ), new ButtonTool( "Open" ) } );
			ButtonTool open = new ButtonTool( "Open" );
			open.SharedProps.Caption = "&Open";
			this.Manager.Tools.AddRange( new ToolBase[] { file, new ButtonTool( "New" ), open } );

			this.Manager.ToolClick += delegate( object sender, ToolClickEventArgs e ) { this.Clicks.Add( e.Tool.Key ); };

			this.Form.ClientSize = new Size( 500, 300 );
			this.Form.Controls.AddRange( areas.ToArray() );
			( (ISupportInitialize)this.Manager ).EndInit();
			this.Form.ResumeLayout( false );
		}

		public ToolbarForm Show()
		{
			this.Form.Show();
			this.Form.Activate();
			Application.DoEvents();
			return this;
		}

		/// <summary>Presses and releases the left button at the centre of the element, over its control.</summary>
		public static void Click( UIElement element )
		{
			Control control = element.Control;
			Point p = new Point( element.Rect.X + element.Rect.Width / 2, element.Rect.Y + element.Rect.Height / 2 );
			// ControlUIElementBase reads the real pointer on mouse up.
			Cursor.Position = control.PointToScreen( p );
			Mouse( control, "OnMouseMove", MouseButtons.None, p );
			Mouse( control, "OnMouseDown", MouseButtons.Left, p );
			Mouse( control, "OnMouseUp", MouseButtons.Left, p );
			Application.DoEvents();
		}

		static void Mouse( Control control, string method, MouseButtons button, Point p )
		{
			typeof( Control ).GetMethod( method, BindingFlags.NonPublic | BindingFlags.Instance )
				.Invoke( control, new object[] { new MouseEventArgs( button, button == MouseButtons.None ? 0 : 1, p.X, p.Y, 0 ) } );
		}

		public void Dispose()
		{
			this.Form.Dispose();
			this.components.Dispose();
		}
	}
}
