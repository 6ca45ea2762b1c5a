/*
 * Runs a modal dialog that takes a name and a docking location for a new toolbar and adds that
 * toolbar to the manager's Toolbars collection. On load it proposes a name the collection does not
 * already contain and fills the location list. The name box's change handler keeps OK disabled
 * while the name is empty. OK warns about a duplicate name; otherwise it builds the toolbar, adds
 * it, records it and closes with DialogResult.OK, so the caller reads NewToolbar only after that
 * result.
 */
using System;
using Infragistics.Shared;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	#region CustomizeDialogNewToolbar Class

	/// <summary>
	/// Summary description for CustomizeDialogNewToolbar.
	/// </summary>
	public class CustomizeDialogNewToolbar : Form
	{
		#region Private Vars

        // We need to keep a reference to this, in case the UTB that is being customized is externally linked.
        private UltraToolbarsManager toolbarsManager = null;

        /// <summary>
        /// Set only after Add succeeds, so it stays null when the dialog is cancelled or the add
        /// throws.
        /// </summary>
        private UltraToolbar newToolbar = null;


        private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtToolbarName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox coLocation;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		#endregion //Private Vars

		/// <summary>
		/// The manager must be non-null, because both the Load and OK handlers dereference it.
		/// </summary>
		internal CustomizeDialogNewToolbar(UltraToolbarsManager toolbarsManager)
		{
			InitializeComponent();
            this.InitializeLocalizedResources();
            this.toolbarsManager = toolbarsManager;

			// The maximize and minimize flags end up false, leaving a fixed dialog border that
			// still shows the control box.
			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.ControlBox = true;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
		}

		/// <summary>
		/// The name text set here is replaced again in the Load handler by a generated unique name.
		/// </summary>
		private void InitializeLocalizedResources()
		{
			this.label1.Text = ResourceStrings.GetString("CustomDlgNewToolBarTBName");
			this.cmdOK.Text = ResourceStrings.GetString("CustomDlgNewToolBarTBOK");
			this.cmdCancel.Text = ResourceStrings.GetString("CustomDlgNewToolBarCancel");
			this.label2.Text = ResourceStrings.GetString("CustomDlgNewToolBar");
			this.Text = ResourceStrings.GetString("CustomizeNewToolbarTitle");
			this.txtToolbarName.Text = ResourceStrings.GetString("CustomDlgNewToolBarUTB");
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
			this.label2 = new System.Windows.Forms.Label();
			this.coLocation = new System.Windows.Forms.ComboBox();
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
			this.cmdOK.Location = new System.Drawing.Point(112, 104);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(72, 24);
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(192, 104);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 24);
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);			
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "Location:";
			// 
			// coLocation
			// 
			this.coLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.coLocation.Location = new System.Drawing.Point(8, 72);
			this.coLocation.Name = "coLocation";
			this.coLocation.Size = new System.Drawing.Size(256, 21);
			this.coLocation.TabIndex = 5;
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			
			// 
			// CustomizeDialogNewToolbar
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(272, 135);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																this.coLocation,
																																this.label2,
																																this.cmdCancel,
																																this.cmdOK,
																																this.txtToolbarName,
                                                                                                                                  this.label1});
			this.Font = new Font( "Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)) );
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomizeDialogNewToolbar";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "New Toolbar";
			this.Load += new System.EventHandler(this.CustomizeDialogNewToolbar_Load);
			this.ResumeLayout(false);

		}
		#endregion

		// begin event handlers

		private void CustomizeDialogNewToolbar_Load(object sender, System.EventArgs e)
		{
			// Initialize the controls after the loading of the localized strings 
			// and set the initial text to get a unique name to account for localization.
			this.Text = ResourceStrings.GetString("CustomizeNewToolbarTitle");
			// The designer leaves the box empty and OK disabled, so assigning a non-empty name
			// here fires TextChanged and enables OK.
			this.txtToolbarName.Text = "UltraToolbar";

			// Change txtToolBarName.Text .
			// 
			for (int i = 1; i < 1000; i++)
			{
                // Appends the first number from 1 to 999 that Exists rejects: if "UltraToolbar1"
                // and "UltraToolbar2" exist, the text becomes "UltraToolbar3". If all 999 are
                // taken, the text stays the bare base name.
                if (!this.toolbarsManager.Toolbars.Exists(this.txtToolbarName.Text + i.ToString()))
				{
					this.txtToolbarName.Text += i.ToString();
					break;
				}
			}

			// cmdOK_Click casts SelectedIndex straight to DockedPosition, so reordering these
			// entries changes which position a choice produces.
			this.coLocation.Items.Add(ResourceStrings.GetString("CustomizeLocationDockedTop"));
			this.coLocation.Items.Add(ResourceStrings.GetString("CustomizeLocationDockedBottom"));
			this.coLocation.Items.Add(ResourceStrings.GetString("CustomizeLocationDockedLeft"));
			this.coLocation.Items.Add(ResourceStrings.GetString("CustomizeLocationDockedRight"));
			this.coLocation.Items.Add( ResourceStrings.GetString( "CustomizeLocationFloating" ) );
			// Selecting the first entry keeps SelectedIndex from being -1 when OK casts it.
			this.coLocation.SelectedIndex = 0;
		}

		/// <summary>
		/// The button's DialogResult is already Cancel, so the form reports Cancel when it closes.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// Check whether the toolbar already exists in the collection of
			// toolbars.
			// 
			if (this.toolbarsManager.Toolbars.Exists(this.txtToolbarName.Text))
			{
                // The message is built from a resource string with the rejected name passed in.
                string message = ResourceStrings.GetString("CustomizeDuplicateToolbarMessage", this.txtToolbarName.Text);

				MessageBox.Show(this, message, ResourceStrings.GetString("CustomizeDuplicateToolbarTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// Returning keeps the dialog open so the user can edit the name and try again.
				return;
			}

			// The manager's design-mode flag is passed to the new toolbar.
			UltraToolbar newToolbar = new UltraToolbar(  this.txtToolbarName.Text, toolbarsManager.IsDesignMode );

			newToolbar.DockedPosition = (DockedPosition)this.coLocation.SelectedIndex;
			newToolbar.Text = this.txtToolbarName.Text;

			try
			{
				// The field is assigned only after Add returns, so a throwing Add never leaves a
				// half-added toolbar visible through NewToolbar.
				this.toolbarsManager.Toolbars.Add(newToolbar);
				this.newToolbar = newToolbar;

				// Setting DialogResult on a modal form already ends it; Close then closes it
				// explicitly.
				this.DialogResult = DialogResult.OK;
				
				Close();
			}
			catch
			{
                // Any exception from Add shows this warning and leaves the dialog open with
                // NewToolbar unchanged.
                string message = ResourceStrings.GetString( "CustomizeAddToolbarError", 
                    this.txtToolbarName.Text );

				MessageBox.Show( this, message,
					ResourceStrings.GetString("CustomizeAddToolbarErrorTitle"), 
					MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}
		private void txtToolbarName_TextChanged(object sender, System.EventArgs e)
		{
			// Only an empty name disables OK; a name made of spaces still passes.
			this.cmdOK.Enabled = this.txtToolbarName.Text.Length > 0;
		}
		// end event handlers
        

		internal UltraToolbar NewToolbar
		{
			// Returns null unless OK completed successfully.
			get
			{
				return this.newToolbar;
			}
		}
	}
	#endregion //CustomizeDialogNewToolbar Class
}
