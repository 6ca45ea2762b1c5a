using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolbarSelectorItem

	/// <summary>
	/// A helper user control that shows a toolbar with a checkbox to select it.
	/// </summary>
	[ToolboxItem( false )]
	internal class ToolbarSelectorItem : System.Windows.Forms.UserControl
    {
		#region Private Members

		/// <summary>
		/// Display checkbox.
		/// </summary>
		private System.Windows.Forms.CheckBox chkSelected;

		/// <summary>
		/// Display toolbar.
		/// </summary>
		private System.Windows.Forms.ToolBar toolbarDisplay;

		// Required designer variable.
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The sample toolbar to cloan.
		/// </summary>
		private System.Windows.Forms.ToolBar sampleToolbar = null;

		#endregion // Private Members

		#region Constructor
		public ToolbarSelectorItem()
		{
			// Required designer variable.
			this.InitializeComponent();
		}
		#endregion //Constructor

		#region Base Class Overrides

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Contained components are disposed only on the disposing path, not during
			// finalization.
			if( disposing && this.components != null )
			{
				this.components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion // Dispose

		#endregion // Base Class Overrides

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
			this.chkSelected = new System.Windows.Forms.CheckBox();
			this.toolbarDisplay = new System.Windows.Forms.ToolBar();
			this.SuspendLayout();
			// 
			// chkSelected
			// 
			this.chkSelected.Location = new System.Drawing.Point(8, 4);
			this.chkSelected.Name = "chSelected";
			this.chkSelected.Size = new System.Drawing.Size(224, 16);
			this.chkSelected.TabIndex = 0;
			this.chkSelected.Text = "Toolbar ?";
			this.chkSelected.CheckedChanged += new System.EventHandler( this.chkSelected_CheckedChanged );
			// 
			// toolbarDisplay
			// 
			this.toolbarDisplay.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top;
			this.toolbarDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.toolbarDisplay.Divider = false;
			this.toolbarDisplay.Dock = System.Windows.Forms.DockStyle.None;
			this.toolbarDisplay.DropDownArrows = true;
			this.toolbarDisplay.Location = new System.Drawing.Point(24, 28);
			this.toolbarDisplay.Name = "tbarDisplay";
			this.toolbarDisplay.ShowToolTips = true;
			this.toolbarDisplay.Size = new System.Drawing.Size(208, 38);
			this.toolbarDisplay.TabIndex = 1;
			this.toolbarDisplay.Resize += new System.EventHandler( this.toolbarDisplay_Resize );
			// 
			// ToolbarSelectorItem
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.toolbarDisplay,
                                                                          this.chkSelected});
			this.Name = "ToolbarPickerControl";
			this.Size = new System.Drawing.Size(240, 72);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event handlers
		/// <summary>
		/// Handle selection change.
		/// </summary>
		private void chkSelected_CheckedChanged( object sender, System.EventArgs e )
		{
			// Guarded because no handler may be subscribed. This also fires when the Selected
			// setter changes the check state.
			if ( this.OnSelectionChanged != null )
				OnSelectionChanged( this, new System.EventArgs() );
		}


		/// <summary>
		/// When toolbar is resized, the user control should be extended as necessary.
		/// </summary>
		private void toolbarDisplay_Resize( object sender, EventArgs e )
		{
			// Keeps a 3 pixel margin below the toolbar and only ever grows the control. For
			// example, a toolbar at Y 28 and 38 high has Bottom 66 and needs 69, so 72 stays. If
			// it grows to 50 high, Bottom is 78 and Height becomes 81.
			if ( this.toolbarDisplay.Bottom + 3 > this.Height )
				this.Height = this.toolbarDisplay.Bottom + 3;
		}
		#endregion // Event handlers

		#region Properties

		#region Selected
		
		/// <summary>
		/// Property that indicates if the toolbar is selected.
		/// </summary>
		internal bool Selected
		{
			get { return this.chkSelected.Checked; }
			// Setting a different value raises CheckedChanged and therefore OnSelectionChanged.
			set { this.chkSelected.Checked = value; }
		}
		#endregion

		#region Toolbar
		
		/// <summary>
		/// Property accessor for the owner toolbar.
		/// </summary>
		internal System.Windows.Forms.ToolBar Toolbar
		{
			// Returns the source toolbar given to SetToolbar, not the displayed copy. It is null
			// before SetToolbar is called.
			get { return this.sampleToolbar; }
		}
		#endregion //Toolbar

		#endregion // Properties

		#region Job Routines

		/// <summary>
		/// Initializes the toolbar and sets up appropriate proportions.
		/// </summary>
		/// <param name="sampleToolbar">Toolbar to initialize from.</param>
		internal void SetToolbar( System.Windows.Forms.ToolBar sampleToolbar )
		{
			this.sampleToolbar = sampleToolbar;
			// Each call appends the source's buttons to those already shown in the preview.
			InitProportions( sampleToolbar );

			// Set the text on the checkbox - to the toolbar name
			if ( sampleToolbar.Site != null )
				this.chkSelected.Text = sampleToolbar.Site.Name;
			else
				this.chkSelected.Text = sampleToolbar.Name;
		}


		/// <summary>
		/// Clones one toolbar button.
		/// </summary>
		/// <param name="sampleButton">Toolbar button to clone.</param>
		/// <returns>A new toolbar button instance.</returns>
		private System.Windows.Forms.ToolBarButton CloneToolbarButton( System.Windows.Forms.ToolBarButton sampleButton )
		{
			System.Windows.Forms.ToolBarButton newButton = new System.Windows.Forms.ToolBarButton();
			// DropDownMenu and Tag are shared by reference with the source button. The remaining
			// values are plain property copies.
			newButton.DropDownMenu = sampleButton.DropDownMenu;
			newButton.Enabled = sampleButton.Enabled;
			newButton.ImageIndex = sampleButton.ImageIndex;
			newButton.PartialPush = sampleButton.PartialPush;
			newButton.Pushed = sampleButton.Pushed;
			newButton.Style = sampleButton.Style;
			newButton.Tag = sampleButton.Tag;
			newButton.Text = sampleButton.Text;
			newButton.ToolTipText = sampleButton.ToolTipText;
			newButton.Visible = sampleButton.Visible;

			return newButton;
		}


		/// <summary>
		/// Copies the image list and layout settings and clones all buttons of the source toolbar.
		/// </summary>
		private void InitProportions( System.Windows.Forms.ToolBar sourceToolbar )
		{
			// The same ImageList instance is shared, so the copied ImageIndex values point at the
			// source's images.
			this.toolbarDisplay.ImageList = sourceToolbar.ImageList;

			// Clone the required properties
			//
			this.toolbarDisplay.ButtonSize = sourceToolbar.ButtonSize;
			this.toolbarDisplay.DropDownArrows = sourceToolbar.DropDownArrows;
			this.toolbarDisplay.TextAlign = sourceToolbar.TextAlign;
			this.toolbarDisplay.Wrappable = sourceToolbar.Wrappable;

			// Add cloned buttons to the new toolbar
			//
			foreach ( System.Windows.Forms.ToolBarButton button in sourceToolbar.Buttons )
				this.toolbarDisplay.Buttons.Add( CloneToolbarButton( button ) );
		}

		#endregion // Job Routines

		#region Events

		/// <summary>
		/// Fired when the selection status changes.
		/// </summary>
		public event SelectionChangedHandler OnSelectionChanged;

		/// <summary>
		/// Handler for the <see cref="OnSelectionChanged"/> event.
		/// </summary>
		public delegate void SelectionChangedHandler( object sender, System.EventArgs e );

		#endregion // Events
	}
	#endregion // ToolbarSelectorItem
}
