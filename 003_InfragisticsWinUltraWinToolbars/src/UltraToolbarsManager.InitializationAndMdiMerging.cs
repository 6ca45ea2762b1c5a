/*
 * Maps raw mouse window messages to buttons and event categories, wires the manager to designer
 * services, host containers and embedded editors, and rebuilds internal state after construction
 * or after a layout is read from a stream. LoadFromStream deserializes a streamer,
 * ApplyStreamerState swaps in its sub-objects, and InitializeSubObjects then attaches the
 * collections and, when an MDI child is active and merged, replays MergeMdiChild. MDI merging runs
 * in a fixed order: tools are paired by sorted key, then toolbars are cloned or linked, then
 * docked toolbar contents are refreshed, then popup menus are merged. Editor event handlers track
 * the tool being edited and raise the manager's own dropdown events.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Win32;

using Infragistics.Win;


namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbarsManager
	{
		#region UltraToolbarsManagerBase

		/// <summary>
		/// Only the button part of the message is read. Client and non-client variants of the same
		/// button map to the same result, and every move message yields MouseButtons.None.
		/// </summary>
		internal MouseButtons MouseButtonsFromMessage(int messageId)
		{
			switch (messageId)
			{
				case NativeWindowMethods.WM_NCLBUTTONDOWN:
				case NativeWindowMethods.WM_NCLBUTTONUP:
				case NativeWindowMethods.WM_NCLBUTTONDBLCLK:
				case NativeWindowMethods.WM_LBUTTONDOWN:
				case NativeWindowMethods.WM_LBUTTONUP:
				case NativeWindowMethods.WM_LBUTTONDBLCLK:
					return MouseButtons.Left;

				case NativeWindowMethods.WM_NCMBUTTONDOWN:
				case NativeWindowMethods.WM_NCMBUTTONUP:
				case NativeWindowMethods.WM_NCMBUTTONDBLCLK:
				case NativeWindowMethods.WM_MBUTTONDOWN:
				case NativeWindowMethods.WM_MBUTTONUP:
				case NativeWindowMethods.WM_MBUTTONDBLCLK:
					return MouseButtons.Middle;

				case NativeWindowMethods.WM_NCRBUTTONDOWN:
				case NativeWindowMethods.WM_NCRBUTTONUP:
				case NativeWindowMethods.WM_NCRBUTTONDBLCLK:
				case NativeWindowMethods.WM_RBUTTONDOWN:
				case NativeWindowMethods.WM_RBUTTONUP:
				case NativeWindowMethods.WM_RBUTTONDBLCLK:
					return MouseButtons.Right;

				case NativeWindowMethods.WM_NCMOUSEMOVE:
				case NativeWindowMethods.WM_MOUSEMOVE:
					return MouseButtons.None;
			}

			// Any message not listed, including keyboard or unrelated ids, is reported as a
			// left-button message rather than None.
			return MouseButtons.Left;
		}

		/// <summary>
		/// Sorts a hooked mouse message into down, up, moved or double-click, whatever button
		/// produced it.
		/// </summary>
		internal DockSlot ClassifyMouseMessage( UltraToolbarsManager.MouseHookEventArgs msg )
		{
			switch (msg.MessageId)
			{
				case NativeWindowMethods.WM_NCLBUTTONDOWN:
				case NativeWindowMethods.WM_NCRBUTTONDOWN:
				case NativeWindowMethods.WM_NCMBUTTONDOWN:
				case NativeWindowMethods.WM_LBUTTONDOWN:
				case NativeWindowMethods.WM_RBUTTONDOWN:
				case NativeWindowMethods.WM_MBUTTONDOWN:
					return DockSlot.ButtonDown;

				case NativeWindowMethods.WM_NCLBUTTONUP:
				case NativeWindowMethods.WM_NCRBUTTONUP:
				case NativeWindowMethods.WM_NCMBUTTONUP:
				case NativeWindowMethods.WM_LBUTTONUP:
				case NativeWindowMethods.WM_RBUTTONUP:
				case NativeWindowMethods.WM_MBUTTONUP:
					return DockSlot.ButtonUp;

				case NativeWindowMethods.WM_NCMOUSEMOVE:
				case NativeWindowMethods.WM_MOUSEMOVE:
					return DockSlot.MouseMoved;

				case NativeWindowMethods.WM_NCLBUTTONDBLCLK:
				case NativeWindowMethods.WM_NCRBUTTONDBLCLK:
				case NativeWindowMethods.WM_NCMBUTTONDBLCLK:
				case NativeWindowMethods.WM_LBUTTONDBLCLK:
				case NativeWindowMethods.WM_RBUTTONDBLCLK:
				case NativeWindowMethods.WM_MBUTTONDBLCLK:
					// A double-click counts as DoubleClick only when the hook code is zero. For
					// any other hook code it is treated like a button release, so callers see a
					// ButtonUp.
					if ( msg.HookCode == 0 )
						return DockSlot.DoubleClick;
					else
						return DockSlot.ButtonUp;
			}

			// Messages not listed fall back to ButtonDown.
			return DockSlot.ButtonDown;
		}

		/// <summary>
		/// Depth-first walk that appends every ToolBar found at any nesting level. It recurses into
		/// each control that has children, including ToolBars themselves, so nested ToolBars are
		/// collected too.
		/// </summary>
		private void CollectToolBars( ArrayList result, System.Windows.Forms.Control.ControlCollection controlCollection )
		{
			foreach (Control c in controlCollection)
			{
				if (c is ToolBar)
					result.Add(c);
				if (c.Controls.Count > 0)
					CollectToolBars( result, c.Controls );
			}
		}

		/// <summary>
		/// The hooked flag is set only when the change service is actually available. If no service
		/// exists yet, a later call will try again instead of being permanently skipped.
		/// </summary>
		private void SubscribeComponentChanges()
		{
			// hook up to remove event so we can remove ourselves from the main form if
			// we are being removed.
			//
			if ( this.designerEventsHooked )
				return;

			System.ComponentModel.Design.IComponentChangeService componentChangeSvc = this.GetService(typeof(System.ComponentModel.Design.IComponentChangeService)) 
				as System.ComponentModel.Design.IComponentChangeService;
			if (componentChangeSvc != null)
			{
				this.designerEventsHooked = true;
				componentChangeSvc.ComponentRemoving += new ComponentEventHandler(this.OnComponentRemoving);
				componentChangeSvc.ComponentRename += new ComponentRenameEventHandler(this.OnComponentRenamed);
			}
		}

		private void HookEditorEvents( EmbeddableEditorBase editor )
		{
			editor.AfterEnterEditMode += new System.EventHandler(this.OnEditorEnterEditMode);
			editor.AfterExitEditMode += new System.EventHandler(this.OnEditorAfterExitEditMode);
			editor.BeforeEnterEditMode += new CancelEventHandler(this.OnEditorEnteringEditMode);
			
			// Since we are not giving the focus to the editor, need to forward the key
			// events to the editor.
			// 
			editor.KeyDown += new KeyEventHandler(this.OnEditorEscapeKeyDown);
			editor.KeyUp += new KeyEventHandler(this.OnEditorEnterKeyDown);
			editor.ValueChanged += new System.EventHandler(this.OnEditorValueChanged);

			if (editor.SupportsDropDown)
			{
				editor.BeforeDropDown		+= new CancelEventHandler(this.OnEditorBeforeDropDown);
				editor.AfterDropDown		+= new System.EventHandler(this.OnEditorAfterDropDown);
				editor.AfterCloseUp			+= new System.EventHandler(this.OnEditorAfterCloseUp);
				editor.SelectionChanged		+= new System.EventHandler(this.OnEditorSelectionChanged);
			}

		}

		private void HookContainerEvents()
		{
			// While the component is still initializing, the hookup is deferred by recording a
			// flag so it can be done on load. The method returns without touching the container.
			if (this.initializing)
			{
				this.hookContainerEventsOnLoad = true;
				return;
			}

			// Container events are attached whenever a container is found. Form-specific events
			// are attached only when that container is also a Form.
			ContainerControl container = this.GetContainerControl();

			if (container != null)
			{
				container.Layout += new LayoutEventHandler(this.OnHostLayout);
				container.Move += new EventHandler(this.OnHostDockChanged);
				container.Resize +=new EventHandler(this.OnHostLocationChanged);
				container.Paint += new PaintEventHandler(this.OnHostPaint);
			}

			Form form = container as Form;
			
			if (form != null)
			{
				form.Activated += new EventHandler(this.OnHostVisibleChanged);
				form.Closed += new EventHandler(this.OnHostActivated);
				form.Deactivate += new EventHandler(this.OnHostRefreshRequested);
				form.MenuStart += new EventHandler( OnHostSizeChanged );
			}
		}

		/// <summary>
		/// Runs over every root tool and then every toolbar. Popup tools are synced, and each tool
		/// is registered as an instance of its own shared properties. Toolbars then validate their
		/// tools against the manager, after all tools are registered.
		/// </summary>
		private void InitializeToolbarState()
		{
			ToolBase tool = null;
			PopupMenuTool popupTool = null;
			ToolEnumerator enumerator = this.Tools.GetEnumerator();
			while (enumerator.MoveNext())
			{
				tool = enumerator.Current;

				popupTool = tool as PopupMenuTool;
				if ( popupTool != null )
					popupTool.SyncToolsWithManager();

				tool.SharedProps.AddToolInstance(tool);

				StateButtonTool stateButtonTool = tool as StateButtonTool;
				// A StateButtonTool is added to its option set only if that set exists and does
				// not already hold a tool with the same key. This keeps repeated initialization
				// from adding duplicates.
				if ( null != stateButtonTool && this.OptionSets.Exists( stateButtonTool.OptionSetKey ) && 
					false == this.OptionSets[stateButtonTool.OptionSetKey].Tools.Exists( stateButtonTool.Key ) )
					this.OptionSets[stateButtonTool.OptionSetKey].Tools.Add( stateButtonTool );
			}

			UltraToolbar toolbar;
			ToolbarsCollection.ToolbarEnumerator toolbarsEnumerator = this.Toolbars.GetEnumerator();
			while (toolbarsEnumerator.MoveNext())
			{
				toolbar = toolbarsEnumerator.Current;

				toolbar.ValidateToolsAgainstManager();
			}
		}
		

		/// <summary>
		/// Rewires sub-objects after construction or after a stream load. The appearance holder,
		/// menu and toolbar options, and merged tools are set up first. The collections are then
		/// attached and initialized, and the per-tool state is rebuilt.
		/// </summary>
		private void InitializeSubObjects()
		{	
			if (this.appearanceHolder != null)
			{
				this.appearanceHolder.Collection = this.Appearances;
				this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if (this.menuOptions != null)
				this.menuOptions.Initialize(this);

			if( this.toolbarOptions != null )
				this.toolbarOptions.Initialize(this);

			if (this.mergedTools != null)
			{
				ToolBase tool;
				PopupMenuTool popupTool;
				ToolEnumerator enumerator = this.mergedTools.GetEnumerator();
				while(enumerator.MoveNext())
				{
					tool = enumerator.Current;

					popupTool = tool as PopupMenuTool;
					if (popupTool != null)
						popupTool.SyncToolsWithManager();

					tool.SharedProps.AddToolInstance(tool);
				}
			}
			
			// initialize the tool collections
			//
			this.OptionSets.RestoreDeserializedOptionSets( this );
			// Attaching happens after option sets are restored, so a StateButtonTool can find its
			// option set when InitializeToolbarState runs below.
			this.Tools.Attach( this );
			this.MergedTools.Attach( this );
			this.Toolbars.InitializeProperly( this );

			InitializeToolbarState();

			// The MDI merge is replayed only after Tools and MergedTools are attached and
			// registered, because MergeMdiTools reads both through CachedToolsList and
			// MergedTools.
			if (this.ActiveMdiChildManager != null && this.IsMdiMerged)
				MergeMdiChild(this.ActiveMdiChildManager.GetOwnerForm(), this.ActiveMdiChildManager);

			// Toolbar tool initialization comes last, after any merge has set underlying tools and
			// toolbars.
			this.Toolbars.InitializeTools();
		}
	
		/// <summary>
		/// Asserts window permission around the subscription. Any exception is swallowed, so a
		/// failure leaves the manager without user-preference notifications but does not stop
		/// initialization.
		/// </summary>
		private void RegisterUserPreferenceSafely()
		{
			try
			{
				UIPermission unrestricted = new UIPermission(UIPermissionWindow.AllWindows);
				unrestricted.Assert();

				this.SubscribeUserPreferenceChanged();
			}
			catch 
			{
			}
		}

		/// <summary>
		/// Setting the same control again is a no-op. A new control is registered as a docking-area
		/// parent, and then designer and container hooks are attempted for it.
		/// </summary>
		private void SetDockingParent(System.Windows.Forms.Control value)
		{
			if (this.hostControl == value)
				return;
			
			this.hostControl = value;

			Infragistics.Win.UltraWinDock.DockingAreaManager.RegisterDockingAreaParent(this.hostControl);

			this.SubscribeComponentChanges();
			this.HookContainerEvents();
		}
		
		/// <summary>
		/// Calls HideToolbarsDockedAt once for each DockedPosition value from 0 through 4.
		/// </summary>
		private void InitializeDockedPositions()
		{
			for (int i = 0; i < 5; i++)
				this.HideToolbarsDockedAt((DockedPosition)i);
		}

		/// <summary>
		/// Replaces each sub-object with the streamer's copy. Each swap follows the same order:
		/// detach the change handler from the old object, assign the new one, and attach the
		/// handler only when the new one is non-null. Without the detach step, the old object would
		/// keep raising change notifications into this manager.
		/// </summary>
		private void ApplyStreamerState(UltraToolbarsStreamer streamer)
		{
			if (this.appearances != null)
				this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.appearances = streamer.appearances;

			if (streamer.appearances != null)
			{
				// Deserialized appearances get this manager as their image list provider before
				// the change handler is attached.
				this.appearances.Initialize( (IImageListProvider)this );

				this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if( null != this.appearanceHolder )
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
		
			this.appearanceHolder = streamer.appearance;

			if ( streamer.appearance != null )
				this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			
			// Plain value settings are copied directly and need no handler bookkeeping.
			this.alwaysShowFullMenus			= streamer.alwaysShowFullMenus;
			this.floatingToolbarFadeDelay				= streamer.floatingToolbarFadeDelay;
			this.imageTransparentColor			= streamer.imageTransparentColor;
			this.lockToolbars				= streamer.lockToolbars;
			this.mdiMergeable		= streamer.mdiMergeable;
			this.menuAnimationStyle		= streamer.menuAnimationStyle;

			if ( null != this.menuOptions )
				this.menuOptions.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.menuOptions = streamer.menuSettings;

			if ( null != streamer.menuSettings )
				this.menuOptions.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.mergedTools )
				this.mergedTools.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.mergedTools			= streamer.mergedTools;

			if ( null != streamer.mergedTools )
				this.mergedTools.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.optionSets )
				this.optionSets.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.optionSets				= streamer.optionSets;

			if ( null != streamer.optionSets )
				this.optionSets.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.showFontNamesInFont	= streamer.showFontNamesInFont;
			this.showFullMenusDelay			= streamer.showFullMenusDelay;
			this.showMenuShadows		= streamer.showMenuShadows;
			this.showQuickCustomizeButton				= streamer.showQuickCustomizeButton;
			this.showShortcutsInToolTips				= streamer.showShortcutsInToolTips;
			this.showToolTips		= streamer.showToolTips;
			this.toolbarStyle			= streamer.style;

			if ( null != this.toolbarList )
				this.toolbarList.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.toolbarList			= streamer.toolbars;

			if ( null != streamer.toolbars )
				this.toolbarList.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.rootTools )
				this.rootTools.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.rootTools				= streamer.tools;

			if ( null != streamer.tools )
				this.rootTools.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.useLargeImagesOnMenu			= streamer.useLargeImagesOnMenu;
			this.useLargeImagesOnToolbar		= streamer.useLargeImagesOnToolbar;
		}

		/// <summary>
		/// Updates the system menu icon of the main menu bar from the active mdi child form.
		/// </summary>
		internal void UpdateMainMenuIcon( IntPtr hWnd )
		{
			// Any previous icon image and its backing stream are released first, even when there
			// is no main menu bar. This keeps stale child icons from lingering between MDI
			// activations.
			Form mdiChildForm = this.ActiveMdiChildForm;

			if (this.mdiChildIcon != null)
			{
				this.mdiChildIcon.Dispose();
				this.mdiChildIcon = null;
			}

			if (this.mdiChildIconStream != null)
			{
				this.mdiChildIconStream.Close();
				this.mdiChildIconStream = null;
			}

			if (this.MainMenuBar == null)
				return;

			Icon icon = mdiChildForm.Icon;

			if (icon != null)
			{	
				try
				{
					// The icon is converted to an Image through a memory stream. The stream is
					// kept in a field because an Image created with Image.FromStream needs its
					// stream to stay open for the image's lifetime. Any conversion error is
					// swallowed and leaves mdiChildIcon null.
					this.mdiChildIconStream = new System.IO.MemoryStream();
					icon.Save(this.mdiChildIconStream);
					this.mdiChildIconStream.Position = 0;

					this.mdiChildIcon = Image.FromStream(this.mdiChildIconStream);
				}
				catch {}
			}

			try
			{	
				// If there is already a hook, and the hook is still hooking to
				// the same main menu bar and same window, do nothing.
				// 
				if (this.systemMenu != null
					&& this.systemMenu.OwnerInternal == this.MainMenuBar
					&& this.systemMenu.Handle == hWnd)
				{
					// An early return here still runs the finally block, so the system menu image
					// is refreshed even when the existing hook is reused.
					return;
				}

				this.systemMenu = new SystemMenuHandler(this.MainMenuBar, hWnd);

				this.systemMenu.KeepHooked(false);
			}
			finally
			{
				// The child form's icon is used when conversion succeeded. Otherwise the default
				// system-menu image from LoadToolImage is used. Child elements are dirtied in
				// every case so the bar repaints.
				if (this.systemMenu != null)
				{
					if (this.mdiChildIcon != null)
						this.systemMenu.SharedProps.AppearancesSmall.Appearance.Image = this.mdiChildIcon;
					else
						this.systemMenu.SharedProps.AppearancesSmall.Appearance.Image = this.LoadToolImage( CaptionButtonKind.SystemMenu );
				}

				this.DirtyChildElements();
			}
		}

		/// <summary>
		/// The delegate is stored in a field so the same instance can later be removed from the
		/// static SystemEvents event.
		/// </summary>
		private void SubscribeUserPreferenceChanged( )
		{
			this.userPreferenceChangedHandler = new Microsoft.Win32.UserPreferenceChangedEventHandler( this.OnUserPreferenceChanged );
			
			Microsoft.Win32.SystemEvents.UserPreferenceChanged += this.userPreferenceChangedHandler; 
		}

		// Check to see if the windows are in a parent child relationship.
		// 
		private bool IsChildWindowOf( IntPtr childHandle, IntPtr parentHandle )
		{
			// Control.FromHandle returns null for handles that do not belong to a Control in this
			// process. Either side being unknown makes the result false.
			Control child   = Control.FromHandle( childHandle  );
			Control parent  = Control.FromHandle( parentHandle );

			if ( null == child || null == parent )
				return false;

			// The walk starts at the child's parent, so a handle is never considered a child of
			// itself. Any ancestor with the parent's handle, not only the direct parent, gives
			// true.
			Control p = child.Parent;
			while ( null != p && p.Handle != parentHandle )
				p = p.Parent;

			return null != p && p.Handle == parentHandle;
		}

		/// <summary>
		/// Loads the serialized layout from the stream
		/// </summary>
		/// <param name="stream">The stream that the serialized data is read from</param>
		/// <param name="useBinary">Flag that determines if Binary or SOAP serialization is to be used.</param>
		private void LoadFromStream( System.IO.Stream stream, bool useBinary )
		{
			// Form layout is suspended and the loading flag raised for the whole load. Both are
			// restored in the finally block even if deserialization throws.
			UltraToolbarsStreamer streamer = null;

			IFormatter formatter = null;

			Form form = this.GetOwnerForm();

			// Suspend layouting during de-serialization.
			//
			if ( null != form )
				form.SuspendLayout( );

			try
			{
				this.loading = true;

				if ( null != form )
					this.SetDockAreaDeferredLayout( false );

				this.PopupManager.Initialize( );

				// Toolbar overrides are cleared before the new layout is read.
				this.ClearToolbarOverrides();

				if (useBinary)
				{
					BinaryFormatter binaryFormatter
						= new BinaryFormatter();
					// The Simple assembly style matches types by assembly name without version, so
					// a layout saved by a different build can still be read. The custom Binder
					// then resolves the type names.
					binaryFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
					formatter = binaryFormatter;
				}
				else
				{
					System.Runtime.Serialization.Formatters.Soap.SoapFormatter soapFormatter
						= new System.Runtime.Serialization.Formatters.Soap.SoapFormatter();
					soapFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;

					formatter = soapFormatter;
				}

				formatter.Binder = new Infragistics.Win.UltraWinToolbars.Serialization.Binder();

				try 
				{
					// If the stream holds an object of another type, the 'as' cast yields null. In
					// that case the streamer state is not applied, but InitializeSubObjects still
					// runs on the current objects.
					streamer = formatter.Deserialize(stream) as UltraToolbarsStreamer;					
				}
				catch ( Exception e )
				{
					// Any deserialization failure is rethrown as an ApplicationException with the
					// original error kept as the inner exception.
					throw new ApplicationException(Infragistics.Shared.ResourceStrings.GetString("LE_V2_Exception_108"), e );				
				}

				if (streamer != null)
				{   
					UltraToolbar toolbar;
					// The settings of the current toolbars are saved before ApplyStreamerState
					// replaces toolbarList with the deserialized one.
					ToolbarsCollection.ToolbarEnumerator enumerator = this.toolbarList.GetEnumerator();
					while (enumerator.MoveNext())
					{
						toolbar = enumerator.Current;
						this.SaveToolbarSettings( toolbar );
					}

					this.ApplyStreamerState(streamer);
				}

				this.InitializeSubObjects();

				this.DirtyChildElements();
			}
			finally				
			{
				this.loading = false;

				if ( null != form )
				{
					// Errors from re-enabling deferred layout are swallowed so ResumeLayout always
					// runs and the form is not left suspended.
					try 
					{
						this.SetDockAreaDeferredLayout( true ); 
					}
					catch
					{
					}

					form.ResumeLayout( true );
				}
			}
		}

		/// <summary>
		/// Does nothing unless both this manager and the child manager are mergeable. The steps
		/// depend on each other in order: tools must be merged before toolbars and popups can
		/// reference the merged tools.
		/// </summary>
		private void MergeMdiChild( Form childForm, UltraToolbarsManager mdiChildManager )
		{
			if ( false == this.MdiMergeable || false == mdiChildManager.MdiMergeable )
				return;

			MergeMdiTools( childForm, mdiChildManager );

			MergeMdiToolbars( childForm, mdiChildManager );

			RefreshMergedToolbarDocking( );

			MergeMdiPopupTools( );

			// Only floating windows that are currently hidden, whose toolbar resolves as visible
			// and is docked as Floating, are repositioned.
			foreach ( FloatingToolbarWindowBase floatingToolbar in this.FloatingWindows )
			{
				if ( false == floatingToolbar.Visible 
					&& floatingToolbar.Toolbar.VisibleResolved 
					&& DockedPosition.Floating == floatingToolbar.Toolbar.DockedPosition )
				{
					floatingToolbar.RefreshLocationInMdiMerge( );
				}
			}
		}

		/// <summary>
		/// Merge-joins two key-sorted lists of tools. The pairing is correct only when both cached
		/// lists are ordered by ToolComparer. For example, with parent keys A, C, E and child keys
		/// B, C, F: A is passed and unhidden; B has no match and goes by its own merge type; C
		/// matches and uses GetMergeType; E is passed and unhidden; the parent list then ends, so F
		/// goes by its own merge type.
		/// </summary>
		private void MergeMdiTools( Form childForm, UltraToolbarsManager mdiChildManager )
		{
			ArrayList parentToolsList = this.CachedToolsList;
			ArrayList childToolsList  = mdiChildManager.CachedToolsList;
			ArrayList mergedTools     = new ArrayList( childToolsList.Count );				
			
			int mdiChildToolPos		= 0;
			int parentToolPos		= 0;  
			IComparer comparer		= new ToolComparer( );
			bool reachedEndOfMergedTools = false;

			for ( mdiChildToolPos = 0;
				mdiChildToolPos < childToolsList.Count; 
				mdiChildToolPos++ )
			{
				ToolBase childTool = childToolsList[ mdiChildToolPos ] as ToolBase;

				// Once the end of the parent tools is reached, there is no need to
				// look for matching tool keys.
				//
				if ( false == reachedEndOfMergedTools && mdiChildToolPos < childToolsList.Count )
				{
					// skip the parent tools whose keys sort before the child key
					//
                    while (parentToolPos < parentToolsList.Count && comparer.Compare(parentToolsList[parentToolPos], childTool) < 0)
					{
						// Every parent tool passed over has no child counterpart. It is shown
						// again and, if it is a popup, its replacement by a child menu from an
						// earlier merge is undone.
						ToolBase parentTool = parentToolsList[parentToolPos] as ToolBase;

						if ( parentTool is PopupMenuTool )
						{
							( (PopupMenuTool)parentTool ).IsReplacedByMdiChildMenu = false;							
							parentTool.SetUnderlyingTool( null );
						}

						parentTool.IsHiddenByMdiMerge = false;
						parentToolPos++;
					}
				}

				// Once the parent list is exhausted, every remaining child tool takes the
				// unmatched branch below.
				if (parentToolPos >= parentToolsList.Count)
					reachedEndOfMergedTools = true;

				if (false == reachedEndOfMergedTools 
					&& comparer.Compare( parentToolsList[ parentToolPos ], childTool ) == 0 )
				{
					ToolBase parentTool   = parentToolsList[ parentToolPos ] as ToolBase;

					// The merge type comes from the parent/child pair. Any popup replacement from
					// an earlier merge is reset before the switch, so only Replace can set it
					// again.
					MenuMergeType mergeType = GetMergeType( parentTool, childTool );

					if ( parentTool is PopupMenuTool )
					{
						( (PopupMenuTool)parentTool ).IsReplacedByMdiChildMenu = false;							
						parentTool.SetUnderlyingTool( null );
					}

					switch ( mergeType )
					{
						case MenuMergeType.Add:
							//  append mdi child tool to the merged tools
							//
							mergedTools.Add( childTool );

							// parent tool must be shown when appending mdi child tool.
							//
							parentTool.IsHiddenByMdiMerge = false;
							break;

						case MenuMergeType.MergeItems:
							// shown since we are merging items.
							//
							parentTool.IsHiddenByMdiMerge = false;
							break;
						
						case MenuMergeType.Remove:
							// hide this parent tool
							//
							parentTool.IsHiddenByMdiMerge = true;
							break;

						// Replace differs by tool kind. A parent popup stays visible but shows the
						// child's items through its underlying tool. Any other parent tool is
						// hidden and the child tool is added in its place.
						case MenuMergeType.Replace:

							// if it's a parent popup then show the items from the child menu
							if ( parentTool is PopupMenuTool )
							{
								parentTool.IsHiddenByMdiMerge = false;

								( (PopupMenuTool)parentTool ).IsReplacedByMdiChildMenu = true;							
								
								parentTool.SetUnderlyingTool( childTool );
							}
							else
							{
								// add the child tool and hide the parent
								//
								mergedTools.Add( childTool );
								parentTool.IsHiddenByMdiMerge = true;
							}
							break;

						default:
							// do nothing if default
							//
							break;
					}
					
					parentToolPos++;
				}
				else
				{
					// we're just adding here because the key was not found
					//
					switch ( childTool.SharedProps.MergeType )
					{
						// An unmatched child tool is added only for Default, Add or Replace.
						// MergeItems and Remove tools with no parent counterpart are dropped.
						case MenuMergeType.Default:
						case MenuMergeType.Add:
						case MenuMergeType.Replace:
							mergedTools.Add( childTool );
							break;
					}
				}
			}

			// show the remainder of the parent tools if there are any
			//
			if ( false == reachedEndOfMergedTools )
			{
				for ( int i = parentToolPos; i < parentToolsList.Count; i++ )
				{
					ToolBase tool = parentToolsList[ i ] as ToolBase;

					if ( tool is PopupMenuTool )
					{
						( (PopupMenuTool)tool ).IsReplacedByMdiChildMenu = false;							
						tool.SetUnderlyingTool( null );
					}

					tool.IsHiddenByMdiMerge = false;
				}
			}

			// now merge with the tools left in the merged collection from the previous
			// merge, in key order
			//
			ArrayList mergedToolsRemaining = new ArrayList( this.MergedTools.All );
			
			// The second pass joins the new merged list against the placeholders left from the
			// previous merge, sorted by the same comparer. Existing placeholders are reused where
			// the keys match, new ones are created where they do not, and leftovers are hidden.
			if ( mergedToolsRemaining.Count > 1 )
				mergedToolsRemaining.Sort( comparer );

			int remainingToolPos = 0;
			int mergedToolPos = 0;
			reachedEndOfMergedTools = false;

			for ( mergedToolPos = 0; 
				mergedToolPos < mergedTools.Count; 
				mergedToolPos++ )
			{
				if ( false == reachedEndOfMergedTools && mergedToolPos < mergedTools.Count )
				{
					// Placeholders whose keys sort before the current merged tool belong to no
					// tool in this merge and are hidden.
					while ( remainingToolPos < mergedToolsRemaining.Count &&
						comparer.Compare( mergedToolsRemaining[ remainingToolPos ], mergedTools[ mergedToolPos ] ) < 0 )
					{
						( (ToolBase)mergedToolsRemaining[ remainingToolPos ] ).IsHiddenByMdiMerge = true;
						remainingToolPos++;
					}
				}

				if ( remainingToolPos >= mergedToolsRemaining.Count )
					reachedEndOfMergedTools = true;

				ToolBase mergedTool = mergedTools[ mergedToolPos ] as ToolBase;

				// A placeholder with the same key is re-pointed to the new child tool and shown,
				// so existing references to it stay valid across MDI child switches.
				if ( false == reachedEndOfMergedTools && 
					comparer.Compare( mergedToolsRemaining[ remainingToolPos ], mergedTools[ mergedToolPos ] ) == 0 )
				{
					ToolBase remainingTool = mergedToolsRemaining[ remainingToolPos ] as ToolBase;

					// set the new underlying tool
					//
					remainingTool.SetUnderlyingTool( mergedTool );

					// make sure its shown
					//
					remainingTool.IsHiddenByMdiMerge = false;

					remainingToolPos++;
					if (remainingToolPos >= mergedToolsRemaining.Count)
						reachedEndOfMergedTools = true;
				}
				else
				{       					 
					// With no existing placeholder, a new one is created. A popup gets a
					// PopupMenuTool flagged as an MDI child menu, and any other tool gets an
					// MdiMergePlaceholderTool. It is added to MergedTools, registered as an
					// instance of its own shared properties, and linked to the child tool.
					ToolBase placeholderTool = null;
						
					if ( mergedTool is PopupMenuTool ) 
					{
						placeholderTool = new PopupMenuTool( mergedTool.Key );
						( (PopupMenuTool)placeholderTool ).IsMdiChildMenu = true;
					}
					else
					{
						placeholderTool = new MdiMergePlaceholderTool( mergedTool.Key );
					}

					this.MergedTools.AddInternal( placeholderTool );

					placeholderTool.SharedProps.AddToolInstance( placeholderTool );

					placeholderTool.SetUnderlyingTool( mergedTool );
				}
			}
		    
			// any remaining tools make sure they are hidden
			// 
			if ( false == reachedEndOfMergedTools )
			{
				// Placeholders after the last merged key are not used by the current child and
				// stay hidden.
				for( int i = remainingToolPos; i < mergedToolsRemaining.Count; i++ )
					( (ToolBase)mergedToolsRemaining[ i ] ).IsHiddenByMdiMerge = true;
			}
		}

		/// <summary>
		/// Links or clones the child's toolbars into this manager, then reconciles the visibility
		/// of all merge toolbars against the active child manager.
		/// </summary>
		private void MergeMdiToolbars( Form childForm, UltraToolbarsManager mdiChildManager )
		{
			// The child toolbars are copied before sorting, so the child's own collection order is
			// left unchanged. New toolbars are added in ToolbarPositionComparer order.
			ArrayList sorted = new ArrayList(mdiChildManager.Toolbars);

            if (sorted.Count > 1)
                sorted.Sort(new UltraToolbar.ToolbarPositionComparer());

            foreach (UltraToolbar childToolbar in sorted)
            {
				// Only Standard toolbars that are not the main menu bar are merged here. Popup and
				// tearaway toolbars and the main menu bar are handled separately.
				if ( !childToolbar.IsMainMenuBar && 
					childToolbar.ToolbarType == ToolbarItemState.Standard )
				{
                    // This toolbar doesn't exist in the current manager, so we clone it
                    if (!this.Toolbars.Exists(childToolbar.Key))
                    {
                        // A child toolbar with no same-key toolbar here is cloned, marked as a
                        // merge toolbar, given the child's settings, flagged for initial docking,
                        // added, and then linked to the child toolbar.
                        UltraToolbar newToolbar = childToolbar.Clone();
						newToolbar.IsMdiMergeToolbar = true;

						newToolbar.SetSettingsInternal( childToolbar.Settings );

						newToolbar.InitialDockPending = true;

						this.Toolbars.Add( newToolbar );

						newToolbar.SetUnderlyingToolbar( childToolbar );
                    }
                    else
                    {
                        UltraToolbar toolbar = this.Toolbars[ childToolbar.Key ];

						if ( ! toolbar.IsMainMenuBar )
						{
							// An existing toolbar takes the child's settings only if it was itself
							// created by a merge. Toolbars owned by this manager keep their own
							// settings but are still linked to the child.
							if ( toolbar.IsMdiMergeToolbar )
								toolbar.SetSettingsInternal( childToolbar.Settings );

							toolbar.SetUnderlyingToolbar( childToolbar );
						}
					}
				}
			}

			// The child's main menu bar does not replace this manager's main menu bar. It is
			// cloned in only when this manager has none.
			if ( null != mdiChildManager.MainMenuBar )
			{
				if ( null != this.MainMenuBar )
				{
					this.MainMenuBar.IsHiddenByMdiMerge = false;
				}
				else
				{
					UltraToolbar newMenuToolbar = mdiChildManager.MainMenuBar.Clone();
					newMenuToolbar.IsMdiMergeToolbar = true;
					
					newMenuToolbar.SetSettingsInternal( mdiChildManager.MainMenuBar.Settings );
					newMenuToolbar.SetUnderlyingToolbar( mdiChildManager.MainMenuBar );

					this.Toolbars.Add( newMenuToolbar );
				}
			}

			UltraToolbar mergeToolbar;
			ToolbarsCollection.ToolbarEnumerator toolbarsEnumerator = this.Toolbars.GetEnumerator();
			while (toolbarsEnumerator.MoveNext())
            {
				mergeToolbar = toolbarsEnumerator.Current;

				if (!mergeToolbar.IsMdiMergeToolbar)
					continue;

				// A merge toolbar is hidden when it has no underlying toolbar or when that toolbar
				// belongs to a manager other than the active child's. Only a toolbar coming out of
				// the hidden state is docked again, and only if it resolves as visible.
				if (mergeToolbar.UnderlyingToolbar == null || mergeToolbar.UnderlyingToolbar.ToolbarsManager != this.ActiveMdiChildManager)
				{                
					mergeToolbar.IsHiddenByMdiMerge = true;
				}
				else if ( mergeToolbar.IsHiddenByMdiMerge )
				{
					mergeToolbar.IsHiddenByMdiMerge = false;

					if (mergeToolbar.VisibleResolved)
						DockToolbar(mergeToolbar);
				}					
			}
		}

		/// <summary>
		/// Expects ActiveMdiChildManager to be set whenever this manager has a main menu bar.
		/// Passing null to MergeMdiChildTools is how a toolbar with no counterpart clears merged
		/// child tools from a previous merge.
		/// </summary>
		private void RefreshMergedToolbarDocking( )
		{
			UltraToolbarsDockArea area;

			if ( null != this.MainMenuBar )
			{
				if ( null != this.ActiveMdiChildManager.MainMenuBar )
					this.MainMenuBar.Tools.MergeMdiChildTools( this.ActiveMdiChildManager.MainMenuBar.Tools );
				else
					this.MainMenuBar.Tools.MergeMdiChildTools( null );

				area = this.GetDockAreaForToolbar( this.MainMenuBar );

				if ( null != area )
					area.SetToolContainers( this.MainMenuBar, true ); 
			}

			// The remaining toolbars merge with the tools of their underlying toolbar, or clear
			// merged tools if they have none.
			UltraToolbar toolbar;
			ToolbarsCollection.ToolbarEnumerator toolbarsEnumerator = this.Toolbars.GetEnumerator();

			while (toolbarsEnumerator.MoveNext())
			{
				toolbar = toolbarsEnumerator.Current;

				// the main menu bar has been handled above
				// 
				if ( toolbar.IsMainMenuBar )
					continue;

				if ( null != toolbar.UnderlyingToolbar )
					toolbar.Tools.MergeMdiChildTools( toolbar.UnderlyingToolbar.Tools );
				else
					toolbar.Tools.MergeMdiChildTools( null );

				// Popup and tearaway toolbars are handed back to the popup tool that owns them, so
				// that tool refers to the toolbar's current state after the merge.
				if ( null != toolbar.TearawayToolOwner &&
					 null != toolbar.TearawayToolOwner.PopupTool )
				{
					switch ( toolbar.ToolbarType )
					{
						case ToolbarItemState.Popup:
							toolbar.TearawayToolOwner.PopupTool.SetPopupToolbar( toolbar );
							break;
						case ToolbarItemState.Tearaway:
							( (TearawayToolBase)toolbar.TearawayToolOwner.PopupTool ).SetTearawayToolbar( toolbar );
							break;
					}
				}

				// Tool containers are rebuilt only for toolbars that resolve as visible and have a
				// dock area.
				if ( toolbar.VisibleResolved )
				{
					area = this.GetDockAreaForToolbar( toolbar );

					if ( null != area )
						area.SetToolContainers( toolbar, true );
				}
			}
		}

		/// <summary>
		/// Merged placeholders are handled first so that their Tools collections follow the child
		/// tools before the parent popups are processed.
		/// </summary>
		private void MergeMdiPopupTools( )
		{
			ToolBase childTool;
			ToolBase parentTool;
			ToolEnumerator enumerator;

			// Update the merged tools first to set their Tools collections to point
			// to the correct tools collections.
			//
			enumerator = this.MergedTools.GetEnumerator();
			while (enumerator.MoveNext())
			{
				childTool = enumerator.Current;

				if ( childTool is PopupMenuTool )
				{
					PopupMenuTool mergedChildPopupTool = childTool as PopupMenuTool;
					PopupMenuTool childUnderlyingTool = childTool.UnderlyingTool as PopupMenuTool;
					if ( null != mergedChildPopupTool && null != childUnderlyingTool )
						mergedChildPopupTool.Tools.MergeMdiChildTools( childUnderlyingTool.Tools );
				}
			}

			// Each parent popup is matched by key against the active child manager's tools. A
			// child tool that exists but is not a PopupMenuTool is treated as no match.
			enumerator = this.Tools.GetEnumerator();
			while (enumerator.MoveNext())
			{
				parentTool = enumerator.Current;

				if ( parentTool is PopupMenuTool )
				{
					PopupMenuTool parentPopupTool = parentTool as PopupMenuTool;

					PopupMenuTool childUnderlyingTool = null;

					if ( null != this.ActiveMdiChildManager 
						&& this.ActiveMdiChildManager.Tools.Exists( parentPopupTool.Key ) )
					{
						childUnderlyingTool = this.ActiveMdiChildManager.Tools[ parentPopupTool.Key ] as PopupMenuTool;
					}

					if ( null != childUnderlyingTool )
					{
						// The pair is passed child first here, unlike MergeMdiTools. Only
						// MergeItems links and merges the items. A matching popup with any other
						// merge type is left as it is.
						MenuMergeType mergeType = GetMergeType( childUnderlyingTool, parentPopupTool );
						if ( MenuMergeType.MergeItems == mergeType )
						{
							parentPopupTool.SetUnderlyingTool( childUnderlyingTool );
							parentPopupTool.Tools.MergeMdiChildTools( childUnderlyingTool.Tools );
						}
					}
					else
					{
						// A parent popup with no child counterpart has any previously merged child
						// items cleared.
						parentPopupTool.Tools.MergeMdiChildTools( null );
					}
				}
			}
		}

		/// <summary>
		/// Does nothing when no floating window list has been created yet.
		/// </summary>
		private void RefreshFloatingWindows()
		{
			if ( null != this.floatingWindows )
			{
				foreach ( FloatingToolbarWindowBase floatingToolbar in this.floatingWindows )
					floatingToolbar.RefreshLocation( );
			}
		}

		/// <summary>
		/// The merged-tools collection is included only once it exists, so customize mode also
		/// reaches tools from an MDI merge.
		/// </summary>
		private void ApplyCustomizeModeToAllTools()
		{
			this.SetCustomizeModeOnTools( this.Tools );

			if ( null != this.mergedTools )
				this.SetCustomizeModeOnTools( this.mergedTools );
		}

		/// <summary>
		/// The direction comes from the customizing field. Begin or end is called on each tool in
		/// the collection and on every instance registered in that tool's shared properties.
		/// </summary>
		private void SetCustomizeModeOnTools( ToolsCollectionBase tools )
		{
			ToolBase tool = null;
			ToolBase toolInstance = null;
			ToolEnumerator toolsEnumerator = tools.GetEnumerator();
			while  (toolsEnumerator.MoveNext())
			{
				tool = toolsEnumerator.Current;
				
				if ( this.customizing )
					tool.OnCustomizeModeBegin();
				else
					tool.OnCustomizeModeEnd();

				ToolEnumerator toolInstanceEnumerator = tool.SharedProps.ToolInstances.GetEnumerator();
				while (toolInstanceEnumerator.MoveNext())
				{
					toolInstance = toolInstanceEnumerator.Current;

					if ( this.customizing )
						toolInstance.OnCustomizeModeBegin();
					else
						toolInstance.OnCustomizeModeEnd();
				}
			}
		}

		#endregion
		#region UltraToolbarsManager

		/// <summary>
		/// Teardown happens only when the component being removed is this manager. Designer hooks
		/// are dropped first, then dock areas are destroyed, then the docking parent is
		/// unregistered and cleared.
		/// </summary>
		private void OnComponentRemoving( object sender, ComponentEventArgs e )
		{
			if (e.Component == this)
			{		
				this.UnhookDesignerEvents( );

				this.DestroyDockAreas( );

				this.UnregisterDockingParent( );

				this.hostControl = null;
			}
		}

		/// <summary>
		/// Renames the four dock areas when the host control is renamed. Nothing happens before
		/// dock areas exist.
		/// </summary>
		private void OnComponentRenamed(object sender, ComponentRenameEventArgs e)
		{
			if ( e.Component == this.hostControl )
			{
				if ( null == this.dockAreas )
					return;

				for (int i = 0; i < 4; i ++)
				{
					// Each name is an underscore, the host name, the suffix and the Dock value.
					// For example, a host named Form1 with Dock Top gives "_Form1", the suffix,
					// then "Top".
					string newName = string.Format("_{0}{1}{2}",
						this.hostControl.Name,
						UltraToolbarsManager.dockAreaNameSuffix,
						this.dockAreas[i].Dock.ToString());

					this.dockAreas[i].Site.Name = newName;
				}
			}
		}

		/// <summary>
		/// Redirects a standard context menu popup to the toolbars popup bound to the source
		/// control.
		/// </summary>
		private void OnContextMenuPopup(object sender, EventArgs e)
		{
			System.Windows.Forms.ContextMenu menu = sender as System.Windows.Forms.ContextMenu;

			if (menu == null)
				return;

			Control control = menu.SourceControl;
			string contextMenuKey = null;

			if ( null != control )
			{
				// When the menu reports no source control, the bindings are searched for the entry
				// using this menu. That entry supplies both the popup key and the control.
				contextMenuKey = this.GetContextMenuUltra(control);
			}
			else if ( null != this.contextMenuUltras )
			{
				IDictionaryEnumerator enumerator = this.contextMenuUltras.GetEnumerator();
				
				while (enumerator.MoveNext())
				{
					DictionaryEntry de = (DictionaryEntry)enumerator.Current;
					ContextMenuBinding entry = de.Value as ContextMenuBinding;
						
					if (entry != null && entry.Menu == menu)
					{
						contextMenuKey = entry.Key;
						control = de.Key as Control;
						break;
					}
				}
			}

			if (contextMenuKey == null)
				return;

			try
			{		
				Point mousePosition;

				// The center position is used once and then the flag resets. For example, screen
				// bounds from (100,200) to (300,400) give (200,300). Otherwise the current mouse
				// position is used.
				if (this.showContextMenuAtControlCenter)
				{
					Rectangle r = control.RectangleToScreen(control.ClientRectangle);
					mousePosition = new Point((r.Left + r.Right) / 2, (r.Top + r.Bottom) / 2);
					this.showContextMenuAtControlCenter = false;
				}
				else
				{
					mousePosition = Control.MousePosition;
				}
					
				// Any exception while showing the popup is swallowed.
				this.ShowPopup(contextMenuKey, mousePosition, control);
			}
			catch {}
		}

		private void OnShowToolbarsRequested( object sender, System.EventArgs e )
		{
			// Floating toolbars are shown only when toolbars are not resolved as hidden. Hiding is
			// always applied.
			if (this.HideToolbarsResolved == false)
				this.SetFloatingToolbarsVisible( true );
		}

		private void OnHideToolbarsRequested( object sender, System.EventArgs e )
		{
			this.SetFloatingToolbarsVisible( false );
		}

		private void OnEditorEnterEditMode(object sender, System.EventArgs e)
		{
			// Forwarded-key tracking is reset on each entry into edit mode.
			this.keyDownForwarded = false;
			
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
			
			if (editor == null)
				return;

			if ( ! editor.IsInEditMode )
				return;

			// If the editor can't take focus, activate the form and give the focus to
			// the control which holds the element being edited.
			// 
			if ( ! editor.CanFocus )
			{
				UIElement elementBeingEdited = editor.ElementBeingEdited;
				if ( elementBeingEdited != null )
				{
					try
					{
						// Focus errors are swallowed. Entering edit mode can be cancelled by the
						// focus change, which the following check handles.
						UIPermission p = new UIPermission(UIPermissionWindow.SafeTopLevelWindows);
						p.Assert();

						elementBeingEdited.Control.FindForm().Activate();
						elementBeingEdited.Control.Focus();
					}
					catch ( Exception ) 
					{
					}
				}

				// And if entering edit mode got canceled because of the focus change,
				// then just return.
				// 
				if ( ! editor.IsInEditMode )
					return;
			}           

			// The tool being edited is found from the element's context. Without one there is
			// nothing to activate.
			ToolBase tool = editor.ElementBeingEdited.GetContext( typeof( ToolBase ) ) as ToolBase;
			if ( tool == null )
				return;

			FontNameEditor fontNameEditor = editor as FontNameEditor;
			FontListTool fontListTool = tool as FontListTool;

			if ( fontListTool != null && fontNameEditor != null )
				fontNameEditor.MRUList = fontListTool.MruItems.All;

			if ( tool.OwningToolbar != null )
				this.ToolbarWithCapture = tool.OwningToolbar; 

			this.ActivateTool( tool, true, true );
			
			// Edit mode is checked again after ActivateTool, so the tool becomes pending only if
			// the editor is still editing.
			if ( editor.IsInEditMode )
				this.SetPendingTool( tool );
		}

		private void OnEditorAfterExitEditMode(object sender, System.EventArgs e)
		{
			this.keyDownForwarded = false;
			
			if ( this.ToolBeingEdited != null )
			{
				// The editor is read before CloseEditor runs. The pending tool is cleared only
				// when there is no editor or the editor is no longer in edit mode afterwards.
				EmbeddableEditorBase editor = this.ToolBeingEdited.Editor;

				this.CloseEditor( );

				if ( editor == null || ! editor.IsInEditMode )
					this.SetPendingTool( null );
			}
		}

		private void OnEditorBeforeDropDown(object sender, CancelEventArgs e)
		{
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
			if ( editor == null )
				return;

			ToolBase tool = editor.ElementBeingEdited.GetContext( typeof( ToolBase ) ) as ToolBase;
			if ( tool == null )
				return;

			// The manager's BeforeToolDropdown event is raised, and its Cancel value is copied
			// back so a handler can stop the editor's dropdown.
			BeforeToolDropdownEventArgs args = new BeforeToolDropdownEventArgs(tool, null);
            			
			this.RaiseToolbarEvent(ToolbarEventIds.BeforeToolDropdown, args);

			e.Cancel = args.Cancel;
		}

		private void OnEditorAfterCloseUp(object sender, System.EventArgs e)
		{
			// Auto close-up is resumed here, pairing with the suspend in OnEditorAfterDropDown.
			// The returned point drives the close decision below.
			System.Drawing.Point pt = DropDownManager.ResumeAutoCloseUp();

			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;

			if (editor == null)
			{
				DropDownManager.CloseDropDown((Control)null);
				return;
			}

			bool closeDropDown = true;
			// An empty point means the dropdown is not closed.
			if (pt == System.Drawing.Point.Empty)
				closeDropDown = false;
			else
			{
				// Don't close up the dropdown if the active form is one of the owners of the
				// form containing the edited control and the point lies in one of them.
				//
				try
				{
					if ( editor.ElementBeingEdited != null )
					{
						Control control = editor.ElementBeingEdited.Control;
					
						if ( control != null )
						{
							Form app = Form.ActiveForm;
							Form container = control.FindForm();
							Form parent = container;

							bool loopUp		= false;
							bool saveLoopUp	= false;

							// Walks the owner chain starting at the edited control's form. The
							// walk stops at the first form without an owner, and that topmost form
							// is not tested. If the active form is in the chain and one tested
							// form contains the point, the dropdown stays open.
							while ( null != parent.Owner )
							{
								if ( parent == app )
									loopUp = true;

								if ( parent.Bounds.Contains( pt ) )
									saveLoopUp = true;

								parent = parent.Owner;
							}

							if ( loopUp )
							{
								if ( true == saveLoopUp )
									closeDropDown = false;
							}
						}
					}	
				}
				catch ( Exception )
				{
				}
			}
            			
			// The tool lookup happens after the close decision. The AfterToolCloseup event is
			// raised only when a tool is found.
			ToolBase tool = editor.ElementBeingEdited.GetContext( typeof ( ToolBase ) ) as ToolBase;

			if (closeDropDown)
				DropDownManager.CloseDropDown( (Control)null );

			if ( tool == null )
				return;
			
			this.RaiseToolbarEvent(ToolbarEventIds.AfterToolCloseup, new ToolDropdownEventArgs(tool, null));
		}

		private void OnEditorAfterDropDown(object sender, System.EventArgs e)
		{
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
			if ( editor == null )
				return;

			ToolBase tool = editor.ElementBeingEdited.GetContext( typeof ( ToolBase ) ) as ToolBase;
		
			if ( tool == null )
				return;
			
			// Auto close-up is suspended only when the editor belongs to a tool, and then
			// AfterToolDropdown is raised.
			DropDownManager.SuspendAutoCloseUp();
            
			this.RaiseToolbarEvent(ToolbarEventIds.AfterToolDropdown, new ToolDropdownEventArgs(tool, null));
		}

		#endregion
    }
}
