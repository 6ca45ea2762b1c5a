/*
 * Covers toolbar tool collections without a toolbars manager, whose constructors the licence check
 * refuses. The tests check key lookup, adding a tool that another collection already holds, and a
 * combo tool's value when its text matches no item. Each test builds its own toolbars and tools.
 */
using System;
using System.ComponentModel;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Infragistics.Win.UltraWinToolbars.Tests
{
	/// <summary>
	/// The tools collections of a toolbar and of a popup menu, as a form's InitializeComponent fills
	/// them before the toolbars are given to a manager (which the licence check refuses here).
	/// </summary>
	public class ToolsCollectionTests
	{
		[Fact]
		public void TheToolbarsManagerIsRefusedByTheLicenceCheck()
		{
			Assert.Throws<LicenseException>( () => new UltraToolbarsManager() );
			Assert.Throws<LicenseException>( () => new UltraToolbarsManager( new Container() ) );
		}

		[Fact]
		public void ToolsAreFoundByKeyWithoutRegardToCaseAndAMissingKeyThrows()
		{
			UltraToolbar standard = new UltraToolbar( "Standard" );
			standard.Tools.AddRange( new ToolBase[] { new ButtonTool( "New" ), new ButtonTool( "Open" ) } );
			ToolsCollection tools = standard.Tools;

			// Lookup ignores case; for an unknown key, Exists returns false and the indexer throws
			// ArgumentException.
			Assert.Same( tools[ 1 ], tools[ "oPEN" ] );
			Assert.False( tools.Exists( "Save" ) );
			Assert.Throws<ArgumentException>( () => tools[ "Save" ] );
		}

		[Fact]
		public void AToolOfAnotherCollectionIsAddedAsACopyWithItsGroupStartAndRemovingItKeepsTheCopy()
		{
			UltraToolbar standard = new UltraToolbar( "Standard" );
			ButtonTool open = new ButtonTool( "Open" );
			open.SharedProps.Caption = "&Open";
			open.InstanceProps.IsFirstInGroup = true;
			standard.Tools.Add( open );
			PopupMenuTool file = new PopupMenuTool( "File" );

			// open already belongs to standard, so file gets a copy that carries its caption and
			// IsFirstInGroup; removing the original from standard leaves the copy in file.
			file.Tools.Add( open );

			Assert.Same( open, standard.Tools[ "Open" ] );
			Assert.NotSame( open, file.Tools[ "Open" ] );
			Assert.Equal( "&Open", file.Tools[ "Open" ].SharedProps.Caption );
			Assert.True( file.Tools[ "Open" ].InstanceProps.IsFirstInGroup );

			standard.Tools.Remove( open );
			Assert.Equal( 0, standard.Tools.Count );
			Assert.True( file.Tools.Exists( "Open" ) );
		}

		[Fact]
		public void TextThatMatchesNoItemIsKeptAsTheValueOfADropDownCombo()
		{
			ComboBoxTool size = new ComboBoxTool( "Size" );
			size.ValueList.ValueListItems.Add( 10, "10" );
			size.DropDownStyle = DropDownStyle.DropDown;

			// Text that matches an item's display text yields that item's data value, the int 10;
			// in DropDown style, unmatched text becomes the value as the string "11".
			size.Text = "10";
			Assert.Equal( 10, size.Value );

			size.Text = "11";
			Assert.Equal( "11", size.Value );
		}
	}
}
