using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	/// A calculator control
	/// </summary>
	[Designer(typeof(UltraControlDesigner))]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[DefaultEvent("BeforeButtonClicked")]
	[DefaultProperty("Buttons")]
	[ComponentName("UltraCalculator")]
	[ToolboxBitmapAttribute(typeof(UltraCalculator))]	
	public class UltraCalculator : UltraControlBase, IUltraLicensedComponent
	{
		#region UltraCalculator

		/// <summary>
        /// Initializes a new <see cref="UltraCalculator"/>
		/// </summary>
		public UltraCalculator()
		{
			// Validation happens before Initialize, so a failed license check throws before any
			// setup is done.
			this.license = LicenseManager.Validate( typeof( UltraCalculator ), this ) as UltraLicense;
			
			this.Initialize();
		}

		internal UltraCalculator( UltraCalculatorDropDown ultraCalculatorDropDown )
		{
			// The drop-down variant is marked non-selectable and skips license validation, so the
			// license stays null in this case.
			this.ultraCalculatorDropDown = ultraCalculatorDropDown;

			this.SetStyle( System.Windows.Forms.ControlStyles.Selectable, false );

			this.Initialize();
		}
		
		private void Initialize()
		{
		}


		private void OnAfterCalculationCompleteImpl(object sender, System.EventArgs e)
		{
			this.OnAfterCalculationComplete(this, e);
		}

		private void OnBeforeButtonClickedImpl(object sender, OnBeforeButtonClickedEventArgs e)
		{
			this.OnBeforeButtonClicked(this, e);
		}

		private void OnAfterActionButtonPressedImpl(object sender, System.EventArgs e)
		{
			this.OnAfterActionButtonPressed(this, e);
		}

		private void OnAfterCalculateImmediateImpl(object sender, System.EventArgs e)
		{
			this.OnAfterCalculateImmediate(this, e);
		}

		private void OnAfterCalculatePendingImpl(object sender, System.EventArgs e)
		{
			this.OnAfterCalculatePending(this, e);
		}

		private void OnDefaultCalculationFailImpl(object sender, OnDefaultCalculationFailEventArgs e)
		{
			// The user handler runs first and the display is refreshed afterwards, so any change
			// the handler makes to the engine's display is shown.
			this.OnDefaultCalculationFail(this, e);

			this.Text = this.DefaultCalculatorEngine.DisplayString;
		}

		private void OnBeforeActionButtonPressedImpl(object sender, OnCalculateImmediateEventArgs e)
		{
			this.OnBeforeActionButtonPressed(this, e);
		}

		private void OnBeforeCalculateImmediateImpl(object sender, OnCalculateImmediateEventArgs e)
		{
			this.OnBeforeCalculateImmediate(this, e);
		}

		private void OnBeforeCalculatePendingImpl(object sender, OnCalculatePendingEventArgs e)
		{
			this.OnBeforeCalculatePending(this, e);
		}

		internal UltraCalculatorDropDown UltraCalculatorDropDown
		{
			get {  return this.ultraCalculatorDropDown; }
		}

		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		/// <summary>
		/// The names of the style and of the style set of a calculator that shows its buttons.
		/// </summary>
		internal const string STYLE_SHOW_BUTTONS = "UltraCalculator.ShowButtons";
		internal const string STYLESET_SHOW_BUTTONS = "UltraCalculator.ShowButtons";

		UltraCalculatorDropDown ultraCalculatorDropDown		= null;
		private Infragistics.Shared.UltraLicense license	= null;
		CalculatorEngine defaultCalculatorEngine			= null;


		/// <summary>
        /// called when the value of a property changes implemented by subobjects
		/// </summary>
		private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;

		private AppearanceHolder appearanceHolder				= null;
		private AppearanceHolder buttonAppearanceHolder			= null;
		private AppearanceHolder editAppearanceHolder			= null;
		private AppearanceHolder buttonHotTrackingAppearanceHolder = null;

		private CalculatorButtonCollection buttonsCollection = null;

		private bool showFocus = false;
		private string memoryDisplayText = "M";
		private System.ComponentModel.Container components = null;
		private bool showMemoryButtons = true;
		private bool showCustomButtons = false;
		/// <summary>
		/// These are the characters GetSubStrings passes through as button keys. ':' is included as
		/// well, where it starts a memory command instead.
		/// </summary>
		private char[] actionChars = new char[] { '*', '/', '-', '+', ':', '=' };
		private UltraCalculatorUIElement ultraCalculatorUIElement = null;
		private CalculatorStyle calculatorStyle = CalculatorStyle.Basic;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;

		/// <summary>
		/// The default table is read by index, so the Add calls must follow that order. The buttons
		/// keep the table's key, type and key codes; only some captions are replaced with localized
		/// strings.
		/// </summary>
		private void SetupDefaults()
		{
			this.Buttons.AddButtonInner( CalculatorButton.GetDefault(0).Key,					ResourceStrings.GetString("CalcMemClear"),			true, CalculatorButton.GetDefault(0).Type, CalculatorButton.GetDefault(0).KeyCode,                   CalculatorButton.GetDefault(0).KeyCodeAlternate );
			this.Buttons.AddButtonInner( CalculatorButton.GetDefault(1).Key,					ResourceStrings.GetString("CalcMemRestore"),			true, CalculatorButton.GetDefault(1).Type, CalculatorButton.GetDefault(1).KeyCode,                   CalculatorButton.GetDefault(1).KeyCodeAlternate );
			this.Buttons.AddButtonInner( CalculatorButton.GetDefault(2).Key,					ResourceStrings.GetString("CalcMemStore"),			true, CalculatorButton.GetDefault(2).Type, CalculatorButton.GetDefault(2).KeyCode,                   CalculatorButton.GetDefault(2).KeyCodeAlternate );
			this.Buttons.AddButtonInner( CalculatorButton.GetDefault(3).Key,					ResourceStrings.GetString("CalcMemAdd"),				true, CalculatorButton.GetDefault(3).Type, CalculatorButton.GetDefault(3).KeyCode,                   CalculatorButton.GetDefault(3).KeyCodeAlternate );

			// operators and digits 7 to 5
			for ( int i = 4; i <= 14; i++ )
				this.Buttons.AddDefaultButtonInner( CalculatorButton.GetDefault(i), true );

			// The caption comes from the engine's current DecimalSymbol rather than the default
			// table, so it matches the symbol in effect when the buttons are built.
			this.Buttons.AddButtonInner( CalculatorButton.GetDefault(15).Key, this.DefaultCalculatorEngine.DecimalSymbol,									true, CalculatorButton.GetDefault(15).Type, CalculatorButton.GetDefault(15).KeyCode,                  CalculatorButton.GetDefault(15).KeyCodeAlternate ); // decimal symbol

			// digits 1 to 0
			for ( int i = 16; i <= 19; i++ )
				this.Buttons.AddDefaultButtonInner( CalculatorButton.GetDefault(i), true );

			this.Buttons.AddButtonInner( CalculatorButton.GetDefault(20).Key,					ResourceStrings.GetString("CalcFuncSqrt"),			true, CalculatorButton.GetDefault(20).Type, CalculatorButton.GetDefault(20).KeyCode,                  CalculatorButton.GetDefault(20).KeyCodeAlternate );
			this.Buttons.AddButtonInner( CalculatorButton.GetDefault(21).Key,					ResourceStrings.GetString("CalcFuncPercent"),			true, CalculatorButton.GetDefault(21).Type, CalculatorButton.GetDefault(21).KeyCode,                  CalculatorButton.GetDefault(21).KeyCodeAlternate );
			this.Buttons.AddButtonInner( CalculatorButton.GetDefault(22).Key,					ResourceStrings.GetString("CalcFuncInverse"),			true, CalculatorButton.GetDefault(22).Type, CalculatorButton.GetDefault(22).KeyCode,                  CalculatorButton.GetDefault(22).KeyCodeAlternate );

			// action buttons
			for ( int i = 23; i <= 31; i++ )
				this.Buttons.AddDefaultButtonInner( CalculatorButton.GetDefault(i), true );

			this.Buttons.AddButtonInner( CalculatorButton.GetDefault(32).Key,					ResourceStrings.GetString("CalcBackspace"),			true, CalculatorButton.GetDefault(32).Type, CalculatorButton.GetDefault(32).KeyCode,                  CalculatorButton.GetDefault(32).KeyCodeAlternate );
			this.Buttons.AddButtonInner( CalculatorButton.GetDefault(33).Key,					ResourceStrings.GetString("CalcClearEntry"),			true, CalculatorButton.GetDefault(33).Type, CalculatorButton.GetDefault(33).KeyCode,                  CalculatorButton.GetDefault(33).KeyCodeAlternate );
			this.Buttons.AddButtonInner( CalculatorButton.GetDefault(34).Key,					ResourceStrings.GetString("CalcClear"),				true, CalculatorButton.GetDefault(34).Type, CalculatorButton.GetDefault(34).KeyCode,                  CalculatorButton.GetDefault(34).KeyCodeAlternate );
			
		}

		#endregion // UltraCalculator

		#region Base Class Overrides

		#region Dispose
		/// <summary>
		/// Called when the control is no longer needed.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{ 
			if( disposing )
			{
				if(components != null)
					components.Dispose();

                // Unsubscribes exactly the handlers that the DefaultCalculatorEngine getter
                // attached, so the engine no longer holds a reference back to this control. The
                // field is then cleared, so a later access builds a fresh engine.
                if (this.defaultCalculatorEngine != null)
                {
                    this.defaultCalculatorEngine.BeforeCalculateImmediate -= new BeforeCalculateImmediateEventHandler(this.OnBeforeCalculateImmediateImpl);
                    this.defaultCalculatorEngine.BeforeCalculatePending -= new BeforeCalculatePendingEventHandler(this.OnBeforeCalculatePendingImpl);
                    this.defaultCalculatorEngine.DefaultCalculationFail -= new BeforeDefaultCalculationFailEventHandler(this.OnDefaultCalculationFailImpl);
                    this.defaultCalculatorEngine.AfterCalculateImmediate -= new System.EventHandler(this.OnAfterCalculateImmediateImpl);
                    this.defaultCalculatorEngine.BeforeActionButtonPressed -= new BeforeCalculateImmediateEventHandler(this.OnBeforeActionButtonPressedImpl);
                    this.defaultCalculatorEngine.AfterCalculatePending -= new System.EventHandler(this.OnAfterCalculatePendingImpl);
                    this.defaultCalculatorEngine.AfterActionButtonPressed -= new System.EventHandler(this.OnAfterActionButtonPressedImpl);
                    this.defaultCalculatorEngine.AfterCalculationComplete -= new System.EventHandler(this.OnAfterCalculationCompleteImpl);
                    this.defaultCalculatorEngine.BeforeButtonClicked -= new BeforeButtonClickedEventHandler(this.OnBeforeButtonClickedImpl);
                    this.defaultCalculatorEngine = null;
                }

				this.ReleaseAppearanceHolder( ref this.appearanceHolder );
				this.ReleaseAppearanceHolder( ref this.buttonAppearanceHolder );
				this.ReleaseAppearanceHolder( ref this.editAppearanceHolder );
				this.ReleaseAppearanceHolder( ref this.buttonHotTrackingAppearanceHolder );
            }

			base.Dispose( disposing );
		}

		#endregion //Dispose

		/// <summary>
		/// Unhooks the holder from this control and from its shared appearance, then drops it.
		/// </summary>
		private void ReleaseAppearanceHolder( ref AppearanceHolder holder )
		{
			if ( null != holder )
			{
				holder.SubObjectPropChanged -= SubObjectPropChangeHandler;
				holder.Reset();
				holder = null;
			}
		}

		/// <summary>
		/// DefaultCalculatorEngine property.
		/// </summary>
		protected CalculatorEngine DefaultCalculatorEngine
		{
			// The engine is created on first use and subscribed to all nine of its events. Any
			// member that touches it, the symbol and grouping properties included, triggers this
			// creation.
			get
			{
				if ( this.defaultCalculatorEngine == null )
				{
					this.defaultCalculatorEngine = new CalculatorEngine();

					this.defaultCalculatorEngine.BeforeCalculateImmediate +=new BeforeCalculateImmediateEventHandler(this.OnBeforeCalculateImmediateImpl);
					this.defaultCalculatorEngine.BeforeCalculatePending +=new BeforeCalculatePendingEventHandler(this.OnBeforeCalculatePendingImpl);
					this.defaultCalculatorEngine.DefaultCalculationFail +=new BeforeDefaultCalculationFailEventHandler(this.OnDefaultCalculationFailImpl);
					this.defaultCalculatorEngine.AfterCalculateImmediate +=new System.EventHandler(this.OnAfterCalculateImmediateImpl);
					this.defaultCalculatorEngine.BeforeActionButtonPressed +=new BeforeCalculateImmediateEventHandler(this.OnBeforeActionButtonPressedImpl);
					this.defaultCalculatorEngine.AfterCalculatePending +=new System.EventHandler(this.OnAfterCalculatePendingImpl);
					this.defaultCalculatorEngine.AfterActionButtonPressed +=new System.EventHandler(this.OnAfterActionButtonPressedImpl);
					this.defaultCalculatorEngine.AfterCalculationComplete +=new System.EventHandler(this.OnAfterCalculationCompleteImpl);
					this.defaultCalculatorEngine.BeforeButtonClicked +=new BeforeButtonClickedEventHandler(this.OnBeforeButtonClickedImpl);
				}

				return this.defaultCalculatorEngine;
			}
		}

		/// <summary>
		/// Returns the main UIElement of the control, creating it if necessary.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( this.ultraCalculatorUIElement == null )
					this.ultraCalculatorUIElement = new UltraCalculatorUIElement( this );

				return this.ultraCalculatorUIElement;
			}
		}

		private UltraCalculatorUIElement UltraCalculatorUIElement
		{
			get
			{
				return this.ControlUIElement as UltraCalculatorUIElement;
			}
		}

		/// <summary>
		/// called when the value of a property changes
		/// </summary>
		protected void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChangeInfo)
		{			
			// Notifications are ignored until the window handle exists, because the UI element
			// cannot be dirtied before then.
			if (this.Created)
			{
				// Each appearance holder is matched by its root appearance. The first match
				// dirties the layout, raises PropertyID.Appearance and returns.
				if (this.HasAppearance && this.appearanceHolder.RootAppearance == propChangeInfo.Source )
				{
					// notify the inner element collection
					this.UltraCalculatorUIElement.DirtyChildElements(true);

					// pass the notification to the control
					this.NotifyPropChange(PropertyID.Appearance, propChangeInfo );

					return;
				}
				else
				if (this.HasButtonAppearance && this.buttonAppearanceHolder.RootAppearance == propChangeInfo.Source )
				{
					// notify the inner element collection
					this.UltraCalculatorUIElement.DirtyChildElements(true);

					// pass the notification to the control
					this.NotifyPropChange(PropertyID.Appearance, propChangeInfo );

					return;
				}
				else
				if (this.HasButtonHotTrackingAppearance && this.buttonHotTrackingAppearanceHolder.RootAppearance == propChangeInfo.Source )
				{
					// notify the inner element collection
					this.UltraCalculatorUIElement.DirtyChildElements(true);

					// pass the notification to the control
					this.NotifyPropChange(PropertyID.Appearance, propChangeInfo );

					return;
				}
				else
				if (this.HasEditAppearance && this.editAppearanceHolder.RootAppearance == propChangeInfo.Source )
				{
					// notify the inner element collection
					this.UltraCalculatorUIElement.DirtyChildElements(true);

					// pass the notification to the control
					this.NotifyPropChange(PropertyID.Appearance, propChangeInfo );

					return;
				}
                else
                    if (this.HasEditAppearance && this.editAppearanceHolder.RootAppearance == propChangeInfo.Source)
                    {
                        // notify the inner element collection
                        this.UltraCalculatorUIElement.DirtyChildElements(true);

                        // pass the notification to the control
                        this.NotifyPropChange(PropertyID.Appearance, propChangeInfo);

                        return;
                    }
                    else
                        if ( this.buttonsCollection == propChangeInfo.Source)
                        {
							// notify the inner element collection
							this.UltraCalculatorUIElement.DirtyChildElements(true);

							// pass the notification to the control
							this.NotifyPropChange(PropertyID.Buttons, propChangeInfo );
						}
			}
		}
		
		/// <summary>
		/// called when the value of a property changes
		/// </summary>
		protected Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				// The delegate is created once and reused, so every subscription and
				// unsubscription uses the same instance.
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );
				return this.subObjectPropChangeHandler;
			}
		}

		#region BackgroundImage property/IsExcluded property

		/// <summary>
		/// The BackgroundImage property is Browsable(false) so the base
		/// class implementation is used
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
		public override Image BackgroundImage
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
        
		#endregion //BackgroundImage property/IsExcluded property

		#region TabStop

		/// <summary>
		/// Indicates whether the control takes part in tab order navigation. 
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is hidden at run-time and always returns <b>false</b> because the control cannot receive input focus.</p>
		/// </remarks>
		[
		   Browsable(false),
		   EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public bool TabStop
		{
			get
			{
				// There is no setter, so this always returns false and hides the base TabStop.
				return false;
			}
			
		}
		#endregion //TabStop


		#region BackColor property
		/// <summary>
		/// Gets/sets the <see cref="Control.BackColor"/> property.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property is hidden at run-time and merely wraps the <b>Control's</b> <see cref="Control.BackColor"/> property. This property should
		/// not be used since the <see cref="Appearance"/> and <b>CalculatorDropDown's</b> <see cref="AppearanceButton.ContainerAppearance"/> properties expose the
		/// representative <b>BackBrush</b> and back color properties.
		/// </p>
		/// </remarks>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="AppearanceHolder"/>
		/// <seealso cref="AppearanceButton"/>
		[
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public override Color BackColor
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
		#endregion //BackColor

		#region ForeColor property

		/// <summary>
		/// Gets/sets the <see cref="Control.ForeColor"/> property.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property is hidden at run-time and merely wraps the <b>Control's</b> <see cref="Control.ForeColor"/> property. This property should
		/// not be used since the <see cref="Appearance"/> and <b>CalculatorDropDown's</b> <see cref="AppearanceButton.ContainerAppearance"/> properties expose the
		/// representative <see cref="AppearanceBase.ForeColor"/> property.
		/// </p>
		/// </remarks>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="AppearanceHolder"/>
		/// <seealso cref="AppearanceButton"/>
		[
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public override Color ForeColor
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
		#endregion //ForeColor

		#region Font property

		/// <summary>
		/// The Font property is Browsable(false) so the base
		/// class implementation is used
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        public override Font Font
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
        
		#endregion //Font property

		#endregion // Base Class Overrides		

		#region Methods

		/// <summary>
		/// Simulates a calculator button click.
		/// </summary>
		/// <param name="key">the key property of one of the calculator buttons</param>
		/// <remarks>fires the OnBeforeButtonClicked, OnBeforeCalculateImmediate, or OnBeforeCalculatePending events</remarks>
		public void PushButton( string key )
		{
			// Snapshots the memory indicator text so that a repaint happens only when the
			// indicator appears, disappears or changes.
			string oldDisplayString = this.GetMemoryDisplayText();

			// get the button
			CalculatorButton button = this.GetButton( key );


			// push the button through the engine
			this.DefaultCalculatorEngine.PushButton( button );

			// The engine owns the display value; Text mirrors it after every push.
			this.Text = this.DefaultCalculatorEngine.DisplayString;

			// Setting Text refreshes only the display text. The memory indicator lives in other
			// child elements, so they are dirtied when it changes.
			if ( oldDisplayString != this.GetMemoryDisplayText() )
				this.ControlUIElement.DirtyChildElements(true);
		}

		/// <summary>
		/// Simulates a series of calculator button clicks.
		/// </summary>
		/// <param name="text">the calculator buttons</param>
		/// <remarks>fires the OnBeforeButtonClicked, OnBeforeCalculateImmediate, or OnBeforeCalculatePending events</remarks>
		public void ParseString( string text )
		{
			// Each entry is a button key, not a single character; memory commands come through as
			// two-letter keys such as "MS".
			string [] strChars = this.GetSubStrings(text);

			CalculatorButton calcButton = null;

			// Loop through the characters and push them in to the calculator
			for( int i = 0 ; i <= strChars.GetUpperBound(0) ;i++)
			{
				calcButton = this.GetButton( strChars[i] );				

				// Stops at the first key with no matching button; keys already pushed stay
				// applied.
				if ( calcButton == null )
					break;

				// execute the button
				this.PushCalculatorButton( calcButton );
			}
		}


		/// <summary>
		/// Simulates clicking the calculator clear button.
		/// </summary>
		public void Clear()
		{
            this.DefaultCalculatorEngine.ClearAll();
			this.Text = this.DefaultCalculatorEngine.DisplayString;
		}


		/// <summary>
		/// Simulates clicking the calculator clear entry button
		/// </summary>
		public void ClearEntry()
		{
			this.DefaultCalculatorEngine.ClearEntry();
			this.Text = this.DefaultCalculatorEngine.DisplayString;
		}


		/// <summary>
		/// Simulates clicking the calculator backspace button
		/// </summary>
		public void BackSpace()
		{
			this.DefaultCalculatorEngine.BackSpace();
			this.Text = this.DefaultCalculatorEngine.DisplayString;
		}


		/// <summary>
		/// Indicates whether to show a focus indication when the UltraCalculator has the focus.
		/// </summary>
		[LocalizedDescription("LDR_UltraCalculator_P_ShowFocus")]
		[LocalizedCategory("LC_Appearance")]
		public bool ShowFocus
		{
			get
			{
				return this.showFocus;
			}
			set
			{
				this.showFocus = value;
			}
		}

        /// <summary>
        /// Resets ShowFocus to its initial value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetShowFocus()
        {
            this.showFocus = false;
        }

        #endregion // Methods


        #region Properties

        /// <summary>
		/// indicates if calculation errors have occured
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		protected internal bool HasCalculationErrorOccured
		{
			get
			{
				return this.DefaultCalculatorEngine.HasErrorOccurred;
			}
		}
		
		#region MemoryDisplayText
		/// <summary>
		/// Gets/sets the string that is displayed when the memory value is being displayed in the calculator.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>"M"</b> by default the text "M" will be displayed at the left of the display if the memory value is not 0</p>
		/// </remarks>
		[LocalizedDescription("LDR_UltraCalculator_P_MemoryText")]
		[LocalizedCategory("LC_Appearance")]
		public string MemoryDisplayText
		{
			get
			{
				return this.memoryDisplayText;
			}
			set
			{
				// Setting the text does not force a repaint; the new text appears at the next
				// layout.
				this.memoryDisplayText = value;
			}
		}

		/// <summary>
		/// Returns whether the MemoryDisplayText property has been changed from its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeMemoryDisplayText()
		{
			// "M" is the default that must match the field initializer and ResetMemoryDisplayText.
			return this.memoryDisplayText != "M";
		}

		/// <summary>
		/// Resets the MemoryDisplayText property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMemoryDisplayText()
		{
			this.memoryDisplayText = "M";

			this.ControlUIElement.DirtyChildElements(true);
		}

		#endregion //MemoryDisplayText

		#region AutoDetectDecimalSymbol
		/// <summary>
		/// Gets/sets whether the calculator will detect the symbol for the . key from the currency culture relative to the thread
		/// </summary>
		[ LocalizedDescription("LD_UltraCalculator_P_AutoDetectDecimalSymbol") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		[ LocalizedCategory("LC_Behavior")]
		public bool AutoDetectDecimalSymbol
		{
			get
			{
				return this.DefaultCalculatorEngine.AutoDetectDecimalSymbol;
			}
			set
			{
				this.DefaultCalculatorEngine.AutoDetectDecimalSymbol = value;
			}
		}

		/// <summary>
		/// Returns whether the AutoDetectDecimalSymbol property has been changed from its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeAutoDetectDecimalSymbol()
		{
			return this.DefaultCalculatorEngine.ShouldSerializeAutoDetectDecimalSymbol();
		}

		/// <summary>
		/// Resets the AutoDetectDecimalSymbol property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAutoDetectDecimalSymbol()
		{
			this.DefaultCalculatorEngine.ResetAutoDetectDecimalSymbol();
		}


		#endregion //AutoDetectDecimalSymbol

		#region DecimalSymbol
		/// <summary>
		/// Gets/sets the symbol to be displayed for the . key.
		/// </summary>
		/// <remarks>
		/// <para class="body">Default value is <b>"."</b> by default the symbol "." will be displayed for the  . key</para>
		/// </remarks>
		[LocalizedDescription("LDR_UltraCalculator_P_DecimalSymbol")]
		[LocalizedCategory("LC_Appearance")]
		public string DecimalSymbol
		{
			get
			{
				return this.DefaultCalculatorEngine.DecimalSymbol;
			}
			set
			{
				this.DefaultCalculatorEngine.DecimalSymbol = value;
			}
		}

		/// <summary>
		/// Returns whether the DecimalSymbol property has been changed from its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeDecimalSymbol()
		{
			return this.DefaultCalculatorEngine.ShouldSerializeDecimalSymbol();
		}

		/// <summary>
		/// Resets the DecimalSymbol property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDecimalSymbol()
		{
			this.DefaultCalculatorEngine.ResetDecimalSymbol();
		}

		#endregion //DecimalSymbol
		#region AutoDetectGroupSymbol
		/// <summary>
		/// Gets/sets whether the calculator will detect the symbol for the group character from the currency culture relative to the thread
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		[LocalizedDescription("LD_UltraCalculator_P_AutoDetectGroupSymbol")]
		[LocalizedCategory("LC_Behavior")]
		public bool AutoDetectGroupSymbol
		{
			get
			{
				return this.DefaultCalculatorEngine.AutoDetectGroupSymbol;
			}
			set
			{
				this.DefaultCalculatorEngine.AutoDetectGroupSymbol = value;
			}

		}

		/// <summary>
		/// Returns whether the AutoDetectGroupSymbol property has been changed from its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeAutoDetectGroupSymbol()
		{
			return this.DefaultCalculatorEngine.ShouldSerializeAutoDetectGroupSymbol();
		}

		/// <summary>
		/// Resets the AutoDetectGroupSymbol property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAutoDetectGroupSymbol()
		{
			this.DefaultCalculatorEngine.ResetAutoDetectGroupSymbol();
		}

		#endregion //AutoDetectGroupSymbol
		#region GroupSymbol
		/// <summary>
		/// Gets/sets the character to be displayed for the group character.
		/// </summary>
		[LocalizedDescription("LDR_UltraCalculator_P_DecimalSymbol")]
		[LocalizedCategory("LC_Appearance")]
		public string GroupSymbol
		{
			get
			{
				return this.DefaultCalculatorEngine.GroupSymbol;
			}
			set
			{
				this.DefaultCalculatorEngine.GroupSymbol = value;
			}		
		}

		/// <summary>
		/// Returns whether the GroupSymbol property has been changed from its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeGroupSymbol()
		{
			return this.DefaultCalculatorEngine.ShouldSerializeGroupSymbol();
		}

		/// <summary>
		/// Resets the GroupSymbol property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetGroupSymbol()
		{
			this.DefaultCalculatorEngine.ResetGroupSymbol();
		}

		#endregion //GroupSymbol
	

		
		#region DigitGrouping
		/// <summary>
		/// Gets/sets whether numbers are to be seperated by commas
		/// </summary>
		[ LocalizedDescription("LDR_UltraCalculator_P_DigitGrouping") ]
		[ LocalizedCategory("LC_Appearance")]
		public bool DigitGrouping
		{
			get
			{
				return this.DefaultCalculatorEngine.DigitGrouping;
			}
			set
			{
				this.DefaultCalculatorEngine.DigitGrouping	= value;
			}
		}
		/// <summary>
		/// Returns whether the DigitGrouping property has been changed from its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeDigitGrouping()
		{
			return this.DefaultCalculatorEngine.ShouldSerializeDigitGrouping();
		}

		/// <summary>
		/// Resets the DigitGrouping property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDigitGrouping()
		{
			this.DefaultCalculatorEngine.ResetDigitGrouping();
		}

		#endregion //DigitGrouping

		#region GroupSize
		/// <summary>
		/// Gets/sets after how many digits the group size symbol is inserted
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraCalculator_P_GroupSize")]
		public int GroupSize
		{
			get
			{
				return this.DefaultCalculatorEngine.GroupSize;
			}
			set
			{
				this.DefaultCalculatorEngine.GroupSize = value;
			}
		}
		/// <summary>
		/// Returns whether the GroupSize property has been changed from its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeGroupSize()
		{
			return this.DefaultCalculatorEngine.ShouldSerializeGroupSize();
		}

		/// <summary>
		/// Resets the GroupSize property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetGroupSize()
		{
			this.DefaultCalculatorEngine.ResetGroupSize();
		}

		#endregion //GroupSize

        #region DisplayValue
        /// <summary>
		/// Gets the current value of the display.
		/// </summary>
		[ LocalizedDescription("LDR_UltraCalculator_P_DisplayValue") ]
		[ LocalizedCategory("LC_Appearance")]
		[ RefreshProperties(RefreshProperties.All) ]
		[Browsable(false)]
		public decimal DisplayValue
		{
			get
			{
                return this.DefaultCalculatorEngine.DisplayValue;
			}
		}
		#endregion //DisplayValue

		#region DisplayString
		/// <summary>
		/// Gets the current value of the display.
		/// </summary>
		[ 
		  Browsable(false),
		  LocalizedDescription("LDR_UltraCalculator_P_DisplayValue") ,
		  LocalizedCategory("LC_Appearance")
		]
		public string DisplayString
		{
			get
			{
				return this.DefaultCalculatorEngine.DisplayString;
			}
		}
		#endregion //DisplayString

		#region DefaultSize

		/// <summary>
		/// A protected property that can be overridden to specify the current control's default size.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The value is used whenever the control is created to apply this size as the initial size of the control. Classes derived 
		/// from <b>UltraControlBase</b> should override its value to provide the appropriate default size for the control.
		/// </para>
		/// </remarks>
		protected override System.Drawing.Size DefaultSize
		{
			get
			{
			// Default size is 256 by 216 pixels.
			return new System.Drawing.Size( 256, 216 );
			}
		}
		#endregion //DefaultSize
		
		#region Text property
		/// <summary>
		/// Gets/sets the text displayed in the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property can also be set by executing a series of Calculator keystrokes. The following 
		/// table defines the special keys and their corresponding symbol. Additionally all decimal numerals can also be used.</p>
		/// <p class="body">
		/// <table border="1" cellSpacing="0" cellPadding="3" width="100%">
		/// <tr>
		/// <td align="left" width="50%"><b>Calculator Action</b></td>
		/// <td align="center" width="50%"><b>Symbol</b></td>
		/// </tr>
		/// <tr>
		/// <td align="left"><b>Add, Subtract, Multiply, Divide</b></td>
		/// <td align="center"><b>&nbsp; +, -, *, /</b></td>
		/// </tr>
		/// <tr>
		/// <td align="left"><b>Clear (Reset to 0) &nbsp;</b></td>
		/// <td align="center"><b>&nbsp;C</b></td>
		/// </tr>
		/// <tr>
		/// <td align="left"><b>Memory Store</b></td>
		/// <td align="center"><b>&nbsp;:MS</b></td>
		/// </tr>
		/// <tr>
		/// <td align="left"><b>Memory Recall</b></td>
		/// <td align="center"><b>&nbsp;:MR</b></td>
		/// </tr>
		/// <tr>
		/// <td align="left"><b>Memory Add</b></td>
		/// <td align="center"><b>&nbsp;:M+</b></td>
		/// </tr>
		/// <tr>
		/// <td align="left"><b>Memory Clear</b></td>
		/// <td align="center"><b>&nbsp;:MC</b></td>
		/// </tr>
		/// </table>
		/// </p>
		/// </remarks>
		[ 
		   Browsable(false),
		   LocalizedDescription("LDR_UltraCalculator_P_Text") ,
		   LocalizedCategory("LC_Appearance"),
		   RefreshProperties(RefreshProperties.All)
		]
		public override string Text
		{
			get
			{
				// The text lives in the UI element's text element rather than in the base control,
				// and reading it forces the UI element to be created.
				return this.UltraCalculatorUIElement.TextElement.Text;
			}
			set
			{
				// TextChanged is raised only when the text actually differs. The engine refresh
				// after every push therefore stays quiet when the display is unchanged.
				if ( this.UltraCalculatorUIElement.TextElement.Text != value)
				{
					this.UltraCalculatorUIElement.TextElement.Text	= value;

					base.OnTextChanged(new System.EventArgs());
				}
			}
			
		}
		#endregion

		#region Buttons
		/// <summary>
		/// Gets the collection of buttons shown on the calculator.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LDR_UltraCalculator_P_Buttons")]
		public CalculatorButtonCollection Buttons
		{
			get
			{
				if ( this.buttonsCollection == null )
				{
					this.buttonsCollection = new CalculatorButtonCollection( this );

					// The field is assigned before SetupDefaults runs. SetupDefaults reads
					// this.Buttons, so the getter must already return this instance; otherwise it
					// would create the collection again.
					this.buttonsCollection.SubObjectPropChanged += SubObjectPropChangeHandler;

					// Default buttons are added only once, when the collection is first created.
					// Later changes to the decimal symbol do not relabel the decimal button
					// created here.
					this.SetupDefaults();
				}

				return this.buttonsCollection;
			}
		}
		#endregion //Buttons

		#region BorderStyle
		/// <summary>
		/// Gets/sets the border style for this control.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraCalculator_P_BorderStyle")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
		public UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;

			}
			set
			{
				// The layout is dirtied before the notification, so listeners see the new border
				// already applied.
				this.borderStyle = value;

				this.UltraCalculatorUIElement.DirtyChildElements(true);

				this.NotifyPropChange( PropertyID.BorderStyle );
			}
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetBorderStyle()
		{
			this.borderStyle = UIElementBorderStyle.Default;

			this.UltraCalculatorUIElement.DirtyChildElements(true);
		}

		/// <summary>
		/// Returns true if the property is not equal to its default value
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeBorderStyle()
		{
			return UIElementBorderStyle.Default != this.borderStyle;
		}
		#endregion //BorderStyle

		#region ShowMemoryButtons

		/// <summary>
		/// Gets/sets whether to show the memory buttons.
		/// </summary>
		[ LocalizedCategory("LC_Appearance")]
		[ LocalizedDescription("LD_UltraCalculator_P_ShowMemoryButtons") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public bool ShowMemoryButtons
		{
			get
			{
				return this.showMemoryButtons;

			}
			set
			{
				// Unlike the reset method, this setter raises no property-change notification; it
				// only re-lays out the buttons.
				this.showMemoryButtons = value;

				this.UltraCalculatorUIElement.DirtyChildElements(true);
			}
		}

		/// <summary>
		/// Returns true if the property is not equal to its default value
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeShowMemoryButtons()
		{
			bool defaultValue = true;
			return defaultValue != this.showMemoryButtons;
		}

		/// <summary>
		/// Resets the ShowMemoryButtons property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetShowMemoryButtons()
		{
			// Acts only when the value is not already the default, so resetting an unchanged value
			// raises no notification.
			if ( this.showMemoryButtons == false )
			{
				this.showMemoryButtons = true;

				this.NotifyPropChange( PropertyID.ShowMemoryButtons );

				this.UltraCalculatorUIElement.DirtyChildElements(true);
			}
		}

		#endregion //ShowMemoryButtons
		
		#region ShowCustomButtons

		/// <summary>
		/// Gets/sets whether to show the Customs buttons.
		/// </summary>
		[ LocalizedDescription("LD_UltraCalculator_P_ShowCustomButtons") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		[LocalizedCategory("LC_Appearance")]
		public bool ShowCustomButtons
		{
			get
			{
				return this.showCustomButtons;

			}
			set
			{
				this.showCustomButtons = value;

				this.UltraCalculatorUIElement.DirtyChildElements(true);
			}
		}

		/// <summary>
		/// Resets the ShowCustomButtons property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetShowCustomButtons()
		{
			// Acts only when the value is not already the default, so resetting an unchanged value
			// raises no notification.
			if ( this.showCustomButtons == true )
			{
				this.showCustomButtons = false;

				this.NotifyPropChange( PropertyID.ShowCustomButtons );

				this.UltraCalculatorUIElement.DirtyChildElements(true);
			}
		}

		#endregion //ShowCustomButtons

		#endregion // Properties

		#region Subclassed Properties

		#region Appearance

		/// <summary>
		/// Resets the Appearance back to its default values by freeing the underlying AppearanceHolder.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced) ]
		public void ResetAppearance() 
		{ 
			if ( this.HasAppearance ) 
			{ 
				// Reset clears the values, but the holder stays attached and keeps its change
				// subscription.
				this.appearanceHolder.Reset(); 

				this.UltraCalculatorUIElement.DirtyChildElements(true);

				this.NotifyPropChange( PropertyID.Appearance );
			} 
		}

		/// <summary>
		/// Resets the Appearance back to its default values by freeing the underlying AppearanceHolder.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced) ]
		public void ResetButtonHotTrackingAppearance() 
		{ 
			if ( this.HasButtonHotTrackingAppearance ) 
			{ 
				this.ButtonHotTrackingAppearance.Reset(); 

				this.UltraCalculatorUIElement.DirtyChildElements(true);

				this.NotifyPropChange( PropertyID.Appearance );
			} 
		}

		/// <summary>
		/// Resets the Appearance back to its default values by freeing the underlying AppearanceHolder.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced) ]
		public void ResetButtonAppearance() 
		{ 
			if ( this.HasButtonAppearance ) 
			{ 
				this.buttonAppearanceHolder.Reset(); 

				this.UltraCalculatorUIElement.DirtyChildElements(true);

				this.NotifyPropChange( PropertyID.Appearance );
			} 
		}

		/// <summary>
		/// Resets the Appearance back to its default values by freeing the underlying AppearanceHolder.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced) ]
		public void ResetEditAppearance() 
		{ 
			if ( this.HasEditAppearance ) 
			{ 
				this.editAppearanceHolder.Reset(); 

				this.UltraCalculatorUIElement.DirtyChildElements(true);

				this.NotifyPropChange( PropertyID.Appearance );
			} 
		}
		/// <summary>
		/// Indicates whether the control needs to serialize the Appearance property.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This method is similar to a number of properties that exist in Microsoft Visual Basic. It returns <b>true</b> if the Appearance property has been
		/// modified from its default value and needs to be persisted to code. Otherwise it returns false. Note that if
		/// the property does not contain any actual values, this method will return <b>false</b>.</p>
		/// <p class="body">
		/// This method is used by the designer to determine if code needs to be generated in InitializeComponent to set the Appearance property.
		/// In other Visual Basic properties, this method would be ++PropertyName++ShouldBeSerialized but the Appearance
		/// property cannot accept a null value in Visual Basic and the decision had to be made to use the ShouldSerializeAppearance
		/// method so the control would work properly within Visual Basic.
		/// </p>
		/// <p class="body">
		/// This method can also be used to determine if the Appearance property has been modified from its initial value at run time.
		/// <see cref="HasAppearance"/> cannot be used for this purpose since it does not take into account the contents of the underlying AppearanceData class.
		/// </p>
		/// </remarks>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="HasAppearance"/>
		///  <seealso cref="ResetAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize(); 
		}


		/// <summary>
		/// Indicates whether the control needs to serialize the Appearance property.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This method is similar to a number of properties that exist in Microsoft Visual Basic. It returns <b>true</b> if the Appearance property has been
		/// modified from its default value and needs to be persisted to code. Otherwise it returns false. Note that if
		/// the property does not contain any actual values, this method will return <b>false</b>.</p>
		/// <p class="body">
		/// This method is used by the designer to determine if code needs to be generated in InitializeComponent to set the Appearance property.
		/// In other Visual Basic properties, this method would be ++PropertyName++ShouldBeSerialized but the Appearance
		/// property cannot accept a null value in Visual Basic and the decision had to be made to use the ShouldSerializeAppearance
		/// method so the control would work properly within Visual Basic.
		/// </p>
		/// <p class="body">
		/// This method can also be used to determine if the Appearance property has been modified from its initial value at run time.
		/// <see cref="HasAppearance"/> cannot be used for this purpose since it does not take into account the contents of the underlying AppearanceData class.
		/// </p>
		/// </remarks>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="HasAppearance"/>
		///  <seealso cref="ResetAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeButtonHotTrackingAppearance()
		{
			return this.HasButtonHotTrackingAppearance && this.buttonHotTrackingAppearanceHolder.ShouldSerialize(); 
		}
		/// <summary>
		/// Indicates whether the control needs to serialize the Appearance property.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This method is similar to a number of properties that exist in Microsoft Visual Basic. It returns <b>true</b> if the Appearance property has been
		/// modified from its default value and needs to be persisted to code. Otherwise it returns false. Note that if
		/// the property does not contain any actual values, this method will return <b>false</b>.</p>
		/// <p class="body">
		/// This method is used by the designer to determine if code needs to be generated in InitializeComponent to set the Appearance property.
		/// In other Visual Basic properties, this method would be ++PropertyName++ShouldBeSerialized but the Appearance
		/// property cannot accept a null value in Visual Basic and the decision had to be made to use the ShouldSerializeAppearance
		/// method so the control would work properly within Visual Basic.
		/// </p>
		/// <p class="body">
		/// This method can also be used to determine if the Appearance property has been modified from its initial value at run time.
		/// <see cref="HasAppearance"/> cannot be used for this purpose since it does not take into account the contents of the underlying AppearanceData class.
		/// </p>
		/// </remarks>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="HasAppearance"/>
		///  <seealso cref="ResetAppearance"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeButtonAppearance()
		{
			return this.HasButtonAppearance && this.buttonAppearanceHolder.ShouldSerialize(); 
		}
		/// <summary>
		/// Indicates whether the control needs to serialize the Appearance property.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This method is similar to a number of properties that exist in Microsoft Visual Basic. It returns <b>true</b> if the Appearance property has been
		/// modified from its default value and needs to be persisted to code. Otherwise it returns false. Note that if
		/// the property does not contain any actual values, this method will return <b>false</b>.</p>
		/// <p class="body">
		/// This method is used by the designer to determine if code needs to be generated in InitializeComponent to set the Appearance property.
		/// In other Visual Basic properties, this method would be ++PropertyName++ShouldBeSerialized but the Appearance
		/// property cannot accept a null value in Visual Basic and the decision had to be made to use the ShouldSerializeAppearance
		/// method so the control would work properly within Visual Basic.
		/// </p>
		/// <p class="body">
		/// This method can also be used to determine if the Appearance property has been modified from its initial value at run time.
		/// <see cref="HasAppearance"/> cannot be used for this purpose since it does not take into account the contents of the underlying AppearanceData class.
		/// </p>
		/// </remarks>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="HasAppearance"/>
		///  <seealso cref="ResetAppearance"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeEditAppearance()
		{
			return this.HasEditAppearance && this.editAppearanceHolder.ShouldSerialize(); 
		}

		#endregion // Appearance

		#region Has* Properties

		/// <summary>
		/// Indicates whether the property has been set
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasAppearance
		{
			get
			{
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Determines if the property is non-default.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property is VB compliant and can be used to determine if the Appearance property
		/// has been modified from its initial value at run time. <see cref="ShouldSerializeAppearance"/> calls
		/// this method to determine if the Appearance property needs to be serialized to code.
		/// </p>
		/// </remarks>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="HasAppearance"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasButtonAppearance
		{
			get
			{
				return null != this.buttonAppearanceHolder && this.buttonAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Determines if the property is non-default.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property is VB compliant and can be used to determine if the AppearanceSelected property
		/// has been modified from its initial value at run time. <see cref="ShouldSerializeAppearance"/> calls
		/// this method to determine if the AppearanceSelected property needs to be serialized to code.
		/// </p>
		/// </remarks>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="HasAppearance"/>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasEditAppearance
		{
			get
			{
				return null != this.editAppearanceHolder && this.editAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the ButtonHotTrackingHolder has been created
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false) ]
		public bool HasButtonHotTrackingAppearance
		{
			get { return null != this.buttonHotTrackingAppearanceHolder && this.buttonHotTrackingAppearanceHolder.HasAppearance; }
		}

		#endregion // Has* Properties

		#region lazy instantiating properties

		/// <summary>
		/// The AppearanceHolder return the underlying AppearanceHolder for theh 
		/// Appearance property causing a new instance to be allocated if necessary.
		/// </summary>
		[ LocalizedDescription("LD_UltraCalculator_P_Appearance"), LocalizedCategory("LC_Appearance"), DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase Appearance
		{
			get
			{
				// The holder is created on first read and hooked to the change handler, so later
				// edits to the returned appearance re-lay out the control.
				if ( null == this.appearanceHolder  )
				{
					// Hook in the prop change notifications.
					this.appearanceHolder = new AppearanceHolder();

					this.appearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
				}

				return this.appearanceHolder.Appearance;
			}
			set
			{
				// Reinitialize the Appearance if 
				if ( !this.HasAppearance 
					||
					// If it is the same instance then do nothing since Appearance will not have
					// changed
					value != this.appearanceHolder.Appearance)
				{
					// Hook in the prop change notifications.
					if ( null == this.appearanceHolder  )
					{
						this.appearanceHolder = new AppearanceHolder();

						this.appearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Appearance = value;

                    this.NotifyPropChange(PropertyID.Appearance);
				}
			}
		} 

		/// <summary>
		/// The ButtonHotTrackingHolder return the underlying AppearanceHolder for theh 
		/// ButtonHotTrackingAppearance property causing a new instance to be allocated if necessary.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), LocalizedDescription("LD_UltraCalculator_P_ButtonHotTrackingAppearance"), LocalizedCategory("LC_Appearance") ]
		public AppearanceBase ButtonHotTrackingAppearance
		{
			get
			{
				// The holder is created on first read and hooked to the change handler, so later
				// edits to the returned appearance re-lay out the control.
				if ( null == this.buttonHotTrackingAppearanceHolder  )
				{
					// Hook in the prop change notifications.
					this.buttonHotTrackingAppearanceHolder = new AppearanceHolder();

					this.buttonHotTrackingAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
				}

				return this.buttonHotTrackingAppearanceHolder.Appearance;
			}
			set
			{
				// Reinitialize the Appearance if 
				if ( !this.HasButtonHotTrackingAppearance
					||
					// If it is the same instance then do nothing since Appearance will not have
					// changed
					value != this.buttonHotTrackingAppearanceHolder.Appearance)
				{
					// Hook in the prop change notifications.
					if (null == this.buttonHotTrackingAppearanceHolder)
					{
						this.buttonHotTrackingAppearanceHolder = new AppearanceHolder();

						this.buttonHotTrackingAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
					}

					this.buttonHotTrackingAppearanceHolder.Appearance = value;

					this.NotifyPropChange(PropertyID.Appearance);
				}
			}
		}    

		/// <summary>
		/// The AppearanceHolder return the underlying AppearanceHolder for theh 
		/// AppearanceButton property causing a new instance to be allocated if necessary.
		/// </summary>
		[ LocalizedDescription("LD_UltraCalculator_P_ButtonAppearance"), LocalizedCategory("LC_Appearance"), DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase ButtonAppearance
		{
			get
			{
				// The holder is created on first read and hooked to the change handler, so later
				// edits to the returned appearance re-lay out the control.
				if ( null == this.buttonAppearanceHolder  )
				{
					// Hook in the prop change notifications.
					this.buttonAppearanceHolder = new AppearanceHolder();

					this.buttonAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
				}

				return this.buttonAppearanceHolder.Appearance;
			}
			set
			{
				// Reinitialize the Appearance if 
				if ( !this.HasButtonAppearance 
					||
					// If it is the same instance then do nothing since Appearance will not have
					// changed
					value != this.buttonAppearanceHolder.Appearance)
				{
					// Hook in the prop change notifications.
					if ( null == this.buttonAppearanceHolder  )
					{
						this.buttonAppearanceHolder = new AppearanceHolder();

						this.buttonAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
					}

					this.buttonAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyID.Appearance );
				}
			}
		} 



		/// <summary>
		/// The AppearanceHolder return the underlying AppearanceHolder for theh 
		/// EditAppearance property causing a new instance to be allocated if necessary.
		/// </summary>
		[ LocalizedDescription("LD_UltraCalculator_P_EditAppearance"), DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), LocalizedCategory("LC_Appearance") ]
		public AppearanceBase EditAppearance
		{
			get
			{
				// The holder is created on first read and hooked to the change handler, so later
				// edits to the returned appearance re-lay out the control.
				if ( null == this.editAppearanceHolder  )
				{
					// Hook in the prop change notifications.
					this.editAppearanceHolder = new AppearanceHolder();

					this.editAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
				}

				return this.editAppearanceHolder.Appearance;
			}
			set
			{
				// Reinitialize the Appearance if 
				if ( !this.HasEditAppearance 
					||
					// If it is the same instance then do nothing since Appearance will not have
					// changed
					value != this.editAppearanceHolder.Appearance)
				{
					// Hook in the prop change notifications.
					if ( null == this.editAppearanceHolder  )
					{
						this.editAppearanceHolder = new AppearanceHolder();

						this.editAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
					}

					this.editAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyID.Appearance );
				}
			}
		} 

		#endregion // lazy instantiating properties

		#region events

		#region BeforeButtonClicked
		/// <summary>
		/// Event fired before one of the Calculator Buttons is Clicked
		/// </summary>
		[ LocalizedCategory("LC_Action"), LocalizedDescription("LD_UltraCalculator_E_BeforeButtonClicked") ]
		public event BeforeButtonClickedEventHandler BeforeButtonClicked;
		#endregion 

		#region AfterCalculationComplete
		/// <summary>
		/// Event is fired after a calculation is complete
		/// </summary>
		[ LocalizedCategory("LC_Action"), LocalizedDescription("LD_UltraCalculator_E_AfterCalculationComplete") ]
		public event System.EventHandler AfterCalculationComplete;
		#endregion 

		#region BeforeCalculatePending
		/// <summary>
		/// Event is fired before a pending calculation
		/// </summary>
		[ LocalizedCategory("LC_Action"), LocalizedDescription("LD_UltraCalculator_E_BeforeCalculatePending") ]
		public event BeforeCalculatePendingEventHandler BeforeCalculatePending;
		#endregion

		#region AfterCalculatePending
		/// <summary>
		/// Event is fired after a pending calculation
		/// </summary>
		[ LocalizedCategory("LC_Action"), LocalizedDescription("LD_UltraCalculator_E_AfterCalculatePending") ]
		public event System.EventHandler AfterCalculatePending;
		#endregion // AfterCalculatePending

		#region BeforeCalculateImmediate
		/// <summary>
		/// Event is fired before an immediate calculation
		/// </summary>
		[ LocalizedCategory("LC_Action"), LocalizedDescription("LD_UltraCalculator_E_BeforeCalculateImmediate") ]
		public event BeforeCalculateImmediateEventHandler BeforeCalculateImmediate;
		#endregion 

		#region AfterCalculateImmediate
		/// <summary>
		/// Event is fired after an immediate calculation
		/// </summary>
		[ LocalizedCategory("LC_Action"), LocalizedDescription("LD_UltraCalculator_E_AfterCalculateImmediate") ]
		public event System.EventHandler AfterCalculateImmediate;
		#endregion

		#region DefaultCalculationFail
		/// <summary>
		/// Event is fired when a default calculation fails
		/// </summary>
		[ LocalizedCategory("LC_Action"), LocalizedDescription("LD_UltraCalculator_E_DefaultCalculationFail") ]
		public event BeforeDefaultCalculationFailEventHandler DefaultCalculationFail;
		#endregion 

		#region BeforeActionButtonPressed
		/// <summary>
		/// Event fired before the Action key on the calculator is pressed (Delete, X2, etc)
		/// </summary>
		[ LocalizedCategory("LC_Action"), LocalizedDescription("LD_UltraCalculator_E_BeforeActionButtonPressed") ]
		public event BeforeCalculateImmediateEventHandler BeforeActionButtonPressed;
		#endregion 

		#region AfterActionButtonPressed
		/// <summary>
		/// Event is fired after one of the action buttons on the calculator are pressed (Delete, X2, etc)
		/// </summary>
		[ LocalizedCategory("LC_Action"), LocalizedDescription("LD_UltraCalculator_E_AfterActionButtonPressed") ]
		public event System.EventHandler AfterActionButtonPressed;
		#endregion 
		#endregion // events

		#endregion // Subclassed Properties

		#region Property Serialization Support

		#region CalculatorStyle
        /// <summary>
        /// Gets/sets the type of calculator to display
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [LocalizedDescription("LD_UltraCalculator_P_CalculatorStyle")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(CalculatorStyle.Basic)]
        public CalculatorStyle CalculatorStyle
        {
            // Stored only; nothing shown here reads this value to change the layout.
            get { return this.calculatorStyle; }
            set { this.calculatorStyle = value; }
        }
		#endregion //CalculatorStyle

		#endregion // Property Serialization Support

		#region IsDisplayTextNumeric

        /// <summary>
        /// Determines whether the text displayed in the editable display field is a valid number.
        /// This is true whenever the text in the display field can be converted to a valid
        /// decimal number.
        /// </summary>
        public bool IsDisplayTextNumeric()
        {
            try
            {
                // Any text that Convert.ToDecimal rejects, an empty string included, counts as
                // non-numeric. The conversion uses the current culture.
                System.Convert.ToDecimal( this.Text );
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion //IsDisplayTextNumeric

		#region ParseString GetButton

		#region ParseString

		/// <summary>
		/// Splits a keystroke string into button keys, one key per entry. Digits and the characters
		/// in actionChars become one-character keys. A ':' plus the letter after it becomes a
		/// memory or clear key. Every other character, spaces included, is dropped. For example,
		/// "12+3=" gives "1","2","+","3","=", and ":m5" gives "MS","5". A ':' that is followed by a
		/// digit or an action character makes the whole result empty, so nothing is pushed.
		/// </summary>
		private string [] GetSubStrings(string text)
		{
			System.Collections.ArrayList arrList = new System.Collections.ArrayList();
			int i=0;

			for(i=0 ; i < text.Length;i++)
			{
				if(IsAction(text[i]))
				{
					if(text[i] == ':')
					{
						// The scan starts at the ':' itself, which is not a space, so it stops at
						// once and leaves i on the ':'.
						for(int k=i;k<text.Length;k++)
						{
							if(text[k] != ' ')
							{
								i=k;
								break;
							}
						}

						// Moves i to the character after the ':'; that character picks the memory
						// command.
						if (i != text.Length)
							i++;

						if (i == text.Length)
							break;
						
						if(IsAction(text[i]) || Char.IsDigit(text[i]))
						{
							return new String[0];
						}

						// The match is case-sensitive and covers only lowercase letters. Any other
						// letter, uppercase included, falls to the default and yields a clear
						// ("C"). For example, ":M" clears rather than storing.
						switch(text[i])
						{
							case 'c' :
								arrList.Add("MC");
								break;

							case 'm' :
								arrList.Add("MS");
								break;

							case 'p' :
								arrList.Add("M+");
								break;

							case 'r' :
								arrList.Add("MR");
								break;	
					
							default :
								arrList.Add("C");
								break;
						}
					}
					else
					{
						// Operators and '=' pass through unchanged as their own button keys.
						arrList.Add(text[i].ToString());
					}
				}
				else if(Char.IsDigit(text[i]))
				{
					arrList.Add(text[i].ToString());
				}
			}

			// The keys are copied out in input order, because ParseString pushes them in sequence.
			string [] strChars = new string[arrList.Count];
			arrList.CopyTo(strChars);
			return strChars;
		}

		private bool IsAction(char ch)
		{
            for ( int i = 0; i <= this.actionChars.GetUpperBound(0); i++)
            {
				if(ch == this.actionChars[i])
					return true;
			}

			return false;
		}
		#endregion
		#region GetMemoryDisplayText
		/// <summary>
		/// Gets the string that is displayed when the memory value is being displayed in the calculator.
		/// </summary>
		internal string GetMemoryDisplayText()
		{
			// Returns an empty string while memory holds no value. Callers compare this result
			// before and after a push to detect changes to the indicator.
			if (!this.DefaultCalculatorEngine.HasMemoryValue)
				return "";
			else
				return this.memoryDisplayText;
		}
		#endregion
		#region GetButton

		/// <summary>
		/// Linear search for the first button whose Key equals the given key, compared
		/// case-sensitively. If two buttons share a key, the earlier one wins. Returns null when no
		/// button matches.
		/// </summary>
		private CalculatorButton GetButton( string key )
		{
			for ( int i = 0; i < this.Buttons.Count; i++ )
			{
				if ( this.Buttons[ i ].Key == key )
				{
					return this.Buttons[ i ];
				}
			}

			return null;
		}
		#endregion
		#region PushButton

		internal void PushCalculatorButton(CalculatorButton button)
		{
			// Same sequence as PushButton, but it takes a resolved button, which avoids a second
			// key lookup.
			string oldDisplayString = this.GetMemoryDisplayText();

			// push the button through the engine
			this.DefaultCalculatorEngine.PushButton( button );

			this.Text = this.DefaultCalculatorEngine.DisplayString;

			if ( oldDisplayString != this.GetMemoryDisplayText() )
				this.ControlUIElement.DirtyChildElements(true);
		}
		#endregion
		#endregion

		#region ProcessDialogKey processing

		/// <summary>
		/// Overrides the base class method to return true if it is one of the shortcut keys.
		/// </summary>
		/// <param name="keyData">Descibes the key the user pressed.</param>
		/// <returns>Returns a true if the key was handled.</returns>
        protected override bool IsInputKey( System.Windows.Forms.Keys keyData )
		{ 
			// Claims every key that is mapped to a button, either as KeyCode or KeyCodeAlternate.
			// Keys the framework would otherwise treat as dialog keys then reach OnKeyDown.
			for(int count = 0; count < this.Buttons.Count; count++)
			{
				if( keyData == this.Buttons[count].KeyCode || 
					keyData == this.Buttons[count].KeyCodeAlternate)
				{
					return true;
				}
			}

			return false; 
		}
		#endregion

		#region OnAfterCalculationComplete
		/// <summary>
		/// Invokes the OnAfterCalculationComplete event
		/// </summary>
		protected virtual void OnAfterCalculationComplete(object sender, System.EventArgs e)
		{
            // Every raiser below follows the same pattern. Nothing happens when there are no
            // subscribers or the handle is not yet created. A null argument throws only when a
            // handler would actually run.
            if (this.AfterCalculationComplete != null )
			{
				// don't invoke the event handler if the underlaying control has not been
				// created yet
				if ( !this.Created )
					return;

				if(e == null)
					throw new ArgumentNullException( ResourceStrings.GetString("LE_V2_Exception_9"), ResourceStrings.GetString("LE_V2_Exception_10") );
				
				// Invoke the end user event handler
                this.AfterCalculationComplete(this, e);
			}
		}
		#endregion

		#region OnBeforeButtonClicked
		/// <summary>
		/// Invokes the OnBeforeButtonClicked event
		/// </summary>
		protected virtual void OnBeforeButtonClicked(object sender, OnBeforeButtonClickedEventArgs e)
		{
			if ( this.BeforeButtonClicked != null )
			{
				// don't invoke the event handler if the underlaying control has not been
				// created yet
				if ( !this.Created )
					return;

				if(e == null)
					throw new ArgumentNullException( ResourceStrings.GetString("LE_V2_Exception_9"), ResourceStrings.GetString("LE_V2_Exception_10") );
				
				// Invoke the end user event handler
				this.BeforeButtonClicked(this, e);
			}
		}
		#endregion

		#region OnBeforeCalculatePending
		/// <summary>
		/// Invokes the OnBeforeCalculatePending event
		/// </summary>
		protected virtual void OnBeforeCalculatePending(object sender, OnCalculatePendingEventArgs e)
		{
			if (this.BeforeCalculatePending != null )
			{
				// don't invoke the event handler if the underlaying control has not been
				// created yet
				if ( !this.Created )
					return;

				if(e == null)
					throw new ArgumentNullException( ResourceStrings.GetString("LE_V2_Exception_9"), ResourceStrings.GetString("LE_V2_Exception_10") );
				
				// Invoke the end user event handler
				this.BeforeCalculatePending(this, e);
			}
		}
		#endregion // BeforeCalculatePending

		#region OnAfterCalculatePending
		/// <summary>
		/// Invokes the OnAfterCalculatePending event
		/// </summary>
		protected virtual void OnAfterCalculatePending(object sender, System.EventArgs e)
		{
            // This raiser passes the original sender on rather than this control, unlike the
            // raisers for BeforeButtonClicked, BeforeCalculatePending and
            // BeforeCalculateImmediate.
            if ( this.AfterCalculatePending != null )
			{
				// don't invoke the event handler if the underlaying control has not been
				// created yet
				if ( !this.Created )
					return;

				if(e == null)
					throw new ArgumentNullException( ResourceStrings.GetString("LE_V2_Exception_9"), ResourceStrings.GetString("LE_V2_Exception_10") );
				
				// Invoke the end user event handler
				this.AfterCalculatePending(sender, e);
			}
		}
		#endregion // AfterCalculatePending

		#region OnBeforeCalculateImmediate
		/// <summary>
		/// Invokes the OnBeforeCalculateImmediate event
		/// </summary>
		protected virtual void OnBeforeCalculateImmediate(object sender, OnCalculateImmediateEventArgs e)
		{
            if ( this.BeforeCalculateImmediate != null )
			{
				// don't invoke the event handler if the underlaying control has not been
				// created yet
				if ( !this.Created )
					return;

				if(e == null)
					throw new ArgumentNullException( ResourceStrings.GetString("LE_V2_Exception_9"), ResourceStrings.GetString("LE_V2_Exception_10") );
				
				// Invoke the end user event handler
				this.BeforeCalculateImmediate(this, e);
			}
		}
		#endregion

		#region OnAfterCalculateImmediate
		/// <summary>
		/// Invokes the OnAfterCalculateImmediate event
		/// </summary>
		protected virtual void OnAfterCalculateImmediate(object sender, System.EventArgs e)
		{
            if ( this.AfterCalculateImmediate != null )
			{
				// don't invoke the event handler if the underlaying control has not been
				// created yet
				if ( !this.Created )
					return;

				if(e == null)
					throw new ArgumentNullException( ResourceStrings.GetString("LE_V2_Exception_9"), ResourceStrings.GetString("LE_V2_Exception_10") );
				
				// Invoke the end user event handler
				this.AfterCalculateImmediate(sender, e);
			}
		}
		#endregion

		#region OnBeforeActionButtonPressed
		/// <summary>
		/// Invokes the OnBeforeActionButtonPressed event
		/// </summary>
		protected virtual void OnBeforeActionButtonPressed(object sender, OnCalculateImmediateEventArgs e)
		{
            if ( this.BeforeActionButtonPressed != null )
			{
				// don't invoke the event handler if the underlaying control has not been
				// created yet
				if ( !this.Created )
					return;

				if(e == null)
					throw new ArgumentNullException( ResourceStrings.GetString("LE_V2_Exception_9"), ResourceStrings.GetString("LE_V2_Exception_10") );
				
				// Invoke the end user event handler
				this.BeforeActionButtonPressed(sender, e);
			}
		}
		#endregion

		#region OnAfterActionButtonPressed
		/// <summary>
		/// Invokes the OnAfterActionButtonPressed event
		/// </summary>
		protected virtual void OnAfterActionButtonPressed(object sender, System.EventArgs e)
		{
            if ( this.AfterActionButtonPressed != null )
			{
				// don't invoke the event handler if the underlaying control has not been
				// created yet
				if ( !this.Created )
					return;

				if(e == null)
					throw new ArgumentNullException( ResourceStrings.GetString("LE_V2_Exception_9"), ResourceStrings.GetString("LE_V2_Exception_10") );
				
				// Invoke the end user event handler
				this.AfterActionButtonPressed(sender, e);
			}
		}
		#endregion

		#region OnDefaultCalculationFail
		/// <summary>
		/// Invokes the OnDefaultCalculationFail event
		/// </summary>
		protected virtual void OnDefaultCalculationFail(object sender, OnDefaultCalculationFailEventArgs e)
		{
			if (this.DefaultCalculationFail != null )
			{
				// don't invoke the event handler if the underlaying control has not been
				// created yet
				if ( !this.Created )
					return;

				if(e == null)
					throw new ArgumentNullException( ResourceStrings.GetString("LE_V2_Exception_9"), ResourceStrings.GetString("LE_V2_Exception_10") );
				
				// Invoke the end user event handler
				this.DefaultCalculationFail(sender, e);
			}
		}
		#endregion

		

		#region ResolveButtonAppearance
		/// <summary>
		/// Called by button objects to merge the correct Button UI properties from 
		/// this object and any ancestral objects. Stops when all values are resolved.
		/// </summary>
		/// <param name="appData">The AppearanceData instance used to hold values</param>
		/// <param name="requestedProps">A structure containing the flags for the properties the caller needs to resolve.</param>
		/// <remarks>
		/// <p class="body">
		/// Button UI consumers would call this method to resolve Button UI property values that are not
		/// set on a given level.  For example, the background color of a button can be “left” for a given state but the
		/// derived color from the ‘border color’ and ‘background color’ used for a button.
		/// This method first checks the local <see cref="AppearanceData"/> that is passed in, then begins checking each 
		/// AppearanceData instance from the <b>UltraWinCalc.ButtonAppearance</b> AppearanceData instance, then the StateDefaultAppearance based 
		/// upon the button state, then finally the ApplicationDefaultAppearance used for the button state. The checks are performed to
		/// resolve individual properties.  For example, if the <see cref="AppearanceBase.BackColor"/> and <see cref="AppearanceBase.ForeColor2"/> 
		/// are left, it will keep looking for those values through the succeeding levels, but then stop if it has enough information to 
		/// resolve the other properties, such as the BackColor2 for a gradient back color style. This 
		/// merge occurs at render time only.
		/// </p>
		/// <p class="body">This method is called by the <see cref="UltraCalculatorUIElement.InitAppearance"/> method to use
		/// the <b>UltraWinCalc.ButtonAppearance</b>, <b>UltraWinCalc.EditAppearance</b>, and the <b>UltraWinCalc.Appearance</b>
		/// objects to ascertain the appearance of the dropdown button.</p>
		/// </remarks>
		/// <seealso cref="AppearanceData"/>
		/// <seealso cref="UltraCalculatorUIElement.InitAppearance"/>
		public void ResolveButtonAppearance(ref AppearanceData appData, 
											ref AppearancePropFlags requestedProps)
		{
			// First start by seeing if the Appearance object has any non-default values so we
			// don't waste our time
			if (this.HasButtonAppearance)
			{
 
				// Now merge the values
				AppearanceData.MergeAppearance(ref appData, 
					this.buttonAppearanceHolder.Appearance.Data,
					ref requestedProps);

				// If we have found everything we need should be recursive and return the values,
				// otherwise fall through to the main Appearance object.
				if (AppearancePropFlags.Empty == requestedProps)
					return;
			}
		}
		#endregion

		#region ResolveEditAppearance
		/// <summary>
		/// Called by button objects to merge the correct Area UI properties from 
		/// this object and any ancestral objects. Stops when all values are resolved.
		/// </summary>
		/// <param name="appData">The AppearanceData instance used to hold values</param>
		/// <param name="requestedProps">A structure containing the flags for the properties the caller needs to resolve.</param>
		/// <remarks>
		/// <p class="body">
		/// Display Area UI consumers would call this method to resolve Area UI property values that are not
		/// set on a given level.  For example, the background color of the Area element can be “left” and not set so it
		/// is a case where the derived color from the ‘border color’ used should be used as the background for
		/// the area.
		/// This method first checks the local <see cref="AppearanceData"/> that is passed in, then begins checking each 
		/// AppearanceData instance from the <b>UltraWinCalc.EditAppearance</b> AppearanceData instance, then the <b>UltraWinCalc.Appearance</b> 
		/// AppearanceData instance, then the StateDefaultAppearance based upon the <see cref="UltraCalculator.Appearance"/> state, then finally the ApplicationDefaultAppearance. 
		/// The checks are performed to resolve individual properties. This merge occurs at render time only.
		/// </p>
		/// <p class="body">This method is called by the <see cref="UltraCalculatorUIElement.InitAppearance"/> method to use
		/// the <b>UltraWinCalc.EditAppearance</b> and the <b>UltraWinCalc.Appearance</b>
		/// objects to ascertain the appearance of the Calculator button.</p>
		/// </remarks>
		/// <seealso cref="AppearanceData"/>
		/// <seealso cref="UltraCalculatorUIElement.InitAppearance"/>
		public void ResolveEditAppearance(ref AppearanceData appData, 
										  ref AppearancePropFlags requestedProps)
		{
			// First start by seeing if the Appearance object has any non-default values so we
			// don't waste our time
			if (this.HasEditAppearance)
			{
				// Now merge the values
				AppearanceData.MergeAppearance(ref appData, 
					this.editAppearanceHolder.Appearance.Data,
					ref requestedProps);

				// If we have found everything we need should be recursive and return the values,
				// otherwise fall through to the main Appearance object.
				if (AppearancePropFlags.Empty == requestedProps)
					return;
			}

			// If we still need any properties we will resolve them against the
			// Appearance object
			//
			if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
				!appData.HasPropertyBeenSet(AppearancePropFlags.BackColor) )
			{
				// Fallback for properties that no appearance has set: a window background. Each
				// default is filled only if it was requested and still unset, and its flag is then
				// cleared from requestedProps.
				appData.BackColor = SystemColors.Window;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.TextVAlign) != 0 &&
				!appData.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) )
			{
				// Fallback when no appearance sets it: text is centred vertically, and the flag is
				// cleared once filled.
				appData.TextVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
			}

			if ((requestedProps & AppearancePropFlags.BorderColor3DBase) != 0 &&
				!appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase) )
			{
				// Fallback when no appearance sets it: the 3D border base uses the control colour,
				// and the flag is cleared once filled.
				appData.BorderColor3DBase = SystemColors.Control;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor3DBase;
			}

			if ((requestedProps & AppearancePropFlags.TextHAlign) != 0 &&
				!appData.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) )
			{
				// Fallback when no appearance sets it: text is right-aligned, as in a calculator
				// display, and the flag is cleared once filled.
				appData.TextHAlign = HAlign.Right;
				requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
			}
		}
		#endregion

		#region ResolveAppearance
		/// <summary>
		/// Method used by UI consuming classes to resolve properties of the Display Area using
		/// the Appearance object – stops when all properties are resolved.
		/// </summary>
		/// <param name="appData">The AppearanceData instance used to hold values</param>
		/// <param name="requestedProps">A structure containing the flags for the properties the caller needs to resolve.</param>
		/// <remarks>
		/// <p class="body">The ResolveAppearance method is similar to a property bag where a UI consuming class can specify the
		/// properties it is looking for. For instance, when resolving things for the Display Area, it needs the BackColor 
		/// and ForeColor.
		/// It passes in those properties through the requestedProps parameters. The Appearance object then checks each of its
		/// properties in turn. If one is set, then it is stored in a temporary AppearanceData object that the consuming class passes
		/// in to us. We remove the matched property so we don’t have to process that property request anymore. Once we go through
		/// the complete known list for each property single property, we check to see if all the requestedProps properties
		/// have been resolved (ie: Set to false in the check above) and if so, we don’t allow the previous level to be checked and
		/// we return just those values to the object. This can be done as the Appearance property is the last item in the appearance
		/// resolution order.
		/// </p>
		/// </remarks>
		/// <seealso cref="AppearanceData"/> 
		/// <seealso cref="AppearanceResolutionOrder"/>
		public void ResolveAppearance(ref AppearanceData appData,
									  ref AppearancePropFlags requestedProps)
		{
			// First start by seeing if the Appearance object has any non-default values so we
			// don't waste our time
			if ( this.HasAppearance )
			{
				// Now merge the values
				AppearanceData.MergeAppearance(ref appData, 
					this.appearanceHolder.Appearance.Data,
					ref requestedProps);

				// If we have found everything we need should
				// be recursive and return the values 
				if (AppearancePropFlags.Empty == requestedProps)
					return;
			}
		}
		#endregion

		#region ResolveHotTrackingAppearance
		/// <summary>
		/// Method used by UI consuming classes to resolve properties of the Display Area using
		/// the Appearance object – stops when all properties are resolved.
		/// </summary>
		/// <param name="appData">The AppearanceData instance used to hold values</param>
		/// <param name="requestedProps">A structure containing the flags for the properties the caller needs to resolve.</param>
		/// <remarks>
		/// <p class="body">The ResolveAppearance method is similar to a property bag where a UI consuming class can specify the
		/// properties it is looking for. For instance, when resolving things for the Display Area, it needs the BackColor 
		/// and ForeColor.
		/// It passes in those properties through the requestedProps parameters. The Appearance object then checks each of its
		/// properties in turn. If one is set, then it is stored in a temporary AppearanceData object that the consuming class passes
		/// in to us. We remove the matched property so we don’t have to process that property request anymore. Once we go through
		/// the complete known list for each property single property, we check to see if all the requestedProps properties
		/// have been resolved (ie: set to false in the check above) and if so, we don’t allow the previous level to be checked and
		/// we return just those values to the object. This can be done as the Appearance property is the last item in the appearance
		/// resolution order.
		/// </p>
		/// </remarks>
		/// <seealso cref="AppearanceData"/> 
		/// <seealso cref="AppearanceResolutionOrder"/>
		public void ResolveHotTrackingAppearance(ref AppearanceData appData,
												 ref AppearancePropFlags requestedProps)
		{
			// First start by seeing if the Appearance object has any non-default values so we
			// don't waste our time
			if ( this.HasButtonHotTrackingAppearance )
			{
				// Now merge the values
				AppearanceData.MergeAppearance(ref appData, 
					this.buttonHotTrackingAppearanceHolder.Appearance.Data,
					ref requestedProps);

				// If we have found everything we need should
				// be recursive and return the values 
				if (AppearancePropFlags.Empty == requestedProps)
					return;
			}
		}
		#endregion

		#region MemoryStore
		/// <summary>
		///Performs the memory store functionalliy of the calculator, Sets the memory value to the value currently displayed in the calulator
		/// </summary>
		public void MemoryStore()
		{
			// Memory operations do not change the display text. They only dirty the layout so that
			// the memory indicator is redrawn.
			this.DefaultCalculatorEngine.MemoryStore();
			this.ControlUIElement.DirtyChildElements(true);
		}
		#endregion
		
		#region MemoryStore
		/// <summary>
		/// Sets the memory value to the value passed in
		/// </summary>
		/// <param name="number">Number to set the memory value to</param>
		public void MemoryStore(decimal number)
		{
			this.DefaultCalculatorEngine.MemoryStore(number);
			this.ControlUIElement.DirtyChildElements(true);
		}
		#endregion
		
		#region MemoryAdd
		/// <summary>
		/// Performs the memory add functionality of a calculator. Adds the displayed number to the memory value
		/// </summary>
		public void MemoryAdd()
		{
			this.DefaultCalculatorEngine.MemoryAdd();
			this.ControlUIElement.DirtyChildElements(true);
		}
		#endregion
		
		#region MemoryAdd
		/// <summary>
		/// Adds the number to the memory value
		/// </summary>
		/// <param name="number">Number to add to the memory value</param>
		public void MemoryAdd(decimal number)
		{
			this.DefaultCalculatorEngine.MemoryAdd(number);
			this.ControlUIElement.DirtyChildElements(true);
		}
		#endregion
		
		#region MemoryRecall
		/// <summary>
		/// Performs the memory recall functionality of a calculator. Sets the displayed value to the memory value
		/// </summary>
		public void MemoryRecall()
		{
			this.DefaultCalculatorEngine.MemoryRecall();
			// Recall changes the display value, so Text is refreshed as well as the indicator.
			this.Text = this.DefaultCalculatorEngine.DisplayString;
			this.ControlUIElement.DirtyChildElements(true);
		}
		#endregion
		
		#region MemoryClear
		/// <summary>
		/// Peforms the memory clear fucntionality of a calculator. Sets the memory value to 0
		/// </summary>
		public void MemoryClear()
		{
			this.DefaultCalculatorEngine.MemoryClear();
			this.ControlUIElement.DirtyChildElements(true);
		}
		#endregion

		#region MemoryValue

		/// <summary>
		/// Gets the current value in the calculator's memory.
		/// </summary>
		/// <value>Returns the current value in the calculator's memory.</value>
		[ Browsable(false) ]
		public string MemoryValue
		{
			// Exposes the memory value's Key string, not a decimal.
			get{ return this.DefaultCalculatorEngine.MemoryValue.Key; }
		}

		#endregion MemoryValue

		#region About
        /// <summary>
        /// Displays the AboutBox for the UltraCalculator.
        /// </summary>
        /// <remarks>
        /// <p class="body">At runtime this property returns 'null'. When clicked in the 'Properties
        /// Window', it displays the AboutBox for the control.</p>
        /// </remarks>
        [ DesignOnly(true) ]
		[ LocalizedDescription("LD_UltraCalculator_P_About") ]
		[ LocalizedCategory("LC_Design") ]
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [ParenthesizePropertyName(true)]
		public object About
		{
			get
			{
				// Always null at run time; the editor attribute opens the about dialog at design
				// time.
				return null;
			}
		}


		#endregion // About

		#region IUltraLicensedComponent Members

		Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}

		#endregion //IUltraLicensedComponent Members

		#region OnKeyDown

		/// <summary>
		/// Overrides the base class virtual OnKeyDown to push the calculator button
		/// assigned to the pressed key.
		/// </summary>
		/// <param name="e">A KeyEventArgs that describes the key that was pressed to cause the event.</param>
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			// Every key goes to the button lookup. Unmapped keys do nothing here, and the base
			// handler is not called.
			this.PushButtonForKey(e.KeyData);
		}
		#endregion OnKeyDown

		#region PushButtonForKey

		// Pushes the button whose key code or alternate key code matches the key.
		//
		internal bool PushButtonForKey(System.Windows.Forms.Keys keyData)
		{
			// Loop through all the keys
            for (int count = 0; count < this.Buttons.Count; count++)
            {
                // The primary code and the alternate code are checked for each button in turn. The
                // first button in collection order that matches either code is pushed, and the
                // search stops there.
                if (keyData == this.Buttons[count].KeyCode)
                {
                    this.PushButton(this.Buttons[count].Key);

                    // Return true since the key match was found.
                    //
                    return true;
                }
                else if (keyData == this.Buttons[count].KeyCodeAlternate)
                {
                    this.PushButton(this.Buttons[count].Key);

                    // Return true since the key match was found.
                    //
                    return true;
                }
            }

			// Return false since no matching key was found.
			//
			return false;
		}

		#endregion // PushButtonForKey
	}
}
