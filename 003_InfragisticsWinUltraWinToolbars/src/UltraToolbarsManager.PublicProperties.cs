using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Security.Permissions;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{
    #region UltraToolbarsManager Class

	/// <summary>
	/// The UltraToolbarsManager component provides the ability to manage the behavior and rendering of toolbars and their member tools.
	/// </summary>
    public partial class UltraToolbarsManager : UltraComponentControlManagerBase
		, Infragistics.Shared.IUltraLicensedComponent
		, System.ComponentModel.ISupportInitialize
		, IToolsCollectionOwner
		, System.ComponentModel.IExtenderProvider
		, System.Windows.Forms.IMessageFilter
		, IImageListProvider
	{		
        #region Disposal

        #region Dispose

        /// <summary>
        /// Releases the unmanaged resources used by the component and optionally releases managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources</param>
        protected override void Dispose(bool disposing)
        {
			// Managed objects are released only on an explicit dispose. On the finalizer path
			// only the base class disposal runs.
			if ( disposing )
			{
				// Releases the shared closeup manager before any toolbar state is torn down, so no
				// pending closeup acts on parts being disposed below.
				DropdownCloseupManager.ReleaseCloseupManager();

                // The drag timer is stopped and its Tick handler removed before disposal, so a
                // tick already queued cannot reach OnHostRefreshLayout on a half-disposed manager.
                if ( null != this.floatingToolbarFadeTimer )
                {
                    this.floatingToolbarFadeTimer.Enabled = false;
                    this.floatingToolbarFadeTimer.Tick -= new EventHandler( this.OnHostRefreshLayout );
                    this.floatingToolbarFadeTimer.Dispose( );
                    this.floatingToolbarFadeTimer = null;
                }

				// Passing null detaches this manager from any MDI parent form before the dock host
				// and editors are released.
				this.SetMdiParentForm( null );

                // The message filter must be removed during disposal, or the application would
                // keep routing messages to this disposed component.
                this.UnhookMessageFilter();

                // Unhooking the user preference handler can throw where the caller lacks UI
                // permission. Any exception is swallowed so the rest of disposal still runs.
                try
				{
					System.Security.Permissions.UIPermission permission 
						= new System.Security.Permissions.UIPermission( 
						System.Security.Permissions.UIPermissionWindow.AllWindows );
					// The assert is scoped to this frame, so it covers only the unhook call that
					// follows.
					permission.Assert( );

					this.UnhookUserPreferenceChanged( );
				}
				catch
				{
				}

				// Each context menu binding owns its menu. The Popup handler is removed before the
				// menu is disposed so a disposed menu cannot call back into this manager.
				if ( null != this.contextMenuUltras )
				{
					foreach( System.Collections.DictionaryEntry de in this.contextMenuUltras )
					{
						// Entries whose value is not a ContextMenuBinding, or whose menu is null,
						// are skipped rather than treated as errors.
						ContextMenuBinding binding = de.Value as ContextMenuBinding;

						if ( null != binding && null != binding.Menu )
						{
							binding.Menu.Popup -= new System.EventHandler( this.OnContextMenuPopup );
							binding.Menu.Dispose( );
						}
					}

					// The table is cleared only after the loop, because changing it during the
					// foreach would invalidate the enumerator.
					contextMenuUltras.Clear( );
					contextMenuUltras = null;
				}

				// Drag state is disposed before the cursors further down, which it may still
				// reference.
				if ( null != this.toolbarListMenuAgent )
				{
					this.toolbarListMenuAgent.Dispose( );
					this.toolbarListMenuAgent = null;
				}

				// Cached images go before the editors and the tooltip. The order among these
				// independent resources is not significant.
				this.DisposeCachedImages( );

				// Release the embeddable editors
				if ( null != this.textEditor )
				{
					// Editor event handlers are unhooked before Dispose, so events raised while an
					// editor shuts down do not reach this manager.
					this.UnhookEditorEvents( this.textEditor );
					this.textEditor.Dispose( );
					this.textEditor = null;
				}

				if ( null != this.comboEditor )
				{
					this.UnhookEditorEvents( this.comboEditor );
					this.comboEditor.Dispose( );
					this.comboEditor = null;
				}

				if ( null != this.fontNameEditor )
				{
					this.UnhookEditorEvents( this.fontNameEditor );
					this.fontNameEditor.Dispose( );
					this.fontNameEditor = null;
				}

				if ( null != this.toolTip )
				{
					this.toolTip.Dispose( );
					this.toolTip = null;
				}

				if ( null != this.toolTipDisplayModeDelayTimer )
				{
					// Same pattern as the drag timer: disable, unhook the tick handler, dispose,
					// then null the field so a second Dispose call skips it.
					this.toolTipDisplayModeDelayTimer.Enabled = false;
					this.toolTipDisplayModeDelayTimer.Tick -= new EventHandler( this.OnToolTipDisplayModeDelayTick );
					this.toolTipDisplayModeDelayTimer.Dispose( );
					this.toolTipDisplayModeDelayTimer = null;
				}

				// Parent form and designer events are unhooked before the host control reference
				// is dropped, while the form is still reachable through it.
				this.UnhookParentFormEvents( );

				this.UnhookDesignerEvents( );

				// The docking parent is unregistered only when a host exists. The field is then
				// cleared so later members see no host.
				if ( null != this.hostControl )
				{
					this.UnregisterDockingParent( );
					this.hostControl = null;
				}

				// Floating windows are not children of the dock areas, so they have to be closed
				// explicitly here.
				this.CloseAllFloatingWindows( );

				// Each cursor field is nulled after disposal, so calling Dispose twice does not
				// dispose the same cursor again.
				if ( null != this.copyCursor )
				{
					this.copyCursor.Dispose( );
					this.copyCursor = null;
				}

				if ( null != this.moveCursor )
				{
					this.moveCursor.Dispose( );
					this.moveCursor = null;
				}

				if ( null != this.noDropCursor )
				{
					this.noDropCursor.Dispose( );
					this.noDropCursor = null;
				}

				if ( null != this.resizeCursorEW )
				{
					this.resizeCursorEW.Dispose( );
					this.resizeCursorEW = null;
				}
			
				if ( null != this.resizeCursorNS )
				{
					this.resizeCursorNS.Dispose( );
					this.resizeCursorNS = null;
				}

				if ( null != this.mdiChildIcon )
				{
					this.mdiChildIcon.Dispose( );
					this.mdiChildIcon = null;
				}

				// The background stream is closed after the image built from it has been disposed.
				if ( null != this.mdiChildIconStream )
				{
					this.mdiChildIconStream.Close( );
					this.mdiChildIconStream = null;
				}

				// The transaction-closed handler is only hooked when transactionClosedHooked was set, so
				// it is only unhooked in that case. With no designer host there is nothing to
				// unhook.
				if ( this.transactionClosedHooked )
				{
					IDesignerHost host = this.DesignerHost;
					if (host != null)
						host.TransactionClosed -= new DesignerTransactionCloseEventHandler(this.HandleDesignerTransactionClosed);
				}
            }

            base.Dispose( disposing );
        }

        #endregion //Dispose

        #region InvalidateControls

        /// <summary>
        /// Repaints every dock area and floating toolbar. Without a host control there are no dock
        /// areas, so nothing is done.
        /// </summary>
        protected override void InvalidateControls()
        {
            if ( null == this.hostControl )
                return;

            // There are always four dock-area slots, and any of them may be null.
            for ( int i = 0; i < 4; i++ )
            {
                if ( null != this.dockAreas[i] )
                    this.dockAreas[i].Invalidate();
            }

            // Invalidate the floating toolbars as well, because invalidating the dock
            // areas does not also invalidate the floating toolbars, because they are
            // not childs of the dock area.
            //
            if ( null != this.floatingWindows )
            {
                foreach ( FloatingToolbarWindowBase ftl in this.floatingWindows )
                    ftl.DockArea.Invalidate( );
            }
        }
        #endregion //InvalidateControls	

        #endregion //Disposal	

        #region PropertyChange

        protected override void OnPropertyChanged(Infragistics.Win.PropertyChangedEventArgs e)
        {
            if ( e.ChangeInfo.Source == this )
            {
                #region Source==UltraToolbarsManager

                if ( e.ChangeInfo.PropId is PropertyIds )
                {
                    // The counter wraps back to 1 instead of overflowing. For example, at
                    // int.MaxValue - 1 the next change sets it to 1, so it never reaches
                    // int.MaxValue and never returns to 0.
                    if ( this.settingsSequence < int.MaxValue - 1 )
                        this.settingsSequence++;
                    else
                        this.settingsSequence = 1;

                    // Only these property ids end active edit modes and dirty the child elements.
                    // Other ids fall through to the base notification alone.
                    switch ( (PropertyIds)e.ChangeInfo.PropId )
                    {
                        case PropertyIds.Appearance:
                        case PropertyIds.Enabled:
                        case PropertyIds.GrabHandleStyle:
                        case PropertyIds.Style:
                        case PropertyIds.LockToolbars:
                        case PropertyIds.ShowQuickCustomizeButton:
                        case PropertyIds.UseLargeImagesOnToolbar:
                        case PropertyIds.ImageTransparentColor:
                        case PropertyIds.ToolbarSettings:

                            // Edit modes are ended before the elements are dirtied, so an embedded
                            // editor is not left over an element that is about to be rebuilt.
                            this.ExitActiveEditModes( );

                            this.DirtyChildElements();
                            break;
                    }
                }
                else if ( e.ChangeInfo.PropId is UltraControlPropIds )
                {
                    // Any change to a base control property id dirties the child elements, with no
                    // filtering by property.
                    this.DirtyChildElements();
                }
                
                #endregion // Source==UltraToolbarsManager
            }

            // The base notification always runs, whatever the source of the change.
            base.OnPropertyChanged(e);
		}
		#endregion //PropertyChange	
        
        #region Site

        /// <summary>
        /// Returns or sets the site of the component.
        /// </summary>
        public override ISite Site
        {
            get { return base.Site; }
            set
            {
                // When the site is removed, designer events and the docking parent are released
                // while the old site is still set.
                if ( null == value )
                {
                    this.UnhookDesignerEvents( );

                    this.UnregisterDockingParent( );
                }

                base.Site = value;

                // When the manager is being added to the design surface, it needs to figure
                // out whether it should set the dock control if this is the first control
                // in the design surface and it's a container control.
                // 
                if ( value != null && value.DesignMode )
                {
                    IDesignerHost designerHost = value.GetService( typeof( IDesignerHost ) ) as IDesignerHost;

                    // Skipped while the designer host is loading, because serialized property
                    // values will supply the dock container then.
                    if ( null != designerHost && !designerHost.Loading && null != designerHost.Container 
                        && designerHost.Container.Components.Count > 0 )
                    {
                        // Only the first component in the container is considered, and only when
                        // it is a ContainerControl.
                        ContainerControl cc = designerHost.Container.Components[0] as ContainerControl;
                        // The dock container is resolved later through BeginInvoke, so the siting
                        // call finishes before the container is chosen.
                        if ( null != cc )
                            cc.BeginInvoke( new System.Windows.Forms.MethodInvoker( this.ResolveDesignerDockWithinContainer ) );
                    }
                }
            }
        }

        #endregion //Site

        #region ActiveMdiChildManager

        /// <summary>
        /// Returns the <b>UltraToolbarsManager</b> object associated with the Active MDI child. (Read-only) 
        /// </summary>
        /// <remarks>
        /// <p class="body">Returns a reference to the <b>UltraToolbarsManager</b> object of the active MDI child form if this manager is being used with an MDI parent form. If not it returns null. </p>
        /// </remarks>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [ Browsable( false ) ]
        public UltraToolbarsManager ActiveMdiChildManager
        {
            get 
            { 
                return this.activeMdiChildManager; 
            }
        }

        #endregion //ActiveMdiChildManager

        #region ActiveTool

        /// <summary>
        /// Gets or sets the active tool.
        /// </summary>
        /// <remarks>
        /// <p class="body">When this manager is merged into an MDI parent manager, the active tool of the parent manager is returned or set.</p>
        /// <seealso cref="ToolBase.ToolbarsManager"/>
        /// <seealso cref="ToolBase.AttachedParentTool"/>
        /// </remarks>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        [ Browsable( false ) ]
        public ToolBase ActiveTool
        {
            get 
            {
                // A manager merged into an MDI parent has no active tool of its own. Both get and
                // set are forwarded to the parent.
                if ( this.MdiParentManager != null && this.IsMdiMerged )
					return this.MdiParentManager.ActiveTool;
    
                return this.activeTool; 
            }
            set
            {
                if ( this.MdiParentManager != null && this.IsMdiMerged )
                {
					this.MdiParentManager.ActiveTool = value;
                    return;
                }

                // Setting the tool that is already active does nothing.
                if ( this.activeTool != value )
                {
                    if ( value != null )
                    {
                        // Allow setting the active tool on the shared tool instance merged into the menu.
                        //
                        if ( null != value.AttachedParentTool
                            && value.AttachedParentTool.ToolbarsManager == this )
                        {
                            this.ActiveTool = value.AttachedParentTool;
                            return;
                        }

                        // From here the tool must belong to this manager, must be an instance tool
                        // rather than a root tool, and must have a UI element. Otherwise an
                        // ArgumentException is thrown.
                        if ( value.ToolbarsManager != this )
                            throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_96") );
            
                        if ( value.IsRootTool || value.InstanceProps == null )
                            throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_114") );
            
                        if ( value.UIElement == null )
                            throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_50") );

                        // The toolbar with capture is cleared when the new tool lives on a
                        // different toolbar.
                        if ( value.OwningToolbar != this.toolbarWithCapture )
							this.toolbarWithCapture = null;
                    }

                    // A null value deactivates. The second argument is true only when a tool is
                    // being activated.
                    this.ActivateTool( value, value != null, true );
                }
            }
        }

        #endregion //ActiveTool

        #region AlwaysShowFullMenus

        /// <summary>
        /// Indicates whether menus are show full or short form all the time. (Default: false)
        /// </summary>
        [ LocalizedCategory( "LC_Behavior" ) ]
        [ LocalizedDescription( "LD_UltraToolbarsManager_P_AlwaysShowFullMenus" ) ]
        public bool AlwaysShowFullMenus
        {
            get
            {
                // The backing field defaults to false.
                return this.alwaysShowFullMenus;
            }
            set
            {
				if ( value != this.alwaysShowFullMenus ) 
				{
                    this.alwaysShowFullMenus = value;
					this.NotifyPropChange (PropertyIds.AlwaysShowFullMenus);
				}
            }
        }

        /// <summary>
        /// Resets AlwaysShowFullMenus property to its default value.
        /// </summary>
        /// <seealso cref="AlwaysShowFullMenus"/>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetAlwaysShowFullMenus( )
        {
            // Goes through the setter, so a change notification is raised only if the value was
            // true.
            this.AlwaysShowFullMenus = false;
        }

        #endregion // AlwaysShowFullMenus

        #region Appearance

        /// <summary>
        /// The default appearance for tools.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property can be used to retrieve and customize the object's <b>Appearance</b>.</p>
        /// </remarks>
        [ LocalizedCategory("LC_Appearance") ]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedDescription("LD_UltraToolbarsManager_P_Appearance")]
        public AppearanceBase Appearance
        {
            get 
            {
                if ( null == this.appearanceHolder )
                {
                    this.appearanceHolder = new AppearanceHolder();
                    this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
                
                // The holder's collection is reassigned on every read, because Appearances can be
                // replaced or reset between reads.
                this.appearanceHolder.Collection = this.Appearances;

                return this.appearanceHolder.Appearance; 
            }
            set	
            {

                // The value is assigned when no appearance exists yet, even if it equals the
                // current one, so the holder always ends up holding it. Otherwise an unchanged
                // value is ignored.
                if ( null == this.appearanceHolder || 
                    !this.appearanceHolder.HasAppearance ||
                    value != this.appearanceHolder.Appearance )
                {
                    if ( null == this.appearanceHolder )
                    {
                        this.appearanceHolder = new AppearanceHolder();
                        this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.appearanceHolder.Collection = this.Appearances;

                    this.appearanceHolder.Appearance = value;

					this.NotifyPropChange(PropertyIds.Appearance);
                }
            }
        }

        /// <summary>
        /// Returns true if the object has an appearance.
        /// (read-only)
        /// </summary>
        /// <remarks>
        /// <p class="body">This property should be checked before attempting to access the <b>Appearance</b> property, since the <b>Appearance</b> property will automatically instantiate an <b>Appearance</b> if one has not yet been created.</p>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasAppearance
        {
            get					{ return this.appearanceHolder != null && this.appearanceHolder.HasAppearance; }
        }
	
        /// <summary>
        /// Returns true if object should be serialized.
        /// </summary>
        /// <remarks>
        /// <p class='body'>This method is called by the associated designer to determine whether 'Appearance' property should be serialized.</p>		
        /// </remarks>
        protected bool ShouldSerializeAppearance()
        {
            // HasAppearance is checked first, so this check never creates an appearance as a side
            // effect.
            return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets Appearance property to its default value.
        /// </summary>
        /// <seealso cref="Appearance"/>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetAppearance()
        {
            if ( this.HasAppearance )
            {
                // Resetting only notifies when an appearance existed. Without one the method does
                // nothing.
                this.appearanceHolder.Reset();

                this.NotifyPropChange(PropertyIds.Appearance);
            }
        }
        #endregion //Appearance

		#region Appearances

		/// <summary>
		/// Collection of NAppearances
		/// </summary>
		/// <remarks>
		/// <p class="body">This collection stores appearances indexed by a string key.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance") ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_UltraToolbarsManager_P_Appearances")]
		public AppearancesCollection Appearances
		{
			get
			{
				if (this.appearances == null)
				{
                    this.appearances = new AppearancesCollection( this as IImageListProvider );

					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearances;
			}
			set 
			{
				// Handlers are moved from the old collection to the new one, so only the current
				// collection reports sub-object changes. A null value leaves no collection hooked.
				if (value != this.appearances)
				{
					if ( this.appearances != null )
						this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					this.appearances = value;

					if (this.appearances != null)
						this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}
		}
		/// <summary>
		/// Returns true if object should be serialized.
		/// </summary>
		/// <remarks>
		/// <p class='body'>This method is called by the associated designer to determine whether 'Appearances' property should be serialized.</p>		
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAppearances()
		{
			if (this.appearances != null && this.appearances.Count > 0)
				return true;

			return false;
		}

		/// <summary>
		/// Resets Appearances property to its default value.
		/// </summary>
		/// <seealso cref="Appearances"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetAppearances()
		{
			if (this.appearances != null)
			{
				// The collection is dropped rather than cleared. The next read of Appearances
				// creates a new empty one.
				this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearances = null;
			}
		}

		#endregion // Appearances

        #region DockWithinContainer

        /// <summary>
        /// Returns or sets the container object that the UltraToolbarsManager will dock toolbars against.
        /// </summary>
        [ LocalizedCategory( "LC_Behavior" ) ]
        [ LocalizedDescription( "LD_UltraToolbarsManager_P_DockWithinContainer" ) ]
        [ TypeConverter( typeof(Infragistics.Win.UltraWinToolbars.Design.DockWithinContainerConverter) ) ]
        public System.Windows.Forms.Control DockWithinContainer
        {
            get
            {
                return this.hostControl;
            }
            set
            {
                if ( value != this.hostControl )
                {
                    // The container can be replaced only while hasHostControl is false. Once it is
                    // set, any change throws NotSupportedException.
                    if ( this.hasHostControl )
						throw new NotSupportedException( ResourceStrings.GetString("LE_V2_Exception_112") );

                    if ( null != value )
                    {
                        try
                        {
                            // A second manager on the same container is rejected. In design mode
                            // the rejection just leaves the property unchanged instead of
                            // throwing.
                            this.ValidateSingleManagerPerContainer( value );
                        }
                        catch
                        {
                            if ( this.DesignMode )
                                // In design mode we don't want exception thrown while the designer
                                // is being initialized.
                                //
                                return;

                            throw;
                        }
                    }

                    // The old host is fully detached (form events, dock areas, registration)
                    // before the new parent is set.
                    if ( null != this.hostControl )
                    {
                        this.UnhookParentFormEvents( );
                        this.DestroyDockAreas( );
						this.UnregisterDockingParent( );

                        this.hostControl = null;
                    }
                
                    this.SetDockingParent( value );

					// Before initialization ends, only the docking parent is recorded. The fill
					// panel and dock areas are created once Initialized is true.
					if ( this.Initialized && null != value )
					{
						this.AddFillPanel( value );
						this.CreateDockAreas( value );
					}
                
                    this.NotifyPropChange( PropertyIds.DockWithinContainer );

					// The message filter is active only while there is a host container. Clearing
					// the container removes it.
					if ( null != value )
					{
						this.RegisterMessageFilter( );
						return;
					}

					this.UnhookMessageFilter( );
                }
            }
        }

        /// <summary>
        /// Returns true if object should be serialized.
        /// </summary>
        /// <remarks>
        /// <p class='body'>This method is called by the associated designer to determine whether 'DockWithinContainer' property should be serialized.</p>		
        /// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDockWithinContainer()
		{
            return this.hostControl != null;
		}

		/// <summary>
		/// Resets DockWithinContainer property to its default value.
		/// </summary>
		/// <seealso cref="DockWithinContainer"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDockWithinContainer()
		{
			if ( this.hostControl != null )
				this.DockWithinContainer = null;
		}

		#endregion //DockWithinContainer

		#region EventManager

        /// <summary>
        /// Returns the event manager used to configure whether controller events are fired.
        /// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ToolbarsEventManager EventManager
		{
			get
			{
				if ( this.eventHandlerManager == null )
					this.eventHandlerManager = new ToolbarsEventManager( this );
				return this.eventHandlerManager;
			}
		}

		#endregion //EventManager

        #region FloatingToolbarFadeDelay

        /// <summary>
        /// Determines the length of time to delay before floating toolbars are made invisible when they lose focus.
        /// </summary>
        /// <remarks>
        /// <p class="body">This delay is in milliseconds and should be greater than zero if you wish floating toolbars to be made invisible when focus is lost. A value of zero means that floating toolbars do no t fade.</p>
        /// </remarks>
        [ LocalizedCategory( "LC_Appearance" ) ]
        [ LocalizedDescription( "LD_UltraToolbarsManager_P_FloatingToolbarFadeDelay" ) ]
        public int FloatingToolbarFadeDelay
        {
            get
            {
                // The delay is in milliseconds, and 0 means floating toolbars do not fade.
                return this.floatingToolbarFadeDelay;
            }
            set
            {
                if ( value != this.floatingToolbarFadeDelay )
                {
                    // Negative delays are rejected. The check runs only when the value differs
                    // from the current one.
                    if (value < 0 )
						throw new ArgumentOutOfRangeException( ResourceStrings.GetString("LE_V2_Exception_97"), ResourceStrings.GetString("LE_V2_Exception_98") );

                    this.floatingToolbarFadeDelay = value;
					this.NotifyPropChange (PropertyIds.FloatingToolbarFadeDelay);

                    // The fade timer is updated after the notification, so it picks up the new
                    // delay. A delay of 0 disables fading.
                    this.UpdateFloatingFadeTimer();
                }
            }
        }

        /// <summary>
        /// Returns true if object should be serialized.
        /// </summary>
        /// <remarks>
        /// <p class='body'>This method is called by the associated designer to determine whether 'FloatingToolbarFadeDelay' property should be serialized.</p>		
        /// </remarks>
        protected internal bool ShouldSerializeFloatingToolbarFadeDelay()
        {
            return this.floatingToolbarFadeDelay != 0;
        }
        
        /// <summary>
        /// Resets FloatingToolbarFadeDelay property to its default value.
        /// </summary>
        /// <seealso cref="FloatingToolbarFadeDelay"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetFloatingToolbarFadeDelay()
        {
            this.FloatingToolbarFadeDelay = 0;
        }


		#endregion //FloatingToolbarFadeDelay

		#region HideToolbars

		/// <summary>
		/// Determines whether the toolbars are hidden. Can only be changed at design time.
		/// </summary>
		[ LocalizedDescription( "LD_UltraToolbarsManager_P_HideToolbars" ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        [Browsable(false)]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool HideToolbars
		{
			get
			{
				return this.hideToolbars;
			}
			set
			{
				// Changes are accepted only in design mode. At run time the setter silently
				// ignores the value.
				if ( value != this.hideToolbars && base.DesignMode )
				{
					this.hideToolbars = value;

					this.OnHideToolbarsChanged();

					// The component change service is told directly, so the designer marks the
					// form as modified and the new value is serialized.
					IComponentChangeService changeService = this.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;
					if ( changeService != null )
						changeService.OnComponentChanged( this, null, null, null );
				}
			}
		}

		///<summary>
		/// Resets HideToolbars property to its default value.
		///</summary> 
		///<seealso cref="HideToolbars"/>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void ResetHideToolbars()
		{
			// Sets the field directly. No hide-toolbars update and no change notification happen
			// here.
			this.hideToolbars = false;
		}
		#endregion HideToolbars

        #region ImageListSmall

        /// <summary>
        /// The ImageList associated with tools
        /// </summary>
        /// <remarks>
        /// <p class="body">This ImageList is used to render small images for the objects.</p>
        /// <seealso cref="UltraToolbarsManager.ImageListSmall"/>
        /// <seealso cref="UltraToolbarsManager.UseLargeImagesOnMenu"/>
        /// <seealso cref="UltraToolbarsManager.UseLargeImagesOnToolbar"/>
        /// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        [ LocalizedCategory( "LC_Behavior" ) ]
        [ LocalizedDescription( "LD_UltraToolbarsManager_P_ImageListSmall" ) ]
        public System.Windows.Forms.ImageList ImageListSmall
        {
            get 
            { 
                return this.imageListSmall;
            }
            set 
            {
                if ( this.imageListSmall != value )
                {
                    this.imageListSmall = value;

                    this.NotifyPropChange( PropertyIds.ImageListSmall );
                }
            }
        }

        /// <summary>
        /// Returns true if object should be serialized.
        /// </summary>
        /// <remarks>
        /// <p class='body'>This method is called by the associated designer to determine whether 'ImagelistSmall' property should be serialized.</p>		
        /// </remarks>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        protected bool ShouldSerializeImageListSmall()
        {
			return this.imageListSmall != null;
        }

		/// <summary>
		/// Resets Imagelist  property to its default value.
		/// </summary>
		/// <seealso cref="ImageListSmall"/>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void ResetImageListSmall()
		{
			// Sets the field directly, so no property change notification is raised. The same
			// applies to ResetImageListLarge.
			this.imageListSmall = null;
		}


        #endregion //ImageListSmall

        #region ImageListLarge

        /// <summary>
        /// The ImageList associated with tool.
        /// </summary>
        /// <remarks>
        /// <p class="body">This ImageList is used to render large images for the objects.</p>
        /// <seealso cref="UltraToolbarsManager.ImageListSmall"/>
        /// <seealso cref="UltraToolbarsManager.UseLargeImagesOnMenu"/>
        /// <seealso cref="UltraToolbarsManager.UseLargeImagesOnToolbar"/>
        /// </remarks>
        [ LocalizedCategory( "LC_Behavior" ) ]
        [ LocalizedDescription( "LD_UltraToolbarsManager_P_ImageListLarge" ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        public System.Windows.Forms.ImageList ImageListLarge
        {
            get 
            { 
                return this.imageListLarge;
            }
            set 
            {
                if ( this.imageListLarge != value )
                {
                    this.imageListLarge = value;

                    this.NotifyPropChange( PropertyIds.ImageListLarge );
                }
            }
        }

        /// <summary>
        /// Returns true if object should be serialized.
        /// </summary>
        /// <remarks>
        /// <p class='body'>This method is called by the associated designer to determine whether the 'ImageListLarge' property should be serialized.</p>		
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeImageListLarge()
        {
			return this.imageListLarge != null;
        }

        /// <summary>
        /// Resets Imagelist  property to its default value.
        /// </summary>
        /// <seealso cref="ImageListLarge"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetImageListLarge()
        {
            this.imageListLarge = null;
        }

        #endregion //ImageListLarge

        #region ImageListMenuResolved

        /// <summary>
        /// The ImageList associated with tools in the menu.(Read-only)
        /// </summary>
        /// <remarks>
        /// <p class="body">When large images are used on menus, the 'ImageListLarge' property is returned if it contains images, otherwise the 'ImageListSmall' property. When small images are used, the 'ImageListSmall' property is returned if it contains images, otherwise the 'ImageListLarge' property.</p>
        /// <seealso cref="UltraToolbarsManager.ImageListSmall"/>
        /// <seealso cref="UltraToolbarsManager.UseLargeImagesOnMenu"/>
        /// <seealso cref="UltraToolbarsManager.UseLargeImagesOnToolbar"/>
        /// </remarks>
		[ Browsable( false ) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public System.Windows.Forms.ImageList ImageListMenuResolved
        {
            get 
            { 
				// When merged, the parent's large-image setting is used, but the image lists still
				// come from this manager.
				if ( this.MdiParentManager != null && this.IsMdiMerged )
				{
					if ( this.MdiParentManager.UseLargeImagesOnMenu == true )
					{
						// The preferred list is used only when it is non-null and holds at least
						// one image. Otherwise the other list is returned, and that one may be
						// null or empty. For example, with large images requested, an empty large
						// list and a small list of 5 images, the small list is returned.
						if ( this.ImageListLarge != null && this.ImageListLarge.Images.Count > 0 )
							return this.ImageListLarge;

						return this.ImageListSmall;
					}
	
					if ( this.ImageListSmall != null && this.ImageListSmall.Images.Count > 0 )
						return this.ImageListSmall;

					return this.ImageListLarge;
				}

				if ( this.UseLargeImagesOnMenu == true )
				{
					if ( this.ImageListLarge != null && this.ImageListLarge.Images.Count > 0 )
						return this.ImageListLarge;

					return this.ImageListSmall;
				}
	
				if ( this.ImageListSmall != null && this.ImageListSmall.Images.Count > 0 )
					return this.ImageListSmall;

				return this.ImageListLarge;
            }
        }

        #endregion //ImageListMenuResolved

        #region ImageListToolbarResolved

        /// <summary>
        /// The ImageList associated with tools on a toolbar. (Read-only)
        /// </summary>
        /// <remarks>
        /// <p class="body">When large images are used on toolbars, the 'ImageListLarge' property is returned if it contains images, otherwise the 'ImageListSmall' property. When small images are used, the 'ImageListSmall' property is returned if it contains images, otherwise the 'ImageListLarge' property.</p>
        /// <seealso cref="UltraToolbarsManager.ImageListSmall"/>
        /// <seealso cref="UltraToolbarsManager.UseLargeImagesOnMenu"/>
        /// <seealso cref="UltraToolbarsManager.UseLargeImagesOnToolbar"/>
        /// </remarks>
		[ Browsable( false ) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public System.Windows.Forms.ImageList ImageListToolbarResolved
        {
            get 
            { 
				// Same rule as the menu list, but driven by the toolbar large-image setting.
				if ( this.MdiParentManager != null && this.IsMdiMerged )
				{
					if ( this.MdiParentManager.UseLargeImagesOnToolbar == true )
					{
						if ( this.ImageListLarge != null && this.ImageListLarge.Images.Count > 0 )
							return this.ImageListLarge;

						return this.ImageListSmall;
					}
			
					if ( this.ImageListSmall != null && this.ImageListSmall.Images.Count > 0 )
						return this.ImageListSmall;

					return this.ImageListLarge;
				}

				if ( this.UseLargeImagesOnToolbar == true )
				{
					if ( this.ImageListLarge != null && this.ImageListLarge.Images.Count > 0 )
						return this.ImageListLarge;

					return this.ImageListSmall;
				}
			
				if ( this.ImageListSmall != null && this.ImageListSmall.Images.Count > 0 )
					return this.ImageListSmall;


				return this.ImageListLarge;
            }
        }

        #endregion //ImageListToolbarResolved	
    
		#region ImageSizeLarge

        /// <summary>
        /// Determines the size of large images.
        /// </summary>
        /// <remarks>
        /// <p class="body">The size is specified using an object of type System.Drawing.Size, which allows you to specify both the width and height of the image.</p>
        /// <seealso cref="UltraToolbarsManager.ImageSizeLarge"/>
        /// <seealso cref="UltraToolbarsManager.ImageSizeSmall"/>
        /// <seealso cref="UltraToolbarsManager.ImageListSmall"/>
        /// <seealso cref="UltraToolbarsManager.ImageListLarge"/>
        /// <seealso cref="UltraToolbarsManager.UseLargeImagesOnMenu"/>
        /// <seealso cref="UltraToolbarsManager.UseLargeImagesOnToolbar"/>
        /// </remarks>
        [ LocalizedCategory( "LC_Appearance" ) ]
        [ LocalizedDescription( "LD_UltraToolbarsManager_P_ImageSizeLarge" ) ]
        public Size ImageSizeLarge
        {
            get
            {
                // The large image size defaults to 32x32.
                return this.imageSizeLarge;
            }
            set
            {
                if ( value != this.imageSizeLarge )
                {
                    this.imageSizeLarge = value;
					this.NotifyPropChange(PropertyIds.ImageSizeLarge);
                }
            }
        }

        /// <summary>
        /// Returns true if object should be serialized.
        /// </summary>
        /// <remarks>
        /// <p class='body'>This method is called by the associated designer to determine whether 'ImageSizeLarge' property should be serialized.</p>		
        /// </remarks>
        protected internal bool ShouldSerializeImageSizeLarge()
        {
            // Serialized only when the size differs from the 32x32 default that Reset restores.
            return this.imageSizeLarge != new Size(32,32);
        }

        /// <summary>
        /// Resets ImageSizeLarge property to its default value.
        /// </summary>
        /// <seealso cref="ImageSizeLarge"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetImageSizeLarge()
        {
            this.ImageSizeLarge = new Size(32,32);
        }

        #endregion //ImageSizeLarge

        #region ImageSizeSmall

        /// <summary>
        /// Determines the size of small images.
        /// </summary>
        /// <remarks>
        /// <p class="body">The size is specified using an object of type System.Drawing.Size, which allows you to specify both the width and height of the image.</p>
        /// <seealso cref="UltraToolbarsManager.ImageSizeLarge"/>
        /// <seealso cref="UltraToolbarsManager.ImageSizeSmall"/>
        /// <seealso cref="UltraToolbarsManager.ImageListSmall"/>
        /// <seealso cref="UltraToolbarsManager.ImageListLarge"/>
        /// <seealso cref="UltraToolbarsManager.UseLargeImagesOnMenu"/>
        /// <seealso cref="UltraToolbarsManager.UseLargeImagesOnToolbar"/>
        /// </remarks>
        [ LocalizedCategory( "LC_Appearance" ) ]
        [ LocalizedDescription( "LD_UltraToolbarsManager_P_ImageSizeSmall" ) ]
        public Size ImageSizeSmall
        {
            get
            {
                // The small image size defaults to 16x16.
                return this.imageSizeSmall;
            }
            set
            {
                if ( value != this.imageSizeSmall )
                {
                    this.imageSizeSmall = value;
					this.NotifyPropChange(PropertyIds.ImageSizeSmall);
                }
            }
        }

        /// <summary>
        /// Returns true if object should be serialized.
        /// </summary>
        /// <remarks>
        /// <p class='body'>This method is called by the associated designer to determine whether 'ImageSizeSmall' property should be serialized.</p>		
        /// </remarks>
        protected internal bool ShouldSerializeImageSizeSmall()
        {
            return this.imageSizeSmall != new Size(16,16);
        }

        /// <summary>
        /// Resets ImageSizeSmall property to its default value.
        /// </summary>
        /// <seealso cref="ImageSizeSmall"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetImageSizeSmall()
        {
            this.ImageSizeSmall = new Size(16,16);
        }

        #endregion //ImageSizeSmall

        #region ImageSizeMenuResolved

        /// <summary>
        /// Determines the size of images in the menu. (Readonly)
        /// </summary>
        /// <remarks>
        /// <p class="body">The size is specified using an object of type <b>System.Drawing.Size</b>, which allows you to specify both the width and height of the image. This property considers the values of the 'UseLargeImagesOnMenu' property, and the 'ImageSizeLarge' property. If the 'UseLargeImagesOnMenu' property is true then this returns the value of the ImageSizeLarge property, otherwise it returns the 'ImageSizeSmall' property.</p>
        /// <seealso cref="UltraToolbarsManager.ImageListSmall"/>
        /// <seealso cref="UltraToolbarsManager.ImageListLarge"/>
        /// <seealso cref="UltraToolbarsManager.ImageSizeLarge"/>
        /// <seealso cref="UltraToolbarsManager.ImageSizeSmall"/>
        /// <seealso cref="UltraToolbarsManager.UseLargeImagesOnMenu"/>
        /// <seealso cref="UltraToolbarsManager.UseLargeImagesOnToolbar"/>
        /// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Size ImageSizeMenuResolved
        {
            get
            {
                // Unlike the resolved image lists, a merged manager takes the whole size from the
                // parent.
                if ( this.MdiParentManager != null && this.IsMdiMerged )
                    return this.MdiParentManager.ImageSizeMenuResolved;

                if ( this.UseLargeImagesOnMenu )
                    return this.ImageSizeLarge;

                return this.ImageSizeSmall;
            }
        }

        #endregion //ImageSizeMenuResolved

        #region ImageSizeToolbarResolved

        /// <summary>
        /// Determines the size of images on the toolbar. (Readonly)
        /// </summary>
        /// <remarks>
        /// <p class="body">The size is specified using an object of type <b>System.Drawing.Size</b>, which allows you to specify both the width and height of the image. This property considers the values of the 'UseLargeImagesOnToolbar' property, and the 'ImageSizeLarge' property. If the 'UseLargeImagesOnToolbar' property is true then this returns the value of the ImageSizeLarge property, otherwise it returns the 'ImageSizeSmall' property.</p>
        /// <seealso cref="UltraToolbarsManager.ImageListSmall"/>
        /// <seealso cref="UltraToolbarsManager.ImageListLarge"/>
        /// <seealso cref="UltraToolbarsManager.ImageSizeLarge"/>
        /// <seealso cref="UltraToolbarsManager.ImageSizeSmall"/>
        /// <seealso cref="UltraToolbarsManager.UseLargeImagesOnMenu"/>
        /// <seealso cref="UltraToolbarsManager.UseLargeImagesOnToolbar"/>
        /// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Size ImageSizeToolbarResolved
        {
            get
            {
				if ( this.MdiParentManager != null && this.IsMdiMerged )
					return this.MdiParentManager.ImageSizeToolbarResolved;

                if ( this.UseLargeImagesOnToolbar )
                    return this.ImageSizeLarge;

                return this.ImageSizeSmall;
            }
        }

        #endregion //ImageSizeToolbarResolved	
    
		#region ImageTransparentColor

        /// <summary>
        /// Determines the image transparent color.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property allows you to change the transparent color. By default, the transparent color is Color.Transparent, which indicates that no special transparent color is being used.</p>
        /// <seealso cref="UltraToolbarsManager.ImageSizeLarge"/>
        /// <seealso cref="UltraToolbarsManager.ImageSizeSmall"/>
        /// <seealso cref="UltraToolbarsManager.ImageListSmall"/>
        /// <seealso cref="UltraToolbarsManager.ImageListLarge"/>
        /// <seealso cref="UltraToolbarsManager.UseLargeImagesOnMenu"/>
        /// <seealso cref="UltraToolbarsManager.UseLargeImagesOnToolbar"/>
        /// </remarks>
        [ LocalizedCategory( "LC_Appearance" ) ]
        [ LocalizedDescription( "LD_UltraToolbarsManager_P_ImageTransparentColor" ) ]
        public Color ImageTransparentColor
        {
            get
            {
                return this.imageTransparentColor;
            }
            set
            {
                if ( value != this.imageTransparentColor )
                {
                    this.imageTransparentColor = value;
                    this.NotifyPropChange( PropertyIds.ImageTransparentColor );
                }
            }
        }

        /// <summary>
        /// Returns true if object should be serialized.
        /// </summary>
        /// <remarks>
        /// <p class='body'>This method is called by the associated designer to determine whether the 'ImageTransparentColor' property should be serialized.</p>		
        /// </remarks>
        protected internal bool ShouldSerializeImageTransparentColor()
        {
            // Color.Transparent is the default and means no transparent color is applied.
            return this.imageTransparentColor != Color.Transparent;
        }

        /// <summary>
        /// Resets ImageTransparentColor property to its default value.
        /// </summary>
        /// <seealso cref="ImageTransparentColor"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetImageTransparentColor()
        {
            this.ImageTransparentColor = Color.Transparent;
        }

        #endregion //ImageTransparentColor

		#region LockToolbars

		/// <summary>
		/// Indicates whether toolbars can actually be moved. (Default: false)
		/// </summary>
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ LocalizedDescription( "LD_UltraToolbarsManager_P_LockToolbars" ) ]
		public bool LockToolbars
		{
			get
			{
				// The backing field defaults to false.
				return this.lockToolbars;
			}
			set
			{
				if ( value != this.lockToolbars ) 
				{
					this.lockToolbars = value;

					this.NotifyPropChange (PropertyIds.LockToolbars);
				}
			}
		}
		/// <summary>
		/// Resets LockToolbars property to its default value.
		/// </summary>
		/// <seealso cref="LockToolbars"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetLockToolbars()
		{
			this.LockToolbars = false;
		}
		#endregion //LockToolbars

		#region MdiMergeable

		/// <summary>
        /// Indicates whether an instance of this class will be merged into its MDI parent form's UltraToolbarsManager.
		/// </summary>
        /// <remarks>
        /// <p class="body">Returns true if an instance of this class will be merged into its MDI parent form's UltraToolbarsManager and false otherwise.</p>
        /// </remarks>
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ LocalizedDescription( "LD_UltraToolbarsManager_P_MdiMergeable" ) ]
		public bool MdiMergeable
		{
			get
			{
				// The backing field defaults to true.
				return this.mdiMergeable;
			}
			set
			{
				if ( value != this.mdiMergeable ) 
				{
					// Do not allow setting the mdi mergeable after the initializing has been
					// completed.
					//
					if ( this.Initialized && this.hasParentManager )
						throw new InvalidOperationException( ResourceStrings.GetString("LER_Exception_14") );

					this.mdiMergeable = value;
					this.NotifyPropChange ( PropertyIds.MdiMergeable );
				}
			}
		}

        /// <summary>
        /// Returns true if object should be serialized.
        /// </summary>
        /// <remarks>
        /// <p class='body'>This method is called by the associated designer to determine whether the 'MdiMergeable' property should be serialized.</p>		
        /// </remarks>
		protected bool ShouldSerializeMdiMergeable()
		{
		    // The default is true, so only false is serialized, and Reset restores true.
		    bool defaultValue = true;
		
            return this.mdiMergeable != defaultValue;
		}

        /// <summary>
        /// Resets MdiMergeable property to its default value.
        /// </summary>
        /// <seealso cref="MdiMergeable"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMdiMergeable()
        {
            this.MdiMergeable = true;
        }

		#endregion //MdiMergeable

		#region MdiParentManager

		/// <summary>
        /// Returns the <see cref="UltraToolbarsManager"/> object of the MDI parent form's UltraToolbarsManager. (Read-only)
		/// </summary>
        /// <remarks>
        /// <seealso cref="UltraToolbarsManager.MdiMergeable"/>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraToolbarsManager MdiParentManager
		{
			get
			{
				return this.parentManager;
			}
		}

        #endregion //MdiParentManager

        #region MenuAnimationStyle

        /// <summary>
        /// indicates whether menus drop down with no animation, slide or unfold (Default: None)
        /// </summary>
        [ LocalizedCategory( "LC_Appearance" ) ]
        [ LocalizedDescription( "LD_UltraToolbarsManager_P_MenuAnimationStyle" ) ]
        public MenuAnimationStyle MenuAnimationStyle
        {
            get
            {
                return this.menuAnimationStyle;
            }
            set
            {
                if ( value != this.menuAnimationStyle)
                {
                    // Values outside the enum are rejected, including integers cast to
                    // MenuAnimationStyle.
                    if ( !Enum.IsDefined( typeof( MenuAnimationStyle ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( ResourceStrings.GetString("LE_V2_Exception_99"));

                    this.menuAnimationStyle = value;

					this.NotifyPropChange (PropertyIds.MenuAnimationStyle);
                }
            }
        }

        /// <summary>
        /// Returns true if object should be serialized.
        /// </summary>
        /// <remarks>
        /// <p class='body'>This method is called by the associated designer to determine whether 'MenuAnimationStyle' property should be serialized.</p>		
        /// </remarks>
        protected internal bool ShouldSerializeMenuAnimationStyle()
        {
            return this.menuAnimationStyle != MenuAnimationStyle.None;
        }
        
        /// <summary>
        /// Resets MenuAnimationStyle property to its default value.
        /// </summary>
        /// <seealso cref="MenuAnimationStyle"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMenuAnimationStyle()
        {
            this.MenuAnimationStyle = MenuAnimationStyle.None;
        }

		#endregion // MenuAnimationStyle

		#region MenuSettings

		/// <summary>
		/// Menu settings
		/// </summary>
		[ LocalizedCategory( "LC_Data" ) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription( "LD_UltraToolbarsManager_P_MenuSettings" )]
		public MenuSettings MenuSettings
		{
			get
			{
				if ( null == this.menuOptions )
				{
					this.menuOptions = new MenuSettings( this );
					this.menuOptions.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.menuOptions;
			}
		}

		/// <summary>
		/// Returns true if object should be serialized.
		/// </summary>
		/// <remarks>
		/// <p class='body'>This method is called by the associated designer to determine whether 'MenuSettings' property should be serialized.</p>		
		/// </remarks>
		protected bool ShouldSerializeMenuSettings()
		{
			// Nothing is serialized while the settings object has never been created.
			return null != this.menuOptions && this.menuOptions.ShouldSerialize( );
		}

		/// <summary>
		/// Resets MenuSettings property to its default value.
		/// </summary>
		/// <seealso cref="MenuSettings"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMenuSettings()
		{
			// Resets in place and keeps the same instance, so the subscribed handler stays
			// attached.
			if ( null != this.menuOptions )
				this.menuOptions.Reset( );
		}
		#endregion //MenuSettings

		#region MergedTools

		/// <summary>
		/// Collection of users tools
		/// </summary>
        [ LocalizedCategory( "LC_Data" ) ]
        [ LocalizedDescription( "LD_UltraToolbarsManager_P_MergedTools" ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		[ Browsable( false ) ]
		public MergedToolsCollection MergedTools
		{
			get
			{
				if ( null == this.mergedTools )
				{
					// The merged tools collection is created on first access, with its change
					// handler already attached.
					this.mergedTools = new MergedToolsCollection( this );
					this.mergedTools.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.mergedTools;
			}
		}

        /// <summary>
        /// Returns true if object should be serialized.
        /// </summary>
        /// <remarks>
        /// <p class='body'>This method is called by the associated designer to determine whether 'MergedTools' property should be serialized.</p>		
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeMergedTools()
        {
            if ( this.mergedTools != null && this.mergedTools.Count > 0 )
                return true;

            return false;
        }


        /// <summary>
        /// Resets MergedTools property to its default value.
        /// </summary>
        /// <seealso cref="MergedTools"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetMergedTools()
        {
            // Dropped rather than cleared, so the next read creates a new empty collection.
            if ( null != this.mergedTools )
            {
                this.mergedTools.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.mergedTools = null;
            }
        }

		#endregion //MergedTools

		#region OptionSets

		/// <summary>
		/// Collection of OptionSets
		/// </summary>
		/// <remarks>
		/// <p class="body">An <b>OptionSet</b> is a set of settings that can be shared among multiple tools.</p>
		/// </remarks>
		[ LocalizedCategory( "LC_Data" ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [ Editor( typeof( Infragistics.Win.UltraWinToolbars.Design.OptionSetsCollectionTypeEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
        [ LocalizedDescription( "LD_UltraToolbarsManager_P_OptionSets" ) ]
		public OptionSetsCollection OptionSets
		{
			get
			{
				if ( this.optionSets == null )
				{
					this.optionSets = new OptionSetsCollection( this );
					this.optionSets.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.optionSets;
			}
		}

        /// <summary>
        /// Returns true if object should be serialized.
        /// </summary>
        /// <remarks>
        /// <p class='body'>This method is called by the associated designer to determine whether 'OptionSets' property should be serialized.</p>		
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeOptionSets()
        {
            if ( this.optionSets != null && this.optionSets.Count > 0 )
                return true;

            return false;
        }


        /// <summary>
        /// Resets OptionSets property to its default value.
        /// </summary>
        /// <seealso cref="OptionSets"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetOptionSets()
        {
            if ( null != this.optionSets )
            {
				// In design mode with option sets present there, inherited option sets are kept
				// and only the rest are removed. Otherwise the whole collection is cleared.
				if ( this.DesignMode && this.hasOptionSetsInDesign )
				{
					for ( int i = 0; i < this.optionSets.Count; i++ )
					{
						if ( !this.optionSets[i].Inherited )
						{
							this.optionSets.RemoveAt( i );
							// The index steps back after a removal, so the item that shifted into
							// slot i is still checked. For example, removing index 1 from three
							// non-inherited sets leaves the old index 2 at index 1, and it is
							// checked next.
							i--;
						}	
					}

					return;
				}

				this.optionSets.Clear( );
            }
        }

		#endregion //OptionSets

		#region ShowFontNamesInFont

		/// <summary>
        /// Determines whether the font name editor displays each font name in that font.
		/// </summary>
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ LocalizedDescription( "LD_UltraToolbarsManager_P_ShowFontNamesInFont" ) ]
		public bool ShowFontNamesInFont
		{
			get
			{
				// The backing field defaults to true.
				return this.showFontNamesInFont;
			}
			set
			{
				if ( value != this.showFontNamesInFont ) 
				{
					this.showFontNamesInFont = value;
					
					// Update the underlying editor
					//
					if ( this.fontNameEditor != null )
						this.fontNameEditor.ShowFontNamesInFont = value;

					this.NotifyPropChange( PropertyIds.ShowFontNamesInFont );
				}
			}
		}
        /// <summary>
        /// Returns true if object should be serialized.
        /// </summary>
        /// <remarks>
        /// <p class='body'>This method is called by the associated designer to determine whether 'ShowFontNamesInFont' property should be serialized.</p>		
        /// </remarks>
		protected bool ShouldSerializeShowFontNamesInFont()
		{
			// The default is true, so only false is serialized.
			bool defaultValue = true;

            return this.showFontNamesInFont != defaultValue;
		}
		#endregion //ShowFontNamesInFont

    }

	#endregion // UltraToolbarsManager Class

}
