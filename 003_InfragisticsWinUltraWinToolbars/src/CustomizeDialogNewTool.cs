/*
 * Lets the user build a new toolbar tool by choosing a type, key, caption, customizer caption and
 * category, then adds it to the toolbars manager's Tools collection. On Load it fills the type
 * list and preselects the type last added, which is held in a static field shared by every
 * instance. It then fills the category list from the existing tools and proposes a unique key and
 * caption. Caption edits are copied into the key until the user types in the key box. Keypresses
 * in either box also stop a type change from overwriting the user's text. After a successful add,
 * the tool is activated in the parent customize dialog and the fields reset for the next tool.
 */
using System;

using System.Drawing;
using System.ComponentModel;

using Infragistics.Win;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Summary description for CustomizeDialogNewTool.
	/// </summary>
	public class CustomizeDialogNewTool : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label xlbl_Caption;
		private System.Windows.Forms.Label xlbl_ToolType;
		private System.Windows.Forms.ImageList ats_Images;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox xcbo_ToolType;
		private System.Windows.Forms.Label xlbl_Key;
		private System.Windows.Forms.TextBox xtxt_ToolKey;
		private System.Windows.Forms.ComboBox xcbo_Category;
		private System.Windows.Forms.Label xlbl_Category;
		private System.Windows.Forms.Label xlbl_CustomizerCaption;
		private System.Windows.Forms.TextBox xtxt_ToolCaption;
		private System.Windows.Forms.TextBox xtxt_ToolCustomizerCaption;
		private System.Windows.Forms.Button xcmd_Add;
		private System.Windows.Forms.Label xl_Line;
		private System.Windows.Forms.Button xcmd_Close;

		/// <summary>
		/// Must be set before Load: its Tools collection is searched for duplicates and unique
		/// names, scanned for categories, and receives the new tool.
		/// </summary>
		private UltraToolbarsManager mr_Tools = null;
		/// <summary>
		/// After each successful add, ActivateTool is called on this dialog with the new tool.
		/// </summary>
		private Infragistics.Win.UltraWinToolbars.CustomizeDialog md_customizeDialog = null;
		/// <summary>
		/// Category to preselect, matched case-insensitively; empty selects the empty-category
		/// entry at index 0, and a name with no match leaves the selection unset.
		/// </summary>
		private string ms_DefaultCategory = String.Empty;
		/// <summary>
		/// Static, so it outlives the dialog and is shared by all instances; after each add it
		/// holds the added tool's type so the next dialog opens on that type.
		/// </summary>
		private static System.Type mtype_ToolsType = typeof(Infragistics.Win.UltraWinToolbars.ButtonTool);

		/// <summary>
		/// Set by any keypress in the key box; from then on caption edits no longer overwrite the
		/// key.
		/// </summary>
		private bool ib_keyPressed = false;
		/// <summary>
		/// Together with ib_keyPressed this makes up TextChangedByUser, which stops a type change
		/// from regenerating the fields.
		/// </summary>
		private bool ib_captionKeyPressed = false;
	
		internal CustomizeDialogNewTool(  
			UltraToolbarsManager toolbarsManager, 
			Infragistics.Win.UltraWinToolbars.CustomizeDialog customizeDialog, 
			string defaultCategory ) : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must follow InitializeComponent, because it assigns text to the controls created
			// there.
			InitializeResources();

			this.mr_Tools = toolbarsManager;
			this.md_customizeDialog = customizeDialog;
			this.ms_DefaultCategory = defaultCategory;

			// Net effect against the designer settings: the control box becomes visible, while
			// maximize and minimize stay off and the border stays fixed.
			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.ControlBox = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
		}

		private void InitializeResources()
		{
			this.xlbl_Caption.Text = ResourceStrings.GetString("CustomizeDlgNewToolCaption");
			this.xcmd_Add.Text = ResourceStrings.GetString("CustomizeDlgNewToolAdd");
			this.xcmd_Close.Text = ResourceStrings.GetString("CustomizeLoadSaveCloseButton");
			xlbl_ToolType.Text = ResourceStrings.GetString("CustomizeDlgNewToolType");
			xlbl_Key.Text = ResourceStrings.GetString("CustomizeDlgNewToolKey");
			xlbl_Category.Text = ResourceStrings.GetString("CustomizeDlgNewToolCategory");
			xlbl_CustomizerCaption.Text = ResourceStrings.GetString("CustomizeDlgNewToolCustomizerCaption");
			this.Text = ResourceStrings.GetString("CustomizeDlgNewToolTitle");
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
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
			this.components = new System.ComponentModel.Container();
			this.xlbl_Caption = new System.Windows.Forms.Label();
			this.xtxt_ToolCaption = new System.Windows.Forms.TextBox();
			this.xcmd_Add = new System.Windows.Forms.Button();
			this.xcmd_Close = new System.Windows.Forms.Button();
			this.xlbl_ToolType = new System.Windows.Forms.Label();
			this.xcbo_ToolType = new System.Windows.Forms.ComboBox();
			this.ats_Images = new System.Windows.Forms.ImageList(this.components);
			this.xlbl_Key = new System.Windows.Forms.Label();
			this.xtxt_ToolKey = new System.Windows.Forms.TextBox();
			this.xcbo_Category = new System.Windows.Forms.ComboBox();
			this.xlbl_Category = new System.Windows.Forms.Label();
			this.xlbl_CustomizerCaption = new System.Windows.Forms.Label();
			this.xtxt_ToolCustomizerCaption = new System.Windows.Forms.TextBox();
			this.xl_Line = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// xlbl_Caption
			// 
			this.xlbl_Caption.Location = new System.Drawing.Point(8, 53);
			this.xlbl_Caption.Name = "label1";
			this.xlbl_Caption.Size = new System.Drawing.Size(112, 16);
			this.xlbl_Caption.TabIndex = 2;
			this.xlbl_Caption.Text = "Ca&ption";
			// 
			// xtxt_ToolCaption
			// 
			this.xtxt_ToolCaption.Location = new System.Drawing.Point(8, 69);
			this.xtxt_ToolCaption.Name = "txtToolCaption";
			this.xtxt_ToolCaption.Size = new System.Drawing.Size(256, 21);
			this.xtxt_ToolCaption.TabIndex = 3;
			this.xtxt_ToolCaption.Text = "";
			this.xtxt_ToolCaption.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.xtxt_ToolCaption_KeyPress);
			this.xtxt_ToolCaption.TextChanged += new System.EventHandler(this.xtxt_ToolCaption_TextChanged);
			// 
			// xcmd_Add
			// 
			this.xcmd_Add.Enabled = false;
			this.xcmd_Add.Location = new System.Drawing.Point(112, 213);
			this.xcmd_Add.Name = "cmdAdd";
			this.xcmd_Add.Size = new System.Drawing.Size(71, 24);
			this.xcmd_Add.TabIndex = 10;
			this.xcmd_Add.Text = "Add";
			this.xcmd_Add.Click += new System.EventHandler(this.xcmd_Add_Click);
			// 
			// xcmd_Close
			// 
			this.xcmd_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.xcmd_Close.Location = new System.Drawing.Point(192, 213);
			this.xcmd_Close.Name = "cmdClose";
			this.xcmd_Close.Size = new System.Drawing.Size(71, 24);
			this.xcmd_Close.TabIndex = 11;
			this.xcmd_Close.Text = "Close";
			this.xcmd_Close.Click += new System.EventHandler(this.xcmd_Close_Click);
			// 
			// xlbl_ToolType
			// 
			this.xlbl_ToolType.Location = new System.Drawing.Point(7, 10);
			this.xlbl_ToolType.Name = "label2";
			this.xlbl_ToolType.Size = new System.Drawing.Size(80, 16);
			this.xlbl_ToolType.TabIndex = 0;
			this.xlbl_ToolType.Text = "Tool &Type";
			// 
			// xcbo_ToolType
			// 
			this.xcbo_ToolType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.xcbo_ToolType.Location = new System.Drawing.Point(8, 24);
			this.xcbo_ToolType.Name = "coType";
			this.xcbo_ToolType.Size = new System.Drawing.Size(256, 21);
			this.xcbo_ToolType.TabIndex = 1;
			this.xcbo_ToolType.SelectedIndexChanged += new System.EventHandler(this.xcbo_ToolType_SelectedIndexChanged);
			// 
			// ats_Images
			// 
			this.ats_Images.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.ats_Images.ImageSize = new System.Drawing.Size(16, 16);
			this.ats_Images.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// xlbl_Key
			// 
			this.xlbl_Key.Location = new System.Drawing.Point(8, 115);
			this.xlbl_Key.Name = "label3";
			this.xlbl_Key.Size = new System.Drawing.Size(112, 16);
			this.xlbl_Key.TabIndex = 4;
			this.xlbl_Key.Text = "&Key";
			// 
			// xtxt_ToolKey
			// 
			this.xtxt_ToolKey.Location = new System.Drawing.Point(8, 131);
			this.xtxt_ToolKey.Name = "txtToolKey";
			this.xtxt_ToolKey.Size = new System.Drawing.Size(120, 21);
			this.xtxt_ToolKey.TabIndex = 5;
			this.xtxt_ToolKey.Text = "";
			this.xtxt_ToolKey.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.xtxt_ToolKey_KeyPress);
			this.xtxt_ToolKey.TextChanged += new System.EventHandler(this.xtxt_ToolKey_TextChanged);
			// 
			// xcbo_Category
			// 
			this.xcbo_Category.Location = new System.Drawing.Point(8, 179);
			this.xcbo_Category.Name = "coCategory";
			this.xcbo_Category.Size = new System.Drawing.Size(256, 21);
			this.xcbo_Category.TabIndex = 9;
			// 
			// xlbl_Category
			// 
			this.xlbl_Category.Location = new System.Drawing.Point(7, 163);
			this.xlbl_Category.Name = "label5";
			this.xlbl_Category.Size = new System.Drawing.Size(184, 16);
			this.xlbl_Category.TabIndex = 8;
			this.xlbl_Category.Text = "&Category";
			// 
			// xlbl_CustomizerCaption
			// 
			this.xlbl_CustomizerCaption.Location = new System.Drawing.Point(144, 115);
			this.xlbl_CustomizerCaption.Name = "label4";
			this.xlbl_CustomizerCaption.Size = new System.Drawing.Size(112, 16);
			this.xlbl_CustomizerCaption.TabIndex = 6;
			this.xlbl_CustomizerCaption.Text = "C&ustomizer Caption";
			// 
			// xtxt_ToolCustomizerCaption
			// 
			this.xtxt_ToolCustomizerCaption.Location = new System.Drawing.Point(144, 131);
			this.xtxt_ToolCustomizerCaption.Name = "txtToolCustomizerCaption";
			this.xtxt_ToolCustomizerCaption.Size = new System.Drawing.Size(120, 21);
			this.xtxt_ToolCustomizerCaption.TabIndex = 7;
			this.xtxt_ToolCustomizerCaption.Text = "";
			// 
			// xl_Line
			// 
			this.xl_Line.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.xl_Line.Location = new System.Drawing.Point(8, 104);
			this.xl_Line.Name = "label6";
			this.xl_Line.Size = new System.Drawing.Size(256, 2);
			this.xl_Line.TabIndex = 12;
			// 
			// CustomizeDialogNewTool
			// 
			this.AcceptButton = this.xcmd_Add;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.xcmd_Close;
			this.ClientSize = new System.Drawing.Size(272, 245);
			this.ControlBox = false;
			this.Controls.Add(this.xl_Line);
			this.Controls.Add(this.xcbo_Category);
			this.Controls.Add(this.xcbo_ToolType);
			this.Controls.Add(this.xcmd_Close);
			this.Controls.Add(this.xcmd_Add);
			this.Controls.Add(this.xtxt_ToolCaption);
			this.Controls.Add(this.xtxt_ToolKey);
			this.Controls.Add(this.xlbl_Category);
			this.Controls.Add(this.xlbl_Caption);
			this.Controls.Add(this.xlbl_Key);
			this.Controls.Add(this.xlbl_ToolType);
			this.Controls.Add(this.xlbl_CustomizerCaption);
			this.Controls.Add(this.xtxt_ToolCustomizerCaption);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomizeDialogNewTool";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Tool";
			this.Load += new System.EventHandler(this.CustomizeDialogNewTool_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region Methods

		#region Event Handlers
		
		private void CustomizeDialogNewTool_Load(object sender, System.EventArgs e)
		{
			this.Text = ResourceStrings.GetString("CustomizeNewToolTitle");

			// Types must be filled before InitializeToolAttributes, which reads SelectedIndex;
			// setting that index in InitializeToolTypes also raises SelectedIndexChanged, which
			// already generates the attributes once.
			this.InitializeToolTypes();
			this.InitializeCategories();
			this.InitializeToolAttributes();
		}
		
		private void xcmd_Close_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void xcmd_Add_Click(object sender, System.EventArgs e)
		{
			string errorMessage;
			// A duplicate key shows a warning and returns, so the dialog stays open with the
			// fields unchanged.
			if (this.mr_Tools.Tools.Exists(xtxt_ToolKey.Text))
			{
				errorMessage = ResourceStrings.GetString("CustomizeDuplicateToolMessage", xtxt_ToolKey.Text);
				MessageBox.Show(this, errorMessage, ResourceStrings.GetString("CustomizeDuplicateToolTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// The new tool's class comes from the type combo's selected index, and its key is the
			// key box text.
			ToolBase tool = this.CreateTool();
			tool.SharedProps.Caption = xtxt_ToolCaption.Text;
			tool.SharedProps.CustomizerCaption = xtxt_ToolCustomizerCaption.Text;
			// Choosing the empty-category literal leaves the tool's Category untouched.
			if (xcbo_Category.Text != ResourceStrings.GetString("CustomizeEmptyCategoryLiteral"))
				tool.SharedProps.Category = xcbo_Category.Text;

			// Any exception from adding or activating is reported as an add error, and the fields
			// are left as typed.
			try
			{
				this.mr_Tools.Tools.Add(tool);
				this.md_customizeDialog.ActivateTool(tool, System.Drawing.Point.Empty);
				// Remembered in the static field so later dialogs preselect this type.
				mtype_ToolsType = tool.GetType();
				// Flags are cleared before the fields are regenerated, so the new generated
				// caption is again mirrored into the key.
				ResetTextChangedFlags();
				InitializeToolAttributes();
				xtxt_ToolCaption.Focus();
				xtxt_ToolCaption.SelectAll();
			}
			catch 
			{
				errorMessage = ResourceStrings.GetString("CustomizeAddToolError", xtxt_ToolKey.Text);
				MessageBox.Show(this, errorMessage, ResourceStrings.GetString("CustomizeAddToolErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void xtxt_ToolKey_TextChanged(object sender, System.EventArgs e)
		{
			// Add is enabled only while the key is non-empty; it starts disabled and is enabled
			// once a generated key is written.
			this.xcmd_Add.Enabled = this.xtxt_ToolKey.Text.Length > 0;
		}

		private void xtxt_ToolKey_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			ib_keyPressed = true;
		}

		private void xtxt_ToolCaption_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			ib_captionKeyPressed = true;
		}

		private void xtxt_ToolCaption_TextChanged(object sender, System.EventArgs e)
		{
			// Programmatic caption changes pass through here too. Example: typing "&Save" with no
			// key keypress sets the key to "Save".
			if (ib_keyPressed == false) 
				this.xtxt_ToolKey.Text = this.xtxt_ToolCaption.Text.Replace("&", String.Empty);
		}

		private void xcbo_ToolType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Key and caption are regenerated only while the user has typed in neither box.
			if (this.TextChangedByUser == false)
				this.InitializeToolAttributes();
		}

		#endregion

		#region Utility

		private ToolBase CreateTool()
		{
			// The indices must follow the item order in InitializeToolTypes and
			// InitializeToolAttributes; an index of -1 or past 11 returns null.
			switch (xcbo_ToolType.SelectedIndex) 
			{
				case (0):
					return new ButtonTool(xtxt_ToolKey.Text);
				case (1):
					return new ComboBoxTool(xtxt_ToolKey.Text);
				case (2):
					return new ControlContainerTool(xtxt_ToolKey.Text);
				case (3):
					return new FontListTool(xtxt_ToolKey.Text);
				case (4):
					return new LabelTool(xtxt_ToolKey.Text);
				case (5):
					return new ListTool(xtxt_ToolKey.Text);
				case (6):
					return new MdiWindowListTool(xtxt_ToolKey.Text);
				case (7):
					return new PopupColorPickerTool(xtxt_ToolKey.Text);
				case (8):
					return new PopupControlContainerTool(xtxt_ToolKey.Text);
				case (9):
					return new PopupMenuTool(xtxt_ToolKey.Text);
				case (10):
					return new StateButtonTool(xtxt_ToolKey.Text);
				case (11):
					return new TextBoxTool(xtxt_ToolKey.Text);		
				default:
					return null;
			}
		}

		private string GetUniqueToolName(string root)
		{
			// Tries root1 through root999 and returns the first unused name. Example: with
			// ButtonTool1 and ButtonTool2 present, the result is ButtonTool3.
			for (int i = 1; i < 1000; i++)
			{
				if (this.mr_Tools.Tools.Exists(root + i.ToString()) == false)
					return root + i.ToString();
			}

			// When all 999 names are taken, a warning is shown and an empty string is returned,
			// which leaves the Add button disabled.
			string errorMessage = ResourceStrings.GetString("CustomizeCreateToolError");
			MessageBox.Show(this, errorMessage, ResourceStrings.GetString("CustomizeCreateToolErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return String.Empty;
		}

		private void InitializeToolAttributes()
		{
			// Each case first assigns the unique name to the key, then to the caption. The
			// caption's TextChanged handler mirrors the same name into the key, because generated
			// names contain no '&'. An index outside 0–11 leaves both boxes unchanged.
			int i = this.xcbo_ToolType.SelectedIndex;
			switch (i) 
			{
				case (0):
					this.xtxt_ToolCaption.Text = this.xtxt_ToolKey.Text = this.GetUniqueToolName("ButtonTool");
					break;
				case (1):
					this.xtxt_ToolCaption.Text = this.xtxt_ToolKey.Text = this.GetUniqueToolName("ComboBoxTool");
					break;
				case (2):
					this.xtxt_ToolCaption.Text = this.xtxt_ToolKey.Text = this.GetUniqueToolName("ControlContainerTool");
					break;
				case (3):
					this.xtxt_ToolCaption.Text = this.xtxt_ToolKey.Text = this.GetUniqueToolName("FontListTool");
					break;
				case (4):
					this.xtxt_ToolCaption.Text = this.xtxt_ToolKey.Text = this.GetUniqueToolName("LabelTool");
					break;
				case (5):
					this.xtxt_ToolCaption.Text = this.xtxt_ToolKey.Text = this.GetUniqueToolName("ListTool");
					break;
				case (6):
					this.xtxt_ToolCaption.Text = this.xtxt_ToolKey.Text = this.GetUniqueToolName("MDIWindowListTool");
					break;
				case (7):
					this.xtxt_ToolCaption.Text = this.xtxt_ToolKey.Text = this.GetUniqueToolName("PopupColorPickerTool");
					break;
				case (8):
					this.xtxt_ToolCaption.Text = this.xtxt_ToolKey.Text = this.GetUniqueToolName("PopupControlContainerTool");
					break;
				case (9):
					this.xtxt_ToolCaption.Text = this.xtxt_ToolKey.Text = this.GetUniqueToolName("PopupMenuTool");
					break;
				case (10):
					this.xtxt_ToolCaption.Text = this.xtxt_ToolKey.Text = this.GetUniqueToolName("StateButtonTool");
					break;
				case (11):
					this.xtxt_ToolCaption.Text = this.xtxt_ToolKey.Text = this.GetUniqueToolName("TextBoxTool");
					break;
			}

			// The customizer caption is cleared on every regeneration, including after each add.
			this.xtxt_ToolCustomizerCaption.Text = String.Empty;
		}

		private void InitializeCategories()
		{
			// The empty-category literal is always item 0, which the default-category fallback and
			// the Add handler rely on.
			this.xcbo_Category.Items.Add(ResourceStrings.GetString("CustomizeEmptyCategoryLiteral"));

			foreach(ToolBase tool in this.mr_Tools.Tools)
			{
				bool caregoryPresent = false;
				// Tools without a category are skipped. Names are compared upper-cased, so "File"
				// and "FILE" produce one entry in the spelling seen first.
				if (tool.SharedProps.Category != String.Empty)
				{
					foreach(object obj in this.xcbo_Category.Items)
					{
						if (obj.ToString().ToUpper() == tool.SharedProps.Category.ToUpper())
						{
							caregoryPresent = true;
							break;
						}
					}

					if (caregoryPresent == false)
						this.xcbo_Category.Items.Add(tool.SharedProps.Category);
				}
			}

			//
			// Select the default category
			//
			if (this.ms_DefaultCategory != String.Empty)
			{
				// The first item whose upper-cased text equals the upper-cased default category is
				// selected.
				for (int i = 0; i < this.xcbo_Category.Items.Count; i++)
				{
					if (this.xcbo_Category.Items[i].ToString().ToUpper() == this.ms_DefaultCategory.ToUpper())
					{
						this.xcbo_Category.SelectedIndex = i;
						break;
					}	
				}
			}
			else
				this.xcbo_Category.SelectedIndex = 0;
		}

		private void InitializeToolTypes()
		{
			this.xcbo_ToolType.Items.Add(ResourceStrings.GetString("CustomizeToolTypeButton"));
			this.xcbo_ToolType.Items.Add(ResourceStrings.GetString("CustomizeToolTypeCombobox"));
			this.xcbo_ToolType.Items.Add(ResourceStrings.GetString("CustomizeToolTypeControlContainer"));
			this.xcbo_ToolType.Items.Add(ResourceStrings.GetString("CustomizeToolTypeFontList"));
			this.xcbo_ToolType.Items.Add(ResourceStrings.GetString("CustomizeToolTypeLabel"));
			this.xcbo_ToolType.Items.Add(ResourceStrings.GetString("CustomizeToolTypeList"));
			this.xcbo_ToolType.Items.Add(ResourceStrings.GetString("CustomizeToolTypeMDIWindowList"));
			this.xcbo_ToolType.Items.Add(ResourceStrings.GetString("CustomizeToolTypePopupColorList"));
			this.xcbo_ToolType.Items.Add(ResourceStrings.GetString("CustomizeToolTypePopupControlContainer"));
			this.xcbo_ToolType.Items.Add(ResourceStrings.GetString("CustomizeToolTypePopupMenu"));
			this.xcbo_ToolType.Items.Add(ResourceStrings.GetString("CustomizeToolTypeStateButton"));
			this.xcbo_ToolType.Items.Add(ResourceStrings.GetString("CustomizeToolTypeTextbox"));

			// Setting SelectedIndex here raises SelectedIndexChanged, which generates the key and
			// caption; a remembered type not listed below falls back to index 0.
			if (mtype_ToolsType == typeof(Infragistics.Win.UltraWinToolbars.ButtonTool))
				this.xcbo_ToolType.SelectedIndex = 0;
			else if (mtype_ToolsType == typeof(Infragistics.Win.UltraWinToolbars.ComboBoxTool))
				this.xcbo_ToolType.SelectedIndex = 1;
			else if (mtype_ToolsType == typeof(Infragistics.Win.UltraWinToolbars.ControlContainerTool))
				this.xcbo_ToolType.SelectedIndex = 2;
			else if (mtype_ToolsType == typeof(Infragistics.Win.UltraWinToolbars.FontListTool))
				this.xcbo_ToolType.SelectedIndex = 3;
			else if (mtype_ToolsType == typeof(Infragistics.Win.UltraWinToolbars.LabelTool))
				this.xcbo_ToolType.SelectedIndex = 4;
			else if (mtype_ToolsType == typeof(Infragistics.Win.UltraWinToolbars.ListTool))
				this.xcbo_ToolType.SelectedIndex = 5;
			else if (mtype_ToolsType == typeof(Infragistics.Win.UltraWinToolbars.MdiWindowListTool))
				this.xcbo_ToolType.SelectedIndex = 6;
			else if (mtype_ToolsType == typeof(Infragistics.Win.UltraWinToolbars.PopupColorPickerTool))
				this.xcbo_ToolType.SelectedIndex = 7;
			else if (mtype_ToolsType == typeof(Infragistics.Win.UltraWinToolbars.PopupControlContainerTool))
				this.xcbo_ToolType.SelectedIndex = 8;
			else if (mtype_ToolsType == typeof(Infragistics.Win.UltraWinToolbars.PopupMenuTool))
				this.xcbo_ToolType.SelectedIndex = 9;
			else if (mtype_ToolsType == typeof(Infragistics.Win.UltraWinToolbars.StateButtonTool))
				this.xcbo_ToolType.SelectedIndex = 10;
			else if (mtype_ToolsType == typeof(Infragistics.Win.UltraWinToolbars.TextBoxTool))
				this.xcbo_ToolType.SelectedIndex = 11;
			else 
				this.xcbo_ToolType.SelectedIndex = 0;
		}

		#endregion

		/// <summary>
		/// Called after each successful add so the next tool's fields start in automatic mode.
		/// </summary>
		private void ResetTextChangedFlags()
		{
			ib_keyPressed = false;
			ib_captionKeyPressed = false;
		}

		/// <summary>
		/// True once the user has pressed a key in either the key box or the caption box since the
		/// last reset.
		/// </summary>
		private bool TextChangedByUser
		{
			get { return this.ib_keyPressed || this.ib_captionKeyPressed; }
		}

		#endregion Methods
	}
}
