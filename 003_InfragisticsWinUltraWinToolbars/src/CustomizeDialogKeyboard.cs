/*
 * Lets the user view, assign and remove keyboard shortcuts for the tools of an
 * UltraToolbarsManager. On Load it first fills the shortcut combo with every Shortcut enum value,
 * then fills the categories and selects the first one. That selection cascades: the category
 * handler fills the command list and selects its first entry, and the command handler shows that
 * tool's current shortcut and description. Showing the shortcut in turn runs the combo handler,
 * which reports which tool already holds the chosen shortcut. Assign, Remove and Reset All write
 * to each tool's SharedProps and then rerun the command handler so the display matches. Shortcut
 * searches and Reset All walk Tools first, then MergedTools.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Represents the dialog used to customize keyboard shortcuts.
    /// </summary>
    public class CustomizeDialogKeyboard : System.Windows.Forms.Form
    {
        #region Private Variables
        private System.Windows.Forms.ImageList imageList1;
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button cmdResetAll;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.ListBox lstCommands;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ListBox lstCategories;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button cmdAssign;
		private System.Windows.Forms.Button cmdRemove;
		private System.Windows.Forms.ComboBox coShortcut;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblAssignedTo;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private UltraToolbarsManager toolbarsManager = null;
        /// <summary>
        /// Replaced by the constructor argument and passed to PopulateCommandList each time a
        /// category is selected.
        /// </summary>
        private bool designMode = true;
		#endregion Private Variables

		#region Constructors
		/// <summary>
		/// Constructor used to instantiate the Customization Dialog
		/// </summary>
		/// <param name="toolbarsManager">The UltraToolbarsManager containing the tools to customize</param>
		/// <param name="designMode">Flag indicating whether to show built-in tools in the list.</param>
		internal CustomizeDialogKeyboard(UltraToolbarsManager toolbarsManager, bool designMode)
		{
			// Required for Windows Form Designer support
			this.InitializeComponent();

			// Add any constructor code after InitializeComponent call
			this.LoadResources();

			this.toolbarsManager = toolbarsManager;
            this.designMode = designMode;
			this.MaximizeBox = true;							// Turn On For Custom Form		
			this.MinimizeBox = true;							// Turn On For Custom Form
			this.ControlBox = true;
            // InitializeComponent already sets the same frame; together with the next two lines
            // the dialog ends as a fixed dialog with no maximize or minimize buttons.
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;							// Turn Off 
			this.MinimizeBox = false;
		}
        #endregion Constructors

        #region Localization Strings
        /// <summary>
        /// Called from the constructor after InitializeComponent, so resource strings overwrite the
        /// designer's literal texts.
        /// </summary>
        private void LoadResources()
        {
			this.cmdResetAll.Text = ResourceStrings.GetString("CustomizeDlgKbdResetAll");
			this.label1.Text = ResourceStrings.GetString("");
			this.cmdClose.Text = ResourceStrings.GetString("CustomizeLoadSaveCloseButton");
			this.label2.Text = ResourceStrings.GetString("");
			this.label3.Text = ResourceStrings.GetString("");
			this.label4.Text = ResourceStrings.GetString("");
			this.label5.Text = ResourceStrings.GetString("");
			this.cmdAssign.Text = ResourceStrings.GetString("CustomizeDlgKbdAssign");
			this.cmdRemove.Text = ResourceStrings.GetString("CustomizeDlgKbdRemove&Remove");
			// This title lasts only until the form loads; CustomizeDialog_Load replaces it using a
			// different resource key.
			this.Text = ResourceStrings.GetString("CustomizeDlgKbdTitle");
        }
        #endregion Localization Strings

        #region Methods
        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion Methods

		#region Designer Generated Code
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.cmdResetAll = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lstCommands = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lstCategories = new System.Windows.Forms.ListBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.coShortcut = new System.Windows.Forms.ComboBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.cmdAssign = new System.Windows.Forms.Button();
			this.cmdRemove = new System.Windows.Forms.Button();
			this.lblAssignedTo = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// cmdResetAll
			// 
			this.cmdResetAll.Location = new System.Drawing.Point(205, 389);
			this.cmdResetAll.Name = "cmdResetAll";
			this.cmdResetAll.Size = new System.Drawing.Size(87, 22);
			this.cmdResetAll.TabIndex = 10;
			this.cmdResetAll.Text = "Re&set All...";
			this.cmdResetAll.Click += new System.EventHandler(cmdResetAll_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.Location = new System.Drawing.Point(301, 389);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(87, 22);
			this.cmdClose.TabIndex = 11;
			this.cmdClose.Text = "Close";
			this.cmdClose.Click += new System.EventHandler(cmdClose_Click);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(10, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(122, 19);
			this.label1.TabIndex = 0;
			this.label1.Text = "Specify a Command";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(10, 211);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(122, 18);
			this.label2.TabIndex = 5;
			this.label2.Text = "Speci&fy a Shortcut";
			// 
			// lstCommands
			// 
			this.lstCommands.Location = new System.Drawing.Point(188, 51);
			this.lstCommands.Name = "lstCommands";
			this.lstCommands.ScrollAlwaysVisible = true;
			this.lstCommands.Size = new System.Drawing.Size(188, 108);
			this.lstCommands.Sorted = true;
			this.lstCommands.TabIndex = 4;
			this.lstCommands.SelectedIndexChanged += new System.EventHandler(this.lstCommands_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(188, 36);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(150, 20);
			this.label3.TabIndex = 3;
			this.label3.Text = "C&ommands";
			// 
			// lstCategories
			// 
			this.lstCategories.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lstCategories.IntegralHeight = false;
			this.lstCategories.Location = new System.Drawing.Point(19, 51);
			this.lstCategories.Name = "lstCategories";
			this.lstCategories.Size = new System.Drawing.Size(150, 135);
			this.lstCategories.Sorted = true;
			this.lstCategories.TabIndex = 2;
			this.lstCategories.SelectedIndexChanged += new System.EventHandler(this.lstCategories_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(19, 36);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(103, 20);
			this.label4.TabIndex = 1;
			this.label4.Text = "&Categories:";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(10, 299);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(75, 19);
			this.label5.TabIndex = 7;
			this.label5.Text = "Description";
			// 
			// coShortcut
			// 
			this.coShortcut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.coShortcut.Enabled = false;
			this.coShortcut.Location = new System.Drawing.Point(19, 235);
			this.coShortcut.Name = "coShortcut";
			this.coShortcut.Size = new System.Drawing.Size(245, 21);
			this.coShortcut.TabIndex = 6;
			this.coShortcut.SelectedIndexChanged += new System.EventHandler(this.coShortcut_SelectedIndexChanged);
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(19, 327);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(366, 47);
			this.lblDescription.TabIndex = 15;
			// 
			// cmdAssign
			// 
			this.cmdAssign.Enabled = false;
			this.cmdAssign.Location = new System.Drawing.Point(12, 389);
			this.cmdAssign.Name = "cmdAssign";
			this.cmdAssign.Size = new System.Drawing.Size(86, 22);
			this.cmdAssign.TabIndex = 8;
			this.cmdAssign.Text = "&Assign";
			this.cmdAssign.Click += new System.EventHandler(this.cmdAssign_Click);
			// 
			// cmdRemove
			// 
			this.cmdRemove.Enabled = false;
			this.cmdRemove.Location = new System.Drawing.Point(108, 389);
			this.cmdRemove.Name = "cmdRemove";
			this.cmdRemove.Size = new System.Drawing.Size(87, 22);
			this.cmdRemove.TabIndex = 9;
			this.cmdRemove.Text = "&Remove";
			this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
			// 
			// lblAssignedTo
			// 
			this.lblAssignedTo.Location = new System.Drawing.Point(19, 267);
			this.lblAssignedTo.Name = "lblAssignedTo";
			this.lblAssignedTo.Size = new System.Drawing.Size(366, 19);
			this.lblAssignedTo.TabIndex = 16;
			this.lblAssignedTo.Text = "label6";
			// 
			// label6
			// 
			this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label6.Location = new System.Drawing.Point(128, 16);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(256, 2);
			this.label6.TabIndex = 17;
			// 
			// label7
			// 
			this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label7.Location = new System.Drawing.Point(120, 218);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(264, 2);
			this.label7.TabIndex = 17;
			// 
			// label8
			// 
			this.label8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label8.Location = new System.Drawing.Point(88, 307);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(296, 2);
			this.label8.TabIndex = 17;
			// 
			// CustomizeDialogKeyboard
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(397, 421);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label7,
																		  this.label6,
																		  this.lblAssignedTo,
																		  this.lblDescription,
																		  this.coShortcut,
																		  this.lstCommands,
																		  this.label3,
																		  this.lstCategories,
																		  this.label4,
																		  this.label1,
																		  this.cmdClose,
																		  this.cmdResetAll,
																		  this.label2,
																		  this.label5,
																		  this.cmdAssign,
																		  this.cmdRemove,
																		  this.label8});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomizeDialogKeyboard";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Customize Keyboard";
			this.Load += new System.EventHandler(this.CustomizeDialog_Load);
			this.ResumeLayout(false);

        }
		#endregion Designer Generated Code

		#region Event Handlers
        /// <summary>
        /// cmdClose is also the CancelButton with DialogResult Cancel, so a modal ShowDialog
        /// returns Cancel.
        /// </summary>
        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
		private void lstCategories_SelectedIndexChanged(object sender, EventArgs e)
        {
			// SelectedIndex is -1 when nothing is selected; returning keeps Items from being
			// indexed with -1.
			if (this.lstCategories.SelectedIndex < 0)
			{
				return;
			}
			
			// Clears the shortcut, labels and buttons before the command list is refilled, so
			// nothing from the previous command stays visible.
			this.ResetControls();

			this.lstCommands.Items.Clear();

			ToolCategoryItem category = this.lstCategories.Items[this.lstCategories.SelectedIndex] as ToolCategoryItem;

			if (category == null)
			{
				return;
			}

			// Fills lstCommands with the tools for this category, passing designMode through.
			CustomizeDialog.PopulateCommandList(this.toolbarsManager, this.lstCommands, category, this.designMode);

			if (this.lstCommands.Items.Count > 0)
			{
				// Selecting the first command runs lstCommands_SelectedIndexChanged; with an empty
				// list the controls stay reset and disabled.
				this.lstCommands.SelectedIndex = 0;
			}
		}
		private void lstCommands_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Resetting first means a selection without a tool leaves the combo disabled and the
			// description empty.
			this.ResetControls();

			if (this.lstCommands.SelectedIndex > -1)
			{
				ToolListItem item = (this.lstCommands.Items[this.lstCommands.SelectedIndex] as ToolListItem);
				
				if ( item != null && item.Tool != null )
				{
					// ShowShortcut selects the matching combo entry, which runs the combo handler;
					// because that entry equals the tool's own shortcut, the handler leaves Assign
					// disabled.
					this.ShowShortcut(item.Tool.UnderlyingTool.ShortcutResolved);	

					this.lblDescription.Text = item.Tool.CustomizerDescriptionResolved;

					this.coShortcut.Enabled = true;

					// Remove is offered only when the tool resolves to a real shortcut; None means
					// there is nothing to remove.
					if (item.Tool.UnderlyingTool.ShortcutResolved != Shortcut.None)
						this.cmdRemove.Enabled = true;
				}
			}
		}
		
		private void coShortcut_SelectedIndexChanged(object sender, EventArgs e)
		{
            // Cleared up front so every early return below leaves no stale assigned-to text and
            // Assign stays disabled.
            this.lblAssignedTo.Text = string.Empty;
			this.cmdAssign.Enabled = false;

			if (this.lstCommands.SelectedIndex < 0)
				return;


			ToolListItem control = this.lstCommands.Items[this.lstCommands.SelectedIndex] as ToolListItem;
			ShortcutItem selectedItem = (this.coShortcut.Items[this.coShortcut.SelectedIndex] as ShortcutItem);

			if (control == null || selectedItem == null ) 
				return;

			// We don't need to do anything if the current item is None or if the selected
			// item matches the current shortcut.
			if (this.coShortcut.SelectedIndex == 0 || control.Tool.UnderlyingTool.ShortcutResolved == selectedItem.Shortcut)
				return;
			
			// Reached only for a non-None shortcut that differs from the tool's current one, which
			// is the only case where Assign is allowed.
			this.cmdAssign.Enabled = true;

			if ( selectedItem != null && control != null )
			{
				ToolsCollectionBase tools = this.toolbarsManager.Tools;
				
				// Pass 0 scans Tools and pass 1 scans MergedTools; the first tool found holding
				// the shortcut is named in the label and the method returns.
				for (int x = 0; x < 2; x++)
				{
					foreach (ToolBase tool in tools)
					{
						if (tool.UnderlyingTool.ShortcutResolved == selectedItem.Shortcut)
						{
							this.lblAssignedTo.Text = ResourceStrings.GetString("CustomizeKeyboardShortcutAssignedLiteral", tool.UnderlyingTool.CustomizerCaptionResolved);
							return;
						}
					}


					tools = this.toolbarsManager.MergedTools;

				}
			}

            // Reached only when neither collection has a tool with this shortcut; the same format
            // string is filled with the unassigned text.
            this.lblAssignedTo.Text = ResourceStrings.GetString("CustomizeKeyboardShortcutAssignedLiteral", ResourceStrings.GetString("CustomizeKeyboardShortcutUnassignedLiteral"));
		}
		
		private void cmdRemove_Click(object sender, EventArgs e)
		{
			if (this.lstCommands.SelectedIndex > -1)
			{
				ToolListItem commandItem = (this.lstCommands.Items[this.lstCommands.SelectedIndex] as ToolListItem);
				
				if ( commandItem != null && commandItem.Tool != null )
				{
					// Stores None as the tool's customized shortcut; rerunning the command handler
					// then rereads ShortcutResolved and refreshes the combo, labels and buttons.
					commandItem.Tool.UnderlyingTool.SharedProps.CustomizedShortcut = Shortcut.None;

					this.lstCommands_SelectedIndexChanged(this.lstCommands, new EventArgs());
				}
			}
		}
		
		private void cmdAssign_Click(object sender, EventArgs e)
		{
			// Both selections are required because each is used to index its control's Items.
			if (this.lstCommands.SelectedIndex > -1 && this.coShortcut.SelectedIndex > -1)
			{
				ToolListItem item = (this.lstCommands.Items[this.lstCommands.SelectedIndex] as ToolListItem);
				ShortcutItem selectedItem = (this.coShortcut.Items[this.coShortcut.SelectedIndex] as ShortcutItem);
				
				if ( item != null && item.Tool != null && selectedItem != null )
				{
					ToolsCollectionBase tools = this.toolbarsManager.Tools;
					
					// The break exits only the foreach, so at most one holder is cleared in Tools
					// and at most one in MergedTools per assignment.
					for (int x = 0; x < 2; x++)
					{
						foreach (ToolBase tool in tools)
						{
							if (tool.UnderlyingTool.ShortcutResolved == selectedItem.Shortcut)
							{
								// If the tool is customized, clear
								// the customized value since we will
								// not be able to reset that once it is
								// assigned to the new tool.
								if (tool.UnderlyingTool.SharedProps.IsShortcutCustomized)
									tool.UnderlyingTool.SharedProps.InternalClearCustomizedShortcut();

								// Otherwise, clear the shortcut.
								else
								{
									// A holder with no customization is given a customized None,
									// overriding its own shortcut.
									tool.UnderlyingTool.SharedProps.CustomizedShortcut = Shortcut.None;
								}

								break;
							}
						}

						tools = this.toolbarsManager.MergedTools;
					}

					// Set only after the clearing loop; if it were set first, the loop would find
					// this tool holding the shortcut and clear it again.
					item.Tool.UnderlyingTool.SharedProps.CustomizedShortcut = selectedItem.Shortcut;

					// Refreshes the display so the assigned-to label and Remove button reflect the
					// new shortcut.
					this.lstCommands_SelectedIndexChanged(this.lstCommands, new EventArgs());
				}
			}
		}
		
		
		private void cmdResetAll_Click(object sender, EventArgs e)
		{
						
			// Confirm the user intends to reset the keyboard.
			string message = ResourceStrings.GetString("CustomizeConfirmShortcutRemoval");
			// Only OK proceeds; Cancel or closing the box leaves every shortcut untouched.
			DialogResult result = MessageBox.Show(this, message, ResourceStrings.GetString("CustomizeConfirmShortcutRemovalTitle"), 
				MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

			if ( result == DialogResult.OK ) 
			{
				ToolsCollectionBase tools = this.toolbarsManager.Tools;

				// Both collections are walked, and only customized shortcuts are cleared, so tools
				// keep shortcuts that were never customized.
				for (int x = 0; x < 2; x++)
				{
					foreach (ToolBase tool in tools)
					{
						// Only clear the customized shortcut for those
						// tools that have one.
						if (tool.UnderlyingTool.SharedProps.IsShortcutCustomized)
							tool.UnderlyingTool.SharedProps.InternalClearCustomizedShortcut();

					}

					tools = this.toolbarsManager.MergedTools;
				}

				// Reset the current controls
				if (this.lstCommands.SelectedIndex > -1)
				{
					// Refreshes the display only if a command is selected; with no selection the
					// controls are already in their reset state.
					this.lstCommands_SelectedIndexChanged(this.lstCommands, new EventArgs());
				}
			}
		}

        #endregion Event Handlers

        #region Supporting Methods

        private void CustomizeDialog_Load(object sender, System.EventArgs e)
        {
            // Overrides the title that LoadResources set in the constructor.
            this.Text = ResourceStrings.GetString("CustomizeKeyboardTitle");
			this.PopulateControls();
        }

		private void PopulateControls()
		{
			// The combo must be filled first: selecting the first category cascades into
			// ShowShortcut, which searches the combo's items.
			this.PopulateShortcutComboBox();
			this.PopulateCategoriesListBox();
		}
		
		// Populate the categories listbox.
		private void PopulateCategoriesListBox() 
        {
            this.lstCategories.Items.Clear();
            this.lstCommands.Items.Clear();
            CustomizeDialog.PopulateCategories(this.toolbarsManager, this.lstCategories, false, true);
            // Setting index 0 raises lstCategories_SelectedIndexChanged and starts the cascade; it
            // requires at least one category to have been added.
            this.lstCategories.SelectedIndex = 0;
		}

		// Populate the shortcut combobox.
		private void PopulateShortcutComboBox() 
        {
            // Enum.GetValues returns values sorted by their underlying value, so Shortcut.None (0)
            // lands at index 0, which the handlers treat as the no-shortcut entry.
            Array shortcuts = Enum.GetValues(typeof(Shortcut));

            for (int x = 0; x < shortcuts.GetLength(0); x++)
            {
                this.coShortcut.Items.Add(new ShortcutItem((System.Windows.Forms.Shortcut)shortcuts.GetValue(x)));
            }

            this.coShortcut.SelectedIndex = 0;
		}

		private void ResetControls()
		{
            // Index 0 is the None entry added first by PopulateShortcutComboBox.
            this.coShortcut.SelectedIndex = 0;
            this.lblAssignedTo.Text = string.Empty;
			this.lblDescription.Text = string.Empty;

			// Everything is disabled until a command with a tool is selected.
			this.coShortcut.Enabled = this.cmdAssign.Enabled = this.cmdRemove.Enabled = false;
		}

		private void ShowShortcut(Shortcut shortcut)
		{
			for (int l = 0; l < this.coShortcut.Items.Count; l++)
			{
				ShortcutItem item = (this.coShortcut.Items[l] as ShortcutItem);

				if (item != null && item.Shortcut == shortcut)
				{
					// Setting SelectedIndex to its current value raises no SelectedIndexChanged,
					// so the handler is called directly to refresh the assigned-to label and
					// Assign button.
					if (this.coShortcut.SelectedIndex == l)
					{
						// Force the index changed even though we are already
						// on that item.
						this.coShortcut_SelectedIndexChanged(this.coShortcut, new EventArgs());
						return;
					}
					
					this.coShortcut.SelectedIndex = l;
					return;
				}
			}

			// With no matching entry the combo falls back to the None entry.
			this.coShortcut.SelectedIndex = 0;
		}

		#endregion Supporting Methods
    }
}
