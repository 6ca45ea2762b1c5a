/*
 * Two dialog forms that act on an UltraToolbarsManager. The first imports the form's main menu:
 * Import finds or creates the main menu bar, then ImportMenuItem turns each menu item into a tool,
 * recursively and depth first. Each tool is registered in the manager's Tools under a unique key
 * before it is placed on the bar or in its parent popup. The second lists the container controls
 * the manager reports and keeps the one picked on OK. It can also record in the current user's
 * registry that the dialog should be suppressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Win32;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolbarSettingsDialog

	/// <summary>
	/// Dialog that imports the form's <see cref="MainMenu"/> into the manager: each top menu item becomes
	/// a tool on the main menu bar, items with sub items become <see cref="PopupMenuTool"/>s and the
	/// others <see cref="ButtonTool"/>s, all in the category the user gives.
	/// </summary>
	internal class ToolbarSettingsDialog : Form
	{
		/// <summary>
		/// Receives the imported toolbar and tools; also used to check which keys are already
		/// taken.
		/// </summary>
		private UltraToolbarsManager	toolbarsManager;
		private Label					lblCategory;
		private TextBox					txtCategory;
		private Button					cmdImport;
		private Button					cmdCancel;

		internal ToolbarSettingsDialog( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;

			this.lblCategory	= new Label();
			this.txtCategory	= new TextBox();
			this.cmdImport		= new Button();
			this.cmdCancel		= new Button();

			// Layout is held while the controls are configured; ResumeLayout(false) at the end
			// does not force an immediate layout pass.
			this.SuspendLayout();

			this.lblCategory.Location	= new Point( 8, 12 );
			this.lblCategory.Size		= new Size( 264, 16 );
			this.lblCategory.Text		= ResourceStrings.GetString( "ImportDlgAssign" );

			this.txtCategory.Location	= new Point( 8, 32 );
			this.txtCategory.Size		= new Size( 264, 20 );
			// Only a default. The text is read again for each imported tool, so whatever the user
			// types becomes the Category of every tool.
			this.txtCategory.Text		= ResourceStrings.GetString( "ImportDlgImported" );

			this.cmdImport.Location		= new Point( 112, 64 );
			this.cmdImport.Size			= new Size( 76, 24 );
			this.cmdImport.Text			= ResourceStrings.GetString( "ImportDlgImport" );
			this.cmdImport.Click		+= new EventHandler( this.cmdImport_Click );

			// With this DialogResult, the cancel button ends a modal dialog without needing a
			// click handler.
			this.cmdCancel.DialogResult	= DialogResult.Cancel;
			this.cmdCancel.Location		= new Point( 196, 64 );
			this.cmdCancel.Size			= new Size( 76, 24 );
			this.cmdCancel.Text			= ResourceStrings.GetString( "ImportDlgCancel" );

			this.AcceptButton		= this.cmdImport;
			this.CancelButton		= this.cmdCancel;
			this.ClientSize			= new Size( 280, 96 );
			this.Controls.AddRange( new Control[] { this.lblCategory, this.txtCategory, this.cmdImport, this.cmdCancel } );
			this.FormBorderStyle	= FormBorderStyle.FixedDialog;
			this.MaximizeBox		= false;
			this.MinimizeBox		= false;
			this.ShowInTaskbar		= false;
			this.StartPosition		= FormStartPosition.CenterParent;
			this.Text				= ResourceStrings.GetString( "DesigntimeVerbImportMainMenu" );

			this.ResumeLayout( false );
		}

		private void cmdImport_Click( object sender, EventArgs e )
		{
			// With no form main menu, nothing is imported, but the dialog still closes with OK.
			MainMenu menu = this.toolbarsManager.FormMainMenu;

			if ( null != menu )
			{
				UltraToolbar menuBar = this.toolbarsManager.MainMenuBar;

				// An existing main menu bar is reused. Otherwise a new one is keyed "MainMenu", or
				// "MainMenu1" and so on if that key is taken, and its key doubles as its caption.
				if ( null == menuBar )
				{
					menuBar = new UltraToolbar( this.GetUniqueToolbarKey( "MainMenu" ) );
					menuBar.Text = menuBar.Key;
					menuBar.IsMainMenuBar = true;
					this.toolbarsManager.Toolbars.Add( menuBar );
				}

				foreach ( MenuItem item in menu.MenuItems )
					menuBar.Tools.Add( this.ImportMenuItem( item ) );
			}

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Adds a tool for the menu item, and for its sub items, to the manager's tools.
		/// </summary>
		private ToolBase ImportMenuItem( MenuItem item )
		{
			// The key drops ampersands and spaces from the text. For example, "&File Open" becomes
			// "mnuFileOpen", or "mnuFileOpen1" when that is taken.
			string key = this.GetUniqueToolKey( "mnu" + item.Text.Replace( "&", string.Empty ).Replace( " ", string.Empty ) );
			ToolBase tool;

			if ( item.MenuItems.Count > 0 )
			{
				PopupMenuTool popup = new PopupMenuTool( key );
				// The popup is registered before its sub items compute their keys. So a child with
				// the same text as its parent, e.g. "File" under "File", gets "mnuFile1".
				this.toolbarsManager.Tools.Add( popup );

				foreach ( MenuItem subItem in item.MenuItems )
				{
					// A "-" item is the separator before the next item.
					if ( "-" == subItem.Text )
						continue;

					// The sub tool is already in the manager's Tools by the time it is added to
					// the popup.
					ToolBase subTool = this.ImportMenuItem( subItem );
					popup.Tools.Add( subTool );
				}

				tool = popup;
			}
			else
			{
				tool = new ButtonTool( key );
				this.toolbarsManager.Tools.Add( tool );
			}

			// Caption, category and enabled state are set on the tool the manager's collection
			// holds under this key, and that instance is what the caller places.
			ToolBase rootTool = this.toolbarsManager.Tools[ key ];

			// The caption keeps the & mnemonic; only the key strips it.
			rootTool.SharedProps.Caption	= item.Text;
			rootTool.SharedProps.Category	= this.txtCategory.Text;
			rootTool.SharedProps.Enabled	= item.Enabled;

			return rootTool;
		}

		/// <summary>
		/// The suffix is always appended to the base key, never accumulated. If "mnuEdit" and
		/// "mnuEdit1" exist, the result is "mnuEdit2".
		/// </summary>
		private string GetUniqueToolKey( string key )
		{
			string result = key;

			for ( int i = 1; this.toolbarsManager.Tools.Exists( result ); i++ )
				result = key + i.ToString();

			return result;
		}

		/// <summary>
		/// Same numbering as GetUniqueToolKey, checked against the toolbar keys.
		/// </summary>
		private string GetUniqueToolbarKey( string key )
		{
			string result = key;

			for ( int i = 1; this.toolbarsManager.Toolbars.Exists( result ); i++ )
				result = key + i.ToString();

			return result;
		}
	}

	#endregion ToolbarSettingsDialog

	#region ResolveDockWithinContainerDialog

	/// <summary>
	/// Design time dialog shown when the form already has a toolbars manager: the user picks the
	/// container control the new manager docks its toolbars in. The choice can be made the default
	/// by not showing the dialog again.
	/// </summary>
	internal class ResolveDockWithinContainerDialog : Form
	{
		private UltraToolbarsManager	toolbarsManager;
		/// <summary>
		/// Stays null unless OK is clicked, which is how callers detect a cancel.
		/// </summary>
		private Control					selectedDockWithinContainer = null;
		private Label					lblMessage;
		private ListBox					lstContainers;
		private CheckBox				chkDontShowAgain;
		private Button					cmdOk;
		private Button					cmdCancel;

		internal ResolveDockWithinContainerDialog( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;

			this.lblMessage			= new Label();
			this.lstContainers		= new ListBox();
			this.chkDontShowAgain	= new CheckBox();
			this.cmdOk				= new Button();
			this.cmdCancel			= new Button();

			this.SuspendLayout();

			this.lblMessage.Location	= new Point( 8, 8 );
			this.lblMessage.Size		= new Size( 264, 32 );
			this.lblMessage.Text		= ResourceStrings.GetString( "ResolveDockWithinContainerDlgMessage" );

			this.lstContainers.Location		= new Point( 8, 44 );
			this.lstContainers.Size			= new Size( 264, 108 );
			// Each listed control is shown by its Name property.
			this.lstContainers.DisplayMember = "Name";

			this.chkDontShowAgain.Location	= new Point( 8, 156 );
			this.chkDontShowAgain.Size		= new Size( 264, 20 );
			this.chkDontShowAgain.Text		= ResourceStrings.GetString( "ResolveDockWithinContainerDlgDontShowAgain" );

			this.cmdOk.Location		= new Point( 112, 184 );
			this.cmdOk.Size			= new Size( 76, 24 );
			this.cmdOk.Text			= ResourceStrings.GetString( "ResolveDockWithinContainerDlgOk" );
			this.cmdOk.Click		+= new EventHandler( this.cmdOk_Click );

			this.cmdCancel.DialogResult	= DialogResult.Cancel;
			this.cmdCancel.Location		= new Point( 196, 184 );
			this.cmdCancel.Size			= new Size( 76, 24 );
			this.cmdCancel.Text			= ResourceStrings.GetString( "ImportDlgCancel" );

			this.AcceptButton		= this.cmdOk;
			this.CancelButton		= this.cmdCancel;
			this.ClientSize			= new Size( 280, 216 );
			this.Controls.AddRange( new Control[] { this.lblMessage, this.lstContainers, this.chkDontShowAgain, this.cmdOk, this.cmdCancel } );
			this.FormBorderStyle	= FormBorderStyle.FixedDialog;
			this.MaximizeBox		= false;
			this.MinimizeBox		= false;
			this.ShowInTaskbar		= false;
			this.StartPosition		= FormStartPosition.CenterScreen;
			this.Text				= ResourceStrings.GetString( "ResolveDockWithinContainerDlgTitle" );

			this.ResumeLayout( false );

			// Filled after the layout is done; the first container is preselected.
			this.LoadContainers();
		}

		/// <summary>
		/// The container chosen by the user, or null when the dialog was cancelled.
		/// </summary>
		internal Control SelectedDockWithinContainer
		{
			get { return this.selectedDockWithinContainer; }
		}

		/// <summary>
		/// Lists the container controls of the designed form that no other manager uses.
		/// </summary>
		private void LoadContainers()
		{
			// If the manager reports no containers, nothing is selected, and OK leaves the
			// selection null.
			this.lstContainers.Items.AddRange( this.toolbarsManager.GetContainerControls() );

			if ( this.lstContainers.Items.Count > 0 )
				this.lstContainers.SelectedIndex = 0;
		}

		private void cmdOk_Click( object sender, EventArgs e )
		{
			// The as cast yields null when no item is selected.
			this.selectedDockWithinContainer = this.lstContainers.SelectedItem as Control;

			if ( this.chkDontShowAgain.Checked )
			{
				// Any exception from opening or writing the key is caught and ignored, so OK still
				// returns the chosen container.
				try
				{
					// CreateSubKey opens the key under HKEY_CURRENT_USER, or creates it if
					// missing, at the manager's registry path.
					RegistryKey key = Registry.CurrentUser.CreateSubKey( UltraToolbarsManager.registryKeyPath );

					if ( null != key )
					{
						key.SetValue( "SuppressDockWithinContainerResolutionDialog", true );
						key.Close();
					}
				}
				catch
				{
				}
			}

			// Setting DialogResult closes a dialog shown modally, so unlike the import handler no
			// Close call is made.
			this.DialogResult = DialogResult.OK;
		}
	}

	#endregion ResolveDockWithinContainerDialog
}
