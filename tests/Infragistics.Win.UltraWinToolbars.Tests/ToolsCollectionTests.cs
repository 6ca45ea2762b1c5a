using System;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Infragistics.Win.UltraWinToolbars.Tests
{
	public class ToolsCollectionTests
	{
		[Fact]
		public void ToolsAreFoundByKeyWithoutRegardToCaseAndAMissingKeyThrows()
		{
			using ( ToolbarForm f = new ToolbarForm() )
			{
				ToolsCollectionBase tools = f.Manager.Tools;

				Assert.Same( tools[ 1 ], tools[ "nEW" ] );
				Assert.False( tools.Exists( "Save" ) );
				Assert.Throws<ArgumentException>( () => tools[ "Save" ] );
			}
		}

		[Fact]
		public void TheManagerRefusesADuplicateKeyAndAToolbarRefusesAToolWithoutARootTool()
		{
			using ( ToolbarForm f = new ToolbarForm() )
			{
				Assert.Throws<ArgumentException>( () => f.Manager.Tools.Add( new ButtonTool( "new" ) ) );
				Assert.Throws<InvalidOperationException>( () => f.Manager.Toolbars[ "Standard" ].Tools.Add( new ButtonTool( "Save" ) ) );

				Assert.Equal( 3, f.Manager.Tools.Count );
				Assert.Equal( 2, f.Manager.Toolbars[ "Standard" ].Tools.Count );
			}
		}

		[Fact]
		public void RemovingARootToolRemovesItsInstancesAndRemovingAnInstanceKeepsTheOthers()
		{
			using ( ToolbarForm f = new ToolbarForm() )
			{
				UltraToolbarsManager m = f.Manager;
				PopupMenuTool file = (PopupMenuTool)m.Tools[ "File" ];

				m.Toolbars[ "Standard" ].Tools.Remove( m.Toolbars[ "Standard" ].Tools[ "New" ] );
				Assert.False( m.Toolbars[ "Standard" ].Tools.Exists( "New" ) );
				Assert.True( file.Tools.Exists( "New" ) );
				Assert.True( m.Tools.Exists( "New" ) );

				m.Tools.Remove( m.Tools[ "Open" ] );
				Assert.False( m.Tools.Exists( "Open" ) );
				Assert.False( m.Toolbars[ "Standard" ].Tools.Exists( "Open" ) );
				Assert.False( file.Tools.Exists( "Open" ) );
				Assert.False( ( (PopupMenuTool)m.Toolbars[ "MainMenuBar" ].Tools[ "File" ] ).Tools.Exists( "Open" ) );
			}
		}
	}
}
