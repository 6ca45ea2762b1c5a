/*
 * Lists the windows of an MdiWindowListTool and lets the user activate one, close or minimize
 * windows, or arrange them. On Load, FillForm hides each command button whose display style on the
 * tool leaves out the dialog, fills the list from the tool's ListToolItems, and sets the button
 * states. Each selection change recomputes those states. The arrange, minimize and close buttons
 * call into the tool and leave the dialog open. Activate does not activate anything itself: it
 * records the chosen row, which is read back through IndexToActivate.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Provides users with more windows dialog.
	/// </summary>
	internal class MoreWindowsDialog : Form
	{

		private Container components = null;
		private UltraToolbarsManager toolManager = null;
		private Button cmdCloseWindows;
		private Button cmdTileHorizontally;
		private Button cmdClose;
		private Button cmdTileVertically;
		private Button cmdActivate;
		private Button cmdCascade;
		private Button cmdArrangeIcons;
		private ListBox lstWindows;
		private MdiWindowListTool mdiWindowTool = null;
		/// <summary>
		/// Row index chosen with Activate; it stays -1 when the dialog is closed any other way.
		/// </summary>
		private int indexToActivate = -1;
		private Button cmdMinimize = null;

		/// <summary>
		/// Constructor
		/// </summary>
		internal MoreWindowsDialog( UltraToolbarsManager toolbarsManager, MdiWindowListTool mdiWindowListTool)
		{
			InitializeComponent();
			// Resource strings replace the designer's literal texts; FillForm later replaces the
			// caption again with the tool's MoreItemsText.
			AddLocalizeableStuff();
			
			toolManager = toolbarsManager;
			mdiWindowTool = mdiWindowListTool;

			// ControlBox is turned on here, overriding the designer's false; the maximize and
			// minimize boxes end up off because of the later assignments.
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
			this.cmdCloseWindows = new System.Windows.Forms.Button();
			this.cmdTileHorizontally = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.cmdTileVertically = new System.Windows.Forms.Button();
			this.cmdActivate = new System.Windows.Forms.Button();
			this.lstWindows = new System.Windows.Forms.ListBox();
			this.cmdCascade = new System.Windows.Forms.Button();
			this.cmdArrangeIcons = new System.Windows.Forms.Button();
			this.cmdMinimize = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// cmdCloseWindows
			// 
			this.cmdCloseWindows.Enabled = false;
			this.cmdCloseWindows.Location = new System.Drawing.Point(304, 50);
			this.cmdCloseWindows.Name = "cmdCloseWindows";
			this.cmdCloseWindows.Size = new System.Drawing.Size(115, 25);
			this.cmdCloseWindows.TabIndex = 2;
			this.cmdCloseWindows.Text = "&Close Window(s)";
			this.cmdCloseWindows.Click += new System.EventHandler(this.cmdCloseWindows_Click);
			// 
			// cmdTileHorizontally
			// 
			this.cmdTileHorizontally.Enabled = false;
			this.cmdTileHorizontally.Location = new System.Drawing.Point(304, 121);
			this.cmdTileHorizontally.Name = "cmdTileHorizontally";
			this.cmdTileHorizontally.Size = new System.Drawing.Size(115, 25);
			this.cmdTileHorizontally.TabIndex = 3;
			this.cmdTileHorizontally.Text = "Tile &Horizontally";
			this.cmdTileHorizontally.Click += new System.EventHandler(this.cmdTileHorizontally_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.Location = new System.Drawing.Point(304, 249);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(115, 25);
			this.cmdClose.TabIndex = 6;
			this.cmdClose.Text = "C&lose";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// cmdTileVertically
			// 
			this.cmdTileVertically.Enabled = false;
			this.cmdTileVertically.Location = new System.Drawing.Point(304, 150);
			this.cmdTileVertically.Name = "cmdTileVertically";
			this.cmdTileVertically.Size = new System.Drawing.Size(115, 25);
			this.cmdTileVertically.TabIndex = 4;
			this.cmdTileVertically.Text = "Tile &Vertically";
			this.cmdTileVertically.Click += new System.EventHandler(this.cmdTileVertically_Click);
			// 
			// cmdActivate
			// 
			this.cmdActivate.Enabled = false;
			this.cmdActivate.Location = new System.Drawing.Point(304, 11);
			this.cmdActivate.Name = "cmdActivate";
			this.cmdActivate.Size = new System.Drawing.Size(115, 25);
			this.cmdActivate.TabIndex = 1;
			this.cmdActivate.Text = "&Activate";
			this.cmdActivate.Click += new System.EventHandler(this.cmdActivate_Click);
			// 
			// lstWindows
			// 
			this.lstWindows.IntegralHeight = false;
			this.lstWindows.Location = new System.Drawing.Point(8, 11);
			this.lstWindows.Name = "lstWindows";
			this.lstWindows.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstWindows.Size = new System.Drawing.Size(285, 264);
			this.lstWindows.TabIndex = 0;
			this.lstWindows.DoubleClick += new System.EventHandler(this.lstWindows_DoubleClick);
			this.lstWindows.SelectedIndexChanged += new System.EventHandler(this.lstWindows_SelectedIndexChanged);
			// 
			// cmdCascade
			// 
			this.cmdCascade.Location = new System.Drawing.Point(304, 179);
			this.cmdCascade.Name = "cmdCascade";
			this.cmdCascade.Size = new System.Drawing.Size(115, 25);
			this.cmdCascade.TabIndex = 5;
			this.cmdCascade.Text = "Casca&de";
			this.cmdCascade.Click += new System.EventHandler(this.cmdCascade_Click);
			// 
			// cmdArrangeIcons
			// 
			this.cmdArrangeIcons.Enabled = false;
			this.cmdArrangeIcons.Location = new System.Drawing.Point(304, 208);
			this.cmdArrangeIcons.Name = "cmdArrangeIcons";
			this.cmdArrangeIcons.Size = new System.Drawing.Size(115, 25);
			this.cmdArrangeIcons.TabIndex = 5;
			this.cmdArrangeIcons.Text = "Arrange Icons";
			this.cmdArrangeIcons.Click += new System.EventHandler(this.cmdArrangeIcons_Click);
			// 
			// cmdMinimize
			// 
			this.cmdMinimize.Enabled = false;
			this.cmdMinimize.Location = new System.Drawing.Point(304, 79);
			this.cmdMinimize.Name = "cmdMinimize";
			this.cmdMinimize.Size = new System.Drawing.Size(115, 25);
			this.cmdMinimize.TabIndex = 2;
			this.cmdMinimize.Text = "Minimize Window(s)";
			this.cmdMinimize.Click += new System.EventHandler(this.cmdMinimize_Click);
			// 
			// MoreWindowsDialog
			// 
			this.AcceptButton = this.cmdActivate;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(429, 285);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lstWindows,
																		  this.cmdCloseWindows,
																		  this.cmdTileHorizontally,
																		  this.cmdClose,
																		  this.cmdTileVertically,
																		  this.cmdActivate,
																		  this.cmdCascade,
																		  this.cmdArrangeIcons,
																		  this.cmdMinimize});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MoreWindowsDialog";
			this.Text = "More Windows...";
			this.Load += new System.EventHandler(this.MoreWindowsDialog_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void AddLocalizeableStuff()
		{
			this.cmdCloseWindows.Text = ResourceStrings.GetString("MoreWindowsDlgCloseWindows");
			this.cmdTileHorizontally.Text = ResourceStrings.GetString("MoreWindowsDlgTileHorz");
			this.cmdClose.Text = ResourceStrings.GetString("MoreWindowsDlgClose");
			this.cmdTileVertically.Text = ResourceStrings.GetString("MoreWindowsDlgTileVert");
			this.cmdActivate.Text = ResourceStrings.GetString("MoreWindowsDlgActivate");
			this.cmdCascade.Text = ResourceStrings.GetString("MoreWindowsDlgCascade");
			this.cmdArrangeIcons.Text = ResourceStrings.GetString("MoreWindowsDlgArrangeIcons");
			this.cmdMinimize.Text = ResourceStrings.GetString("MoreWindowsDlgMinWindows");
			this.Text = ResourceStrings.GetString("MoreWindowsDlgMoreWindows");

		}
		private void MoreWindowsDialog_Load(object sender, System.EventArgs e)
		{
			this.FillForm();
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void cmdActivate_Click(object sender, System.EventArgs e)
		{
			// The list allows multiple selection, but Activate acts only when exactly one row is
			// selected. A double-click is routed here too, so with two rows selected nothing
			// happens.
			if(lstWindows.SelectedIndices.Count==1)
			{
				this.Close();
				this.indexToActivate = this.lstWindows.SelectedIndex;
			}
		}

		private void cmdCloseWindows_Click(object sender, System.EventArgs e)
		{
			// Each selected row index addresses the ListToolItems entry at the same position,
			// because FillWindowsList adds rows in that order; entries whose Value is not a Form
			// are skipped.
			foreach (int i in this.lstWindows.SelectedIndices)
			{
				Form form = this.mdiWindowTool.ListToolItems[i].Value as Form;

				if (form != null)
					form.Close();
			}

			// The tool's list is rebuilt first and the list box is then refilled from it, so
			// closed windows drop out and row indexes line up with the items again.
			this.mdiWindowTool.RefreshWindowList();
			this.FillWindowsList();
		}

		private void cmdTileHorizontally_Click(object sender, System.EventArgs e)
		{
			mdiWindowTool.TileWindowsHorizontally();
		}

		private void cmdTileVertically_Click(object sender, System.EventArgs e)
		{
			mdiWindowTool.TileWindowsVertically();
		}

		private void cmdMinimize_Click(object sender, System.EventArgs e)
		{
			// This acts on the tool's whole window set, not only on the selected rows.
			mdiWindowTool.MinimizeAllWindows();
		}

		private void cmdCascade_Click(object sender, System.EventArgs e)
		{
			mdiWindowTool.CascadeWindows();
		}

		private void cmdArrangeIcons_Click(object sender, System.EventArgs e)
		{
			mdiWindowTool.ArrangeIcons();
		}

		private void lstWindows_SelectedIndexChanged (object sender, System.EventArgs e)
		{
			SetButtonsEnabledState();
		}

		private void lstWindows_DoubleClick(object sender, System.EventArgs e)
		{
			this.cmdActivate_Click(this.cmdActivate, new EventArgs() );
		}

		private void FillForm()
		{	
			this.Text = mdiWindowTool.MoreItemsText;

			// Each command button is hidden unless its display style is DisplayOnDialog or
			// DisplayOnMenuAndDialog; any other value of, say, DisplayCascadeCommand hides
			// Cascade.
			if ( this.mdiWindowTool.DisplayArrangeIconsCommand != MdiWindowListCommandDisplayStyle.DisplayOnDialog &&
				this.mdiWindowTool.DisplayArrangeIconsCommand != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog )
				this.cmdArrangeIcons.Visible = false;

			if ( this.mdiWindowTool.DisplayCascadeCommand != MdiWindowListCommandDisplayStyle.DisplayOnDialog &&
				this.mdiWindowTool.DisplayCascadeCommand != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog )
				this.cmdCascade.Visible = false;

			if ( this.mdiWindowTool.DisplayCloseWindowsCommand != MdiWindowListCommandDisplayStyle.DisplayOnDialog &&
				this.mdiWindowTool.DisplayCloseWindowsCommand != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog )
				this.cmdCloseWindows.Visible = false;

			if ( this.mdiWindowTool.DisplayTileHorizontalCommand != MdiWindowListCommandDisplayStyle.DisplayOnDialog &&
				this.mdiWindowTool.DisplayTileHorizontalCommand != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog )
				this.cmdTileHorizontally.Visible = false;

			if ( this.mdiWindowTool.DisplayTileVerticalCommand != MdiWindowListCommandDisplayStyle.DisplayOnDialog &&
				this.mdiWindowTool.DisplayTileVerticalCommand != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog )
				this.cmdTileVertically.Visible = false;

			if ( this.mdiWindowTool.DisplayMinimizeCommand != MdiWindowListCommandDisplayStyle.DisplayOnDialog &&
				this.mdiWindowTool.DisplayMinimizeCommand != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog )
				this.cmdMinimize.Visible = false;

			// Filling must come first, because SetButtonsEnabledState reads the list's item count.
			this.FillWindowsList();
			this.SetButtonsEnabledState();
		}

		private void FillWindowsList()
		{
			// Clearing first keeps repeated calls, such as the one after closing windows, from
			// adding duplicate rows.
			this.lstWindows.Items.Clear();

			foreach( ListToolItem item in mdiWindowTool.ListToolItems)
				lstWindows.Items.Add( item.Text );
		}

		private void SetButtonsEnabledState()
		{
			// Activate needs exactly one selected row and Close Window(s) needs at least one; with
			// three rows selected, only Close Window(s) of the two is enabled.
			if ( this.lstWindows.SelectedIndices.Count < 1 )
			{
				this.cmdActivate.Enabled = false;
				this.cmdCloseWindows.Enabled = false;
			}
			else
			{
				this.cmdActivate.Enabled = ( this.lstWindows.SelectedIndices.Count == 1 );
				this.cmdCloseWindows.Enabled = true;
			}

			// The arrange and minimize buttons depend only on whether any window is listed, not on
			// the selection.
			if ( this.lstWindows.Items.Count < 1 )
			{
				this.cmdTileHorizontally.Enabled = false;
				this.cmdTileVertically.Enabled = false;
				this.cmdMinimize.Enabled = false;
				this.cmdArrangeIcons.Enabled = false;
				this.cmdCascade.Enabled = false;
			}
			else
			{
				this.cmdTileHorizontally.Enabled = true;
				this.cmdTileVertically.Enabled = true;
				this.cmdMinimize.Enabled = true;
				this.cmdArrangeIcons.Enabled = true;
				this.cmdCascade.Enabled = true;
			}

		}

		/// <summary>
		/// Returns the row recorded by Activate, or -1 when none was.
		/// </summary>
		internal int IndexToActivate { get { return indexToActivate; } }
	}
}
