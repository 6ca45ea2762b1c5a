/*
 * Shows a ListTool's items in a list box so the user can pick one. The Load handler fills the list
 * in ListToolItems order, so a row index equals an item index. OK, or a double-click, writes that
 * index to the tool's SelectedItemIndex and closes the dialog. Close leaves the tool unchanged. OK
 * stays disabled until a row is selected.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Dialogbox for providing users with more Tools from a ListTool
	/// </summary>
	internal class MoreItemsDialog : System.Windows.Forms.Form
	{

		private Container components = null;
		private Button cmdClose;
		private Button cmdOK;
		private ListBox lstItems;
		private UltraToolbarsManager toolManager = null;
		private ListTool tool = null;

		internal MoreItemsDialog( UltraToolbarsManager toolbarsManager, ListTool listTool)
		{
			InitializeComponent();

			this.cmdClose.Text = ResourceStrings.GetString("MoreItemsDlgClose");
			this.cmdOK.Text = ResourceStrings.GetString("MoreItemsDlgTitleOK");
			this.Text = ResourceStrings.GetString("MoreItemsDlgTitle");

			toolManager = toolbarsManager;
			tool = listTool;

			// ControlBox is turned on here, overriding the designer's false, so the title bar gets
			// a close box; the maximize and minimize boxes still end up off because of the
			// assignments that follow.
			this.MaximizeBox = true;
			this.MinimizeBox = true;	
			this.ControlBox = true;	
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;	

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmdClose = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.lstItems = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.Location = new System.Drawing.Point(296, 40);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(80, 23);
			this.cmdClose.TabIndex = 2;
			this.cmdClose.Text = "&Close";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.Enabled = false;
			this.cmdOK.Location = new System.Drawing.Point(296, 11);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(80, 23);
			this.cmdOK.TabIndex = 1;
			this.cmdOK.Text = "&OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// lstItems
			// 
			this.lstItems.IntegralHeight = false;
			this.lstItems.Location = new System.Drawing.Point(10, 11);
			this.lstItems.Name = "lstItems";
			this.lstItems.Size = new System.Drawing.Size(278, 197);
			this.lstItems.TabIndex = 0;
			this.lstItems.DoubleClick += new System.EventHandler(this.lstItems_DoubleClick);
			this.lstItems.SelectedIndexChanged += new System.EventHandler(this.lstItems_SelectedIndexChanged);
			// 
			// MoreItemsDialog
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(384, 217);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lstItems,
																		  this.cmdClose,
																		  this.cmdOK});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MoreItemsDialog";
			this.Text = "More Items...";
			this.Load += new System.EventHandler(this.MoreItemsDialog_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void MoreItemsDialog_Load(object sender, System.EventArgs e)
		{
			this.PopulateDialog();
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// Rows were added in ListToolItems order, so the selected row index is the item index;
			// for example the third row sets SelectedItemIndex to 2.
			tool.SelectedItemIndex = this.lstItems.SelectedIndex;
			this.Close();
		}

		private void lstItems_SelectedIndexChanged (object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, which keeps OK disabled.
			this.cmdOK.Enabled = ( lstItems.SelectedIndex > -1);
		}

		private void lstItems_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click takes the same path as OK, so it both selects the item and closes the
			// dialog.
			this.cmdOK_Click( this.cmdOK, new EventArgs() );
		}

		private void PopulateDialog( )
		{
			// The caption comes from the tool's MoreItemsText, replacing the resource string set
			// in the constructor.
			this.Text = tool.MoreItemsText;

			foreach (ListToolItem item in tool.ListToolItems )
				lstItems.Items.Add( item.Text);
		}
	}
}
