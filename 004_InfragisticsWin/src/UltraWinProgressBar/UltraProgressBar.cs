using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Text;
using Infragistics.Shared;
using Infragistics.Win.UltraWinProgressBar;

namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>
	/// The range, label, style and segment width live in a ProgressBarEditor, while the current
	/// value and step live here. Label tags are expanded by FormatText when the label is displayed.
	/// </summary>
	[ToolboxBitmap(typeof(UltraProgressBar)),
	LicenseProvider(typeof(UltraLicenseProvider)),
	DesignerAttribute(typeof(Infragistics.Win.UltraWinProgressBar.UltraProgressBarDesigner), typeof(System.ComponentModel.Design.IDesigner)),
	DefaultProperty("Value"),
	DefaultEvent("ValueChanged")]
	/// <summary>
	/// A control that provides the user with visual indication of the progress during a lengthy or a background operation.
	/// </summary>
	/// <remarks>
	/// <para class="body">The <b>UltraProgressBar</b> is a control that enables you to provide visual feedback to the user that a lengthy or background task is underway.</para>
	/// </remarks>
	public class UltraProgressBar : UltraControlBase, IProgressBarInfo, IUltraLicensedComponent, IProvidesEmbeddableEditor
	{
		#region Private Vars
		private EventHandler eventHandlerValueChanged ;

		private UltraLicense licenseInfo			= null;


		private ProgressBarControlUIElement controlUIElement	= null;

		// We are actually using Inset as default but we should return Default because
		// ages ago back in design time Default was defaulted at design time and that
		// would set the Default as the default value.
		//
		private const UIElementBorderStyle DEFAULT_BORDER_STYLE		= UIElementBorderStyle.Inset;
		/// <summary>
		/// Stores Default rather than Inset, matching the DefaultValue attribute on BorderStyle.
		/// BorderStyleResolved maps Default to the style actually drawn.
		/// </summary>
		private UIElementBorderStyle	borderStyle				= UIElementBorderStyle.Default;

		internal const bool	DEFAULT_TEXT_VISIBLE	= true;

		/// <summary>
		/// Default segment width, which sizes the segments automatically.
		/// </summary>
		public const int DefaultSegmentWidth		= -1;  // Auto

		private AppearanceHolder				appearanceHolder		= null;
		private AppearanceHolder				fillAppearanceHolder	= null;
		private AppearancesCollection			appearances				= null;

		private const Orientation	DEFAULT_ORIENTATION		= Orientation.Horizontal;
		private Orientation				orientation				= DEFAULT_ORIENTATION;

		
		internal const int				DEFAULT_MINIMUM			= 0;
		internal const int				DEFAULT_MAXIMUM			= 100;
		private const int				DEFAULT_VALUE			= 0;

		private const int				DEFAULT_STEP			= 10;

		/// <summary>
		/// Can hold a value outside [Minimum, Maximum] until the control is created. Read it
		/// through Value, which clamps.
		/// </summary>
		private int						value					= DEFAULT_VALUE;
		private int						step					= DEFAULT_STEP;



		internal const ProgressBarStyle	DEFAULT_STYLE			= ProgressBarStyle.Continuous;

		private SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;

		/// <summary>
		/// Constant used when formatting percent strings
		/// </summary>
		public const string DEFAULT_PERCENT_FORMAT = "P0";

		/// <summary>
		/// Label replaement tag for the percent value.
		/// </summary>
		public const string LABEL_PERCENT_COMPLETED				= "[Percent]";

		/// <summary>
		/// Label replaement tag for the percent remaining value.
		/// </summary>
		public const string LABEL_PERCENT_REMAINING				= "[RemainingPercent]";	

		/// <summary>
		/// Label replaement tag for the formatted percent value.
		/// </summary>
		public const string LABEL_FORMATTED						= "[Formatted]";	

		/// <summary>
		/// Label replaement tag for the formatted remaining percent value.
		/// </summary>
		public const string LABEL_FORMATTED_REMAINING			= "[RemainingFormatted]";

		/// <summary>
		/// Label replaement tag for the amount remaining up to the maximum.
		/// This is based on the <b>Value</b> property.
		/// </summary>
		public const string LABEL_AMOUNT_REMAINING				= "[Remaining]";	

		/// <summary>
		/// Label replaement tag for the amount completed up to the maximum.
		/// This is based on the <b>Value</b> property.
		/// </summary>
		public const string LABEL_AMOUNT_COMPLETED				= "[Completed]";

		/// <summary>
		/// Label replaement tag for the minimum value of the progress bar
		/// </summary>
		public const string LABEL_MINIMUM						= "[Minimum]";	

		/// <summary>
		/// Label replaement tag for the maximum value of the progress bar
		/// </summary>
		public const string LABEL_MAXIMUM						= "[Maximum]";

		/// <summary>
		/// Label replaement tag for the current value of the progress bar
		/// </summary>
		public const string LABEL_VALUE							= "[Value]";	

		/// <summary>
		/// Label replaement tag for the entire range of the progress bar
		/// </summary>
		public const string LABEL_RANGE							= "[Range]";

		/// <summary>
		/// progressEditor holds the control's live settings, and progressEditorCopy is what
		/// IProvidesEmbeddableEditor hands out. Both are created on first use.
		/// </summary>
		private ProgressBarEditor progressEditor = null;
		private ProgressBarEditor progressEditorCopy = null;
		private IFormatProvider providerInfo = null;
		private string percentFormat = DEFAULT_PERCENT_FORMAT;
		
		private ProgressBarEmbeddableOwner progressBarOwner = null;
		#endregion Private Vars

		#region Constructor
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Infragistics.Win.UltraWinProgressBar.UltraProgressBar"/> class.
		/// </summary>
		public UltraProgressBar() : base()
		{
			// Validate the license for the component and store it in a local variable.
			// This will be used at various places in the control to do the permissions checking etc.
			//
			this.licenseInfo = System.ComponentModel.LicenseManager.Validate( typeof( UltraProgressBar ), this ) as UltraLicense;		
			
			// We do all our rendering the in control. 
			// 
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			// Background erasing is skipped, and all drawing is done during WM_PAINT.
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			this.SetStyle( ControlStyles.ContainerControl, false );
			this.SetStyle( ControlStyles.DoubleBuffer, false );
			// The bar never takes focus. TabStop is set to false to match the DefaultValue(false)
			// on the TabStop property, so the designer does not serialize it.
			this.SetStyle( ControlStyles.Selectable, false );

			this.TabStop = false;
			// The default label is the formatted percent, for example "50%" at half range with P0.
			this.Text = UltraProgressBar.LABEL_FORMATTED;
		}
		#endregion Constructor
		#region Events
		/// <summary>
		/// Gets/Sets a object that contains extra information about this control
		/// </summary>
		[
			DesignOnly(true),
#pragma warning disable 0618
			Category(UltraWinProgressBarLocalizedCategories.About),
			LocalizedDescription("LD_UltraProgressBar_P_About"),
#pragma warning restore 0618
			TypeConverter(typeof(ExpandableObjectConverter)),
			ParenthesizePropertyName(true),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			EditorAttribute(typeof(AboutDialogEditor),typeof(UITypeEditor)),
			EditorBrowsable(EditorBrowsableState.Never )
		]
		public object About 
		{
			get
			{
				return null;
			}
		}
		#endregion Events
		#region IUltraLicensedComponent
		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.licenseInfo; }
		}
		#endregion IUltraLicensedComponent
		#region Properties
		

		/// <summary>
		/// Gets/Sets the style used to draw the control's border.		
		/// </summary>
		[
		Category(UltraWinProgressBarLocalizedCategories.Appearance),
		DefaultValue(UIElementBorderStyle.Default),
		LocalizedDescription("LD_UltraProgressBar_P_BorderStyle")
		]		
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				if ( this.borderStyle == value )
					return;

				if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof(UIElementBorderStyle) );

				this.borderStyle = value;

				// Marks child elements dirty instead of only repainting. The same happens when
				// SupportThemes changes, because the resolved border depends on it.
				this.ControlUIElement.DirtyChildElements();

				this.NotifyPropChange( ProgressBarPropertyIds.BorderStyle );

			}
		}

		/// <summary>
		/// Returns the resolved border style of the control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UIElementBorderStyle BorderStyleResolved
		{
			get 
			{
				// An explicit style is returned unchanged. Default resolves to None when themes
				// are supported, enabled on the control and applied to the application's controls,
				// and to Inset otherwise.
				if ( this.borderStyle == UIElementBorderStyle.Default )
				{
					if ( this.SupportThemes				&& 
						 XPThemes.ThemesSupported		&& 
						 XPThemes.AppControlsThemeThemed )
						 {
						return UIElementBorderStyle.None;

					}

					return DEFAULT_BORDER_STYLE;
				}

				return this.borderStyle;

			}
		}


		/// <summary>
		/// Gets or sets whether the <b>Text</b> property is displayed.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <b>TextVisible</b> is used to specify if the <b>Text</b> property is displayed over the bar.
		/// </para>
		/// <para class="body">If <b>TextVisible</b> is true(default) then the <b>Text</b> property is displayed, false otherwise.</para>
		/// </remarks>
		/// <seealso cref="Text"/>
		/// <seealso cref="Minimum"/>
		/// <seealso cref="Maximum"/>
		/// <seealso cref="Value"/>
		/// <seealso cref="Segmented"/>
		/// <seealso cref="SegmentWidth"/>
		/// <seealso cref="Orientation"/>
		[Category(UltraWinProgressBarLocalizedCategories.Appearance),
		DefaultValue(true),
		LocalizedDescription("LD_UltraProgressBar_P_TextVisible")]		
		public bool TextVisible
		{
			get 
			{ 
				return this.ProgressEditor.LabelVisible;
			}
			set
			{
				if ( value == this.TextVisible ) 
					return;

				this.ProgressEditor.LabelVisible = value;
				
				this.ControlUIElement.Invalidate();

				this.NotifyPropChange( ProgressBarPropertyIds.TextVisible );
			}
		}


		/// <summary>
		/// Returns/Sets whether the UltraProgressBar displays horizontally or vertically.
		/// </summary>
		[LocalizedDescription("LD_UltraProgressBar_P_Orientation"),
		DefaultValue( DEFAULT_ORIENTATION ),
		Category(UltraWinProgressBarLocalizedCategories.Appearance)]
		public Orientation Orientation
		{
			get { return this.orientation; }
			set
			{
				if ( this.orientation == value )
					return;

				if ( !Enum.IsDefined( typeof(Orientation), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof(Orientation) );

				// Set the new value.
				//
				this.orientation = value;
				this.ControlUIElement.Invalidate();

				this.NotifyPropChange( ProgressBarPropertyIds.Orientation );
			}
		}


		/// <summary>
		/// Returns/Sets the minimum limit of the progress bar.
		/// </summary>
		/// <remarks>
		/// <para class="body">Valid inputs are 0 or more.</para>
		/// </remarks>
		/// <seealso cref="Maximum"/>
		/// <seealso cref="TextVisible"/>
		/// <seealso cref="Text"/>
		/// <seealso cref="Orientation"/>
		/// <seealso cref="Segmented"/>
		/// <seealso cref="SegmentWidth"/>
		/// <seealso cref="Value"/>
		/// <seealso cref="Step"/>
		[LocalizedDescription("LD_UltraProgressBar_P_Minimum"),
		DefaultValue( DEFAULT_MINIMUM ),
		Category(UltraWinProgressBarLocalizedCategories.Behavior),
		RefreshProperties( RefreshProperties.All )]		
		public int Minimum
		{
			get { return this.ProgressEditor.Minimum; }
			set
			{
				if ( this.Minimum == value )
					return;

				// A Minimum equal to Maximum is accepted and gives a zero range, which FormatText
				// shows as 0 percent.
				if ( value > this.Maximum )
					throw new ArgumentOutOfRangeException( SR.GetString("LE_ArgumentOutOfRangeException_102"), SR.GetString("LE_ArgumentOutOfRangeException_103"));

				// Raises the stored value by writing the field directly, so ValueChanged is not
				// raised. For example, Value 5 followed by Minimum 20 leaves Value at 20.
				if ( this.value < value )
					this.value = value;

				this.ProgressEditor.Minimum = value;
				this.ControlUIElement.Invalidate();

				this.NotifyPropChange( ProgressBarPropertyIds.Minimum );
			}
		}

		/// <summary>
		/// Returns/Sets the maximum limit of the progress bar.
		/// </summary>
		/// <remarks>
		/// <para class="body">Valid inputs are 1 or more.</para>
		/// </remarks>
		/// <seealso cref="Minimum"/>
		/// <seealso cref="TextVisible"/>
		/// <seealso cref="Text"/>
		/// <seealso cref="Orientation"/>
		/// <seealso cref="Segmented"/>
		/// <seealso cref="SegmentWidth"/>
		/// <seealso cref="Value"/>
		/// <seealso cref="Step"/>
		[LocalizedDescription("LD_UltraProgressBar_P_Maximum"),
		DefaultValue(DEFAULT_MAXIMUM),
		Category(UltraWinProgressBarLocalizedCategories.Behavior),
		RefreshProperties( RefreshProperties.All )]		
		public int Maximum
		{
			get { return this.ProgressEditor.Maximum; }
			set
			{
				if ( this.Maximum == value )
					return;

				if ( value < this.Minimum )
					throw new ArgumentOutOfRangeException( SR.GetString("LE_ArgumentOutOfRangeException_173"), SR.GetString("LE_ArgumentOutOfRangeException_173"));

				// Lowers the stored value by writing the field directly, so ValueChanged is not
				// raised. For example, Value 90 followed by Maximum 50 leaves Value at 50.
				if ( this.value > value )
					this.value = value;

				this.ProgressEditor.Maximum = value;
				this.ControlUIElement.Invalidate();

				this.NotifyPropChange( ProgressBarPropertyIds.Maximum );
			}
		}
		

		/// <summary>
		/// Gets/Sets the progress bar value, ranges from Minimum to Maximum.
		/// </summary>
		/// <remarks>
		/// <para class="body">If a value is specified which is outside the range between minimum and maximum,
		/// an ArgumentOutOfRangeException is thrown.</para>
		/// <para class="body">Valid input is a value between Minimum and maximum and is inclusive.</para>
		/// </remarks>
		/// <seealso cref="Minimum"/>
		/// <seealso cref="Maximum"/>
		/// <seealso cref="Step"/>
		[LocalizedDescription("LD_UltraProgressBar_P_Value"),
		DefaultValue( DEFAULT_VALUE ),
		Category(UltraWinProgressBarLocalizedCategories.Behavior),
		Bindable(true),
		Editor(typeof(ProgressBarValueTypeEditor), typeof(UITypeEditor))]		
		public int Value
		{
			// Clamps the stored value into [Minimum, Maximum] and writes the clamped value back.
			// The field can be out of range because the setter skips its range check until the
			// control is created. For example, Value 150 assigned before creation with Maximum 100
			// reads back as 100. This write-back raises neither ValueChanged nor a property
			// notification.
			get 
			{
				if ( this.value > this.Maximum )
					this.value = this.Maximum;
				else if ( this.value < this.Minimum )
					this.value = this.Minimum; 

				return this.value; 
			}
			set
			{
				if ( this.value == value )
				{
					return;
				}
				else if ( this.Created )
				{
					// Out-of-range values throw only once the control is created. Before that, any
					// int is stored and later clamped by the getter, so initialization can assign
					// Value before Minimum and Maximum.
					if ( value > this.Maximum || value < this.Minimum )
						throw new ArgumentOutOfRangeException( SR.GetString("LE_ArgumentOutOfRangeException_106"), SR.GetString("LE_ArgumentOutOfRangeException_107"));
				}

				// The new value is stored, then the element is invalidated, then property
				// listeners are notified, and only then is ValueChanged raised. An exception from
				// a ValueChanged handler leaves the new value in place.
				this.value = value;
				this.ControlUIElement.Invalidate();

				this.NotifyPropChange( ProgressBarPropertyIds.Value );

				// ValueChanged is raised only from this setter. Clamping in the getter and in the
				// Minimum and Maximum setters changes the value without raising it.
				this.OnValueChanged( EventArgs.Empty );
			}
		}
		

		/// <summary>
		/// Gets or sets the Appearance that handles how the UltraProgressBar displays.
		/// </summary>
		/// <remarks>
		/// <seealso cref="Infragistics.Win.AppearanceBase"/>.
		/// </remarks>
		[LocalizedDescription("LD_UltraProgressBar_P_Appearance"),
		Category(UltraWinProgressBarLocalizedCategories.Appearance),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			get 
			{
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder( );				
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;					
				}

				// The collection is reassigned on every read because this.appearances may still be
				// null here. It is created only by the Appearances getter.
				this.appearanceHolder.Collection = this.appearances;

				return this.appearanceHolder.Appearance;
			}
			set
			{
				// Proceeds when there is no holder yet, the holder has no appearance, or a
				// different object is assigned. Assigning the current appearance again does
				// nothing.
				if ( this.appearanceHolder == null ||
					!this.appearanceHolder.HasAppearance ||
					value !=this.appearanceHolder.Appearance )
				{
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder( );				
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;					
					}

					this.appearanceHolder.Collection = this.appearances;

					this.appearanceHolder.Appearance = value;

					this.ControlUIElement.Invalidate();

					this.NotifyPropChange(  ProgressBarPropertyIds.Appearance );

				}
			}
		}


		/// <summary>
		/// Indicates whether the control has an appearance object that has been allocated.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get { return this.appearanceHolder != null && this.appearanceHolder.HasAppearance; }	
		}

		/// <summary>
		/// Returns true if the Appearance property should be serialized.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize( );
		}


		/// <summary>
		/// Discards the Appearance object.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			if (this.HasAppearance)
			{
				this.appearanceHolder.Reset( );				
				this.ControlUIElement.Invalidate();

				this.NotifyPropChange( ProgressBarPropertyIds.Appearance );
			}
		}


		/// <summary>
		/// Gets/Sets the Appearance used for the progress bar (the "filling" of the progress bar).
		/// </summary>
		/// <remarks>
		/// <para class="body">Note that with the new appearance support this will not actually change visually 
		/// the color of the "filling" unless there's another appearance in the Appearances collection 
		/// of type "ProgressBarFillArea".</para>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		LocalizedDescription("LD_UltraProgressBar_P_FillAppearance"),
		Category(UltraWinProgressBarLocalizedCategories.Appearance)]
		public AppearanceBase FillAppearance
		{
			get 
			{
				if ( this.fillAppearanceHolder == null )
				{
					this.fillAppearanceHolder = new AppearanceHolder( );				
					this.fillAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;					
				}

				this.fillAppearanceHolder.Collection = this.appearances;

				return this.fillAppearanceHolder.Appearance;
			}
			set
			{
				// Uses the same rules as Appearance: the collection is reattached each time, and
				// reassigning the current object does nothing.
				if ( this.fillAppearanceHolder == null ||
					!this.fillAppearanceHolder.HasAppearance ||
					value !=this.fillAppearanceHolder.Appearance )
				{
					if ( this.fillAppearanceHolder == null )
					{
						this.fillAppearanceHolder = new AppearanceHolder( );
						this.fillAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;					
					}

					this.fillAppearanceHolder.Collection = this.appearances;

					this.fillAppearanceHolder.Appearance = value;
					this.ControlUIElement.Invalidate();

					this.NotifyPropChange( ProgressBarPropertyIds.FillAppearance );
				}
				
			}
		}

		
		/// <summary>
		/// Indicates whether the control has an fill appearance object that has been allocated.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasFillAppearance
		{
			get { return this.fillAppearanceHolder != null && this.fillAppearanceHolder.HasAppearance; }	
		}

		/// <summary>
		/// Returns true if the Appearance property should be serialized.
		/// </summary>		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public bool ShouldSerializeFillAppearance()
		{
			return this.HasFillAppearance && this.fillAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Discards the Appearance object.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetFillAppearance()
		{
			if (this.HasFillAppearance)
			{
				this.fillAppearanceHolder.Reset( );
				this.ControlUIElement.Invalidate();

				this.NotifyPropChange( ProgressBarPropertyIds.FillAppearance );
			}
		}	


		/// <summary>
		/// Gets/Sets the Appearances Collection associated with the control. This is
		/// used for per object specification of multiple appearances for NetAdvantage
		/// controls.
		/// </summary>
		[LocalizedDescription("LD_UltraProgressBar_P_Appearances"),
		Category(UltraWinProgressBarLocalizedCategories.Appearance),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearancesCollection Appearances
		{
			get 
			{
				if ( this.appearances == null ){
                    this.appearances = new AppearancesCollection((IImageListProvider)null);
					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearances; 
			}
		}

		/// <summary>
		/// Indicates whether Appearances collection is non-empty
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAppearances( )
		{
			// Only a non-empty collection is serialized.
			return ( null != this.appearances ) && ( this.appearances.Count > 0 );
		}


		/// <summary>
		/// Resets the appearances collection
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public virtual void ResetAppearances( )
		{
			if ( null != this.appearances )
			{
				// Empties the collection but keeps the same instance and its change subscription.
				this.appearances.Clear( );
				this.ControlUIElement.Invalidate();

				this.NotifyPropChange( ProgressBarPropertyIds.Appearances );

			}
		}

		
		/// <summary>
		/// Returns the UltraProgressBar's control UIElement
		/// </summary>
		[LocalizedDescription("LD_UltraProgressBar_P_UIElement"),
		Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ProgressBarControlUIElement UIElement
		{
			get { return (ProgressBarControlUIElement)this.ControlUIElement; }
		}


		private SubObjectPropChangeEventHandler SubObjectPropChangeHandler 
		{
			get 
			{
				// One cached delegate is used for every subscription, so Dispose removes the same
				// instance it added.
				if ( this.subObjectPropChangeHandler == null )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

				return this.subObjectPropChangeHandler;
			}
		}
		
	

		/// <summary>
		/// Gets/Sets the percent format used when displaying the percent in the label
		/// Ex. "##%"
		/// </summary>
		[LocalizedDescription("LD_UltraProgressBar_P_PercentFormat"),
		DefaultValue( DEFAULT_PERCENT_FORMAT ),
		Category(UltraWinProgressBarLocalizedCategories.Appearance),	
		]		
		public string PercentFormat
		{
			get { return this.percentFormat; }
			set
			{
				// Null is stored as an empty string. FormatText treats an empty format as "P0".
				if ( value == null )
					value = string.Empty;

				if ( this.percentFormat == value )
					return;

				// Set the value.
				//
				this.percentFormat = value;

				// Repaints only when the label is shown, since the format affects nothing else.
				if ( this.TextVisible )
					this.Invalidate();

				this.NotifyPropChange( ProgressBarPropertyIds.PercentFormat );
			}
		}


		// Override the Text property.
		//
		/// <summary>
		/// Returns or sets the text to be associated with the progress bar depending on the <b>TextVisible</b> property.
		/// </summary>
		/// <remarks>
		/// <para class="body">If the Text to be displayed over the bar is different from the value associated with the 
		/// progress bar, the Text property can be used to achieve this effect.</para>
		/// <para class="body">
		/// The default text for the progress bar is the percentage or numerical value depending on the progress bar <b>Style</b>.
		/// In case of a continuous bar the default text is expressed as a percentage(value against a maximum) and in case of a segmented
		/// bar, the default is in the form of current value/maximum.
		/// </para>
		/// <p class="body">
		/// The text can be formatted to include various items by including the hard coded tags in the Text.  Below are the
		/// various tags that can be used.  The formatting will take into account the <b>FormatInfo</b> which by default is
		/// what is determined from the Sytem's current culture.
		/// </p>
		/// <p class="body">
		/// The following literal strings can be included within the <b>Text</b> and will be automatically
		/// replaced with their resulting values used at runtime:
		/// </p>
		/// <ul class="body">
		/// <li> <b>[Value], [Minimum], [Maximum], [Range]</b> - Simply replaces the literal string value with the <b>Value, Maximum, Minimum</b> 
		/// or the <b>Range (Maximum-Minimum)</b> being used.</li>
		/// 
		/// <li> <b>[Percent]</b> - The percent of the completed range that is used to fill the bar:(<b>Value - Minimum</b>) / (<b>Maximum - Minimum</b>) * 100.   This is intended
		/// to show how much of the range has been completed.  </li>
		/// 
		/// <li> <b>[RemainingPercent]</b> - Again, this is the percent of the completed range but it represents the remaining portion of the range:
		/// (<b>Maximum - Value</b>) / (<b>Maximum - Minimum</b>) * 100.   This is intended
		/// to show how much of the range is remaining until the <b>Maximum</b> limit is reached.</li>
		/// 
		/// <li> <b>[Formatted]</b> - The same as [Percent] but also takes into account the <b>PercentFormat</b> property.  By default the <b>PercentFormat</b>
		/// uses a format of 'P0' which would result in a value of '50%'.  The can be  changed to be of a different format if desired such as
		/// 'P2' which would result in a value of '50.00%'.</li>
		/// 
		/// <li> <b>[RemainingFormatted]</b> - Same as the [RemainingPercent] but also takes into account the <b>PercentFormat</b> property.  By default the <b>PercentFormat</b>
		/// uses a format of 'P0' which would result in a value of '50%'.  The can be  changed to be of a different format if desired such as
		/// 'P2' which would result in a value of '50.00%'.</li>
		/// 
		/// <li> <b>[Remaining]</b> - This is the amount of space remaining until the <b>Maximum</b> value has been reached: (<b>Maximum - Value</b>).</li>
		/// 
		/// <li> <b>[Completed]</b> - This is the amount of space already covered by the progress bar: (<b>Value - Minimum</b>).</li>
		/// </ul>
		/// <seealso cref="TextVisible"/>
		/// <seealso cref="Minimum"/>
		/// <seealso cref="Maximum"/>
		/// <seealso cref="Value"/>
		/// <seealso cref="Segmented"/>
		/// <seealso cref="SegmentWidth"/>
		/// <seealso cref="Style"/>
		/// </remarks>
		[LocalizedDescription("LD_UltraProgressBar_P_Text"),
		Category(UltraWinProgressBarLocalizedCategories.Appearance),
		]		
		public override string Text
		{
			get { return this.ProgressEditor.Label; }
			set
			{
				if ( this.Text == value )
					return;

				this.ProgressEditor.Label = value;
				this.ControlUIElement.Invalidate();

				this.NotifyPropChange( ProgressBarPropertyIds.Text );
			}
		}


		/// <summary>
		/// Returns/Sets the increment value when calls are made to the PerformStep()
		/// method.
		/// </summary>
		/// <seealso cref="Minimum"/>
		/// <seealso cref="Maximum"/>
		/// <seealso cref="Value"/>
		[LocalizedDescription("LD_UltraProgressBar_P_Step"),
		DefaultValue( DEFAULT_STEP ),
		Category(UltraWinProgressBarLocalizedCategories.Behavior)]
		public int Step
		{
			get { return this.step; }
			set
			{
				// Any int is accepted, including zero or a negative value, and there is no repaint
				// or change notification. A Step of 0 makes PerformStep do nothing.
				this.step = value;
			}
		}


		/// <summary>
		/// Gets/sets whether the progress bar is segmented or continuous.
		/// </summary>
		/// <seealso cref="ProgressBarStyle"/>
		[LocalizedDescription("LD_UltraProgressBar_P_Style"),
		DefaultValue( DEFAULT_STYLE ),
		Category(UltraWinProgressBarLocalizedCategories.Appearance)]
		public ProgressBarStyle Style
		{
			get 
			{ 
				return this.ProgressEditor.Style; 
			}
			set
			{
				if ( value == this.Style )
					return;

				// The equality check comes first, so assigning the current style never reaches
				// this validation.
				if ( !Enum.IsDefined( typeof(ProgressBarStyle), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof(ProgressBarStyle) );

				this.ProgressEditor.Style = value;
				this.Invalidate();

				this.NotifyPropChange( ProgressBarPropertyIds.Style );
			}
		}
		
		internal bool IsDesignMode 
		{
			get { return base.DesignMode; }
		}

		/// <summary>
		/// Returns or sets the IFormatProvider object used to format numeric values in labels
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IFormatProvider FormatInfo
		{
			get { return this.providerInfo; }
			set
			{
				if (this.providerInfo == value)
					return;

				this.providerInfo = value;
			
				this.ControlUIElement.Invalidate();

				this.NotifyPropChange( ProgressBarPropertyIds.FormatInfo );
			}
		}

		/// <summary>
		/// Gets/Sets the width of the individual segments.  Only applicable for segmented progress bar.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>SegmentWidth</b> is used to determine the default width of each individual segment (value) 
		/// displayed in a segmented(stepped) progress bar.  This is only applicable when the progress bar style
		/// is indeed set to <b>Segmented</b>
		/// <seealso cref="Minimum"/>
		/// <seealso cref="Maximum"/>
		/// <seealso cref="Value"/>
		/// <seealso cref="Segmented"/>
		/// <seealso cref="Style"/>
		/// </p>	
		/// </remarks>
		[LocalizedDescription("LD_UltraProgressBar_P_SegmentWidth"),
		DefaultValue( DefaultSegmentWidth ),
		Category(UltraWinProgressBarLocalizedCategories.Appearance)]
		public int SegmentWidth
		{
			get 
			{
				// DefaultSegmentWidth (-1) means automatic sizing. Other values are passed to the
				// editor without a range check.
				return this.ProgressEditor.SegmentWidth; 
			}
			set
			{
				if ( this.SegmentWidth == value )
					return;

				this.ProgressEditor.SegmentWidth = value;
				this.ControlUIElement.Invalidate();

				this.NotifyPropChange( ProgressBarPropertyIds.SegmentWidth );
			}
		}
		#endregion Properties
		#region Methods
		#region SubObjectPropChangeHandler
		private void OnSubObjectPropChanged( PropChangeInfo changeInfo )
		{
			if ( this.DesignMode )
			{
				// In the designer, edits inside an appearance do not pass through a setter on this
				// control. The change service is therefore told that the component changed, so the
				// designer records the edit.
				IComponentChangeService srv = this.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;

				if ( srv != null )
					srv.OnComponentChanged( this, null, null, null );
			}

			this.ControlUIElement.Invalidate();
		}
		#endregion SubObjectPropChangeHandler
		#region PerformStep
		/// <summary>
		/// Advances the current position of the progress bar by the amount of the Step property.
		/// </summary>
		public void PerformStep( )
		{
			// Starts from the raw field and clamps to [Minimum, Maximum], so the Value setter
			// never throws here. Value 95, Step 10 and Maximum 100 give 100. A negative Step moves
			// down and stops at Minimum. In an unchecked build, a sum beyond int.MaxValue wraps to
			// a negative number and ends at Minimum.
			this.Value = Math.Max( Math.Min(this.value + this.step, this.Maximum), this.Minimum );
		}
		#endregion PerformStep
		#region IncrementValue
		/// <summary>
		/// Advances the current position of the progress bar by the specified amount. This will also
		/// take into account maximum value.  So if the progress bar is at 95% and the increment value is 10 the 
		/// progress bar will only advance to the Maximum and not be bigger than it. 
		/// </summary>
		public void IncrementValue( int amount )
		{
			// Follows the same clamping as PerformStep. A negative amount moves the bar back, but
			// not below Minimum.
			this.Value =  Math.Max( Math.Min(this.value + amount, this.Maximum), this.Minimum );
		}
		#endregion IncrementValue
		#region FormatText
		/// <summary>
		/// Formats the text of the label according the progress bar settings
		/// </summary>
		public static string FormatText( IProgressBarInfo ctrl, string label )
		{
			// Returns an empty string when ctrl is null or its label is hidden. A non-null label
			// argument is used instead of ctrl.Label. A zero range (Maximum equal to Minimum)
			// gives 0 completed and 1 remaining, which avoids a division by zero. Example: Minimum
			// 0, Maximum 200, Value 50 gives [Completed] 50, [Remaining] 150, [Range] 200,
			// [Percent] 25 and [RemainingPercent] 75. Tag matching is case-sensitive and replaces
			// every occurrence. Each tag is bracketed, so no tag text appears inside another and
			// the order of replacement does not matter. A null FormatInfo makes the ToString calls
			// use the current culture.
			if ( ctrl == null )
				return string.Empty;

			if ( !ctrl.ShowLabel )
				return string.Empty;

			// Get the current label.
			//
			string text = (label == null) ? ctrl.Label : label;

			// Get the range of the UltraProgressBar
			//
			decimal range = ( ctrl.Maximum - ctrl.Minimum );

			// This will be used to get the percentage of the completed range
			//
			decimal percentCompleted = (range == 0) ? 0 : 
				(decimal)( ctrl.Value - ctrl.Minimum ) / range;

			// This is the remaining percentage of what's left to go.
			//
			decimal percentRemaining = 1 - percentCompleted;

			// Create new instance of the string builder to build the desired text.
			//
			StringBuilder sb = new StringBuilder( text );

			// Replace the value of the amount completed.
			//
			sb.Replace( UltraProgressBar.LABEL_AMOUNT_COMPLETED, ( ctrl.Value - ctrl.Minimum ).ToString( ctrl.FormatInfo ) );

			// Replace the value of the amount remaining.
			//
			sb.Replace( UltraProgressBar.LABEL_AMOUNT_REMAINING, ( ctrl.Maximum - ctrl.Value ).ToString( ctrl.FormatInfo ) );


			// Determine the format of the percentage labels.
			//
			string	percentFormat	= ctrl.PercentFormat == null || ctrl.PercentFormat.Length == 0 
								? UltraProgressBar.DEFAULT_PERCENT_FORMAT
								: ctrl.PercentFormat;

			// A PercentFormat that decimal.ToString rejects falls back to "P0" for this tag only,
			// and the caller sees no error. A null or empty format has already been mapped to "P0"
			// above.
			try 
			{
				// Replace the value of the percent completed - [Formatted]
				//
				sb.Replace( UltraProgressBar.LABEL_FORMATTED, percentCompleted.ToString( percentFormat, ctrl.FormatInfo ) );
			}
			catch ( System.FormatException )
			{
				// Default anything that's causing an exception to use a default format of percent."P0"            
				sb.Replace( UltraProgressBar.LABEL_FORMATTED, percentCompleted.ToString( UltraProgressBar.DEFAULT_PERCENT_FORMAT, ctrl.FormatInfo ) );
			}

			// The fallback is decided separately for each tag, so one tag can use the custom
			// format while the other uses "P0".
			try
			{            
				// Replace the remaining value of the percent completed - [RemainingFormatted]
				//
				sb.Replace( UltraProgressBar.LABEL_FORMATTED_REMAINING, percentRemaining.ToString( percentFormat, ctrl.FormatInfo ) );
			}
			catch ( System.FormatException )
			{
				// Default anything that's causing an exception to use a default format of percent."P0"            
				sb.Replace( UltraProgressBar.LABEL_FORMATTED_REMAINING, percentRemaining.ToString( UltraProgressBar.DEFAULT_PERCENT_FORMAT, ctrl.FormatInfo ) );
			}

			// Replace the range.
			//
			sb.Replace( UltraProgressBar.LABEL_RANGE, ( ctrl.Maximum - ctrl.Minimum ).ToString( ctrl.FormatInfo ) );

			// Replace the current value.
			//
			sb.Replace( UltraProgressBar.LABEL_VALUE, ( ctrl.Value ).ToString( ctrl.FormatInfo ) );

			// Replace the minimum value range.
			//
			sb.Replace( UltraProgressBar.LABEL_MINIMUM, ( ctrl.Minimum ).ToString( ctrl.FormatInfo ) );

			// Replace the maximum value range.
			//
			sb.Replace( UltraProgressBar.LABEL_MAXIMUM, ( ctrl.Maximum ).ToString( ctrl.FormatInfo ) );

			// Replace the percent completed - [Percent]
			//
			int percentage = (int)(100 * percentCompleted);
			// This truncates toward zero, while [Formatted] rounds through the "P" format, so the
			// two can differ. Value 2 in the range 0..3 gives 0.6667, which shows as 66 here but
			// as 67 percent with P0.
			sb.Replace( UltraProgressBar.LABEL_PERCENT_COMPLETED, percentage.ToString( ctrl.FormatInfo ) );

			// Replace the percent remaining - [RemainingPercent]
			//
			percentage = (int)(100 * percentRemaining);
			// This is also truncated, so the two whole percents need not add up to 100. In the
			// 2-of-3 case this gives 33, and 66 + 33 = 99.
			sb.Replace( UltraProgressBar.LABEL_PERCENT_REMAINING, percentage.ToString( ctrl.FormatInfo ) );

			// Return the original text now containing the modified label.
			//
			return sb.ToString( );
		}
		#endregion FormatText

		#region ResolveFillAppearance
		/// <summary>
		/// Resolve the FillAppearance based on the property values of the specified control whose interface is of the type <b>IProgressBarInfo</b>.
		/// </summary>
		/// <param name="progressInfo">A control whose interface is of the type <b>IProgressBarInfo</b></param>
		/// <param name="appearance">The AppearanceData structure that needs to be resolved</param>
		/// <param name="requestedProps">AppearancePropFlags structure that contains flags indicating which properties need to be resolved.  Note: the resolved properties will have thier corresponding flags reset to reflect the lack of resolution</param>
		public static void ResolveFillAppearance( IProgressBarInfo progressInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{                  
			// Resolves the fill in two passes. Font and text-layout properties come from the
			// control's main appearance, including its alignment and trimming defaults. The
			// remaining requested properties come from FillAppearance, and after that the
			// Highlight and HighlightText colours apply.
			if ( progressInfo == null )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_108") );

			//	According to the rules for appearance resolution, any unresolved FontName property should be resolved to a default value service.
			//	The following call to ResolveAppearance will have the FontName flag indicate if it has been resolved or not.
			//
			//	We need to reset these flags using the function below because if the parent appearance effects its child then we shouldn't resolve it as
			//	it will overwrite the child's preset font name with the parent's. The resolution of these flags is a purely local one and it would
			//	be wrong to carry them over & overwrite the child's.
			//
			AppearancePropFlags excludeFontNameFlags = AppearancePropFlags.FontName | 
				AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign | 
				AppearancePropFlags.FontBold | AppearancePropFlags.FontItalic | 
				AppearancePropFlags.FontUnderline | AppearancePropFlags.FontStrikeout | 
				AppearancePropFlags.FontSize | AppearancePropFlags.TextTrimming;
			
			// These flags are cleared from the caller's request whether or not the pass below
			// resolves them. The caller's request therefore never comes back with them set. The
			// local copy holds whatever that pass leaves unresolved, and it is discarded.
			requestedProps &= ~excludeFontNameFlags;

			// Resolve the appearance in to a temporary var without resolving the font
			//
			progressInfo.ResolveAppearance( ref appearance, ref excludeFontNameFlags );

			// We need to see if the progress meter appearance that we are resolving has
			// a FillAppearance set and if so the we need to use that fillAppearance
			// and merge it with appearnce. We need to override it with the output from
			// previous ResolveAppearance call because the colors when the 'filled appearance'
			// is not present is what we want to use.
			//
			if ( progressInfo.FillAppearance != null )
				AppearanceData.MergeAppearance( ref appearance, progressInfo.FillAppearance.Data, ref requestedProps );

			// To make the adjustments etc.
			//
			if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && 0 != ( (long)AppearancePropFlags.BackColor & (long)requestedProps ) )
			{
				// This applies only when nothing has set a back colour and the caller still
				// requests one. The flag is then cleared so later resolution leaves the colour
				// alone.
				appearance.BackColor = System.Drawing.SystemColors.Highlight;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) && 0 != ( (long)AppearancePropFlags.ForeColor & (long)requestedProps ) )
			{
				appearance.ForeColor = System.Drawing.SystemColors.HighlightText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}
		#endregion ResolveFillAppearance
		#region ResolveAppearance (static)
		/// <summary>
		/// Resolve the Appearance based on the property values of the specified control whose interface is of the type <b>IProgressBarInfo</b>.
		/// </summary>
		/// <param name="progressInfo">A control whose interface is of the type <b>IProgressBarInfo</b></param>
		/// <param name="appearance">The AppearanceData structure that needs to be resolved</param>
		/// <param name="requestedProps">AppearancePropFlags structure that contains flags indicating which properties need to be resolved.  Note: the resolved properties will have thier corresponding flags reset to reflect the lack of resolution</param>
		public static void ResolveAppearance( IProgressBarInfo progressInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{                  
			// The explicit Appearance is merged first, so each default below fills only a property
			// that is still unset and still requested. Each default clears its flag once applied.
			if ( progressInfo == null )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_108") );

			//	Resolve the appearance.
			//
			if ( progressInfo.Appearance != null )
				AppearanceData.MergeAppearance( ref appearance, progressInfo.Appearance.Data, ref requestedProps );

			// To make the adjustments etc.
			//
			if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && 0 != ( (long)AppearancePropFlags.BackColor & (long)requestedProps ) )
			{
				appearance.BackColor = System.Drawing.SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) && 0 != ( (long)AppearancePropFlags.ForeColor & (long)requestedProps ) )
			{
				appearance.ForeColor = System.Drawing.SystemColors.ControlText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) && 0 != ( (long)AppearancePropFlags.BorderColor3DBase & (long)requestedProps ) )
			{
				appearance.BorderColor3DBase = System.Drawing.SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}

			if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) && 0 != ( (long)AppearancePropFlags.BorderColor & (long)requestedProps ) )
			{
				appearance.BorderColor = System.Drawing.SystemColors.WindowFrame;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) && 0 != ( (long)AppearancePropFlags.TextHAlign & (long)requestedProps ) )
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) && 0 != ( (long)AppearancePropFlags.TextVAlign & (long)requestedProps ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextTrimming ) && 0 != ( (long)AppearancePropFlags.TextTrimming & (long)requestedProps ) )
			{
				appearance.TextTrimming = TextTrimming.None;
				requestedProps &= ~AppearancePropFlags.TextTrimming;
			}
		}		
		#endregion ResolveAppearance (static)

		#region ResolveFillAppearance (virtual)
		/// <summary>
		/// Resolve the FillAppearance based on the property values of the specified control whose interface is of the type <b>IProgressBarInfo</b>.
		/// </summary>
		/// <param name="appearance">The AppearanceData structure that needs to be resolved</param>
		/// <param name="requestedProps">AppearancePropFlags structure that contains flags indicating which properties need to be resolved.  Note: the resolved properties will have thier corresponding flags reset to reflect the lack of resolution</param>
		public virtual void ResolveFillAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Calls made through IProgressBarInfo go straight to the static resolver and do not
			// pass through this method. That includes the call inside the static
			// ResolveFillAppearance.
			ResolveFillAppearance( (IProgressBarInfo)this, ref appearance, ref requestedProps );
		}
		#endregion ResolveFillAppearance (virtual)

		#region ResolveAppearance (virtual)
		/// <summary>
		/// Resolve the Appearance based on the property values of the specified control whose interface is of the type <b>IProgressBarInfo</b>.
		/// </summary>
		/// <param name="appearance">The AppearanceData structure that needs to be resolved</param>
		/// <param name="requestedProps">AppearancePropFlags structure that contains flags indicating which properties need to be resolved.  Note: the resolved properties will have thier corresponding flags reset to reflect the lack of resolution</param>
		public virtual void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Calls made through IProgressBarInfo go straight to the static resolver and do not
			// pass through this method.
			ResolveAppearance( (IProgressBarInfo)this, ref appearance, ref requestedProps );
		}
		#endregion ResolveAppearance (virtual)
		#endregion Methods
		#region ValueChanged
		/// <summary>
		/// Occurs when the value of the <b>UltraProgressBar</b> is changed.
		/// </summary>
		[LocalizedDescription("LD_UltraProgressBar_E_ValueChanged")]
		public event System.EventHandler ValueChanged
		{
			// Synchronized on an instance accessor locks on this control while handlers are added
			// or removed.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.eventHandlerValueChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.eventHandlerValueChanged -= value;
			}
		}

		/// <summary>
		/// Raises the event <see cref="ValueChanged"/>.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This event is typically raised by the <b>UltraProgressBar</b> whenever there is a change in the <seealso cref="Value"/>
		/// property due to a progress increment.
		/// The <seealso cref="EventArgs"/> class supplies the arguments for this event.
		/// </para>
		/// </remarks>
		protected virtual void OnValueChanged( System.EventArgs e )
		{
			// With no subscribers nothing is raised, and the value change still stands.
			if ( null == this.eventHandlerValueChanged )
				return;

			try
			{
				this.eventHandlerValueChanged(this, e);
			}
			catch ( Exception )
			{
				throw;
			}
		}
		#endregion ValueChanged
		#region Hidden properties from base class

		/// <summary>
		/// Returns the background color of the <b>UltraProgressBar</b>. This member overrides <see cref="Control.BackColor"/> property.
		/// </summary>
		[Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)]
		public override System.Drawing.Color BackColor 
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
			}
		}

		/// <summary>
		/// Gets/Sets the background image of the <b>UltraProgressBar</b>. This member overrides <see cref="Control.BackgroundImage"/> property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override System.Drawing.Image BackgroundImage 
		{ 
			get
			{
				return base.BackgroundImage;
			}
			set
			{
				base.BackgroundImage = value;
			}
		}

		/// <summary>
		/// Gets/Sets the font to be used by the <b>UltraProgressBar</b>. This member overrides <see cref="Control.Font"/> property.
		/// </summary>
		/// <remarks>
		/// <p class="body">If both Appearance.FontData.SizeInPoints and Font.Size are set, Appearance.FontData.SizeInPoints will take priority. 
		/// Similarly, if both Appearance.FontData.Name and Font properties are set, Appearance.FontData.Name will take priority.</p>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override System.Drawing.Font Font 
		{ 
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}

		/// <summary>
		/// Gets/Sets the foreground color of the <b>UltraProgressBar</b>. This member overrides <see cref="Control.ForeColor"/> property.
		/// </summary>
		[Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)]
		public override System.Drawing.Color ForeColor 
		{ 
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
			}
		}

		/// <summary>
		/// Gets/Sets the cursor that is displayed when the mouse pointer is over the <b>UltraProgressBar</b>. 
		/// This member overrides <see cref="Control.Cursor"/> property.
		/// </summary>
		[Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)]
		public override System.Windows.Forms.Cursor Cursor 
		{ 
			get
			{
				return base.Cursor;
			}
			set
			{
				base.Cursor = value;
			}
		}

		/// <summary>
		/// Specifies whether the user need to <b>Tab</b> to the this control
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is false</p>
		/// </remarks>
		[DefaultValue(false)]
		public new bool TabStop
		{
			get { return base.TabStop; }
			set
			{
				base.TabStop = value;
			}
		}

		/// <summary>
		/// Returns the default mode of the input method editor (IME) supported by this control. 
		/// </summary>
		protected override System.Windows.Forms.ImeMode DefaultImeMode
		{
			get
			{
				return System.Windows.Forms.ImeMode.Disable;
			}
		}
		#endregion Hidden properties from base class
		#region Base overrides
		/// <summary>
		/// Releases the unmanaged resources used by the <b>UltraProgressBar</b> and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">If true, releases managed resources.</param>
		protected override void Dispose(bool disposing) 
		{
			if (disposing)
			{
				// The field is nulled after disposal, so any later access to ControlUIElement
				// builds a new element.
				if ( null != this.controlUIElement )
				{
					this.controlUIElement.Dispose();
					this.controlUIElement = null;
				}

				if ( this.appearanceHolder != null )
				{
					// Each holder is unhooked before Reset, so its change notifications no longer
					// reach this control.
					this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.appearanceHolder.Reset();
					this.appearanceHolder = null;
				}

				if ( this.fillAppearanceHolder != null )
				{
					this.fillAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.fillAppearanceHolder.Reset();
					this.fillAppearanceHolder = null;
				}

				if ( null != this.licenseInfo )
				{
					this.licenseInfo.Dispose( );
					this.licenseInfo = null;
				}
			}		
			// Runs whether or not disposing is true, after this control's own cleanup.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Returns the root UI element for this control. Identifies whether an element
		/// intercepting an event has its UIElement to control hierarchy. If it does, then the
		/// source of the event is considered as part of the control and not as an element outside of it.
		/// </summary>
		/// <seealso cref="Infragistics.Win.ControlUIElement">ControlUIElement</seealso>
		protected override Infragistics.Win.ControlUIElementBase ControlUIElement 
		{
			get
			{
				// Created on first use. Almost every setter goes through here, so the element can
				// exist before the control has a handle.
				if ( this.controlUIElement == null )
				{
					this.controlUIElement = new UltraWinProgressBar.ProgressBarControlUIElement( this );
				}
				
				return this.controlUIElement;
			}
		}
		/// <summary>
		/// called to notify control elements of the property change
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			// when SupportThemes is changed we need to dirty child elements
			// so they can suppot it
			if ( e.ChangeInfo.PropId is UltraControlPropIds && 
				UltraControlPropIds.SupportThemes == (UltraControlPropIds)e.ChangeInfo.PropId ) 
			{
				// BorderStyleResolved depends on SupportThemes, so child elements are dirtied
				// before the base class raises the notification.
				this.ControlUIElement.DirtyChildElements();
			}
			
			base.OnPropertyChanged (e);
		}
		#endregion Base overrides
		#region IUltraProgressInfo
		#region Appearance
		AppearanceBase IProgressBarInfo.Appearance
		{
			get { return this.Appearance ; }
		}
		#endregion Appearance
		#region FillAppearance
		AppearanceBase IProgressBarInfo.FillAppearance
		{
			get { return this.FillAppearance; }
		}
		#endregion FillAppearance
		#region Minimum
		int IProgressBarInfo.Minimum
		{
			get { return this.Minimum ; }
		}
		#endregion Minimum
		#region Maximum
		int IProgressBarInfo.Maximum
		{
			get { return this.Maximum ; }
		}
		#endregion Maximum
		#region Value
		int IProgressBarInfo.Value
		{
			// Goes through the clamping getter, so FormatText sees a value within this control's
			// range.
			get { return this.Value; }
		}
		#endregion Value
		#region Text
		string IProgressBarInfo.Label
		{
			get { return this.Text; }
		}
		#endregion Text
		#region ShowLabel
		bool IProgressBarInfo.ShowLabel
		{
			get { return this.TextVisible; }
		}
		#endregion ShowLabel
		#region Orientation
		Orientation IProgressBarInfo.Orientation
		{
			get { return this.Orientation; }
		}
		#endregion Orientation
		#region BorderStyle
		UIElementBorderStyle IProgressBarInfo.BorderStyle
		{
			// Reports the resolved border, so this never returns Default.
			get { return this.BorderStyleResolved; }
		}
		#endregion BorderStyle
		#region PercentFormat
		string IProgressBarInfo.PercentFormat
		{
			// Returns the raw field, which may be empty. FormatText substitutes "P0" in that case.
			get { return this.percentFormat; }
		}
		#endregion PercentFormat
		#region Style
		ProgressBarStyle IProgressBarInfo.Style
		{
			get { return this.Style; }
		}
		#endregion Style

		#region ResolveAppearance
		void IProgressBarInfo.ResolveAppearance( ref AppearanceData a, ref AppearancePropFlags b )
		{
			ResolveAppearance( (IProgressBarInfo)this, ref a, ref b );
		}
		#endregion ResolveAppearance

		#region ResolveFillAppearance
		void IProgressBarInfo.ResolveFillAppearance( ref AppearanceData a, ref AppearancePropFlags b )
		{
			ResolveFillAppearance( (IProgressBarInfo)this, ref a, ref b );
		}
		#endregion ResolveFillAppearance

		#region IFormatProvider
		System.IFormatProvider IProgressBarInfo.FormatInfo
		{
			// May be null, in which case label numbers use the current culture.
			get { return this.providerInfo ; }
		}
		#endregion IFormatProvider

		#region SegmentWidth
		int IProgressBarInfo.SegmentWidth
		{
			get { return this.SegmentWidth; }
		}
		#endregion SegmentWidth
		#endregion IUltraProgressInfo

		#region Editor

		/// <summary>
		/// Returns the copy of this progress bar's embeddable editor.
		/// </summary>
		internal ProgressBarEditor ProgressEditorCopy
		{
			// The copy is built once: cloned from the live editor if one exists, otherwise created
			// fresh. Later changes to the control's properties are never copied into it. The copy
			// and the live editor share the one ProgressBarOwner.
			get 
			{
				if ( null == this.progressEditorCopy )
				{
					if ( null != this.progressEditor )
						this.progressEditorCopy = this.progressEditor.CloneWithOwner( this.ProgressBarOwner );
					else
						this.progressEditorCopy = new ProgressBarEditor( this.ProgressBarOwner );
				}

				return this.progressEditorCopy;
			}
		}


		/// <summary>
		/// Returns a progress bar embeddable editor.
		/// </summary>
		internal ProgressBarEditor ProgressEditor
		{
			// Backs Minimum, Maximum, Text, TextVisible, Style and SegmentWidth. Value and Step
			// are kept on the control itself.
			get 
			{
				if ( null == this.progressEditor )
				{
					this.progressEditor = new ProgressBarEditor( this.ProgressBarOwner );
				}

				return this.progressEditor;
			}
		}


		/// <summary>
		/// Returns the instance of the progress bar embdeddable owner.
		/// </summary>
		internal ProgressBarEmbeddableOwner ProgressBarOwner
		{
			get
			{
				if ( null == this.progressBarOwner )
				{
					this.progressBarOwner = new ProgressBarEmbeddableOwner( this );
				}

				return this.progressBarOwner;
			}
		}

		#endregion Editor
		#region IProvidesEmbeddableEditor methods


		/// <summary>
		/// Hands out the copy, not the live editor that backs this control's own properties.
		/// </summary>
		EmbeddableEditorBase IProvidesEmbeddableEditor.Editor 
		{
			get { return this.ProgressEditorCopy; }
		}
			
		#endregion IProvidesEmbeddableEditor methods
	}
}
