/*
 * Tests the editors behind the licensed controls. Constructing each control directly is expected
 * to fail with LicenseException. So each editor is hosted through an EditorOwner, which supplies
 * the value, data type and list the control would. Each case then puts the editor in edit mode,
 * checks that it shows the owner's value, edits it by keys or text, and compares the result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors.UltraWinCalc;
using Xunit;

namespace Infragistics.Win.UltraWinEditors.Tests
{
	public class ControlTests
	{
		[Fact]
		public void LicensedControlsAreRefused()
		{
			// Every control is created with no licence, so each constructor is expected to throw.
			Assert.Throws<LicenseException>( () => new UltraCheckEditor() );
			Assert.Throws<LicenseException>( () => new UltraColorPicker() );
			Assert.Throws<LicenseException>( () => new UltraNumericEditor() );
			Assert.Throws<LicenseException>( () => new UltraOptionSet() );
			Assert.Throws<LicenseException>( () => new UltraCalculator() );
			Assert.Throws<LicenseException>( () => new UltraCalculatorDropDown() );
			Assert.Throws<LicenseException>( () => new UltraComboEditor() );
		}

		[Theory]
		[InlineData( "Check" )]
		[InlineData( "Color" )]
		[InlineData( "Numeric" )]
		[InlineData( "OptionSet" )]
		public void HostedEditorTakesTheOwnersValueAndGivesBackTheEditedOne( string kind )
		{
			EditorOwner owner;
			EmbeddableEditorBase editor;
			object edited;
			switch ( kind )
			{
				case "Check":	// as CheckControlOwnerInfo: a nullable bool
					editor = ( owner = new EditorOwner( true, typeof( bool ) ) ).Edit( new CheckEditor( owner ) );
					Assert.Equal( true, editor.Value );
					// Space on the check editor flips the owner's true to false.
					owner.Press( Keys.Space );
					edited = false;
					break;
				case "Color":	// as ColorPickerControlOwnerInfo: a Color, typed in the edit portion
					editor = ( owner = new EditorOwner( Color.Red, typeof( Color ) ) ).Edit( new ColorPickerEditor( owner ) );
					Assert.Equal( Color.Red, editor.Value );
					// Every child control of the host gets the hex text "FF8000", which is red
					// 255, green 128, blue 0.
					foreach ( Control textBox in owner.Control.Controls )
						textBox.Text = "FF8000";
					( (ColorPickerEditor)editor ).OnKeyUp( new KeyEventArgs( Keys.D0 ) );	// as its text box does
					edited = Color.FromArgb( 255, 128, 0 );
					break;
				case "Numeric":	// as NumericEditorOwner with NumericType Integer and no mask
					editor = ( owner = new EditorOwner( 7, typeof( int ) ) ).Edit( new EditorWithMask( owner ) );
					Assert.Equal( 7, editor.Value );
					( (EditorWithMask)editor ).SelectAll();
					// After SelectAll, the typed "305" replaces the 7 instead of being added to
					// it.
					owner.Type( "305" );
					edited = 305;
					break;
				default:		// as UltraOptionSetControlOwnerInfo: the value of one of its items
					ValueList items = new ValueList();
					items.ValueListItems.Add( 1, "One" );
					items.ValueListItems.Add( 2, "Two" );
					editor = ( owner = new EditorOwner( 1, typeof( int ), items ) ).Edit( new OptionSetEditor( owner ) );
					Assert.Equal( 1, editor.Value );
					// Down moves from item One to item Two, and Space picks it, so the value
					// becomes 2.
					owner.Press( Keys.Down );
					owner.Press( Keys.Space );
					edited = 2;
					break;
			}
			// Every case ends here, comparing the editor's value with that case's expected edit.
			Assert.Equal( edited, editor.Value );
		}
	}
}
