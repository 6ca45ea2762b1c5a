/*
 * Lets a user pick the Windows Forms ToolBar controls reported by an UltraToolbarsManager and
 * recreates each chosen one as an UltraToolbar holding button, popup menu and state button tools.
 * The constructor localizes the texts, presets the image options from which image lists the
 * manager has, and fills a scrolling panel with one ToolbarSelectorItem per ToolBar. Selection
 * changes on those items enable or disable the Import button. Clicking Import sizes the progress
 * bar from the selected buttons, then DoImport copies toolbar settings, button properties and
 * images, and tags every tool with the category typed in the text box. The dialog closes after the
 * import attempt whether it succeeded or failed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text; 

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Dialog that imports Windows Forms toolbar controls into the toolbars manager.
	/// </summary>
	internal class ImportToolbarControlsDialog : System.Windows.Forms.Form
	{
		#region Private Members

		private System.Windows.Forms.Button cmdImport;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtCategory;
		private System.Windows.Forms.RadioButton opAssignToSmallImage;
		private System.Windows.Forms.RadioButton opAssignToLargeImage;
		private System.Windows.Forms.RadioButton opAddToSmallImageList;
		private System.Windows.Forms.RadioButton opAddToLargeImageList;
		/// <summary>
		/// Holds the small and large image list choices; it is enabled only while adding images to
		/// an image list is selected.
		/// </summary>
		private System.Windows.Forms.Panel pnlImageListOptions;
		private System.Windows.Forms.RadioButton opAssignImagesDirectlyToTool;
		private System.Windows.Forms.RadioButton opAddImagesToImageList;
		/// <summary>
		/// Holds the small and large image property choices; its Enabled state follows the
		/// direct-assignment option.
		/// </summary>
		private System.Windows.Forms.Panel pnlImageOptions;
		/// <summary>
		/// Contains the ToolbarSelectorItem controls added by ResetToolbarUI; Dispose, the
		/// selection handler, InitializeProgressBar and DoImport all walk its Controls.
		/// </summary>
		private System.Windows.Forms.Panel pnlToolbars;
		private System.Windows.Forms.Label lblSelectToolbarControls;
		private System.Windows.Forms.Label lblImporting;
		/// <summary>
		/// Stepped once per created tool; its maximum is set from the selected toolbars' button
		/// counts.
		/// </summary>
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar ultraProgressBar1;
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Target of the import, and also the source of the listed ToolBar controls and of the
		/// image lists that decide which image options are offered.
		/// </summary>
		private UltraToolbarsManager toolbarsManager = null;

		#endregion Private Members

		#region Constructor	

		internal ImportToolbarControlsDialog(UltraToolbarsManager toolbarsManager)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs after InitializeComponent so the controls exist; it replaces the designer
			// texts, including the default category in txtCategory, with resource strings.
			SetToolbarEnglishStrings();

			this.toolbarsManager = toolbarsManager;
			
			// Setting radio buttons here raises their CheckedChanged handlers, which read
			// toolbarsManager, so the field assignment above must come first.
			SetDefaultImageSettings();
			ResetToolbarUI();

			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.ControlBox = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
		}

		#endregion Constructor

		#region Localization

		private void SetToolbarEnglishStrings()
		{
			this.cmdImport.Text = Shared.ResourceStrings.GetString("ImportDlgImport"); 
			this.cmdCancel.Text = Shared.ResourceStrings.GetString("ImportDlgCancel"); 
			
			this.label3.Text = Shared.ResourceStrings.GetString("ImportDlgAssign");
			this.txtCategory.Text = Shared.ResourceStrings.GetString("ImportDlgImported");
			this.groupBox1.Text = Shared.ResourceStrings.GetString("ImportDlgOptions");
			this.Text = Shared.ResourceStrings.GetString("ImportDlgImportToolbarControls");
			
			this.opAssignImagesDirectlyToTool.Text = Shared.ResourceStrings.GetString("ImportDlgAssignImagesToImageProp");
			this.opAssignToSmallImage.Text = Shared.ResourceStrings.GetString("ImportDlgAssignToSmallImage");
			this.opAssignToLargeImage.Text = Shared.ResourceStrings.GetString("ImportDlgAssignToLargeImage");

			this.opAddImagesToImageList.Text = Shared.ResourceStrings.GetString("ImportDlgAddImagesToImageList");
			this.opAddToSmallImageList.Text = Shared.ResourceStrings.GetString("ImportDlgAddToSmallImageList");
			this.opAddToLargeImageList.Text = Shared.ResourceStrings.GetString("ImportDlgAddToLargeImageList");

			this.lblSelectToolbarControls.Text = Shared.ResourceStrings.GetString("ImportDlgSelectToolbarControls");
			this.lblImporting.Text = Shared.ResourceStrings.GetString("ImportDlgImporting");
		}

		#endregion Localization

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}

                // Removes the selection handler from each selector item so their events no longer
                // point back at this dialog.
                if (this.pnlToolbars != null && !this.pnlToolbars.IsDisposed)
                {
                    foreach (ToolbarSelectorItem import in this.pnlToolbars.Controls)
                    {
                        if (import != null)
                            import.OnSelectionChanged -= new ToolbarSelectorItem.SelectionChangedHandler(ImportCheckBox_OnSelectionChanged);
                    }
                }
			}
			base.Dispose( disposing );
		}

		#endregion Dispose

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmdImport = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.txtCategory = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.pnlImageListOptions = new System.Windows.Forms.Panel();
			this.opAddToLargeImageList = new System.Windows.Forms.RadioButton();
			this.opAddToSmallImageList = new System.Windows.Forms.RadioButton();
			this.opAssignImagesDirectlyToTool = new System.Windows.Forms.RadioButton();
			this.opAddImagesToImageList = new System.Windows.Forms.RadioButton();
			this.pnlImageOptions = new System.Windows.Forms.Panel();
			this.opAssignToLargeImage = new System.Windows.Forms.RadioButton();
			this.opAssignToSmallImage = new System.Windows.Forms.RadioButton();
			this.lblSelectToolbarControls = new System.Windows.Forms.Label();
			this.pnlToolbars = new System.Windows.Forms.Panel();
			this.lblImporting = new System.Windows.Forms.Label();
			this.ultraProgressBar1 = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
			this.groupBox1.SuspendLayout();
			this.pnlImageListOptions.SuspendLayout();
			this.pnlImageOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdImport
			// 
			this.cmdImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdImport.Enabled = false;
			this.cmdImport.Location = new System.Drawing.Point(341, 18);
			this.cmdImport.Name = "cmdImport";
			this.cmdImport.Size = new System.Drawing.Size(88, 24);
			this.cmdImport.TabIndex = 11;
			this.cmdImport.Text = "&Import";
			this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(341, 50);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(88, 24);
			this.cmdCancel.TabIndex = 12;
			this.cmdCancel.Text = "&Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(16, 32);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(280, 16);
			this.label3.TabIndex = 1;
			this.label3.Text = "&Assign the following Category to all imported tools";
			// 
			// txtCategory
			// 
			this.txtCategory.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtCategory.Location = new System.Drawing.Point(16, 48);
			this.txtCategory.Name = "txtCategory";
			this.txtCategory.Size = new System.Drawing.Size(160, 21);
			this.txtCategory.TabIndex = 2;
			this.txtCategory.Text = "Imported";
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.pnlImageListOptions,
																					this.opAssignImagesDirectlyToTool,
																					this.label3,
																					this.txtCategory,
																					this.opAddImagesToImageList,
																					this.pnlImageOptions});
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(16, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(312, 268);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Options";
			// 
			// pnlImageListOptions
			// 
			this.pnlImageListOptions.Controls.AddRange(new System.Windows.Forms.Control[] {
																							  this.opAddToLargeImageList,
																							  this.opAddToSmallImageList});
			this.pnlImageListOptions.Location = new System.Drawing.Point(32, 208);
			this.pnlImageListOptions.Name = "pnlImageListOptions";
			this.pnlImageListOptions.Size = new System.Drawing.Size(248, 48);
			this.pnlImageListOptions.TabIndex = 9;
			// 
			// opAddToLargeImageList
			// 
			this.opAddToLargeImageList.Enabled = false;
			this.opAddToLargeImageList.Location = new System.Drawing.Point(0, 24);
			this.opAddToLargeImageList.Name = "opImageListLarge";
			this.opAddToLargeImageList.Size = new System.Drawing.Size(232, 16);
			this.opAddToLargeImageList.TabIndex = 8;
			this.opAddToLargeImageList.Text = "Add to ImageListLar&ge";
			// 
			// opAddToSmallImageList
			// 
			this.opAddToSmallImageList.Checked = true;
			this.opAddToSmallImageList.Enabled = false;
			this.opAddToSmallImageList.Name = "opImageListSmall";
			this.opAddToSmallImageList.Size = new System.Drawing.Size(232, 16);
			this.opAddToSmallImageList.TabIndex = 7;
			this.opAddToSmallImageList.TabStop = true;
			this.opAddToSmallImageList.Text = "Add to ImageListS&mall";
			// 
			// opAssignImagesDirectlyToTool
			// 
			this.opAssignImagesDirectlyToTool.Location = new System.Drawing.Point(16, 88);
			this.opAssignImagesDirectlyToTool.Name = "opAddImagesToTool";
			this.opAssignImagesDirectlyToTool.Size = new System.Drawing.Size(280, 32);
			this.opAssignImagesDirectlyToTool.TabIndex = 3;
			this.opAssignImagesDirectlyToTool.Text = "Assign imported images &directly to imported tool\'s image property";
			this.opAssignImagesDirectlyToTool.CheckedChanged += new System.EventHandler(this.opAssignImagesDirectlyToTool_CheckedChanged);
			// 
			// opAddImagesToImageList
			// 
			this.opAddImagesToImageList.Location = new System.Drawing.Point(16, 176);
			this.opAddImagesToImageList.Name = "opAddImagesToImagelist";
			this.opAddImagesToImageList.Size = new System.Drawing.Size(280, 32);
			this.opAddImagesToImageList.TabIndex = 6;
			this.opAddImagesToImageList.Text = "A&dd imported images to imagelist and assign image index to the imported tool\'s i" +
				"mage property ";
			this.opAddImagesToImageList.CheckedChanged += new System.EventHandler(this.opAddImagesToImageList_CheckedChanged);
			// 
			// pnlImageOptions
			// 
			this.pnlImageOptions.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.opAssignToLargeImage,
																						  this.opAssignToSmallImage});
			this.pnlImageOptions.Location = new System.Drawing.Point(32, 120);
			this.pnlImageOptions.Name = "pnlImageOptions";
			this.pnlImageOptions.Size = new System.Drawing.Size(248, 48);
			this.pnlImageOptions.TabIndex = 9;
			// 
			// opAssignToLargeImage
			// 
			this.opAssignToLargeImage.Location = new System.Drawing.Point(0, 24);
			this.opAssignToLargeImage.Name = "opAssignToLargeImage";
			this.opAssignToLargeImage.Size = new System.Drawing.Size(232, 16);
			this.opAssignToLargeImage.TabIndex = 5;
			this.opAssignToLargeImage.Text = "Assign To &Large Image";
			// 
			// opAssignToSmallImage
			// 
			this.opAssignToSmallImage.Checked = true;
			this.opAssignToSmallImage.Name = "opAssignToSmallImage";
			this.opAssignToSmallImage.Size = new System.Drawing.Size(232, 16);
			this.opAssignToSmallImage.TabIndex = 4;
			this.opAssignToSmallImage.TabStop = true;
			this.opAssignToSmallImage.Text = "Assign to &Small Image";
			// 
			// lblSelectToolbarControls
			// 
			this.lblSelectToolbarControls.Location = new System.Drawing.Point(16, 296);
			this.lblSelectToolbarControls.Name = "lblSelectToolbarControls";
			this.lblSelectToolbarControls.Size = new System.Drawing.Size(304, 16);
			this.lblSelectToolbarControls.TabIndex = 9;
			this.lblSelectToolbarControls.Text = "S&elect the toolbar controls you would like to import";
			// 
			// pnlToolbars
			// 
			this.pnlToolbars.AutoScroll = true;
			this.pnlToolbars.AutoScrollMinSize = new System.Drawing.Size(300, 150);
			this.pnlToolbars.BackColor = System.Drawing.SystemColors.Window;
			this.pnlToolbars.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlToolbars.Location = new System.Drawing.Point(16, 312);
			this.pnlToolbars.Name = "pnlToolbars";
			this.pnlToolbars.Size = new System.Drawing.Size(312, 168);
			this.pnlToolbars.TabIndex = 10;
			// 
			// lblImporting
			// 
			this.lblImporting.Location = new System.Drawing.Point(344, 104);
			this.lblImporting.Name = "lblImporting";
			this.lblImporting.Size = new System.Drawing.Size(88, 16);
			this.lblImporting.TabIndex = 49;
			this.lblImporting.Text = "Importing...";
			this.lblImporting.Visible = false;
			// 
			// ultraProgressBar1
			// 
			this.ultraProgressBar1.Location = new System.Drawing.Point(344, 120);
			this.ultraProgressBar1.Name = "ultraProgressBar1";
			this.ultraProgressBar1.Size = new System.Drawing.Size(80, 16);
			this.ultraProgressBar1.TabIndex = 50;
			this.ultraProgressBar1.Text = "[Formatted]";
			this.ultraProgressBar1.TextVisible = false;
			this.ultraProgressBar1.Visible = false;
			// 
			// ImportToolbarControlsDialog
			// 
			this.AcceptButton = this.cmdImport;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(442, 493);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.ultraProgressBar1,
																		   this.lblImporting,
																		   this.pnlToolbars,
																		   this.lblSelectToolbarControls,
																		   this.cmdCancel,
																		   this.cmdImport,
																		   this.groupBox1});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(448, 352);
			this.Name = "ImportToolbarControlsDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Import Toolbar Controls";
			this.groupBox1.ResumeLayout(false);
			this.pnlImageListOptions.ResumeLayout(false);
			this.pnlImageOptions.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Private methods

		#region String Resolving

		/// <summary>
		/// Returns startName when it is non-empty and no tool has that key; otherwise it appends 1,
		/// 2, 3 and so on and returns the first free key. For example, if "Save" and "Save1" exist,
		/// the result is "Save2". An empty startName yields "1" if that is free. If suffixes 1 to
		/// 4999 are all taken, an empty string is returned.
		/// </summary>
		private string FindUniqueToolName(string startName) 
		{
			if (startName != string.Empty && !this.toolbarsManager.Tools.Exists(startName))
				return startName;

			string newName = startName;
			for (int i = 1; i < 5000; i++)
			{
				if (!this.toolbarsManager.Tools.Exists(newName + i.ToString()))
				{
					newName = newName + i.ToString();
					return newName;
				}
			}
			return string.Empty;
		}
		/// <summary>
		/// Same suffix scheme as FindUniqueToolName, checked against the manager's Toolbars
		/// collection instead of its Tools.
		/// </summary>
		private string FindUniqueToolbarName(string startName) 
		{
			if (startName != string.Empty && !this.toolbarsManager.Toolbars.Exists(startName))
				return startName;

			string newName = startName;
			for (int i = 1; i < 5000; i++)
			{
				if (!this.toolbarsManager.Toolbars.Exists(newName + i.ToString()))
				{
					newName = newName+ i.ToString();
					return newName;
				}
			}
			return string.Empty;
		}
		#endregion String Resolving

		#region Image Resolving

		/// <summary>
		/// Linear scan that returns the index of the first entry that is the very same object as
		/// imgToFind, compared by reference rather than by pixels, or -1 when none is.
		/// </summary>
		private int FindImage(ImageList imgList,Icon imgToFind) 
		{
			for (int i = 0; i < imgList.Images.Count;i++)
			{
				if(object.ReferenceEquals(imgList.Images[i],imgToFind))
					return i;
			}
			return -1;
		}
		#endregion Image Resolving

		/// <summary>
		/// With no image list on the manager, only direct assignment to the tool's image is
		/// offered. Otherwise image-list mode is preselected, preferring the small list when it
		/// exists and falling back to the large one.
		/// </summary>
		private void SetDefaultImageSettings()
		{
			if (this.toolbarsManager.ImageListSmall == null && 
				this.toolbarsManager.ImageListLarge == null) 
			{
				this.opAssignImagesDirectlyToTool.Checked = true; 
				this.opAddImagesToImageList.Enabled = false; 
				this.pnlImageListOptions.Enabled = false; 
			}
			else 
			{
				this.opAddImagesToImageList.Checked = true; 
				this.pnlImageOptions.Enabled = false;
				if (this.toolbarsManager.ImageListSmall != null)
					this.opAddToSmallImageList.Checked = true; 
				else
					this.opAddToLargeImageList.Checked = true;
			}
		}

		/// <summary>
		/// Adds one selector item per ToolBar, stacked top to bottom and narrowed by the scrollbar
		/// width so a vertical scrollbar does not cover them. When the stack grows past the panel
		/// height, AutoScrollMinSize is raised to the stack height. For example, with 40-pixel
		/// items in the 168-pixel panel, the fifth item brings ypos to 200 and the scroll height to
		/// 200. A null array leaves the panel empty.
		/// </summary>
		private void ResetToolbarUI() 
		{
			System.Windows.Forms.ToolBar[] toolbars = this.toolbarsManager.FormToolbarControls;
			if (toolbars != null)
			{
				int ypos = 0;
				for (int i = 0; i < toolbars.Length ; i++)
				{
					Infragistics.Win.UltraWinToolbars.ToolbarSelectorItem tids = 
						new Infragistics.Win.UltraWinToolbars.ToolbarSelectorItem();

					tids.SetToolbar(toolbars[i]);
					
					tids.Location = new System.Drawing.Point(0,ypos);
					tids.Width = this.pnlToolbars.Width - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
					this.pnlToolbars.Controls.Add(tids);
					tids.Visible = true;
					ypos = ypos + tids.Height;
					if (this.pnlToolbars.Height < ypos)
						this.pnlToolbars.AutoScrollMinSize = new System.Drawing.Size(this.pnlToolbars.Width,ypos);
					// Each item reports its selection changes here so the Import button can track
					// the current selection.
					tids.OnSelectionChanged += new ToolbarSelectorItem.SelectionChangedHandler(ImportCheckBox_OnSelectionChanged);
				}
			}
		}

		/// <summary>
		/// Enables Import when at least one item is selected, stopping at the first one found; with
		/// nothing selected the button stays disabled, as the designer starts it.
		/// </summary>
		private void ImportCheckBox_OnSelectionChanged(object sender, System.EventArgs e)
		{
			bool selected = false;
			foreach (object oImport in this.pnlToolbars.Controls)
			{
				ToolbarSelectorItem tids = oImport as ToolbarSelectorItem;
				if (tids != null && tids.Selected) 
				{
					selected = true;
					break;
				}
			}
			
			this.cmdImport.Enabled = selected;
		}

		//Action Code
		private void DoImport(System.Windows.Forms.ToolBar[] comps)
		{
			// Only this null check uses comps; the toolbars themselves are read from the selected
			// items in pnlToolbars.
			if (comps == null) return;

			foreach (object oImp in this.pnlToolbars.Controls)
			{
				ToolbarSelectorItem import = oImp as ToolbarSelectorItem;
				if (import != null && import.Selected && import.Toolbar != null)
				{
					// Falls back to the control Name when the ToolBar has no Text. Spaces are
					// removed and a numeric suffix is added if needed, so "Main Bar" becomes
					// "MainBar", or "MainBar1" if that key is taken.
					string tbarName = import.Toolbar.Text == string.Empty? 
						import.Toolbar.Name : 
						import.Toolbar.Text;

					UltraToolbar tbar = new UltraToolbar(FindUniqueToolbarName(tbarName.Replace(" ","")));

					tbar.Text = tbar.Key;
					tbar.Visible = import.Toolbar.Visible;

					System.Windows.Forms.ToolBarTextAlign align = import.Toolbar.TextAlign;
					// Only Right and Underneath are mapped; any other alignment leaves the
					// toolbar's default caption placement.
					switch (align) 
					{
						case System.Windows.Forms.ToolBarTextAlign.Right:
							tbar.Settings.CaptionPlacement = TextPlacement.Right;
							break;
						case System.Windows.Forms.ToolBarTextAlign.Underneath:
							tbar.Settings.CaptionPlacement = TextPlacement.Below;
							break;
					}

					System.Windows.Forms.BorderStyle bStyle = import.Toolbar.BorderStyle;
					// BorderStyle.None has no case and keeps the default docked border.
					switch (bStyle) 
					{
						case System.Windows.Forms.BorderStyle.FixedSingle:
							tbar.Settings.BorderStyleDocked = UIElementBorderStyle.Solid;
							break;
						case System.Windows.Forms.BorderStyle.Fixed3D:
							tbar.Settings.BorderStyleDocked = UIElementBorderStyle.RaisedSoft;
							break;
					}
                    
					System.Windows.Forms.DockStyle dStyle = import.Toolbar.Dock;
					// Fill and None docking have no case here and keep the toolbar's default
					// docked position.
					switch (dStyle) 
					{
						case System.Windows.Forms.DockStyle.Left:
							tbar.DockedPosition = DockedPosition.Left;
							break;
						case System.Windows.Forms.DockStyle.Top:
							tbar.DockedPosition = DockedPosition.Top;
							break;
						case System.Windows.Forms.DockStyle.Right:
							tbar.DockedPosition = DockedPosition.Right;
							break;
						case System.Windows.Forms.DockStyle.Bottom:
							tbar.DockedPosition = DockedPosition.Bottom;
							break;
					}

					//Add the Toolbar to our form before we add controls
					//to it.
					this.toolbarsManager.Toolbars.Add(tbar);
			
					// Reassigned for every non-separator button. A separator sets the flag so that
					// the next created tool is marked first in its group.
					ToolBase btnTool = null;
					bool nextIsStartOfGroup = false;

					string nullToolName = string.Empty;

					//iterate over controls
					foreach (System.Windows.Forms.ToolBarButton tBtn in import.Toolbar.Buttons)
					{
						// The name comes from the button Text, then from the design-time Site
						// name, then from a per-style default chosen below.
						nullToolName = string.Empty;
						if(tBtn.Text != string.Empty)
						{
							nullToolName = tBtn.Text;
						}
						else if(tBtn.Site != null )
						{
							nullToolName = tBtn.Site.Name;
						}

						if (tBtn.Style == ToolBarButtonStyle.PushButton)
						{
							if (nullToolName == string.Empty) nullToolName = "ButtonTool";

							btnTool = new ButtonTool(FindUniqueToolName(nullToolName.Replace(" ","")));
						}
						else if (tBtn.Style == ToolBarButtonStyle.DropDownButton)
						{
							if (nullToolName == string.Empty) nullToolName = "PopupMenuTool";

							btnTool = new PopupMenuTool(FindUniqueToolName(nullToolName.Replace(" ","")));

							if (import.Toolbar.DropDownArrows)
							{
								((PopupMenuTool)btnTool).DropDownArrowStyle = DropDownArrowStyle.Segmented;
							}
						}
						else if (tBtn.Style == ToolBarButtonStyle.Separator)
						{
							//A separator means the next tool starts a new group.
							nextIsStartOfGroup = true;
							continue;
						}
						else
						{
							// The remaining style, ToggleButton, becomes a state button whose
							// checked state copies Pushed.
							if (nullToolName == string.Empty) nullToolName = "StateButtonTool";

							btnTool = new StateButtonTool(FindUniqueToolName(nullToolName.Replace(" ","")));
							((StateButtonTool)btnTool).Checked = tBtn.Pushed;
						}

                        // Every imported tool receives whatever category is currently typed in
                        // txtCategory, including an empty one.
                        btnTool.SharedProps.Category = this.txtCategory.Text;

						btnTool.SharedProps.Enabled = tBtn.Enabled;
						btnTool.SharedProps.Caption = tBtn.Text;
						btnTool.SharedProps.Tag = tBtn.Tag;
						btnTool.SharedProps.ToolTipText = tBtn.ToolTipText;

						// Images are handled only when the button has an image index; a tool that
						// also has a caption then shows both image and text.
						if (tBtn.ImageIndex > -1)
						{
							if (btnTool.SharedProps.Caption != string.Empty) 
							{
								btnTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
							}

							// Direct mode stores the Image object itself in the small or large
							// appearance, according to the sub-option.
							if (this.opAssignImagesDirectlyToTool.Checked)
							{
								//Assign From DesignerImageList
								if (this.opAssignToSmallImage.Checked)
								{
									btnTool.SharedProps.AppearancesSmall.Appearance.Image = 
										import.Toolbar.ImageList.Images[tBtn.ImageIndex];
								}
								else
								{
									btnTool.SharedProps.AppearancesLarge.Appearance.Image = 
										import.Toolbar.ImageList.Images[tBtn.ImageIndex];
								}
							}
							else
							{
                                // Image-list mode adds the picture to the manager's chosen list
                                // and stores the resulting index as the appearance image.
                                object btnImage = import.Toolbar.ImageList.Images[tBtn.ImageIndex];
								if (this.opAddToSmallImageList.Checked)
								{
									if( btnImage is Icon)
									{
										this.toolbarsManager.ImageListSmall.Images.Add((Icon)btnImage);
										// Icons are added first and then located with FindImage to
										// get their index; if the search returns -1, no image is
										// assigned.
										int index = FindImage(this.toolbarsManager.ImageListSmall, (Icon)btnImage);
										if (index > -1)
											btnTool.SharedProps.AppearancesSmall.Appearance.Image = index;
									}
									else
									{
										// For non-icon images, Images.Add returns the new index
										// directly, and the source list's TransparentColor is
										// passed along with the image.
										btnTool.SharedProps.AppearancesSmall.Appearance.Image = this.toolbarsManager.ImageListSmall.Images.Add((Image)btnImage, import.Toolbar.ImageList.TransparentColor );
									}
								}
								else
								{
									if( btnImage is Icon)
									{
										this.toolbarsManager.ImageListLarge.Images.Add((Icon)btnImage);
										int index = FindImage(this.toolbarsManager.ImageListLarge, (Icon)btnImage);
										if (index > -1)
											btnTool.SharedProps.AppearancesLarge.Appearance.Image = index;
									}
									else
									{
										btnTool.SharedProps.AppearancesLarge.Appearance.Image = this.toolbarsManager.ImageListLarge.Images.Add( (Image)btnImage, import.Toolbar.ImageList.TransparentColor);
									}
								}
							}
						}

						// The tool is registered in the manager's shared Tools collection before
						// an instance is put on the toolbar. That instance is then looked up by
						// key to set its per-toolbar visibility and grouping.
						this.toolbarsManager.Tools.Add(btnTool);
						tbar.Tools.Add(btnTool);
						
						//Set the visibility of the tool...
						tbar.Tools[btnTool.Key].InstanceProps.Visible = tBtn.Visible ? DefaultableBoolean.True : DefaultableBoolean.False;

						if(nextIsStartOfGroup)
						{
							//Set Next Tool Added to start a new Group...
							tbar.Tools[btnTool.Key].InstanceProps.IsFirstInGroup = true;
							nextIsStartOfGroup = false;
						}

						// Separators skip this step through continue, so each step matches one
						// created tool.
						this.ultraProgressBar1.PerformStep();
					}
				}
			}
		}

		/// <summary>
		/// Sums Buttons.Count over the selected items to get the progress maximum. Refresh repaints
		/// the bar and label at once, because the import that follows runs on the UI thread without
		/// returning to the message loop.
		/// </summary>
		private void InitializeProgressBar()
		{
			//Set max counter
			int iMax = 0;
			foreach (object oImp in this.pnlToolbars.Controls)
			{
				ToolbarSelectorItem import = oImp as ToolbarSelectorItem;
				if (import != null && import.Selected) 
				{
					iMax += import.Toolbar.Buttons.Count;
				}
			}
			this.ultraProgressBar1.Minimum = 0;
			this.ultraProgressBar1.Maximum = iMax;
			this.ultraProgressBar1.Value = 0;
			this.ultraProgressBar1.Step = 1;
			this.ultraProgressBar1.Visible = true;
			this.ultraProgressBar1.Refresh();
			this.lblImporting.Visible = true;
			this.lblImporting.Refresh();
		}

		#endregion Private methods

		#region Events

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			// Closing ends the dialog; this button is also the form's CancelButton and carries
			// DialogResult.Cancel.
			this.Close();
		}

		private void cmdImport_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ToolBar[] toolbars = this.toolbarsManager.FormToolbarControls;
			// With no ToolBar controls, the click does nothing and the dialog stays open.
			if (toolbars == null) return;
			
			// Any exception from the import is reported in a warning box, and toolbars and tools
			// added before the failure are not removed here. The finally block hides the progress
			// display and closes the dialog on both paths.
			try
			{

				//Set Cursor Wait
				Cursor.Current = Cursors.WaitCursor;

				InitializeProgressBar();

				//Do the Import
				DoImport(toolbars);

				Cursor.Current = Cursors.Arrow;

				MessageBox.Show(this, "The selected toolbar controls have been successfully imported.", 
					"Import Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception)
			{
				Cursor.Current = Cursors.Arrow;
				MessageBox.Show(this, "Error encountered while importing toolbar controls.", 
					"Import Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				this.ultraProgressBar1.Visible = false;
				this.lblImporting.Visible = false;
				this.Close();
			}
		}

		/// <summary>
		/// Entering image-list mode enables only the list options whose image list exists. It picks
		/// the small list when both lists exist and neither option is checked.
		/// </summary>
		private void opAddImagesToImageList_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!this.opAddImagesToImageList.Checked) 
			{
				this.pnlImageListOptions.Enabled = false;
			}
			else
			{
				this.pnlImageListOptions.Enabled = true;
				this.opAddToSmallImageList.Enabled = this.toolbarsManager.ImageListSmall != null;
				this.opAddToLargeImageList.Enabled = this.toolbarsManager.ImageListLarge != null;
				if(this.opAddToSmallImageList.Enabled && this.opAddToLargeImageList.Enabled && 
						!this.opAddToSmallImageList.Checked && !this.opAddToLargeImageList.Checked)
				{
					this.opAddToSmallImageList.Checked = true;
				}
			}
		}

		/// <summary>
		/// The image property panel follows the direct option, and small image is picked if neither
		/// choice is checked.
		/// </summary>
		private void opAssignImagesDirectlyToTool_CheckedChanged(object sender, System.EventArgs e)
		{
			this.pnlImageOptions.Enabled = this.opAssignImagesDirectlyToTool.Checked;
			if (this.opAssignImagesDirectlyToTool.Checked && 
				!this.opAssignToSmallImage.Checked && !this.opAssignToLargeImage.Checked) 
			{
				this.opAssignToSmallImage.Checked = true;
			}
		}

		#endregion Events
	}
}
