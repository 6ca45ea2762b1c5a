/*
 * Checks that three invalid operations on toolbar objects throw the expected exception types, with
 * the expected text in the message or parameter name.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Infragistics.Win.UltraWinToolbars.Tests
{
	public class ExceptionTextTests
	{
		[Fact]
		public void TheExceptionsOfThePartCarryTheirTextFromItsStringTable()
		{
			using ( UltraToolbarsDockArea dockArea = new UltraToolbarsDockArea() )
				Assert.Contains( "DockedPosition", Assert.Throws<NotSupportedException>( () => dockArea.Dock = DockStyle.Left ).Message );

			// Adding a plain string to the list items must fail with a message quoting the type
			// name 'String'.
			Assert.Contains( "'String'", Assert.Throws<ArgumentException>( () => new ListTool( "List" ).ListToolItems.Add( (object)"item" ) ).Message );
			// An empty key, not only a null one, must raise ArgumentNullException naming "key".
			Assert.Equal( "key", Assert.Throws<ArgumentNullException>( () => new ButtonTool( "" ) ).ParamName );
		}
	}
}
