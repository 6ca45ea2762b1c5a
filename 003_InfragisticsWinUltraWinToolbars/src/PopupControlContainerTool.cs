using System;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{	
	#region PopupControlContainerTool Class

	/// <summary>
	/// A PopupControlContainerTool hosts a <see cref="System.Windows.Forms.Control"/> in a popup.
	/// </summary>
	[ Serializable() ]
	[TypeConverter(typeof(PopupControlContainerTool.PopupControlContainerToolConverter))]
	public class PopupControlContainerTool : PopupControlContainerToolBase, ISerializable
	{
		#region Private Variables (PopupControlContainerTool)
		
		private string					controlName = null;

		#endregion Private Variables (PopupControlContainerTool)		

		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="PopupControlContainerTool"/> 
		/// </summary>
		public PopupControlContainerTool(string key) : base(key)
		{
		}

        #region Deserialization constructor

		/// <summary>
		/// Constructor used during deserialization of the object.  
		/// </summary>
		/// <param name="info">Information used during deserialization</param>
		/// <param name="context">Context information</param>
		protected PopupControlContainerTool( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			// Entries other than Control are ignored here; the base constructor handles them.
			foreach ( SerializationEntry entry in info )
			{
                switch (entry.Name)
				{
                    case "Control":
                        this.controlName = (string)Utils.DeserializeProperty(entry, typeof(string), controlName);
                        break;
				}
			}
		}

		#endregion //Deserialization constructor
		
		#endregion Constructors

		#region ISerializable Members

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		#endregion //ISerializable Members

        #region Control

        /// <summary>
		/// Gets or sets the <see cref="System.Windows.Forms.Control"/> that is contained in the popup.
		/// </summary>
		/// <value>
		/// Returns/sets a <see cref="System.Windows.Forms.Control"/> object which is to be hosted in the popup.
		/// </value>
		[BrowsableAttribute( true )]
		[LocalizedDescription("LD_PopupControlContainerTool_P_Control")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory( "LC_Behavior" )]
		[TypeConverter(typeof(Infragistics.Win.UltraWinToolbars.Design.ContainerToolControlConverter))]
		[EditorBrowsable( EditorBrowsableState.Always )]
		public override System.Windows.Forms.Control Control
		{ 
			get
			{ 
                return this.ExtraSharedProps.Control;
			}
			set
			{ 
                // Assigning the control is refused when a tool with different shared props already
                // hosts that control, which keeps one control from being shared across unrelated
                // tools. Tools that share props may reuse it.
                if (this.ExtraSharedProps.Control != value)
				{
                    if ( this.ToolbarsManager != null )
                    {
                        ToolBase tool = this.ToolbarsManager.FindToolForControl(value);

                        if (  tool != null && tool.SharedProps != this.SharedProps )
                            throw new NotSupportedException(ResourceStrings.GetString("LER_Exception_2", new object[] { tool.ToString() }));
                    }

					this.ExtraSharedProps.Control = value;
				}
			}
		}

		/// <summary>
		/// Determines if the Control Property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		protected bool ShouldSerializeControl()
		{
			// Only the root tool writes the control name; the other instances share the same
			// store.
			return this.IsRootTool && this.ExtraSharedProps.Control != null;
		}

		/// <summary>
		/// Resets the Control Property to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetControl()
		{
			this.ExtraSharedProps.Control = null;
		}

		#endregion //Control

        #region Reset

        /// <summary>
		/// Resets the PopupControlContainerTool to its initial state.
		/// </summary>
		public override void Reset()
		{
			this.ResetControl();
		}

		#endregion //Reset

        #region Clone

        /// <summary>
		/// Returns clone of PopupControlContainerTool.
		/// </summary>
		/// <param name="cloneNewInstance">Passed on to InitializeFrom of the new tool.</param>
		/// <returns>Clone of PopupControlContainerTool instance</returns>
		protected internal override ToolBase Clone(bool cloneNewInstance)
		{
			PopupControlContainerTool clonedTool = new PopupControlContainerTool(this.Key);            
			clonedTool.InitializeFrom(this, cloneNewInstance);
			return clonedTool;
		}

        #endregion //Clone

        #region GetObjectData

        /// <summary>
		/// Method used to serialize the object.
		/// </summary>
		/// <param name="info">Serialization information needed to interpret the data being deserialized</param>
		/// <param name="context">Context information</param>
		[ SecurityPermission( SecurityAction.Demand, SerializationFormatter = true ) ]
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );
			if ( this.ShouldSerializeControl() )
			{
				// Only the control's Name is stored. It is resolved back to a control in
				// Initialize through FindControlByName.
				Utils.SerializeProperty( info, "Control", this.Control.Name );
			}
		}

		#endregion //GetObjectData

        #region Initialize

        /// <summary>
		/// Method called to initialize the tool after it is added to the manager
		/// </summary>
		/// <param name="parentCollection">ToolsCollection that contains this tools</param>
		protected internal override void Initialize(ToolsCollectionBase parentCollection)
		{
			base.Initialize( parentCollection );

			// The name read during deserialization is held until a manager exists. It is applied
			// once and then cleared, so later Initialize calls leave Control unchanged.
			if ( this.controlName == null )
				return;

			if ( this.ToolbarsManager == null )
				return;

            this.Control = this.ToolbarsManager.FindControlByName(this.controlName);
			this.controlName = null;
		}

		#endregion //Initialize

        #region InitializeFrom

        /// <summary>
		/// Called when the properties of this tool are to be inherited from another tool instance.
		/// </summary>
		/// <param name="sourceTool">Specified <see cref="ToolBase"/> instance.</param>
		/// <param name="cloneNewInstance">Indicates whether a new instance is being cloned.</param>
		protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );
		}

		#endregion //InitializeFrom

        #region InternalSetToolWithContainedControl

        /// <summary>
		/// For internal use only.
		/// </summary>
		protected internal override void InternalSetToolWithContainedControl(ToolBase tool)
		{
			this.ExtraSharedProps.ToolWithControl = tool;
		}
		#endregion //InternalSetToolWithContainedControl

		#region Properties (PopupControlContainerTool)

		#region ExtraSharedPropsCount

		/// <summary>
		/// Gets the extra shared props count. Classes that overrides this function should have an overriden ExtraSharedProps property which
		/// should take into account the number of extra shared props created.
		/// </summary>
		/// <value>Returns the extra shared props required based.</value>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		protected override int ExtraSharedPropsCount
		{
			get
			{
				// One extra slot is reserved beyond the base count. ExtraSharedProps uses index
				// base.ExtraSharedPropsCount, which is that slot.
				return base.ExtraSharedPropsCount + 1;
			}
		}

		#endregion //ExtraSharedPropsCount

		#endregion Properties (PopupControlContainerTool)

        #region Properties (Internal and Private)

        #region IsControlContainer
        /// <summary>
		/// Returns true to indicate that this tool hosts another control
		/// </summary>
		public override bool IsControlContainer
		{
			get
			{
				return true;
			}
		} 
		#endregion //IsControlContainer

        #region IsContainedControlShared
        /// <summary>
		/// Returns true to indicate that the contained control is shared.
		/// </summary>
		protected internal override bool IsContainedControlShared
		{
			get
			{
				return true;
			}
		} 
		#endregion //IsContainedControlShared

        protected internal override void OnCustomizeModeBegin()
        {
            this.ExtraSharedProps.DisableControlForCustomize();
        }

        protected internal override void OnCustomizeModeEnd()
        {
            this.ExtraSharedProps.RestoreControlEnabled();
        }

        #region ToolWithContainedControl
        /// <summary>
		/// Returns an instance of a ToolBase derived class hosting this instance
		/// </summary>
		protected internal override ToolBase ToolWithContainedControl
		{
			get
			{
				return this.ExtraSharedProps.ToolWithControl;
			}
		}
		#endregion //ToolWithContainedControl

        private SharedPropertyStore ExtraSharedProps
        {
            get
            {
                // The store is created lazily on first access at this class's slot, so Control and
                // ToolWithControl are shared by every tool that shares the props.
                if (this.GetExtraSharedProps(base.ExtraSharedPropsCount) == null)
                {
                    SharedPropertyStore extraSharedProps = new SharedPropertyStore(this);
                    this.SetExtraSharedProps(extraSharedProps, base.ExtraSharedPropsCount);
                }

                return (SharedPropertyStore)this.GetExtraSharedProps(base.ExtraSharedPropsCount);
            }
        }

        #endregion Properties (Internal and Private)

        #region PopupControlContainerToolConverter class Definition
        /// <summary>
        /// Type converter for PopupControlContainerTool instances that supports conversion to an InstanceDescriptor.
        /// </summary>
        public class PopupControlContainerToolConverter : System.ComponentModel.ExpandableObjectConverter
        {
            /// <summary>
            /// Gets a value indicating whether this converter can convert an object to the specified type using the specified context.
            /// </summary>
            /// <param name="context">An System.ComponentModel.ITypeDescriptorContext that provides a format context.</param>
            /// <param name="destinationType">A System.Type that represents the type you want to convert to.</param>
            /// <returns>
            /// true if this converter can perform the conversion; otherwise, false.
            /// </returns>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                    return true;
                return base.CanConvertTo(context, destinationType);
            }

            /// <summary>
            /// Converts object into specified type.
            /// </summary>
            /// <param name="context">An System.ComponentModel.ITypeDescriptorContext that provides a format context.</param>
            /// <param name="culture">An optional System.Globalization.CultureInfo.</param>
            /// <param name="value">Value to convert.</param>
            /// <param name="destinationType">Type to convert to.</param>
            /// <returns>
            /// Instance of the requested type.
            /// </returns>
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                {
                    System.Reflection.ConstructorInfo ctor = typeof(PopupControlContainerTool).GetConstructor(new Type[] { typeof(string) });
                    PopupControlContainerTool tool = (PopupControlContainerTool)value;
                    // The designer generates code that calls new PopupControlContainerTool(key);
                    // the other properties are serialized separately.
                    return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctor, new object[] { tool.Key }, false);
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
        #endregion //PopupControlContainerToolConverter class Definition

        #region SharedPropertyStore Class

		private class SharedPropertyStore : SubObjectBase
		{
			private bool					enabledInternal;

			private PopupControlContainerTool		owningTool					= null;

			private Control					controlInternal				= null;
	        private ToolBase                toolWithControl             = null;

	        private bool hasBeenCustomized = false;

			#region SharedPropertyStore Constructor

			internal SharedPropertyStore(PopupControlContainerTool owningTool)
			{
				this.owningTool = owningTool;
			}

			#endregion //SharedPropertyStore Constructor

			#region Internal Properties

	        #region Control
	        internal Control Control
			{
				get
				{
					return this.controlInternal;
				}
				set
				{
	                if ( this.controlInternal != value )
					{
	                    // ValidateKeyChange runs before the field is assigned, so an exception
	                    // from it leaves the old control in place.
	                    this.owningTool.ValidateKeyChange();
						this.controlInternal = value;
						this.owningTool.NotifyPropertyChanged( PropertyIds.Control );
					}
	            }
	        }
	        #endregion //Control

	        #region ToolWithControl
	        internal ToolBase ToolWithControl
	        {
	            get
	            {
	                if (this.toolWithControl == null)
	                    return null;

	                // If Control is null, reading Parent throws; the exception is swallowed and
	                // the stored tool is still returned. A control with no parent yields null.
	                try
	                {
	                    if (this.Control.Parent == null)
	                        return null;
	                }
	                catch
	                {
	                }

	                return this.toolWithControl;
	            }
	            set
	            {
	                if (this.toolWithControl != value)
	                {
	                    this.toolWithControl = value;
	                }
	            }
	        }
	        #endregion //ToolWithControl

	        #region Methods

	        internal void DisableControlForCustomize()
	        {
	            // The hasBeenCustomized flag makes this run only once, so nested begin calls
	            // cannot overwrite the saved Enabled state with false.
	            if ( this.hasBeenCustomized || this.Control == null )
	                return;

	            this.hasBeenCustomized = true;

	            this.enabledInternal = this.Control.Enabled;
	            this.Control.Enabled = false;
	        }

	        internal void RestoreControlEnabled()
	        {
	            if ( !this.hasBeenCustomized )
	                return;

	            // The saved Enabled value is restored only when a disable was recorded; if the
	            // control was cleared in the meantime, nothing is applied.
	            this.hasBeenCustomized = false;

	            if ( this.Control != null )
	                this.Control.Enabled = this.enabledInternal;
	        }

	        #endregion Methods

	        #endregion Internal Properties
	    }

		#endregion //SharedPropertyStore Class
    }

	#endregion //PopupControlContainerTool Class

    #region PopupMenuToolAgent Class

    internal class PopupMenuToolAgent : PopupToolHostBase
    {
        private PopupMenuTool popupMenuTool = null;

        public PopupMenuToolAgent(PopupMenuTool popupMenuTool)
            : base(popupMenuTool)
        {
            this.popupMenuTool = popupMenuTool;
        }

        #region Events

        #region OnAfterToolDropdown

        protected internal override void OnAfterToolDropdown()
        {
            this.ToolbarsManager.RaiseToolbarEvent(ToolbarEventIds.AfterToolDropdown, new ToolDropdownEventArgs(this.PopupMenuTool, this.SourceControl));
            base.OnAfterToolDropdown();
        }

        #endregion // OnAfterToolDropdown

        #region OnBeforeToolDropdown

        protected internal override void OnBeforeToolDropdown(ref bool cancel)
        {
            BeforeToolDropdownEventArgs e = new BeforeToolDropdownEventArgs(this.PopupTool, this.SourceControl);
            this.ToolbarsManager.RaiseToolbarEvent(ToolbarEventIds.BeforeToolDropdown, e);
            
            // The handler's Cancel value replaces the incoming flag, so an earlier true is
            // overwritten before the base class sees it.
            cancel = e.Cancel;

            base.OnBeforeToolDropdown(ref cancel);
        }

        #endregion // OnBeforeToolDropdown

        #region OnPopupCloseup

        protected internal override void OnPopupCloseup(object sender, EventArgs e)
        {
            this.ToolbarsManager.RaiseToolbarEvent(ToolbarEventIds.AfterToolCloseup, new ToolDropdownEventArgs(this.PopupMenuTool, this.SourceControl));
            base.OnPopupCloseup(sender, e);
        }

        #endregion // OnPopupCloseup

        #endregion // Events

        #region Properties

        #region AllowTearaway
        protected internal override bool AllowTearaway
        {
            get
            {
                // Tearaway requires both the tool's setting and a tearaway tool; TearawayTool
                // returns the popup menu tool itself.
                return this.PopupMenuTool.AllowTearaway && null != this.TearawayTool;
            }
        }
        #endregion // AllowTearaway

        #region CanResize
        protected internal override bool CanResize
        {
            get
            {
                // Toolbar-style popups are not resizable; their size comes from the toolbar
                // layout.
                return PopupStyle.Toolbar != this.PopupMenuTool.SettingsResolved.PopupStyleResolved;
            }
        }
        #endregion // CanResize

        #region CreatePopupControl

        // If the style is toolbar, the popup toolbar is hosted in a dock area inside the popup
        // instead of showing the items as menu items.
        //
        protected internal override PopupControlBase CreatePopupControl()
        {
            PopupMenuControl tmpPopupControl = null;

            if (PopupStyle.Toolbar == this.PopupMenuTool.SettingsResolved.PopupStyleResolved)
            {
                // The toolbar is laid out against a fixed width of 150 with unbounded height. The
                // resulting size drives the dock area, the toolbar's minimum content size and the
                // popup size.
                Size sz = this.PopupMenuTool.PopupToolbar.CreateLayoutMetrics(new Size(PopupToolbarWidth, 0), Size.Empty).Size;

                // Created a dock area to put onto the new form
                UltraToolbarsDockArea da = new UltraToolbarsDockArea(DockStyle.None);
                da.Size = sz;
                da.ToolbarsManager = this.ToolbarsManager;

                // The toolbar must be added to the dock area before SetFloatingSizeInternal, and
                // the dock area must be sized before positioning, because positioning reads
                // dockArea.Size.
                da.AddToolbar(this.PopupMenuTool.PopupToolbar, 0, 0);

                this.PopupMenuTool.PopupToolbar.SetFloatingSizeInternal(sz);

                tmpPopupControl = new PopupMenuControl(this, da);

                // Positioning sets the popup's size from the dock area plus its borders, so it
                // must run after the dock area is sized.
                this.PositionDockAreaInsidePopupControl(tmpPopupControl, da);

                tmpPopupControl.Controls.Add(da);
            }
            else
            {
                tmpPopupControl = new PopupMenuControl(this);

                tmpPopupControl.Size = this.GetMinPopupControlSize();
            }
            
            return tmpPopupControl;
        }

        #endregion // CreatePopupControl

        #region IsSideStripVisible
        protected internal override bool IsSideStripVisible
        {
            get
            {
                return this.PopupMenuTool.SettingsResolved.IsSideStripVisibleResolved;
            }
        }
        #endregion // IsSideStripVisible

        #region OkToDropDown

        protected internal override bool OkToDropDown
        {
            get
            {
                // In Menu style the base class decides; in other styles the drop-down is allowed
                // only when a popup toolbar exists.
                if (this.PopupMenuTool.SettingsResolved.PopupStyleResolved == PopupStyle.Menu)
                    return base.OkToDropDown;

                if (null != this.PopupMenuTool.PopupToolbar)
                    return true;

                return false;
            }
        }
        #endregion // OkToDropDown

        #region PopupStyle

        protected internal override Infragistics.Win.UltraWinToolbars.PopupStyle PopupStyle
        {
            get
            {
                return this.PopupMenuTool.SettingsResolved.PopupStyleResolved;
            }
        }
        #endregion // PopupStyle

        #region CloseOwningMenu

        protected internal override bool CloseOwningMenu()
        {
            PopupMenuTool menuTool = this.PopupMenuTool;

            if (menuTool != null && menuTool.OwnerIsMenu)
            {
                this.ClosePopup(false);

                PopupMenuTool owningMenu = menuTool.OwningMenu;

                // The owning menu is reactivated only when it is itself owned by a toolbar or
                // menu; the method still returns true after closing either way.
                if (owningMenu.OwnerIsToolbar || owningMenu.OwnerIsMenu)
                    this.ToolbarsManager.ActivateTool(menuTool.OwningMenu, true, true);

                return true;
            }

            return base.CloseOwningMenu();
        }

        #endregion // CloseOwningMenu

        #region ResolveSideStripAppearance

        protected internal override void ResolveSideStripAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.ToolbarsManager.ResolveSideStripAppearance(this.PopupMenuTool, ref appearance, ref requestedProps);
        }

        #endregion // ResolveSideStripAppearance

        #region ShowDropShadows

        protected override bool ShowSupplementalDropShadows
        {
            get
            {
                // SystemMenuHandler popups never get the supplemental shadows; all other popups follow
                // the base ShowDropShadows value.
                if ( this.PopupTool is SystemMenuHandler )
                    return false;

                return base.ShowDropShadows;
            }
        }

        #endregion // ShowDropShadows

        #region SideStripWidth

        protected internal override int SideStripWidth
        {
            get
            {
                return this.PopupMenuTool.SettingsResolved.SideStripWidthResolved;
            }
        }
        #endregion // SideStripWidth

        #region SideStripText
        
        protected internal override string SideStripText
        {
            get
            {
                return this.PopupMenuTool.SettingsResolved.SideStripTextResolved;
            }
        }
        
        #endregion // SideStripText

        #region TearawayTool
        protected internal override TearawayToolBase TearawayTool
        {
            get
            {
                return this.PopupMenuTool;
            }
        }

        internal PopupMenuTool PopupMenuTool
        {
            get { return this.popupMenuTool; }
        }
        #endregion // TearawayTool

        #endregion // Properties

        #region Internal Methods

        internal void RefreshPopupToolbarSize()
        {
            if (PopupStyle.Toolbar != this.PopupMenuTool.SettingsResolved.PopupStyleResolved)
                return;

            if (!this.IsOpen || null == this.PopupControl)
                return;

            // The dock area is expected to be the popup's first control, as placed by
            // CreatePopupControl; anything else makes this method do nothing.
            UltraToolbarsDockArea dockArea = this.PopupControl.Controls[0] as UltraToolbarsDockArea;

            if (null == dockArea)
                return;
            
            Size sz = this.PopupMenuTool.PopupToolbar.CreateLayoutMetrics(
                new Size(PopupToolbarWidth, 0), Size.Empty).Size;
            
            this.PopupMenuTool.PopupToolbar.SetFloatingSizeInternal(sz);

            dockArea.Size = sz;

            // The steps run in a fixed order: relayout, resize the toolbar, resize the dock area,
            // then position and size the popup, before both element trees are marked dirty and
            // repainted.
            sz = this.PositionDockAreaInsidePopupControl(this.PopupControl, dockArea);

            this.SetPopupSize(sz);

            this.PopupControl.ControlElement.DirtyChildElements( true );
            dockArea.ControlElement.DirtyChildElements( true );

            this.PopupControl.Update( );
        }

        private Size PositionDockAreaInsidePopupControl( PopupControlBase popupControl, UltraToolbarsDockArea dockArea )
        {
            Size sz = dockArea.Size;
            // The border is counted on both sides. For example, a 150x40 dock area with a border
            // of 1 gives 152x42, plus the tearaway strip and item padding in height when tearaway
            // is allowed.
            sz.Height += 2 * this.ToolbarsManager.Metrics.MenuBorderThickness;
            sz.Width += 2 * this.ToolbarsManager.Metrics.MenuBorderThickness;

            if (this.AllowTearaway)
            {
                sz.Height += this.ToolbarsManager.Metrics.TearawayStripHeight +
                    this.ToolbarsManager.Metrics.PaddingAroundMenuitem;

                popupControl.Size = sz;

                // With a tearaway strip, the dock area sits below the strip and its padding as
                // well as the top border.
                dockArea.Location = new Point(
                    this.ToolbarsManager.Metrics.MenuBorderThickness,
                    this.ToolbarsManager.Metrics.TearawayStripHeight +
                    this.ToolbarsManager.Metrics.PaddingAroundMenuitem +
                    this.ToolbarsManager.Metrics.MenuBorderThickness);
            }
            else
            {
                popupControl.Size = sz;

                dockArea.Location = new Point(
                    this.ToolbarsManager.Metrics.MenuBorderThickness,
                    this.ToolbarsManager.Metrics.MenuBorderThickness);
            }

            return sz;
        }

        #endregion // Internal Methods

        #region Constants

        // Width used for laying out the popup toolbar.
        // 
        internal static readonly int PopupToolbarWidth = 150;

        #endregion // Constants
    }

    #endregion // PopupMenuToolAgent Class

    #region PopupMenuSpecialItemUIElement

    /// <summary>
    /// PopupMenuSpecialItemUIElement is a base class for specialized PopupMenu UIElements.
    /// </summary>
    public class PopupMenuSpecialItemUIElement : UIElement
    {
        #region Constructor

        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="parent"></param>
        public PopupMenuSpecialItemUIElement(UIElement parent)
            : base(parent)
        {
        }

        #endregion //Constructor

        #region BorderStyle

        /// <summary>
        /// Specifies the border style of the specified element
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                if (this.DrawAsActive)
                {
                    if (this.ToolbarsManager.Style == ToolbarStyle.Office2000)
                        return UIElementBorderStyle.RaisedSoft;
                    else
                        return UIElementBorderStyle.Solid;
                }

                return UIElementBorderStyle.None;
            }
        }

        #endregion //BorderStyle

        #region DrawAsActive (Virtual)

        /// <summary>
        /// Indicates if the member should be drawn using an Active appearance or an inactive one.
        /// </summary>
        protected internal virtual bool DrawAsActive
        {
            get
            {
                return false;
            }
        }

        #endregion //DrawAsActive (Virtual)

        #region DrawBackColor

        /// <summary>
        /// Draws the background color of the element
        /// </summary>
        /// <param name="drawParams">UIElementDrawParams passed to this element (set by parent)</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            base.DrawBackColor(ref drawParams);

            // fill in "icon" area
            if (this.ToolbarsManager.Style == ToolbarStyle.OfficeXP && !this.DrawAsActive)
            {
                int imageWidth = this.MenuAgent.ImageSize.Width;
                Rectangle r = this.RectInsideBorders;
                // The icon-column width is the image width, plus padding on both sides, plus the
                // item padding, plus the check column when it is shown. For example, 16 + 2*2 + 2
                // = 22 without the check column.
                r.Width = imageWidth + 2 * this.MenuAgent.Metrics.MenuitemImagePaddingLeftRight + this.MenuAgent.Metrics.PaddingAroundMenuitem;
                if (this.MenuAgent.ShowAddRemoveCheckColumn)
                {
                    Size checkElementSize = this.ToolbarsManager.CheckMarkElementSize;
                    // The extra pixel of gap is added, and under OfficeXP one more; this whole
                    // block only runs under OfficeXP, so both pixels are always added here.
                    r.Width += checkElementSize.Width + 1;
                    if (this.ToolbarsManager.Style == ToolbarStyle.OfficeXP)
                        r.Width += 1;
                    r.Height = Math.Max(r.Height, checkElementSize.Height);
                }

                SolidBrush brush = new SolidBrush(XPItemColor.MenuIconArea);
                drawParams.Graphics.FillRectangle(brush, r);
                brush.Dispose();
            }
        }

        #endregion //DrawBackColor

        #region GetImageElement (Virtual)

        /// <summary>
        /// Function returns an ImageUIElement displaying what should be drawn
        /// in this UIElement
        /// </summary>
        /// <param name="oldElements">Existing list of elements that can possibly be reused</param>
        /// <param name="rectParent">Rectangle within which the element is to be positioned</param>
        /// <returns></returns>
        protected internal virtual ImageUIElementBase GetImageElement(UIElementsCollection oldElements, Rectangle rectParent)
        {
            return null;
        }

        #endregion //GetImageElement (Virtual)

        #region InitAppearance

        /// <summary>
        /// Resolves the appearance by calling ResolveAppearance, then the
        /// InitAppearance of the parent element
        /// </summary>
        /// <param name="appearance">AppearanceData object to fill in</param>
        /// <param name="requestedProps">Flags that determine which properties are to be resolved</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Appearance is resolved for the tearaway tool of the menu agent, using the active
            // state given by DrawAsActive.
            this.ToolbarsManager.ResolvePopupItemAppearance(this.PopupControl.MenuAgent.TearawayTool, ref appearance, ref requestedProps, this.DrawAsActive);
        }

        #endregion //InitAppearance

        #region MenuAgent

        internal MenuAgentBase MenuAgent
        {
            get
            {
                return this.PopupControl.MenuAgent;
            }
        }

        #endregion //MenuAgent

        #region OnMouseEnter

        /// <summary>
        /// Overridden. Called when the mouse enters the element. Makes sure the there are no visibly
        /// active menu items
        /// </summary>
        protected override void OnMouseEnter()
        {
            base.OnMouseEnter();

            // Passing null deactivates any active item so that only this element appears
            // highlighted.
            this.MenuAgent.HandleActivateMenuItem(null, true);
            this.MenuAgent.StartActivateMenuItemTimer();
        }

        #endregion //OnMouseEnter

        #region PopupControl

        internal PopupControlBase PopupControl
        {
            get
            {
                return (PopupControlBase)this.Control;
            }
        }

        #endregion //PopupControl

        #region PositionChildElements

        /// <summary>
        /// Overridden. Positions any child elements
        /// </summary>
        protected override void PositionChildElements()
        {
            UIElementsCollection oldElements = this.ChildElements;

            // Use the UIElement property ChildElementsCollection in order to prevent the
            // recursive call to PositionChildElements, since ChildElementsCollection only 
            // initializes the collection if it is null and therefore will not call it's
            // associated PositionChildElements method if the ChildElementsCollection is already not null.
            this.childElementsCollection = null;

            // Add any appropriate elements to the collection
            this.ChildElements.Add(this.GetImageElement(oldElements, this.RectInsideBorders));
        }

        #endregion //PositionChildElements

        #region ToolbarsManager

        internal UltraToolbarsManager ToolbarsManager
        {
            get
            {
                return this.PopupControl.ToolbarsManager;
            }
        }

        #endregion //ToolbarsManager
    }

    #endregion //PopupMenuSpecialItemUIElement

    #region PopupMenuChevronItemUIElement

    /// <summary>
    /// UIElement displayed at the bottom of a partial PopupMenu
    /// </summary>
    public class PopupMenuChevronItemUIElement : PopupMenuSpecialItemUIElement
    {
        #region Private Variables (PopupMenuChevronItemUIElement)

        private bool mouseInside = false;
        private bool mouseIsDown = false;

        #endregion //Private Variables (PopupMenuChevronItemUIElement)

        #region  Constructor

        /// <summary>
        /// Internal constructor.
        /// </summary>
        /// <param name="parent"></param>
        internal PopupMenuChevronItemUIElement(UIElement parent)
            : base(parent)
        {
        }

        #endregion //Constructor

        #region InitAppearance

        /// <summary>
        /// Resolves the appearance by calling ResolveAppearance, then the
        /// InitAppearance of the parent element
        /// </summary>
        /// <param name="appearance">AppearanceData object to fill in</param>
        /// <param name="requestedProps">Flags that determine which properties are to be resolved</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            base.InitAppearance(ref appearance, ref requestedProps);
        }

        #endregion //InitAppearance

        #region OnClick

        /// <summary>
        /// Overridden. Called when the element is clicked on.
        /// </summary>
        protected override void OnClick()
        {
            // A click only counts if the left button went down on this element; a press that began
            // elsewhere and was released here is ignored.
            if (!this.mouseIsDown)
            {
                return;
            }

            base.OnClick();

            // A delay of zero expands the full menu at once on click, unlike hover, which waits
            // the short delay.
            this.MenuAgent.ShowFullMenuDelay(0);
        }

        #endregion //OnClick

        #region OnMouseDown

        /// <summary>
        /// Overridden. Called when the left mouse button has been pressed down
        /// (when the mouse is over the element).
        /// </summary>
        /// <param name="e"></param>		
        /// <param name="adjustableArea">Returns a value indicating whether mouse action should be passed 
        /// to element underneath the mouse. This is usually set to true when mouse is positioned over a 
        /// splitter separating elements.</param>
        /// <param name="captureMouseForElement">Specifies whether to capture the mouse for this element. This allows element
        /// to continue to receive mouse events even if mouse is no longer over the element's bounds.</param>
        /// <returns>A boolean value indicating whether mouse input was handled.</returns>
        protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // False is returned so that mouse capture and other default handling are not taken
            // over; only the button state is recorded.
            this.mouseIsDown = (e.Button & MouseButtons.Left) == MouseButtons.Left;

            return false;
        }

        #endregion //OnMouseDown

        #region OnMouseEnter

        /// <summary>
        /// Called when the mouse enters the element.
        /// </summary>
        protected override void OnMouseEnter()
        {
            base.OnMouseEnter();

            this.mouseInside = true;
            this.DirtyChildElements();

            // Entering the chevron clears item activation and starts the short timer that expands
            // the full menu.
            this.MenuAgent.MenuItemsActivated = false;
            this.MenuAgent.ShowFullMenuDelay(this.MenuAgent.ShowFullMenuDelayShort);
        }

        #endregion //OnMouseEnter

        #region OnMouseLeave

        /// <summary>
        /// Called when the mouse leaves the element.
        /// </summary>
        protected override void OnMouseLeave()
        {
            base.OnMouseLeave();

            this.mouseInside = false;
            this.DirtyChildElements();

            // Leaving the chevron does not cancel the expansion; it starts the tick-count timer
            // instead.
            this.MenuAgent.StartUseShowFullMenuTickCountTimer();
        }

        #endregion //OnMouseLeave	

        #region GetImageElement

        /// <summary>
        /// Function returns an ImageUIElement displaying what should be drawn
        /// in this UIElement
        /// </summary>
        /// <param name="oldElements">Existing list of elements that can possibly be reused</param>
        /// <param name="rectParent">Rectangle within which the element is to be positioned</param>
        /// <returns></returns>
        protected internal override ImageUIElementBase GetImageElement(UIElementsCollection oldElements, Rectangle rectParent)
        {
            // Look for existing element we can reuse
            ChevronUIElement chevronElement = (ChevronUIElement)UIElement.ExtractExistingElement(oldElements, typeof( ChevronUIElement ), true);

            // Create the image element if it doesn't exist
            if (chevronElement == null)
                chevronElement = new ChevronUIElement(this, this.ToolbarsManager.GetMenuImage(false, false));
            else
                chevronElement.Image = this.ToolbarsManager.GetMenuImage(false, false);

            Rectangle rectChevron = rectParent;

            // Set the x-position properly
            rectChevron.X = rectChevron.X + (rectChevron.Width - chevronElement.Image.Size.Width) / 2;
            rectChevron.Width = chevronElement.Image.Size.Width;

            // Set the y-position properly
            rectChevron.Y = rectChevron.Y + (rectChevron.Height - chevronElement.Image.Size.Height) / 2;
            rectChevron.Height = chevronElement.Image.Size.Height;

            chevronElement.Rect = rectChevron;

            return chevronElement;
        }

        #endregion //GetImageElement

        #region DrawAsActive

        /// <summary>
        /// Indicates if the member should be drawn using an Active appearance or an inactive one.
        /// </summary>
        protected internal override bool DrawAsActive
        {
            get
            {
                // The chevron stays highlighted after the mouse leaves once the show-full-menu
                // timer has expired.
                return this.mouseInside || this.MenuAgent.IsShowFullMenuTimerExpired;
            }
        }

        #endregion //DrawAsActive

        #region PositionChildElements

        /// <summary>
        /// Overridden. Positions any child elements
        /// </summary>
        protected override void PositionChildElements()
        {
            base.PositionChildElements();
        }

        #endregion //PositionChildElements
    }

    #endregion //PopupMenuChevronItemUIElement
    
    #region PopupMenuControl class Definition
    /// <summary>
    /// A popup control used for displaying popup menus.
    /// </summary>
    [ToolboxItem(false)]
	public class PopupMenuControl : PopupControlBase
    {
		#region Private Members

		private PopupMenuControlUIElement controlUIElement = null;

		private UltraToolbarsDockArea additionalDockArea = null;

		#endregion Private Members

		#region Constructor

		internal PopupMenuControl(MenuAgentBase menuAgent) : base(menuAgent)
        {
		}

        internal PopupMenuControl(MenuAgentBase menuAgent, UltraToolbarsDockArea dockArea)
            : base(menuAgent)
        {
            this.additionalDockArea = dockArea;
        }

        #endregion //Constructor

        #region ProcessMnemonic

        /// <summary>
		/// Processes a mnemonic character.
		/// </summary>
		/// <param name="charCode">The character to process.</param>
		/// <returns>True if the character was processed as a mnemonic; otherwise false.</returns>		
        protected override bool ProcessMnemonic(char charCode)
        {
            // While customizing, mnemonics fall back to the base handling instead of going to the
            // manager.
            if (null != this.ToolbarsManager && !this.ToolbarsManager.Customizing)
                return this.ToolbarsManager.ProcessMnemonicKey(charCode);
			
            return base.ProcessMnemonic(charCode);
        }

        #endregion ProcessMnemonic

        #region SupportsAnimation

	    internal protected override bool SupportsAnimation
		{
			get
			{				
				return true;
			}
		}
		
		#endregion //SupportsAnimation
             
        #region GetControlUIElement

        /// <summary>
		/// Used internally to get (or create new) control UIElement.
		/// </summary>		
        protected internal override ControlUIElementBase GetControlUIElement()
        {
			if ( null == this.controlUIElement)
				this.controlUIElement = new PopupMenuControlUIElement(this);
			
			return this.controlUIElement;
		}

		#endregion //GetControlUIElement

	}
    #endregion //PopupMenuControl class Definition

    #region PopupMenuItemAreaUIElement

    /// <summary>
    /// The area of a PopupMenu that contains its menu items.
    /// </summary>
    public sealed class PopupMenuItemAreaUIElement : UIElement
    {
        #region Constructor

        internal PopupMenuItemAreaUIElement(UIElement parent, MenuAgentBase menuAgent)
            : base(parent)
        {
            this.PrimaryContext = menuAgent;
        }

        #endregion // Constructor

        #region DrawBackColor

        /// <summary>
        /// Draws the background color of the element
        /// </summary>
        /// <param name="drawParams">UIElementDrawParams passed to this element (set by parent)</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
			base.DrawBackColor(ref drawParams);

            // fill in "icon" area
            if (this.ToolbarsManager.Style == ToolbarStyle.OfficeXP)
            {
                SolidBrush brush = new SolidBrush(XPItemColor.MenuIconArea);
                drawParams.Graphics.FillRectangle(brush, this.GetItemAreaRectangle());
                brush.Dispose();
            }
        }

        #endregion //DrawBackColor

        #region PositionChildElements

        /// <summary>
        /// Overridden. Lays out the elements of the menu items.
        /// </summary>
        protected override void PositionChildElements()
        {
            this.MenuAgent.PositionMenuItems(this);
        }

        #endregion //PositionChildElements

        #region InitAppearance

        /// <summary>
        /// Resolves the appearance by calling ResolveAppearance, then the
        /// InitAppearance of the parent element
        /// </summary>
        /// <param name="appearance">AppearanceData object to fill in</param>
        /// <param name="requestedProps">Flags that determine which properties are to be resolved</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.MenuAgent.ResolveAppearance(ref appearance, ref requestedProps);
        }

        #endregion //InitAppearance

        #region GetItemAreaRectangle Helper

        internal Rectangle GetItemAreaRectangle()
        {
            Rectangle r = this.RectInsideBorders;
            // Width is the image width, plus padding on both sides, plus the item padding, plus 2
            // and the check width when the check column is shown, plus 1 for the separator. The
            // rectangle is also inset vertically by the item padding at top and bottom.
            r.Width = this.MenuAgent.ImageSize.Width +
                2 * this.MenuAgent.Metrics.MenuitemImagePaddingLeftRight;

            r.Width += this.MenuAgent.Metrics.PaddingAroundMenuitem;

            if (this.MenuAgent.ShowAddRemoveCheckColumn)
            {
                Size checkElementSize = this.ToolbarsManager.CheckMarkElementSize;
                r.Width += 2 + checkElementSize.Width;
            }

            r.Width += 1; // separator

            r.Y += this.MenuAgent.Metrics.PaddingAroundMenuitem;
            // A padding larger than half the height gives a negative height here.
            r.Height -= 2 * this.MenuAgent.Metrics.PaddingAroundMenuitem;

            return r;
        }

        #endregion // GetItemAreaRectangle Helper

        #region MenuAgent

        internal MenuAgentBase MenuAgent
        {
            get
            {
                return this.PopupControl.MenuAgent;
            }
        }

        #endregion // MenuAgent

        #region PopupControl

        internal PopupControlBase PopupControl
        {
            get
            {
                return this.Control as PopupControlBase;
            }
        }

        #endregion // PopupControl

        #region SetMenuAgent

        internal void SetMenuAgent(MenuAgentBase menuAgent)
        {
            this.PrimaryContext = menuAgent;
        }
        #endregion // SetMenuAgent

        #region ToolbarsManager

        internal UltraToolbarsManager ToolbarsManager
        {
            get
            {
                return this.PopupControl.ToolbarsManager;
            }
        }

        #endregion //ToolbarsManager
    }
    #endregion //PopupMenuItemAreaUIElement

    #region PopupMenuItemImageAreaUIElement Class

    /// <summary>
    /// The image area of a PopupMenuItemUIElement.
    /// </summary>
    public class PopupMenuItemImageAreaUIElement : UIElement
    {
        #region Constructors

        /// <summary>
        /// Public constructor
        /// </summary>
        /// <param name="parent">The parent UIElement</param>
        public PopupMenuItemImageAreaUIElement(UIElement parent)
                                        : base(parent)
        {
        }

        #endregion //Constructors

        #region BorderStyle

        /// <summary>
        /// Specifies the border style of the specified element
        /// </summary>		
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.None;
            }
        }

        #endregion //BorderStyle

        #region DrawBackColor

        /// <summary>
        /// Draws the background color of the element
        /// </summary>
        /// <param name="drawParams">UIElementDrawParams passed to this element (set by parent)</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            if (this.MenuItem.DrawAsActive || this.MenuItem.DrawAsPressed)
            {
                AppearanceData appearance = new AppearanceData();
                AppearancePropFlags requestedProps = AppearancePropFlags.BackColor |
                    AppearancePropFlags.BackColor2 |
                    AppearancePropFlags.BackGradientStyle;

                if (this.MenuItem.DrawAsPressed)
                {
                    appearance.BackHatchStyle = BackHatchStyle.Percent50;
                    appearance.BackColor2 = Color.White;
                    appearance.BackGradientStyle = GradientStyle.None;

                    // When drawn as pressed, the hatch, second color and gradient style are set
                    // locally and their flags are cleared, so InitAppearance cannot overwrite
                    // them; only BackColor is still resolved from the item.
                    requestedProps &= ~AppearancePropFlags.BackHatchStyle &
                        ~AppearancePropFlags.BackColor2 &
                        ~AppearancePropFlags.BackGradientStyle;
                }

                this.MenuItem.ResolveItemAppearance(ref appearance, ref requestedProps, false);

                Rectangle drawRect = this.Rect;
                // The fill is grown one pixel on each side so the pressed or active background
                // reaches under the image border, and it is clipped to the parent's inner
                // rectangle.
                drawRect.Inflate(1, 1);

                DrawUtility.DrawBackColor(drawParams.Graphics, ref appearance, this.Parent.RectInsideBorders, drawRect, true);
            }
            else
                base.DrawBackColor(ref drawParams);
        }

        #endregion //DrawBackColor

        #region InitAppearance

        /// <summary>
        /// Resolves the appearance by calling ResolveAppearance, then the
        /// InitAppearance of the parent element
        /// </summary>
        /// <param name="appearance">AppearanceData object to fill in</param>
        /// <param name="requestedProps">Flags that determine which properties are to be resolved</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.MenuItem.ResolveItemAppearance(ref appearance, ref requestedProps, false);
        }

        #endregion //InitAppearance

        #region MenuItem

        internal MenuItemBase MenuItem
        {
            get
            {
                // Returns null outside a PopupMenuItemUIElement. Callers here read MenuItem
                // members without checking for null.
                PopupMenuItemUIElement popupMenuItemUIElement = this.GetAncestor(typeof(PopupMenuItemUIElement)) as PopupMenuItemUIElement;

                if (popupMenuItemUIElement != null)
                    return popupMenuItemUIElement.MenuItem;
                else
                    return null;
            }
        }

        #endregion //MenuItem

        #region PositionChildElements

        /// <summary>
        /// Overridden. Positions any child elements
        /// </summary>
        protected override void PositionChildElements()
        {
            UIElementsCollection oldElements = this.ChildElements;

            // Use the UIElement property ChildElementsCollection in order to prevent the
            // recursive call to PositionChildElements, since ChildElementsCollection only 
            // initializes the collection if it is null and therefore will not call it's
            // associated PositionChildElements method if the ChildElementsCollection is already not null.
            this.childElementsCollection = null;

            // A checkmark-state item shows a check mark only while pressed; when not pressed it
            // gets no child element at all, and the image branch below is skipped either way.
            if (this.MenuItem.DrawStateUsingCheckmark)
            {
                if (this.MenuItem.DrawAsPressed)
                {
                    // Use the check mark if one has been specified
                    CheckMarkUIElement checkMarkElement = UIElement.ExtractExistingElement(oldElements, typeof(CheckMarkUIElement), true) as CheckMarkUIElement;

                    if (checkMarkElement == null)
                    {
                        checkMarkElement = new CheckMarkUIElement((UIElement)this, this.ToolbarsManager);
                    }

                    // The checked state is taken from DrawAsActive, not from a pressed flag,
                    // because this branch is only reached while the item is already drawn as
                    // pressed.
                    checkMarkElement.SetDrawAsActive(this.MenuItem.DrawAsActive);

                    Rectangle rectCheck = this.RectInsideBorders;

                    Size size = this.MenuItem.MenuAgent.ImageSize;
                    rectCheck.Height = size.Height;
                    rectCheck.Width = size.Width;
                    rectCheck.X = rectCheck.X + (this.RectInsideBorders.Width - rectCheck.Width) / 2;
                    rectCheck.Y = rectCheck.Y + (this.RectInsideBorders.Height - rectCheck.Height) / 2;

                    // The one-pixel inflate applies only when no add/remove check column is shown,
                    // matching the condition under which the image gets a raised or inset border.
                    if (this.MenuItem.DrawAsActive && !this.MenuItem.MenuAgent.ShowAddRemoveCheckColumn ||
                        this.MenuItem.DrawAsPressed && !this.MenuItem.MenuAgent.ShowAddRemoveCheckColumn)
                    {
                        rectCheck.Inflate(1, 1);
                    }

                    checkMarkElement.Rect = rectCheck;

                    this.ChildElements.Add(checkMarkElement);
                    return;
                }
            }
            else if (this.MenuItem.DisplayImage)
            {
                // Use the image if one has been specified
                AppearanceData appearance = new AppearanceData();
                AppearancePropFlags requestFlagsRequired = AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;
                this.MenuItem.ResolveItemAppearance(ref appearance, ref requestFlagsRequired, this.MenuItem.DrawAsActive);

                if (appearance.Image != null)
                {
                    Image image = appearance.GetImage(this.MenuItem.ImageList);

                    if (image != null)
                    {
                        ImageUIElement imageElement = UIElement.ExtractExistingElement(oldElements, typeof(ImageUIElement), true) as ImageUIElement;

                        // Create the image element if it doesn't exist
                        if (imageElement == null)
                            imageElement = new ImageUIElement(this, image);
                        else
                            imageElement.Image = image;

                        if ((this.MenuItem.DrawAsPressed && !this.MenuItem.MenuAgent.ShowAddRemoveCheckColumn))
                        {
                            imageElement.BorderStyle = UIElementBorderStyle.InsetSoft;
                        }
                        else if ((this.MenuItem.DrawAsActive && !this.MenuItem.MenuAgent.ShowAddRemoveCheckColumn))
                        {
                            imageElement.BorderStyle = UIElementBorderStyle.RaisedSoft;
                        }
                        else
                        {
                            imageElement.BorderStyle = UIElementBorderStyle.None;
                        }
                        // Scaling is turned on only when the image size does not fit the agent's
                        // base image size, as judged by the manager.
                        imageElement.Scaled = this.ToolbarsManager.IsImageSizeFit(image.Size, this.MenuItem.MenuAgent.ImageBaseSize);

                        // The three menu IDs listed below get a fixed map that repaints magenta
                        // pixels in the control-text color; every other image gets the manager's
                        // color map for its image instead. The meaning of the IDs themselves is
                        // not given by this code.
                        ColorMap colorMap = null;
                        MenuIdentifiedTool identifiedTool = this.MenuItem.Tool as MenuIdentifiedTool;
                        if (null != identifiedTool)
                        {
                            switch (identifiedTool.MenuID)
                            {
                                case 61472:
                                case 61536:
                                case 61728:
                                    colorMap = new ColorMap();
                                    colorMap.NewColor = SystemColors.ControlText;
                                    colorMap.OldColor = Color.Magenta; 
                                    break;
                            }
                        }

                        // Use the ColorMap to set the colors used for the image
                        if (null == colorMap)
                            colorMap = this.ToolbarsManager.CreateColorMap(appearance.Image, true);

                        if (colorMap != null)
                            imageElement.ColorMaps = new ColorMap[] { colorMap };

                        Rectangle rectImage = this.RectInsideBorders;

                        Size size = this.MenuItem.MenuAgent.ImageSize;
                        rectImage.Height = size.Height;
                        rectImage.Width = size.Width;
                        rectImage.X = rectImage.X + (this.RectInsideBorders.Width - rectImage.Width) / 2;
                        rectImage.Y = rectImage.Y + (this.RectInsideBorders.Height - rectImage.Height) / 2;

                        if (this.MenuItem.DrawAsActive && !this.MenuItem.MenuAgent.ShowAddRemoveCheckColumn ||
                            this.MenuItem.DrawAsPressed && !this.MenuItem.MenuAgent.ShowAddRemoveCheckColumn)
                        {
                            rectImage.Inflate(1, 1);
                        }

                        imageElement.CenterImage = true;
                        imageElement.Rect = rectImage;

                        this.ChildElements.Add(imageElement);
                    }
                }
            }
        }

        #endregion //PositionChildElements

        #region ToolbarsManager

        internal UltraToolbarsManager ToolbarsManager
        {
            get
            {
                PopupMenuItemUIElement popupMenuItemUIElement = this.GetAncestor(typeof(PopupMenuItemUIElement)) as PopupMenuItemUIElement;

                if (popupMenuItemUIElement != null)
                    return popupMenuItemUIElement.ToolbarsManager;
                else
                    return null;
            }
        }

        #endregion //ToolbarsManager
    }

    #endregion //PopupMenuItemImageAreaUIElement Class
}
