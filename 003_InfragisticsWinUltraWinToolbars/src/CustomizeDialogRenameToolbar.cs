/*
 * Runs a modal dialog that renames an existing toolbar by assigning its Text. Load copies the
 * toolbar's current text into the name box. The box's change handler keeps OK disabled while the
 * box is empty. OK writes the new text and closes with DialogResult.OK, or shows a warning and
 * stays open if the assignment throws.
 */
using System;
using Infragistics.Shared;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	#region CustomizeDialogRenameToolbar Class

	/// <summary>
	/// Summary description for CustomizeDialogRenameToolbar.
	/// </summary>
	public class CustomizeDialogRenameToolbar : Form
	{
		#region Private Vars
		

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtToolbarName;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;

        // We need to keep a hold of this so we don't pull in the customize manager / UI form
        // for no reason.
        private UltraToolbarsManager toolbarsManager = null;

		/// <summary>
		/// Must be non-null, because Load reads its Text and OK writes it.
		/// </summary>
		private UltraToolbar toolbar = null;

		#endregion

		/// <summary>
		/// InitializeComponent must run before InitializeLocalizedResources, because that method
		/// writes to the controls it creates.
		/// </summary>
		internal CustomizeDialogRenameToolbar( UltraToolbarsManager toolbarsManager, UltraToolbar toolbar )
		{
			InitializeComponent();
            this.InitializeLocalizedResources();
            this.toolbarsManager = toolbarsManager;
			this.toolbar = toolbar;

			// The maximize and minimize flags end up false, leaving a fixed dialog border that
			// still shows the control box.
			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.ControlBox = true;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
		}

		private void InitializeLocalizedResources()
		{
			this.label1.Text = ResourceStrings.GetString("CustomDlgRenameToolBarTBName");
			this.cmdOK.Text = ResourceStrings.GetString("CustomDlgNewToolBarTBOK");
			this.cmdCancel.Text = ResourceStrings.GetString("CustomDlgNewToolBarCancel");
			this.Text = ResourceStrings.GetString("CustomDlgRenameToolBarTitle");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();

			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.txtToolbarName = new System.Windows.Forms.TextBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.imageList1 = new ImageList(this.components);
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(160, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "&Toolbar name:";
			// 
			// txtToolbarName
			// 
			this.txtToolbarName.Location = new System.Drawing.Point(8, 24);
			this.txtToolbarName.Name = "txtToolbarName";
			this.txtToolbarName.Size = new System.Drawing.Size(256, 21);
			this.txtToolbarName.TabIndex = 1;
			this.txtToolbarName.Text = "";
			this.txtToolbarName.TextChanged += new System.EventHandler(this.txtToolbarName_TextChanged);
			
			// 
			// cmdOK
			// 
			this.cmdOK.Enabled = false;
			this.cmdOK.Location = new System.Drawing.Point(112, 56);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(72, 24);
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(192, 56);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 24);
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// CustomizeDialogRenameToolbar
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(272, 87);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																this.cmdCancel,
																																this.cmdOK,
																																this.txtToolbarName,
                                                                                                                                  this.label1});
			this.Font = new Font( "Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)) );
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomizeDialogRenameToolbar";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Rename Toolbar";
			this.Load += new System.EventHandler(this.CustomizeDialogRenameToolbar_Load);
			this.ResumeLayout(false);

		}
		#endregion

		// begin event handlers

		private void CustomizeDialogRenameToolbar_Load(object sender, System.EventArgs e)
		{
			// Initialize the controls after the loading of the localized strings.
			this.Text = ResourceStrings.GetString("CustomizeRenameToolbarTitle");
			// The box starts empty with OK disabled, so copying a non-empty current name here
			// enables OK through TextChanged.
			this.txtToolbarName.Text = this.toolbar.Text;
		}
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			Close( );
		}
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// This writes straight to the toolbar, so a successful assignment takes effect
				// even though the caller only sees DialogResult.
				this.toolbar.Text = this.txtToolbarName.Text;

				DialogResult = DialogResult.OK;
				
				Close( );
			}
			catch
			{
                // Any exception from the Text setter lands here; the warning names the rejected
                // text and the dialog stays open for another try.
                string message = ResourceStrings.GetString( "CustomizeRenameToolbarError", 
                      this.txtToolbarName.Text );

				MessageBox.Show( this, message,
					ResourceStrings.GetString("CustomizeRenameToolbarErrorTitle"), 
					MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}
		private void txtToolbarName_TextChanged(object sender, System.EventArgs e)
		{
			// Only an empty name disables OK; a name made of spaces still passes.
			this.cmdOK.Enabled = this.txtToolbarName.Text.Length > 0;
		}
		
		// end event handlers
		
	}
	#endregion //CustomizeDialogRenameToolbar Class
}
