/*
 * Holds the manager's shared state, its public events and the dispatcher that raises them. Event
 * handlers are stored in the component's Events list under per-event keys, and each On* method
 * reads its delegate back from that list and invokes it. RaiseToolbarEvent is the entry point. It
 * extracts the tool from tool-bearing arguments, drops special and MDI merge tools, and forwards
 * events for tools of the active MDI child manager to that manager. It then checks that the event
 * is enabled and defined, brackets the call with in-progress counters, and dispatches to the
 * matching On* method. DirtyChildElements and the designer transaction handler push layout
 * refreshes out to dock areas, floating windows and popup controls.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Provides a container for all Toolbars, PopupMenuTools, and PopupControlContainerTools that are active in your
	/// application.
	/// </summary>
	[DefaultProperty( "DockWithinContainer" )]
	[ToolboxItemFilter( "System.Windows.Forms",
		ToolboxItemFilterType.Allow )]
	[Designer( typeof( UltraToolbarsManagerDesigner ) )]
	[ToolboxBitmap( typeof( UltraToolbarsManager ) )]
	[DefaultEvent( "ToolClick" )]
	[ProvideProperty( "ContextMenuUltra", typeof( Control ) )]
	[LicenseProvider( typeof( Infragistics.Shared.UltraLicenseProvider ) )]
	[ToolbarsLicense( "UltraToolbarsManager" )]
	public partial class UltraToolbarsManager :

	UltraComponentControlManagerBase,
	Infragistics.Shared.IUltraLicensedComponent,

	ISupportInitialize,
	IToolsCollectionOwner,

	IExtenderProvider,

	IMessageFilter,
	IImageListProvider

	{	
		#region Private Vars

		/// <summary>
		/// Starts as Normal; the window state is kept here as a plain field with no other
		/// initialisation step.
		/// </summary>
		private System.Windows.Forms.FormWindowState			formWindowState = System.Windows.Forms.FormWindowState.Normal;

		private IntPtr					ownerFormMenuHandle  = IntPtr.Zero;
		private int					captionTextHeight	= 0;
		
		/// <summary>
		/// Starts null and is returned unchanged by the explicit IUltraLicensedComponent.License
		/// property, so that property yields null until something assigns this field.
		/// </summary>
		private UltraLicense license = null;

		/// <summary>
		/// Both image arrays start empty rather than null, so reading Length or enumerating them
		/// works before any image has been loaded.
		/// </summary>
		private System.Drawing.Image[]				images		= new System.Drawing.Image[ 0 ];
		private Stream[]				imageStreams    = new System.IO.Stream[ 0 ];

		private Hashtable contextMenuUltras;

		private bool					showContextMenuAtControlCenter;
		private bool					initializing;
		private bool					designerEventsHooked;
		private bool					lockToolbars;
		private bool					showQuickCustomizeButton;
		private bool					showShortcutsInToolTips;
		private bool					showToolTips;
		private bool					useLargeImagesOnMenu;
		private bool					useLargeImagesOnToolbar;
		private bool					customizing;
		private bool					restoringFloatingToolbars;
		private bool					hideNonRecentlyUsedItems;
		private bool					allowToolbarCaptureRelease;
		private bool					alwaysShowFullMenus;
		private bool					immediateToolTipDisplayMode;
		private bool					showFontNamesInFont;
		private bool					messageFilterAdded;
		private bool					auxiliaryFlag;
		private bool					menuAnimationEnabled;
		private bool					keyDownForwarded;
		private bool					isTooltipVisible;
		private bool					hideToolbars;
		private bool					processingSysCommand;
		private bool					toolbarsHidden;
		private bool					mdiMergeable;
		private bool					hasParentManager;
		private bool					loading;
		private bool					leftButtonDownOnMenuItem;

		private System.Windows.Forms.Timer			floatingToolbarFadeTimer;
		private DefaultableBoolean			showMenuShadows;

		private int					floatingToolbarFadeDelay;
		private int					showFullMenusDelay;
		private int					settingsSequence;

		private System.Drawing.Size		imageSizeLarge;
		private System.Drawing.Size		imageSizeSmall;

		/// <summary>
		/// Starts null; no container is created for it in this part of the class.
		/// </summary>
		private IContainer				components = null;

		private AppearanceHolder appearanceHolder = null;

		private AppearancesCollection			appearances;

		private UltraToolbarsManager.EditorOwner	embeddableEditorOwner;
		
		// The eventing frame work of this component.
		//
		private ToolbarsEventManager   eventHandlerManager;

		private RootToolsCollection			rootTools;
		private MergedToolsCollection			mergedTools;
		private ToolbarsCollection			toolbarList;
		private ToolBase				hoveredTool;
		private UltraToolbar				toolbarBeingDragged;
		private UltraToolbar				toolbarWithCapture;
		private System.Drawing.Point			dragStartPoint;
		private System.Drawing.Point			dragCurrentPoint;
		private System.Drawing.Point			dragOffset;
		private System.Drawing.Point			lastDragPosition;
		private bool					isAutoSizing;
		private bool					isDockedDrag;
		private bool					hasDragMoved;
		private FloatingToolbarWindowBase		floatingWindow;
		private OptionSetsCollection			optionSets;
		/// <summary>
		/// When null, HandleDesignerTransactionClosed and DirtyChildElements return immediately
		/// without touching dock areas, floating windows or popups.
		/// </summary>
		private System.Windows.Forms.Control		hostControl;
		/// <summary>
		/// May be null; DirtyChildElements checks for null before enumerating it and treats each
		/// entry as a FloatingToolbarWindowBase.
		/// </summary>
		private ArrayList				floatingWindows;
		private ArrayList				popupControls;
		/// <summary>
		/// DirtyChildElements indexes slots 0 through 3, so this array must have at least four
		/// entries once a host control is set; individual slots may be null and are then skipped.
		/// </summary>
		private UltraToolbarsDockArea[]			dockAreas;
		private ArrayList				pendingControls;
		private MenuSettings				menuOptions;
		private ToolbarSettings				toolbarOptions;
		private ToolbarStyle				toolbarStyle;
		private ToolBase				activeTool;
		private ToolBase				customizedTool;
		private MenuItemBase				layoutCache;
		private ToolbarDragState			toolbarListMenuAgent;
		private EditorWithText				textEditor;
		private EditorWithCombo				comboEditor;
		private FontNameEditor				fontNameEditor;
		private System.Windows.Forms.ImageList		imageListSmall;
		private System.Windows.Forms.ImageList		imageListLarge;
		private MenuAnimationStyle			menuAnimationStyle;
		private System.Drawing.Color			imageTransparentColor;
		private PopupControlCoordinator			popupManager;
		private ToolbarLayoutMetrics			metrics;
		private UltraToolbarsManager			parentManager;
		private UltraToolbarsManager			activeMdiChildManager;
		private UltraToolbarsManager			newMdiChildInitializing;
		private UltraToolbarsManager.MdiSysCommandWindow	mdiSysCommandWindow;
		private ToolTip					toolTip;
		private System.Windows.Forms.Timer		toolTipDisplayModeDelayTimer;
		private System.Windows.Forms.Form		mdiParentForm;
		private System.Random				random;
		private TearawayToolBase			tearawayTool;
		private SystemMenuHandler			systemMenu;
		private System.Drawing.Image			mdiChildIcon;
		private System.IO.Stream			mdiChildIconStream;
		private System.Drawing.Point			tearawayStartPoint;
		private System.Drawing.Point			tearawayOffset;
		private System.Drawing.Rectangle		dropBounds;
		private bool					isCaptured;
		private UltraToolbar				toolbarWithCaptureBeforeTearaway;
		private DelayTimerHolder			dropdownCloseupManager;
		private CustomizeDialog				customizeDialog;
		private System.Windows.Forms.Cursor		copyCursor;
		private System.Windows.Forms.Cursor		moveCursor;
		private System.Windows.Forms.Cursor		noDropCursor;
		private System.Windows.Forms.Cursor		resizeCursorEW;
		private System.Windows.Forms.Cursor		resizeCursorNS;
		private ToolBase				draggedTool;
		private System.Drawing.Point			clickPoint;
		private bool					toolDragWithinThreshold;
		private DragState				toolDragPointInfo;
		private ToolBase				toolBeingResized;
		private System.Drawing.Rectangle		clientBounds;
		private System.Drawing.Rectangle		workingBounds;
		private ToolOptions				resizeEdge;
		private bool					customizeDialogHasCapture;
		private ArrayList				cachedToolsList;
		private int					cachedToolsVersion;
		private bool					transactionClosedHooked;
		private System.Drawing.Font			menuFont;
		private Microsoft.Win32.UserPreferenceChangedEventHandler	userPreferenceChangedHandler;
		private System.Windows.Forms.Form		parentForm;
		private bool					hookContainerEventsOnLoad;
		private int					dockRowPosition;
		private bool					hasHostControl;
		private bool					designInitialized;
		private bool					hasToolbarsInDesign;
		private bool					hasToolsInDesign;
		private bool					hasOptionSetsInDesign;
		private bool					hostLoaded;

		private Infragistics.Shared.SubObjectPropChangeEventHandler	subObjectChangedHandler;
		private Infragistics.Shared.SubObjectPropChangeEventHandler	childToolbarHandler;

		#endregion Private Vars

		#region Events

		/// <summary>
		/// Static, so a single handler list and a single hook instance are shared by every manager
		/// in the process, not kept per instance.
		/// </summary>
		internal static event UltraToolbarsManager.MouseHookEventHandler MouseHook
		{
			add
			{
				// Both accessors lock on the same type object, so adding and removing handlers and
				// installing or uninstalling the hook cannot interleave across threads.
				lock ( typeof( DropDownManager ) )
				{
					if ( mouseHookHandler == null )
						mouseHookHandler = value;
					else
						mouseHookHandler += value;

					// The hook object is created lazily on the first subscription and then kept;
					// Install is called on every add, not only the first.
					if ( mouseHook == null )
						mouseHook = new UltraToolbarsManager.ThreadMouseHook( );

					mouseHook.Install( );
				}
			}
			remove
			{
				lock ( typeof( DropDownManager ) )
				{
					if ( mouseHookHandler != null )
						mouseHookHandler -= value;

					// The hook is uninstalled only when the last handler has been removed; the
					// hook object itself is kept for a later add to reinstall.
					if ( mouseHookHandler == null && mouseHook != null )
						mouseHook.Uninstall( );
				}
			}
		}

		/// <summary>
		/// Occurs after a component has been reset
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterComponentReset")]
		public event EventHandler AfterComponentReset
		{
			// Like every public event below, the handler is kept in the component's Events list
			// under a static key, and the matching On* method fetches it by that same key.
			// Renaming or reusing a key here without changing the On* method would silently
			// disconnect subscribers.
			add {this.Events.AddHandler(AfterComponentResetEventKey, value);}
			remove {this.Events.RemoveHandler(AfterComponentResetEventKey, value);}
		}

		/// <summary>
		/// Occurs after the customize dialog has been closed
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterCustomizeDialogClosed")]
		public event EventHandler AfterCustomizeDialogClosed
		{
			add {this.Events.AddHandler(AfterCustomizeDialogClosedEventKey, value);}
			remove {this.Events.RemoveHandler(AfterCustomizeDialogClosedEventKey, value);}
		}

		/// <summary>
		/// Occurs after a tool has been activated
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolActivate")]
		public event ToolEventHandler AfterToolActivate
		{
			add {this.Events.AddHandler(AfterToolActivateEventKey, value);}
			remove {this.Events.RemoveHandler(AfterToolActivateEventKey, value);}
		}

		/// <summary>
		/// Occurs after the dropdown list for a tool has closed up
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolCloseup")]
		public event ToolDropdownEventHandler AfterToolCloseup
		{
			add {this.Events.AddHandler(AfterToolCloseupEventKey, value);}
			remove {this.Events.RemoveHandler(AfterToolCloseupEventKey, value);}
		}

		/// <summary>
		/// Occurs after a tool has been deactivated
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolDeactivate")]
		public event ToolEventHandler AfterToolDeactivate
		{
			add {this.Events.AddHandler(AfterToolDeactivateEventKey, value);}
			remove {this.Events.RemoveHandler(AfterToolDeactivateEventKey, value);}
		}

		/// <summary>
		/// Occurs after the dropdown list for a tool is displayed
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolDropdown")]
		public event ToolDropdownEventHandler AfterToolDropdown
		{
			add {this.Events.AddHandler(AfterToolDropdownEventKey, value);}
			remove {this.Events.RemoveHandler(AfterToolDropdownEventKey, value);}
		}

		/// <summary>
		/// Occurs after a toolbar has been reset
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolbarReset")]
		public event ToolbarEventHandler AfterToolbarReset
		{
			add {this.Events.AddHandler(AfterToolbarResetEventKey, value);}
			remove {this.Events.RemoveHandler(AfterToolbarResetEventKey, value);}
		}

		/// <summary>
		/// Occurs before a component is reset
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_BeforeComponentReset")]
		public event CancelEventHandler BeforeComponentReset
		{
			add {this.Events.AddHandler(BeforeComponentResetEventKey, value);}
			remove {this.Events.RemoveHandler(BeforeComponentResetEventKey, value);}
		}

		/// <summary>
		/// Occurs before the customize dialog is displayed
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_BeforeDisplayCustomizeDialog")]
		public event BeforeDisplayCustomizeDialogEventHandler BeforeDisplayCustomizeDialog
		{
			add {this.Events.AddHandler(BeforeDisplayCustomizeDialogEventKey, value);}
			remove {this.Events.RemoveHandler(BeforeDisplayCustomizeDialogEventKey, value);}
		}

		/// <summary>
		/// Occurs before the more dialog is displayed
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_BeforeDisplayMoreItemsDialog")]
		public event CancelableToolEventHandler BeforeDisplayMoreItemsDialog
		{
			add {this.Events.AddHandler(BeforeDisplayMoreItemsDialogEventKey, value);}
			remove {this.Events.RemoveHandler(BeforeDisplayMoreItemsDialogEventKey, value);}
		}

		/// <summary>
		/// Occurs before a tool is activated
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_BeforeToolActivate")]
		public event CancelableToolEventHandler BeforeToolActivate
		{
			add {this.Events.AddHandler(BeforeToolActivateEventKey, value);}
			remove {this.Events.RemoveHandler(BeforeToolActivateEventKey, value);}
		}
		
		/// <summary>
		/// Occurs before displaying the list of all available toolbars.
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_BeforeToolbarListDropdown")]
		public event BeforeToolbarListDropdownEventHandler BeforeToolbarListDropdown
		{
			add {this.Events.AddHandler(BeforeToolbarListDropdownEventKey, value);}
			remove {this.Events.RemoveHandler(BeforeToolbarListDropdownEventKey, value);}
		}
		
		/// <summary>
		/// Occurs when a toolbar is about to be reset.
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_BeforeToolbarReset")]
		public event CancelableToolbarEventHandler BeforeToolbarReset
		{
			add {this.Events.AddHandler(BeforeToolbarResetEventKey, value);}
			remove {this.Events.RemoveHandler(BeforeToolbarResetEventKey, value);}
		}

		/// <summary>
		/// Occurs before displaying the dropdown list for a tool
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_BeforeToolDropdown")]
		public event BeforeToolDropdownEventHandler BeforeToolDropdown
		{
			add {this.Events.AddHandler(BeforeToolDropdownEventKey, value);}
			remove {this.Events.RemoveHandler(BeforeToolDropdownEventKey, value);}
		}

		/// <summary>
		/// Occurs when a tearaway toolbar is created
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_TearawayToolbarCreated")]
		public event TearawayToolbarCreatedEventHandler TearawayToolbarCreated
		{
			add {this.Events.AddHandler(TearawayToolbarCreatedEventKey, value);}
			remove {this.Events.RemoveHandler(TearawayToolbarCreatedEventKey, value);}
		}
		
		/// <summary>
		/// Occurs after a toolbar has been modified via the customization UI
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_ToolbarModified")]
		public event ToolbarModifiedEventHandler ToolbarModified
		{
			add {this.Events.AddHandler(ToolbarModifiedEventKey, value);}
			remove {this.Events.RemoveHandler(ToolbarModifiedEventKey, value);}
		}

		/// <summary>
		/// Occurs when a tool is clicked
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_ToolClick")]
		public event ToolClickEventHandler ToolClick
		{
			add {this.Events.AddHandler(ToolClickEventKey, value);}
			remove {this.Events.RemoveHandler(ToolClickEventKey, value);}
		}
	
		/// <summary>
		/// Occurs when a tool is double-clicked
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_ToolDoubleClick")]
		public event ToolEventHandler ToolDoubleClick
		{
			add {this.Events.AddHandler(ToolDoubleClickEventKey, value);}
			remove {this.Events.RemoveHandler(ToolDoubleClickEventKey, value);}
		}

		/// <summary>
		/// Occurs when a tool has keyboard focus and a key is pressed
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_ToolKeyDown")]
		public event ToolKeyEventHandler ToolKeyDown
		{
			add {this.Events.AddHandler(ToolKeyDownEventKey, value);}
			remove {this.Events.RemoveHandler(ToolKeyDownEventKey, value);}
		}

		/// <summary>
		/// Occurs when a tool has input focus and a key is pressed and released
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_ToolKeyPress")]
		public event ToolKeyPressEventHandler ToolKeyPress
		{
			add {this.Events.AddHandler(ToolKeyPressEventKey, value);}
			remove {this.Events.RemoveHandler(ToolKeyPressEventKey, value);}
		}

		/// <summary>
		/// Occurs when a tool has input focus and a key is released
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_ToolKeyUp")]
		public event ToolKeyEventHandler ToolKeyUp
		{
			add {this.Events.AddHandler(ToolKeyUpEventKey, value);}
			remove {this.Events.RemoveHandler(ToolKeyUpEventKey, value);}
		}

		/// <summary>
		/// Occurs when the value of a tool changes
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_E_ToolValueChanged")]
		public event ToolEventHandler ToolValueChanged
		{
			add {this.Events.AddHandler(ToolValueChangedEventKey, value);}
			remove {this.Events.RemoveHandler(ToolValueChangedEventKey, value);}
		}

		#endregion Events

		#region Properties

		#region Public

		/// <summary>
		/// Design-time About entry.
		/// </summary>
		[LocalizedCategory("LC_Design")]
		[DesignOnly( true )]
		[Editor( typeof( AboutDialogEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[ParenthesizePropertyName( true )]
		[LocalizedDescription("LD_UltraToolbarsManager_P_About")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public object About
		{
			// Always returns null; the attributes only attach a design-time editor to the entry
			// and hide it from serialization and code browsing.
			get { return null; }
		}

		#endregion Public

		#region Private

		/// <summary>
		/// Returns the license object associated with the component
		/// </summary>
		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get
			{
				// Returns the stored license object as is, which is null until the field is
				// assigned.
				return this.license;
			}
		}

		#endregion Private

		#endregion PublicProperties

		#region Methods
		
		#region Private

		/// <summary>
		/// Central dispatcher for all events. Tool events for tools of another manager are rerouted
		/// or dropped. Event ids that are disabled or not defined in ToolbarEventIds are ignored.
		/// An in-progress counter is held per event id while the handler runs. A quick-customize
		/// popup that was open at a ToolClick is deactivated afterwards, whether or not the handler
		/// ran.
		/// </summary>
		internal void RaiseToolbarEvent( ToolbarEventIds eventId, EventArgs args )
		{
            // Captured before the try so the outer finally can still reach it after any early
            // return or exception below.
            PopupToolBase tmpPopup = null;

            // Only a ToolClick looks for an open quick-customize popup on the toolbar holding
            // capture; every other event id leaves tmpPopup null, and the finally block then does
            // nothing.
            if (eventId == ToolbarEventIds.ToolClick)
            {
                if (this.ToolbarWithCapture != null && this.ToolbarWithCapture.QuickCustomizeTool.IsOpen)
                {
                    tmpPopup = this.ToolbarWithCapture.QuickCustomizeTool;
                }
            }
            
            try
			{				
                
                // The tool is taken from whichever of the four tool-bearing argument types
                // matches. Any other argument type, such as ToolbarEventArgs, CancelEventArgs or
                // plain EventArgs, marks the event as not tool-related, and it skips the ownership
                // checks.
                ToolBase tool = null;
				bool relevantEvent = true;

				if ( args is CancelableToolEventArgs)
					tool = ((CancelableToolEventArgs)args).Tool;
				else if ( args is ToolEventArgs  )
					tool = ((ToolEventArgs)args).Tool;
				else if ( args is ToolKeyEventArgs  )
					tool = ((ToolKeyEventArgs)args).Tool;
				else if ( args is ToolKeyPressEventArgs  )
					tool = ((ToolKeyPressEventArgs)args).Tool;
				else
					relevantEvent = false;

				if ( relevantEvent )
				{
					// A tool event with a null tool, or one for a special tool, is dropped
					// silently. Because this return sits inside the try, the finally still
					// deactivates any captured popup.
					if ( tool == null || tool.IsSpecialTool )
						return;

					// if we're dealing with an MdiChildMerge tool then skip.
					if ( tool.IsMdiMergeTool )
						return;

					// Events for a tool owned by another manager are passed to that manager only
					// when it is this manager's active MDI child manager. Otherwise they are
					// discarded. After a forward, this manager's own handlers never fire. The
					// other manager applies its own enabled check and raises its own subscribers.
					if ( tool.ToolbarsManager != this )
					{
						if ( this.ActiveMdiChildManager != tool.ToolbarsManager )
							return;

						tool.ToolbarsManager.RaiseToolbarEvent( eventId, args );
						return;	
					}
				}			

				// Events disabled through the event manager are suppressed here, before the
				// in-progress counter is touched.
				if ( !this.EventManager.IsEnabled( eventId ) )
					return;			

				// Make sure we aren't trying to fire a non-existent event
				if ( !Enum.IsDefined(typeof( ToolbarEventIds ), eventId ) )
					return;

				// The counter is raised before dispatch and lowered in the finally below, so it
				// stays balanced even when a subscriber throws. It also stays balanced for a
				// defined id that no case in the switch handles.
				this.EventManager.IncrementInProgress( eventId );

				try
				{
					// Each case casts args with 'as'. A mismatched argument type therefore arrives
					// as null and the On* method throws ArgumentException. For example, a
					// ToolClick raised with a plain ToolEventArgs instead of ToolClickEventArgs
					// casts to null and throws.
					switch ( eventId )
					{            
						case ToolbarEventIds.AfterComponentReset:
							this.OnAfterComponentReset( args );
							break;
						case ToolbarEventIds.AfterCustomizeDialogClosed:
							this.OnAfterCustomizeDialogClosed( args );
							break;
						case ToolbarEventIds.AfterToolActivate:
							this.OnAfterToolActivate( args as ToolEventArgs );
							break;
						case ToolbarEventIds.AfterToolDeactivate:
							this.OnAfterToolDeactivate( args as ToolEventArgs );
							break;
						case ToolbarEventIds.AfterToolbarReset:
							this.OnAfterToolbarReset( args as ToolbarEventArgs );
							break;
						case ToolbarEventIds.AfterToolCloseup:
							this.OnAfterToolCloseup( args as ToolDropdownEventArgs );
							break;
						case ToolbarEventIds.AfterToolDropdown:
							this.OnAfterToolDropdown( args as ToolDropdownEventArgs );
							break;
						case ToolbarEventIds.BeforeComponentReset:
							this.OnBeforeComponentReset( args as CancelEventArgs );
							break;
						case ToolbarEventIds.BeforeDisplayCustomizeDialog:
							this.OnBeforeDisplayCustomizeDialog( args as BeforeDisplayCustomizeDialogEventArgs );
							break;
						case ToolbarEventIds.BeforeDisplayMoreItemsDialog:
							this.OnBeforeDisplayMoreItemsDialog( args as CancelableToolEventArgs );
							break;
						case ToolbarEventIds.BeforeToolActivate:
							this.OnBeforeToolActivate( args as CancelableToolEventArgs );
							break;
						case ToolbarEventIds.BeforeToolbarListDropdown:
							this.OnBeforeToolbarListDropdown( args as BeforeToolbarListDropdownEventArgs );
							break;
						case ToolbarEventIds.BeforeToolbarReset:
							this.OnBeforeToolbarReset( args as CancelableToolbarEventArgs );
							break;
						case ToolbarEventIds.BeforeToolDropdown:
							this.OnBeforeToolDropdown( args as BeforeToolDropdownEventArgs );
							break;
						// Mouse enter and leave are not raised through this class's own events;
						// they go to the base class handlers with the args cast to
						// UIElementEventArgs.
						case ToolbarEventIds.MouseEnterElement:
							base.OnMouseEnterElement( args as UIElementEventArgs );
							break;
						case ToolbarEventIds.MouseLeaveElement:
							base.OnMouseLeaveElement( args as UIElementEventArgs );
							break;
						case ToolbarEventIds.TearawayToolbarCreated:
							this.OnTearawayToolbarCreated( args as TearawayToolbarCreatedEventArgs );
							break;
						case ToolbarEventIds.ToolbarModified:
							this.OnToolbarModified( args as ToolbarModifiedEventArgs );
							break;
						case ToolbarEventIds.ToolClick:
							this.OnToolClick( args as ToolClickEventArgs );
							break;
						case ToolbarEventIds.ToolDoubleClick:
							this.OnToolDoubleClick( args as ToolEventArgs );
							break;
						case ToolbarEventIds.ToolKeyDown:
							this.OnToolKeyDown( args as ToolKeyEventArgs );
							break;
						case ToolbarEventIds.ToolKeyPress:
							this.OnToolKeyPress( args as ToolKeyPressEventArgs );
							break;
						case ToolbarEventIds.ToolKeyUp:
							this.OnToolKeyUp( args as ToolKeyEventArgs );
							break;
						case ToolbarEventIds.ToolValueChanged:
							this.OnToolValueChanged( args as ToolEventArgs );
							break;
					} // end of switch
				}
				finally
				{
					this.EventManager.DecrementInProgress( eventId );
				} 
            }
            finally
            {
                // Runs whether dispatch completed, returned early or threw. A popup that was open
                // when the ToolClick started has its menu agent deactivated, unless the popup was
                // disposed meanwhile or has no agent.
                if (tmpPopup != null)
                {
                    if (!tmpPopup.Disposed && tmpPopup.MenuAgent != null)
                    {
                        tmpPopup.MenuAgent.DeactivateAgent(false);
                    }
                }
            }
			
        
		}

		/// <summary>
		/// Raises the <see cref="AfterComponentReset"/> event.
		/// </summary>
		protected virtual void OnAfterComponentReset( EventArgs e )
		{
			// A null argument raises ArgumentException with a resource message rather than
			// ArgumentNullException. With no subscribers the lookup yields null and nothing is
			// invoked. Every On* method below follows this same check, fetch and invoke pattern,
			// and an override that skips the base call keeps subscribers from running.
			if ( e == null )
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_95"));

			EventHandler eventHandler = (EventHandler)this.Events[UltraToolbarsManager.AfterComponentResetEventKey];

			if (eventHandler != null)
				eventHandler(this ,e);
		}

		/// <summary>
		/// Raises the <see cref="AfterCustomizeDialogClosed"/> event.
		/// </summary>
		protected virtual void OnAfterCustomizeDialogClosed( EventArgs e )
		{
			// Same null check and lookup as the other On* methods; the event carries plain
			// EventArgs, so subscribers get no data beyond the sender.
			if ( e == null )
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_95"));

			EventHandler eventHandler = (EventHandler)this.Events[UltraToolbarsManager.AfterCustomizeDialogClosedEventKey];

			if (eventHandler != null)
				eventHandler(this ,e);
		}

		/// <summary>
		/// Raises the <see cref="AfterToolActivate"/> event.
		/// </summary>
		protected virtual void OnAfterToolActivate( ToolEventArgs e )
		{
			// The ToolEventArgs reach this method only after RaiseToolbarEvent has confirmed the
			// tool is non-null, not special, and owned by this manager.
			if ( e == null )
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_95"));
		
			ToolEventHandler eventHandler = (ToolEventHandler)this.Events[UltraToolbarsManager.AfterToolActivateEventKey];

			if (eventHandler != null)
				eventHandler(this, e);
		}

		/// <summary>
		/// Raises the <see cref="AfterToolCloseup"/> event.
		/// </summary>
		protected virtual void OnAfterToolCloseup( ToolDropdownEventArgs e )
		{
			// The args must be ToolDropdownEventArgs; RaiseToolbarEvent passes them through an
			// 'as' cast, so another type arrives here as null and throws.
			if ( e == null )
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_95"));

			ToolDropdownEventHandler eventHandler = (ToolDropdownEventHandler)this.Events[UltraToolbarsManager.AfterToolCloseupEventKey];

			if (eventHandler != null)
				eventHandler(this ,e);
		}

		/// <summary>
		/// Raises the <see cref="AfterToolDeactivate"/> event.
		/// </summary>
		protected virtual void OnAfterToolDeactivate( ToolEventArgs e )
		{
			// Same pattern as OnAfterToolActivate; this event is also subject to the tool
			// ownership and MDI forwarding rules in RaiseToolbarEvent.
			if ( e == null )
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_95"));

			ToolEventHandler eventHandler = (ToolEventHandler)this.Events[UltraToolbarsManager.AfterToolDeactivateEventKey];

			if (eventHandler != null)
				eventHandler(this ,e);
		}

		/// <summary>
		/// Raises the <see cref="AfterToolDropdown"/> event.
		/// </summary>
		protected virtual void OnAfterToolDropdown( ToolDropdownEventArgs e )
		{
			// The same ToolDropdownEventArgs shape as the closeup event, fetched under its own
			// key.
			if ( e == null )
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_95"));

			ToolDropdownEventHandler eventHandler = (ToolDropdownEventHandler)this.Events[UltraToolbarsManager.AfterToolDropdownEventKey];

			if (eventHandler != null)
				eventHandler(this ,e);
		}

		/// <summary>
		/// Raises the <see cref="AfterToolbarReset"/> event.
		/// </summary>
		protected virtual void OnAfterToolbarReset( ToolbarEventArgs e )
		{
			// ToolbarEventArgs is not one of the tool-bearing types checked in RaiseToolbarEvent,
			// so this event never goes through the tool ownership or MDI forwarding checks.
			if ( e == null )
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_95"));

			ToolbarEventHandler eventHandler = (ToolbarEventHandler)this.Events[UltraToolbarsManager.AfterToolbarResetEventKey];

			if (eventHandler != null)
				eventHandler(this ,e);
		}

		/// <summary>
		/// Raises the <see cref="BeforeComponentReset"/> event.
		/// </summary>
		protected virtual void OnBeforeComponentReset( CancelEventArgs e )
		{
			// Subscribers receive the caller's CancelEventArgs instance, so a Cancel value set by
			// any handler stays on that object for the caller to read after this returns.
			if ( e == null )
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_95"));

			CancelEventHandler eventHandler = (CancelEventHandler)this.Events[UltraToolbarsManager.BeforeComponentResetEventKey];

			if (eventHandler != null)
				eventHandler(this ,e);
		}

		/// <summary>
		/// Raises the <see cref="BeforeDisplayCustomizeDialog"/> event.
		/// </summary>
		protected virtual void OnBeforeDisplayCustomizeDialog( BeforeDisplayCustomizeDialogEventArgs e )
		{
			// The args object is passed straight to subscribers, so any changes they make are
			// visible to the caller once RaiseToolbarEvent returns.
			if ( e == null )
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_95"));

			BeforeDisplayCustomizeDialogEventHandler eventHandler = (BeforeDisplayCustomizeDialogEventHandler)this.Events[UltraToolbarsManager.BeforeDisplayCustomizeDialogEventKey];

			if (eventHandler != null)
				eventHandler(this ,e);
		}

		/// <summary>
		/// Raises the <see cref="BeforeDisplayMoreItemsDialog"/> event.
		/// </summary>
		protected virtual void OnBeforeDisplayMoreItemsDialog( CancelableToolEventArgs e )
		{
			// Cancelable tool args are checked first in RaiseToolbarEvent, so this event goes
			// through the tool ownership and MDI forwarding rules before reaching here.
			if ( e == null )
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_95"));

			CancelableToolEventHandler eventHandler = (CancelableToolEventHandler)this.Events[UltraToolbarsManager.BeforeDisplayMoreItemsDialogEventKey];

			if (eventHandler != null)
				eventHandler(this ,e);
		}
		/// <summary>
		/// Raises the <see cref="BeforeToolActivate"/> event.
		/// </summary>
		protected virtual void OnBeforeToolActivate( CancelableToolEventArgs e )
		{
			// As with the other cancelable events, the caller decides what to do with the args
			// after all subscribers have run; this method only invokes them.
			if ( e == null )
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_95"));

			CancelableToolEventHandler eventHandler = (CancelableToolEventHandler)this.Events[UltraToolbarsManager.BeforeToolActivateEventKey];

			if (eventHandler != null)
				eventHandler(this ,e);
		}

		/// <summary>
		/// Raises the <see cref="BeforeToolDropdown"/> event.
		/// </summary>
		protected virtual void OnBeforeToolDropdown( BeforeToolDropdownEventArgs e )
		{
			// The BeforeToolDropdownEventArgs instance is shared with every subscriber in turn, so
			// a later handler sees changes made by an earlier one.
			if ( e == null )
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_95"));

			BeforeToolDropdownEventHandler eventHandler = (BeforeToolDropdownEventHandler)this.Events[UltraToolbarsManager.BeforeToolDropdownEventKey];

			if (eventHandler != null)
				eventHandler(this ,e);
		}

		/// <summary>
		/// Raises the <see cref="BeforeToolbarListDropdown"/> event.
		/// </summary>
		protected virtual void OnBeforeToolbarListDropdown( BeforeToolbarListDropdownEventArgs e )
		{
			// These args are not one of the four tool-bearing types, so RaiseToolbarEvent raises
			// this event without any tool ownership check.
			if ( e == null )
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_95"));

			BeforeToolbarListDropdownEventHandler eventHandler = (BeforeToolbarListDropdownEventHandler)this.Events[UltraToolbarsManager.BeforeToolbarListDropdownEventKey];

			if (eventHandler != null)
				eventHandler(this ,e);
		}

		/// <summary>
		/// Raises the <see cref="BeforeToolbarReset"/> event.
		/// </summary>
		protected virtual void OnBeforeToolbarReset( CancelableToolbarEventArgs e )
		{
			// Toolbar-level cancelable args skip the tool checks in RaiseToolbarEvent; subscribers
			// write their result into the shared args instance.
			if ( e == null )
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_95"));

			CancelableToolbarEventHandler eventHandler = (CancelableToolbarEventHandler)this.Events[UltraToolbarsManager.BeforeToolbarResetEventKey];

			if (eventHandler != null)
				eventHandler(this ,e);
		}

		/// <summary>
		/// Rolled-back transactions and a missing host control are ignored. For a committed
		/// transaction, each dock area among the host's direct child controls that has no manager
		/// is attached to this one. MarkChildElementsDirty runs once per child control inside the
		/// loop, so a host with no child controls marks nothing dirty.
		/// </summary>
		private void HandleDesignerTransactionClosed( object sender, System.ComponentModel.Design.DesignerTransactionCloseEventArgs e )
		{
			if ( !e.TransactionCommitted )
				return;

			if ( this.hostControl == null )
				return;

			foreach ( Control control in this.hostControl.Controls )
			{
				Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea dockArea = control as Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea;
				// Only dock areas with a null ToolbarsManager are claimed; a dock area already
				// bound to some manager keeps it.
				if ( dockArea != null && dockArea.ToolbarsManager == null )
					dockArea.ToolbarsManager = this;
				
				this.MarkChildElementsDirty( );
			}
		}

		/// <summary>
		/// Raises the <see cref="TearawayToolbarCreated"/> event.
		/// </summary>
		protected virtual void OnTearawayToolbarCreated( TearawayToolbarCreatedEventArgs e )
		{
			// Same pattern as the other On* methods; the args type must be
			// TearawayToolbarCreatedEventArgs or the cast in RaiseToolbarEvent yields null and
			// this throws.
			if ( e == null )
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_95"));

			TearawayToolbarCreatedEventHandler eventHandler = (TearawayToolbarCreatedEventHandler)this.Events[UltraToolbarsManager.TearawayToolbarCreatedEventKey];

			if (eventHandler != null)
				eventHandler(this ,e);
		}
		
		/// <summary>
		/// Raises the <see cref="ToolbarModified"/> event.
		/// </summary>
		protected virtual void OnToolbarModified( ToolbarModifiedEventArgs e )
		{
			// Subscribers receive the ToolbarModifiedEventArgs exactly as the dispatcher received
			// them.
			if ( e == null )
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_95"));

			ToolbarModifiedEventHandler eventHandler = (ToolbarModifiedEventHandler)this.Events[UltraToolbarsManager.ToolbarModifiedEventKey];

			if (eventHandler != null)
				eventHandler(this ,e);
		}

		/// <summary>
		/// Raises the <see cref="ToolClick"/> event.
		/// </summary>
		protected virtual void OnToolClick( ToolClickEventArgs e )
		{
			// Reached only for tools owned by this manager. For a click on a tool of the active
			// MDI child manager, that manager's OnToolClick runs instead of this one.
			if ( e == null )
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_95"));

			ToolClickEventHandler eventHandler = (ToolClickEventHandler)this.Events[UltraToolbarsManager.ToolClickEventKey];

			if (eventHandler != null)
				eventHandler(this ,e);
		}

		/// <summary>
		/// Raises the <see cref="ToolDoubleClick"/> event.
		/// </summary>
		protected virtual void OnToolDoubleClick( ToolEventArgs e )
		{
			// The args are cast to ToolEventArgs by the dispatcher, so a null here means the
			// caller passed an unrelated argument type.
			if ( e == null )
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_95"));

			ToolEventHandler eventHandler = (ToolEventHandler)this.Events[UltraToolbarsManager.ToolDoubleClickEventKey];

			if (eventHandler != null)
				eventHandler(this ,e);
		}

		/// <summary>
		/// Raises the <see cref="ToolKeyDown"/> event.
		/// </summary>
		protected virtual void OnToolKeyDown( ToolKeyEventArgs e )
		{
			// The key events use ToolKeyEventArgs, which RaiseToolbarEvent inspects for the tool,
			// so key events on special or merge tools never reach this method.
			if ( e == null )
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_95"));

			ToolKeyEventHandler eventHandler = (ToolKeyEventHandler)this.Events[UltraToolbarsManager.ToolKeyDownEventKey];

			if (eventHandler != null)
				eventHandler(this ,e);
		}
		/// <summary>
		/// Raises the <see cref="ToolKeyPress"/> event.
		/// </summary>
		protected virtual void OnToolKeyPress( ToolKeyPressEventArgs e )
		{
			// ToolKeyPressEventArgs is also one of the tool-bearing types, so the same tool
			// filtering applies before subscribers are invoked.
			if ( e == null )
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_95"));

			ToolKeyPressEventHandler eventHandler = (ToolKeyPressEventHandler)this.Events[UltraToolbarsManager.ToolKeyPressEventKey];

			if (eventHandler != null)
				eventHandler(this ,e);
		}

		/// <summary>
		/// Raises the <see cref="ToolKeyUp"/> event.
		/// </summary>
		protected virtual void OnToolKeyUp( ToolKeyEventArgs e )
		{
			// Shares the ToolKeyEventHandler delegate type with ToolKeyDown but is stored under
			// its own key, so the two subscriber lists stay separate.
			if ( e == null )
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_95"));

			ToolKeyEventHandler eventHandler = (ToolKeyEventHandler)this.Events[UltraToolbarsManager.ToolKeyUpEventKey];

			if (eventHandler != null)
				eventHandler(this ,e);
		}	

		/// <summary>
		/// Raises the <see cref="ToolValueChanged"/> event.
		/// </summary>
		protected virtual void OnToolValueChanged( ToolEventArgs e )
		{
			// Same ToolEventHandler shape as activation and double-click, looked up under the
			// value-changed key.
			if ( e == null )
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_95"));

			ToolEventHandler eventHandler = (ToolEventHandler)this.Events[UltraToolbarsManager.ToolValueChangedEventKey];

			if (eventHandler != null)
				eventHandler(this ,e);
		}

		/// <summary>
		/// Delegates to UpdateChildrenEnabled whenever the base class reports an enabled-state
		/// change.
		/// </summary>
		protected override void ChangeControlsEnabledState()
		{
			this.UpdateChildrenEnabled();
		}

		/// <summary>
		/// Delegates to UpdateChildrenVisible whenever the base class reports a visibility change.
		/// </summary>
		protected override void ChangeControlsVisibleState()
		{
			this.UpdateChildrenVisible();
		}
		
		/// <summary>
		/// Without a host control nothing is refreshed, not even floating windows or popups.
		/// Otherwise the four dock area slots are re-laid out, each floating window is dirtied, and
		/// each open popup's agent, element and first-child dock area are dirtied.
		/// </summary>
		protected override void DirtyChildElements()
		{
			if ( this.hostControl == null )
				return;

			for ( int i = 0; i < 4; i++ )
			{
				if ( this.dockAreas[ i ] != null )
					this.dockAreas[ i ].RefreshDockLayout();
			}

			if ( this.floatingWindows != null )
			{
				foreach ( FloatingToolbarWindowBase floatingToolbar in this.floatingWindows )
					floatingToolbar.DirtyChildElements( );
			}

			// Popups that are null or have no control element are skipped. For the rest, both the
			// menu agent and the element are dirtied, so either one being left stale would not be
			// refreshed here.
			foreach ( PopupControlBase popupControlBase in this.PopupControls )
			{
				if ( popupControlBase != null && popupControlBase.ControlElement != null )
				{
					// dirty the popup's agent
					popupControlBase.MenuAgent.DirtyChildElements( );
					
					// dirty popup's element
					popupControlBase.ControlElement.DirtyChildElements();

					//Containers pop into the first dock area
					if ( popupControlBase.Controls.Count > 0 && popupControlBase.Controls[0].GetType( ) == typeof( UltraToolbarsDockArea ) )
						((UltraToolbarsDockArea)popupControlBase.Controls[0]).ControlElement.DirtyChildElements();
				}
			}
		}

		#endregion Private
	
		#endregion // Methods

	}
}
