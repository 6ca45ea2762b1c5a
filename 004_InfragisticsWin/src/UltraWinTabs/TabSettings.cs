using System;
using System.Drawing.Design;
using System.Drawing;
using System.Drawing.Text;
using Infragistics.Shared;
using System.Windows.Forms;

using System.ComponentModel;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// Object supporting 'tab' oriented appearance settings
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class TabSettings : SubObjectBase
	{
		#region Member Variables
        /// <summary>
        /// These defaults are also named in the DefaultValue attributes, in Reset and in
        /// ShouldSerialize, so a change here must stay in step with all three, or the designer will
        /// misjudge which values to persist.
        /// </summary>
        private const bool defaultHotTracking					    = true;
        private const bool defaultResetBackColorOnLoseFocus		    = true;
        private const int  defaultAutoSelectDelay				    = 250;
        private const TabLocation defaultTabLocation                = Infragistics.Win.UltraWinTabs.TabLocation.Top;
        private const bool defaultShowCloseButton                   = false;
        private const TabScrollButtons defaultScrollButtons         = TabScrollButtons.Automatic;
        private const bool defaultShowButtonSeparators              = true;
        /// <summary>
        /// -1 means "not set". InterTabSpacingResolved then chooses a spacing from the resolved tab
        /// style.
        /// </summary>
        private const int  defaultInterTabSpacing                   = -1;

        /// <summary>
        /// The default width of the tab
        /// </summary>
        public const int TabWidthDefault                         = -1;

        /// <summary>
        /// The default height of the tab
        /// </summary>
        public const int TabHeightDefault                      = -1;

        private const ScaleImage defaultScaleImages                 = ScaleImage.OnlyWhenNeeded;
        private const HotkeyPrefix defaultHotkeyPrefix              = HotkeyPrefix.None;
        private const ScrollArrowStyle defaultScrollArrowStyle      = ScrollArrowStyle.VisualStudio;
        /// <summary>
        /// The setter rejects values below 1, so this default must stay at 1 or more.
        /// </summary>
        private const int defaultTabsPerRow                         = 3;

        /// <summary>
        /// Zero means no maximum tab width is enforced. The MaxTabWidth setter accepts 0 and
        /// rejects anything below it.
        /// </summary>
        internal const int DefaultMaxTabWidth = 0;

        /// <summary>
        /// Size is a struct, so it cannot be a const. These are static readonly and are compared by
        /// value in ShouldSerializedImageSize, ShouldSerializedPadding and the reset methods.
        /// </summary>
        private static readonly Size defaultImageSize                   = new Size( 0, 0 );
        private static readonly Size defaultPadding                     = new Size( 0, 0 );

		private AppearancesCollection   appearances = null;

		private bool							hotTracking					= defaultHotTracking;

		private AppearanceHolder            tabAreaAppearance			    = null;
		private TabSizing					tabSizing					    = TabSizing.Default;
		private UIElementButtonStyle		tabButtonStyle				    = UIElementButtonStyle.Default;
		private TabStyle					tabStyle					    = TabStyle.Default;
		private bool                        showToolTips                    = true;
		private DefaultableBoolean			autoSelect					    = DefaultableBoolean.Default;
		private int							autoSelectDelay				    = defaultAutoSelectDelay;
		private AppearanceHolder		    tabAppearance					= null;
		private AppearanceHolder			selectedTabAppearance			= null;
		private AppearanceHolder			hotTrackTabAppearance			= null;

		private TabLocation					tabLocation					= defaultTabLocation;
		private bool						showCloseButton				= defaultShowCloseButton;
		private TabScrollButtons			scrollButtons				= defaultScrollButtons;
		private bool						showButtonSeparators		= defaultShowButtonSeparators;
		private int							interTabSpacing				= defaultInterTabSpacing;
		private int							tabWidth					= TabWidthDefault;
		private CaptionOrientation			captionOrientation			= Infragistics.Win.UltraWinTabs.CaptionOrientation.Default;
		private UIElementButtonStyle		buttonStyle					= UIElementButtonStyle.Default;
		private int                         tabHeight                   = TabHeightDefault;
		private ScaleImage					scaleImages					= defaultScaleImages;
		private Size						imageSize					= defaultImageSize;
		private HotkeyPrefix				hotkeyPrefix				= defaultHotkeyPrefix;
		private ImageList                   imageList                   = null;
		private ScrollArrowStyle			scrollArrowStyle			= defaultScrollArrowStyle;
		private Size						padding						= defaultPadding;
		private int							tabsPerRow					= defaultTabsPerRow;
		private int							maxTabWidth					= DefaultMaxTabWidth;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="TabSettings"/> class.
		/// </summary>
		public TabSettings()
		{
		}

		#endregion Constructor

		#region Public Methods

		#region Properties

		#region Appearances

		/// <summary>
		/// Collection of shared/named appearances that can be used to extend the appearance of various aspects of the control. The AppearancesCollection can be assigned to the Appearances property of another object (control or other appearance object) to allow named appearances to be shared by objects.
		/// </summary>
		[DefaultValue( null ) ]
		[Browsable( false ) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual AppearancesCollection Appearances
		{
			get
			{
				return this.appearances;
			}
			set
			{
				// no need to do anything here
				if ( this.appearances == value )
					return;

				// The appearance holders are not updated here. Each holder picks up the new
				// collection the next time its appearance property is read or assigned.
				this.appearances = value;

				// propagate prop change of this property
				this.NotifyPropChange( TabPropertyIds.Appearances );
			}
		}

		#endregion Appearances

		#region AppearancesCollection Related

		#region HotTracking

		/// <summary>
		/// Specifies whether tabs are highlighted when the user hovers the mouse over them.
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_HotTracking")]
		[LocalizedCategory("LC_Appearance")]
		[ DefaultValue( defaultHotTracking ) ]
		public virtual bool HotTracking
		{
			get
			{
				return this.hotTracking;
			}
			set
			{
				if ( this.hotTracking == value )
					return;

				this.hotTracking = value;
				this.NotifyPropChange( TabPropertyIds.HotTracking );
			}
		}

		#endregion HotTracking

		#region TabAreaAppearance


		/// <summary>
		/// Appearance that will be applied to the area of the control in which the tabs are contained.
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_TabAreaAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase TabAreaAppearance
		{
			get
			{
				// Lazy initialize appearance holder.
				//
				// --------------------------------------------------------------------
				if ( null == this.tabAreaAppearance )
				{
					this.tabAreaAppearance = new AppearanceHolder( );
					// The handler is attached only when the holder is created, so each holder is
					// subscribed exactly once. Its changes reach OnSubObjectPropChanged.
					this.tabAreaAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				// The collection is reassigned on every read so that named appearances resolve
				// against the current Appearances collection, even if that collection was replaced
				// after the holder was created.
				this.tabAreaAppearance.Collection = this.Appearances;
				AppearanceBase retAppearance = this.tabAreaAppearance.Appearance;
				// --------------------------------------------------------------------
				
				return retAppearance;
			}
			set
			{
				// The assignment goes ahead when there is no holder yet, when the holder has no
				// appearance, or when the value differs. Assigning the same object again to an
				// empty holder therefore still raises a notification.
				if ( null == this.tabAreaAppearance || !this.tabAreaAppearance.HasAppearance || value != this.tabAreaAppearance.Appearance )
				{
					if ( null == this.tabAreaAppearance )
					{
						this.tabAreaAppearance = new AppearanceHolder( );
						this.tabAreaAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.tabAreaAppearance.Collection = this.Appearances;
					this.tabAreaAppearance.Appearance = value;

					this.NotifyPropChange( TabPropertyIds.TabAreaAppearance );
				}
			}
		}

		/// <summary>
		/// Returns whether the Appearance property has been set on this object
		/// </summary>
		[Browsable( false ) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasTabAreaAppearance
		{
			// Unlike the TabAreaAppearance getter, this check never creates the holder, so
			// querying it has no side effects.
			get { return null != this.tabAreaAppearance && this.tabAreaAppearance.HasAppearance; }
		}

		/// <summary>
		/// Determines if the tab area appearance should be serialized.
		/// </summary>
		protected bool ShouldSerializeTabAreaAppearance( )
		{
			// A holder can hold an appearance that still has nothing worth saving. Both conditions
			// must hold before it is serialized.
			return this.HasTabAreaAppearance && this.tabAreaAppearance.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the tab area appearance.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTabAreaAppearance( )
		{
			// Nothing is reset, and no notification is raised, when no appearance was ever set.
			if ( this.HasTabAreaAppearance )
			{
				this.tabAreaAppearance.Reset(  );

				this.NotifyPropChange( TabPropertyIds.TabAreaAppearance );
			}
		}

		#endregion TabAreaAppearance

		#region TabSizing

		/// <summary>
		/// Indicates how tabs are sized
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_TabSizing")]
		[LocalizedCategory("LC_Appearance")]
		[ DefaultValue( TabSizing.Default ) ]
		public virtual TabSizing TabSizing
		{
			get
			{
				return this.tabSizing;
			}
			set
			{
				if ( this.tabSizing == value )
					return;

				// Validation runs after the equality check. The stored value is always a defined
				// member because it is either the field default or a value that already passed
				// this test.
				if ( !Enum.IsDefined( typeof( TabSizing ), value ) )
				{
					throw new InvalidEnumArgumentException("value", (int)value, typeof( TabSizing ) );
				}

				this.tabSizing = value;

				this.NotifyPropChange( TabPropertyIds.TabSizing );
			}
		}

		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual TabSizing TabSizingResolved
		{
			get
			{
				TabSizing val = this.TabSizing;

				// Default is never returned from here. For example, Default resolves to AutoSize.
				if ( val == TabSizing.Default )
					val = TabSizing.AutoSize;

				return val;
			}
		}

		#endregion TabSizing

		#region TabButtonStyle

		/// <summary>
		/// Indicates button style for tabs (used in state button mode).
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_TabButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
		[ DefaultValue( UIElementButtonStyle.Default ) ]
		public virtual UIElementButtonStyle TabButtonStyle
		{
			get
			{
				return this.tabButtonStyle;
			}
			set
			{
				if ( this.tabButtonStyle == value )
					return;

				if ( !Enum.IsDefined( typeof( UIElementButtonStyle ), value ) )
				{
					throw new InvalidEnumArgumentException("value", (int)value, typeof( UIElementButtonStyle ) );
				}

				this.tabButtonStyle = value;

				this.NotifyPropChange( TabPropertyIds.TabButtonStyle );
			}
		}

		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual UIElementButtonStyle TabButtonStyleResolved
		{
			get
			{
				UIElementButtonStyle val = this.TabButtonStyle;

				// Default resolves to Button3D for tab buttons. ButtonStyleResolved uses
				// PopupSoftBorderless for the other buttons.
				if ( val == UIElementButtonStyle.Default )
					val = UIElementButtonStyle.Button3D;

				return val;
			}
		}

		#endregion TabButtonStyle

		#region TabStyle

		/// <summary>
		/// Indicates how tabs are displayed
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_TabStyle")]
		[LocalizedCategory("LC_Appearance")]
		[ DefaultValue( TabStyle.Default ) ]
		public virtual TabStyle TabStyle
		{
			get
			{
				return this.tabStyle;
			}
			set
			{
				if ( this.tabStyle == value )
					return;

				if ( !Enum.IsDefined( typeof( TabStyle ), value ) )
				{
					throw new InvalidEnumArgumentException("value", (int)value, typeof( TabStyle ) );
				}

				this.tabStyle = value;

				this.NotifyPropChange( TabPropertyIds.TabStyle );
			}
		}

		[ Browsable( false ) ]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual TabStyle TabStyleResolved
		{
			get
			{
				TabStyle val = this.TabStyle;

				// Every other resolved member that depends on the tab style reads this value.
				// Because of that, TabStyle.Default is handled there as VisualStudio.
				if ( val == TabStyle.Default )
					val = TabStyle.VisualStudio;

				return val;
			}
		}

		#endregion TabStyle
		
		#region ShowToolTips

		/// <summary>
		/// Indicates whether tooltips are displayed for tabs
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_ShowToolTips")]
		[LocalizedCategory("LC_Behavior")]
		[ DefaultValue( true ) ]
		public virtual bool ShowToolTips
		{
			get
			{
				return this.showToolTips;
			}
			set
			{
				if ( this.showToolTips == value )
					return;

				this.showToolTips = value;

				this.NotifyPropChange( TabPropertyIds.ShowToolTips );
			}
		}

		#endregion ShowToolTips

		#region AutoSelect

		/// <summary>
		/// Specifies whether the tab is automatically selected when the user clicks it
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_AutoSelect")]
		[LocalizedCategory("LC_Behavior")]
		[ DefaultValue( DefaultableBoolean.Default ) ]
		public virtual DefaultableBoolean AutoSelect
		{
			get
			{
				return this.autoSelect;
			}
			set
			{
				if ( this.autoSelect == value )
					return;

				this.autoSelect = value;

				this.NotifyPropChange( TabPropertyIds.AutoSelect );
			}
		}
		/// <summary>
		/// Returns the resolved value of the 'AutoSelect' property. If the property is set to 'Default' then tabs are auto selected only when the resolved tab sizing is Compressed.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual DefaultableBoolean AutoSelectResolved
		{
			get
			{
				DefaultableBoolean retVal = this.AutoSelect;

				// By default only tabs in Compressed tab sizing mode are auto selected
				// on mouse over.
				//
				if ( DefaultableBoolean.Default == retVal && TabSizingResolved == TabSizing.Compressed )
					retVal = DefaultableBoolean.True;

				return retVal;
			}
		}

		#endregion AutoSelect

		#region AutoSelectDelay
		/// <summary>
		/// Specifies how long in milli seconds to hover over a tab before it is auto selected.
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_AutoSelectDelay")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( defaultAutoSelectDelay ) ]
		public virtual int AutoSelectDelay
		{
			get
			{
				return this.autoSelectDelay;
			}
			set
			{
				// No range check is made, so any int, including zero or a negative value, is
				// stored as the delay.
				if ( this.autoSelectDelay == value )
					return;

				this.autoSelectDelay = value;

				this.NotifyPropChange( TabPropertyIds.AutoSelectDelay );
			}
		}

		#endregion AutoSelectDelay

		#region TabAppearance

		/// <summary>
		/// Appearance for non-selected tabs (only applicable in tab style = PropertyPage)
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_TabAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase TabAppearance
		{
			get
			{
				// Lazy initialize appearance holder.
				//
				// --------------------------------------------------------------------
				if ( null == this.tabAppearance )
				{
					this.tabAppearance = new AppearanceHolder( );
					this.tabAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				this.tabAppearance.Collection = this.Appearances;
				AppearanceBase retAppearance = this.tabAppearance.Appearance;
				// --------------------------------------------------------------------

				return retAppearance;
			}
			set
			{
				if ( null == this.tabAppearance || !this.tabAppearance.HasAppearance || value != this.tabAppearance.Appearance )
				{
					if ( null == this.tabAppearance )
					{
						this.tabAppearance = new AppearanceHolder( );
						this.tabAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.tabAppearance.Collection = this.Appearances;
					this.tabAppearance.Appearance = value;

					this.NotifyPropChange( TabPropertyIds.TabAppearance );
				}
			}
		}

		/// <summary>
		/// Returns whether the Appearance property has been set on this object
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasTabAppearance
		{
			get 
			{ 
				return null != this.tabAppearance && this.tabAppearance.HasAppearance; 
			}
		}

		/// <summary>
		/// Determines if the tab appearance should be serialized.
		/// </summary>
		protected bool ShouldSerializeTabAppearance( )
		{
			return this.HasTabAppearance && this.tabAppearance.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the appearance.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetTabAppearance( )
		{
			if ( this.HasTabAppearance )
			{
				this.tabAppearance.Reset();

				this.NotifyPropChange( TabPropertyIds.TabAppearance );
			}
		}

		#endregion TabAppearance

		#region SelectedTabAppearance

		/// <summary>
		/// Appearance for the selected tab.
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_SelectedTabAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase SelectedTabAppearance
		{
			get
			{
				// Lazy initialize appearance holder.
				//
				// --------------------------------------------------------------------
				if ( null == this.selectedTabAppearance )
				{
					this.selectedTabAppearance = new AppearanceHolder( );
					this.selectedTabAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				this.selectedTabAppearance.Collection = this.Appearances;
				AppearanceBase retAppearance = this.selectedTabAppearance.Appearance;
				// --------------------------------------------------------------------

				return retAppearance;
			}
			set
			{
				if ( null == this.selectedTabAppearance || !this.selectedTabAppearance.HasAppearance || value != this.selectedTabAppearance.Appearance )
				{
					if ( null == this.selectedTabAppearance )
					{
						this.selectedTabAppearance = new AppearanceHolder( );
						this.selectedTabAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.selectedTabAppearance.Collection = this.Appearances;
					this.selectedTabAppearance.Appearance = value;

					this.NotifyPropChange( TabPropertyIds.SelectedTabAppearance );
				}
			}
		}

		/// <summary>
		/// Returns whether the Appearance property has been set on this object
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ Browsable( false ) ]
		public bool HasSelectedTabAppearance
		{
			get 
			{ 
				return null != this.selectedTabAppearance && this.selectedTabAppearance.HasAppearance; 
			}
		}

		/// <summary>
		/// Determines if the selected tab appearance should be serialized
		/// </summary>
		protected bool ShouldSerializeSelectedTabAppearance( )
		{
			return this.HasSelectedTabAppearance && this.selectedTabAppearance.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the appearance.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSelectedTabAppearance( )
		{
			if ( this.HasSelectedTabAppearance )
			{
				this.selectedTabAppearance.Reset();

				this.NotifyPropChange( TabPropertyIds.SelectedTabAppearance );
			}
		}

		#endregion SelectedTabAppearance

		#region HotTrackTabAppearance

		/// <summary>
		/// Appearance for the tab on which mouse is currently hovering over (only applicable in tab style = PropertyPage)
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_HotTrackTabAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase HotTrackTabAppearance
		{
			get
			{
				// Lazy initialize appearance holder.
				//
				// --------------------------------------------------------------------
				if ( null == this.hotTrackTabAppearance )
				{
					this.hotTrackTabAppearance = new AppearanceHolder( );
					this.hotTrackTabAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				this.hotTrackTabAppearance.Collection = this.Appearances;
				AppearanceBase retAppearance = this.hotTrackTabAppearance.Appearance;
				// --------------------------------------------------------------------
				
				return retAppearance;
			}
			set
			{
				if ( null == this.hotTrackTabAppearance || !this.hotTrackTabAppearance.HasAppearance || value != this.hotTrackTabAppearance.Appearance )
				{
					if ( null == this.hotTrackTabAppearance )
					{
						this.hotTrackTabAppearance = new AppearanceHolder( );
						this.hotTrackTabAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.hotTrackTabAppearance.Collection = this.Appearances;
					this.hotTrackTabAppearance.Appearance = value;

					this.NotifyPropChange( TabPropertyIds.HotTrackTabAppearance );
				}
			}
		}

		/// <summary>
		/// Returns whether the Appearance property has been set on this object
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHotTrackTabAppearance
		{
			get 
			{ 
				return null != this.hotTrackTabAppearance && this.hotTrackTabAppearance.HasAppearance; 
			}
		}

		/// <summary>
		/// Determines if the hot track tab appearance should be serialized
		/// </summary>
		protected bool ShouldSerializeHotTrackTabAppearance( )
		{
			return this.HasHotTrackTabAppearance && this.hotTrackTabAppearance.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the appearance.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetHotTrackTabAppearance( )
		{
			if ( this.HasHotTrackTabAppearance )
			{
				this.hotTrackTabAppearance.Reset();

				this.NotifyPropChange( TabPropertyIds.HotTrackTabAppearance );
			}
		}

		#endregion HotTrackTabAppearance

		#endregion AppearancesCollection Related

		#region TabLocation

		/// <summary>
		/// Indicates position of tabs within control
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_TabLocation")]
		[LocalizedCategory("LC_Appearance")]
		[ DefaultValue( defaultTabLocation ) ]
		public virtual TabLocation TabLocation
		{
			get
			{
				return this.tabLocation;
			}
			set
			{
				if ( this.tabLocation == value )
					return;

				if ( !Enum.IsDefined( typeof( TabLocation ), value ) )
				{
					throw new InvalidEnumArgumentException("value", (int)value, typeof( TabLocation ) );
				}

				this.tabLocation = value;

				this.NotifyPropChange( TabPropertyIds.TabLocation );
			}
		}

		#endregion TabLocation

		#region ShowCloseButton

		/// <summary>
		/// Specifies whether the the client area has a close button.
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_ShowCloseButton")]
		[LocalizedCategory("LC_Appearance")]
		[ DefaultValue( defaultShowCloseButton ) ]
		public virtual bool ShowCloseButton
		{
			get
			{
				return this.showCloseButton;
			}
			set
			{
				if ( this.showCloseButton == value )
					return;

				this.showCloseButton = value;

				this.NotifyPropChange( TabPropertyIds.ShowCloseButton );
			}
		}

		#endregion ShowCloseButton

		#region ScrollButtons

		/// <summary>
		/// Indicates whether the scroll buttons are visible when all tabs can't be displayed in the size of the control.
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_ScrollButtons")]
		[LocalizedCategory("LC_Appearance")]
		[ DefaultValue( defaultScrollButtons ) ]
		public virtual TabScrollButtons ScrollButtons
		{
			get
			{
				return this.scrollButtons;
			}
			set
			{
				if ( this.scrollButtons == value )
					return;

				if ( !Enum.IsDefined( typeof( TabScrollButtons ), value ) )
				{
					throw new InvalidEnumArgumentException("value", (int)value, typeof( TabScrollButtons ) );
				}

				this.scrollButtons = value;

				this.NotifyPropChange( TabPropertyIds.ScrollButtons );
			}
		}

		#endregion ScrollButtons

		#region ShowButtonSeparators

		/// <summary>
		/// Indicates whether button separators are displayed in the lower right corner of the client area
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_ShowButtonSeparators")]
		[LocalizedCategory("LC_Appearance")]
		[ DefaultValue( defaultShowButtonSeparators ) ]
		public virtual bool ShowButtonSeparators
		{
			get
			{
				return this.showButtonSeparators;
			}
			set
			{
				if ( this.showButtonSeparators == value )
					return;

				this.showButtonSeparators = value;

				this.NotifyPropChange( TabPropertyIds.ShowButtonSeparators );
			}
		}

		#endregion ShowButtonSeparators

		#region InterTabSpacing

		/// <summary>
		/// Indicates what the spacing is between the tabs
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_InterTabSpacing")]
		[LocalizedCategory("LC_Appearance")]
		[ DefaultValue( defaultInterTabSpacing ) ]
		public virtual int InterTabSpacing
		{
			get
			{
				return this.interTabSpacing;
			}
			set
			{
				if ( this.interTabSpacing == value )
					return;

				// -1 is allowed as the "not set" marker. Values of 0 and above are explicit pixel
				// spacings.
				if ( value < -1 )
				{
					throw new ArgumentOutOfRangeException( Shared.SR.GetString( "LE_ArgumentOutOfRangeException_160" ) );
				}

				this.interTabSpacing = value;

				this.NotifyPropChange( TabPropertyIds.InterTabSpacing );
			}
		}

		/// <summary>
		/// Returns the resolved value of the 'InterTabSpacing' property.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public virtual int InterTabSpacingResolved
		{
			get
			{
                // An explicit value always wins. For example, with the default -1, StateButtons
                // gives a spacing of 6 and every other style gives 0, while an explicit 3 gives 3
                // whatever the style.
                if ( this.InterTabSpacing != defaultInterTabSpacing )
                    return this.InterTabSpacing;
                else if ( this.TabStyleResolved == TabStyle.StateButtons )
                    return 6;
				else 
					return 0;
			}
		}

		#endregion InterTabSpacing

		#region TabWidth

		/// <summary>
		/// Indicates how wide tabs are when ResizeMode = ResizeMode.None
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_TabWidth")]
		[LocalizedCategory("LC_Appearance")]
		[ DefaultValue( TabWidthDefault ) ]
		public virtual int TabWidth
		{
			get
			{
				return this.tabWidth;
			}
			set
			{
				if ( this.tabWidth == value )
					return;

				// As with spacing, -1 means "not set" and is the lowest value allowed.
				if ( value < -1 )
				{
					throw new ArgumentOutOfRangeException( Shared.SR.GetString( "LE_ArgumentOutOfRangeException_161" ) );
				}

				this.tabWidth = value;

				this.NotifyPropChange( TabPropertyIds.TabWidth );
			}
		}

		#endregion TabWidth

		#region CaptionOrientation

		/// <summary>
		/// Indicates orientation of the captions within tabs
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_CaptionOrientation")]
		[LocalizedCategory("LC_Appearance")]
		[ DefaultValue( CaptionOrientation.Default ) ]
		public virtual CaptionOrientation CaptionOrientation
		{
			get
			{
				return this.captionOrientation;
			}
			set
			{
				if ( this.captionOrientation == value )
					return;

				if ( !Enum.IsDefined( typeof( CaptionOrientation ), value ) )
				{
					throw new InvalidEnumArgumentException("value", (int)value, typeof( CaptionOrientation ) );
				}

				this.captionOrientation = value;

				this.NotifyPropChange( TabPropertyIds.CaptionOrientation );
			}
		}

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public CaptionOrientation CaptionOrientationResolved
		{
			get
			{
				CaptionOrientation val = this.CaptionOrientation;

				// Explicit Horizontal values are returned as they are. Default values are read
				// relative to the tab location: Default gives Horizontal at Top or Bottom, +270 at
				// Left and +90 at Right. Each DefaultPlusN value adds N to that and wraps at 360.
				// For example, at Left, DefaultPlus90 gives 270 + 90 = 360, which is Horizontal,
				// and at Right, DefaultPlus180 gives 90 + 180 = 270.
				switch ( val )
				{
					case CaptionOrientation.Horizontal:
					case CaptionOrientation.HorizontalPlus90:
					case CaptionOrientation.HorizontalPlus180:
					case CaptionOrientation.HorizontalPlus270:
						return this.CaptionOrientation;
                
					case CaptionOrientation.Default:
						switch( this.TabLocation )
						{
							case TabLocation.Top:
								return CaptionOrientation.Horizontal;
							case TabLocation.Bottom:
								return CaptionOrientation.Horizontal;
							case TabLocation.Left:
								return CaptionOrientation.HorizontalPlus270;
							case TabLocation.Right:
								return CaptionOrientation.HorizontalPlus90;
						}
						// This is reached only when the location matches none of the four cases.
						// It then falls through to the Horizontal return below.
						break;
                
					case CaptionOrientation.DefaultPlus90:
						switch( this.TabLocation )
						{
							case TabLocation.Top:
								return CaptionOrientation.HorizontalPlus90;
							case TabLocation.Bottom:
								return CaptionOrientation.HorizontalPlus90;
							case TabLocation.Left:
								return CaptionOrientation.Horizontal;
							case TabLocation.Right:
								return CaptionOrientation.HorizontalPlus180;
						}
						break;
                
					case CaptionOrientation.DefaultPlus180:
						switch( this.TabLocation )
						{
							case TabLocation.Top:
								return CaptionOrientation.HorizontalPlus180;
							case TabLocation.Bottom:
								return CaptionOrientation.HorizontalPlus180;
							case TabLocation.Left:
								return CaptionOrientation.HorizontalPlus90;
							case TabLocation.Right:
								return CaptionOrientation.HorizontalPlus270;
						}
						break;

					case CaptionOrientation.DefaultPlus270:
						switch( this.TabLocation )
						{
							case TabLocation.Top:
								return CaptionOrientation.HorizontalPlus270;
							case TabLocation.Bottom:
								return CaptionOrientation.HorizontalPlus270;
							case TabLocation.Left:
								return CaptionOrientation.HorizontalPlus180;
							case TabLocation.Right:
								return CaptionOrientation.Horizontal;
						}
						break;
				}

				//	Should not get here
				return CaptionOrientation.Horizontal;
			}
		}	

		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ Browsable( false ) ]
		public bool IsVerticalTab
		{
			get
			{
				// This depends only on where the tabs sit, not on how their captions are rotated.
				// IsVerticalCaption covers the caption.
				switch( this.TabLocation )
				{
					case TabLocation.Left:
					case TabLocation.Right:
						return true;
					default:
						return false;
				}
			}
		}

		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool IsVerticalCaption
		{
			get
			{
				// A caption is vertical when it is rotated a quarter turn either way, whatever the
				// tab location.
				switch( this.CaptionOrientationResolved )
				{
					case CaptionOrientation.HorizontalPlus90:
					case CaptionOrientation.HorizontalPlus270:
						return true;

					default:
						return false;
				}
			}
		}

		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected internal bool IsRotatedCaption
		{
			get
			{
				// Rotations of 180 and 270 count as rotated. A 90 rotation counts as vertical but
				// not as rotated.
				switch( this.CaptionOrientationResolved )
				{
					case CaptionOrientation.HorizontalPlus180:
					case CaptionOrientation.HorizontalPlus270:
						return true;

					default:
						return false;
				}
			}
		}

		#endregion CaptionOrientation

		#region ButtonStyle

		/// <summary>
		/// Indicates borderstyle of buttons that are displayed in the bottom right corner of the client area (e.g. the scrollbuttons)
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_ButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
		[ DefaultValue( UIElementButtonStyle.Default ) ]
		public virtual UIElementButtonStyle ButtonStyle
		{
			get
			{
				return this.buttonStyle;
			}
			set
			{
				if ( this.buttonStyle == value )
					return;

				if ( !Enum.IsDefined( typeof( UIElementButtonStyle ), value ) )
				{
					throw new InvalidEnumArgumentException("value", (int)value, typeof( UIElementButtonStyle ) );
				}

				this.buttonStyle = value;

				this.NotifyPropChange( TabPropertyIds.ButtonStyle );
			}
		}

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public virtual UIElementButtonStyle ButtonStyleResolved
		{
			get
			{
				UIElementButtonStyle val = this.ButtonStyle;

				// This resolves differently from TabButtonStyleResolved, even though both
				// properties use the same enum.
				if ( val == UIElementButtonStyle.Default )
					val = UIElementButtonStyle.PopupSoftBorderless;

				return val;
			}
		}

		#endregion ButtonStyle

		#region TabHeight

		/// <summary>
		/// Indicates how tall the tabs are when ResizeMode = ResizeMode.None
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_TabHeight")]
		[LocalizedCategory("LC_Appearance")]
		[ DefaultValue( TabHeightDefault ) ]
		public virtual int TabHeight
		{
			get
			{
				return this.tabHeight;
			}
			set
			{
				if ( this.tabHeight == value )
					return;

				if ( value < -1 )
				{
					throw new ArgumentOutOfRangeException( Shared.SR.GetString( "LE_ArgumentOutOfRangeException_161" ) );
				}

				this.tabHeight = value;

				this.NotifyPropChange( TabPropertyIds.TabHeight );
			}
		}

        /// <summary>
        /// -1 is the marker for an unset height, so any value of 0 or more counts as set.
        /// </summary>
        internal bool IsTabHeightSet { get { return TabHeightDefault != this.TabHeight; } }

		#endregion TabHeight

		#region ScaleImages

		/// <summary>
		/// Indicates how images are scaled.
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_ScaleImages")]
		[LocalizedCategory("LC_Appearance")]
		[ DefaultValue( defaultScaleImages ) ]
		public virtual ScaleImage ScaleImages
		{
			get
			{
				return this.scaleImages;
			}
			set
			{
				if ( this.scaleImages == value )
					return;

				if ( !Enum.IsDefined( typeof( ScaleImage ), value ) )
				{
					throw new InvalidEnumArgumentException("value", (int)value, typeof( ScaleImage ) );
				}

				this.scaleImages = value;

				this.NotifyPropChange( TabPropertyIds.ScaleImages );
			}
		}

		#endregion ScaleImages

		#region ImageSize

		/// <summary>
		/// Indicates image size of image in tabs
		/// </summary>
		[ LocalizedDescription("LD_TabSettings_P_ImageSize") ]
		[ LocalizedCategory("LC_Appearance") ]
		public virtual Size ImageSize
		{
			get
			{
				return this.imageSize;
			}
			set
			{
				if ( this.imageSize == value )
					return;

				if ( value.Width < 0 || value.Width < 0 )
					throw new NotSupportedException( Shared.SR.GetString( "LE_NotSupportedException_162" ) ); 

				this.imageSize = value;

				this.NotifyPropChange( TabPropertyIds.ImageSize );
			}
		}

		/// <summary>
		/// Returns true if the ImageSize property should be serialized
		/// </summary>
		protected virtual bool ShouldSerializedImageSize()
		{
			// The Size values are compared by value, so a new Size(0, 0) also counts as the
			// default and is not serialized.
			return ( this.ImageSize != defaultImageSize );
		}

		/// <summary>
		///  Resets ImageSize to the default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetImageSize()
		{
			// This goes through the setter, so a notification is raised only when the size
			// actually changes.
			this.ImageSize = defaultImageSize; 
		}

		#endregion ImageSize

		#region HotkeyPrefix

		/// <summary>
		/// Indicates if a character is preceeded by an ampersand is considered a hotkey.
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_HotkeyPrefix")]
		[LocalizedCategory("LC_Appearance")]
		[ DefaultValue( defaultHotkeyPrefix ) ]
		public virtual HotkeyPrefix HotkeyPrefix
		{
			get
			{
				return this.hotkeyPrefix;
			}
			set
			{
				if ( this.hotkeyPrefix == value )
					return;

				if ( !Enum.IsDefined( typeof( HotkeyPrefix ), value ) )
				{
					throw new InvalidEnumArgumentException("value", (int)value, typeof( HotkeyPrefix ) );
				}

				this.hotkeyPrefix = value;

				this.NotifyPropChange( TabPropertyIds.HotkeyPrefix );
			}
		}

		#endregion HotkeyPrefix

		#region ImageList

		/// <summary>
		/// List of images to display in conjunction with the tab item instead of the corresponding image collection on the TabItem object.
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_ImageList")]
		[LocalizedCategory("LC_Appearance")]
		[ DefaultValue( null ) ]
		public virtual ImageList ImageList
		{
			get
			{
				return this.imageList;
			}
			set
			{
				// This is a reference comparison. Assigning the same ImageList instance again
				// raises no notification.
				if ( this.imageList == value )
					return;

				this.imageList = value;

				this.NotifyPropChange( TabPropertyIds.ImageList );
			}
		}

		#endregion ImageList

		#region ScrollArrowStyle

		/// <summary>
		/// Indicates how scroll buttons are drawn.
		/// </summary>
		[LocalizedDescription("LD_TabSettings_P_ScrollArrowStyle")]
		[LocalizedCategory("LC_Appearance")]
		[ DefaultValue( defaultScrollArrowStyle ) ]
		public virtual ScrollArrowStyle ScrollArrowStyle
		{
			get
			{
				return this.scrollArrowStyle;
			}
			set
			{
				if ( this.scrollArrowStyle == value )
					return;

				if ( !Enum.IsDefined( typeof( ScrollArrowStyle ), value ) )
				{
					throw new InvalidEnumArgumentException("value", (int)value, typeof( ScrollArrowStyle ) );
				}

				this.scrollArrowStyle = value;

				this.NotifyPropChange( TabPropertyIds.ScrollArrowStyle );
			}
		}

		#endregion ScrollArrowStyle

		#region Padding

		/// <summary>
		/// Gets or sets Padding Size property.
		/// </summary>
        [LocalizedDescription("LD_TabSettings_P_Padding")]
		[LocalizedCategory("LC_Appearance")]
		public virtual Size Padding
		{
			get
			{
				return this.padding;
			}
			set
			{
				if ( this.padding == value )
					return;

				if ( value.Width < 0 || value.Width < 0 )
					throw new NotSupportedException( Shared.SR.GetString( "LE_NotSupportedException_163" ) ); 

				this.padding = value;
				this.NotifyPropChange( TabPropertyIds.Padding );
			}
		}

        /// <summary>
        /// Returns true if the Padding property should be serialized
        /// </summary>
        protected virtual bool ShouldSerializedPadding()
        {
            return ( this.Padding != defaultPadding );
        }

        /// <summary>
        ///  Resets Padding to the default value
        /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetPadding()
        {
            // As with ResetImageSize, this goes through the setter and notifies only when the
            // value changes.
            this.Padding = defaultPadding; 
        }

		#endregion Padding

		#region TabsPerRow
		
		[LocalizedDescription("LD_TabSettings_P_TabsPerRow")]
		[LocalizedCategory("LC_Appearance")]
		[ DefaultValue( defaultTabsPerRow ) ]
		public virtual int TabsPerRow
		{
			get
			{
				return this.tabsPerRow;
			}
			set
			{
				if ( this.tabsPerRow == value )
					return;

				// At least one tab per row is required. Zero and negative values throw.
				if ( value < 1 )
				{
					throw new ArgumentOutOfRangeException( Shared.SR.GetString("LE_ArgumentOutOfRangeException_164" ) );
				}

				this.tabsPerRow = value;

				this.NotifyPropChange( TabPropertyIds.TabsPerRow );
			}
		}

		#endregion TabsPerRow

		#region TabLineHeight

		/// <summary>
		/// Returns the height of the line of color drawn under a selected/hot-track tab.
		/// </summary>
		protected internal virtual int TabLineHeight
		{
			get
			{
				TabStyle style = this.TabStyleResolved;
				
				switch ( style )
				{
					case TabStyle.PropertyPage:
						// The line height under a selected or hot-tracked tab is 2 for
						// PropertyPage, 0 for StateButtons and Flat (no line), and 1 for every
						// other resolved style.
						return 2;
					case TabStyle.StateButtons:
					case TabStyle.Flat:
						return 0;
					default:
						return 1;
				}
			}
		}

		#endregion TabLineHeight

		#region SelectTabHeightIncrease

		/// <summary>
		/// Returns how big to make the tab when it is selected.
		/// </summary>
		protected internal virtual int SelectTabHeightIncrease
		{
			get
			{
				// Only PropertyPage enlarges the selected tab, by 2. For example, a 20-high tab is
				// drawn 22 high when selected.
				if ( TabStyle.PropertyPage == this.TabStyleResolved )
					return 2;
				
				return 0;
			}
		}

		#endregion SelectTabHeightIncrease

		#region DisplayTabClientEdge

		/// <summary>
		/// Returns true if tabs should display a client edge.
		/// </summary>
		protected internal bool DisplayTabClientEdge
		{
			get
			{
				// TabStyleResolved never returns Default, so Default is effectively treated as
				// VisualStudio and gives true. The Default case here does not arise.
				switch ( this.TabStyleResolved )
				{
					case TabStyle.PropertyPage:
					case TabStyle.VisualStudio:
						return true;
					case TabStyle.Default:
					case TabStyle.StateButtons:
					case TabStyle.Flat:
					case TabStyle.Wizard:
						return false;
				}

				// Any style value not listed above gets no client edge.
				return false;
			}
		}

		#endregion // DisplayTabClientEdge

        #region MaxTabWidth
        /// <summary>
        /// Gets or sets the maximum width that a tab can be. Default is 0. Zero means no maximum will be enforced.
        /// </summary>
		/// <remarks>
		/// <para class="body">This property is only applicable when the <see cref="TabSizing"/> is set to <b>TabSizing.AutoSize</b>. This means that the widths of the tabs are automatically calculated based on the text.</para>
		/// </remarks>
		[Category("Appearance")]
        [Description("The maximum width for a tab item")]
        [DefaultValue(0)]
        public virtual int MaxTabWidth 
        {
            get
            {
                return this.maxTabWidth;
            }
            set
            {
                if (this.maxTabWidth == value)
                    return;

				// Zero is valid and means unlimited. Only negative widths are rejected.
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("value", value, string.Format("MaxTabWidth must be at least {0}", DefaultMaxTabWidth));
				}

				this.maxTabWidth = value;

                this.NotifyPropChange(TabPropertyIds.MaxTabWidth);
            }
        }
        #endregion //MaxTabWidth

		#endregion Properties

		#region Methods

		/// <summary>
		/// Overridden. Called when a sub-object is modified.
		/// </summary>
		/// <param name="propChange">Object with property change information</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Use the source rather than property ids to find out which of the
			// appearances has changed.
			//
			if ( null != this.tabAreaAppearance && this.HasTabAreaAppearance 
				&& propChange.Source == this.tabAreaAppearance.RootAppearance )
				this.NotifyPropChange( TabPropertyIds.TabAreaAppearance, propChange );
			else if ( null != this.hotTrackTabAppearance && this.HasHotTrackTabAppearance
				&& propChange.Source == this.hotTrackTabAppearance.RootAppearance )
				this.NotifyPropChange( TabPropertyIds.HotTrackTabAppearance, propChange );
			else if ( null != this.selectedTabAppearance && this.HasSelectedTabAppearance
				&& propChange.Source == this.selectedTabAppearance.RootAppearance )
				this.NotifyPropChange( TabPropertyIds.SelectedTabAppearance, propChange );
			else if ( null != this.tabAppearance && this.HasTabAppearance
				&& propChange.Source == this.tabAppearance.RootAppearance )
				this.NotifyPropChange( TabPropertyIds.TabAppearance, propChange );

			// The base class always receives the change, even when it came from none of the four
			// appearances.
			base.OnSubObjectPropChanged( propChange );
		}

		/// <summary>
		/// Resets the properties to their default values.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public virtual void Reset( )
		{
			// The properties are reset through their setters, so only values that actually change
			// raise notifications. The Reset* methods notify only when something was set.
			this.HotTracking = defaultHotTracking;

			// --------------------------------------------------------------------
			this.ResetHotTrackTabAppearance( );
			this.ResetImageSize( );
			this.ResetPadding( );
			this.ResetSelectedTabAppearance( );
			this.ResetTabAppearance( );
			this.ResetTabAreaAppearance( );
			this.ResetTag( );
			// --------------------------------------------------------------------

			this.TabSizing = TabSizing.Default;
			this.TabButtonStyle = UIElementButtonStyle.Default;
			this.TabStyle = TabStyle.Default;
			this.AutoSelect = DefaultableBoolean.Default;
			this.AutoSelectDelay = defaultAutoSelectDelay;
			this.ShowToolTips = true;
			this.TabLocation = defaultTabLocation;
			this.ShowCloseButton = defaultShowCloseButton;
			this.ShowButtonSeparators = defaultShowButtonSeparators;
			this.ScrollButtons = defaultScrollButtons;
			this.InterTabSpacing = defaultInterTabSpacing;
			this.TabWidth = TabWidthDefault;
			this.CaptionOrientation = CaptionOrientation.Default;
			this.ButtonStyle = UIElementButtonStyle.Default;
			this.HotkeyPrefix = defaultHotkeyPrefix;
			this.ImageList = null;
			this.ScrollArrowStyle = defaultScrollArrowStyle;
			this.TabsPerRow = defaultTabsPerRow;
			this.TabHeight = TabHeightDefault;
			this.ScaleImages = defaultScaleImages;
			this.MaxTabWidth = DefaultMaxTabWidth;
		}
		
		/// <summary>
		/// Returns true if any property differs from its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public virtual bool ShouldSerialize( )
		{
			// Any single non-default value makes the whole object worth serializing. Each term
			// compares against the same default that is used for initialization.
			return false == this.HotTracking 
				|| this.ShouldSerializeTabAreaAppearance( )
				|| TabSizing.Default != this.TabSizing
				|| UIElementButtonStyle.Default != this.TabButtonStyle
				|| TabStyle.Default != this.TabStyle
				|| true != this.ShowToolTips
				|| DefaultableBoolean.Default != this.AutoSelect
				|| defaultAutoSelectDelay != this.AutoSelectDelay
				|| this.ShouldSerializeTabAppearance( )
				|| this.ShouldSerializeSelectedTabAppearance( )
				|| this.ShouldSerializeHotTrackTabAppearance( )
				|| defaultTabLocation != this.TabLocation
				|| defaultShowCloseButton != this.ShowCloseButton
				|| defaultScrollButtons != this.ScrollButtons
				|| defaultShowButtonSeparators != this.ShowButtonSeparators
				|| defaultInterTabSpacing != this.InterTabSpacing
				|| TabWidthDefault != this.TabWidth
				|| CaptionOrientation.Default != this.CaptionOrientation
				|| UIElementButtonStyle.Default != this.ButtonStyle
				|| TabHeightDefault != this.TabHeight
				|| defaultScaleImages != this.ScaleImages
				|| this.ShouldSerializedImageSize()
				|| defaultHotkeyPrefix != this.HotkeyPrefix
				|| null != this.ImageList
				|| defaultScrollArrowStyle != this.ScrollArrowStyle
				|| this.ShouldSerializedPadding()
				|| defaultTabsPerRow != this.TabsPerRow
				|| DefaultMaxTabWidth != this.MaxTabWidth;
		}

		#endregion Methods

		#endregion Public Methods
    }
}
