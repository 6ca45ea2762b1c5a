#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Shared;


#endregion // Using directives
	
namespace Infragistics.Win.Design
{
	/// <summary>
	/// A UI Type editor that can be used with string properties to enable the ability to edit a property using a drop down editor
	/// with a multiline editor.
	/// </summary>
	public class MultiLineTextEditor : System.Drawing.Design.UITypeEditor
	{
		#region TextBoxEx nested class

		/// <summary>
		/// A multiline TextBox derivation that makes it easier to detect if the user cancelled 
		/// editing.
		/// </summary>
		private class TextBoxEx : TextBox
		{
			/// <summary>
			/// Set on Escape and never cleared, but a new text box is created for each edit.
			/// </summary>
			private bool cancelled = false;

			internal TextBoxEx()
			{
				this.Multiline = true;
			}
			internal bool Cancelled
			{
				get { return this.cancelled; }
			}
			protected override bool ProcessDialogKey(Keys keyData)
			{
				// Escape closes the drop-down through the base handling, and this flag tells
				// EditValue to keep the old value.
				if (keyData == Keys.Escape)
					this.cancelled = true;

				return base.ProcessDialogKey(keyData);
			}
		}
		#endregion //TextBoxEx nested class

		/// <summary>
		/// Returns the style of editing experience provided by this editor. This is called to determine if the value editor
		/// supports propertybag-driven editing, or dropdown-style value picking.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// Called to edit the specified value. The value returned from this method will be the new property's value.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (null == provider)
				// No service provider, can't edit, so just return value
				return value;

			IWindowsFormsEditorService srv = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			if (null == srv)
				// No edit service, so we can't edit this value parameter
				return value;

			// Create a multiline textbox with no borders.
			TextBoxEx textBox = new TextBoxEx();
			textBox.BorderStyle = BorderStyle.None;
			textBox.Size = new Size(150, 80);

			// A null value is shown as empty text; after an edit that is not cancelled the result
			// is always a string, even if the original value was null.
			textBox.Text = value == null ? string.Empty : value.ToString();
			
			// Show the window
			srv.DropDownControl(textBox);

			// Closing the drop-down any way except Escape, including clicking away, commits the
			// text.
			if (!textBox.Cancelled)
				value = textBox.Text;

			textBox.Dispose();

			// Return the value from the model
			return value;
		}

		/// <summary>
		/// Determines if this editor supports custom paint for a given object value type.
		/// </summary>
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// Paints the object value to the specified graphics context in the specified bounds.
		/// </summary>
		public override void PaintValue( PaintValueEventArgs e)
		{
			string text = e.Value == null ? string.Empty : e.Value.ToString();


			// The preview picks the multi-line icon only when the text contains
			// Environment.NewLine; a lone "\n" shows the single-line icon.
			bool useMultilinePicture = -1 != text.IndexOf(Environment.NewLine);

			Type type = typeof(UltraControlBase);
			System.Reflection.Assembly assem = type.Module.Assembly;
			string resourceName = useMultilinePicture ? "Infragistics.Win.Design.MultiLineText.bmp" : "Infragistics.Win.Design.SingleLineText.bmp";
			// The icons are embedded resources in the assembly that holds UltraControlBase, so the
			// resource names must match the names embedded there.
			System.IO.Stream stream = assem.GetManifestResourceStream(resourceName) ;

			Image treeNodeBmp = Image.FromStream(stream) as Bitmap;

			if (null != treeNodeBmp)
			{
				System.Drawing.Imaging.ImageAttributes attrib = new System.Drawing.Imaging.ImageAttributes();

				System.Drawing.Imaging.ColorMap colorMap1 = new System.Drawing.Imaging.ColorMap();
				System.Drawing.Imaging.ColorMap colorMap2 = new System.Drawing.Imaging.ColorMap();
				// White and black in the icon are remapped to the window colors, so the preview
				// follows the system color scheme.
				colorMap1.OldColor = Color.White;
				colorMap1.NewColor = SystemColors.Window;
				colorMap2.OldColor = Color.Black;
				colorMap2.NewColor = SystemColors.WindowText;
				attrib.SetRemapTable(new System.Drawing.Imaging.ColorMap[] { colorMap1, colorMap2 });
				e.Graphics.DrawImage(treeNodeBmp, e.Bounds, 0, 0, treeNodeBmp.Width, treeNodeBmp.Height, GraphicsUnit.Pixel, attrib);

				treeNodeBmp.Dispose();
			}

			if (null != stream)
				stream.Close();
		}
	}
}
