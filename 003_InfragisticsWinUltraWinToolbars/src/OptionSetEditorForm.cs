/*
 * Shows the option sets of an UltraToolbarsManager in a two-column list view (name and
 * allow-all-up flag). The user can add a set by name from the panel below the list, or remove the
 * selected set with the context menu or the Delete key. The constructor localizes captions and
 * then fills the list, preselecting an existing key. Each add or remove changes the manager's
 * OptionSets collection first and then mirrors the change in the list view, so both stay in step.
 * A left click in the list, Enter outside the add panel, or Close shuts the form, and
 * SelectedOptionSet reports the current selection.
 */
#region Using directives
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

#endregion
namespace Infragistics.Win.UltraWinToolbars
{
	internal class OptionSetEditorForm : System.Windows.Forms.Form
	{
		#region Private Members
		private System.Windows.Forms.Button cmdNew;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colAllowAllUp;
		private System.Windows.Forms.ListView lvOptionSets;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chAllowAllUp;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Panel pnlAddNew;
		private System.Windows.Forms.Button cmdEnter;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.MenuItem miRemoveOptionSet;
		private System.ComponentModel.Container components = null;
		private UltraToolbarsManager manager = null;
		#endregion // Private Members

		/// <summary>
		/// InitializeComponent must run first, because the localized captions overwrite its
		/// defaults. The manager must also be stored before LoadOptionSets, which enumerates
		/// manager.OptionSets.
		/// </summary>
		internal OptionSetEditorForm(UltraToolbarsManager ultraToolbarsManager, string existingOptionSet)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.cmdNew.Text			= Shared.ResourceStrings.GetString("OptionSetTypeEditFrmAddNew");	
			this.cmdClose.Text			= Shared.ResourceStrings.GetString("OptionSetTypeEditFrmClose");
			this.colName.Text			= Shared.ResourceStrings.GetString("OptionSetTypeEditFrmNameColHeader");
			this.colAllowAllUp.Text		= Shared.ResourceStrings.GetString("OptionSetTypeEditFrmAllowAllUpNoSpace");
			this.chAllowAllUp.Text		= Shared.ResourceStrings.GetString("OptionSetTypeEditFrmAllowAllUp");
			this.label1.Text			= Shared.ResourceStrings.GetString("OptionSetTypeEditFrmName");
			this.cmdEnter.Text			= Shared.ResourceStrings.GetString("OptionSetTypeEditFrmEnter");

			this.manager = ultraToolbarsManager;
			this.LoadOptionSets(existingOptionSet);
		}

		#region IDisposable Implementation
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( this.components != null )
				{
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion IDisposable Implementation
	
		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmdNew				= new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.lvOptionSets = new System.Windows.Forms.ListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colAllowAllUp = new System.Windows.Forms.ColumnHeader();
			this.chAllowAllUp		= new System.Windows.Forms.CheckBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.pnlAddNew = new System.Windows.Forms.Panel();
			this.cmdEnter			= new System.Windows.Forms.Button();
			this.label2				= new System.Windows.Forms.Label();
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.miRemoveOptionSet = new System.Windows.Forms.MenuItem();
			this.pnlAddNew.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdNew
			// 
			this.cmdNew.Enabled = false;
			this.cmdNew.Location = new System.Drawing.Point(8, 48);
			this.cmdNew.Name = "cmdNew";
			this.cmdNew.Size = new System.Drawing.Size(160, 24);
			this.cmdNew.TabIndex = 4;
			this.cmdNew.Text = "&Add New Option Set";
			this.cmdNew.Click += new System.EventHandler(this.cmdNew_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdClose.Location = new System.Drawing.Point(128, 240);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(80, 24);
			this.cmdClose.TabIndex = 1;
			this.cmdClose.TabStop = false;
			this.cmdClose.Text = "Close";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// lvOptionSets
			// 
			this.lvOptionSets.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																			 this.colName,
																			 this.colAllowAllUp});
			this.lvOptionSets.ContextMenu = this.contextMenu;
			this.lvOptionSets.FullRowSelect = true;
			this.lvOptionSets.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvOptionSets.HideSelection = false;
			this.lvOptionSets.Location = new System.Drawing.Point(8, 8);
			this.lvOptionSets.MultiSelect = false;
			this.lvOptionSets.Name = "lvOptionSets";
			this.lvOptionSets.Size = new System.Drawing.Size(176, 96);
			this.lvOptionSets.TabIndex = 0;
			this.lvOptionSets.View = System.Windows.Forms.View.Details;
			this.lvOptionSets.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvOptionSets_MouseUp);
			this.lvOptionSets.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvOptionSets_KeyUp);
			// 
			// colName
			// 
			this.colName.Text = "Name";
			this.colName.Width = 105;
			// 
			// colAllowAllUp
			// 
			this.colAllowAllUp.Text = "AllowAllUp";
			this.colAllowAllUp.Width = 71;
			// 
			// chAllowAllUp
			// 
			this.chAllowAllUp.Checked = true;
			this.chAllowAllUp.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chAllowAllUp.Enabled = false;
			this.chAllowAllUp.Location = new System.Drawing.Point(94, 21);
			this.chAllowAllUp.Name = "chAllowAllUp";
			this.chAllowAllUp.Size = new System.Drawing.Size(88, 16);
			this.chAllowAllUp.TabIndex = 3;
			this.chAllowAllUp.Text = "Allow All &Up";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(8, 19);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(78, 20);
			this.txtName.TabIndex = 2;
			this.txtName.Text = "";
			this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "&Name";
			// 
			// pnlAddNew
			// 
			this.pnlAddNew.BackColor = System.Drawing.SystemColors.Control;
			this.pnlAddNew.Controls.AddRange(new System.Windows.Forms.Control[] {
																			this.chAllowAllUp,
																			this.cmdNew,
																			this.txtName,
																			this.label1});
			this.pnlAddNew.Location = new System.Drawing.Point(8, 120);
			this.pnlAddNew.Name = "pnlAddNew";
			this.pnlAddNew.Size = new System.Drawing.Size(176, 80);
			this.pnlAddNew.TabIndex = 7;
			// 
			// cmdEnter
			// 
			this.cmdEnter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdEnter.Location = new System.Drawing.Point(16, 240);
			this.cmdEnter.Name = "cmdEnter";
			this.cmdEnter.Size = new System.Drawing.Size(88, 24);
			this.cmdEnter.TabIndex = 8;
			this.cmdEnter.TabStop = false;
			this.cmdEnter.Text = "Enter";
			this.cmdEnter.Click += new System.EventHandler(this.cmdEnter_Click);
			// 
			// label2
			// 
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label2.Location = new System.Drawing.Point(0, 112);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(192, 1);
			this.label2.TabIndex = 9;
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																			   this.miRemoveOptionSet});
			this.contextMenu.Popup += new System.EventHandler(this.contextMenu_Popup);
			// 
			// miRemoveOptionSet
			// 
			this.miRemoveOptionSet.Index = 0;
			this.miRemoveOptionSet.Text = "Remove OptionSet...";
			this.miRemoveOptionSet.Click += new System.EventHandler(this.miRemoveOptionSet_Click);
			// 
			// OptionSetTypeEditorForm
			// 
			this.AcceptButton = this.cmdEnter;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(192, 208);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		this.label2,
																		this.cmdEnter,
																		this.pnlAddNew,
																		this.lvOptionSets,
																		this.cmdClose});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximumSize = new System.Drawing.Size(192, 208);
			this.Name = "OptionSetTypeEditorForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.OptionSetTypeEditorForm_Load);
			this.pnlAddNew.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion InitializeComponent

		#region Internal Utilities
		internal string SelectedOptionSet
		{
			get
			{
				// MultiSelect is false, so at most one index is selected and index 0 is that row.
				// With no selection the result is String.Empty.
				if( this.lvOptionSets.SelectedIndices.Count < 1 )
				{
					return String.Empty;
				}
				else
				{
					return this.lvOptionSets.Items[this.lvOptionSets.SelectedIndices[0]].Text;
				}
			}
		}
		#endregion Internal Utilities

		#region Private Methods
		private void AddOptionSet()
		{
			// The empty name and an existing key each show a warning and refocus the name box,
			// leaving the collection untouched.
			if ( this.txtName.Text == string.Empty || this.txtName.Text == "" ) 				
			{
				string			message = Shared.ResourceStrings.GetString("OptionSetEditorNameError");
				System.Windows.Forms.MessageBox.Show(this,
					message,Shared.ResourceStrings.GetString("OptionSetEditorNameErrorTitle"),
					System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Warning);
				this.txtName.Focus();	
			}else if (this.manager.OptionSets.Exists(this.txtName.Text))
			{
				string			message = Shared.ResourceStrings.GetString("OptionSetEditorNameExistsError", new object[] { this.txtName.Text });
				System.Windows.Forms.MessageBox.Show(this,message,
					Shared.ResourceStrings.GetString("OptionSetEditorNameExistsErrorTitle"),
					System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Warning);
				this.txtName.Focus();
			}
			else
			{
				// If Add throws, the error box appears and the method returns before touching the
				// list view, so no row is shown for a set that was not added.
				try
				{
					this.manager.OptionSets.Add(this.chAllowAllUp.Checked, this.txtName.Text);
				}
				catch
				{
                    string message = Shared.ResourceStrings.GetString("OptionSetEditorAddError");
					System.Windows.Forms.MessageBox.Show(this,message, Shared.ResourceStrings.GetString("OptionSetEditorAddErrorTitle"),
                        MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error);
					this.txtName.Focus();
					return;
				}
				
				// The new row is selected and scrolled into view. Clearing the text then raises
				// TextChanged, which disables cmdNew and the checkbox again.
				ListViewItem 	item = this.lvOptionSets.Items.Add(this.txtName.Text);
				item.SubItems.Add(this.chAllowAllUp.Checked.ToString());
				item.Selected = true;
				this.lvOptionSets.EnsureVisible(item.Index);
				this.txtName.Text="";
			}
		}

		/// <summary>
		/// Each channel is lowered by i and clamped at 0. For example, (240,240,240) with i=20
		/// gives (220,220,220), and a channel of 10 becomes 0. The three-argument FromArgb yields
		/// an opaque color.
		/// </summary>
		private Color GetDarkerColor( Color c, int i )
		{
			return Color.FromArgb(
				Math.Max(c.R - i, 0),
				Math.Max(c.G - i, 0),
				Math.Max(c.B - i, 0));
		}

		private void LoadOptionSets( string selectedKey )
		{
			this.lvOptionSets.BeginUpdate();

			try
			{
                foreach (OptionSet os in this.manager.OptionSets)
				{
					ListViewItem item = this.lvOptionSets.Items.Add(os.Key);
					item.SubItems.Add( os.AllowAllUp.ToString() );
					// Only the row whose key equals selectedKey is selected. An empty key selects
					// nothing.
					if ( selectedKey != string.Empty && selectedKey == os.Key )
					{
						item.Selected = true;
					}
				}

				// Rows are added in collection order, then sorted ascending by the key text.
				this.lvOptionSets.Sorting = SortOrder.Ascending;
				this.lvOptionSets.Sort();
			}
			finally
			{
				// Any exception from EndUpdate is swallowed, so it cannot replace an exception
				// already leaving the try block.
				try
				{
					this.lvOptionSets.EndUpdate();
				}
				catch{}
			}
		}

		private void doOptionSetRemove()
		{
			// Exactly one selected row is required, matching the condition that enables the
			// context menu item.
			if ( this.lvOptionSets.SelectedItems.Count != 1 )
				return;

			string		message = Shared.ResourceStrings.GetString("OptionSetEditorConfirmDelete", new object[] { this.lvOptionSets.SelectedItems[0].Text });
			DialogResult result = System.Windows.Forms.MessageBox.Show(this,message,Shared.ResourceStrings.GetString("OptionSetEditorConfirmDeleteTitle"),
				System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question	);
			if ( result == DialogResult.OK )
			{
				// The set is looked up by the row's key and removed from the manager before the
				// row is deleted.
				this.manager.OptionSets.Remove(this.manager.OptionSets[this.lvOptionSets.SelectedItems[0].Text]);

				int index = this.lvOptionSets.SelectedIndices[0];
				this.lvOptionSets.Items.RemoveAt( this.lvOptionSets.SelectedIndices[0] );
				// Selection moves to the row that now holds the removed index, or to the last row
				// if the removed row was last. For example, removing index 2 of 3 leaves a count
				// of 2; 3 <= 2 fails, so index 1 is selected.
				if ( index + 1 <= this.lvOptionSets.Items.Count )
				{
					this.lvOptionSets.Items[index].Selected = true;
				}
				else if ( this.lvOptionSets.Items.Count > 0 )
				{
					this.lvOptionSets.Items[this.lvOptionSets.Items.Count - 1].Selected = true;
				}
			}	
		}
		#endregion // Private Methods

		#region Events
		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void OptionSetTypeEditorForm_Load(object sender, System.EventArgs e)
		{
			// The second column is widened to fill whatever client width the first column leaves.
			this.lvOptionSets.Columns[1].Width = 
				this.lvOptionSets.ClientRectangle.Width - this.lvOptionSets.Columns[0].Width;
			this.pnlAddNew.BackColor = this.GetDarkerColor( this.pnlAddNew.BackColor , 20 );

			// With no option sets to pick, focus goes straight to the name box.
			if ( this.lvOptionSets.Items.Count < 1 )
			{
				this.txtName.Focus();
			}

			this.miRemoveOptionSet.Text = Shared.ResourceStrings.GetString("RemoveOptionSetContextMenuItem");
		}

		private void cmdNew_Click(object sender, System.EventArgs e)
		{
			this.AddOptionSet();
		}
	
		private void lvOptionSets_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A left click commits the selection and closes the editor; a right click opens the context menu.
			if ( e.Button == MouseButtons.Left )
			{
				// Close on left click.
				//
				this.Close();
			}
		}

		private void cmdEnter_Click(object sender, System.EventArgs e)
		{
			// Enter adds a set only while focus is inside the add panel and a name is typed.
			// Otherwise it closes the form.
			if ( this.txtName.Focused || this.chAllowAllUp.Focused || this.cmdNew.Focused )
			{
				if ( this.txtName.Text.ToString().Length > 0 )
				{
					this.AddOptionSet();
					return;
				}
			}
			this.Close();
		}

		private void txtName_TextChanged(object sender, System.EventArgs e)
		{
			// The add button and the checkbox are enabled together, and only while the name is
			// non-empty.
			this.cmdNew.Enabled = 
				this.chAllowAllUp.Enabled =
				this.txtName.Text.ToString().Length > 0;
		}

		private void contextMenu_Popup(object sender, System.EventArgs e)
		{
			this.miRemoveOptionSet.Enabled = this.lvOptionSets.SelectedItems.Count == 1;
		}

		private void miRemoveOptionSet_Click(object sender, System.EventArgs e)
		{
			this.doOptionSetRemove();
		}

		private void lvOptionSets_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The Delete key uses the same confirmation and removal path as the context menu.
			if ( e.KeyCode == Keys.Delete )
			{
				this.doOptionSetRemove();
			}
		}
		#endregion // Events
	}
}
