/*
 * Drives the embeddable editors through TestOwner: masked typing and refused characters, edit-mode
 * entry, value round trips for six editor kinds, time and date sections, the check editor's keys,
 * the colour box's arrows and the alpha-level drop-down. Masked sets the owner's mask before
 * calling Edit and silences the beep on refused characters. The two service classes act as a
 * property grid's services, so UITypeEditor.EditValue can run without a designer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Win;
using Infragistics.Win.Design;
using Infragistics.Win.UltraWinMaskedEdit;
using Xunit;

namespace Infragistics.Win.Tests
{
	public class EditorTests
	{
		/// <summary>
		/// When invalidChar is given it receives each refused character; Beep is cleared so
		/// refusals stay silent.
		/// </summary>
		static EditorWithMask Masked( TestOwner owner, string mask, Type dataType, object value, Action<char> invalidChar = null )
		{
			owner.Mask = mask;
			EditorWithMask editor = owner.Edit( new EditorWithMask( owner ), value, dataType );
			editor.InvalidChar += ( s, e ) => { e.Beep = false; if ( null != invalidChar ) invalidChar( e.Char ); };
			return editor;
		}

		[Fact]
		public void MaskedEditorTakesTypedInputAndRefusesForbiddenChar()
		{
			TestOwner owner = new TestOwner();
			char refused = '\0';
			// # takes a digit and L a letter, and typing skips the literals: "123456Ab" shows as
			// "(123) 456-Ab" while Value keeps only the typed characters.
			EditorWithMask editor = Masked( owner, "(###) ###-LL", typeof( string ), null, c => refused = c );

			owner.Type( "123456Ab" );
			Assert.Equal( "(123) 456-Ab", editor.GetText( MaskMode.IncludeLiterals ) );
			Assert.Equal( "123456Ab", editor.Value );

			// After everything is deleted, "A" at the first # position is refused and reported,
			// leaving the raw text empty.
			editor.SelectAll();
			owner.Key( Keys.Delete );
			owner.Type( "A" );
			Assert.Equal( 'A', refused );
			Assert.Equal( "", editor.GetText( MaskMode.Raw ) );
		}

		[Fact]
		public void BeforeEnterEditModeSeesTheElementAndARefusalLeavesEditModeOff()
		{
			TestOwner owner = new TestOwner();
			EditorWithText editor = new EditorWithText();
			owner.Editor = editor;
			EmbeddableUIElementBase element = editor.GetEmbeddableElement( owner.Control.Main, owner, null, null );
			EmbeddableUIElementBase seen = null;
			// The handler runs with ElementBeingEdited already set to the element; cancelling
			// makes EnterEditMode return false and leaves IsInEditMode off.
			editor.BeforeEnterEditMode += ( s, e ) => { seen = editor.ElementBeingEdited; e.Cancel = true; };

			Assert.False( editor.EnterEditMode( element ) );
			Assert.Same( element, seen );
			Assert.False( editor.IsInEditMode );
		}

		[Theory]
		[InlineData( "DateTime" )]
		[InlineData( "Check" )]
		[InlineData( "ColorPicker" )]
		[InlineData( "OptionSet" )]
		[InlineData( "FontName" )]
		[InlineData( "ComboWithValueList" )]
		public void EditorGivesBackTheOwnersValue( string kind )
		{
			TestOwner owner = new TestOwner();
			ValueList list = new ValueList();
			list.ValueListItems.Add( 1, "One" );
			list.ValueListItems.Add( 2, "Two" );
			EmbeddableEditorBase editor;
			object value;

			// OptionSet and the combo need the owner's list of 1 and 2 in place before Edit; each
			// case also assigns value so it can be compared afterwards.
			switch ( kind )
			{
				case "DateTime": editor = owner.Edit( new DateTimeEditor(), value = new DateTime( 2021, 3, 4 ), typeof( DateTime ) ); break;
				case "Check": editor = owner.Edit( new CheckEditor(), value = true, typeof( bool ) ); break;
				case "ColorPicker": editor = owner.Edit( new ColorPickerEditor(), value = Color.Red, typeof( Color ) ); break;
				case "OptionSet": owner.ValueList = list; editor = owner.Edit( new OptionSetEditor( owner ), value = 2, typeof( int ) ); break;
				case "FontName": editor = owner.Edit( new FontNameEditor(), value = "Arial", typeof( string ) ); break;
				default: owner.ValueList = list; editor = owner.Edit( new EditorWithCombo(), value = 2, typeof( int ) ); break;
			}

			Assert.Equal( value, editor.Value );
		}

		[Fact]
		public void TimeAndDateSectionsSpinAndTypeWithinTheirRange()
		{
			TestOwner owner = new TestOwner();
			int refused = 0;
			EditorWithMask editor = Masked( owner, "hh:mm:ss", typeof( DateTime ), new DateTime( 2020, 1, 1, 10, 0, 59 ), c => refused++ );
			// End moves to the seconds section; Up at 59 leaves it at 59, with no wrap and no
			// carry into the minutes.
			owner.Key( Keys.End );
			owner.Key( Keys.Up );
			Assert.Equal( "10:00:59", editor.GetText( MaskMode.IncludeLiterals ) );
			editor.SelectAll();
			owner.Key( Keys.Delete );
			// Seconds cannot reach 60, so exactly one of the six typed characters is refused.
			owner.Type( "101060" );
			Assert.Equal( 1, refused );
			editor.ExitEditMode( true, false );

			editor = Masked( owner, "mm/dd/yyyy", typeof( DateTime ), new DateTime( 2023, 1, 5 ) );
			// Home moves to the month section, and Up turns 01/05/2023 into 02/05/2023.
			owner.Key( Keys.Home );
			owner.Key( Keys.Up );
			Assert.Equal( "02/05/2023", editor.GetText( MaskMode.IncludeBoth ) );
		}

		[Theory]
		[InlineData( 0, "12:30 AM" )]
		[InlineData( 12, "12:30 PM" )]
		public void TwelveOClockIsMidnightWithAmAndNoonWithPm( int hour, string text )
		{
			TestOwner owner = new TestOwner();
			DateTime value = new DateTime( 2020, 1, 1, hour, 30, 0 );
			// hh is a 12-hour field: hour 0 shows as 12 AM and hour 12 as 12 PM, and the value
			// keeps its time of day either way.
			EditorWithMask editor = Masked( owner, "hh:mm tt", typeof( DateTime ), value );

			Assert.Equal( text, editor.GetText( MaskMode.IncludeLiterals ) );
			Assert.Equal( value.TimeOfDay, ( (DateTime)editor.Value ).TimeOfDay );
		}

		[Fact]
		public void CheckEditorTogglesOnlyOnSpaceKeyUp()
		{
			TestOwner owner = new TestOwner();
			CheckEditor editor = owner.Edit( new CheckEditor(), true, typeof( bool ) );

			// A Tab key-up leaves the value true; only a Space key-up toggles it.
			owner.RaiseKeyUp( new KeyEventArgs( Keys.Tab ) );
			Assert.Equal( true, editor.Value );
			owner.RaiseKeyUp( new KeyEventArgs( Keys.Space ) );
			Assert.Equal( false, editor.Value );
		}

		/// <summary>
		/// Arrange sizes the element to 200 x 200, marks its children dirty and rebuilds them;
		/// Press sends a key without focus.
		/// </summary>
		class ColorBox : CustomColorBox
		{
			public void Arrange()
			{
				this.ControlUIElement.Rect = new Rectangle( 0, 0, 200, 200 );
				this.ControlUIElement.DirtyChildElements();
				this.ControlUIElement.VerifyChildElements();
			}

			public void Press( Keys key ) { this.OnKeyDown( new KeyEventArgs( key ) ); }
		}

		[Fact]
		public void ColorBoxArrowMovesFromTheColorSetAcrossLayouts()
		{
			ColorBox box = new ColorBox();
			box.Arrange();
			box.Color = Color.Red;
			// Arranging again after Color is set lets the layout reflect it, so Down starts from
			// red's place in the set and moves to 192, 0, 0.
			box.Arrange();
			box.Press( Keys.Down );
			Assert.Equal( Color.FromArgb( 192, 0, 0 ).ToArgb(), box.Color.ToArgb() );
		}

		/// <summary>A property grid's drop-down service: it moves the drop-down's track bar to Level, or leaves it when Level is null.</summary>
		class DropDownService : IWindowsFormsEditorService, IServiceProvider, ITypeDescriptorContext
		{
			public int? Level;

			public void DropDownControl( Control control )
			{
				if ( null != this.Level )
					foreach ( Control child in control.Controls )
						if ( child is TrackBar )
							( (TrackBar)child ).Value = this.Level.Value;
			}

			public void CloseDropDown() { }
			public DialogResult ShowDialog( Form dialog ) { return DialogResult.Cancel; }
			/// <summary>
			/// Returns itself only for the editor service, so the editor's drop-down goes through
			/// DropDownControl here.
			/// </summary>
			public object GetService( Type serviceType ) { return serviceType == typeof( IWindowsFormsEditorService ) ? this : null; }
			public IContainer Container { get { return null; } }
			/// <summary>
			/// Gives a fresh Appearance so the context always has an instance to edit.
			/// </summary>
			public object Instance { get { return new Appearance(); } }
			public PropertyDescriptor PropertyDescriptor { get { return null; } }
			public bool OnComponentChanging() { return true; }
			public void OnComponentChanged() { }
		}

		[Fact]
		public void AlphaLevelDropDownClosedWithoutAChoiceKeepsTheValue()
		{
			AlphaLevelEditor editor = new AlphaLevelEditor();
			DropDownService service = new DropDownService();

			service.Level = 100;
			Assert.Equal( (short)100, editor.EditValue( service, service, (short)50 ) );

			service.Level = null;
			Assert.Equal( (short)30, editor.EditValue( service, service, (short)30 ) );
		}
	}
}
