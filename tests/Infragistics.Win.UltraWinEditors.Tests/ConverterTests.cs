/*
 * Checks two design-time helpers found through TypeDescriptor: the converter of UltraComboEditor's
 * MRUList property and the UI type editor of UltraNumericEditor's FormatProvider property.
 * DialogService plays the designer's dialog service and works the culture dialog by hand: it shows
 * the dialog, records which item was preselected, selects the item whose text equals Pick, and
 * clicks OK before disposing the dialog.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Xunit;

namespace Infragistics.Win.UltraWinEditors.Tests
{
	public class ConverterTests
	{
		[Fact]
		public void MRUListConverterShowsTheCountOrNoneAndDescribesTheItems()
		{
			TypeConverter converter = TypeDescriptor.GetProperties( typeof( UltraComboEditor ) )["MRUList"].Converter;
			// A non-empty list shows as its count and an empty one as (none); a null destination
			// type throws ArgumentNullException.
			Assert.Equal( "Count = 2", converter.ConvertToString( new object[] { "a", 3 } ) );
			Assert.Equal( "(none)", converter.ConvertToString( new object[0] ) );
			Assert.Throws<ArgumentNullException>( () => converter.ConvertTo( null, null, new object[0], null ) );

			object[] list = { "a", 3 };
			// Invoking the descriptor rebuilds the array, which is what the designer's generated
			// code would run.
			InstanceDescriptor descriptor = (InstanceDescriptor)converter.ConvertTo( list, typeof( InstanceDescriptor ) );
			Assert.Equal( list, (object[])descriptor.Invoke() );	// the designer's code keeps the items
		}

		/// <summary>The designer's dialog service: shows the dialog, where the user picks a culture and presses OK.</summary>
		class DialogService : IWindowsFormsEditorService, IServiceProvider
		{
			public string Preselected, Pick;

			public object GetService( Type serviceType ) { return serviceType == typeof( IWindowsFormsEditorService ) ? this : null; }
			public void CloseDropDown() { }
			public void DropDownControl( Control control ) { }

			public DialogResult ShowDialog( Form dialog )
			{
				// Show creates the child controls so they can be searched; list becomes the last
				// ListView among the top-level controls, and ok any OK button one level below
				// them.
				dialog.Show();
				ListView list = null;
				Button ok = null;
				foreach ( Control c in dialog.Controls )
				{
					list = c as ListView ?? list;
					foreach ( Control b in c.Controls )
						if ( b is Button && ( (Button)b ).DialogResult == DialogResult.OK )
							ok = (Button)b;
				}
				// Items are matched by their text, which the test expects to be the culture's LCID
				// as a string, so Pick holds an LCID rather than a culture name.
				this.Preselected = list.SelectedItems.Count > 0 ? list.SelectedItems[0].Text : null;
				foreach ( ListViewItem item in list.Items )
					item.Selected = item.Text == this.Pick;
				ok.PerformClick();
				dialog.Dispose();
				return DialogResult.OK;
			}
		}

		[Fact]
		public void FormatProviderEditorGivesBackThePickedCulture()
		{
			UITypeEditor editor = (UITypeEditor)TypeDescriptor.GetProperties( typeof( UltraNumericEditor ) )["FormatProvider"].GetEditor( typeof( UITypeEditor ) );
			DialogService service = new DialogService { Pick = new CultureInfo( "de-DE" ).LCID.ToString() };

			object value = editor.EditValue( null, service, new CultureInfo( "fr-FR" ) );

			// The current value fr-FR is preselected in the dialog, and the picked de-DE comes
			// back as the result.
			Assert.Equal( new CultureInfo( "fr-FR" ).LCID.ToString(), service.Preselected );
			Assert.Equal( "de-DE", ( (CultureInfo)value ).Name );
		}
	}
}
