/*
 * Builds the layouts of three of the manager's dialogs in code and runs the load or save dialog.
 * The layout dialog lets the user choose load or save, binary or XML, and a file, which can be
 * picked through a file dialog. Its action button passes a file stream to the manager, shows any
 * error in a message box and closes only on success. The description popup closes on a click, when
 * it loses the activation, or on Enter or Escape.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	#region CustomizeDialogBase

	/// <summary>
	/// Designer part of the dialog that shows the ToolClick handler code for the manager's tools.
	/// </summary>
	internal partial class CustomizeDialogBase
	{
		private void InitializeComponent()
		{
			this.panel1			= new Panel();
			this.panel2			= new Panel();
			this.panel3			= new Panel();
			this.panel4			= new Panel();
			this.panel5			= new Panel();
			this.label1			= new Label();
			this.label2			= new Label();
			this.label3			= new Label();
			this.button1		= new Button();
			this.button2		= new Button();
			this.button3		= new Button();
			this.button4		= new Button();
			this.button5		= new Button();
			this.radioButton1	= new RadioButton();
			this.radioButton2	= new RadioButton();
			this.comboBox1		= new ComboBox();
			this.listBox1		= new ListBox();
			this.contextMenu1	= new ContextMenu();
			this.menuItem1		= new MenuItem();
			this.menuItem2		= new MenuItem();
			this.richTextBox1	= new RichTextBox();
			this.splitter1		= new Splitter();
			this.checkBox1		= new CheckBox();
			this.pictureBox1	= new PictureBox();

			this.SuspendLayout();

			// Top panel: the language choice.
			this.panel1.Dock	= DockStyle.Top;
			this.panel1.Height	= 32;
			this.radioButton1.Location	= new Point( 8, 8 );
			this.radioButton1.Size		= new Size( 80, 20 );
			this.radioButton1.Text		= "C#";
			this.radioButton1.Checked	= true;
			this.radioButton2.Location	= new Point( 96, 8 );
			this.radioButton2.Size		= new Size( 80, 20 );
			this.radioButton2.Text		= "VB";
			this.panel1.Controls.AddRange( new Control[] { this.radioButton1, this.radioButton2 } );

			// Left panel: the tools, right of it the code.
			this.panel2.Dock	= DockStyle.Left;
			this.panel2.Width	= 160;
			this.label1.Dock	= DockStyle.Top;
			this.label1.Height	= 16;
			this.comboBox1.Dock	= DockStyle.Top;
			this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
			this.listBox1.Dock	= DockStyle.Fill;
			this.listBox1.ContextMenu = this.contextMenu1;
			this.panel2.Controls.AddRange( new Control[] { this.listBox1, this.comboBox1, this.label1 } );

			this.contextMenu1.MenuItems.AddRange( new MenuItem[] { this.menuItem1, this.menuItem2 } );

			this.splitter1.Dock		= DockStyle.Left;

			this.panel3.Dock		= DockStyle.Fill;
			this.label2.Dock		= DockStyle.Top;
			this.label2.Height		= 16;
			this.richTextBox1.Dock	= DockStyle.Fill;
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.WordWrap = false;
			this.panel3.Controls.AddRange( new Control[] { this.richTextBox1, this.label2 } );

			// Bottom panel: the options and the buttons.
			this.panel4.Dock		= DockStyle.Bottom;
			this.panel4.Height		= 40;
			this.pictureBox1.Location	= new Point( 8, 8 );
			this.pictureBox1.Size		= new Size( 16, 16 );
			this.checkBox1.Location	= new Point( 32, 8 );
			this.checkBox1.Size		= new Size( 160, 20 );
			this.label3.Location	= new Point( 200, 8 );
			this.label3.Size		= new Size( 120, 20 );
			this.panel5.Dock		= DockStyle.Right;
			this.panel5.Width		= 420;
			this.button1.Location	= new Point( 4, 8 );
			this.button2.Location	= new Point( 88, 8 );
			this.button3.Location	= new Point( 172, 8 );
			this.button4.Location	= new Point( 256, 8 );
			this.button5.Location	= new Point( 340, 8 );
			this.button5.DialogResult = DialogResult.Cancel;
			foreach ( Button button in new Button[] { this.button1, this.button2, this.button3, this.button4, this.button5 } )
				button.Size = new Size( 76, 24 );
			this.panel5.Controls.AddRange( new Control[] { this.button1, this.button2, this.button3, this.button4, this.button5 } );
			this.panel4.Controls.AddRange( new Control[] { this.panel5, this.label3, this.checkBox1, this.pictureBox1 } );

			this.CancelButton	= this.button5;
			this.ClientSize		= new Size( 640, 400 );
			this.Controls.AddRange( new Control[] { this.panel3, this.splitter1, this.panel2, this.panel4, this.panel1 } );
			this.ShowInTaskbar	= false;
			this.StartPosition	= FormStartPosition.CenterParent;

			this.ResumeLayout( false );
		}
	}

	#endregion CustomizeDialogBase

	#region LoadSaveDialog

	/// <summary>
	/// Designer part and handlers of the dialog that loads or saves the layout of the manager.
	/// </summary>
	internal partial class LoadSaveDialog
	{
		private void InitializeComponent()
		{
			this.gbOption		= new GroupBox();
			this.rOptionLoad	= new RadioButton();
			this.rOptionSave	= new RadioButton();
			this.gbFormat		= new GroupBox();
			this.rFormatBinary	= new RadioButton();
			this.rFormatXml		= new RadioButton();
			this.label1			= new Label();
			this.tbFileName		= new TextBox();
			this.cmdBrowse		= new Button();
			this.cmdLoad		= new Button();
			this.cmdClose		= new Button();

			this.SuspendLayout();

			this.rOptionLoad.Location	= new Point( 12, 20 );
			this.rOptionLoad.Size		= new Size( 120, 20 );
			this.rOptionLoad.Checked	= true;
			this.rOptionLoad.CheckedChanged += new EventHandler( this.rOption_CheckedChanged );
			this.rOptionSave.Location	= new Point( 12, 44 );
			this.rOptionSave.Size		= new Size( 120, 20 );
			this.gbOption.Location		= new Point( 8, 8 );
			this.gbOption.Size			= new Size( 144, 72 );
			this.gbOption.Controls.AddRange( new Control[] { this.rOptionLoad, this.rOptionSave } );

			this.rFormatBinary.Location	= new Point( 12, 20 );
			this.rFormatBinary.Size		= new Size( 120, 20 );
			this.rFormatBinary.Checked	= true;
			this.rFormatXml.Location	= new Point( 12, 44 );
			this.rFormatXml.Size		= new Size( 120, 20 );
			this.gbFormat.Location		= new Point( 160, 8 );
			this.gbFormat.Size			= new Size( 144, 72 );
			this.gbFormat.Controls.AddRange( new Control[] { this.rFormatBinary, this.rFormatXml } );

			this.label1.Location		= new Point( 8, 90 );
			this.label1.Size			= new Size( 296, 16 );
			this.tbFileName.Location	= new Point( 8, 108 );
			this.tbFileName.Size		= new Size( 264, 20 );
			this.cmdBrowse.Location		= new Point( 276, 107 );
			this.cmdBrowse.Size			= new Size( 28, 22 );
			this.cmdBrowse.Text			= "...";
			this.cmdBrowse.Click		+= new EventHandler( this.cmdBrowse_Click );

			this.cmdLoad.Location		= new Point( 144, 140 );
			this.cmdLoad.Size			= new Size( 76, 24 );
			this.cmdLoad.Click			+= new EventHandler( this.cmdLoad_Click );
			this.cmdClose.DialogResult	= DialogResult.Cancel;
			this.cmdClose.Location		= new Point( 228, 140 );
			this.cmdClose.Size			= new Size( 76, 24 );

			this.AcceptButton	= this.cmdLoad;
			this.CancelButton	= this.cmdClose;
			this.ClientSize		= new Size( 312, 172 );
			this.Controls.AddRange( new Control[] { this.gbOption, this.gbFormat, this.label1, this.tbFileName, this.cmdBrowse, this.cmdLoad, this.cmdClose } );
			this.ShowInTaskbar	= false;
			this.StartPosition	= FormStartPosition.CenterParent;

			this.ResumeLayout( false );
		}

		/// <summary>
		/// The action button loads or saves, following the chosen option.
		/// </summary>
		private void rOption_CheckedChanged( object sender, EventArgs e )
		{
			// Only rOptionLoad raises this, but choosing Save unchecks it, so the text follows
			// either choice.
			this.cmdLoad.Text = ResourceStrings.GetString( this.rOptionLoad.Checked ? "CustomizeLoadSaveOption_Load" : "CustomizeLoadSaveOption_Save" );
		}

		private void cmdBrowse_Click( object sender, EventArgs e )
		{
			// Cast to FileDialog so that both dialog kinds share the code below.
			FileDialog dialog = this.rOptionLoad.Checked ? (FileDialog)new OpenFileDialog() : (FileDialog)new SaveFileDialog();

			dialog.FileName = this.tbFileName.Text;
			dialog.Filter	= this.rFormatXml.Checked ? "XML (*.xml)|*.xml|*.*|*.*" : "*.*|*.*";

			if ( DialogResult.OK == dialog.ShowDialog( this ) )
				this.tbFileName.Text = dialog.FileName;

			dialog.Dispose();
		}

		/// <summary>
		/// Loads the layout from the file, or saves it there, in the chosen format.
		/// </summary>
		private void cmdLoad_Click( object sender, EventArgs e )
		{
			// An empty name does nothing and leaves the dialog open.
			if ( this.tbFileName.Text.Length == 0 )
				return;

			try
			{
				if ( this.rOptionLoad.Checked )
				{
					// FileMode.Open throws when the file is missing; the catch below reports it.
					using ( FileStream stream = new FileStream( this.tbFileName.Text, FileMode.Open, FileAccess.Read ) )
					{
						if ( this.rFormatXml.Checked )
							this.toolbarsManager.LoadFromXml( stream );
						else
							this.toolbarsManager.LoadFromBinary( stream );
					}
				}
				else
				{
					// FileMode.Create overwrites an existing file.
					using ( FileStream stream = new FileStream( this.tbFileName.Text, FileMode.Create, FileAccess.Write ) )
					{
						if ( this.rFormatXml.Checked )
							this.toolbarsManager.SaveAsXml( stream, true );
						else
							this.toolbarsManager.SaveAsBinary( stream, true );
					}
				}
			}
			catch ( Exception ex )
			{
				MessageBox.Show( this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
				// Returning here leaves the dialog open with no result, so the user can correct
				// the name.
				return;
			}

			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}

	#endregion LoadSaveDialog

	#region ToolDescriptionDialog

	/// <summary>
	/// Designer part of the popup that shows a tool's caption and description; it closes when it is
	/// clicked or loses the activation.
	/// </summary>
	internal partial class ToolDescriptionDialog
	{
		private void InitializeComponent()
		{
			this.lbl1		= new Label();
			this.lbl2		= new Label();
			this.lbl3		= new Label();
			this.button1	= new Button();
			this.button2	= new Button();

			this.SuspendLayout();

			this.lbl1.Location	= new Point( 8, 8 );
			this.lbl1.Size		= new Size( 264, 16 );
			this.lbl1.Font		= new Font( Control.DefaultFont, FontStyle.Bold );
			this.lbl2.Location	= new Point( 8, 28 );
			this.lbl2.Size		= new Size( 264, 32 );
			this.lbl3.Location	= new Point( 8, 8 );
			this.lbl3.Size		= new Size( 264, 16 );

			// The buttons let Enter and Escape close the popup; they are not shown.
			this.button1.Location		= new Point( -100, -100 );
			this.button1.DialogResult	= DialogResult.OK;
			this.button2.Location		= new Point( -100, -100 );
			this.button2.DialogResult	= DialogResult.Cancel;
			this.button1.Click += new EventHandler( this.OnCloseRequested );
			this.button2.Click += new EventHandler( this.OnCloseRequested );

			foreach ( Control control in new Control[] { this.lbl1, this.lbl2, this.lbl3 } )
				control.Click += new EventHandler( this.OnCloseRequested );

			this.AcceptButton		= this.button1;
			this.CancelButton		= this.button2;
			this.BackColor			= SystemColors.Info;
			this.ForeColor			= SystemColors.InfoText;
			this.ClientSize			= new Size( 280, 68 );
			this.Controls.AddRange( new Control[] { this.lbl1, this.lbl2, this.lbl3, this.button1, this.button2 } );
			this.FormBorderStyle	= FormBorderStyle.FixedSingle;
			this.ControlBox			= false;
			this.ShowInTaskbar		= false;
			this.StartPosition		= FormStartPosition.Manual;
			this.Click				+= new EventHandler( this.OnCloseRequested );
			this.Deactivate			+= new EventHandler( this.OnCloseRequested );

			this.ResumeLayout( false );
		}

		private void OnCloseRequested( object sender, EventArgs e )
		{
			this.Close();
		}

		/// <summary>
		/// Measures the text as it wraps in the given width, in the font of the description.
		/// </summary>
		private Size MemMeasureText( string text, int width )
		{
			using ( Graphics g = this.CreateGraphics() )
			{
				// Passing the width makes MeasureString wrap the text at it.
				SizeF size = g.MeasureString( text, this.lbl2.Font, width );

				// Rounding up keeps the text from being clipped, e.g. 120.2 by 31.5 becomes 121 by
				// 32.
				return new Size( (int)Math.Ceiling( size.Width ), (int)Math.Ceiling( size.Height ) );
			}
		}
	}

	#endregion ToolDescriptionDialog
}
