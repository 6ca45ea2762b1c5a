/*
 * Lets a user customize a toolbars manager's toolbars, tools, command categories and options, in
 * one of two modes fixed at construction. In design mode the dialog shows a Tools tab with
 * property grids; at runtime it shows a Commands tab whose commands are dragged onto toolbars. On
 * Load, InitDisplay fills every panel from the manager, the tab that does not apply to the mode is
 * removed, and LoadLocation restores layout settings from the current user's registry;
 * SaveLocation writes them back on Closed. Checkbox and combo edits write to the manager or the
 * selected tool at once, while caption, key, category and shortcut edits are tracked in
 * textChangeType and committed on Leave, Enter or ActivateTool. Changes raised by the shown tool
 * or toolbar come back through one SubObjectPropChanged handler, several suppress flags stop the
 * dialog's own writes from echoing, and a lazily built second manager hosts the right-click tool
 * context menu.
 */
namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Drawing.Imaging;
	using System.Windows.Forms;
	using System.Security.Permissions;
	using Infragistics.Shared;
	using Infragistics.Win;

	#region CustomizeDialog

	/// <summary>
	/// Dialog class for customizing the behavior of an UltraToolbarsManager
	/// </summary>
	/// <remarks>
	/// <p class="body">CustomizeDialog presents an interface to users for customizing much of the appearance and behavior of an UltraToolbarsManager.</p>
	/// </remarks>
	public partial class CustomizeDialog : System.Windows.Forms.Form
	{
		#region Private Members

		/// <summary>
		/// The UltraToolbarsManager whose properties this dialog will modify.
		/// </summary>
		private UltraToolbarsManager tbManager = null;

		/// <summary>
		/// True if the Dialog is currently in Design mode (modifying the properties
		/// of the UltraToolbarsManager in a Designer Host), as opposed to the User's
		/// application itself.
		/// </summary>
		private bool designMode = true;

		/// <summary>
		/// When true, OnSubObjectPropChanged returns as soon as it sees a Category change, so the
		/// tool list is not reselected and none of the later property checks in that call run
		/// either.
		/// </summary>
		private bool f_CanPersonalize = false;

		/// <summary>
		/// Set by lstToolbars_ItemCheck while it writes Toolbar.Visible, so OnSubObjectPropChanged
		/// does not react to that Visible change by calling SetItemChecked on the item whose check
		/// is already being changed. The Visible branch returns, so later checks in that call are
		/// skipped too.
		/// </summary>
		private bool suppressToolbarNotifies = false;

		/// <summary>
		/// The manager that hosts the right-click context menu for tools.
		/// </summary>
		private UltraToolbarsManager toolContextMenuManager = null;

		/// <summary>
		/// For the context menu, keeps track of what tool is currently
		/// selected for customization (ie. for the 'Rename' command)
		/// </summary>
		private ToolBase mouseContextTool = null;

		/// <summary>
		/// For the context popup menu, keeps track if the menu is currently open.
		/// </summary>
		private bool toolContextMenuIsOpen = false;

		/// <summary>
		/// Runtime mode only: the tool last picked on a toolbar through ActivateTool. The
		/// Description and Modify Selection buttons act on it when no command is selected, and
		/// lstCommands_SelectedIndexChanged clears it once a command is chosen.
		/// </summary>
		private ToolBase customAddedTool = null;
		/// <summary>
		/// Point passed with customAddedTool to ActivateTool; cmdCommandDescription_Click places
		/// the description popup there.
		/// </summary>
		private Point customAddedLocation = Point.Empty;

		/// <summary>
		/// Records which list started a tool drag (lstCommands or toolList), so
		/// CustomizeDialog_MouseUp can re-run that list's SelectedIndexChanged handler after the
		/// drop and then clear the field.
		/// </summary>
		private ListBox fm_DragSource = null;
		/// <summary>
		/// Holds a sub-dialog only while its ShowDialog call is running, and is null otherwise;
		/// IsPointInActiveDialog tests points against its bounds.
		/// </summary>
		private Form fm_ChildDialog = null;

		/// <summary>
		/// Set while LoadSelectedTool moves coCategory to the tool's own category, so
		/// cboCategory_SelectedIndexChanged does not write that category straight back to the tool.
		/// </summary>
		private bool suppressCategoryNotifies = false;
		/// <summary>
		/// Set for the whole of UpdateToolContextMenu, so any ToolClick raised while it sets the
		/// Checked state of the menu's state buttons is ignored by OnToolContextMenuClick rather
		/// than applied to mouseContextTool.
		/// </summary>
		private bool suppressToolNotifies = false;
		/// <summary>
		/// Guards spinFloatingToolbarFadeDelay_TextChanged against itself: its catch block writes
		/// "0" to the control's Text, which raises TextChanged again.
		/// </summary>
		private bool updatingUpDownControl = false;

		// textbox/combo edit tracking
		private MenuPart textChangeType = MenuPart.None;

		/// <summary>
		/// True while RefreshToolbarList rebuilds lstToolbars, so any ItemCheck raised by adding
		/// items with a check state does not write Visible back to the toolbars.
		/// </summary>
		private bool refreshInProgress = false;

		/// <summary>
		/// Created once by the SubObjectPropChangeHandler property; the same delegate is used to
		/// hook and unhook the tool and toolbar shown in the property grids.
		/// </summary>
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;

		/// <summary>
		/// Subkey under the manager's registry path, opened below HKEY_CURRENT_USER by LoadLocation
		/// and SaveLocation.
		/// </summary>
		internal static readonly string RegistryKeyPath = string.Concat( UltraToolbarsManager.registryKeyPath, "\\CustomizeDialog" );

		#endregion

		/// <summary>
		/// The constructor only builds and labels controls and stores its arguments; panels are
		/// filled later, in CustomizeDialog_Load. LoadStockStrings must follow InitializeComponent
		/// because it writes to the controls that call creates.
		/// </summary>
		internal CustomizeDialog( UltraToolbarsManager toolbarsManager, bool designMode )
		{
			#region Assert UIPermission for Clipboard and Windows

			// Asserts UI permission for all windows, so code-access checks for window operations
			// made from here on stop at this frame instead of also checking the callers further up
			// the stack.
			new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionWindow.AllWindows).Assert();
			
			#endregion //Assert UIPermission for Clipboard and Windows

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Replaces the English texts set in InitializeComponent with localized resource
			// strings.
			LoadStockStrings();

			tbManager = toolbarsManager;

			this.designMode = designMode;

			// Both grids get the manager before any tool is placed in them: toolPropGrid shows the
			// tool itself and userToolPropGrid shows a surrogate for its type-specific properties.
			this.toolPropGrid.Initialize( tbManager );
			this.userToolPropGrid.Initialize( tbManager );

			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.ControlBox = true;
			
			// Show either a Resizeable or Permanent border style depending on whether 
			// we're customizing at design time or in the User's App.
			
			if ( designMode )
			{
				// Design mode gets a resizable tool window; LoadLocation restores and SaveLocation
				// stores the size only in this mode.
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			}
			else
			{
				// The runtime dialog keeps a fixed border, and its size is never persisted, only
				// its position.
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			}

			// Whatever the border style, the dialog ends with no maximize or minimize box; the
			// control box stays.
			this.MaximizeBox = false;
			this.MinimizeBox = false;
		}

		#region LoadStockStrings

		/// <summary>
		/// Sets the various designer Properties in the Dialog to localized Stock Strings
		/// </summary>
		private void LoadStockStrings()
		{
			// Tab Pages
			this.tabPageToolbars.Text = ResourceStrings.GetString("CustomizeDialog_Toolbars");
			// The Toolbars tab and the label above the toolbar list share one resource string.
			this.label1.Text = ResourceStrings.GetString("CustomizeDialog_Toolbars");		// tab page Toolbar Panel Label
			this.cmdNewToolbar.Text = ResourceStrings.GetString("CustomizeDialog_New");
			this.cmdResetToolbar.Text = ResourceStrings.GetString("CustomizeDialog_ResetAmp");
			this.cmdRenameToolbar.Text = ResourceStrings.GetString("CustomizeDialog_RenameAmp");
			this.cmdImport.Text = ResourceStrings.GetString("CustomizeDialog_Import");
			this.cmdDeleteToolbar.Text = ResourceStrings.GetString("CustomizeDialog_Delete");
			// The toolbar Delete button, its context-menu item and the tool Delete button all use
			// the same Delete string.
			this.mnuDeleteToolbar.Text = ResourceStrings.GetString("CustomizeDialog_Delete");	// right click delete toolbar
			this.cmdDeleteTool.Text = ResourceStrings.GetString("CustomizeDialog_Delete");		// Tools Tab delete
			// Load/Save button text; the button itself is shown only in design mode.
			this.cmdLoadSave.Text = ResourceStrings.GetString("CustomizeDialog_LoadSave");

			this.mnuNewToolbar.Text = ResourceStrings.GetString("CustomizeDialog_NewToolbar");
			this.mnuRenameToolbar.Text = ResourceStrings.GetString("CustomizeDialog_Rename");
			this.mnuResetToolbar.Text = ResourceStrings.GetString("CustomizeDialog_ResetMidAmp");

			this.tabPageCommands.Text = ResourceStrings.GetString("CustomizeDialog_Commands");
			// InitDisplay replaces this text on every Load with a different resource string, and
			// does the same for mnuSortToolsAlpha.
			this.mnuSortCommandsAlpha.Text = ResourceStrings.GetString("CustomizeDialog_SortCommands");
			this.label4.Text = ResourceStrings.GetString("CustomizeDialog_SelectedCommand");// tab page 2 Label
			this.cmdModifySelection.Text = ResourceStrings.GetString("CustomizeDialog_ModifySelection");
			this.cmdCommandDescription.Text = ResourceStrings.GetString("CustomizeDialog_Description");
			this.label3.Text = ResourceStrings.GetString("CustomizeDialog_CommandsEndAmp");
			this.label2.Text = ResourceStrings.GetString("CustomizeDialog_CategoriesMidAmp");
			
			this.tabPageTools.Text = ResourceStrings.GetString("CustomizeDialog_Tools");

			// The two inner tabs of the tool properties pane: Basic Props with the hand-built
			// editors, All Props with the full property grid.
			this.tabPage1.Text = ResourceStrings.GetString("CustomizeDialog_BasicProps");
			this.opSmallImages.Text = ResourceStrings.GetString("CustomizeDialog_SmallImage");
			this.opLargeImages.Text = ResourceStrings.GetString("CustomizeDialog_LargeImage");
			this.chEnabled.Text = ResourceStrings.GetString("CustomizeDialog_Enabled");
			this.label10.Text = ResourceStrings.GetString("CustomizeDialog_Caption");	// Label on Basic Props page
			this.lblImage.Text = ResourceStrings.GetString("CustomizeDialog_Image");		// Label for Images on Basic Props Page
			this.label9.Text = ResourceStrings.GetString("CustomizeDialog_CaptionCategoryKey");	// Label on Basic Props page
			// lblUniqueToolProps gets its final text in LoadSelectedTool when a tool with
			// type-specific properties is shown.
			this.lblUniqueToolProps.Text = ResourceStrings.GetString("CustomizeDialog_QuestionProperties");	// Label on Basics Page
			this.label13.Text = ResourceStrings.GetString("CustomizeDialog_Key");		// Key on Basics Page
			this.label11.Text = ResourceStrings.GetString("CustomizeDialog_Category");
			this.lblEnabledVisible.Text = ResourceStrings.GetString("CustomizeDialog_EnabledVisible");
			this.label14.Text = ResourceStrings.GetString("CustomizeDialog_Shortcut");	// Label on Basics Page
			this.chVisible.Text = ResourceStrings.GetString("CustomizeDialog_Visible");

			this.tabPage2.Text = ResourceStrings.GetString("CustomizeDialog_AllProps");
			this.toolPropGrid.Text = ResourceStrings.GetString("CustomizeDialog_PgTools");

			this.mnuNewTool.Text = ResourceStrings.GetString("CustomizeDialog_NewTool");
			this.mnuCreateCopyOfTool.Text = ResourceStrings.GetString("CustomizeDialog_CreateCopyOfTool");
			this.mnuDeleteTool.Text = ResourceStrings.GetString("CustomizeDialog_DeleteTool");
			this.mnuSortToolsAlpha.Text = ResourceStrings.GetString("CustomizeDialog_SortToolsAlphabetically");
			this.label8.Text = ResourceStrings.GetString("CustomizeDialog_ToolsByCategory");

			this.cmdNewTool.Text = ResourceStrings.GetString("CustomizeDialog_NewBeginAmp");
			this.tabPageOptions.Text = ResourceStrings.GetString("CustomizeDialog_Options");
			this.label16.Text = ResourceStrings.GetString("CustomizeDialog_FloatingToolbarFadeDelay");
			this.label7.Text = ResourceStrings.GetString("CustomizeDialog_MenuAnimations");

			this.chLargeIconsOnMenus.Text = ResourceStrings.GetString("CustomizeDialog_LargeIconsOnMenus");

			this.label6.Text = ResourceStrings.GetString("CustomizeDialog_Other");
			this.cmdResetUsageData.Text = ResourceStrings.GetString("CustomizeDialog_ResetMyUsageData");
			this.label5.Text = ResourceStrings.GetString("CustomizeDialog_PersonalizedMenusAndToolbars");
			this.chAlwaysShowFullMenus.Text = ResourceStrings.GetString("CustomizeDialog_AlwaysShowFullMenus");
			this.chShowFullMenusAfterShortDelay.Text = ResourceStrings.GetString("CustomizeDialog_ShowFullMenusAfterAShortDelay");
			this.chFontNamesInFont.Text = ResourceStrings.GetString("CustomizeDialog_ListFontNamesInTheirFont");
			this.chShowToolTips.Text = ResourceStrings.GetString("CustomizeDialog_ShowScreenTipsOnToolbars");
			this.chShowShortcutKeys.Text = ResourceStrings.GetString("CustomizeDialog_ShowShortcutKeysInScreenTips");
			this.chLargeIconsOnToolbars.Text = ResourceStrings.GetString("CustomizeDialog_LargeIconsOnToolbars");
			this.lblMilliseconds.Text = ResourceStrings.GetString("CustomizeDialog_Milliseconds");

			this.cmdClose.Text = ResourceStrings.GetString("CustomizeDialog_CloseNoAmp");
			this.cmdKeyboard.Text = ResourceStrings.GetString("CustomizeDialog_KeyboardBeginAmp");

			this.mnuImportMenus.Text = ResourceStrings.GetString("CustomizeDialog_ImportMenusFromForm");					// right click menu option
			this.mnuImportToolbars.Text = ResourceStrings.GetString("CustomizeDialog_ImportToolbarsFromForm");

			// Window title.
			this.Text = ResourceStrings.GetString("CustomizeDialog_CustomizeMain");
			
			// Both warnings start hidden and are shown only when an inherited tool or toolbar is
			// selected in design mode.
			this.lblInheritedToolWarning.Text = ResourceStrings.GetString("CustomizeDialog_CantModifyInheritedToolProperties");
			this.lblInheritedToolbarWarning.Text = ResourceStrings.GetString("CustomizeDialog_CantModifyInheritedToolbarProperties");
		}

		#endregion //LoadStockStrings

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed cleanup happens, and only when called with disposing true; base.Dispose
			// runs in both cases.
			if ( disposing )
			{
				// unhook event handlers for tool context menu
				if ( null != this.toolContextMenuManager )
				{
					// The context menu manager exists only once ToolContextMenu has been read, so
					// it is unhooked and disposed only when it was created.
					this.toolContextMenuManager.AfterToolCloseup -= new Infragistics.Win.UltraWinToolbars.ToolDropdownEventHandler( OnToolContextDropdownClosed );
					this.toolContextMenuManager.ToolClick -= new ToolClickEventHandler( OnToolContextMenuClick );
					this.toolContextMenuManager.Dispose();
				}

				// unhook the tool and toolbar shown in the property grids
				if ( null != this.toolPropGrid.SelectedObject )
					( ( SubObjectBase )( ToolBase )this.toolPropGrid.SelectedObject ).SubObjectPropChanged -= SubObjectPropChangeHandler;

				// toolbarPropGrid is given a toolbar only in design mode; the casts hold because
				// the grids are only ever given a ToolBase and an UltraToolbar.
				if ( null != this.toolbarPropGrid.SelectedObject )
					( ( SubObjectBase )( UltraToolbar )this.toolbarPropGrid.SelectedObject ).SubObjectPropChanged -= SubObjectPropChangeHandler;

				// Disposing the container also disposes the ttManager tooltip created in it.
				if ( null != this.ttContainer )
					this.ttContainer.Dispose();

				// The Resize handler is hooked in CustomizeDialog_Load only in design mode, so it
				// is removed under the same condition.
				if ( this.designMode )
				{
					this.toolList.Resize -= new System.EventHandler( this.HandleToolListResize );
				}
			}
			
			// The base Form disposes the child controls.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Component container that owns the ttManager tooltip; it is disposed explicitly in
		/// Dispose.
		/// </summary>
		private System.ComponentModel.IContainer ttContainer;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.ListBox lstCategories;
		private System.Windows.Forms.TabPage tabPageCommands;
		private System.Windows.Forms.TabPage tabPageToolbars;
		private System.Windows.Forms.TabPage tabPageTools;
		private System.Windows.Forms.TabPage tabPageOptions;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TabControl tabMain;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Panel pnlTools;
		private System.Windows.Forms.Button cmdKeyboard;
		private System.Windows.Forms.Button cmdCommandDescription;
		private System.Windows.Forms.Button cmdModifySelection;
		private System.Windows.Forms.Button cmdResetUsageData;
		/// <summary>
		/// Item positions match the MenuAnimationStyle values; the handler casts SelectedIndex
		/// directly to the enum.
		/// </summary>
		private System.Windows.Forms.ComboBox coMenuAnimations;
		private System.Windows.Forms.CheckBox chLargeIconsOnMenus;
		private System.Windows.Forms.CheckBox chAlwaysShowFullMenus;
		private System.Windows.Forms.CheckBox chShowFullMenusAfterShortDelay;
		private System.Windows.Forms.CheckBox chFontNamesInFont;
		private System.Windows.Forms.CheckBox chShowToolTips;
		private System.Windows.Forms.CheckBox chShowShortcutKeys;
		private System.Windows.Forms.CheckBox chLargeIconsOnToolbars;
		private System.Windows.Forms.Button cmdDeleteTool;
		private System.Windows.Forms.Button cmdNewTool;
		/// <summary>
		/// Runtime command list of ToolListItem entries, owner-drawn through drawListItem and
		/// measureListItem; a left MouseDown on it starts a tool drag.
		/// </summary>
		private System.Windows.Forms.ListBox lstCommands;
		private System.Windows.Forms.Panel pnlCategoriesAndTools;
		/// <summary>
		/// Filters toolList by category. coCategory, below, instead edits the category of the
		/// selected tool.
		/// </summary>
		private System.Windows.Forms.ComboBox coCategories;
		private System.Windows.Forms.ToolTip ttManager;
		/// <summary>
		/// Design-mode list of ToolListItem entries for the category chosen in coCategories;
		/// SelectedTool reads its selection.
		/// </summary>
		private System.Windows.Forms.ListBox toolList;
		private System.Windows.Forms.Splitter toolSplitter;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.TabControl tabProps;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Panel pnlBasicProps;
		private System.Windows.Forms.TabPage tabPage2;
		/// <summary>
		/// All Props grid showing the selected tool object itself; its SelectedObject marks whether
		/// a tool is currently hooked.
		/// </summary>
		private Infragistics.Shared.UltraPropPagePropertyGrid toolPropGrid;
		private System.Windows.Forms.Panel pnlBasicPropsInner;
		private System.Windows.Forms.TextBox txtCaption;
		/// <summary>
		/// Shows a CustomizeToolSurrogate of the selected tool, only for tool types other than
		/// ButtonTool and LabelTool.
		/// </summary>
		private Infragistics.Shared.UltraPropPagePropertyGrid userToolPropGrid;
		private System.Windows.Forms.Label lblUniqueToolProps;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox txtKey;
		private System.Windows.Forms.Label label14;
		/// <summary>
		/// Holds one ShortcutItem per Shortcut enum value, in enum order, filled by
		/// ResetKeyboardMnemonicsPanel.
		/// </summary>
		private System.Windows.Forms.ComboBox coShortcut;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox coCategory;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ContextMenu mnuList;
		private System.Windows.Forms.MenuItem mnuSortCommandsAlpha;
		private System.Windows.Forms.MenuItem mnuSortToolsAlpha;
		private System.Windows.Forms.ContextMenu mnuTools;
		private System.Windows.Forms.Label lblEnabledVisible;
		private System.Windows.Forms.CheckBox chEnabled;
		private System.Windows.Forms.CheckBox chVisible;
		private System.Windows.Forms.Label label16;
		/// <summary>
		/// Fade delay editor; InitializeComponent sets it to steps of 100 with a maximum of 100000,
		/// and the label next to it reads milliseconds.
		/// </summary>
		private System.Windows.Forms.NumericUpDown spinFloatingToolbarFadeDelay;
		private System.Windows.Forms.Label lblMilliseconds;
		/// <summary>
		/// Large and small image pickers; only the one matching the checked radio button is
		/// visible, and each writes to the matching appearance of the selected tool.
		/// </summary>
		private ImageSelectionControl imgLarge;
		private ImageSelectionControl imgSmall;
		/// <summary>
		/// Panel docked at top of Tools Props Tab that displays name of selected tool type
		/// </summary>
		private System.Windows.Forms.Label lblSelectedToolType;
		private System.Windows.Forms.MenuItem mnuCreateCopyOfTool;
		private System.Windows.Forms.MenuItem mnuToolsSeparator;
		private System.Windows.Forms.MenuItem mnuDeleteTool;
		private System.Windows.Forms.ContextMenu mnuToolbars;
		private System.Windows.Forms.MenuItem mnuNewTool;
		private System.Windows.Forms.MenuItem mnuNewToolbar;
		private System.Windows.Forms.MenuItem mnuRenameToolbar;
		private System.Windows.Forms.MenuItem mnuDeleteToolbar;
		private System.Windows.Forms.MenuItem mnuResetToolbar;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel pnlToolbars2;
		private System.Windows.Forms.Button cmdNewToolbar;
		private System.Windows.Forms.Button cmdResetToolbar;
		private System.Windows.Forms.Button cmdRenameToolbar;
		private System.Windows.Forms.Button cmdDeleteToolbar;
		private System.Windows.Forms.Button cmdLoadSave;
		private System.Windows.Forms.Panel pnlToolbars;
		/// <summary>
		/// Toolbar property grid, shown only in design mode; at runtime lstToolbars fills the panel
		/// instead.
		/// </summary>
		private Infragistics.Shared.UltraPropPagePropertyGrid toolbarPropGrid;
		private System.Windows.Forms.Splitter spToolbars;
		/// <summary>
		/// Items are ToolbarLabelFormatter wrappers; each check box mirrors the toolbar's Visible
		/// property.
		/// </summary>
		private System.Windows.Forms.CheckedListBox lstToolbars;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ContextMenu mnuToolbarsTools;
		private System.Windows.Forms.MenuItem mnuImportMenus;
		private System.Windows.Forms.MenuItem mnuImportToolbars;
		private System.Windows.Forms.Button cmdImport;
		/// <summary>
		/// Hidden markers: CustomizeDialog_Load raises MinimumSize to their Left and Top, which
		/// grow when the form is scaled for larger fonts.
		/// </summary>
		private System.Windows.Forms.Label lblForSizingMinWidthWhenUsingLargeFonts;
		private System.Windows.Forms.Label lblForSizingMinHeightWhenUsingLargeFonts;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Panel pnlSmallImages;
		private System.Windows.Forms.Panel pnlLargeImages;
		private System.Windows.Forms.RadioButton opSmallImages;
		private System.Windows.Forms.RadioButton opLargeImages;
		private System.Windows.Forms.Label lblImage;
		private System.Windows.Forms.Label lblInheritedToolWarning;
		private System.Windows.Forms.Label lblInheritedToolbarWarning;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ttContainer = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CustomizeDialog));
			this.tabMain = new System.Windows.Forms.TabControl();
			this.tabPageToolbars = new System.Windows.Forms.TabPage();
			this.panel3 = new System.Windows.Forms.Panel();
			this.pnlToolbars2 = new System.Windows.Forms.Panel();
			this.cmdNewToolbar = new System.Windows.Forms.Button();
			this.cmdResetToolbar = new System.Windows.Forms.Button();
			this.cmdRenameToolbar = new System.Windows.Forms.Button();
			this.cmdImport = new System.Windows.Forms.Button();
			this.cmdDeleteToolbar = new System.Windows.Forms.Button();
			this.cmdLoadSave = new System.Windows.Forms.Button();
			this.pnlToolbars = new System.Windows.Forms.Panel();
			this.toolbarPropGrid = new Infragistics.Shared.UltraPropPagePropertyGrid();
			this.spToolbars = new System.Windows.Forms.Splitter();
			this.lstToolbars = new System.Windows.Forms.CheckedListBox();
			this.mnuToolbars = new System.Windows.Forms.ContextMenu();
			this.mnuNewToolbar = new System.Windows.Forms.MenuItem();
			this.mnuRenameToolbar = new System.Windows.Forms.MenuItem();
			this.mnuDeleteToolbar = new System.Windows.Forms.MenuItem();
			this.mnuResetToolbar = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPageTools = new System.Windows.Forms.TabPage();
			this.lblInheritedToolWarning = new System.Windows.Forms.Label();
			this.pnlTools = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.tabProps = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.pnlBasicProps = new System.Windows.Forms.Panel();
			this.pnlBasicPropsInner = new System.Windows.Forms.Panel();
			this.opSmallImages = new System.Windows.Forms.RadioButton();
			this.chEnabled = new System.Windows.Forms.CheckBox();
			this.coCategory = new System.Windows.Forms.ComboBox();
			this.coShortcut = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.lblImage = new System.Windows.Forms.Label();
			this.userToolPropGrid = new Infragistics.Shared.UltraPropPagePropertyGrid();
			this.txtCaption = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.lblUniqueToolProps = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.txtKey = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.lblEnabledVisible = new System.Windows.Forms.Label();
			this.chVisible = new System.Windows.Forms.CheckBox();
			this.pnlSmallImages = new System.Windows.Forms.Panel();
			this.imgSmall = new ImageSelectionControl();
			this.pnlLargeImages = new System.Windows.Forms.Panel();
			this.imgLarge = new ImageSelectionControl();
			this.opLargeImages = new System.Windows.Forms.RadioButton();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.toolPropGrid = new Infragistics.Shared.UltraPropPagePropertyGrid();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblSelectedToolType = new System.Windows.Forms.Label();
			this.toolSplitter = new System.Windows.Forms.Splitter();
			this.pnlCategoriesAndTools = new System.Windows.Forms.Panel();
			this.toolList = new System.Windows.Forms.ListBox();
			this.mnuTools = new System.Windows.Forms.ContextMenu();
			this.mnuNewTool = new System.Windows.Forms.MenuItem();
			this.mnuCreateCopyOfTool = new System.Windows.Forms.MenuItem();
			this.mnuDeleteTool = new System.Windows.Forms.MenuItem();
			this.mnuToolsSeparator = new System.Windows.Forms.MenuItem();
			this.mnuSortToolsAlpha = new System.Windows.Forms.MenuItem();
			this.coCategories = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.cmdDeleteTool = new System.Windows.Forms.Button();
			this.cmdNewTool = new System.Windows.Forms.Button();
			this.tabPageCommands = new System.Windows.Forms.TabPage();
			this.lstCommands = new System.Windows.Forms.ListBox();
			this.mnuList = new System.Windows.Forms.ContextMenu();
			this.mnuSortCommandsAlpha = new System.Windows.Forms.MenuItem();
			this.label4 = new System.Windows.Forms.Label();
			this.cmdModifySelection = new System.Windows.Forms.Button();
			this.cmdCommandDescription = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.lstCategories = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tabPageOptions = new System.Windows.Forms.TabPage();
			this.label15 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.spinFloatingToolbarFadeDelay = new System.Windows.Forms.NumericUpDown();
			this.label16 = new System.Windows.Forms.Label();
			this.coMenuAnimations = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.chLargeIconsOnMenus = new System.Windows.Forms.CheckBox();
			this.label6 = new System.Windows.Forms.Label();
			this.cmdResetUsageData = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.chAlwaysShowFullMenus = new System.Windows.Forms.CheckBox();
			this.chShowFullMenusAfterShortDelay = new System.Windows.Forms.CheckBox();
			this.chFontNamesInFont = new System.Windows.Forms.CheckBox();
			this.chShowToolTips = new System.Windows.Forms.CheckBox();
			this.chShowShortcutKeys = new System.Windows.Forms.CheckBox();
			this.chLargeIconsOnToolbars = new System.Windows.Forms.CheckBox();
			this.lblMilliseconds = new System.Windows.Forms.Label();
			this.cmdClose = new System.Windows.Forms.Button();
			this.cmdKeyboard = new System.Windows.Forms.Button();
			this.ttManager = new System.Windows.Forms.ToolTip(this.ttContainer);
			this.mnuToolbarsTools = new System.Windows.Forms.ContextMenu();
			this.mnuImportMenus = new System.Windows.Forms.MenuItem();
			this.mnuImportToolbars = new System.Windows.Forms.MenuItem();
			this.lblForSizingMinWidthWhenUsingLargeFonts = new System.Windows.Forms.Label();
			this.lblForSizingMinHeightWhenUsingLargeFonts = new System.Windows.Forms.Label();
			this.lblInheritedToolbarWarning = new System.Windows.Forms.Label();
			this.tabMain.SuspendLayout();
			this.tabPageToolbars.SuspendLayout();
			this.panel3.SuspendLayout();
			this.pnlToolbars2.SuspendLayout();
			this.pnlToolbars.SuspendLayout();
			this.tabPageTools.SuspendLayout();
			this.pnlTools.SuspendLayout();
			this.panel2.SuspendLayout();
			this.tabProps.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.pnlBasicProps.SuspendLayout();
			this.pnlBasicPropsInner.SuspendLayout();
			this.pnlSmallImages.SuspendLayout();
			this.pnlLargeImages.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.pnlCategoriesAndTools.SuspendLayout();
			this.tabPageCommands.SuspendLayout();
			this.tabPageOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinFloatingToolbarFadeDelay)).BeginInit();
			this.SuspendLayout();
			// 
			// tabMain
			// 
			this.tabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabMain.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.tabPageToolbars,
																				  this.tabPageTools,
																				  this.tabPageCommands,
																				  this.tabPageOptions});
			this.tabMain.Location = new System.Drawing.Point(6, 8);
			this.tabMain.Name = "tabMain";
			this.tabMain.SelectedIndex = 0;
			this.tabMain.Size = new System.Drawing.Size(365, 300);
			this.tabMain.TabIndex = 0;
			this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
			// 
			// tabPageToolbars
			// 
			this.tabPageToolbars.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.panel3});
			this.tabPageToolbars.Location = new System.Drawing.Point(4, 22);
			this.tabPageToolbars.Name = "tabPageToolbars";
			this.tabPageToolbars.Size = new System.Drawing.Size(357, 274);
			this.tabPageToolbars.TabIndex = 0;
			this.tabPageToolbars.Text = "Toolbars";
			// 
			// panel3
			// 
			this.panel3.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.pnlToolbars2,
																				 this.pnlToolbars,
																				 this.label1});
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(357, 274);
			this.panel3.TabIndex = 0;
			// 
			// pnlToolbars2
			// 
			this.pnlToolbars2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlToolbars2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.cmdNewToolbar,
																					   this.cmdResetToolbar,
																					   this.cmdRenameToolbar,
																					   this.cmdImport,
																					   this.cmdDeleteToolbar,
																					   this.cmdLoadSave});
			this.pnlToolbars2.Location = new System.Drawing.Point(277, 24);
			this.pnlToolbars2.Name = "pnlToolbars2";
			this.pnlToolbars2.Size = new System.Drawing.Size(72, 243);
			this.pnlToolbars2.TabIndex = 9;
			// 
			// cmdNewToolbar
			// 
			this.cmdNewToolbar.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdNewToolbar.Name = "cmdNewToolbar";
			this.cmdNewToolbar.Size = new System.Drawing.Size(72, 22);
			this.cmdNewToolbar.TabIndex = 2;
			this.cmdNewToolbar.Text = "&New...";
			this.cmdNewToolbar.Click += new System.EventHandler(this.cmdNewToolbar_Click);
			// 
			// cmdResetToolbar
			// 
			this.cmdResetToolbar.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdResetToolbar.Enabled = false;
			this.cmdResetToolbar.Location = new System.Drawing.Point(0, 84);
			this.cmdResetToolbar.Name = "cmdResetToolbar";
			this.cmdResetToolbar.Size = new System.Drawing.Size(72, 22);
			this.cmdResetToolbar.TabIndex = 2;
			this.cmdResetToolbar.Text = "&Reset...";
			this.cmdResetToolbar.Click += new System.EventHandler(this.cmdResetToolbar_Click);
			// 
			// cmdRenameToolbar
			// 
			this.cmdRenameToolbar.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdRenameToolbar.Enabled = false;
			this.cmdRenameToolbar.Location = new System.Drawing.Point(0, 28);
			this.cmdRenameToolbar.Name = "cmdRenameToolbar";
			this.cmdRenameToolbar.Size = new System.Drawing.Size(72, 22);
			this.cmdRenameToolbar.TabIndex = 2;
			this.cmdRenameToolbar.Text = "R&ename...";
			this.cmdRenameToolbar.Click += new System.EventHandler(this.cmdRenameToolbar_Click);
			// 
			// cmdImport
			// 
			this.cmdImport.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdImport.Location = new System.Drawing.Point(0, 219);
			this.cmdImport.Name = "cmdImport";
			this.cmdImport.Size = new System.Drawing.Size(72, 22);
			this.cmdImport.TabIndex = 4;
			this.cmdImport.Text = "Import..";
			this.ttManager.SetToolTip(this.cmdImport, "Import Form's Main Menu");
			this.cmdImport.Click += new System.EventHandler(this.ctxImport_Click);
			// 
			// cmdDeleteToolbar
			// 
			this.cmdDeleteToolbar.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdDeleteToolbar.Enabled = false;
			this.cmdDeleteToolbar.Location = new System.Drawing.Point(0, 56);
			this.cmdDeleteToolbar.Name = "cmdDeleteToolbar";
			this.cmdDeleteToolbar.Size = new System.Drawing.Size(72, 22);
			this.cmdDeleteToolbar.TabIndex = 2;
			this.cmdDeleteToolbar.Text = "&Delete...";
			this.cmdDeleteToolbar.Click += new System.EventHandler(this.cmdDeleteToolbar_Click);
			// 
			// cmdLoadSave
			// 
			this.cmdLoadSave.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdLoadSave.Location = new System.Drawing.Point(0, 190);
			this.cmdLoadSave.Name = "cmdLoadSave";
			this.cmdLoadSave.Size = new System.Drawing.Size(72, 22);
			this.cmdLoadSave.TabIndex = 5;
			this.cmdLoadSave.Text = "Load/Save...";
			this.ttManager.SetToolTip(this.cmdLoadSave, "Load/Save UltraToolbarsManager Configuration");
			this.cmdLoadSave.Click += new System.EventHandler(this.cmdLoadSave_Click);
			// 
			// pnlToolbars
			// 
			this.pnlToolbars.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlToolbars.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.toolbarPropGrid,
																					  this.spToolbars,
																					  this.lstToolbars});
			this.pnlToolbars.Location = new System.Drawing.Point(7, 24);
			this.pnlToolbars.Name = "pnlToolbars";
			this.pnlToolbars.Size = new System.Drawing.Size(261, 242);
			this.pnlToolbars.TabIndex = 8;
			// 
			// toolbarPropGrid
			// 
			this.toolbarPropGrid.CommandsVisibleIfAvailable = true;
			this.toolbarPropGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolbarPropGrid.HelpVisible = false;
			this.toolbarPropGrid.LargeButtons = false;
			this.toolbarPropGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.toolbarPropGrid.Location = new System.Drawing.Point(140, 0);
			this.toolbarPropGrid.Name = "pgToolbars";
			this.toolbarPropGrid.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
			this.toolbarPropGrid.Size = new System.Drawing.Size(121, 242);
			this.toolbarPropGrid.TabIndex = 3;
			this.toolbarPropGrid.Text = "propertyGrid2";
			this.toolbarPropGrid.ToolbarVisible = false;
			this.toolbarPropGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.toolbarPropGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// spToolbars
			// 
			this.spToolbars.Location = new System.Drawing.Point(136, 0);
			this.spToolbars.Name = "spToolbars";
			this.spToolbars.Size = new System.Drawing.Size(4, 242);
			this.spToolbars.TabIndex = 2;
			this.spToolbars.TabStop = false;
			// 
			// lstToolbars
			// 
			this.lstToolbars.ContextMenu = this.mnuToolbars;
			this.lstToolbars.Dock = System.Windows.Forms.DockStyle.Left;
			this.lstToolbars.IntegralHeight = false;
			this.lstToolbars.Name = "lstToolbars";
			this.lstToolbars.Size = new System.Drawing.Size(136, 242);
			this.lstToolbars.TabIndex = 1;
			this.lstToolbars.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstToolbars_MouseDown);
			this.lstToolbars.SelectedIndexChanged += new System.EventHandler(this.lstToolbars_SelectedIndexChanged);
			this.lstToolbars.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstToolbars_ItemCheck);
			// 
			// mnuToolbars
			// 
			this.mnuToolbars.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mnuNewToolbar,
																						this.mnuRenameToolbar,
																						this.mnuDeleteToolbar,
																						this.mnuResetToolbar});
			this.mnuToolbars.Popup += new System.EventHandler(this.mnuToolbars_Popup);
			// 
			// mnuNewToolbar
			// 
			this.mnuNewToolbar.Index = 0;
			this.mnuNewToolbar.Text = "&New Toolbar...";
			this.mnuNewToolbar.Click += new System.EventHandler(this.mnuNewToolbar_Click);
			// 
			// mnuRenameToolbar
			// 
			this.mnuRenameToolbar.Index = 1;
			this.mnuRenameToolbar.Text = "&Rename...";
			this.mnuRenameToolbar.Click += new System.EventHandler(this.mnuRename_Click);
			// 
			// mnuDeleteToolbar
			// 
			this.mnuDeleteToolbar.Index = 2;
			this.mnuDeleteToolbar.Text = "&Delete...";
			this.mnuDeleteToolbar.Click += new System.EventHandler(this.mnuDelete_Click);
			// 
			// mnuResetToolbar
			// 
			this.mnuResetToolbar.Index = 3;
			this.mnuResetToolbar.Text = "R&eset...";
			this.mnuResetToolbar.Click += new System.EventHandler(this.mnuReset_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(7, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.TabIndex = 7;
			this.label1.Text = "Toolbars";
			// 
			// tabPageTools
			// 
			this.tabPageTools.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.lblInheritedToolWarning,
																					   this.pnlTools,
																					   this.label8,
																					   this.cmdDeleteTool,
																					   this.cmdNewTool});
			this.tabPageTools.Location = new System.Drawing.Point(4, 22);
			this.tabPageTools.Name = "tabPageTools";
			this.tabPageTools.Size = new System.Drawing.Size(357, 274);
			this.tabPageTools.TabIndex = 3;
			this.tabPageTools.Text = "Tools";
			// 
			// lblInheritedToolWarning
			// 
			this.lblInheritedToolWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.lblInheritedToolWarning.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblInheritedToolWarning.Location = new System.Drawing.Point(168, 243);
			this.lblInheritedToolWarning.Name = "lblInheritedToolWarning";
			this.lblInheritedToolWarning.Size = new System.Drawing.Size(176, 24);
			this.lblInheritedToolWarning.TabIndex = 13;
			this.lblInheritedToolWarning.Text = "Note: Can't modify properties of selected tool since it is inherited";
			this.lblInheritedToolWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblInheritedToolWarning.Visible = false;
			// 
			// pnlTools
			// 
			this.pnlTools.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlTools.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.panel2,
																				   this.panel1,
																				   this.toolSplitter,
																				   this.pnlCategoriesAndTools});
			this.pnlTools.Location = new System.Drawing.Point(8, 24);
			this.pnlTools.Name = "pnlTools";
			this.pnlTools.Size = new System.Drawing.Size(341, 210);
			this.pnlTools.TabIndex = 12;
			// 
			// panel2
			// 
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.tabProps});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(154, 22);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(187, 188);
			this.panel2.TabIndex = 20;
			// 
			// tabProps
			// 
			this.tabProps.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.tabProps.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.tabPage1,
																				   this.tabPage2});
			this.tabProps.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabProps.Name = "tabProps";
			this.tabProps.SelectedIndex = 0;
			this.tabProps.Size = new System.Drawing.Size(187, 188);
			this.tabProps.TabIndex = 10;
			this.tabProps.SelectedIndexChanged += new System.EventHandler(this.tabProps_SelectedIndexChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.pnlBasicProps});
			this.tabPage1.Location = new System.Drawing.Point(4, 25);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(179, 159);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Basic Props";
			// 
			// pnlBasicProps
			// 
			this.pnlBasicProps.AutoScroll = true;
			this.pnlBasicProps.AutoScrollMinSize = new System.Drawing.Size(154, 600);
			this.pnlBasicProps.BackColor = System.Drawing.SystemColors.Window;
			this.pnlBasicProps.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlBasicProps.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.pnlBasicPropsInner});
			this.pnlBasicProps.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBasicProps.Name = "pnlBasicProps";
			this.pnlBasicProps.Size = new System.Drawing.Size(179, 159);
			this.pnlBasicProps.TabIndex = 0;
			// 
			// pnlBasicPropsInner
			// 
			this.pnlBasicPropsInner.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.opSmallImages,
																							 this.chEnabled,
																							 this.coCategory,
																							 this.coShortcut,
																							 this.label10,
																							 this.lblImage,
																							 this.userToolPropGrid,
																							 this.txtCaption,
																							 this.label9,
																							 this.lblUniqueToolProps,
																							 this.label13,
																							 this.txtKey,
																							 this.label14,
																							 this.label11,
																							 this.lblEnabledVisible,
																							 this.chVisible,
																							 this.pnlSmallImages,
																							 this.pnlLargeImages,
																							 this.opLargeImages});
			this.pnlBasicPropsInner.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBasicPropsInner.Location = new System.Drawing.Point(0, 308);
			this.pnlBasicPropsInner.Name = "pnlBasicPropsInner";
			this.pnlBasicPropsInner.Size = new System.Drawing.Size(177, 600);
			this.pnlBasicPropsInner.TabIndex = 0;
			this.pnlBasicPropsInner.Resize += new System.EventHandler(this.pnlBasicPropsInner_Resize);
			// 
			// opSmallImages
			// 
			this.opSmallImages.Appearance = System.Windows.Forms.Appearance.Button;
			this.opSmallImages.BackColor = System.Drawing.SystemColors.Control;
			this.opSmallImages.Checked = true;
			this.opSmallImages.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.opSmallImages.Location = new System.Drawing.Point(8, 187);
			this.opSmallImages.Name = "opSmallImages";
			this.opSmallImages.Size = new System.Drawing.Size(80, 24);
			this.opSmallImages.TabIndex = 22;
			this.opSmallImages.TabStop = true;
			this.opSmallImages.Text = "Small Image";
			this.opSmallImages.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.opSmallImages.CheckedChanged += new System.EventHandler(this.opSmallImages_CheckedChanged);
			// 
			// chEnabled
			// 
			this.chEnabled.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chEnabled.Location = new System.Drawing.Point(8, 138);
			this.chEnabled.Name = "chEnabled";
			this.chEnabled.Size = new System.Drawing.Size(96, 16);
			this.chEnabled.TabIndex = 21;
			this.chEnabled.Text = "Enabled";
			this.chEnabled.CheckedChanged += new System.EventHandler(this.chEnabled_CheckedChanged);
			// 
			// coCategory
			// 
			this.coCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.coCategory.Location = new System.Drawing.Point(56, 56);
			this.coCategory.Name = "coCategory";
			this.coCategory.Size = new System.Drawing.Size(111, 21);
			this.coCategory.TabIndex = 20;
			this.coCategory.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboCategory_KeyPress);
			this.coCategory.SelectedIndexChanged += new System.EventHandler(this.cboCategory_SelectedIndexChanged);
			this.coCategory.Leave += new System.EventHandler(this.cboCategory_Leave);
			this.coCategory.Enter += new System.EventHandler(this.cboCategory_Enter);
			// 
			// coShortcut
			// 
			this.coShortcut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.coShortcut.Location = new System.Drawing.Point(8, 409);
			this.coShortcut.Name = "coShortcut";
			this.coShortcut.Size = new System.Drawing.Size(140, 21);
			this.coShortcut.TabIndex = 18;
			this.coShortcut.SelectedIndexChanged += new System.EventHandler(this.cboShortcut_SelectedIndexChanged);
			this.coShortcut.Leave += new System.EventHandler(this.cboShortcut_Leave);
			this.coShortcut.Enter += new System.EventHandler(this.cboShortcut_Enter);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 31);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(48, 16);
			this.label10.TabIndex = 17;
			this.label10.Text = "Caption";
			this.label10.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblImage
			// 
			this.lblImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.lblImage.BackColor = System.Drawing.SystemColors.Control;
			this.lblImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblImage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblImage.Location = new System.Drawing.Point(9, 166);
			this.lblImage.Name = "lblImage";
			this.lblImage.Size = new System.Drawing.Size(160, 16);
			this.lblImage.TabIndex = 13;
			this.lblImage.Text = "&Image";
			this.lblImage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// userToolPropGrid
			// 
			this.userToolPropGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.userToolPropGrid.CommandsBackColor = System.Drawing.SystemColors.Window;
			this.userToolPropGrid.CommandsVisibleIfAvailable = true;
			this.userToolPropGrid.HelpVisible = false;
			this.userToolPropGrid.LargeButtons = false;
			this.userToolPropGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.userToolPropGrid.Location = new System.Drawing.Point(9, 466);
			this.userToolPropGrid.Name = "pgUniqueToolProps";
			this.userToolPropGrid.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
			this.userToolPropGrid.Size = new System.Drawing.Size(160, 112);
			this.userToolPropGrid.TabIndex = 16;
			this.userToolPropGrid.Text = "propertyGrid1";
			this.userToolPropGrid.ToolbarVisible = false;
			this.userToolPropGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.userToolPropGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// txtCaption
			// 
			this.txtCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.txtCaption.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCaption.Location = new System.Drawing.Point(56, 28);
			this.txtCaption.Name = "txtCaption";
			this.txtCaption.Size = new System.Drawing.Size(110, 21);
			this.txtCaption.TabIndex = 12;
			this.txtCaption.Text = "";
			this.txtCaption.Leave += new System.EventHandler(this.txtCaption_Leave);
			this.txtCaption.Enter += new System.EventHandler(this.txtCaption_Enter);
			// 
			// label9
			// 
			this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.label9.BackColor = System.Drawing.SystemColors.Control;
			this.label9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label9.Location = new System.Drawing.Point(8, 6);
			this.label9.Name = "lblCaption";
			this.label9.Size = new System.Drawing.Size(161, 16);
			this.label9.TabIndex = 11;
			this.label9.Text = "&Caption, Category, Key";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblUniqueToolProps
			// 
			this.lblUniqueToolProps.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.lblUniqueToolProps.BackColor = System.Drawing.SystemColors.Control;
			this.lblUniqueToolProps.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblUniqueToolProps.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblUniqueToolProps.Location = new System.Drawing.Point(9, 442);
			this.lblUniqueToolProps.Name = "lblUniqueToolProps";
			this.lblUniqueToolProps.Size = new System.Drawing.Size(160, 16);
			this.lblUniqueToolProps.TabIndex = 15;
			this.lblUniqueToolProps.Text = "'?????\" Properties";
			this.lblUniqueToolProps.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(8, 87);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(48, 16);
			this.label13.TabIndex = 17;
			this.label13.Text = "Key";
			this.label13.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtKey
			// 
			this.txtKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.txtKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtKey.Location = new System.Drawing.Point(56, 84);
			this.txtKey.Name = "txtKey";
			this.txtKey.Size = new System.Drawing.Size(110, 21);
			this.txtKey.TabIndex = 12;
			this.txtKey.Text = "";
			this.txtKey.Leave += new System.EventHandler(this.txtKey_Leave);
			this.txtKey.Enter += new System.EventHandler(this.txtKey_Enter);
			// 
			// label14
			// 
			this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.label14.BackColor = System.Drawing.SystemColors.Control;
			this.label14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label14.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label14.Location = new System.Drawing.Point(9, 385);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(160, 16);
			this.label14.TabIndex = 15;
			this.label14.Text = "Shortcut";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(0, 59);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(56, 16);
			this.label11.TabIndex = 17;
			this.label11.Text = "Category";
			this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblEnabledVisible
			// 
			this.lblEnabledVisible.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.lblEnabledVisible.BackColor = System.Drawing.SystemColors.Control;
			this.lblEnabledVisible.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblEnabledVisible.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblEnabledVisible.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblEnabledVisible.Location = new System.Drawing.Point(8, 117);
			this.lblEnabledVisible.Name = "lblEnabledVisible";
			this.lblEnabledVisible.Size = new System.Drawing.Size(161, 16);
			this.lblEnabledVisible.TabIndex = 11;
			this.lblEnabledVisible.Text = "Enabled, Visible";
			this.lblEnabledVisible.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// chVisible
			// 
			this.chVisible.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chVisible.Location = new System.Drawing.Point(104, 138);
			this.chVisible.Name = "chVisible";
			this.chVisible.Size = new System.Drawing.Size(96, 16);
			this.chVisible.TabIndex = 21;
			this.chVisible.Text = "Visible";
			this.chVisible.CheckedChanged += new System.EventHandler(this.chVisible_CheckedChanged);
			// 
			// pnlSmallImages
			// 
			this.pnlSmallImages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlSmallImages.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.imgSmall});
			this.pnlSmallImages.Location = new System.Drawing.Point(8, 215);
			this.pnlSmallImages.Name = "pnlSmallImages";
			this.pnlSmallImages.Size = new System.Drawing.Size(161, 159);
			this.pnlSmallImages.TabIndex = 13;
			// 
			// imgSmall
			// 
			this.imgSmall.Dock = System.Windows.Forms.DockStyle.Fill;
			this.imgSmall.Name = "imageSelectionControl1";
			this.imgSmall.ShowPreview = true;
			this.imgSmall.Size = new System.Drawing.Size(161, 159);
			this.imgSmall.TabIndex = 0;
			this.imgSmall.OnImageSelected += this.imgSmall_ImageSelected;
			// 
			// pnlLargeImages
			// 
			this.pnlLargeImages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlLargeImages.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.imgLarge});
			this.pnlLargeImages.Location = new System.Drawing.Point(8, 215);
			this.pnlLargeImages.Name = "pnlLargeImages";
			this.pnlLargeImages.Size = new System.Drawing.Size(161, 159);
			this.pnlLargeImages.TabIndex = 14;
			this.pnlLargeImages.Visible = false;
			// 
			// imgLarge
			// 
			this.imgLarge.Dock = System.Windows.Forms.DockStyle.Fill;
			this.imgLarge.Name = "imageSelectionControl2";
			this.imgLarge.ShowPreview = true;
			this.imgLarge.Size = new System.Drawing.Size(161, 159);
			this.imgLarge.TabIndex = 0;
			this.imgLarge.OnImageSelected += this.imgLarge_ImageSelected;
			// 
			// opLargeImages
			// 
			this.opLargeImages.Appearance = System.Windows.Forms.Appearance.Button;
			this.opLargeImages.BackColor = System.Drawing.SystemColors.Control;
			this.opLargeImages.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.opLargeImages.Location = new System.Drawing.Point(104, 187);
			this.opLargeImages.Name = "opLargeImages";
			this.opLargeImages.Size = new System.Drawing.Size(80, 24);
			this.opLargeImages.TabIndex = 22;
			this.opLargeImages.Text = "Large Image";
			this.opLargeImages.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.opLargeImages.CheckedChanged += new System.EventHandler(this.opLargeImages_CheckedChanged);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.toolPropGrid});
			this.tabPage2.Location = new System.Drawing.Point(4, 25);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(179, 159);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "All Props";
			this.tabPage2.Visible = false;
			// 
			// toolPropGrid
			// 
			this.toolPropGrid.CommandsVisibleIfAvailable = true;
			this.toolPropGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolPropGrid.HelpVisible = false;
			this.toolPropGrid.LargeButtons = false;
			this.toolPropGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.toolPropGrid.Name = "pgTools";
			this.toolPropGrid.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
			this.toolPropGrid.Size = new System.Drawing.Size(179, 159);
			this.toolPropGrid.TabIndex = 19;
			this.toolPropGrid.Text = "pgTools";
			this.toolPropGrid.ToolbarVisible = false;
			this.toolPropGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.toolPropGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.lblSelectedToolType});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(154, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(187, 22);
			this.panel1.TabIndex = 19;
			// 
			// lblSelectedToolType
			// 
			this.lblSelectedToolType.BackColor = System.Drawing.SystemColors.Control;
			this.lblSelectedToolType.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblSelectedToolType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSelectedToolType.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.lblSelectedToolType.Name = "lblSelectedToolType";
			this.lblSelectedToolType.Size = new System.Drawing.Size(187, 22);
			this.lblSelectedToolType.TabIndex = 0;
			this.lblSelectedToolType.Tag = "";
			this.lblSelectedToolType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// toolSplitter
			// 
			this.toolSplitter.Location = new System.Drawing.Point(150, 0);
			this.toolSplitter.Name = "spTools";
			this.toolSplitter.Size = new System.Drawing.Size(4, 210);
			this.toolSplitter.TabIndex = 17;
			this.toolSplitter.TabStop = false;
			// 
			// pnlCategoriesAndTools
			// 
			this.pnlCategoriesAndTools.Controls.AddRange(new System.Windows.Forms.Control[] {
																								this.toolList,
																								this.coCategories});
			this.pnlCategoriesAndTools.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlCategoriesAndTools.Name = "pnlCategoriesAndTools";
			this.pnlCategoriesAndTools.Size = new System.Drawing.Size(150, 210);
			this.pnlCategoriesAndTools.TabIndex = 16;
			// 
			// toolList
			// 
			this.toolList.ContextMenu = this.mnuTools;
			this.toolList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.toolList.IntegralHeight = false;
			this.toolList.Location = new System.Drawing.Point(0, 21);
			this.toolList.Name = "lstTools";
			this.toolList.Size = new System.Drawing.Size(150, 189);
			this.toolList.TabIndex = 1;
			this.toolList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolList_MouseDown);
			this.toolList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.toolList_KeyUp);
			this.toolList.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.measureListItem);
			this.toolList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.drawListItem);
			this.toolList.SelectedIndexChanged += new System.EventHandler(this.toolList_SelectedIndexChanged);
			// 
			// mnuTools
			// 
			this.mnuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.mnuNewTool,
																					 this.mnuCreateCopyOfTool,
																					 this.mnuDeleteTool,
																					 this.mnuToolsSeparator,
																					 this.mnuSortToolsAlpha});
			this.mnuTools.Popup += new System.EventHandler(this.mnuTools_Popup);
			// 
			// mnuNewTool
			// 
			this.mnuNewTool.Index = 0;
			this.mnuNewTool.Text = "&New Tool...";
			this.mnuNewTool.Click += new System.EventHandler(this.mnuNewTool_Click);
			// 
			// mnuCreateCopyOfTool
			// 
			this.mnuCreateCopyOfTool.Index = 1;
			this.mnuCreateCopyOfTool.Text = "&Create Copy of Tool";
			this.mnuCreateCopyOfTool.Click += new System.EventHandler(this.mnuCreateCopyOfTool_Click);
			// 
			// mnuDeleteTool
			// 
			this.mnuDeleteTool.Index = 2;
			this.mnuDeleteTool.Text = "&Delete Tool...";
			this.mnuDeleteTool.Click += new System.EventHandler(this.mnuDeleteTool_Click);
			// 
			// mnuToolsSeparator
			// 
			this.mnuToolsSeparator.Index = 3;
			this.mnuToolsSeparator.Text = "-";
			// 
			// mnuSortToolsAlpha
			// 
			this.mnuSortToolsAlpha.Index = 4;
			this.mnuSortToolsAlpha.Text = "&Sort Tools Alphabetically";
			this.mnuSortToolsAlpha.Click += new System.EventHandler(this.mnuSortToolsAlpha_Click);
			// 
			// coCategories
			// 
			this.coCategories.Dock = System.Windows.Forms.DockStyle.Top;
			this.coCategories.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.coCategories.Name = "coCategories";
			this.coCategories.Size = new System.Drawing.Size(150, 21);
			this.coCategories.TabIndex = 0;
			this.coCategories.SelectedIndexChanged += new System.EventHandler(this.coCategories_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 8);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(112, 16);
			this.label8.TabIndex = 11;
			this.label8.Text = "Tools by category";
			// 
			// cmdDeleteTool
			// 
			this.cmdDeleteTool.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.cmdDeleteTool.Enabled = false;
			this.cmdDeleteTool.Location = new System.Drawing.Point(88, 244);
			this.cmdDeleteTool.Name = "cmdDeleteTool";
			this.cmdDeleteTool.Size = new System.Drawing.Size(74, 22);
			this.cmdDeleteTool.TabIndex = 9;
			this.cmdDeleteTool.Text = "&Delete...";
			this.ttManager.SetToolTip(this.cmdDeleteTool, "Delete the selected tool");
			this.cmdDeleteTool.Click += new System.EventHandler(this.cmdDeleteTool_Click);
			// 
			// cmdNewTool
			// 
			this.cmdNewTool.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.cmdNewTool.Location = new System.Drawing.Point(8, 244);
			this.cmdNewTool.Name = "cmdNewTool";
			this.cmdNewTool.Size = new System.Drawing.Size(74, 22);
			this.cmdNewTool.TabIndex = 8;
			this.cmdNewTool.Text = "&New";
			this.ttManager.SetToolTip(this.cmdNewTool, "Create a new tool");
			this.cmdNewTool.Click += new System.EventHandler(this.cmdNewTool_Click);
			// 
			// tabPageCommands
			// 
			this.tabPageCommands.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.lstCommands,
																						  this.label4,
																						  this.cmdModifySelection,
																						  this.cmdCommandDescription,
																						  this.label3,
																						  this.lstCategories,
																						  this.label2});
			this.tabPageCommands.Location = new System.Drawing.Point(4, 22);
			this.tabPageCommands.Name = "tabPageCommands";
			this.tabPageCommands.Size = new System.Drawing.Size(357, 274);
			this.tabPageCommands.TabIndex = 1;
			this.tabPageCommands.Text = "Commands";
			// 
			// lstCommands
			// 
			this.lstCommands.ContextMenu = this.mnuList;
			this.lstCommands.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.lstCommands.IntegralHeight = false;
			this.lstCommands.Location = new System.Drawing.Point(160, 24);
			this.lstCommands.Name = "lstCommands";
			this.lstCommands.ScrollAlwaysVisible = true;
			this.lstCommands.Size = new System.Drawing.Size(184, 141);
			this.lstCommands.TabIndex = 9;
			this.lstCommands.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstCommands_MouseDown);
			this.lstCommands.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.measureListItem);
			this.lstCommands.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.drawListItem);
			this.lstCommands.SelectedIndexChanged += new System.EventHandler(this.lstCommands_SelectedIndexChanged);
			// 
			// mnuList
			// 
			this.mnuList.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuSortCommandsAlpha});
			// 
			// mnuSortCommandsAlpha
			// 
			this.mnuSortCommandsAlpha.Index = 0;
			this.mnuSortCommandsAlpha.Text = "Sort Commands Alphabetically";
			this.mnuSortCommandsAlpha.Click += new System.EventHandler(this.mnuSortCommandsAlpha_Click);
			// 
			// label4
			// 
			this.label4.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.label4.Location = new System.Drawing.Point(8, 175);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(144, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "Selected command:";
			// 
			// cmdModifySelection
			// 
			this.cmdModifySelection.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.cmdModifySelection.Enabled = false;
			this.cmdModifySelection.Image = ((System.Drawing.Bitmap)(resources.GetObject("cmdModifySelection.Image")));
			this.cmdModifySelection.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cmdModifySelection.Location = new System.Drawing.Point(136, 191);
			this.cmdModifySelection.Name = "cmdModifySelection";
			this.cmdModifySelection.Size = new System.Drawing.Size(104, 24);
			this.cmdModifySelection.TabIndex = 8;
			this.cmdModifySelection.Text = "Modify Selection";
			this.cmdModifySelection.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.cmdModifySelection.Click += new System.EventHandler(this.cmdModifySelection_Click);
			// 
			// cmdCommandDescription
			// 
			this.cmdCommandDescription.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.cmdCommandDescription.Enabled = false;
			this.cmdCommandDescription.Location = new System.Drawing.Point(24, 191);
			this.cmdCommandDescription.Name = "cmdCommandDescription";
			this.cmdCommandDescription.Size = new System.Drawing.Size(104, 24);
			this.cmdCommandDescription.TabIndex = 7;
			this.cmdCommandDescription.Text = "Description";
			this.cmdCommandDescription.Click += new System.EventHandler(this.cmdCommandDescription_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(160, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(128, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "Comman&ds";
			// 
			// lstCategories
			// 
			this.lstCategories.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left));
			this.lstCategories.IntegralHeight = false;
			this.lstCategories.Location = new System.Drawing.Point(8, 24);
			this.lstCategories.Name = "lstCategories";
			this.lstCategories.Size = new System.Drawing.Size(144, 143);
			this.lstCategories.Sorted = true;
			this.lstCategories.TabIndex = 1;
			this.lstCategories.SelectedIndexChanged += new System.EventHandler(this.lstCategories_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "Cate&gories:";
			// 
			// tabPageOptions
			// 
			this.tabPageOptions.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.label15,
																						 this.label12,
																						 this.spinFloatingToolbarFadeDelay,
																						 this.label16,
																						 this.coMenuAnimations,
																						 this.label7,
																						 this.chLargeIconsOnMenus,
																						 this.label6,
																						 this.cmdResetUsageData,
																						 this.label5,
																						 this.chAlwaysShowFullMenus,
																						 this.chShowFullMenusAfterShortDelay,
																						 this.chFontNamesInFont,
																						 this.chShowToolTips,
																						 this.chShowShortcutKeys,
																						 this.chLargeIconsOnToolbars,
																						 this.lblMilliseconds});
			this.tabPageOptions.Location = new System.Drawing.Point(4, 22);
			this.tabPageOptions.Name = "tabPageOptions";
			this.tabPageOptions.Size = new System.Drawing.Size(357, 274);
			this.tabPageOptions.TabIndex = 2;
			this.tabPageOptions.Text = "Options";
			// 
			// label15
			// 
			this.label15.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label15.Location = new System.Drawing.Point(48, 131);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(296, 2);
			this.label15.TabIndex = 12;
			// 
			// label12
			// 
			this.label12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label12.Location = new System.Drawing.Point(176, 23);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(168, 2);
			this.label12.TabIndex = 12;
			// 
			// spinFloatingToolbarFadeDelay
			// 
			this.spinFloatingToolbarFadeDelay.Increment = new System.Decimal(new int[] {
																							100,
																							0,
																							0,
																							0});
			this.spinFloatingToolbarFadeDelay.Location = new System.Drawing.Point(217, 157);
			this.spinFloatingToolbarFadeDelay.Maximum = new System.Decimal(new int[] {
																						  100000,
																						  0,
																						  0,
																						  0});
			this.spinFloatingToolbarFadeDelay.Name = "spinFloatingToolbarFadeDelay";
			this.spinFloatingToolbarFadeDelay.Size = new System.Drawing.Size(56, 21);
			this.spinFloatingToolbarFadeDelay.TabIndex = 10;
			this.spinFloatingToolbarFadeDelay.TextChanged += new System.EventHandler(this.spinFloatingToolbarFadeDelay_TextChanged);
			this.spinFloatingToolbarFadeDelay.ValueChanged += new System.EventHandler(this.spinFloatingToolbarFadeDelay_ValueChanged);
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(184, 140);
			this.label16.Name = "lblFloatingToolbarFadeDelay";
			this.label16.Size = new System.Drawing.Size(160, 16);
			this.label16.TabIndex = 9;
			this.label16.Text = "Floating Toolbar Fade Delay";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// coMenuAnimations
			// 
			this.coMenuAnimations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.coMenuAnimations.Location = new System.Drawing.Point(106, 245);
			this.coMenuAnimations.Name = "coMenuAnimations";
			this.coMenuAnimations.Size = new System.Drawing.Size(118, 21);
			this.coMenuAnimations.TabIndex = 6;
			this.coMenuAnimations.SelectedIndexChanged += new System.EventHandler(this.coMenuAnimations_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(15, 248);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(96, 16);
			this.label7.TabIndex = 5;
			this.label7.Text = "&Menu Animations:";
			// 
			// chLargeIconsOnMenus
			// 
			this.chLargeIconsOnMenus.Location = new System.Drawing.Point(16, 140);
			this.chLargeIconsOnMenus.Name = "chLargeIconsOnMenus";
			this.chLargeIconsOnMenus.Size = new System.Drawing.Size(160, 16);
			this.chLargeIconsOnMenus.TabIndex = 4;
			this.chLargeIconsOnMenus.Text = "&Large Icons on Menus";
			this.chLargeIconsOnMenus.CheckedChanged += new System.EventHandler(this.chLargeIconsOnMenus_CheckedChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 124);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(32, 16);
			this.label6.TabIndex = 3;
			this.label6.Text = "Other";
			// 
			// cmdResetUsageData
			// 
			this.cmdResetUsageData.Enabled = false;
			this.cmdResetUsageData.Location = new System.Drawing.Point(16, 88);
			this.cmdResetUsageData.Name = "cmdResetUsageData";
			this.cmdResetUsageData.Size = new System.Drawing.Size(128, 24);
			this.cmdResetUsageData.TabIndex = 2;
			this.cmdResetUsageData.Text = "&Reset my usage data";
			this.cmdResetUsageData.Click += new System.EventHandler(this.cmdResetUsageData_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(184, 16);
			this.label5.TabIndex = 0;
			this.label5.Text = "Personalized Menus and Toolbars";
			// 
			// chAlwaysShowFullMenus
			// 
			this.chAlwaysShowFullMenus.Location = new System.Drawing.Point(16, 37);
			this.chAlwaysShowFullMenus.Name = "chAlwaysShowFullMenus";
			this.chAlwaysShowFullMenus.Size = new System.Drawing.Size(296, 16);
			this.chAlwaysShowFullMenus.TabIndex = 1;
			this.chAlwaysShowFullMenus.Text = "Always show full me&nus";
			this.chAlwaysShowFullMenus.CheckedChanged += new System.EventHandler(this.chAlwaysShowFullMenus_CheckedChanged);
			// 
			// chShowFullMenusAfterShortDelay
			// 
			this.chShowFullMenusAfterShortDelay.Location = new System.Drawing.Point(34, 56);
			this.chShowFullMenusAfterShortDelay.Name = "chShowFullMenusAfterShortDelay";
			this.chShowFullMenusAfterShortDelay.Size = new System.Drawing.Size(240, 16);
			this.chShowFullMenusAfterShortDelay.TabIndex = 1;
			this.chShowFullMenusAfterShortDelay.Text = "Show f&ull menus after a short delay";
			this.chShowFullMenusAfterShortDelay.CheckedChanged += new System.EventHandler(this.chShowFullMenusAfterShortDelay_CheckedChanged);
			// 
			// chFontNamesInFont
			// 
			this.chFontNamesInFont.Location = new System.Drawing.Point(16, 180);
			this.chFontNamesInFont.Name = "chFontNamesInFont";
			this.chFontNamesInFont.Size = new System.Drawing.Size(176, 16);
			this.chFontNamesInFont.TabIndex = 4;
			this.chFontNamesInFont.Text = "List &font names in their font";
			this.chFontNamesInFont.CheckedChanged += new System.EventHandler(this.chFontNamesInFont_CheckedChanged);
			// 
			// chShowToolTips
			// 
			this.chShowToolTips.Location = new System.Drawing.Point(16, 200);
			this.chShowToolTips.Name = "chShowToolTips";
			this.chShowToolTips.Size = new System.Drawing.Size(176, 16);
			this.chShowToolTips.TabIndex = 4;
			this.chShowToolTips.Text = "Show Screen&Tips on toolbars";
			this.chShowToolTips.CheckedChanged += new System.EventHandler(this.chShowToolTips_CheckedChanged);
			// 
			// chShowShortcutKeys
			// 
			this.chShowShortcutKeys.Enabled = false;
			this.chShowShortcutKeys.Location = new System.Drawing.Point(34, 220);
			this.chShowShortcutKeys.Name = "chShowShortcutKeys";
			this.chShowShortcutKeys.Size = new System.Drawing.Size(208, 16);
			this.chShowShortcutKeys.TabIndex = 4;
			this.chShowShortcutKeys.Text = "Show s&hortcut keys in ScreenTips";
			this.chShowShortcutKeys.CheckedChanged += new System.EventHandler(this.chShowShortcutKeys_CheckedChanged);
			// 
			// chLargeIconsOnToolbars
			// 
			this.chLargeIconsOnToolbars.Location = new System.Drawing.Point(16, 160);
			this.chLargeIconsOnToolbars.Name = "chLargeIconsOnToolbars";
			this.chLargeIconsOnToolbars.Size = new System.Drawing.Size(166, 16);
			this.chLargeIconsOnToolbars.TabIndex = 4;
			this.chLargeIconsOnToolbars.Text = "L&arge Icons on Toolbars";
			this.chLargeIconsOnToolbars.CheckedChanged += new System.EventHandler(this.chLargeIconsOnToolbars_CheckedChanged);
			// 
			// lblMilliseconds
			// 
			this.lblMilliseconds.Location = new System.Drawing.Point(278, 160);
			this.lblMilliseconds.Name = "lblMilliseconds";
			this.lblMilliseconds.Size = new System.Drawing.Size(71, 16);
			this.lblMilliseconds.TabIndex = 11;
			this.lblMilliseconds.Text = "milliseconds";
			// 
			// cmdClose
			// 
			this.cmdClose.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdClose.Location = new System.Drawing.Point(297, 316);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(74, 22);
			this.cmdClose.TabIndex = 1;
			this.cmdClose.Text = "Close";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// cmdKeyboard
			// 
			this.cmdKeyboard.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdKeyboard.Location = new System.Drawing.Point(217, 316);
			this.cmdKeyboard.Name = "cmdKeyboard";
			this.cmdKeyboard.Size = new System.Drawing.Size(74, 22);
			this.cmdKeyboard.TabIndex = 2;
			this.cmdKeyboard.Text = "&Keyboard...";
			this.cmdKeyboard.Click += new System.EventHandler(this.cmdKeyboard_Click);
			// 
			// mnuToolbarsTools
			// 
			this.mnuToolbarsTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.mnuImportMenus,
																							 this.mnuImportToolbars});
			this.mnuToolbarsTools.Popup += new System.EventHandler(this.mnuImportToolbars_Popup);
			// 
			// mnuImportMenus
			// 
			this.mnuImportMenus.Index = 0;
			this.mnuImportMenus.Text = "Import Menus From Form...";
			this.mnuImportMenus.Click += new System.EventHandler(this.mnuImportMenus_Click);
			// 
			// mnuImportToolbars
			// 
			this.mnuImportToolbars.Index = 1;
			this.mnuImportToolbars.Text = "Import Toolbars From Form...";
			this.mnuImportToolbars.Click += new System.EventHandler(this.mnuImportToolbars_Click);
			// 
			// lblForSizingMinWidthWhenUsingLargeFonts
			// 
			this.lblForSizingMinWidthWhenUsingLargeFonts.BackColor = System.Drawing.Color.Magenta;
			this.lblForSizingMinWidthWhenUsingLargeFonts.Location = new System.Drawing.Point(384, 192);
			this.lblForSizingMinWidthWhenUsingLargeFonts.Name = "lblForSizingMinWidthWhenUsingLargeFonts";
			this.lblForSizingMinWidthWhenUsingLargeFonts.Size = new System.Drawing.Size(8, 40);
			this.lblForSizingMinWidthWhenUsingLargeFonts.TabIndex = 3;
			this.lblForSizingMinWidthWhenUsingLargeFonts.Text = "label12";
			this.lblForSizingMinWidthWhenUsingLargeFonts.Visible = false;
			// 
			// lblForSizingMinHeightWhenUsingLargeFonts
			// 
			this.lblForSizingMinHeightWhenUsingLargeFonts.BackColor = System.Drawing.Color.Magenta;
			this.lblForSizingMinHeightWhenUsingLargeFonts.Location = new System.Drawing.Point(72, 374);
			this.lblForSizingMinHeightWhenUsingLargeFonts.Name = "lblForSizingMinHeightWhenUsingLargeFonts";
			this.lblForSizingMinHeightWhenUsingLargeFonts.Size = new System.Drawing.Size(104, 8);
			this.lblForSizingMinHeightWhenUsingLargeFonts.TabIndex = 4;
			this.lblForSizingMinHeightWhenUsingLargeFonts.Text = "label12";
			this.lblForSizingMinHeightWhenUsingLargeFonts.Visible = false;
			// 
			// lblInheritedToolbarWarning
			// 
			this.lblInheritedToolbarWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.lblInheritedToolbarWarning.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblInheritedToolbarWarning.Location = new System.Drawing.Point(7, 316);
			this.lblInheritedToolbarWarning.Name = "lblInheritedToolbarWarning";
			this.lblInheritedToolbarWarning.Size = new System.Drawing.Size(201, 24);
			this.lblInheritedToolbarWarning.TabIndex = 10;
			this.lblInheritedToolbarWarning.Text = "Note: Can't modify properties of selected toolbar since it is inherited";
			this.lblInheritedToolbarWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblInheritedToolbarWarning.Visible = false;
			// 
			// CustomizeDialog
			// 
			this.AcceptButton = this.cmdClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(378, 347);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblForSizingMinHeightWhenUsingLargeFonts,
																		  this.lblForSizingMinWidthWhenUsingLargeFonts,
																		  this.cmdKeyboard,
																		  this.cmdClose,
																		  this.tabMain,
																		  this.lblInheritedToolbarWarning});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(384, 374);
			this.Name = "CustomizeDialog";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Customize";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CustomizeDialog_MouseDown);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CustomizeDialog_KeyPress);
			this.Load += new System.EventHandler(this.CustomizeDialog_Load);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CustomizeDialog_MouseUp);
			this.Closed += new System.EventHandler(this.CustomizeDialog_Closed);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CustomizeDialog_MouseMove);
			this.tabMain.ResumeLayout(false);
			this.tabPageToolbars.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.pnlToolbars2.ResumeLayout(false);
			this.pnlToolbars.ResumeLayout(false);
			this.tabPageTools.ResumeLayout(false);
			this.pnlTools.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.tabProps.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.pnlBasicProps.ResumeLayout(false);
			this.pnlBasicPropsInner.ResumeLayout(false);
			this.pnlSmallImages.ResumeLayout(false);
			this.pnlLargeImages.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.pnlCategoriesAndTools.ResumeLayout(false);
			this.tabPageCommands.ResumeLayout(false);
			this.tabPageOptions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spinFloatingToolbarFadeDelay)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region code

        #region FormLoad

        /// <summary>
        /// Resets the designer properties on each Dialog load to ensure them
        /// to be correct between appearances to the user.
        /// </summary>
        private void CustomizeDialog_Load( object sender, System.EventArgs e )
        {
            // Pause layout operations and changes to the dialog because of minimumSize confusion
            // issues that could result during re-layout.
            this.SuspendLayout();

            // Panels are filled before the mode-specific tab is removed, so both lists exist even
            // though only one tab stays visible.
            this.InitDisplay();

            // set up the Design Mode or Running Mode specific toolbar panels.  Note that
            // the Tools tab page is not available in runtime mode.
            if ( this.designMode )
            {
                // Design mode edits tools through the Tools tab, so the runtime Commands tab is
                // removed and the toolbar property grid with its splitter is shown.
                this.tabMain.TabPages.Remove( this.tabPageCommands );
                                
                this.spToolbars.Visible = true;
                this.toolbarPropGrid.Visible = true;
				
                // Dialog is a bit bigger in the Tools tab when it is presented
                this.Width = (int) ( 1.3 * this.Width );

				// Make sure the list of tools catches size changes in the Dialog.
				this.toolList.Resize += new System.EventHandler( this.HandleToolListResize );

                // Import is offered only when the manager has a form main menu to import from.
                this.cmdImport.Enabled = ( null != this.tbManager.FormMainMenu );

                // Load/Save is visible in design mode but disabled for an inherited manager.
                this.cmdLoadSave.Visible = true;
				
				// An inherited manager cannot be saved or loaded from here.
				if ( this.tbManager.IsInherited )
					this.cmdLoadSave.Enabled = false;
				else
					this.cmdLoadSave.Enabled = true;

                // Keyboard and toolbar Reset are runtime features, so both the button and the
                // context-menu item are hidden in design mode.
                this.cmdKeyboard.Visible = false;
                this.cmdResetToolbar.Visible = false;
                this.mnuResetToolbar.Visible = false;
            }
            else
            {
                // Ensure the Tools tab page doesn't exist.
                this.tabMain.TabPages.Remove( this.tabPageTools );

                // At runtime there is no toolbar property grid, so the toolbar list takes the
                // whole panel.
                this.spToolbars.Visible = false;
                this.toolbarPropGrid.Visible = false;

                this.lstToolbars.Dock = System.Windows.Forms.DockStyle.Fill;
                // Usage data exists only at runtime; the designer default leaves this button
                // disabled.
                this.cmdResetUsageData.Enabled = true;

                // Import and Load/Save are design-time actions only.
                this.cmdImport.Visible = false;
                this.cmdLoadSave.Visible = false;
            }

            // Always open the Customize dialog on the first tab page
            this.tabMain.SelectedIndex = 0;

            // Runs after the design-mode widening, so whenever the registry key opens, the stored
            // or default size (440 by 488) replaces the widened width.
            this.LoadLocation();

			// These settings have to come after the forms layout is complete because the
			// Minimum size depends on the sizing of the dialog's fonts.
			if ( this.lblForSizingMinWidthWhenUsingLargeFonts.Left > this.MinimumSize.Width )
				this.MinimumSize = new Size( this.lblForSizingMinWidthWhenUsingLargeFonts.Left, this.MinimumSize.Height );
         
			// The marker labels sit at the designer minimum (left 384, top 374) at the base font,
			// so nothing changes then; if font scaling moves the width marker to, for example,
			// 460, the minimum width becomes 460.
			if ( this.lblForSizingMinHeightWhenUsingLargeFonts.Top > this.MinimumSize.Height )
				this.MinimumSize = new Size( this.MinimumSize.Width, this.lblForSizingMinHeightWhenUsingLargeFonts.Top );

            // Layout resumes only after the minimum size is final.
            this.ResumeLayout();

			// The Keyboard button is hidden in design mode, so it is repainted only at runtime.
			if( !this.designMode )
				this.cmdKeyboard.Refresh();

			// Repaints Close once the layout has resumed.
			this.cmdClose.Refresh();
        }

        #endregion

        #region CloseButton

        /// <summary>
        /// Closes the Dialog unless a tool is being dragged or resized.
        /// </summary>
        private void cmdClose_Click(object sender, System.EventArgs e)
        {
            // Close is ignored while the manager still has a tool being dragged or resized.
            if ( ( null == this.tbManager.ToolBeingDragged ) &&
                 ( null == this.tbManager.ToolBeingResized ) )
            {
                // Raises Closed, which saves the dialog's location.
                this.Close();
            }
        }

		#endregion

        #region ToolbarsPanel Event Handlers

		#region cmdNewToolbar_Click

        /// <summary>
        /// Starts the New Toolbar sub-dialog for creating and editing a new Toolbar.
        /// </summary>
        private void cmdNewToolbar_Click(object sender, System.EventArgs e)
        {
            // The sub-dialog creates the toolbar on the manager itself and exposes it as
            // NewToolbar.
            CustomizeDialogNewToolbar newTBDlg = new CustomizeDialogNewToolbar( this.tbManager );

			// fm_ChildDialog is set only for the duration of the modal call, so
			// IsPointInActiveDialog can test against it.
			this.fm_ChildDialog = newTBDlg;
            newTBDlg.ShowDialog( this );
			this.fm_ChildDialog = null;

			// Only a confirmed dialog rebuilds the list, with the new toolbar selected.
			if ( newTBDlg.DialogResult == DialogResult.OK )
            {
                this.RefreshToolbarList( newTBDlg.NewToolbar );				
            }
        }

		#endregion //cmdNewToolbar_Click

        #region lstToolbars_ItemCheck

        /// <summary>
        /// Toggles the toolbar's Visible property. The new state is reflected in the checked CheckBox
        /// </summary>
        private void lstToolbars_ItemCheck( object sender, System.Windows.Forms.ItemCheckEventArgs e )
        {
            // Check changes made while RefreshToolbarList adds items only display state and must
            // not be written back.
            if ( false == this.refreshInProgress )
            {
                // e.Index is the item being toggled, which need not be the selected item.
                ToolbarLabelFormatter tlBarItem = this.lstToolbars.Items[e.Index] as ToolbarLabelFormatter;
                if ( null != tlBarItem )
                {
                    // A visible toolbar whose settings resolve to no hiding keeps its check: the
                    // new value is forced back to Checked and nothing is written.
                    if ( e.NewValue == CheckState.Unchecked )
                    {
                        if ( tlBarItem.Toolbar.VisibleResolved && false == tlBarItem.Toolbar.SettingsResolved.AllowHidingResolved )
                        {
                            e.NewValue = CheckState.Checked;
                            return;
                        }
                    }

					// Stops OnSubObjectPropChanged from calling SetItemChecked while this
					// ItemCheck is still running.
					this.suppressToolbarNotifies = true;

                    try
                    {
                        // The check state is the toolbar's Visible value.
                        tlBarItem.Toolbar.Visible = ( e.NewValue == CheckState.Checked ) ? true : false;
                    }
                    catch
                    {
                        // If the toolbar refuses the change, the check box keeps its previous
                        // state.
                        e.NewValue = e.CurrentValue;
                    }

					// Cleared after the write whether or not it threw, because the catch block
					// handles any exception.
					this.suppressToolbarNotifies = false;
                }
            }
        }

        #endregion

		#region lstToolbars_MouseDown

		/// <summary>
		/// Selects the toolbar under the mouse on a right click so the context menu applies to it.
		/// </summary>
		private void lstToolbars_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			// On a right click the item under the pointer is selected first, so the context menu's
			// Popup handler sees that toolbar's button states.
			if ( MouseButtons.Right == e.Button )
			{
				// IndexFromPoint returns -1 when no item is under the point.
				int index = this.lstToolbars.IndexFromPoint( e.X, e.Y );
				if ( index > -1 && index < this.lstToolbars.Items.Count )
				{
					// Raises lstToolbars_SelectedIndexChanged, which sets the buttons that
					// mnuToolbars_Popup copies.
					this.lstToolbars.SelectedIndex = index;
				}
			}
		}

		#endregion //lstToolbars_MouseDown

        #region cmdNewTool_Click

        /// <summary>
        /// Starts the New Tool sub-dialog for creating and editing a new tool of any type
        /// </summary>
        private void cmdNewTool_Click(object sender, System.EventArgs e)
        {
            // Only a user-defined category is passed on; with All or Unassigned selected, the new
            // tool gets an empty category.
            string category = string.Empty;
            if ( this.coCategories.SelectedIndex > -1 )
            {
                ToolCategoryItem clItem = this.coCategories.Items[this.coCategories.SelectedIndex] as ToolCategoryItem;
                if ( ( null != clItem ) && 
                     ( ItemState.User == clItem.Type ) )
                {
                    category = clItem.Text;
                }
            }

            // The dialog passes itself along with the manager and the starting category.
            CustomizeDialogNewTool newTBDlg = new CustomizeDialogNewTool( this.tbManager, this, category );

			// Tracked as the active child dialog only while it is shown.
			this.fm_ChildDialog = newTBDlg;
            newTBDlg.ShowDialog( this );
			this.fm_ChildDialog = null;
        }

        #endregion

		#region toolList_SelectedIndexChanged

		/// <summary>
		/// Loads the newly selected tool into the property panes.
		/// </summary>
		private void toolList_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			// Unhooks the previous tool from the grid and its change handler before any new tool
			// is loaded.
			this.DeselectCurrentTool();

			// Null when nothing is selected or the selected item is not a ToolListItem.
			if ( null != this.SelectedTool )
			{
				// Fills the basic and all-property panes and hooks the tool's change
				// notifications.
				this.LoadSelectedTool();

				// Inherited tools are shown read-only and cannot be deleted.
				if ( this.SelectedTool.InheritedResolved )
				{
					this.cmdDeleteTool.Enabled = false;
					this.mnuDeleteTool.Enabled = false;
					return;
				}

				this.cmdDeleteTool.Enabled = true;
				this.mnuDeleteTool.Enabled = true;
				return;
			}

			// With no tool selected, delete is disabled both on the button and in the context
			// menu.
			this.cmdDeleteTool.Enabled = false;
			this.mnuDeleteTool.Enabled = false;
		}

		#endregion //toolList_SelectedIndexChanged

        #region coCategories_SelectedIndexChanged

        /// <summary>
        /// Delegate event handler for modifying the list of tools.  
        /// It is set up off the Category ComboBox's SelectedIndexChanged event.
        /// </summary>
        private void coCategories_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            // With a null tool and reset true, the rebuilt list selects its first tool, if any.
            this.ModifyCommandList( null, true );
        }

        #endregion

        #region cmdDeleteToolbar_Click

        /// <summary>
        /// Deletes the selected Toolbar in the Dialog's Toolbar list.
        /// </summary>
        private void cmdDeleteToolbar_Click( object sender, System.EventArgs e )
        {
            // Without a selection the button is disabled and nothing is deleted.
            if ( this.lstToolbars.SelectedIndex < 0 )
            {
                this.cmdDeleteToolbar.Enabled = false;
                return;
            }

            // Items are ToolbarLabelFormatter wrappers; anything else disables the button.
            ToolbarLabelFormatter tlBarItem = this.lstToolbars.Items[ this.lstToolbars.SelectedIndex ] as ToolbarLabelFormatter;
            if ( null == tlBarItem )
            {
                this.cmdDeleteToolbar.Enabled = false;
                return;
            }

            // The confirmation text is built from the list item's display text.
            string message = ResourceStrings.GetString( "CustomizeConfirmToolbarDelete", this.lstToolbars.Items[ this.lstToolbars.SelectedIndex ].ToString() );

            DialogResult result = MessageBox.Show( this, message, ResourceStrings.GetString( "CustomizeConfirmToolbarDeleteTitle" ),
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question );

            if ( DialogResult.OK == result )
            {
                // The toolbar is removed from the manager before its list item, so the list never
                // shows a toolbar the manager no longer has.
                this.tbManager.Toolbars.Remove( tlBarItem.Toolbar );

                // The index is kept so the selection can move to a neighbour after removal.
                int index = this.lstToolbars.SelectedIndex;
                this.lstToolbars.Items.RemoveAt( this.lstToolbars.SelectedIndex );

                // For example, deleting item 2 of 5 selects the new item 2, the old item 3;
                // deleting item 4 of 5 leaves 4 items, so 5 <= 4 fails and item 3 is selected.
                if ( ( index + 1 ) <= this.lstToolbars.Items.Count )
                {
                    this.lstToolbars.SelectedIndex = index;
                }
                else
                {
                    // After the last toolbar is deleted nothing is selected, and the buttons stay
                    // as the RemoveAt selection change left them.
                    if ( this.lstToolbars.Items.Count > 0 )
                    {
                        this.lstToolbars.SelectedIndex = this.lstToolbars.Items.Count - 1;
                    }
                }
            }

        }

        #endregion

        #region lstToolbars_SelectedIndexChanged

        /// <summary>
        /// Called whenever the user changes the SelectedIndex within the 
        /// Toolbars list.  Refreshes the Dialog to reflect the 
        /// currently selected Toolbar and its properties.
        /// </summary>
        private void lstToolbars_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            // The inherited-toolbar warning is hidden first and turned on again only for an
            // inherited toolbar.
            this.lblInheritedToolbarWarning.Visible = false;

            // No selection disables every toolbar action, on the buttons and in the context menu
            // alike.
            if ( this.lstToolbars.SelectedIndex < 0 )
            {
                this.cmdDeleteToolbar.Enabled = this.cmdRenameToolbar.Enabled =
                    this.cmdResetToolbar.Enabled = false;

                this.mnuDeleteToolbar.Enabled = this.mnuRenameToolbar.Enabled = this.mnuResetToolbar.Enabled = false;

                return;
            }

            // A non-ToolbarLabelFormatter item is treated like no selection.
            ToolbarLabelFormatter tlBarItem = this.lstToolbars.Items[ this.lstToolbars.SelectedIndex ] as ToolbarLabelFormatter;
            if ( null == tlBarItem )
            {
                this.cmdDeleteToolbar.Enabled = this.cmdRenameToolbar.Enabled =
                    this.cmdResetToolbar.Enabled = false;

                this.mnuDeleteToolbar.Enabled = this.mnuRenameToolbar.Enabled = this.mnuResetToolbar.Enabled = false;

                return;
            }

            // Design mode never touches the Reset button, which is hidden in that mode.
            if ( designMode )
            {
				// We can't change properties on toolbars that are Inherited.
				if ( tlBarItem.Toolbar.Inherited )
				{
					// Inherited toolbars cannot be deleted or renamed, and the warning below the
					// tabs says why.
					this.cmdDeleteToolbar.Enabled = false;
					this.cmdRenameToolbar.Enabled = false;
					this.lblInheritedToolbarWarning.Visible = true;
				}
				else
				{
					this.cmdDeleteToolbar.Enabled = true;
					this.cmdRenameToolbar.Enabled = true;
				}
            }
            else
            {
                // At runtime stock toolbars can be reset but not deleted or renamed.
                this.cmdDeleteToolbar.Enabled = !tlBarItem.Toolbar.IsStockToolbar;
                this.cmdRenameToolbar.Enabled = !tlBarItem.Toolbar.IsStockToolbar;
                this.cmdResetToolbar.Enabled = true;
            }

            // The previous toolbar is unhooked before the grid switches, so no toolbar stays
            // hooked to the dialog after it leaves the grid.
            if ( this.designMode )
            {
                if ( null != this.toolbarPropGrid.SelectedObject )
                    ( ( SubObjectBase )( UltraToolbar )this.toolbarPropGrid.SelectedObject ).SubObjectPropChanged -= SubObjectPropChangeHandler;

                // The grid is shown only in design mode; its toolbar's property changes then reach
                // OnSubObjectPropChanged.
                this.toolbarPropGrid.SelectedObject = tlBarItem.Toolbar;

                ( ( SubObjectBase )tlBarItem.Toolbar ).SubObjectPropChanged += SubObjectPropChangeHandler;
            }

            // The context menu items always follow the buttons.
            this.mnuDeleteToolbar.Enabled = this.cmdDeleteToolbar.Enabled;
            this.mnuRenameToolbar.Enabled = this.cmdRenameToolbar.Enabled;
            this.mnuResetToolbar.Enabled = this.cmdResetToolbar.Enabled;
        }

        #endregion

        #region cmdRenameToolbar_Click

        /// <summary>
        /// Starts the Rename Toolbar sub-dialog for renaming the selected Toolbar.
        /// </summary>
        private void cmdRenameToolbar_Click( object sender, System.EventArgs e )
        {
            // Same selection checks as delete; a failed check disables the button.
            if ( this.lstToolbars.SelectedIndex < 0 )
            {
                this.cmdRenameToolbar.Enabled = false;
                return;
            }

            ToolbarLabelFormatter tlBarItem = this.lstToolbars.Items[ this.lstToolbars.SelectedIndex ] as ToolbarLabelFormatter;
            if ( null == tlBarItem )
            {
                this.cmdRenameToolbar.Enabled = false;
                return;
            }

            // The rename sub-dialog changes the toolbar itself; this dialog only refreshes its
            // list afterwards.
            CustomizeDialogRenameToolbar renameTDlg = new CustomizeDialogRenameToolbar( this.tbManager, tlBarItem.Toolbar );

			this.fm_ChildDialog = renameTDlg;
            renameTDlg.ShowDialog( this );
			this.fm_ChildDialog = null;

            // The list is rebuilt so the item shows the new name, and the renamed toolbar is
            // reselected.
            if ( renameTDlg.DialogResult == DialogResult.OK )
            {
                this.RefreshToolbarList( tlBarItem.Toolbar );
            }
        }

        #endregion

        #region cmdDeleteTool_Click

        /// <summary>
        /// Deletes the currently selected tool.
        /// </summary>
        private void cmdDeleteTool_Click( object sender, System.EventArgs e )
        {
            // Confirmation, removal and reselection are done by DeleteCurrentTool, which the
            // Delete key and the context menu also use.
            this.DeleteCurrentTool();
        }

        #endregion

        #region cmdResetToolbar_Click

        /// <summary>
        /// Resets the selected Toolbar.
        /// </summary>
        private void cmdResetToolbar_Click( object sender, System.EventArgs e )
        {
            // Without a usable selection the button is disabled and nothing is reset.
            if ( this.lstToolbars.SelectedIndex < 0 )
            {
                this.cmdResetToolbar.Enabled = false;
                return;
            }

            ToolbarLabelFormatter tlBarItem = this.lstToolbars.Items[ this.lstToolbars.SelectedIndex ] as ToolbarLabelFormatter;

            if ( null == tlBarItem )
            {
                this.cmdResetToolbar.Enabled = false;
                return;
            }

            // The confirmation names the toolbar by its list text.
            string message = ResourceStrings.GetString( "CustomizeConfirmToolbarReset", this.lstToolbars.Items[ this.lstToolbars.SelectedIndex ].ToString() );

            DialogResult result = MessageBox.Show( this, message, ResourceStrings.GetString( "CustomizeConfirmToolbarResetTitle" ),
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question );

            if ( DialogResult.OK == result )
            {
                // Only a confirmed reset calls ResetState on the toolbar.
                tlBarItem.Toolbar.ResetState();
            }
        }

        #endregion

        #region cmdKeyboard_Click

        /// <summary>
        /// Starts the Keyboard sub-dialog
        /// </summary>
        private void cmdKeyboard_Click( object sender, System.EventArgs e )
        {
            // Unlike the other sub-dialogs this one is not stored in fm_ChildDialog, so
            // IsPointInActiveDialog reports false while it is open.
            CustomizeDialogKeyboard kbDlg = new CustomizeDialogKeyboard( this.tbManager, this.designMode );

            kbDlg.ShowDialog( this );
        }

        #endregion

        #region cmdCommandDescription_Click

        /// <summary>
        /// Shows a popup with a description of the currently selected tool.
        /// </summary>
        private void cmdCommandDescription_Click( object sender, System.EventArgs e )
        {
            // Stays null when neither a listed command nor a tool picked on a toolbar is
            // available, and the method then returns without showing anything.
            ToolDescriptionDialog tstr = null;

            // A selected command in the list takes precedence over customAddedTool.
            if ( this.lstCommands.SelectedIndex > -1 )
            {
                // get the selected tool
                ToolListItem cmdLItem = this.lstCommands.Items[ this.lstCommands.SelectedIndex ] as ToolListItem;

                if ( null != cmdLItem )
                {
                    // Centered horizontally on the mouse and 10 pixels below it: with the mouse at
                    // (500, 300) and a popup 200 wide, it opens at (400, 310).
                    tstr = new ToolDescriptionDialog( cmdLItem.Tool.CaptionResolved, cmdLItem.Tool.CustomizerDescriptionResolved );
                    tstr.Location = new Point( Control.MousePosition.X - tstr.Size.Width / 2, Control.MousePosition.Y + 10 );  // display it just beneath the mouse
                }
                else
                {
                    return;
                }
            }
            else if ( null != this.customAddedTool )
            {
                // A tool picked on a toolbar is described at the point recorded when ActivateTool
                // picked it.
                tstr = new ToolDescriptionDialog( this.customAddedTool.CaptionResolved, this.customAddedTool.CustomizerDescriptionResolved );
                tstr.Location = customAddedLocation;
            }
            else
            {
                return;
            }
            // Shown modeless with Show, so the dialog stays usable while it is open.
            tstr.Show();
        }

        #endregion

        #region cmdModifySelection_Click

        /// <summary>
        /// Shows the tool context menu for the tool picked on a toolbar.
        /// </summary>
        private void cmdModifySelection_Click( object sender, System.EventArgs e )
        {
            // The menu opens at the button's lower-left corner, in screen coordinates.
            Point point = cmdModifySelection.PointToScreen( new Point( 0, this.cmdModifySelection.Height ) );
            // The button's screen rectangle is passed as the area the popup is positioned against.
            Rectangle rect = this.cmdModifySelection.RectangleToScreen( this.cmdModifySelection.ClientRectangle );

            // ShowContextMenu returns at once if no tool was picked on a toolbar.
            ShowContextMenu( this.customAddedTool, point, rect, DropDownPosition.ToolLowerLeft );
        }

        #endregion

        #region cmdResetUsageData_Click

        /// <summary>
        /// Resets the usage data of all tool instances of the manager.
        /// </summary>
        private void cmdResetUsageData_Click( object sender, System.EventArgs e )
        {
            // Usage data is reset only at runtime, after a Yes answer.
            if ( false == this.designMode )
            {
                DialogResult result = MessageBox.Show( this, ResourceStrings.GetString( "CustomizeConfirmResetUsageData" ),
                    ResourceStrings.GetString( "CustomizeConfirmResetUsageDataTitle" ),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question );

                if ( result == DialogResult.Yes )
                {
                    // Every tool of the manager is visited, and every instance of each through its
                    // shared properties, so click counts reset on all toolbars and menus.
                    foreach ( ToolBase tool in this.tbManager.Tools )
                    {
                        foreach ( ToolBase toolInstance in tool.SharedProps.ToolInstances )
                        {
                            toolInstance.ResetClickCount();
                        }
                    }
                }
            }
        }

        #endregion

        #region chAlwaysShowFullMenus_CheckedChanged

        /// <summary>
        /// If AlwaysShowFullMenus status changes, ensure that ShowFullMenusAfterDelay is Disabled
        /// since it won't have an effect in this mode.
        /// </summary>
        private void chAlwaysShowFullMenus_CheckedChanged( object sender, System.EventArgs e )
        {
            // The manager is updated first; the delay option is then enabled only while full menus
            // are not always shown.
            this.tbManager.AlwaysShowFullMenus = this.chAlwaysShowFullMenus.Checked;

            if ( this.chAlwaysShowFullMenus.Checked )
            {
                this.chShowFullMenusAfterShortDelay.Enabled = false;
            }
            else
            {
                this.chShowFullMenusAfterShortDelay.Enabled = true;
            }
        }

        #endregion

        #region chShowFullMenusAfterShortDelay_CheckedChanged

        /// <summary>
        /// Sets whether to Show FullMenus after a ShortDelay.
        /// </summary>
        private void chShowFullMenusAfterShortDelay_CheckedChanged( object sender, System.EventArgs e )
        {
            // Checked gives a delay of 500, unchecked 0; ResetOptionsPanel checks the box for any
            // delay above 0.
            this.tbManager.ShowFullMenusDelay = this.chShowFullMenusAfterShortDelay.Checked ? 500 : 0;
        }

        #endregion

        #region chEnabled_CheckedChanged

        /// <summary>
        /// Persist change to the selected tool
        /// </summary>
        private void chEnabled_CheckedChanged( object sender, System.EventArgs e )
        {
            // Also runs when LoadSelectedTool sets the box from the tool, writing the tool's own
            // value back.
            this.SelectedTool.SharedProps.Enabled = this.chEnabled.Checked;
        }

        #endregion

        #region chVisible_CheckedChanged

        /// <summary>
        /// Persist change to the selected tool
        /// </summary>
        private void chVisible_CheckedChanged( object sender, System.EventArgs e )
        {
            // Same as Enabled: the value comes from the selected tool in LoadSelectedTool and is
            // written straight back on change.
            this.SelectedTool.SharedProps.Visible = this.chVisible.Checked;
        }

        #endregion

        #region chLargeIconsOnMenus_CheckedChanged

        /// <summary>
        /// Persist change to Manager
        /// </summary>
        private void chLargeIconsOnMenus_CheckedChanged( object sender, System.EventArgs e )
        {
            // These option handlers also run while ResetOptionsPanel loads the boxes, writing the
            // manager's own values back.
            this.tbManager.UseLargeImagesOnMenu = this.chLargeIconsOnMenus.Checked;
        }
        #endregion //chLargeIconsOnMenus_CheckedChanged

        #region chLargeIconsOnToolbars_CheckedChanged

        /// <summary>
        /// Persist change to Manager
        /// </summary>
        private void chLargeIconsOnToolbars_CheckedChanged( object sender, System.EventArgs e )
        {
            // The large-icon options for toolbars and menus are separate manager properties.
            this.tbManager.UseLargeImagesOnToolbar = this.chLargeIconsOnToolbars.Checked;
        }
        #endregion //chLargeIconsOnToolbars_CheckedChanged

        #region chShowToolTips_CheckedChanged

        /// <summary>
        /// Persist change to Manager
        /// </summary>
        private void chShowToolTips_CheckedChanged( object sender, System.EventArgs e )
        {
            // The shortcut-keys option only makes sense with tooltips on, so its box follows this
            // one's state.
            this.tbManager.ShowToolTips = this.chShowToolTips.Checked;
            this.chShowShortcutKeys.Enabled = this.chShowToolTips.Checked;
        }
        #endregion //chShowToolTips_CheckedChanged

        #region chShowShortcutKeys_CheckedChanged

        /// <summary>
        /// Persist change to Manager
        /// </summary>
        private void chShowShortcutKeys_CheckedChanged( object sender, System.EventArgs e )
        {
            // Its box is enabled only while tooltips are shown.
            this.tbManager.ShowShortcutsInToolTips = this.chShowShortcutKeys.Checked;
        }
        #endregion //chShowShortcutKeys_CheckedChanged

        #region chFontNamesInFont_CheckedChanged

        /// <summary>
        /// Persist change to Manager
        /// </summary>
        private void chFontNamesInFont_CheckedChanged( object sender, System.EventArgs e )
        {
            // Writes the option straight to the manager.
            this.tbManager.ShowFontNamesInFont = this.chFontNamesInFont.Checked;
        }
        #endregion //chFontNamesInFont_CheckedChanged

        #region coMenuAnimations_SelectedIndexChanged

        /// <summary>
        /// Persist change to Manager
        /// </summary>
        private void coMenuAnimations_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            // Works because ResetOptionsPanel adds the entries in the enum's order; -1 (no
            // selection) is ignored.
            if ( this.coMenuAnimations.SelectedIndex > -1 )
                this.tbManager.MenuAnimationStyle = ( MenuAnimationStyle )this.coMenuAnimations.SelectedIndex;
        }

        #endregion

        #region spinFloatingToolbarFadeDelay_ValueChanged

        /// <summary>
        /// Persist change to Manager.
        /// </summary>
        private void spinFloatingToolbarFadeDelay_ValueChanged( object sender, System.EventArgs e )
        {
            // The control's range is 0 to 100000, so the decimal always fits an int.
            this.tbManager.FloatingToolbarFadeDelay = System.Convert.ToInt32( this.spinFloatingToolbarFadeDelay.Value );
        }


        /// <summary>
        /// Persist manually typed-in value text as a change to the UltraToolbarsManager.
        /// Invalid text resets the delay to zero.
        /// </summary>
        private void spinFloatingToolbarFadeDelay_TextChanged( object sender, System.EventArgs e )
        {
            // Skips the TextChanged raised by the catch block's own reset to "0".
            if( this.updatingUpDownControl ) 
				return;

			// Typed text is applied on every keystroke, before ValueChanged would commit it.
			try
			{
				// Convert.ToInt32 throws for empty or non-numeric text, which leads to the catch
				// block.
				this.tbManager.FloatingToolbarFadeDelay = System.Convert.ToInt32( this.spinFloatingToolbarFadeDelay.Text );
			}
			catch
			{
				// Unparseable text sets the delay to 0 and shows "0", with the guard flag set
				// around the write.
				this.tbManager.FloatingToolbarFadeDelay = 0;
				updatingUpDownControl = true;
				this.spinFloatingToolbarFadeDelay.Text = "0";
				updatingUpDownControl = false;
			}
        }

		#endregion

		#region opSmallImages_CheckedChanged

		/// <summary>
		/// Shows or hides either the Large or Small image selectors depending on which
		/// radio button is now checked.
		/// </summary>
		private void opSmallImages_CheckedChanged( object sender, System.EventArgs e )
		{
			// Both radio buttons raise CheckedChanged on one switch, so this runs twice;
			// ShowCorrectImageEditor reads only the current state, so the second call changes
			// nothing.
			ShowCorrectImageEditor( );
		}
		#endregion //opSmallImages_CheckedChanged

		#region opLargeImages_CheckedChanged

		/// <summary>
		/// Shows or hides either the Large or Small image selectors depending on which
		/// radio button is now checked.
		/// </summary>
		private void opLargeImages_CheckedChanged( object sender, System.EventArgs e )
		{
			// Same handler as the small-image button.
			ShowCorrectImageEditor( );
		}
		#endregion //opLargeImages_CheckedChanged

		#region pnlBasicPropsInner_Resize

		/// <summary>
		/// Centers the image size buttons below the image label.
		/// </summary>
		private void pnlBasicPropsInner_Resize( object sender, System.EventArgs e )
		{
			// With both buttons 80 wide, buttonsWidth is 165; against the 160-wide image label
			// that is too wide, so the small button sits at the label's left edge, 9, and the
			// large one at 9 + 80 + 5 = 94.
			int buttonsWidth = this.opSmallImages.Width + this.opLargeImages.Width + 5;

			// If the label widens to 200, the pair is centered instead: 9 + (200 - 165) / 2 = 26.
			if ( buttonsWidth > this.lblImage.Width )
				this.opSmallImages.Left = this.lblImage.Left;
			else
				this.opSmallImages.Left = this.lblImage.Left + ( this.lblImage.Width - buttonsWidth ) / 2;

			// The large button always follows the small one with a 5-pixel gap.
			this.opLargeImages.Left = this.opSmallImages.Right + 5;
		}

		#endregion //pnlBasicPropsInner_Resize

		#region Image selection

		/// <summary>
		/// Writes the picked image to the selected tool's small appearance; with no selected tool
		/// the pick is ignored.
		/// </summary>
		private void imgSmall_ImageSelected( object sender, System.EventArgs e )
		{
			if ( null != this.SelectedTool )
				this.SelectedTool.SharedProps.AppearancesSmall.Appearance.Image = this.imgSmall.SelectedImage;
		}

		/// <summary>
		/// Same for the large appearance.
		/// </summary>
		private void imgLarge_ImageSelected( object sender, System.EventArgs e )
		{
			if ( null != this.SelectedTool )
				this.SelectedTool.SharedProps.AppearancesLarge.Appearance.Image = this.imgLarge.SelectedImage;
		}

		#endregion //Image selection

        #region mnuSortCommandsAlpha_Click

        /// <summary>
        /// Toggle sorting within the lstCommands ListBox.
        /// </summary>
        private void mnuSortCommandsAlpha_Click( object sender, System.EventArgs e )
        {
            // The menu's check mark is the sorting state and is persisted by SaveLocation.
            this.mnuSortCommandsAlpha.Checked = !this.mnuSortCommandsAlpha.Checked;

            // Sorted reorders the items when switched on, but switching it off leaves them in
            // sorted order.
            this.lstCommands.Sorted = this.mnuSortCommandsAlpha.Checked;

            // So, to restore the original order, the command list is refilled from the selected
            // category.
            if ( !this.mnuSortCommandsAlpha.Checked )
                this.lstCategories_SelectedIndexChanged( this.lstCategories, new System.EventArgs() );
        }

        #endregion

        #region mnuSortToolsAlpha_Click

        /// <summary>
        /// Toggles alphabetical sorting of tools in the Tools tab.
        /// </summary>
        private void mnuSortToolsAlpha_Click( object sender, System.EventArgs e )
        {
            // Same toggle for the design-mode tool list.
            this.mnuSortToolsAlpha.Checked = !this.mnuSortToolsAlpha.Checked;

            this.toolList.Sorted = this.mnuSortToolsAlpha.Checked;

            // Refilling restores the unsorted order and reselects the same tool.
            if ( !this.mnuSortToolsAlpha.Checked )
                this.ModifyCommandList( this.SelectedTool, true );
        }

        #endregion

        #region mnuCreateCopyOfTool_Click

        /// <summary>
        /// Called to create a new instance of an existing tool
        /// </summary>	
        private void mnuCreateCopyOfTool_Click( object sender, System.EventArgs e )
        {
            // With no selected tool there is nothing to copy.
            if ( null == this.SelectedTool )
                return;

            // The copy gets a new key and caption before it is added to the manager.
            ToolBase newTool = this.SelectedTool.Clone( false );

            if ( null != newTool )
            {
                // Localized prefix marking a copy.
                string copyOfName = ResourceStrings.GetString("CustomizeDlgCopyOf");
                string toolKey = string.Empty;
                // A key that already starts with the prefix is not prefixed again; with prefix P,
                // copying Save gives P+Save if that key is free, otherwise P+Save1, P+Save2 and so
                // on.
                if (newTool.Key.StartsWith(copyOfName))
                {
                    toolKey = GenerateUniqueToolKey( newTool.Key );
                }
                else
                {
                    toolKey = GenerateUniqueToolKey( copyOfName + newTool.Key );
                }

                // An empty key means no free key was found, and the copy is dropped without being
                // added.
                if ( toolKey != string.Empty )
                {
                    // The caption is prefixed only when it is non-empty and not already prefixed.
                    newTool.Key = toolKey;

                    // Make the UI clearly distinguish this as a copy
                    if ( newTool.SharedProps.Caption != string.Empty && !newTool.SharedProps.Caption.StartsWith(copyOfName))
                        newTool.SharedProps.Caption = copyOfName + newTool.SharedProps.Caption;

                    // Added before the list is rebuilt, so ModifyCommandList can find and select
                    // it.
                    this.tbManager.Tools.Add(newTool);

                    // Make sure this tool is selected in the list, and loaded properly
                    this.ModifyCommandList(newTool, true);
                }
            }
        }
        #endregion //mnuCreateCopyOfTool_Click

		#region mnuNewTool_Click / mnuDeleteTool_Click

		/// <summary>
		/// The context menu item reuses the button handler.
		/// </summary>
		private void mnuNewTool_Click( object sender, System.EventArgs e )
		{
			this.cmdNewTool_Click( this.cmdNewTool, new System.EventArgs() );
		}

		/// <summary>
		/// The context menu item reuses the delete button handler, which asks for confirmation.
		/// </summary>
		private void mnuDeleteTool_Click( object sender, System.EventArgs e )
		{
			this.cmdDeleteTool_Click( this.cmdDeleteTool, new System.EventArgs() );
		}

		#endregion //mnuNewTool_Click / mnuDeleteTool_Click

        #region HandleToolListResize

        /// <summary>
        /// Repaints the list of tools after a resize.
        /// </summary>
        private void HandleToolListResize( object sender, System.EventArgs e )
        {
            ( ( Control )sender ).Refresh();
        }

        #endregion

		#region tabMain_SelectedIndexChanged

		/// <summary>
		/// Refreshes the state of the toolbar commands when switching back to the first tab.
		/// </summary>
		private void tabMain_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			// Scrolls the basic properties pane back to the top on every tab switch.
			this.pnlBasicProps.AutoScrollPosition = new Point( 0, 0 );

			// The Toolbars tab is first in both modes, because only the second or third tab is
			// removed.
			if ( this.tabMain.SelectedIndex == 0 )
			{
				// Re-running the selection handler restores the toolbar buttons and the inherited
				// warning for the current toolbar.
				this.lstToolbars_SelectedIndexChanged( this.lstToolbars, new System.EventArgs() );
				return;
			}

			// The toolbar warning label sits on the form below the tabs, so it is hidden whenever
			// another tab is shown.
			this.lblInheritedToolbarWarning.Visible = false;
		}
	
		#endregion //tabMain_SelectedIndexChanged

		#region tabProps_SelectedIndexChanged

		/// <summary>
		/// Switching between Basic Props and All Props reloads the selected tool into the panes.
		/// </summary>
		private void tabProps_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			if ( null != this.SelectedTool )
				this.toolList_SelectedIndexChanged( this.toolList, new System.EventArgs() );

			// Reset after the reload, so the new pane starts at the top.
			this.pnlBasicProps.AutoScrollPosition = new Point( 0, 0 );
		}

		#endregion //tabProps_SelectedIndexChanged

        #region mnuImportMenus_Click

        /// <summary>
        /// Called when user chooses to import menus from the form.
        /// </summary>
        private void mnuImportMenus_Click( object Sender, System.EventArgs e )
        {
            this.tbManager.ShowCustomizeDialog();
        }

        #endregion
        #region mnuImportToolbars_Click

        /// <summary>
        /// Called when user chooses to import toolbars from the form.
        /// </summary>
        private void mnuImportToolbars_Click( object Sender, System.EventArgs e )
        {
            this.tbManager.ShowToolbarsListDialog();
        }
        #endregion

        #region toolList_KeyUp

        /// <summary>
        /// Called when user presses Delete key in the tool list so that the
        /// current tool is deleted.
        /// </summary>
        private void toolList_KeyUp( object sender, System.Windows.Forms.KeyEventArgs e )
        {
            // Delete asks for confirmation before removing the tool.
            if ( e.KeyCode == Keys.Delete )
            {
                this.DeleteCurrentTool();
            }
        }

        #endregion

        #region ctxImport_Click

        /// <summary>
        /// Dropdown menu for Import.
        /// </summary>
        private void ctxImport_Click( object sender, System.EventArgs e )
        {
            // Opens the import menu under the button; mnuImportToolbars_Popup then enables its
            // items.
            this.mnuToolbarsTools.Show( this.cmdImport, new Point( 0, this.cmdImport.Height ) );
        }

        #endregion

        #region cmdLoadSave_Click

        /// <summary>
        /// Shows a dialog for loading or saving the toolbars and menus layout.
        /// </summary>
        private void cmdLoadSave_Click( object sender, System.EventArgs e )
        {
            // Shown modally against this dialog.
            LoadSaveDialog loadSaveDialog = new LoadSaveDialog( tbManager );

			// Tracked as the active child dialog while it is shown.
			this.fm_ChildDialog = loadSaveDialog;
            loadSaveDialog.ShowDialog( this );
			this.fm_ChildDialog = null;
        }

        #endregion

		#region mnuNewToolbar_Click

		/// <summary>
		/// The context menu item reuses the button handler.
		/// </summary>
		private void mnuNewToolbar_Click( object sender, System.EventArgs e )
		{
			this.cmdNewToolbar_Click( this.cmdNewToolbar, new System.EventArgs() );
		}

		#endregion //mnuNewToolbar_Click

        #region mnuRename_Click

        /// <summary>
        /// Called when the user right-clicks on a toolbar in the Toolbars listing on the Toolbars Tab, 
        /// and chooses Rename.
        /// </summary>
        private void mnuRename_Click( object sender, System.EventArgs e )
        {
            // The button handler re-checks the selection, so a stale menu state cannot rename a
            // missing toolbar.
            this.cmdRenameToolbar_Click( this.cmdRenameToolbar, new System.EventArgs() );
        }

        #endregion

        #region mnuDelete_Click

        /// <summary>
        /// Called when the user right-clicks on a toolbar in the Toolbars listing on the Toolbars Tab, 
        /// and chooses Delete.
        /// </summary>
        private void mnuDelete_Click( object sender, EventArgs e )
        {
            // Confirmation and reselection are done by the button handler.
            this.cmdDeleteToolbar_Click( this.cmdDeleteToolbar, new EventArgs() );
        }

        #endregion

        #region mnuReset_Click

        /// <summary>
        /// Called when the user right-clicks on a toolbar in the Toolbars listing on the Toolbars Tab, 
        /// and chooses Reset.
        /// </summary>
        private void mnuReset_Click( object sender, System.EventArgs e )
        {
            // The button handler asks before calling ResetState.
            this.cmdResetToolbar_Click( this.cmdResetToolbar, new System.EventArgs() );
        }

        #endregion

		#region mnuToolbars_Popup

		/// <summary>
		/// Copies the button states at popup time, since a right click selects the item under the
		/// pointer just before the menu opens.
		/// </summary>
		private void mnuToolbars_Popup( object sender, System.EventArgs e )
		{
			this.mnuDeleteToolbar.Enabled = this.cmdDeleteToolbar.Enabled;
			this.mnuRenameToolbar.Enabled = this.cmdRenameToolbar.Enabled;
			this.mnuResetToolbar.Enabled = this.cmdResetToolbar.Enabled;
		}

		#endregion //mnuToolbars_Popup

        #endregion //ToolbarsPanel Event Handlers

        #region ToolsPanel Event Handlers

		#region mnuTools_Popup

		/// <summary>
		/// Shows or hides the delete and copy options appropriately for the current state.
		/// </summary>
		private void mnuTools_Popup( object sender, System.EventArgs e )
		{
			// Without a selected tool both copy and delete are unavailable.
			if ( null == this.SelectedTool )
			{
				this.mnuCreateCopyOfTool.Enabled = false;
				this.mnuDeleteTool.Enabled = false;
				return;
			}

			// An inherited tool cannot be deleted; the copy item keeps its previous state.
			if ( this.SelectedTool.InheritedResolved )
			{
				this.cmdDeleteTool.Enabled = false;
				this.mnuDeleteTool.Enabled = false;
				return;
			}

			// A selectable, non-inherited tool can be copied and deleted.
			this.mnuCreateCopyOfTool.Enabled = true;
			this.mnuDeleteTool.Enabled = true;
		}
    
		#endregion //mnuTools_Popup

		#region toolList_MouseDown

		/// <summary>
		/// Starts dragging the selected tool, or selects the tool under the mouse on a right click.
		/// </summary>
		private void toolList_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			// A left press on a selected tool starts a drag handled by the manager.
			if ( MouseButtons.Left == e.Button && null != this.SelectedTool )
			{
				this.tbManager.BeginToolDrag( this.SelectedTool );
				// Remembered so the mouse-up handler can refresh this list's state after the drop.
				this.fm_DragSource = this.toolList;
			}

			// A right press selects the item under the pointer before the context menu opens.
			if ( MouseButtons.Right == e.Button )
			{
				// -1 means no item is under the point.
				int index = this.toolList.IndexFromPoint( e.X, e.Y );
				if ( index > -1 && index < this.toolList.Items.Count )
				{
					this.toolList.SelectedIndex = index;
				}
			}
		}

		#endregion //toolList_MouseDown

		#region mnuImportToolbars_Popup

		/// <summary>
		/// Can't import if there is no form the toolbars can dock within.
		/// </summary>
		private void mnuImportToolbars_Popup( object sender, System.EventArgs e )
		{
			// Menus can be imported only when the manager has a dock container and the form has a
			// main menu.
			this.mnuImportMenus.Enabled = ( null != this.tbManager.DockWithinContainer && null != this.tbManager.FormMainMenu );
			// Toolbars need the dock container and the form's toolbar controls.
			this.mnuImportToolbars.Enabled = ( null != this.tbManager.DockWithinContainer && null != this.tbManager.FormToolbarControls );
		}

		#endregion //mnuImportToolbars_Popup

        #endregion //ToolsPanel Event Handlers

        #region CommandsPanel Event Handlers

        #region lstCategories_SelectedIndexChanged

        /// <summary>
        /// Fills the list of Available Commands for the selected category.
        /// </summary>
        private void lstCategories_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            // No selected category leaves the command list as it is.
            if ( this.lstCategories.SelectedIndex < 0 )
            {
                return;
            }

            // BeginUpdate defers repainting until the finally block, which also runs on the early
            // return below.
            try
            {
                this.lstCommands.BeginUpdate();
                this.lstCommands.Items.Clear();

                ToolCategoryItem category =
                    this.lstCategories.Items[ this.lstCategories.SelectedIndex ] as ToolCategoryItem;

                // A non-category item leaves the list empty.
                if ( null == category )
                {
                    return;
                }

                // Adds the manager's own tools first, then its merged tools.
                PopulateCommandList( this.tbManager, this.lstCommands, category, this.designMode );
            }

            finally
            {
                // Any exception from EndUpdate is swallowed so it cannot replace an exception
                // thrown in the try block.
                try
                {
                    this.lstCommands.EndUpdate();
                }
                catch
                {
                }
            }
        }

        #endregion

        #region lstCommands_MouseDown

        /// <summary>
        /// Called to implement non-modal Drag-n-Drop functionality for the Customize Toolbars Dialog.
        /// It passes the selected tool on to the UltraToolbarsManager, who then handles
        /// the drag-n-drop operation.
        /// </summary>
        private void lstCommands_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
        {
            // Only the left button starts a drag.
            if ( System.Windows.Forms.MouseButtons.Left == e.Button )
            {
                // The index is range-checked before the item is read.
                if ( ( this.lstCommands.SelectedIndex > -1 ) &&
                     ( this.lstCommands.SelectedIndex < this.lstCommands.Items.Count ) )
                {
                    ToolListItem cliSelectedItem = this.lstCommands.Items[ this.lstCommands.SelectedIndex ] as ToolListItem;

                    if ( null != cliSelectedItem )
                    {
                        // The manager runs the drag and drop from here on; the mouse events are
                        // forwarded to it while it has capture.
                        this.tbManager.BeginToolDrag( cliSelectedItem.Tool );

						// Make a note which list initiated the drag so we can refresh it after the
						// drag finishes.
						this.fm_DragSource = this.lstCommands;
                    }
                }
            }
        }

        #endregion
		
		#region lstCommands_SelectedIndexChanged

        /// <summary>
        /// Called when the selected command changes in the command selection list.
        /// </summary>
        private void lstCommands_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            // Description is available for a listed command or a tool picked on a toolbar; Modify
            // Selection only for the picked tool.
            this.cmdCommandDescription.Enabled = ( this.lstCommands.SelectedIndex > -1 ) || ( null != this.customAddedTool );
            // Read before the block below, which may clear customAddedTool at runtime.
            this.cmdModifySelection.Enabled = null != this.customAddedTool;

			// if user is choosing from the available commands list, forget the tool picked on a toolbar
			if ( !this.designMode && this.lstCommands.SelectedIndex > -1 )
			{
				// The tool picked on a toolbar is also cleared as the manager's tool being
				// customized.
				this.customAddedTool = null;
                this.customAddedLocation = System.Drawing.Point.Empty;
				this.tbManager.ToolBeingCustomized = null;
			}
        }
		#endregion
		
		#endregion //CommandsPanel Event Handlers

        #region ContextMenu Event Handlers

        #region OnToolContextMenuClick

        /// <summary>
        /// Handles the Click event for the tool context menu
        /// </summary>    		
        private void OnToolContextMenuClick( object sender, ToolClickEventArgs e )
        {
            // Ignores clicks raised while UpdateToolContextMenu sets the menu's state.
            if ( this.suppressToolNotifies )
                return;

            // The keys are the tool keys added to the menu in ToolContextMenu.
            if ( e.Tool.Key == "reset" )
                this.mouseContextTool.ResetState();
            else if ( e.Tool.Key == "delete" )
            {
                // The tool is removed from whichever collection holds it, and the manager stops
                // treating it as customized.
                this.mouseContextTool.ParentCollection.Remove( this.mouseContextTool );

                this.tbManager.ToolBeingCustomized = null;
            }
            else if ( ( e.Tool.Key == "default_style" ) || ( e.Tool.Key == "text_only_always" ) ||
                        ( e.Tool.Key == "text_only_in_menus" ) || ( e.Tool.Key == "image_and_text" )
                    )
            {
				// Each style button maps to its style when it ends up checked; a click that leaves
				// it unchecked falls back to Default. For example, a checked text_only_always
				// gives TextOnlyAlways, and an unchecked one gives Default.
				ToolDisplayStyle displayStyle = ToolDisplayStyle.Default;

				if ( e.Tool.Key == "default_style" )
					displayStyle = ( ( StateButtonTool )e.Tool ).Checked ? ToolDisplayStyle.DefaultForToolType : displayStyle;
				else if ( e.Tool.Key == "text_only_always" ) 
					displayStyle = ( ( StateButtonTool )e.Tool ).Checked ? ToolDisplayStyle.TextOnlyAlways : displayStyle;
				else if ( e.Tool.Key == "text_only_in_menus" ) 
					displayStyle = ( ( StateButtonTool )e.Tool ).Checked ? ToolDisplayStyle.TextOnlyInMenus : displayStyle;
				else if ( e.Tool.Key == "image_and_text" ) 
					displayStyle = ( ( StateButtonTool )e.Tool ).Checked ? ToolDisplayStyle.ImageAndText : displayStyle;

                // In design mode the style is stored on the instance only when the shared style is
                // Default and the instance already has its own style; in every other case the
                // shared style changes.
                if ( this.designMode )
                {
                    if ( this.mouseContextTool.SharedProps.DisplayStyle == ToolDisplayStyle.Default )
                    {
                        if ( this.mouseContextTool.InstanceProps.DisplayStyle == ToolDisplayStyle.Default )
                        {
                            this.mouseContextTool.SharedProps.DisplayStyle = displayStyle; 
                        }
						else  
						{
							this.mouseContextTool.InstanceProps.DisplayStyle = displayStyle;
						}
                    }
					else
                    {
						this.mouseContextTool.SharedProps.DisplayStyle = displayStyle;
                    }
                }
                else
                {
                    // At runtime only the customized style of this instance changes.
                    this.mouseContextTool.CustomizedDisplayStyle = displayStyle;
                }
            }
            else if ( e.Tool.Key == "begin_a_group" )
            {
                if ( this.designMode )
                {
                    // Design mode sets the instance's group start; runtime stores a customized
                    // True or False.
                    this.mouseContextTool.InstanceProps.IsFirstInGroup = ( ( StateButtonTool )e.Tool ).Checked;
                }
                else
                {
                    this.mouseContextTool.CustomizedIsFirstInGroup = ( ( StateButtonTool )e.Tool ).Checked ? DefaultableBoolean.True : DefaultableBoolean.False;
                }

				// The owner is refreshed so the new group separator shows at once, through the
				// menu's drop-down or the toolbar's dock area.
				if ( this.mouseContextTool.OwnerIsMenu && null != this.mouseContextTool.OwningMenu )
				{
					this.mouseContextTool.OwningMenu.RefreshDropDownContents();
				}
				else if ( this.mouseContextTool.OwnerIsToolbar && null != this.mouseContextTool.OwningToolbar )
				{
					this.mouseContextTool.OwningToolbar.RefreshDockArea();
				}
            }
			else if ( e.Tool.Key == "recently_used" )
			{
                // Design mode writes the instance property; runtime writes a customized True or
                // False.
                if ( this.designMode )
                {
                    this.mouseContextTool.InstanceProps.RecentlyUsed = ( ( StateButtonTool )e.Tool ).Checked;
                }
                else
                {
                    this.mouseContextTool.CustomizedRecentlyUsed = ( ( StateButtonTool )e.Tool ).Checked ? DefaultableBoolean.True : DefaultableBoolean.False;
                }
			}
			
            // Repaints the tool's parent element when the tool is currently displayed.
            if ( null != this.mouseContextTool.UIElement )
                this.mouseContextTool.UIElement.Parent.DirtyChildElements(true);
        }

        #endregion //OnToolContextMenuClick

        #region OnToolContextDropdownClosed

        /// <summary>
        /// Handles the AfterCloseup event for the tool context menu
        /// </summary>    		
        private void OnToolContextDropdownClosed( object sender, ToolDropdownEventArgs e )
        {
            // The name box is applied on every closeup, even if unchanged.
            if ( this.designMode )
            {
                // In design mode the caption goes to whichever level already has a serialized
                // caption, shared first, then instance, and otherwise to the shared properties.
                if ( this.mouseContextTool.SharedProps.ShouldSerializeCaption() )
                    this.mouseContextTool.SharedProps.Caption = ( ( TextBoxTool )this.ToolContextMenu.Tools[ "name" ] ).EditValue.ToString();
                else if ( this.mouseContextTool.InstanceProps.ShouldSerializeCaption() )
                    this.mouseContextTool.InstanceProps.Caption = ( ( TextBoxTool )this.ToolContextMenu.Tools[ "name" ] ).EditValue.ToString();
                else
                    this.mouseContextTool.SharedProps.Caption = ( ( TextBoxTool )this.ToolContextMenu.Tools[ "name" ] ).EditValue.ToString(); 
            }
            else
            {
                // At runtime the name becomes this instance's customized caption.
                this.mouseContextTool.CustomizedCaption = ( ( TextBoxTool )this.ToolContextMenu.Tools[ "name" ] ).EditValue.ToString();
            }

            // Cleared here and set in ShowContextMenu; IsToolContextMenuOpen and
            // ToolContextMenuPopupControl read it.
            this.toolContextMenuIsOpen = false;

            // Repaints the tool's parent element so the new caption shows.
            if ( null != this.mouseContextTool.UIElement )
                this.mouseContextTool.UIElement.Parent.DirtyChildElements(true);

			// Restore the normal form accept and cancel buttons
			this.AcceptButton = this.cmdClose;
			// Reverses ShowContextMenu, which cleared both buttons so Enter and Escape reached the
			// menu.
			this.CancelButton = this.cmdClose;
		}

        #endregion //OnToolContextDropdownClosed

		#region OnSubObjectPropChanged

		/// <summary>
		/// Keeps the lists in sync with property changes of the selected tool or toolbar.
		/// </summary>
		private void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			PropChangeInfo info = propChange.FindPropId( PropertyIds.Category );
			if ( null != info )
			{
				// Returns from the whole handler, not only from the category check.
				if ( this.f_CanPersonalize )
					return;

				ToolBase tool = this.SelectedTool;
				// If the tool's category no longer matches the filter, compared
				// case-insensitively, the tool is looked up again and focus moves to the list;
				// when it is no longer listed, the index is -1 and the selection is cleared.
				if ( null != tool && tool.SharedProps.Category.ToUpper() != this.coCategories.Text.ToUpper() )
				{
					int index = this.GetToolIndex( tool, this.toolList );
					this.toolList.SelectedIndex = index;
					this.toolList.Focus();
				}
			}

			// A text change repaints the owner-drawn tool list.
			info = propChange.FindPropId( PropertyIds.Text );
			if ( null != info )
				this.toolList.Refresh();

			// Customizer caption, caption and key changes rebuild the tool list, keeping the
			// selected tool selected.
			info = propChange.FindPropId( PropertyIds.CustomizerCaption );
			if ( null != info )
				this.ModifyCommandList( this.SelectedTool, true );

			info = propChange.FindPropId( PropertyIds.Caption );
			if ( null != info )
				this.ModifyCommandList( this.SelectedTool, true );

			info = propChange.FindPropId( PropertyIds.Key );
			if ( null != info )
				this.ModifyCommandList( this.SelectedTool, true );

			// A toolbar's Visible change updates the check of the selected item, the toolbar shown
			// in the grid; SetItemChecked raises ItemCheck, whose handler writes the same value
			// back.
			info = propChange.FindPropId( PropertyIds.Visible );
			if ( null != info )
			{
				// Returns from the whole handler while lstToolbars_ItemCheck itself is changing
				// Visible.
				if ( this.suppressToolbarNotifies )
					return;

				UltraToolbar toolbar = info.Source as UltraToolbar;
				if ( null != toolbar )
					this.lstToolbars.SetItemChecked( this.lstToolbars.SelectedIndex, toolbar.Visible );
			}

			// When a toolbar becomes the main menu bar, its check box is refreshed from Visible.
			info = propChange.FindPropId( PropertyIds.IsMainMenuBar );
			if ( null != info )
			{
				UltraToolbar toolbar = info.Source as UltraToolbar;
				if ( null != toolbar && toolbar.IsMainMenuBar )
					this.lstToolbars.SetItemChecked( this.lstToolbars.SelectedIndex, toolbar.Visible );
			}

			// A toolbar text change repaints the list so the new name shows.
			info = propChange.FindPropId( PropertyIds.Text );
			if ( null != info )
			{
				UltraToolbar toolbar = info.Source as UltraToolbar;
				if ( null != toolbar )
					this.lstToolbars.Refresh();
			}

			// Arrow style and image changes only repaint the tool list.
			info = propChange.FindPropId( PropertyIds.DropDownArrowStyle );
			if ( null != info )
				this.toolList.Refresh();

			info = propChange.FindPropId( AppearancePropIds.Image );
			if ( null != info )
				this.toolList.Refresh();
		}

		#endregion //OnSubObjectPropChanged

        #endregion //ContextMenu Event Handlers

		#region Override DrawListItem and MeasureListItem for ListBoxes

		#region drawListItem

		/// <summary>
		/// Both owner-drawn lists share this handler; drawing is done by the static
		/// DrawCommandItem.
		/// </summary>
		private void drawListItem( object sender, System.Windows.Forms.DrawItemEventArgs e )
		{
			CustomizeDialog.DrawCommandItem( this.tbManager, this, sender, e );
		}

		#endregion //drawListItem

		#region measureListItem

		/// <summary>
		/// Shared measuring for both owner-drawn lists.
		/// </summary>
		private void measureListItem( object sender, System.Windows.Forms.MeasureItemEventArgs e )
		{
			CustomizeDialog.MeasureCommandItem( this.tbManager, this, sender, e );
		}

		#endregion //measureListItem

		#endregion //Draw and Measure

		#region private methods

        #region LoadLocation

        /// <summary>
        /// Restores position and the mode's settings from the registry; any failure is swallowed
        /// and leaves the remaining settings as they were.
        /// </summary>
        private void LoadLocation()
        {
            try
            {
                // Asserts read, create and write access to HKEY_CURRENT_USER for the calls below.
                RegistryPermission permission = new RegistryPermission( RegistryPermissionAccess.Read | RegistryPermissionAccess.Create | RegistryPermissionAccess.Write, Microsoft.Win32.Registry.CurrentUser.Name );
                permission.Assert();
                // CreateSubKey opens the key, creating it if missing, which also lets
                // SaveLocation's OpenSubKey find it later.
                Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.CurrentUser.CreateSubKey( RegistryKeyPath );

                if ( null != k )
                {
                    // Missing values fall back to the current location.
                    this.Location = new Point(
                        Convert.ToInt32( k.GetValue( "DialogX", this.Location.X ) ),
                        Convert.ToInt32( k.GetValue( "DialogY", this.Location.Y ) ) );

                    if ( this.designMode )
                    {
                        // Size is restored only in design mode, with defaults of 440 by 488.
                        this.Size = new Size(
                            Convert.ToInt32( k.GetValue( "DialogWidth", 440 ) ),
                            Convert.ToInt32( k.GetValue( "DialogHeight", 488 ) ) );

                        // Missing splitter positions keep their current values.
                        this.toolSplitter.SplitPosition = Convert.ToInt32( k.GetValue( "ToolsSplitterPosition", this.toolSplitter.SplitPosition ) );
                        this.spToolbars.SplitPosition = Convert.ToInt32( k.GetValue( "ToolbarsSplitterPosition", this.spToolbars.SplitPosition ) );

                        // Selected tab is persisted only for the Design dialog
                        bool basicProps = Convert.ToBoolean( k.GetValue( "BasicProps", true ) );

                        // true selects Basic Props, false All Props.
                        if ( basicProps )
                        {
                            this.tabProps.SelectedIndex = 0;
                        }
                        else
                        {
                            this.tabProps.SelectedIndex = 1;
                        }

                        // The sort setting and the list's Sorted flag are restored together.
                        this.mnuSortToolsAlpha.Checked = Convert.ToBoolean( k.GetValue( "SortTools", false ) );
                        this.toolList.Sorted = this.mnuSortToolsAlpha.Checked;
                    }
                    else
                    {
                        // At runtime only the command sort setting is stored.
                        this.mnuSortCommandsAlpha.Checked = Convert.ToBoolean( k.GetValue( "SortCommands", false ) );
                        this.lstCommands.Sorted = this.mnuSortCommandsAlpha.Checked;
                    }
                }
            }
            catch
            {
            }
        }

        #endregion

        #region SaveLocation

        /// <summary>
        /// Mirrors LoadLocation, writing the same values for the same mode; any failure is
        /// swallowed.
        /// </summary>
        private void SaveLocation()
        {
            try
            {
                // Same assertion as in LoadLocation.
                RegistryPermission registryPermission = new RegistryPermission( RegistryPermissionAccess.Read | RegistryPermissionAccess.Create | RegistryPermissionAccess.Write, Microsoft.Win32.Registry.CurrentUser.Name );
                registryPermission.Assert();

                // Opens for writing; this returns null if the key is missing, and then nothing is
                // saved.
                Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.CurrentUser.OpenSubKey( RegistryKeyPath, true );

                if ( null != k )
                {
                    // Position is saved in both modes.
                    k.SetValue( "DialogX", this.Location.X );
                    k.SetValue( "DialogY", this.Location.Y );

                    // Size, splitters, the property tab and tool sorting are saved only in design
                    // mode.
                    if ( this.designMode )
                    {
                        k.SetValue( "DialogWidth", this.Size.Width );
                        k.SetValue( "DialogHeight", this.Size.Height );
                        k.SetValue( "ToolsSplitterPosition", this.toolSplitter.SplitPosition );
                        k.SetValue( "ToolbarsSplitterPosition", this.spToolbars.SplitPosition );
                        // Saved as true for Basic Props and false otherwise, matching
                        // LoadLocation.
                        k.SetValue( "BasicProps", ( this.tabProps.SelectedIndex == 0 ) ? true : false );
                        k.SetValue( "SortTools", this.mnuSortToolsAlpha.Checked );
                    }
                    else
                    {
                        // At runtime only the command sort flag is saved.
                        k.SetValue( "SortCommands", this.mnuSortCommandsAlpha.Checked );
                    }
                }
            }
            catch
            {
            }
        }

        #endregion

        #region UpdateShortcutComboBox

        /// <summary>
        /// Requires ResetKeyboardMnemonicsPanel to have filled the combo first.
        /// </summary>
        private void UpdateShortcutComboBox( Shortcut shortcut )
        {
            // Linear search for the item holding the shortcut.
            for ( int i = 0; i < this.coShortcut.Items.Count; i++ )
            {
                // Items are ShortcutItem wrappers; any other item is skipped.
                ShortcutItem shItem = this.coShortcut.Items[ i ] as ShortcutItem;
                if ( null != shItem && shItem.Shortcut == shortcut )
                {
                    this.coShortcut.SelectedIndex = i;
                    return;
                }
            }

            // An unknown shortcut falls back to the first entry.
            this.coShortcut.SelectedIndex = 0;  // set to none
        }

        #endregion //UpdateShortcutComboBox

        #region RefreshToolbarList

        /// <summary>
        /// Updates the list of toolbar items in the lstToolbars List to reflect
        /// the Toolbars currently contained in the UltraToolbarsManager.
        /// </summary>
        /// <param name="selectToolbar">
        /// The toolbar to select after updating the list.  If no toolbar 
        /// is supplied, the first Item in the List is selected.
        /// </param>
        private void RefreshToolbarList( UltraToolbar selectToolbar )
        {
			// The try/finally always clears refreshInProgress and ends the update, even if
			// rebuilding throws.
			try
			{
				// Makes lstToolbars_ItemCheck ignore checks set while the list is rebuilt.
				this.refreshInProgress = true;
				this.lstToolbars.BeginUpdate();
				// Deselecting first raises SelectedIndexChanged, which disables the toolbar
				// buttons until a new selection is made.
				this.lstToolbars.SelectedIndex = -1;
				this.lstToolbars.Items.Clear();

				// Design mode lists every toolbar; at runtime only toolbars shown in the toolbar
				// list, not hidden by an MDI merge, and, for merge toolbars, only those with an
				// underlying toolbar.
				foreach ( UltraToolbar toolbar in this.tbManager.Toolbars )
				{
					if ( this.designMode || toolbar.ShowInToolbarList )
					{
						if ( this.designMode || ( !toolbar.IsHiddenByMdiMerge && ( !toolbar.IsMdiMergeToolbar || null != toolbar.UnderlyingToolbar ) ) )
						{
							ToolbarLabelFormatter item = new ToolbarLabelFormatter( toolbar );
							// The check state mirrors Visible.
							this.lstToolbars.Items.Add( item, toolbar.Visible ? CheckState.Checked : CheckState.Unchecked );
						}
					}
				}

				// An empty list keeps no selection, so the buttons stay disabled.
				if ( this.lstToolbars.Items.Count > 0 )
				{
					// A given toolbar is selected when found, otherwise the first item; with no
					// toolbar given the first item is selected.
					if ( null != selectToolbar )
						this.SelectToolbar( selectToolbar, true );
					else
						this.lstToolbars.SelectedIndex = 0;
				}
			}
			finally
			{
				// Cleared before EndUpdate, whose own exceptions are swallowed.
				this.refreshInProgress = false;

				try
				{
					this.lstToolbars.EndUpdate();
				}
				catch
				{
				}
			}
		}
        #endregion

        #region ResetToolsPanel

        /// <summary>
        /// Fills the categories of the Tools panel.  Only used in Design Mode.
        /// </summary>
        private void ResetToolsPanel()
        {
            // Only the design-mode Tools panel is filled here.
            if ( !this.designMode )
                return;

            this.coCategories.Items.Clear();
            this.toolList.Items.Clear();

            // Adds user categories from tools and merged tools, then All and Unassigned.
            PopulateCategories( this.tbManager, this.coCategories, true, true );

            // Selecting All raises coCategories_SelectedIndexChanged, which fills toolList and
            // selects its first tool.
            this.coCategories.SelectedIndex = FindCategoryIndex( ItemState.All, string.Empty, this.coCategories );
        }

        #endregion

        #region ResetAvailableCommandsPanel

        /// <summary>
        /// Fills the categories of the Commands panel.  Only used in Runtime Mode.
        /// </summary>
        private void ResetAvailableCommandsPanel()
        {
            // Only the runtime Commands panel is filled here.
            if ( this.designMode )
                return;

            this.lstCategories.Items.Clear();
            this.lstCommands.Items.Clear();

            // Same categories as the Tools panel, with All and Unassigned included.
            PopulateCategories( this.tbManager, this.lstCategories, true, true );

            // lstCategories is sorted, so index 0 is whichever category sorts first by text, All
            // and Unassigned included; selecting it fills the command list.
            this.lstCategories.SelectedIndex = 0;
        }

        #endregion

        #region ResetOptionsPanel

        /// <summary>
        /// Loads the OptionsPanel from the Manager's settings
        /// </summary>
        private void ResetOptionsPanel()
        {
            // Each assignment raises its box's CheckedChanged, whose handler writes the same value
            // back to the manager.
            this.chAlwaysShowFullMenus.Checked = this.tbManager.AlwaysShowFullMenus;

            // The delay box is checked for any delay above 0 and otherwise left as it is.
            if ( this.tbManager.ShowFullMenusDelay > 0 )
                this.chShowFullMenusAfterShortDelay.Checked = true;

            this.chLargeIconsOnMenus.Checked = this.tbManager.UseLargeImagesOnMenu;

            this.chLargeIconsOnToolbars.Checked = this.tbManager.UseLargeImagesOnToolbar;

            this.chFontNamesInFont.Checked = this.tbManager.ShowFontNamesInFont;

            this.chShowToolTips.Checked = this.tbManager.ShowToolTips;

            this.chShowShortcutKeys.Checked = this.tbManager.ShowShortcutsInToolTips;
            
            // The manager's delay becomes the spin value; the TextChanged and ValueChanged
            // handlers write it back.
            this.spinFloatingToolbarFadeDelay.Value = System.Convert.ToDecimal(this.tbManager.FloatingToolbarFadeDelay);
			
			// Menu animation entries follow the order of the MenuAnimationStyle enum.
			this.coMenuAnimations.Items.Add( ResourceStrings.GetString("CustomizeMenuAnimationNone") );
			// Entries are added after the options above, one per MenuAnimationStyle value, in enum
			// order.
			this.coMenuAnimations.Items.Add( ResourceStrings.GetString("CustomizeMenuAnimationRandom") );
			this.coMenuAnimations.Items.Add( ResourceStrings.GetString("CustomizeMenuAnimationUnfold") );			
			this.coMenuAnimations.Items.Add( ResourceStrings.GetString("CustomizeMenuAnimationSlide") );				
			this.coMenuAnimations.Items.Add( ResourceStrings.GetString("CustomizeMenuAnimationFade") );			

            // Selecting by the enum's integer value relies on that order.
            this.coMenuAnimations.SelectedIndex = (int) this.tbManager.MenuAnimationStyle;
        }

        #endregion

		#region ResetKeyboardMnemonicsPanel

		/// <summary>
		/// Fills the Shortcut combo with all available shortcuts
		/// </summary>
		private void ResetKeyboardMnemonicsPanel()
		{
			// One combo entry per Shortcut enum value, in the order Enum.GetValues returns them.
			Array shortcutValues = System.Enum.GetValues( typeof( Shortcut ) );

			// GetLength(0) is the number of values in the one-dimensional array.
			for ( int i = 0; i < shortcutValues.GetLength( 0 ); i++ )
			{
				// Each value is wrapped in a ShortcutItem for display.
				this.coShortcut.Items.Add( new ShortcutItem( ( Shortcut )shortcutValues.GetValue( i ) ) );
			}

			// Index 0 is always None.
			this.coShortcut.SelectedIndex = 0;
		}

		#endregion //ResetKeyboardMnemonicsPanel

        #region ModifyCommandList

        /// <summary>
        /// Refills the list of tools for the category selected in the Category ComboBox.
        /// </summary>
        private void ModifyCommandList( ToolBase selTool, bool resetCurrentTool )
        {
            // Nothing changes without a selected category.
            if ( this.coCategories.SelectedIndex < 0 )
            {
                return;
            }

            try
            {
                // Repainting is deferred until the finally block, which also runs on the early
                // return.
                this.toolList.BeginUpdate();
                this.toolList.Items.Clear();

				// Clear out what is shown in the property grid since the tool it shows
				// may no longer be in the list.
				this.DeselectCurrentTool();

                // The selected category decides which tools are listed.
                ToolCategoryItem category =
                    this.coCategories.Items[ this.coCategories.SelectedIndex ] as ToolCategoryItem;

                if ( null == category )
                {
                    return;
                }

                // Fills from the manager's tools, then from its merged tools.
                PopulateCommandList( this.tbManager, this.toolList, category, this.designMode );

                // Selects the given tool if it is listed; otherwise, when resetCurrentTool is
                // true, the first tool.
                this.SelectCurrentTool( selTool, resetCurrentTool );
            }

            finally
            {
                try
                {
                    this.toolList.EndUpdate();
                }
                catch
                {
                }
            }
        }

        #endregion

		#region DeselectCurrentTool

		/// <summary>
		/// Detaches the property panes from the currently shown tool.
		/// </summary>
		private void DeselectCurrentTool()
		{
			// Only toolPropGrid holds the hooked tool; userToolPropGrid holds an unhooked
			// surrogate and is cleared alongside it.
			if ( null != this.toolPropGrid.SelectedObject )
			{
				( ( SubObjectBase )( ToolBase )this.toolPropGrid.SelectedObject ).SubObjectPropChanged -= SubObjectPropChangeHandler;
				// Clearing both grids means no grid keeps showing a tool that is no longer listed.
				this.toolPropGrid.SelectedObject = null;
				this.userToolPropGrid.SelectedObject = null;
			}

			// Placeholder text until a tool is loaded.
			this.lblSelectedToolType.Text = "<Selected tool type: None>";
			// With nothing selected, the property tabs cannot be edited.
			this.tabProps.Enabled = false;
		}

		#endregion //DeselectCurrentTool

		#region LoadSelectedTool

		/// <summary>
		/// Loads the selected tool into the basic and all property panes.
		/// </summary>
		private void LoadSelectedTool()
		{
			// Layout is suspended during the load and resumed in the finally block.
			try
			{
				this.tabProps.SuspendLayout();

				// Starts from the cleared state, so a previous tool never stays hooked.
				this.DeselectCurrentTool();

				// Saved so the basic pane can return to the same scroll position after its
				// controls change.
				Point scrollPosition = this.pnlBasicProps.AutoScrollPosition;

				if ( null != this.SelectedTool )
				{
					// Re-enables what DeselectCurrentTool disabled.
					this.tabProps.Enabled = true;
					this.toolPropGrid.Enabled = true;
					this.userToolPropGrid.Enabled = true;

					( ( SubObjectBase )this.SelectedTool ).SubObjectPropChanged += SubObjectPropChangeHandler;
					// The tool is hooked before it goes into the grid, so its property changes
					// reach OnSubObjectPropChanged.
					this.toolPropGrid.SelectedObject = this.SelectedTool;

					// The caption and key boxes commit only on Leave or Enter, so filling them
					// here changes nothing.
					this.txtCaption.Text = this.SelectedTool.SharedProps.Caption;
					this.txtKey.Text = this.SelectedTool.Key;
					// These assignments raise CheckedChanged, writing the tool's own values back.
					this.chEnabled.Checked = this.SelectedTool.SharedProps.Enabled;
					this.chVisible.Checked = this.SelectedTool.SharedProps.Visible;

					// Shows the tool's runtime type name.
					this.lblSelectedToolType.Text = "<Selected tool type: " + this.SelectedTool.GetType().Name + ">";

					// Tool categories are refilled without the All item, so All cannot be given to
					// a tool.
					this.coCategory.Items.Clear();
					PopulateCategories( this.tbManager, this.coCategory, true, false );

					// An empty category selects the Unassigned item; otherwise the user category
					// with the same text.
					int index = -1;
					if ( this.SelectedTool.CategoryResolved == string.Empty )
					{
						index = FindCategoryIndex( ItemState.Unassigned, string.Empty, this.coCategory );
						// The flag keeps cboCategory_SelectedIndexChanged from writing the
						// category back.
						this.suppressCategoryNotifies = true;
						this.coCategory.SelectedIndex = index;
						this.suppressCategoryNotifies = false;
					}
					else
					{
						index = FindCategoryIndex( ItemState.User, this.SelectedTool.CategoryResolved, this.coCategory );
						this.suppressCategoryNotifies = true;
						this.coCategory.SelectedIndex = index;
						this.suppressCategoryNotifies = false;
					}

					// Shows the tool's shortcut, falling back to the first entry.
					this.UpdateShortcutComboBox( this.SelectedTool.SharedProps.Shortcut );

					// Each picker gets the matching image list, with the tool's current image
					// preselected.
					this.imgSmall.InitializeImages( this.tbManager, this.tbManager.ImageListSmall, true, this.SelectedTool.SharedProps.AppearancesSmall.Appearance.Image );
					this.imgLarge.InitializeImages( this.tbManager, this.tbManager.ImageListLarge, false, this.SelectedTool.SharedProps.AppearancesLarge.Appearance.Image );

					// Only tool types other than ButtonTool and LabelTool show the
					// unique-properties grid.
					if ( this.SelectedToolHasUniqueProps )
					{
						// The grid edits the tool through the surrogate.
						CustomizeToolSurrogate surrogate = new CustomizeToolSurrogate( this.SelectedTool );
						this.userToolPropGrid.SelectedObject = surrogate;
						this.lblUniqueToolProps.Text = ResourceStrings.GetString( "CustomizeToolPropertiesLiteral" );
						this.lblUniqueToolProps.Visible = true;
						this.userToolPropGrid.Visible = true;

						// Makes room for the grid under its label: with the label at 442 and 16
						// high its bottom is 458, and 458 + 160 = 618 exceeds the 600 minimum, so
						// the scroll height becomes 618.
						if ( this.pnlBasicProps.AutoScrollMinSize.Height < this.lblUniqueToolProps.Bottom + 160 )
							this.pnlBasicProps.AutoScrollMinSize = new Size( this.pnlBasicProps.AutoScrollMinSize.Width, this.lblUniqueToolProps.Bottom + 160 );
					}
					else
					{
						// Plain buttons and labels hide the grid and its label.
						this.lblUniqueToolProps.Visible = false;
						this.userToolPropGrid.Visible = false;
					}

					// The scroll position is put back only if the reload moved it.
					if ( this.pnlBasicProps.AutoScrollPosition.X != scrollPosition.X || this.pnlBasicProps.AutoScrollPosition.Y != scrollPosition.Y )
						this.pnlBasicProps.AutoScrollPosition = new Point( scrollPosition.X, scrollPosition.Y );

					// Inherited tools are shown but the basic editors are disabled, with the
					// warning shown.
					if ( this.SelectedTool.InheritedResolved )
					{
						this.pnlBasicPropsInner.Enabled = false;
						this.lblInheritedToolWarning.Visible = true;
					}
					else
					{
						// Editable tools re-enable the editors and refresh the unique grid.
						this.pnlBasicPropsInner.Enabled = true;
						this.lblInheritedToolWarning.Visible = false;
						this.userToolPropGrid.Refresh();
					}
				}
			}
			finally
			{
				// Always resumes the layout suspended above.
				this.tabProps.ResumeLayout();
			}
		}

		#endregion //LoadSelectedTool

        #region DeleteCurrentTool

        /// <summary>
        /// Deletes the selected tool after confirmation.
        /// </summary>
        private void DeleteCurrentTool()
        {
            // Without a selected tool the button is disabled and nothing is deleted.
            if ( null == this.SelectedTool )
            {
                this.cmdDeleteTool.Enabled = false;
                return;
            }

            // The confirmation names the tool by its key.
            string message = ResourceStrings.GetString( "CustomizeConfirmToolDelete", this.SelectedTool.Key );

            DialogResult result = MessageBox.Show( this, message, ResourceStrings.GetString( "CustomizeConfirmToolDeleteTitle" ),
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question );

            if ( DialogResult.OK == result )
            {
                // Removed from the manager before its list item, as with toolbars.
                this.tbManager.Tools.Remove( this.SelectedTool );

                // Kept to move the selection after removal.
                int index = this.toolList.SelectedIndex;

                // Removing the selected item changes the selection, so the property panes are
                // cleared before a neighbour is selected.
                this.toolList.Items.RemoveAt( this.toolList.SelectedIndex );

                // Same neighbour rule as toolbars: delete item 2 of 5 and the new item 2 is
                // selected; delete the last of 5 and item 3 is selected.
                if ( ( index + 1 ) <= this.toolList.Items.Count )
                {
                    this.toolList.SelectedIndex = index;
                }
                else
                {
                    // An emptied list leaves nothing selected.
                    if ( this.toolList.Items.Count > 0 )
                    {
                        this.toolList.SelectedIndex = this.toolList.Items.Count - 1;
                    }
                }
            }
        }

        #endregion

        #region GetToolIndex

        /// <summary>
        /// Returns the index of the list item wrapping the tool, or -1 for null or when not found.
        /// </summary>
        private int GetToolIndex( ToolBase selTool, ListBox lstBox )
        {
            if ( null == selTool )
                return -1;

            for ( int i = 0; i < lstBox.Items.Count; i++ )
            {
                ToolListItem tlItem = null;

                tlItem = lstBox.Items[ i ] as ToolListItem;

                // Items that are not ToolListItem are skipped; tools are compared with Equals.
                if ( null != tlItem && tlItem.Tool.Equals( selTool ) )
                {
                    return i;
                }
            }
            return -1;
        }

        #endregion

        #region GetToolbarIndex

        /// <summary>
        /// Same search for toolbars in lstToolbars.
        /// </summary>
        private int GetToolbarIndex( UltraToolbar selToolbar )
        {
            if ( null == selToolbar )
                return -1;

            for ( int i = 0; i < this.lstToolbars.Items.Count; i++ )
            {
                ToolbarLabelFormatter tbItem = null;

                tbItem = this.lstToolbars.Items[ i ] as ToolbarLabelFormatter;

                // Items that are not ToolbarLabelFormatter are skipped.
                if ( null != tbItem && tbItem.Toolbar.Equals( selToolbar ) )
                {
                    return i;
                }
            }
            return -1;
        }

        #endregion

		#region SelectCurrentTool

		/// <summary>
		/// Selects the tool if listed; otherwise selects the first item when resetCurrentTool is
		/// true and the list is not empty.
		/// </summary>
		private void SelectCurrentTool( ToolBase tool, bool resetCurrentTool )
		{
			int index = this.GetToolIndex( tool, this.toolList );

			if ( index > -1 && index < this.toolList.Items.Count )
			{
				this.toolList.SelectedIndex = index;
				return;
			}

			// When resetCurrentTool is false the list is left without a selection.
			if ( resetCurrentTool && this.toolList.Items.Count > 0 )
				this.toolList.SelectedIndex = 0;
		}

		#endregion //SelectCurrentTool

		#region SelectToolbar

		/// <summary>
		/// Same rule for toolbars; RefreshToolbarList passes true.
		/// </summary>
		private void SelectToolbar( UltraToolbar toolbar, bool resetCurrentToolbar )
		{
			int index = this.GetToolbarIndex( toolbar );

			// A found index is always in range; the check also covers -1.
			if ( index > -1 && index < this.lstToolbars.Items.Count )
			{
				this.lstToolbars.SelectedIndex = index;
				return;
			}

			// A toolbar that is not listed falls back to the first item.
			if ( resetCurrentToolbar && this.lstToolbars.Items.Count > 0 )
				this.lstToolbars.SelectedIndex = 0;
		}

		#endregion //SelectToolbar

        #region GenerateUniqueToolKey

        /// <summary>
        /// Returns the key itself if it is non-empty and unused; otherwise the first free key with
        /// 1 to 4999 appended, such as Key1, then Key2; an empty string when all are taken.
        /// </summary>
        private string GenerateUniqueToolKey( string key )
        {
            if ( key != string.Empty && this.tbManager.Tools.Exists( key ) == false )
            {
				return key;
			}
            
			// The numbers are appended to the original key, not added one after another.
			string newKey = key;

			for ( int i = 1; i < 5000; i++ )
            {
                if ( this.tbManager.Tools.Exists( newKey + i.ToString() ) == false )
                    return newKey = newKey + i.ToString();
            }

            // The caller treats an empty result as failure.
            return string.Empty;
        }

        #endregion

        #region UpdateToolContextMenu

        /// <summary>
        /// Sets the state of the tool context menu items depending on the tool
        /// the menu is shown for.
        /// </summary>
        private void UpdateToolContextMenu()
        {
			// The try/finally always clears suppressToolNotifies.
			try
			{
				// Set before the null check, so the finally clears it on every path.
				this.suppressToolNotifies = true;

				// Nothing to show without a tool.
				if ( null == this.mouseContextTool )
					return;

				// The four display style items are enabled only when the tool allows setting a
				// display style.
				ToolContextMenu.Tools[ "default_style" ].SharedProps.Enabled = this.mouseContextTool.CanSetDisplayStyle;
				ToolContextMenu.Tools[ "text_only_always" ].SharedProps.Enabled = this.mouseContextTool.CanSetDisplayStyle;
				ToolContextMenu.Tools[ "text_only_in_menus" ].SharedProps.Enabled = this.mouseContextTool.CanSetDisplayStyle;
				ToolContextMenu.Tools[ "image_and_text" ].SharedProps.Enabled = this.mouseContextTool.CanSetDisplayStyle;
				
                ( ( StateButtonTool )ToolContextMenu.Tools[ "default_style" ] ).Checked = false;
				( ( StateButtonTool )ToolContextMenu.Tools[ "text_only_always" ] ).Checked = false;
				( ( StateButtonTool )ToolContextMenu.Tools[ "text_only_in_menus" ] ).Checked = false;
				( ( StateButtonTool )ToolContextMenu.Tools[ "image_and_text" ] ).Checked = false;
				
				// At most one style item is checked, the one matching the tool's resolved style;
				// any other resolved style leaves all four unchecked.
				if ( this.mouseContextTool.CanSetDisplayStyle )
				{
					switch ( this.mouseContextTool.DisplayStyleResolved )
					{
						// DefaultForToolType is what the default_style item writes back in
						// OnToolContextMenuClick.
						case ToolDisplayStyle.DefaultForToolType:
							( ( StateButtonTool )ToolContextMenu.Tools[ "default_style" ] ).Checked = true;
							break;

						case ToolDisplayStyle.TextOnlyAlways:
							( ( StateButtonTool )ToolContextMenu.Tools[ "text_only_always" ] ).Checked = true;
							break;

						case ToolDisplayStyle.TextOnlyInMenus:
							( ( StateButtonTool )ToolContextMenu.Tools[ "text_only_in_menus" ] ).Checked = true;
							break;

						case ToolDisplayStyle.ImageAndText:
							( ( StateButtonTool )ToolContextMenu.Tools[ "image_and_text" ] ).Checked = true;
							break;
					}
				}

				( ( TextBoxTool )ToolContextMenu.Tools[ "name" ] ).EditValue = this.mouseContextTool.CaptionResolved;
				( ( StateButtonTool )ToolContextMenu.Tools[ "begin_a_group" ] ).Checked = this.mouseContextTool.IsFirstInGroupResolved;
				( ( StateButtonTool )ToolContextMenu.Tools[ "recently_used" ] ).Checked = this.mouseContextTool.RecentlyUsedResolved;

			} 
			finally 
			{
				// Clicks after this point are applied normally.
				this.suppressToolNotifies = false;
			}
        }

        #endregion

        #region InitDisplay
        /// <summary>
        /// Fills all panels of the dialog from the Manager.
        /// </summary>
        private void InitDisplay()
        {
			// The pickers are first given no image list and no image; LoadSelectedTool later gives
			// them the manager's lists.
			this.imgSmall.InitializeImages( this.tbManager, null, true, null );
			this.imgLarge.InitializeImages( this.tbManager, null, false, null );

			// Must run before ResetToolsPanel, whose category selection loads the first tool and
			// calls UpdateShortcutComboBox on this combo.
			this.ResetKeyboardMnemonicsPanel();
			// Rebuilds the toolbar list and selects its first toolbar.
			this.RefreshToolbarList( null );
            // Design mode only; the runtime panel below does nothing in design mode.
            this.ResetToolsPanel();
			this.ResetAvailableCommandsPanel();
            // Runs in both modes.
            this.ResetOptionsPanel();

			// Replaces the texts set in LoadStockStrings.
			this.mnuSortCommandsAlpha.Text = ResourceStrings.GetString( "CustomizeDialogContextMenuSortCommandsLiteral" );
			this.mnuSortToolsAlpha.Text = ResourceStrings.GetString( "CustomizeDialogContextMenuSortToolsLiteral" );
        }

        #endregion

        #region ShowCorrectImageEditor
        /// <summary>
        /// Ensures that either the Small Image editor pane or the Large image pane is visible 
        /// depending on which RadioButton is checked.
        /// </summary>
        private void ShowCorrectImageEditor()
        {
            // Exactly one picker is visible, matching the checked radio button.
            if ( this.opSmallImages.Checked )
            {
				this.pnlSmallImages.Visible = true;
                this.pnlLargeImages.Visible = false;
            }
            else
            {
				this.pnlSmallImages.Visible = false;
                this.pnlLargeImages.Visible = true;
            }
        }
        #endregion //ShowCorrectImageEditor

        #region StoreOptions

        /// <summary>
        /// Position and settings are saved when the dialog closes.
        /// </summary>
        private void CustomizeDialog_Closed( object sender, System.EventArgs e )
        {
            // Writes what LoadLocation will read on the next Load.
            this.SaveLocation();
        }

        #endregion //StoreOptions

        #endregion //private methods

        #region textChangeHandlers

        #region ApplyCaptionChange

        /// <summary>
        /// Applies the caption textbox to the selected tool if the caption is being edited.
        /// </summary>
        private void ApplyCaptionChange()
        {
            // Applies only if the caption box was the field being edited.
            if ( MenuPart.Caption == this.textChangeType )
            {
                if ( null != this.SelectedTool )
                    this.SelectedTool.SharedProps.Caption = this.txtCaption.Text;

                // The edit ends even when no tool is selected.
                this.textChangeType = MenuPart.None;
            }
        }
        #endregion

        #region ApplyCategoryChange

        /// <summary>
        /// Applies the category combo to the selected tool if the category is being edited.
        /// </summary>
        private void ApplyCategoryChange( bool endEdit )
        {
            // Applies only if the category box was the field being edited.
            if ( MenuPart.Category == this.textChangeType )
            {
                if ( null != this.SelectedTool )
                {
                    // The localized Unassigned item maps to an empty category; any other text,
                    // including newly typed text, becomes the category.
                    if ( this.coCategory.Text != ResourceStrings.GetString( "CustomizeCategoryUnassigned" ) )
                        this.SelectedTool.SharedProps.Category = this.coCategory.Text;
                    else
                        this.SelectedTool.SharedProps.Category = "";	//reset category
                }

                // Without endEdit the edit state stays, so later selection changes keep applying
                // while focus stays in the box.
                if ( endEdit )
                    this.textChangeType = MenuPart.None;
            }
        }

        #endregion

        #region ApplyKeyChange

        /// <summary>
        /// Commits the key box when it is the field being edited.
        /// </summary>
        private void ApplyKeyChange()
        {
            if ( MenuPart.Key == this.textChangeType )
            {
                if ( null != this.SelectedTool )
                {
                    try
                    {
                        // The setter throws for a key that is already used, and a warning naming
                        // the key is shown instead.
                        this.SelectedTool.Key = this.txtKey.Text;
                    }
                    catch
                    {
                        string message = ResourceStrings.GetString( "CustomizeToolKeyExistsError", this.txtKey.Text );
                        MessageBox.Show( this, message, 
                            ResourceStrings.GetString( "CustomizeToolKeyExistsErrorTitle" ), 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning );
                    }
                }

                // The edit ends either way; the box keeps the rejected text.
                this.textChangeType = MenuPart.None;
            }
        }

        #endregion

        #region ApplyShortcutChange

        /// <summary>
        /// Applies the shortcut combo to the selected tool if the shortcut is being edited.
        /// </summary>
        private void ApplyShortcutChange( bool endEdit )
        {
            // Applies only if the shortcut combo was the field being edited.
            if ( MenuPart.Shortcut == this.textChangeType )
            {
                // The selected item is read only when there is one.
                if ( null != this.SelectedTool && this.coShortcut.SelectedIndex > -1 )
                {
                    ShortcutItem shItem = this.coShortcut.Items[ this.coShortcut.SelectedIndex ] as ShortcutItem;

                    if ( null != shItem )
                        this.SelectedTool.SharedProps.Shortcut = shItem.Shortcut;
                }

                // With endEdit false the combo stays in edit state, so each selection change
                // applies.
                if ( endEdit )
                    this.textChangeType = MenuPart.None;
            }
        }

        #endregion

        #region BasicPropsControlsEnter/Leave methods

        /// <summary>
        /// Starts a caption edit.
        /// </summary>
        private void txtCaption_Enter( object sender, System.EventArgs e )
        {
            // this will keep the enter key from being intercepted by the dialog
            AcceptButton = null;

            // Records which field to commit on Leave, Enter or ActivateTool.
            this.textChangeType = MenuPart.Caption;
        }

        /// <summary>
        /// Ends the caption edit.
        /// </summary>
        private void txtCaption_Leave( object sender, System.EventArgs e )
        {
            // Enter closes the dialog again once focus leaves the box.
            AcceptButton = this.cmdClose;

            this.ApplyCaptionChange();
        }

		/// <summary>
		/// Starts a key edit.
		/// </summary>
		private void txtKey_Enter( object sender, System.EventArgs e )
		{
            // this will keep the enter key from being intercepted by the dialog
            AcceptButton = null;

            // The key is committed on Leave, Enter or ActivateTool.
            this.textChangeType = MenuPart.Key;
		}

        /// <summary>
        /// Ends the key edit.
        /// </summary>
        private void txtKey_Leave( object sender, System.EventArgs e )
        {
            // Restored before the commit, which may show a warning.
            AcceptButton = this.cmdClose;

            this.ApplyKeyChange();
        }

		/// <summary>
		/// A drop-down list has no typed text, so the accept button is left alone.
		/// </summary>
		private void cboShortcut_Enter( object sender, System.EventArgs e )
		{
            // Marks the shortcut combo as the field being edited.
            this.textChangeType = MenuPart.Shortcut;
		}

		/// <summary>
		/// Commits and ends the shortcut edit.
		/// </summary>
		private void cboShortcut_Leave( object sender, System.EventArgs e )
		{
            // Ends the edit state too.
            this.ApplyShortcutChange( true );
		}

		/// <summary>
		/// Applies each new selection while focus stays.
		/// </summary>
		private void cboShortcut_SelectedIndexChanged( object sender, System.EventArgs e )
		{
            // Applies only while the combo has focus, because textChangeType is Shortcut only
            // then.
            this.ApplyShortcutChange( false );
		}

		/// <summary>
		/// Starts a category edit.
		/// </summary>
		private void cboCategory_Enter(object sender, System.EventArgs e)
		{
            // this will keep the enter key from being intercepted by the dialog
            AcceptButton = null;
            // Typed text is committed on Leave, on Enter in the box, or through ActivateTool.
            this.textChangeType = MenuPart.Category;
		}

		/// <summary>
		/// Handles validation on Lost Focus, because selected changed event might not occur if the
		/// text typed in the textbox portion changes but the index doesn't.
		/// </summary>
		private void cboCategory_Leave(object sender, System.EventArgs e)
		{
            // Ends the edit state as well as applying it.
            AcceptButton = this.cmdClose;
            this.ApplyCategoryChange( true );
		}

        /// <summary>
        /// Applies a picked category while the edit continues.
        /// </summary>
        private void cboCategory_SelectedIndexChanged( object sender, System.EventArgs e )
        {
			// Skipped while LoadSelectedTool is setting the combo.
			if ( this.suppressCategoryNotifies )
                return;
			
            // Applies the picked category without ending the edit.
            this.ApplyCategoryChange( false );
        }

        /// <summary>
        /// Enter in the combo applies typed text without leaving.
        /// </summary>
        private void cboCategory_KeyPress( object sender, System.Windows.Forms.KeyPressEventArgs e )
        {
            // The form's KeyPress handler also sees this key, because KeyPreview is on.
            if ( e.KeyChar == '\r' )
                this.ApplyCategoryChange( false );
        }

        #endregion //BasicPropsControlsEnter/Leave methods

        #endregion //textChangeHandlers

        #region Miscellaneous stuff

		#region SelectedTool

		/// <summary>
		/// The tool selected in the list of tools, or null.
		/// </summary>
		private ToolBase SelectedTool
		{
			// Null when nothing is selected, the index is out of range, or the item is not a
			// ToolListItem.
			get
			{
				if ( this.toolList.SelectedIndex < 0 )
					return null;

				// Guards against an index past the end, such as during a rebuild.
				if ( this.toolList.SelectedIndex >= this.toolList.Items.Count )
					return null;

				// Items are ToolListItem wrappers around the tool.
				ToolListItem item = this.toolList.Items[ this.toolList.SelectedIndex ] as ToolListItem;

				if ( null != item )
					return item.Tool;

				return null;
			}
		}

		/// <summary>
		/// Returns true if the selected tool has properties beyond those of a button or label.
		/// </summary>
		private bool SelectedToolHasUniqueProps
		{
			// Decides whether LoadSelectedTool shows the unique-properties grid.
			get
			{
				if ( null == this.SelectedTool )
					return false;

				// The test is on the exact type, so classes derived from ButtonTool or LabelTool
				// do count as having unique properties.
				if ( this.SelectedTool.GetType() == typeof( ButtonTool ) || this.SelectedTool.GetType() == typeof( LabelTool ) )
					return false;

				return true;
			}
		}

		#endregion //SelectedTool

        #region ToolContextMenu

        /// <summary>
        /// Builds, on first use, a private manager docked in this dialog and a popup menu named
        /// context_menu inside it; later reads return the existing menu.
        /// </summary>
        private PopupMenuTool ToolContextMenu
        {
            get
            {
                // The manager and its two handlers are created only once; Dispose unhooks and
                // disposes them.
                if ( null == this.toolContextMenuManager )
                {
                    // A separate manager, so the menu never joins the tools being customized.
                    this.toolContextMenuManager = new UltraToolbarsManager();
                    // Docked within the dialog so the popup has a form to show over.
                    this.toolContextMenuManager.DockWithinContainer = this;

                    // Set up event handlers
                    this.toolContextMenuManager.AfterToolCloseup +=
                        new Infragistics.Win.UltraWinToolbars.ToolDropdownEventHandler(
                        this.OnToolContextDropdownClosed );

                    // Clicks and closeups of the menu's tools go to the two handlers above.
                    this.toolContextMenuManager.ToolClick +=
                        new ToolClickEventHandler( this.OnToolContextMenuClick );
                }

                // Lazy-initialized.
                if ( this.toolContextMenuManager.Tools.Exists( "context_menu" ) )
                    return this.toolContextMenuManager.Tools[ "context_menu" ] as PopupMenuTool;

                // A menu that already exists is returned by the check above; otherwise it is built
                // here.
                PopupMenuTool contextMenu = new PopupMenuTool( "context_menu" );

                // Tools are added to the manager first, then placed on the menu by key.
                this.toolContextMenuManager.Tools.Add( contextMenu );

                #region Initialize Contents of Context Menu

                #region Reset

                // Reset resets the tool under the mouse.
                ButtonTool resetButton = new ButtonTool( "reset" );
                // Each tool is added to the manager before being placed on the menu by key, so
                // AddTool can find it.
                this.toolContextMenuManager.Tools.Add( resetButton );
                // Menu entries are added in order: reset, delete, name, the four styles,
                // begin_a_group, recently_used.
                contextMenu.Tools.AddTool( "reset" );
                contextMenu.Tools[ "reset" ].SharedProps.Caption = ResourceStrings.GetString( "CustomizeDlgReset" );

                #endregion

                #region Delete

                // Delete removes the tool from its parent collection.
                ButtonTool deleteButton = new ButtonTool( "delete" );
                this.toolContextMenuManager.Tools.Add( deleteButton );
                contextMenu.Tools.AddTool( "delete" );
                contextMenu.Tools[ "delete" ].SharedProps.Caption = ResourceStrings.GetString( "CustomizeDlgDelete" );

                #endregion

                #region Name

				// Editable name box; its value is read back on closeup.
				TextBoxTool nameBox = new TextBoxTool( "name" );
                this.toolContextMenuManager.Tools.Add( nameBox );
                contextMenu.Tools.AddTool( "name" );
                contextMenu.Tools[ "name" ].SharedProps.Caption = ResourceStrings.GetString( "CustomizeDlgName" );
				// Group starts put separators before the name box, the style items, begin_a_group
				// and recently_used.
				contextMenu.Tools[ "name" ].InstanceProps.IsFirstInGroup = true;

                #endregion

                #region Display Style

                // The four display style buttons share this option set.
                this.toolContextMenuManager.OptionSets.Add( true, "display_style" );

                // Maps to DefaultForToolType when checked.
                StateButtonTool defaultDisplayStyleOption = new StateButtonTool( "default_style" );

                this.toolContextMenuManager.Tools.Add( defaultDisplayStyleOption );

                contextMenu.Tools.AddTool( "default_style" );
                contextMenu.Tools[ "default_style" ].SharedProps.Caption = ResourceStrings.GetString( "CustomizeDlgDefStyle" );
				contextMenu.Tools[ "default_style" ].InstanceProps.IsFirstInGroup = true;

                // Joins the shared display style option set.
                defaultDisplayStyleOption.OptionSetKey = "display_style";
                defaultDisplayStyleOption.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;

                // Text only, always.
                StateButtonTool textOnlyAlwaysDisplayStyleOption = new StateButtonTool( "text_only_always" );

                this.toolContextMenuManager.Tools.Add( textOnlyAlwaysDisplayStyleOption );

                contextMenu.Tools.AddTool( "text_only_always" );
                contextMenu.Tools[ "text_only_always" ].SharedProps.Caption = ResourceStrings.GetString( "CustomizeDlgTextOnAlways" );

                textOnlyAlwaysDisplayStyleOption.OptionSetKey = "display_style";
                textOnlyAlwaysDisplayStyleOption.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;

                // Text only in menus.
                StateButtonTool textOnlyInMenusDisplayStyleOption = new StateButtonTool( "text_only_in_menus" );

                this.toolContextMenuManager.Tools.Add( textOnlyInMenusDisplayStyleOption );

                contextMenu.Tools.AddTool( "text_only_in_menus" );
                contextMenu.Tools[ "text_only_in_menus" ].SharedProps.Caption = ResourceStrings.GetString( "CustomizeDlgTextOnlyInMenus" );

                textOnlyInMenusDisplayStyleOption.OptionSetKey = "display_style";
                textOnlyInMenusDisplayStyleOption.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;

                // Image and text.
                StateButtonTool imageAndTextDisplayStyleOption = new StateButtonTool( "image_and_text" );

                this.toolContextMenuManager.Tools.Add( imageAndTextDisplayStyleOption );

                contextMenu.Tools.AddTool( "image_and_text" );
                contextMenu.Tools[ "image_and_text" ].SharedProps.Caption = ResourceStrings.GetString( "CustomizeDlgImageAndText" );

                imageAndTextDisplayStyleOption.OptionSetKey = "display_style";
                imageAndTextDisplayStyleOption.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;

                #endregion

                #region BeginGroup

                // Not in the option set, so it toggles on its own.
                StateButtonTool beginGroupOption = new StateButtonTool( "begin_a_group" );
                this.toolContextMenuManager.Tools.Add( beginGroupOption );
                contextMenu.Tools.AddTool( "begin_a_group" );
                contextMenu.Tools[ "begin_a_group" ].SharedProps.Caption = ResourceStrings.GetString( "CustomizeDlgBeginGrp" );
				contextMenu.Tools[ "begin_a_group" ].InstanceProps.IsFirstInGroup = true;

                // Shown as a check mark.
                beginGroupOption.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;

                #endregion //BeginGroup

				#region Recently Used

				// Also an independent toggle.
				StateButtonTool recentlyUsedOption = new StateButtonTool( "recently_used" );
				this.toolContextMenuManager.Tools.Add( recentlyUsedOption );
				contextMenu.Tools.AddTool( "recently_used" );
				contextMenu.Tools[ "recently_used" ].SharedProps.Caption = ResourceStrings.GetString( "CustomizeDlgRecentlyUsed" );
				contextMenu.Tools[ "recently_used" ].InstanceProps.IsFirstInGroup = true;

				recentlyUsedOption.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
				
				#endregion //Recently Used

				#endregion //Initialize Contents of Context Menu

				// Returned once built; the next read finds it through Tools.Exists.
				return contextMenu;
            }
        }

        /// <summary>
        /// Reports the flag set by ShowContextMenu and cleared on closeup.
        /// </summary>
        internal bool IsToolContextMenuOpen
        {
            get { return this.toolContextMenuIsOpen; }
        }

		/// <summary>
		/// Returns the popup control if the toolcontextmenu is open
		/// </summary>
		internal PopupControlBase ToolContextMenuPopupControl
		{
			// Null unless the context menu is open.
			get
			{
				// When open, the popup control comes from the context_menu tool's menu agent.
				if ( this.toolContextMenuIsOpen )
				{
					PopupToolBase popupTool = this.toolContextMenuManager.Tools[ "context_menu" ] as PopupToolBase;

					if ( null != popupTool )
						return popupTool.MenuAgent.PopupControl;
				}

				// Also null if the tool is not a popup tool.
				return null;
			}
		}

		/// <summary>
		/// Closes the tool context menu if it is open.
		/// </summary>
		internal void CloseContextMenu()
		{
			// Closes the drop-down only if it is open; the closeup handler then applies the name
			// and restores the buttons.
			if ( this.toolContextMenuIsOpen )
				( ( Infragistics.Win.UltraWinToolbars.PopupToolBase )this.toolContextMenuManager.Tools[ "context_menu" ] ).SetDropDownOpen( false );
		}

        /// <summary>
        /// Opens with the tool's upper-left position and no exclusion rectangle.
        /// </summary>
        internal void ShowContextMenuAtTool( ToolBase tool, Point pt )
        {
			ShowContextMenu( tool, pt, Rectangle.Empty, DropDownPosition.ToolUpperLeft );
		}

        /// <summary>
        /// Opens the tool context menu for a tool, given a point, rectangle and drop-down position.
        /// </summary>
        internal void ShowContextMenu( ToolBase tool, Point pt, Rectangle rect, DropDownPosition ddPos )
        {
            // Null, for example with no picked tool in cmdModifySelection_Click, shows nothing.
            if ( null == tool )
                return;

            // Later clicks and the closeup apply to this tool.
            this.mouseContextTool = tool;

            // Must run before ShowPopup: it reads ToolContextMenu, which creates
            // toolContextMenuManager, and sets the items from the tool.
            UpdateToolContextMenu();

            // Disable use of Form's AcceptButton and CancelButton while the
            // tool context menu is visible, since otherwise the form will
			// eat up the Enter or Escape keypress and not pass it on to
			// the tool context menu.
			this.AcceptButton = null;
			this.CancelButton = null;
			
			// Shows the popup by its key.
			this.toolContextMenuManager.ShowPopup( "context_menu", pt, null, rect, ddPos );
            // OnToolContextDropdownClosed clears the flag and restores the buttons.
            this.toolContextMenuIsOpen = true;
        }

		/// <summary>
		/// Clears both buttons so Enter and Escape go to the control that has focus.
		/// </summary>
		internal void ClearDialogButtons()
		{
			this.AcceptButton = null;
			this.CancelButton = null;
		}

		/// <summary>
		/// Puts Close back as both buttons.
		/// </summary>
		internal void RestoreDialogButtons()
		{
			this.AcceptButton = this.cmdClose;
			this.CancelButton = this.cmdClose;
		}

		/// <summary>
		/// Returns true if the Point passed in is within the bounding rectangle of
		/// an open child dialog.
		/// </summary>
		internal bool IsPointInActiveDialog( Point pt )
		{
			// No child dialog open means no hit.
			if ( null == this.fm_ChildDialog )
				return false;

			// The child's screen bounds, from its location and size.
			Rectangle rect = new Rectangle( this.fm_ChildDialog.Location, this.fm_ChildDialog.Size );

			return rect.Contains( pt );
		}

		/// <summary>
		/// Selects the toolbar in the Toolbars list.
		/// </summary>
		internal void SelectToolbarInList( UltraToolbar toolbar )
		{
			// Unlike GetToolbarIndex this compares references; if the toolbar is not listed the
			// selection stays as it is.
			for ( int i = 0; i < this.lstToolbars.Items.Count; i++ )
			{
				ToolbarLabelFormatter item = this.lstToolbars.Items[ i ] as ToolbarLabelFormatter;

				if ( null != item && item.Toolbar == toolbar )
				{
					this.lstToolbars.SelectedIndex = i;
					return;
				}
			}
		}

        #endregion

		#region ActivateTool

		/// <summary>
		/// Called when a tool is picked on a toolbar while customizing.  Finishes any pending
		/// edit and selects the tool in the dialog.
		/// </summary>
        internal void ActivateTool( ToolBase tool, Point pt )
        {			
            // A pending edit is committed first, so it goes to the tool that was being edited, not
            // the newly picked one.
            if ( MenuPart.None != this.textChangeType )
            {
                // Each field commits through its own Apply method, ending the edit.
                switch ( this.textChangeType )
                {
                    case MenuPart.Caption:
                        this.ApplyCaptionChange();
                        break;

                    case MenuPart.Category:
                        this.ApplyCategoryChange( true );
                        break;

                    case MenuPart.Key:
                        this.ApplyKeyChange();
                        break;

                    case MenuPart.Shortcut:
                        this.ApplyShortcutChange( true );
                        break;
                }
            }

            // In design mode the picked tool's root tool is selected in the Tools list.
            if ( this.designMode )
            {
                if ( null != tool )
                {
                    // Searches the current category first.
                    int idx = GetToolIndex( tool.SharedProps.RootTool, this.toolList );
                    if ( -1 != idx )
                    {
                        // Selecting it loads the tool into the panes.
                        this.toolList.SelectedIndex = idx;
                        return;
                    }

                    // If the filter is not All, it switches to All, which rebuilds the list, and
                    // tries again.
                    ToolCategoryItem selectedCategory = this.coCategories.SelectedItem as ToolCategoryItem;
                    if ( selectedCategory == null || selectedCategory.Type != ItemState.All )
                    {
                        int index = FindCategoryIndex( ItemState.All, string.Empty, this.coCategories );
                        if ( -1 != index )
                        {
                            // Raises coCategories_SelectedIndexChanged, which rebuilds toolList.
                            this.coCategories.SelectedIndex = index;

                            // Searches again in the rebuilt list.
                            idx = GetToolIndex( tool.SharedProps.RootTool, this.toolList );
                            if ( -1 != idx )
                            {
                                this.toolList.SelectedIndex = idx;
                                return;
                            }
                        }
                    }
                }
            }
            else
            {
                // At runtime the picked tool and point are kept for the Description and Modify
                // Selection buttons.
                customAddedTool = tool;
				customAddedLocation = pt;

				if ( null != tool )
				{
					// Tool picked on a toolbar replaces the selected command
                    this.lstCommands.SelectedIndex = -1;

                    // A picked tool makes both buttons available.
                    cmdModifySelection.Enabled = true;
                    this.cmdCommandDescription.Enabled = true;
                    return;
                }

                // With no tool picked, Modify Selection is off.
                this.cmdModifySelection.Enabled = false;

				// Disable Command Description if there isn't an actual command selected.
                this.cmdCommandDescription.Enabled = this.lstCommands.SelectedIndex > -1;
            }
        }

		#endregion //ActivateTool

        #region Form event handlers

        /// <summary>
        /// Form mouse events are forwarded to the manager only while it holds capture for a drag.
        /// </summary>
        private void CustomizeDialog_MouseDown( object sender, MouseEventArgs e )
        {
            if ( this.tbManager.CustomizeDialogHasCapture )
                this.tbManager.HandleMouseDown( e );
        }

        /// <summary>
        /// Forwards moves during a drag.
        /// </summary>
        private void CustomizeDialog_MouseMove( object sender, MouseEventArgs e )
        {
            if ( this.tbManager.CustomizeDialogHasCapture )
                this.tbManager.HandleMouseMove( e );
        }

        /// <summary>
        /// Forwards the button release that ends a drag.
        /// </summary>
        private void CustomizeDialog_MouseUp( object sender, MouseEventArgs e )
        {
            if ( this.tbManager.CustomizeDialogHasCapture )
                this.tbManager.HandleMouseUp( e );

			// After a drag begun from a list, that list's selection handler re-runs to refresh the
			// buttons and panes.
			if ( null != this.fm_DragSource )
			{
				if ( this.fm_DragSource == this.lstCommands )
					this.lstCommands_SelectedIndexChanged( lstCommands, new System.EventArgs() );
				else if ( this.fm_DragSource == this.toolList )
					this.toolList_SelectedIndexChanged( toolList, new System.EventArgs() );

				// The drag source is forgotten until the next drag.
				this.fm_DragSource = null;
			}
		}

		/// <summary>
		/// KeyPreview is on, so the form sees key presses before the focused control.
		/// </summary>
		private void CustomizeDialog_KeyPress( object sender, System.Windows.Forms.KeyPressEventArgs e )
		{
			// Enter commits the focused editor's edit; for the category combo the edit continues.
			if ( e.KeyChar == '\r' )
			{
				if ( this.txtCaption.Focused )
					this.ApplyCaptionChange();
				else if ( this.txtKey.Focused )
					this.ApplyKeyChange();
				else if ( this.coCategory.Focused )
					this.ApplyCategoryChange( false );
			}

			// Escape, character 27, cancels a tool drag in progress.
			if ( e.KeyChar == (char)27 && null != this.tbManager.ToolBeingDragged )
				this.tbManager.CancelToolDrag();
		}

        #endregion

		#region SubObjectPropChangeHandler

		/// <summary>
		/// Creates the handler on first use and returns the same one afterwards, so hooks and
		/// unhooks use one delegate.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		#endregion //SubObjectPropChangeHandler

        #endregion

		#region FillList Statics

		/// <summary>
		/// Fills the list with all of the tools appropriate for the category.
		/// </summary>
		internal static void PopulateCommands( ToolsCollectionBase tools, ListBox lstBox, 
			ToolCategoryItem category, bool designMode )
		{
			// Adds each tool that matches the category and mode.
			ToolListItem item = null;
                    
			foreach ( ToolBase tool in tools )
			{
				// All matches every tool, Unassigned matches empty categories, and a user category
				// matches case-insensitively on its text.
				if ( category.Type == ItemState.All ||
					 ( category.Type == ItemState.Unassigned && tool.CategoryResolved == string.Empty ) ||
					 ( category.Type == ItemState.User && tool.CategoryResolved.ToUpper() == category.ToString().ToUpper() )
				   )
				{
					// Runtime skips tools hidden by an MDI merge and merge tools without an
					// underlying tool; design mode lists them all.
					if ( designMode || ( !tool.IsHiddenByMdiMerge && ( !tool.IsMdiMergeTool || null != tool.UnderlyingTool ) ) )
					{	
						// At runtime, only visible tools that are shown in the customizer are listed.
						if ( false == designMode )
						{
							// At runtime a merge tool is judged by its underlying tool.
							ToolBase underlyingTool = null;

							if ( tool.IsMdiMergeTool )
							{
								underlyingTool = tool.UnderlyingTool;
							}
							else
							{
								underlyingTool = tool;
							}

							// It must be shown in the customizer and visible.
							if ( null == underlyingTool || !underlyingTool.SharedProps.ShowInCustomizer ||
								 !underlyingTool.SharedProps.Visible )
							{
								continue;
							}
						}

						// The list stores the tool itself, not the underlying tool.
						item = new ToolListItem( tool );
						lstBox.Items.Add( item );
					}
				}
			}
        }

        /// <summary>
        /// Gets the index of the list item that is defined with either
        /// a custom category defined by a Tool, or a canned category type.
        /// </summary>
        internal static int FindCategoryIndex( ItemState itemType, 
            string category,
            System.Windows.Forms.Control ctrl )
        {
            // The control must be a ComboBox or a ListBox (CheckedListBox included); anything else
            // fails the ListBox cast.
            for ( int i = 0; i < ( ctrl.GetType() == typeof( ComboBox ) ? ( ( ComboBox )ctrl ).Items.Count : ( ( ListBox )ctrl ).Items.Count ); i++ )
            {
                ToolCategoryItem clItem = null;

                if ( ctrl.GetType() == typeof( ComboBox ) )
                    clItem = ( ( ComboBox )ctrl ).Items[ i ] as ToolCategoryItem;
                else
                    clItem = ( ( ListBox )ctrl ).Items[ i ] as ToolCategoryItem;

                if ( null != clItem )
                {
                    // All and Unassigned searches match on item type.
                    if ( itemType == ItemState.All && clItem.Type == ItemState.All )
                        return i;

                    if ( itemType == ItemState.Unassigned && clItem.Type == ItemState.Unassigned )
                        return i;

                    // Any other match is by text, case-insensitively; returns the first match or
                    // -1.
                    if ( clItem.Text.ToUpper().Equals( category.ToUpper() ) )
                        return i;
                }
            }

            return -1;
        }

		/// <summary>
		/// Populates the category combobox or listbox with the categories of the tools.
		/// </summary>
		internal static void PopulateCategories( UltraToolbarsManager tbManager, System.Windows.Forms.Control ctrl, 
            bool includeUnassigned, bool includeAll )
		{
            // Tools are scanned before merged tools.
            ToolCategoryItem catItem = null;
            int index = -1;

            // Starts with the manager's own tools.
            ToolsCollectionBase tscol = tbManager.Tools;

			// Runs once for Tools and once for MergedTools, then stops.
			while ( null != tscol )
			{
				foreach ( ToolBase tool in tscol )
				{
                    ToolBase underlyingTool = null;
                    
					// At runtime a merge tool is judged by its underlying tool.
					if ( tool.IsMdiMergeTool )
					{
						underlyingTool = tool.UnderlyingTool;
					}
			        else
					{
                        underlyingTool = tool;
					}
                    
					// Design mode keeps every tool's category; at runtime the same filters as
					// PopulateCommands apply.
					if ( tbManager.IsDesignMode ||
                         ( null != underlyingTool && underlyingTool.SharedProps.ShowInCustomizer && underlyingTool.SharedProps.Visible &&
                         !tool.IsHiddenByMdiMerge && ( !tool.IsMdiMergeTool || null != tool.UnderlyingTool ) ) )
                    {
                        // Tools without a category add nothing here; Unassigned stands for them.
                        if ( tool.CategoryResolved != string.Empty )
                        {
                            // Each category text is added once, ignoring case.
                            index = CustomizeDialog.FindCategoryIndex( ItemState.User,
                                tool.CategoryResolved, ctrl );

                            if ( index < 0 )
                            {
                                // The first tool's spelling is the one shown.
                                catItem = new ToolCategoryItem( tool.CategoryResolved, ItemState.User );

								if ( ctrl.GetType() == typeof( ComboBox ) )
								{
									( ( ComboBox )ctrl ).Items.Add( catItem );
								}
								else
								{
									( ( ListBox )ctrl ).Items.Add( catItem );
								}
                            }
                        }
                    }
                }

				// The merged tools are processed after the tools of the manager.
				if ( tscol != tbManager.MergedTools )
					tscol = tbManager.MergedTools;
				else
					tscol = null;
            }

            // All is added after the user categories.
            if ( includeAll )
            {
				catItem = new ToolCategoryItem(ResourceStrings.GetString("CustomizeCategoryAllCommands"), ItemState.All );

				if ( ctrl.GetType() == typeof( ComboBox ) )
				{
					( ( ComboBox )ctrl ).Items.Add( catItem );
				}
				else
				{
					( ( ListBox )ctrl ).Items.Add( catItem );
				}
			}

			// Unassigned is added last.
			if ( includeUnassigned )
			{
				catItem = new ToolCategoryItem(ResourceStrings.GetString("CustomizeCategoryUnassigned"), ItemState.Unassigned );

				if ( ctrl.GetType() == typeof( ComboBox ) )
				{
					( ( ComboBox )ctrl ).Items.Add( catItem );
				}
				else
				{
					( ( ListBox )ctrl ).Items.Add( catItem );
				}
			}
        }

		/// <summary>
		/// Fills the command list from the tools and merged tools
		/// </summary>
		internal static void PopulateCommandList( UltraToolbarsManager tbManager, System.Windows.Forms.ListBox list, ToolCategoryItem category, bool designMode )
		{
	        // Own tools first, then merged tools.
	        CustomizeDialog.PopulateCommands( tbManager.Tools, list, category, designMode );
	        CustomizeDialog.PopulateCommands( tbManager.MergedTools, list, category, designMode );
		}	

		#endregion //FillList Statics

		#region DrawCommandItem

		/// <summary>
		/// Draws one list item: an icon column, the caption, an optional editor, the image and, for
		/// popup tools, an arrow.
		/// </summary>
		internal static void DrawCommandItem( UltraToolbarsManager tbManager, System.Windows.Forms.Form frm, object sender, System.Windows.Forms.DrawItemEventArgs e )
		{
			// -1 can be passed when the list has no items.
			if ( e.Index == -1 )
				return;

            // Items that are not ToolListItem are left undrawn.
            ToolListItem toolItem = ( ( ListBox )sender ).Items[e.Index] as ToolListItem;
            if ( null == toolItem )
				return;
                    
			// The tool supplies caption, image and editor.
			ToolBase tool = toolItem.Tool;
     
			// Icon area

			Rectangle rect = e.Bounds;
			// The icon column: in Office2000 style it is 4 plus the small image width, for example
			// 20 for 16-pixel images; other styles add padding, border and image padding.
			if ( tbManager.Style == ToolbarStyle.Office2000 ) 
                rect.Width = 4 + tbManager.ImageSizeSmall.Width;
            else 
                rect.Width = tbManager.Metrics.PaddingAroundMenuitem + tbManager.Metrics.MenuBorderThickness + tbManager.ImageSizeSmall.Width + 2 * tbManager.Metrics.MenuitemImagePaddingLeftRight;

            // Brushes and pens are disposed right after use.
            SolidBrush brush = null;
			Pen pen = null;
			// r is the item bounds, rt is one pixel shorter, and rt1 is the text area right of the
			// icon column.
			Rectangle r = e.Bounds, rt = r, rt1 = r;

            // For a 150-wide item with a 20-pixel column, rt1 starts 20 pixels in and is 130 wide.
            rt.Height -= 1; rt1.X += rect.Width; rt1.Width -= rect.Width;
			rt1.Height -= 1;

			Rectangle r1, r2;
            // Office2000 fills with the control color and highlights only the text area when
            // selected.
            if ( tbManager.Style == ToolbarStyle.Office2000 )
			{
				// The whole item gets the control color first.
				e.Graphics.FillRectangle( SystemBrushes.Control, r );

				if ( ( e.State & DrawItemState.Selected ) == DrawItemState.Selected )
				{
					// Selection highlights the text area, with a focus rectangle 2 pixels inside.
					brush = new SolidBrush( SystemColors.Highlight );
					e.Graphics.FillRectangle( brush, rt1 );
					brush.Dispose();

					r1 = rt1; r1.Inflate( -2, -2 ); r2 = r1; r2.Inflate( -1, -1 );
					ControlPaint.DrawFocusRectangle( e.Graphics, r1, SystemColors.HighlightText, SystemColors.Highlight );
				}
			}
			else
			{
				// Other styles fill the item with the menu back color, then the icon column with
				// its own color.
				brush = new SolidBrush( XPItemColor.MenuDroppedBackColor );
				e.Graphics.FillRectangle( brush, r );
				brush.Dispose();

				brush = new SolidBrush( XPItemColor.MenuIconArea );
				e.Graphics.FillRectangle( brush, rect );
				brush.Dispose();
				
				// draw highlight rectangle
				if ( ( e.State & DrawItemState.Selected ) == DrawItemState.Selected )
				{
					// Selection draws a highlight box inset by the menu item padding on both sides
					// and one pixel vertically.
					rt.X += tbManager.Metrics.PaddingAroundMenuitem; rt.Width -= 2 * tbManager.Metrics.PaddingAroundMenuitem;
                    
					rt.Inflate( 0, -1 );
					brush = new SolidBrush( XPItemColor.HighlightMouseOver );
					e.Graphics.FillRectangle( brush, rt );
					brush.Dispose();
					pen = new Pen( XPItemColor.HighlightBorder );
					e.Graphics.DrawRectangle( pen, rt );
					pen.Dispose();
				}
			}

            // Draw Caption

            AppearanceData appearance = new AppearanceData();
            // Measures sample text to get the line height used to center the caption.
            Size size = tbManager.MeasureTextSize( appearance, frm.Font, "Wg" );
           
            // Half the arrow area is kept free on the right for popup tools.
            int rightSectionPad = tbManager.Metrics.MenuitemArrowAreaWidth / 2;
            // The caption starts after the icon column plus the text padding.
            float x = rect.Right + tbManager.Metrics.MenuitemTextPaddingLeft;
			// Vertically centered: an item 22 high with text 14 high starts 4 pixels down.
			float y = e.Bounds.Y + ( e.Bounds.Height - size.Height ) / 2;
            // Popup tools lose the arrow width.
            float width = ( toolItem.Tool.UnderlyingTool is PopupToolBase ) ? e.Bounds.Width - rightSectionPad : e.Bounds.Width;
            // The caption rectangle is as tall as the item.
            float height = e.Bounds.Height;

			// leave room for an editor
			width = Math.Max( width - 35 , 1);

            // Then 35 more pixels are left for an editor, and the width never drops below 1.
            RectangleF layout = new RectangleF( x, y, width, height );
            // A single line, cut at a word with an ellipsis.
            StringFormat sf = new StringFormat( StringFormatFlags.NoWrap | StringFormatFlags.FitBlackBox );
            sf.Trimming = StringTrimming.EllipsisWord;

            // Ampersands are not drawn as underlines.
            sf.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide;

			// Selected Office2000 items use the highlight text color.
			if ( ( e.State & DrawItemState.Selected ) == DrawItemState.Selected && 
                 tbManager.Style == ToolbarStyle.Office2000 )
			{
				e.Graphics.DrawString( toolItem.ToString(), e.Font, SystemBrushes.HighlightText, layout, sf );
			}
			else
			{
				// All other items use control text.
				e.Graphics.DrawString( toolItem.ToString(), e.Font, SystemBrushes.ControlText, layout, sf );
			}

            // Paint an editor if there is one.
            size = e.Graphics.MeasureString( toolItem.ToString(), e.Font, 10000, sf ).ToSize();

			// An editor is drawn only if more than 15 pixels remain right of the caption.
			if ( null != tool.Editor &&
                ( ( e.Bounds.Right - ( Convert.ToInt32( layout.X ) + size.Width ) ) > 15 ) )
			{
				// The editor needs a dock area control as its element container; without one it is
				// skipped.
				ControlUIElementBase elemContainer = tbManager.GetFirstDockAreaControl();

				if ( null != elemContainer )
				{
					// Gets the editor's element for this tool.
					UIElement elem = tool.Editor.GetEmbeddableElement( elemContainer, tbManager.EmbeddableEditorOwner, tool, null );

					// The editor starts 4 pixels after the text and fills to the right edge.
					Rectangle rectElem = e.Bounds;
					rectElem.X = Convert.ToInt32( layout.X ) + size.Width + 4;
					rectElem.Width = e.Bounds.Right - rectElem.X;
					rectElem.Height -= 1;

					// The element, if any, is drawn in that rectangle.
					if ( null != elem ) 
					{
						elem.Rect = rectElem;
						elem.Draw( e.Graphics, rectElem, false, false );
					}

					// redraw frame after the editor is painted
					if ( ( e.State & DrawItemState.Selected ) == DrawItemState.Selected )
					{
                        // The selection frame is redrawn over the editor.
                        if ( ToolbarStyle.Office2000 == tbManager.Style )
                        {
						    pen = new Pen( XPItemColor.HighlightBorder );
						    e.Graphics.DrawRectangle( pen, rt );
						    pen.Dispose();
                        }
                        else
                        {
							r1 = rt1; r1.Inflate( -2, -2 ); r2 = r1; r2.Inflate( -1, -1 );
							ControlPaint.DrawFocusRectangle( e.Graphics, r1, SystemColors.HighlightText, SystemColors.Highlight );
                        }
					}
				}
			}

			// Draw the tool's image
            AppearancePropFlags flags = AppearancePropFlags.Image;
            // Resolves only the image appearance.
            tool.ResolveAppearanceInternal( false, false, ref appearance, ref flags, false, false, false );

            // No image, no drawing.
            if ( null != appearance.Image )
            {
                // The image may come from the small image list.
                System.Drawing.Image image = appearance.GetImage( tbManager.ImageListSmall );

                if ( null != image )
                {
                    // Color remapping for the image.
                    ImageAttributes imgAttr = new ImageAttributes();
                    // Clears any color key.
                    imgAttr.ClearColorKey();

                    // Adds the manager's color map for the image, if it has one.
                    ColorMap[] colorMaps = tbManager.CreateColorMapArray( appearance.Image, false, DefaultableBoolean.True );
                    if ( null != colorMaps && colorMaps.Length > 0 )
                        imgAttr.SetRemapTable( colorMaps );

                    // Centered in the icon column: a 20-wide column with a 16-pixel image puts it
                    // 2 pixels in.
                    Rectangle rectImage = new Rectangle( rect.X + ( rect.Width - tbManager.ImageSizeSmall.Width ) / 2,
                        rect.Y + (rect.Height - tbManager.ImageSizeSmall.Height ) / 2,
                        tbManager.ImageSizeSmall.Width, tbManager.ImageSizeSmall.Height );

                    // Selected Office2000 items get a raised border one pixel around the image.
                    if ( ( ( e.State & DrawItemState.Selected ) == DrawItemState.Selected ) &&
                         ( ToolbarStyle.Office2000 == tbManager.Style ) )
                    {
                        rectImage.Inflate( 1, 1 );
                        // The rectangle is shrunk back before the image is drawn.
                        ControlPaint.DrawBorder3D( e.Graphics, rectImage, System.Windows.Forms.Border3DStyle.RaisedOuter, System.Windows.Forms.Border3DSide.All );
                        rectImage.Inflate( -1, -1 );
                    }

                    // Drawing uses the remap; if it throws, it is retried once after clearing the
                    // color key.
                    try
                    {
                        e.Graphics.DrawImage( image, rectImage, 0, 0, rectImage.Width, rectImage.Height, GraphicsUnit.Pixel, imgAttr );
                    }
                    catch
                    {
                        // Retry with the color key cleared.
                        imgAttr.ClearColorKey();
                        e.Graphics.DrawImage( image, rectImage, 0, 0, rectImage.Width, rectImage.Height, GraphicsUnit.Pixel, imgAttr );
                    }
                }
            }

            // paint a popup arrow if it's a popuptool
            if ( toolItem.Tool.UnderlyingTool is PopupToolBase )
            {
				// Popup tools get a right arrow in the reserved area on the right.
				System.Drawing.Image arrowImage = tbManager.GetArrowImage( ArrowUIElement.ArrowOrientation.Right, ArrowUIElement.ArrowSize.Medium );

                // The arrow is recolored when drawn.
                ImageAttributes imgAttr = new ImageAttributes();
				
				// The arrow color follows the text color.
				Color colorMask = Color.Empty;

                if ( ( ( e.State & DrawItemState.Selected ) == DrawItemState.Selected ) && 
                    ( ToolbarStyle.Office2000 == tbManager.Style ) )
                    colorMask = SystemColors.HighlightText;
                else
                    colorMask = SystemColors.ControlText;

                // Magenta pixels in the arrow become the chosen color.
                if ( colorMask != Color.Magenta )
				{
					ColorMap[] maps = new ColorMap[1];
					maps[ 0 ] = new ColorMap();
					maps[ 0 ].NewColor = colorMask;
					maps[ 0 ].OldColor = Color.Magenta;

					imgAttr.SetRemapTable( maps );
				}
					
				// Placed in the right pad and centered vertically.
				Rectangle arrowRect = r;
				arrowRect.X = r.Right - rightSectionPad;
				arrowRect.Width = rightSectionPad;
				arrowRect.Y = arrowRect.Y + (arrowRect.Height - arrowImage.Size.Height) / 2;
				arrowRect.Height = arrowImage.Size.Height;

				// Draws the arrow with the remap.
				e.Graphics.DrawImage( arrowImage, arrowRect, 0, 0, arrowRect.Width, arrowRect.Height,
					GraphicsUnit.Pixel, imgAttr );

                // The popup tool decides the arrow style.
                PopupToolBase underlying = toolItem.Tool.PopupTool;
                    
				if ( null != underlying && underlying.DropDownArrowStyleResolved == DropDownArrowStyle.Segmented )
				{
					// Office2000 draws one line, highlight-colored when selected.
					if ( ToolbarStyle.Office2000 == tbManager.Style )
					{
						Color penColor = Color.Empty;
						if ( ( e.State & DrawItemState.Selected ) == DrawItemState.Selected )
						{
							penColor = XPItemColor.HighlightBorder;
						}
						else
						{
							penColor = SystemColors.ControlDark;
						}

						pen = new Pen( penColor );
						e.Graphics.DrawLine( pen, arrowRect.Left - 8, rect.Top + 1,
							arrowRect.Left - 8, rect.Bottom - 2);

						pen.Dispose();
					}
					else
					{
						// Other styles draw a dark line with a light line beside it.
						Color topLine = Color.Empty;
						Color bottomLine = Color.Empty;

						topLine = SystemColors.ControlLightLight;
						bottomLine = SystemColors.ControlDark;

						// Dark line first.
						pen = new Pen( bottomLine );
						e.Graphics.DrawLine( pen, arrowRect.Left - 9, rect.Top,
							arrowRect.Left - 9, rect.Bottom - 2 );

						// Then the light line one pixel to the right.
						pen.Color = topLine;
						e.Graphics.DrawLine( pen, arrowRect.Left - 8, rect.Top,
							arrowRect.Left - 8, rect.Bottom - 2 );

						// The pen is disposed once both lines are drawn.
						pen.Dispose();
					}
				}
            }
		}

		#endregion //DrawCommandItem

		#region MeasureCommandItem

		/// <summary>
		/// Item height is the larger of the small image height and the text height, plus top and
		/// bottom padding, borders and one pixel.
		/// </summary>
		internal static void MeasureCommandItem( UltraToolbarsManager tbManager, System.Windows.Forms.Form frm, object sender, System.Windows.Forms.MeasureItemEventArgs e )
		{
			// Measures sample text for the line height.
			Size size = tbManager.MeasureTextSize( default( AppearanceData ), frm.Font, "Wg" );
			// For example, with a 16-pixel image, 14-pixel text, padding 2 and border 1, this
			// gives 16 + 4 + 2 = 22, then 23 with the extra pixel.
			e.ItemHeight = Math.Max( tbManager.ImageSizeSmall.Height, size.Height ) +
				2 * tbManager.Metrics.MenuitemPaddingTopBottom + 2*tbManager.Metrics.MenuItemBorderThickness;
			// add 1 pixel bottom border
			e.ItemHeight += 1;
		}

		#endregion //MeasureCommandItem

		#endregion //code
	}

	#endregion //CustomizeDialog
}
