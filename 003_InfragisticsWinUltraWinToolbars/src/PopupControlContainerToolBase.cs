namespace Infragistics.Win.UltraWinToolbars
{
	#region Using directives.

	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Runtime.Serialization;

	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;
	using System.ComponentModel.Design.Serialization;

	#endregion Using directives.

    /// <summary>
    /// Abstract base class for tools that display a control in a popup.
    /// </summary>
	public abstract class PopupControlContainerToolBase : Infragistics.Win.UltraWinToolbars.TearawayToolBase
	{
		#region Member Variables

		private AppearanceHolder	popupAppearance		= null;

		#endregion Member Variables
		
		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="PopupControlContainerToolBase"/> instance.
		/// </summary>
		/// <param name="key">Unique key for the tool.</param>
		public PopupControlContainerToolBase( string key ) : base( key )
		{}

		/// <summary> 
		/// Initializes a new <see cref="PopupControlContainerToolBase"/> instance from serialized data.
		/// Since this class implements <b>ISerializable</b>, this constructor is required.
		/// </summary>
		/// <param name="info">A SerializationInfo object containing the serialized object data.</param>
		/// <param name="context">The StreamingContext for the serialized object.</param>
		protected PopupControlContainerToolBase( SerializationInfo info, StreamingContext context ) 
			: base( info, context )
		{
			foreach ( SerializationEntry entry in info )
			{ 
				switch ( entry.Name )
				{
					case "PopupAppearance":
						this.popupAppearance = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.popupAppearance );
						break;
				} 
			}
		} // PopupControlContainerToolBase 

		#endregion Constructors

		#region Methods

		#region IsControlContainer

		/// <summary>
		/// Indicates whether the tool is a ControlContainerTool or derived from it.
		/// This is used to by the popup manager to determine if it should call Close method 
		/// on the control drop down before showing another control dropdown.
		/// </summary>
		public override bool IsControlContainer
		{
			get
			{
				return true;
			}
		}
		
		#endregion // IsControlContainer

		#region PopupAppearance, HasPopupAppearance, ShouldSerializePopupAppearance, ResetPopupAppearance

		/// <summary>
		/// Returns or sets the overall visual appearance settings of the popup portion of the tool when the owning toolbar resides on a menu.
		/// </summary>
        [LocalizedDescription("LD_PopupControlContainerToolBase_P_PopupAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase PopupAppearance
		{
			get
			{					
                return this.ExtraSharedProps.PopupAppearance;
			}
			set
			{
                this.ExtraSharedProps.PopupAppearance = value;
			}
		}

		/// <summary> 
		/// Indicates whether a popup appearance has been created for the tool.
		/// </summary>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool HasPopupAppearance
		{
			get
			{
                return this.ExtraSharedProps.HasPopupAppearance;
			}
		} // HasPopupAppearance

		/// <summary>
		/// Used by control serialization system
		/// </summary>
		protected bool ShouldSerializePopupAppearance()
		{
            // Only the root tool writes the appearance; the other instances share the same props,
            // so writing them too would repeat the value.
            return this.IsRootTool && this.ExtraSharedProps.ShouldSerializeAppearance();
		}

		/// <summary>
		/// Used to reset properties to their default values
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetPopupAppearance( )
		{
            this.ExtraSharedProps.ResetAppearance( );
		}
		
		#endregion // PopupAppearance, HasPopupAppearance, ShouldSerializePopupAppearance, ResetPopupAppearance

		#region ShowAsDropDownControl

		private bool ShowAsDropDownControl
		{
			get
			{
				// The control is drawn inline only on a toolbar that belongs to a tearaway tool;
				// popup menus never get this, while a menu bar, a tearaway owned directly by the
				// toolbars manager or an MDI merge placeholder do.
				if ( this.OwnerIsToolbar && this.OwningToolbar.TearawayToolOwner != null )
				{
					// This check comes before the others so a popup menu owner returns false even
					// when the toolbar is a menu bar.
					if ( this.OwningToolbar.TearawayToolOwner is PopupMenuTool )
						return false;

					if ( this.OwningToolbar.ToolbarType == ToolbarItemState.MenuBar 
						|| this.OwningToolbar.TearawayToolOwner.OwnerIsToolbarsManager
						|| this.OwningToolbar.TearawayToolOwner is MdiMergePlaceholderTool )
						return true;
				}

				return false;
			}
		} // ShowAsDropDownControl

		#endregion // ShowAsDropDownControl

		#region Reset

		/// <summary>
		/// Resets the PopupControlContainerToolBase.
		/// </summary>
		public override void Reset()
		{
			base.Reset( );
			ResetPopupAppearance( );
		}
		
		#endregion // Reset
		
		#region CreateMenuAgent

		internal override MenuAgentBase CreateMenuAgent() 
		{
			// When this tool is attached to a parent tool the drop-down is hosted for that parent,
			// so the host's events and popup tool refer to it rather than to this instance.
			ToolBase popupTool = this.AttachedParentTool != null ? this.AttachedParentTool : this;
			return new PopupControlHost( popupTool );
		}

		#endregion // CreateMenuAgent

		#region Serialization

		/// <summary>
		/// Populates a specified SerializationInfo instance with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> object.</param>
		/// <param name="context">The destination context of the serialization.</param>
		protected override void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			base.GetObjectData( info, context );

			// The holder is written rather than the appearance so the deserializing constructor
			// can read it back as an AppearanceHolder under the same name.
			if ( this.ShouldSerializePopupAppearance() )
				Utils.SerializeProperty( info, "PopupAppearance", this.ExtraSharedProps.PopupAppearanceHolder );
		} // GetObjectData
    
		#endregion // Serialization

		#region Initialize

		/// <summary>
		/// Internal method called by the UltraToolbarsManager to initialize the tool.
		/// </summary>
		/// <param name="parentCollection">The collection that contains this tool.</param>
		protected internal override void Initialize( ToolsCollectionBase parentCollection )
		{
			base.Initialize( parentCollection );

			// Deserialized appearance is held in a field until Initialize, because the shared
			// props and the toolbars manager's Appearances collection are only reachable once the
			// tool sits in a collection.
			if ( this.popupAppearance != null )
			{
				ExtraSharedProps.PopupAppearanceHolder = this.popupAppearance;
				// Subscribing here routes changes of the restored appearance to
				// OnSubObjectPropChanged, matching the subscription made when the holder is
				// created lazily.
				ExtraSharedProps.PopupAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				// Clearing the field makes the hand-over run once; a later Initialize only
				// reattaches the collection.
				this.popupAppearance = null;
			}

			// The holder is pointed at the manager's Appearances on every Initialize so
			// appearances shared by name resolve against the current manager.
			if ( null != this.ToolbarsManager &&
				null != ExtraSharedProps.PopupAppearanceHolder )
				ExtraSharedProps.PopupAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

		} // Initialize

		#endregion // Initialize

		#region CalculateLogicalSizeOfToolInstance

		/// <summary>
		/// Called internally by the toolbars manager to make the toolbar wrap and resize itself to the
		/// width of the toolbar.
		/// </summary>
		/// <returns>The minumum size of the tool instance. Tools that wish to change their behavior when
		/// they get wrapped override this method and return a bigger size for when they have been wrapped.
		/// </returns>
		protected internal override Size CalculateLogicalSizeOfToolInstance( )
		{
			if ( this.ShowAsDropDownControl )
			{
				UltraToolbar owningToolbar = this.OwningToolbar;

				if ( owningToolbar.TearawayToolOwner != null )
				{
					if ( this.Control != null )
					{
						// A vertical toolbar rotates the control by 90 degrees.
						//
						if ( owningToolbar.IsVertical )
							return new Size( this.Control.Size.Height, this.Control.Size.Width );
						else
							return this.Control.Size;
					}
					else
						return this.DefaultSize;
				}
			}

			// Otherwise use the base class.
			//
			return base.CalculateLogicalSizeOfToolInstance( );
		} // CalculateLogicalSizeOfToolInstance
		
		#endregion // CalculateLogicalSizeOfToolInstance

		#region ExtraSharedProps, ExtraSharedPropsCount

		private PopupSharedProps ExtraSharedProps
		{
			get
			{
                // Extra shared props are stored in slots by index; this class takes the slot just
                // past those used by its base classes, matching the count raised by
                // ExtraSharedPropsCount.
                if ( null == this.GetExtraSharedProps( base.ExtraSharedPropsCount ) )
                {
                    PopupSharedProps esp = new PopupSharedProps( this );
                    this.SetExtraSharedProps( esp, base.ExtraSharedPropsCount );
                }

				return (PopupSharedProps)this.GetExtraSharedProps( base.ExtraSharedPropsCount );
			}
		}


        /// <summary>
        /// Returns the # of ExtraShared Props for this Tool
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        protected override int ExtraSharedPropsCount
        {
            // Raising the count by one reserves the slot read by ExtraSharedProps; a derived class
            // that adds its own props must build on this count the same way.
            get { return base.ExtraSharedPropsCount + 1; }
        }

		#endregion // ExtraSharedProps, ExtraSharedPropsCount

		#region DefaultDropDownArrowStyle

		/// <summary>
		/// Returns the default drop down arrow style of the tool.
		/// </summary>
		protected override DropDownArrowStyle DefaultDropDownArrowStyle
		{ 
			get{ return DropDownArrowStyle.Segmented; } 
		}

		#endregion // DefaultDropDownArrowStyle

		#region GetToolbarUIElement

		/// <summary>
		/// Returns the UIElement for this tool. UIElements merely contain references to
		/// their owning tool and methods used to render tools.
		/// </summary>
		/// <param name="tool">Reference to the tool for which a toolbarUIElement should be returned.</param>
		/// <param name="parentElement">The <see cref="UIElement"/> for the owning toolbar.</param>
		/// <param name="previousElement">The previously created <see cref="UIElement"/> for the tool, or a null reference if no previous element has been created yet.</param>
		/// <param name="drawAsActive">Flag which indicates whether the mouse is over or underneath the tool.</param>
		/// <param name="drawAsPressed">Flag which indicates whether the left mouse button is currently down while over the tool.</param>
		/// <returns>An initialized <see cref="UIElement"/></returns>
		protected override UIElement GetToolbarUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			if ( this.ShowAsDropDownControl )
			{
				ControlContainerUIElement containerElement = null;

				// first see if we can reuse the element we've been passed, so as not to
				// needlessly create new elements.
				//
				if ( null != previousElement && 
					previousElement.GetType() == typeof( ControlContainerUIElement ) )
				{
					containerElement = previousElement as ControlContainerUIElement;
				}
			
				// if we don't have an element to reuse, create a new one.
				//
				if ( null == containerElement )
				{ 
					// create the element
					//
					containerElement = new ControlContainerUIElement( parentElement, tool, this.Control );
				}
				else
				{ 
					// if we have an element, reinitialize it
					//
					containerElement.UpdateTool( tool, this.Control );
				}
				return containerElement;
			}
				
			return base.GetToolbarUIElement( tool, parentElement, previousElement, drawAsActive, drawAsPressed );
		} // GetToolbarUIElement

		/// <summary>
		/// Returns the type have the UIElement for this tool.
		/// </summary>
		/// <returns>Type of UIElement.</returns>
		protected internal override System.Type GetToolbarUIElementType()
		{
			// Must agree with GetToolbarUIElement, which returns a ControlContainerUIElement under
			// the same condition.
			return (true == this.ShowAsDropDownControl) ? typeof(ControlContainerUIElement) : base.GetToolbarUIElementType();
		} // GetToolbarUIElementType

		#endregion // GetToolbarUIElement

		#region OnPopupToolbarCreated

		/// <summary>
		/// Since we may be docking the popup toolbar in a cell or an hwnd source, disallow all docking for
		/// the popup toolbar.
		/// </summary>
		protected override void OnPopupToolbarCreated( )
		{
			// Docking is turned off on every side so the popup toolbar can only stay floating.
			this.PopupToolbar.Settings.AllowDockTop		= DefaultableBoolean.False;
			this.PopupToolbar.Settings.AllowDockBottom	= DefaultableBoolean.False;
			this.PopupToolbar.Settings.AllowDockLeft	= DefaultableBoolean.False;
			this.PopupToolbar.Settings.AllowDockRight	= DefaultableBoolean.False;
		} // OnPopupToolbarCreated	

		#endregion // OnPopupToolbarCreated

		#region OnSubObjectPropChanged

		/// <summary>
		/// This method gets called when any of this instance's property's change.
		/// Derived classes can override this method and perform any tasks that they require.
		/// </summary>
		/// <param name="propChange">Information about the property change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// HasPopupAppearance is checked first so the comparison does not reach into a holder
			// that has not been created.
			if ( this.HasPopupAppearance && 
				propChange.Source == ExtraSharedProps.PopupAppearanceHolder.RootAppearance )
			{
				this.NotifyPropChange( PropertyIds.PopupAppearance, propChange );
				// Changes from the popup appearance are reported under PopupAppearance only and
				// are not passed on to the base class.
				return;
			}

			base.OnSubObjectPropChanged( propChange );
		} // OnSubObjectPropChanged
		
		#endregion // OnSubObjectPropChanged

		#region OnTearawayToolbarCreated

		/// <summary>
		/// Appearances that are created as part of a tearaway toolbar are created from the Appearances
		/// collection which has Win32 default appearance on the root so there is no point to letting
		/// the user dock the tearaway toolbar.
		/// </summary>
		protected override void OnTearawayToolbarCreated( )
		{
			// Docking is turned off on every side so the torn-off toolbar can only stay floating.
			this.TearawayToolbar.Settings.AllowDockTop		= DefaultableBoolean.False;
			this.TearawayToolbar.Settings.AllowDockBottom	= DefaultableBoolean.False;
			this.TearawayToolbar.Settings.AllowDockLeft		= DefaultableBoolean.False;
			this.TearawayToolbar.Settings.AllowDockRight	= DefaultableBoolean.False;
		} // OnTearawayToolbarCreated
	
		#endregion // OnTearawayToolbarCreated


		#endregion Methods

    #region PopupSharedProps Class

        private class PopupSharedProps : Infragistics.Shared.SubObjectBase
        {
            #region Private Vars

            private PopupControlContainerToolBase owningTool = null;

            internal AppearanceHolder PopupAppearanceHolder = null;

            #endregion Private Vars

            #region Constructor
            	
            /// <summary>
            /// Initializes a new <see cref="PopupSharedProps"/> instance.
            /// </summary>
            /// <param name="owningTool">The tool to which this extra object belongs to.</param>
            internal PopupSharedProps( PopupControlContainerToolBase owningTool )
            {
                this.owningTool = owningTool;
            }
            
            #endregion // Constructor

            #region Properties

            #region PopupAppearance

            internal AppearanceBase PopupAppearance
            {
                get
                {
                    if ( null == this.PopupAppearanceHolder )
                    {
                        // Reading the appearance creates the holder on demand and hooks its change
                        // notifications, so after any read HasPopupAppearance depends on the
                        // holder's own state.
                        this.PopupAppearanceHolder = new AppearanceHolder();
                        this.PopupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    // The collection is refreshed on each read because the tool may have been
                    // moved to another toolbars manager.
                    if ( null != this.owningTool.ToolbarsManager )
                        this.PopupAppearanceHolder.Collection = this.owningTool.ToolbarsManager.Appearances;

                    return this.PopupAppearanceHolder.Appearance;
                }
                set
                {
                    // The setter proceeds when there is no holder yet, when the holder has no
                    // appearance, or when the value differs; assigning the same appearance that is
                    // already set raises no notification.
                    if ( null == this.PopupAppearanceHolder ||
                         false == this.PopupAppearanceHolder.HasAppearance ||
                         value != this.PopupAppearanceHolder.Appearance )
                    {
                        if ( null == this.PopupAppearanceHolder )
                        {
                            this.PopupAppearanceHolder = new AppearanceHolder();
                            this.PopupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                        }

                        if ( null != this.owningTool.ToolbarsManager )
                            this.PopupAppearanceHolder.Collection = this.owningTool.ToolbarsManager.Appearances;

                        this.PopupAppearanceHolder.Appearance = value;
                        this.owningTool.NotifyPropertyChanged( PropertyIds.PopupAppearance );
                    }
                }
            }

            #endregion // PopupAppearance

            #region HasPopupAppearance

            internal bool HasPopupAppearance
            {
                get
                {
                    // False both when no holder exists and when the holder exists but has no
                    // appearance.
                    return ( null != this.PopupAppearanceHolder ) && this.PopupAppearanceHolder.HasAppearance;
                }
            }

            #endregion // HasPopupAppearance

            #endregion // Properties

            #region Methods

            #region ShouldSerializeAppearance

            internal bool ShouldSerializeAppearance( )
            {
                return this.HasPopupAppearance && this.PopupAppearanceHolder.ShouldSerialize();
            }

            #endregion // ShouldSerializeAppearance

            #region ResetAppearance

            internal void ResetAppearance()
            {
                // Without an appearance there is nothing to reset and no change notification is
                // raised.
                if ( this.HasPopupAppearance )
                {
                    this.PopupAppearanceHolder.Reset();
                    this.owningTool.NotifyPropertyChanged( PropertyIds.PopupAppearance );
                }
            }

            #endregion // ResetAppearance


            #endregion Methods

        }
        #endregion // PopupSharedProps Class
 
	}

	#region PopupToolHostBase Class

	/// <summary>
	/// Base for the agents that show a popup tool's drop-down; it forwards open and close steps to
	/// the popup manager and resolves the popup's appearance through the toolbars manager.
	/// </summary>
	internal abstract class PopupToolHostBase : MenuAgentBase
	{
		#region Private Vars

		private PopupToolBase popupTool = null;
		private System.Windows.Forms.Control sourceControl = null;
		
		#endregion // Private Vars

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="popupTool">The popup tool that is shown.</param>
		public PopupToolHostBase( PopupToolBase popupTool )
            : base( popupTool.ToolbarsManagerInControl )
		{
			this.popupTool = popupTool;
		} // PopupToolHostBase

		#endregion // Constructor

		#region Methods

		#region OnPopupOpening

		/// <summary>
		/// Method that gets called right before the control container is shown as a popup window.
		/// </summary>
		protected override void OnPopupOpening( ) 
		{
			ToolbarsManager.PopupManager.OnBeforeControlContainerPopupToolDropdown( this, this.PopupTool );
		} // OnPopupOpening

		#endregion // OnPopupOpening

		#region OnPopupClosing

		/// <summary>
		/// Method that gets called when the control container is being closed.
		/// </summary>
		protected override void OnPopupClosing( ) 
		{
			ToolbarsManager.PopupManager.OnControlContainerPopupToolCloseup( this, this.PopupTool );	
		} // OnPopupClosing

		#endregion // OnPopupClosing

		#region OnPopupCloseup

		/// <summary>
		/// Method that gets called right after the control container is closed.
		/// </summary>
		/// <param name="sender">The source of the notification.</param>
		/// <param name="e">The event arguments.</param>
		protected internal override void OnPopupCloseup( object sender, EventArgs e )
		{
			ToolbarsManager.PopupManager.OnControlContainerPopupToolCloseup( this, this.PopupTool );
			// After a close the submenu animation flag is set again so the next drop-down of the
			// popup tool animates.
			this.PopupTool.IsSubMenuAnimationActive = true;
			base.OnPopupCloseup( sender, e );
		} // OnPopupCloseup

		#endregion // OnPopupCloseup

		#region SourceControl
			
		internal System.Windows.Forms.Control SourceControl 
		{
			get
			{
				return this.sourceControl;
			}
		} // SourceControl
		
		#endregion // SourceControl

		#region SetSourceControl
			
        internal void SetSourceControl( System.Windows.Forms.Control sourceControl )
		{
			this.sourceControl = sourceControl;
		} // SetSourceControl

		#endregion // SetSourceControl

		#region PopupTool

		/// <summary>
		/// Returns the popup tool.
		/// </summary>
        protected internal override PopupToolBase PopupTool
		{
			get { return popupTool; }
		} // PopupTool

		#endregion // PopupTool

		#region ImageList

		protected internal override ImageList ImageList
		{
			get
			{
				return this.PopupTool.ImageList;
			}
		} // ImageList

		#endregion // ImageList

		#region ResolveAppearance

		protected internal override void ResolveAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags flags )
		{
			this.ToolbarsManager.ResolvePopupAppearance( this.PopupTool, ref appearanceData, ref flags );
		}
		
		#endregion // ResolveAppearance

		#region IsMenuAnimationActive

		protected internal override bool IsMenuAnimationActive
		{
			get
			{
				// Under the Office2000 style animation is always on, whatever the owner says.
				if ( this.ToolbarsManager.Style == ToolbarStyle.Office2000 )
					return true;

				if ( this.PopupTool.OwnerIsToolbar )
					return this.PopupTool.OwningToolbar.IsMenuAnimationActive;
				else if ( this.PopupTool.OwnerIsMenu )
					return this.PopupTool.OwningMenu.IsSubMenuAnimationActive;
				else 
					return true;
			}
			set
			{
				if ( this.PopupTool.OwnerIsToolbar )
					this.PopupTool.OwningToolbar.IsMenuAnimationActive = value;
				else if ( this.PopupTool.OwnerIsMenu )
					this.PopupTool.OwningMenu.IsSubMenuAnimationActive = value;
			}
		}

		#endregion // IsMenuAnimationActive


        #region ShowSupplementalDropShadows

        /// <summary>
        /// Supplemental shadows are drawn only when the popup tool sits on a toolbar.
        /// </summary>
        protected override bool ShowSupplementalDropShadows { get { return base.ShowSupplementalDropShadows && this.PopupTool.OwnerIsToolbar; } }

        #endregion ShowSupplementalDropShadows

        #region DrawInterruptedBorders

        protected internal override bool DrawInterruptedBorders { get { return this.PopupTool.OwnerIsToolbar; } }

		#endregion // DrawInterruptedBorders

		#endregion // Methods

	} // PopupToolHostBase

	#endregion // PopupToolHostBase Class

	#region PopupControlHost Class

	/// <summary>
	/// Agent that shows a control container tool's hosted control inside a floating toolbar in a
	/// popup window.
	/// </summary>
	internal class PopupControlHost : PopupToolHostBase
	{
		#region Private Vars

		private ToolBase tool = null;
		private PopupControlContainerToolBase popupControlTool = null;

		#endregion // Private Vars

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="tool">The tool whose control is shown in the popup.</param>
		public PopupControlHost( ToolBase tool )
			: base( tool.PopupTool )
		{
			this.tool = tool;
			// The underlying tool must be a PopupControlContainerToolBase; the other members
			// dereference this field without a null check.
			this.popupControlTool = tool.UnderlyingTool as PopupControlContainerToolBase;
			// Attaching before use makes the underlying tool's state the one the popup works with;
			// the same call is repeated before dropping down and when the tearaway tool is read.
			tool.AttachToUnderlyingTool( );
		} // PopupControlHost

		#endregion // Constructor

		#region Properties

		#region AllowTearaway

		protected internal override bool AllowTearaway
		{
			get
			{
				return this.PopupControlTool.AllowTearaway && this.TearawayTool != null;
			}
		}

		#endregion // AllowTearaway

		#region CanResize

		protected internal override bool CanResize
		{
			get
			{
				// The popup size is fixed by the hosted control, so the user cannot resize it.
				return false;
			}
		}

		#endregion // CanResize

		#region ContainedControl

		protected internal override System.Windows.Forms.Control ContainedControl
		{
			get
			{
				return this.PopupControlTool.Control;
			}
		}

		#endregion // ContainedControl

		#region IsControlContainer

		protected internal override bool IsControlContainer
		{
			get
			{
				return true;
			}
		}

		#endregion // IsControlContainer

		#region IsMenuAnimationActive

		protected internal override bool IsMenuAnimationActive
		{
			get
			{
				// The hosted control drop-down never animates, and setting the flag has no effect.
				return false;
			}
			set
			{
			}
		}

		#endregion // IsMenuAnimationActive

		#region IsSideStripVisible

		protected internal override bool IsSideStripVisible
		{
			get
			{
				return false;
			}
		}

		#endregion // IsSideStripVisible

		#region OkToDropDown

		protected internal override bool OkToDropDown
		{
			get
			{
				// Dropping down needs an enabled tool and a control to show; a color picker with
				// no toolbars manager returns no control, so it does not drop down.
				return this.popupControlTool.EnabledResolved && this.popupControlTool.Control != null;
			}
		}

		#endregion // OkToDropDown

		#region PopupStyle

		protected internal override PopupStyle PopupStyle
		{
			get
			{
				return Infragistics.Win.UltraWinToolbars.PopupStyle.Toolbar;
			}
		}

		#endregion // PopupStyle

		#region SideStripWidth

		protected internal override int SideStripWidth
		{
			get
			{
				return 0;
			}
		}

		#endregion // SideStripWidth

		#region SideStripText

		protected internal override string SideStripText
		{
			get
			{
				return string.Empty;
			}
		}

		#endregion // SideStripText

		#region TearawayTool

		protected internal override TearawayToolBase TearawayTool
		{
			get
			{
				this.tool.AttachToUnderlyingTool( );
				return this.popupControlTool;
			}
		}

		#endregion // TearawayTool

		#region PopupControlTool

		internal PopupControlContainerToolBase PopupControlTool
		{
			get
			{
				return this.popupControlTool;
			}
		}

		#endregion // PopupControlTool

		#endregion // Properties

		#region Methods

		#region OnBeforeDropdown

		protected internal override void OnBeforeDropdown( ref bool cancel )
		{
			this.tool.AttachToUnderlyingTool( );

			BeforeToolDropdownEventArgs args = new BeforeToolDropdownEventArgs( this.PopupControlTool, this.SourceControl );
			this.ToolbarsManager.RaiseToolbarEvent( ToolbarEventIds.BeforeToolDropdown, args );
			// The event's Cancel decides the outcome before the base class runs, which may still
			// set cancel.
			cancel = args.Cancel;

			base.OnBeforeDropdown( ref cancel );
		} // OnBeforeDropdown

		#endregion // OnBeforeDropdown

		#region OnDropdownCompleted

		protected internal override void OnDropdownCompleted( )
		{
			this.ToolbarsManager.RaiseToolbarEvent( ToolbarEventIds.AfterToolDropdown, new ToolDropdownEventArgs( this.PopupControlTool, this.SourceControl ) );
			base.OnDropdownCompleted( );
		} // OnDropdownCompleted

		#endregion // OnDropdownCompleted

		#region OnPopupClosing

		protected override void OnPopupClosing( )
		{
			base.OnPopupClosing( );
			// The control is released after the base notifies the popup manager of the close-up.
			this.ReleaseContainedControl( );
		} // OnPopupClosing

		#endregion // OnPopupClosing

		#region OnPopupCloseup

		protected internal override void OnPopupCloseup( object sender, EventArgs e )
		{
			// Releasing the control first returns it to the tool before AfterToolCloseup handlers
			// run.
			this.ReleaseContainedControl( );
			this.ToolbarsManager.RaiseToolbarEvent( ToolbarEventIds.AfterToolCloseup, new ToolDropdownEventArgs( this.PopupControlTool, this.SourceControl ) );

			if ( this.PopupTool != null )
			{
				UIElement element = this.tool.UIElement;

				if ( element == null )
				{
					// A tool with no UI element cannot be under the mouse, so it is deactivated at
					// once.
					this.tool.ToolbarsManager.ActivateTool( this.tool, false, true );
				}
				else if ( this.tool.ToolbarsManager.ActiveTool == this.tool )
				{
					// Deactivate the tool unless the mouse is still over it.
					//
					System.Windows.Forms.Control elementControl = element.Control;
					if ( elementControl != null )
					{
						// The mouse position is in screen coordinates and must be converted to the
						// element's control before testing against the element rectangle.
						Point mousePoint = elementControl.PointToClient( System.Windows.Forms.Control.MousePosition );
						if ( ! element.Rect.Contains( mousePoint ) )
							this.tool.ToolbarsManager.ActivateTool( this.tool, false, true );
					}
				}
			}

			base.OnPopupCloseup( sender, e );
		} // OnPopupCloseup

		#endregion // OnPopupCloseup

		#region CreatePopupControl

		protected internal override PopupControlBase CreatePopupControl( )
		{
			System.Windows.Forms.Control control = this.PopupControlTool.Control;
			Size dockAreaSize;

			if ( control != null )
			{
				dockAreaSize = control.Bounds.Size;
				// The drop-down is the hosted control's size plus a padding band on each side, so
				// each dimension grows by twice ControlContainerTool.borderPadding; with a 100x50
				// control and a padding of 2 the dock area is 104x54.
				dockAreaSize.Height += 2 * ControlContainerTool.borderPadding;
				dockAreaSize.Width += 2 * ControlContainerTool.borderPadding;
			}
			else
			{
				// With no hosted control the dock area falls back to a fixed 10x20 so the toolbar
				// and popup still get a non-empty size.
				dockAreaSize = new Size( 10, 20 );
			}

			UltraToolbarsDockArea dockArea = new UltraToolbarsDockArea( DockStyle.None );
			dockArea.Size = dockAreaSize;
			dockArea.ToolbarsManager = this.ToolbarsManager;
			dockArea.AddToolbar( this.PopupControlTool.PopupToolbar, 0, 0 );
			// The floating toolbar is given the same size as the dock area so it fills the area
			// exactly rather than sizing itself to its tools.
			this.PopupControlTool.PopupToolbar.SetFloatingSizeInternal( dockAreaSize );

			PopupMenuControl popupControl = new PopupMenuControl( this, dockArea );

			// The popup window wraps the dock area with a menu border on every side, adding twice
			// MenuBorderThickness to each dimension; a 104x54 dock area with a border of 1 gives a
			// 106x56 popup.
			Size popupSize = dockAreaSize;
			popupSize.Height += 2 * this.ToolbarsManager.Metrics.MenuBorderThickness;
			popupSize.Width += 2 * this.ToolbarsManager.Metrics.MenuBorderThickness;

			if ( this.AllowTearaway )
			{
				// A tearaway strip sits above the dock area, so only the height grows, by the
				// strip height plus the item padding, and the dock area is pushed down by the same
				// amount below the top border.
				popupSize.Height += this.ToolbarsManager.Metrics.TearawayStripHeight + this.ToolbarsManager.Metrics.PaddingAroundMenuitem;
				popupControl.Size = popupSize;
				dockArea.Location = new Point( this.ToolbarsManager.Metrics.MenuBorderThickness,
					this.ToolbarsManager.Metrics.TearawayStripHeight + this.ToolbarsManager.Metrics.PaddingAroundMenuitem + this.ToolbarsManager.Metrics.MenuBorderThickness );
			}
			else
			{
				popupControl.Size = popupSize;
				// Without a tearaway strip the dock area sits just inside the top-left border.
				dockArea.Location = new Point( this.ToolbarsManager.Metrics.MenuBorderThickness, this.ToolbarsManager.Metrics.MenuBorderThickness );
			}

			popupControl.Controls.Add( dockArea );

			return popupControl;
		} // CreatePopupControl

		#endregion // CreatePopupControl

		#region ReleaseContainedControl

		private void ReleaseContainedControl( )
		{
			PopupControlContainerToolBase controlTool = this.PopupControlTool;

			// The contained control is released only when the popup toolbar's first tool is the
			// one currently hosting it, so a control already moved into another host, such as a
			// torn-off toolbar, is left where it is.
			if ( controlTool != null && controlTool.ToolWithContainedControl == controlTool.PopupToolbar.Tools[0] )
				controlTool.PopupToolbar.Tools[0].InitializeContainedControl( false, null );
		} // ReleaseContainedControl

		#endregion // ReleaseContainedControl

		#endregion // Methods

	} // PopupControlHost

	#endregion // PopupControlHost Class
}
