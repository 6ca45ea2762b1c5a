using System;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Infragistics.Win.UltraWinToolbars.Tests
{
	public class ManagerTests
	{
		[Fact]
		public void ClickingAToolbarButtonRaisesToolClickWithItsKey()
		{
			using ( ToolbarForm f = new ToolbarForm().Show() )
			{
				ToolbarForm.Click( f.Manager.Toolbars[ "Standard" ].Tools[ "Open" ].UIElement );

				Assert.Equal( new[] { "Open" }, f.Clicks );
			}
		}

		[Fact]
		public void AMainMenuPopupOpensAndAClickOnItsItemRaisesToolClick()
		{
			using ( ToolbarForm f = new ToolbarForm().Show() )
			{
				PopupMenuTool file = (PopupMenuTool)f.Manager.Toolbars[ "MainMenuBar" ].Tools[ "File" ];
				ToolbarForm.Click( file.UIElement );
				Assert.True( file.IsOpen );

				ToolbarForm.Click( file.Tools[ "New" ].UIElement );

				Assert.Equal( new[] { "New" }, f.Clicks );
				Assert.False( file.IsOpen );
			}
		}

		[Fact]
		public void SharedPropsEnabledHoldsForEveryInstanceAndADisabledToolIsNotClicked()
		{
			using ( ToolbarForm f = new ToolbarForm().Show() )
			{
				ToolBase onToolbar = f.Manager.Toolbars[ "Standard" ].Tools[ "New" ];
				onToolbar.SharedProps.Enabled = false;
				Application.DoEvents();

				Assert.False( f.Manager.Tools[ "New" ].SharedProps.Enabled );
				Assert.False( ( (PopupMenuTool)f.Manager.Tools[ "File" ] ).Tools[ "New" ].EnabledResolved );
				Assert.True( f.Manager.Toolbars[ "Standard" ].Tools[ "Open" ].EnabledResolved );

				ToolbarForm.Click( onToolbar.UIElement );
				Assert.Empty( f.Clicks );
			}
		}

		[Fact]
		public void CustomizeOpensTheCustomizeDialog()
		{
			using ( ToolbarForm f = new ToolbarForm().Show() )
			{
				Form shown = null;
				Timer timer = new Timer();
				timer.Interval = 200;
				timer.Tick += delegate
				{
					foreach ( Form open in Application.OpenForms )
						if ( open.Modal )
							shown = open;
					if ( shown != null )
					{
						timer.Stop();
						shown.Close();
					}
				};
				timer.Start();

				f.Manager.Customize();
				timer.Dispose();

				Assert.Equal( "CustomizeDialog", shown?.GetType().Name );
			}
		}

		[Fact]
		public void ASavedLayoutLoadsBackInBinaryAndXml()
		{
			using ( ToolbarForm f = new ToolbarForm().Show() )
			{
				UltraToolbarsManager m = f.Manager;
				m.Tools[ "Open" ].SharedProps.Caption = "Saved";
				// New has no shared props to save: it must come back whole, shown and clickable.
				foreach ( bool binary in new[] { true, false } )
				{
					MemoryStream stream = new MemoryStream();
					if ( binary ) m.SaveAsBinary( stream, true ); else m.SaveAsXml( stream, true );

					m.Tools[ "Open" ].SharedProps.Caption = "Changed";
					m.Tools.Remove( m.Tools[ "New" ] );
					m.Toolbars.Add( new UltraToolbar( "Added" ) );

					stream.Position = 0;
					if ( binary ) m.LoadFromBinary( stream ); else m.LoadFromXml( stream );
					f.Form.Refresh();

					Assert.Equal( 3, m.Tools.Count );
					Assert.False( m.Toolbars.Exists( "Added" ) );
					Assert.Equal( 2, m.Toolbars[ "Standard" ].Tools.Count );
					Assert.Equal( 2, ( (PopupMenuTool)m.Toolbars[ "MainMenuBar" ].Tools[ "File" ] ).Tools.Count );
					Assert.Equal( "Saved", m.Toolbars[ "Standard" ].Tools[ "Open" ].SharedProps.Caption );
					Assert.Equal( "Nouveau", m.Toolbars[ "Standard" ].Tools[ "New" ].InstanceProps.Caption );
					ToolbarForm.Click( m.Toolbars[ "Standard" ].Tools[ "New" ].UIElement );
				}
				Assert.Equal( new[] { "New", "New" }, f.Clicks );
			}
		}
	}
}
