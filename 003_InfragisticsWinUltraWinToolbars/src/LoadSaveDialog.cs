/*
 * Dialog for loading or saving the toolbars manager's configuration, offering a load/save choice,
 * a binary or XML format, and a file name. The constructor builds the designer controls, keeps the
 * UltraToolbarsManager reference, and replaces the captions of the window, group boxes, radio
 * buttons, buttons and file-name label with resource strings. It finishes with a fixed dialog
 * frame without maximize or minimize buttons. Dispose releases the designer container, then lets
 * the base form finish its own cleanup.
 */
using System.Windows.Forms;
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents the dialog used to load and save configuration files.
	/// </summary>
	internal partial class LoadSaveDialog : System.Windows.Forms.Form
    {
		#region Private Members

		#region System
		/// <summary>Required designer variable.</summary>
		private System.ComponentModel.Container components = null;
		#endregion System

		#region User Interface Elements
		private System.Windows.Forms.Button cmdLoad;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.RadioButton rOptionLoad;
		private System.Windows.Forms.RadioButton rOptionSave;
		private System.Windows.Forms.TextBox tbFileName;
		private System.Windows.Forms.RadioButton rFormatXml;
		private System.Windows.Forms.RadioButton rFormatBinary;
		private System.Windows.Forms.Button cmdBrowse;
		private System.Windows.Forms.GroupBox gbOption;
		private System.Windows.Forms.GroupBox gbFormat;
		private System.Windows.Forms.Label label1;
		#endregion User Interface Elements

		#region Manager Control
		/// <summary>
		/// Private member that references the parent <see cref="UltraToolbarsManager"/> control.
		/// </summary>
		private UltraToolbarsManager toolbarsManager = null;
		#endregion Manager Control

		#endregion Private Members

		#region Constructors
		/// <summary>
		/// Constructs a new instance of <see cref="LoadSaveDialog"/>.
		/// </summary>
		/// <param name="toolbarsManager">A reference to the parent <see cref="UltraToolbarsManager"/> control.</param>
		internal LoadSaveDialog(UltraToolbarsManager toolbarsManager)
		{
			// Required for Windows Form Designer support
			this.InitializeComponent();

			// Kept for the dialog's lifetime; Dispose does not dispose it, so the caller keeps
			// ownership.
			this.toolbarsManager = toolbarsManager;

			// Assigned after InitializeComponent so the localized strings replace whatever texts
			// the designer set.
			this.Text = ResourceStrings.GetString("CustomizeLoadSaveTitle");
			this.gbOption.Text	= ResourceStrings.GetString("CustomizeLoadSaveOptionLiteral");
			this.rOptionLoad.Text = ResourceStrings.GetString("CustomizeLoadSaveOption_Load");
			this.rOptionSave.Text = ResourceStrings.GetString("CustomizeLoadSaveOption_Save");
			this.gbFormat.Text = ResourceStrings.GetString("CustomizeLoadSaveFormatLiteral");
			this.rFormatBinary.Text  = ResourceStrings.GetString("CustomizeLoadSaveFormat_Binary");
			this.rFormatXml.Text = ResourceStrings.GetString("CustomizeLoadSaveFormat_Xml");
			// The Load button takes its text from the same resource key as the Load option radio
			// button.
			this.cmdLoad.Text = ResourceStrings.GetString("CustomizeLoadSaveOption_Load");
			this.cmdClose.Text = ResourceStrings.GetString("CustomizeLoadSaveCloseButton");
			this.label1.Text = ResourceStrings.GetString("CustomizeLoadSaveFilenameLiteral");

			this.MaximizeBox = true;
			this.MinimizeBox = true;		    
			this.ControlBox = true;
			// With the next two lines the dialog ends as a fixed dialog with a control box but no
			// maximize or minimize buttons; the earlier true values do not last.
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
		}
		#endregion Constructors

		#region Methods

		#region Disposing
		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose call, not on the
			// finalizer path.
			if( disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Always reached, so the form's own resources are released in both cases.
			base.Dispose( disposing );
		}
		#endregion Disposing

		#endregion Methods

	}
}
