using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A control that allows picking and displaying color values.
	/// </summary>
	[ComponentName("UltraColorPicker")]
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[Designer(typeof(UltraColorPickerDesigner))]
	[DefaultEvent("ColorChanged")]
	[DefaultProperty("Color")]
	[ToolboxBitmap(typeof(UltraColorPicker))]
	public class UltraColorPicker : UltraControlBase, IProvidesEmbeddableEditor, IUltraLicensedComponent
	{
		#region Events

		#region ColorChanged

		/// <summary>
		/// Occurs after the value of the Color property has changed.
		/// </summary>
		[LocalizedDescription("LD_UltraColorPicker_E_ColorChanged")]
		[LocalizedCategory("LC_Action")]
		public event System.EventHandler ColorChanged;

		#endregion ColorChanged

		#endregion Events

		#region Private Members

		private UltraLicense license = null;
		private System.ComponentModel.Container components = null;
		private UltraColorPickerUIElement uiElement = null;
		private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeEventHandler = null;
		private ColorPickerEditor editor = null;
		private ColorPickerEditor editorEmbedded = null;
		private AppearanceHolder appearanceHolder = null;
		private AppearanceHolder buttonAppearanceHolder = null;
		private ColorPickerControlOwnerInfo owner = null;

		#endregion Private Members

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="UltraColorPicker"/>.
		/// </summary>
		public UltraColorPicker() : base()
		{
			// LicenseManager.Validate throws when no valid license is granted, so construction
			// fails before any other setup. The 'as' cast leaves the field null if the provider
			// returns some other license type.
			this.license = System.ComponentModel.LicenseManager.Validate(typeof(UltraColorPicker), this)
				as UltraLicense;

			this.InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region OnGotFocus
		/// <summary>
		/// <see cref="Control.OnGotFocus"/>
		/// </summary>
		protected override void OnGotFocus(System.EventArgs e)
		{
			// Focus moves to the editor before base raises GotFocus.
			this.ColorPickerEditor.Focus();

			base.OnGotFocus(e);
		}
		#endregion 

		#region OnPaint

		/// <summary>
		/// <see cref="Control.OnPaint"/>
		/// </summary>
		/// <param name="pe"></param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint( pe );
		}

		#endregion	// OnPaint

		#region Dispose

		/// <summary>
		/// <see cref="Component.Dispose"/>
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Contained components are released only when disposing. The editors and UI element
			// are released on either path and nulled, so a second call skips them.
			if ( disposing )
			{
				if ( this.components != null )
					this.components.Dispose();
			}

			if ( null != this.editor )
			{
				this.editor.Dispose();
				this.editor = null;
			}

			if ( null != this.editorEmbedded )
			{
				this.editorEmbedded.Dispose();
				this.editorEmbedded = null;
			}

			if ( null != this.uiElement )
			{
				this.uiElement.Dispose();
				this.uiElement = null;
			}

			if ( null != this.appearanceHolder )
			{
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder.Reset();
				this.appearanceHolder = null;
			}

			if ( null != this.buttonAppearanceHolder )
			{
				this.buttonAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.buttonAppearanceHolder.Reset();
				this.buttonAppearanceHolder = null;
			}

			base.Dispose( disposing );
		}

		#endregion  // Dispose

		private bool AreCalculationsNeeded()
		{
			return ( this.ColorPickerEditor.IsInEditMode || null != this.UltraColorPickerUIElement );
		}

		#region ControlUIElement

		/// <summary>
		/// Performs the drawing.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			// The UI element and the editor's edit mode start together. The first access to the
			// element puts the editor into edit mode on the embedded element, so code that reaches
			// the element can assume editing is active.
			get
			{
				// If the uielement is null then create one.
				//
				if (null == this.uiElement)
				{
					this.uiElement = new UltraColorPickerUIElement( this );

					if ( ! this.ColorPickerEditor.IsInEditMode )
						this.ColorPickerEditor.EnterEditMode( this.uiElement.EmbeddableColorPickerElement );
				}

				return this.uiElement;
			}
		}

		/// <summary>
		/// Goes through ControlUIElement rather than the field, so reading this always creates the
		/// element and starts edit mode.
		/// </summary>
		private UltraColorPickerUIElement UltraColorPickerUIElement
		{
			get
			{
				return this.ControlUIElement as UltraColorPickerUIElement;
			}
		}
		#endregion      // ControlUIElement

		#region ResetColor

		/// <summary>
		/// Resets the value of the Color property to its default value .
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetColor()
		{
			this.ColorPickerEditor.ResetColor();
		}
		#endregion

		#region ResetDefaultColor

		/// <summary>
		/// Resets the value of the DefaultColor property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetDefaultColor()
		{
			this.ColorPickerEditor.ResetDefaultColor();
		}
		#endregion ResetDefaultColor

		#region ShouldSerializeColor

		/// <summary>
		/// Returns a value indicating whether to serialize the value of the Color property.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeColor()
		{
			return this.ColorPickerEditor.ShouldSerializeColor( );
		}
		#endregion ShouldSerializeColor

		#region ShouldSerializeDefaultColor

		/// <summary>
		/// Returns a value indicating whether to serialize the value of the DefaultColor property.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeDefaultColor()
		{
			return this.ColorPickerEditor.ShouldSerializeDefaultColor( );
		}
		#endregion ShouldSerializeDefaultColor

		#region ResetBorderStyle

		/// <summary>
		/// Resets the BorderStyle to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetBorderStyle()
		{
			this.borderStyle = UIElementBorderStyle.Default;

			// Dirty the element
			//
			this.ControlUIElement.DirtyChildElements( );
		}
		#endregion

		#region PROPERTIES


		#region ColorPickerEditor

		/// <summary>
		/// The editor is created once, and its handlers are attached only at creation, so each
		/// event is relayed once.
		/// </summary>
		internal ColorPickerEditor ColorPickerEditor
		{
			get
			{
				if ( null == this.editor )
				{
					this.editor = new ColorPickerEditor( );

					this.editor.ValueChanged += new System.EventHandler( this.OnChangedHandler );
                    this.editor.TextChanged += new System.EventHandler(this.OnEditorTextChanged);
				}

				return this.editor;
			}
		}

		/// <summary>
		/// Relays editor text changes as this control's TextChanged.
		/// </summary>
		private void OnEditorTextChanged( object sender, System.EventArgs e )
		{
			this.OnTextChanged( e );
		}

		#endregion	// ColorPickerEditor

        /// <summary>
        /// Indicates whether or not the ColorPicker is in Design mode.
        /// </summary>
        internal bool IsDesignMode
        {
            get
            {
                return base.DesignMode;
            }
        }

		#region BorderStyleResolved

		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;

		internal UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				// Return Inset if the border style is default
				//
				if (UIElementBorderStyle.Default == this.borderStyle)
					return UIElementBorderStyle.Inset;

				return this.borderStyle;
			}
		}
		#endregion

		#region Hide Properties

		/// <summary>
		/// Not available.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[Browsable( false )]
		public override Color BackColor
		{
			get{ return base.BackColor; }
			set{ base.BackColor = value; }
		}

		/// <summary>
		/// Not available.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[Browsable( false )]
		public override Color ForeColor
		{
			get{ return base.ForeColor; }
			set{ base.ForeColor = value; }
		}

		/// <summary>
		/// Not available.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[Browsable( false )]
		public override Font Font
		{
			get{ return base.Font; }
			set{ base.Font = value; }
		}

		/// <summary>
		/// Not available.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[Browsable( false )]
		public override Image BackgroundImage
		{
			get{ return base.BackgroundImage; }
			set{ base.BackgroundImage = value; }
		}

		#endregion

		#region Color

		/// <summary>
		/// Returns or sets the color of the control.
		/// </summary>
		[LocalizedDescription("LD_UltraColorPicker_P_Color")]
		[LocalizedCategory("LC_Behavior")]
		[Bindable(true)]
		public Color Color
		{
			get
			{
				return this.ColorPickerEditor.Color;
			}
			set
			{
				// The color is set before the edit text is refreshed, so the text is built from
				// the new value. The UI is dirtied last.
				this.AreCalculationsNeeded();

				this.ColorPickerEditor.Color = value;
				this.ColorPickerEditor.RefreshEditText();
				this.ControlUIElement.DirtyChildElements( true );
			}
		}

		#endregion

		#region ColorOle

		/// <summary>
		/// Returns or sets the color of the control as an Ole color.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Bindable( true )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public int ColorOle
		{
			get
			{
				// OLE colors are BGR. For example, Color.Red (255,0,0) becomes 255.
				return ColorTranslator.ToOle( this.Color );
			}
			set
			{
				this.Color = ColorTranslator.FromOle( value );
			}
		}

		#endregion ColorOle

		#region ColorHtml
        
		/// <summary>
		/// Returns or sets the color of the control as an HTML color.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Bindable( true )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public string ColorHtml
		{
			get
			{				
				// Named colors come back as names and others as "#RRGGBB". For example,
				// FromArgb(18,52,86) gives "#123456".
				return ColorTranslator.ToHtml( this.Color );
			}
			set
			{
				// Text that FromHtml cannot parse raises its exception out of this setter, and
				// Color stays unchanged.
				this.Color = ColorTranslator.FromHtml( value );
			}
		}

		#endregion ColorHtml

		#region ColorWin32

		/// <summary>
		/// Returns or sets the color of the control as a Win32 color.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Bindable( true )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public int ColorWin32
		{
			get
			{				
				// Alpha is dropped and the bytes are ordered BGR. For example, FromArgb(1,2,3)
				// gives 0x030201 = 197121.
				return ColorTranslator.ToWin32( this.Color );
			}
			set
			{
				this.Color = ColorTranslator.FromWin32( value );
			}
		}

		#endregion ColorWin32

		#region DefaultColor

		/// <summary>
		/// Returns or sets the fall back color that is displayed when the Color property has value SystemColor.Empty.
		/// </summary>
		[LocalizedDescription("LD_UltraColorPicker_P_DefaultColor")]
		[LocalizedCategory("LC_Behavior")]
		public Color DefaultColor
		{
			get
			{
				return this.ColorPickerEditor.DefaultColor;
			}
			set
			{
				// Same order as Color: set the value, refresh the text, then dirty the elements.
				this.AreCalculationsNeeded();

				this.ColorPickerEditor.DefaultColor = value;
				this.ColorPickerEditor.RefreshEditText();
				this.ControlUIElement.DirtyChildElements( true );
			}
		}
		#endregion DefaultColor

		#region CustomColors

		/// <summary>
		/// An array of colors that appear in Custom Colors tab in the drop-down window of the control.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ Browsable( false )]
		public CustomColor[] CustomColors
		{
			get
			{
				return this.ColorPickerEditor.CustomColors;
			}
			set
			{
				this.ColorPickerEditor.CustomColors = value;
			}
		}
        #endregion //CustomColors

        #region Appearance

        /// <summary>
		/// Determines foreground, background and other visual properties displayed text in the control.
		/// </summary>
		[ LocalizedDescription( "LD_UltraColorPicker_P_Appearance" ) ]
		[ LocalizedCategory("LC_Appearance") ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase Appearance
		{                                  
			get
			{			
				// The holder is created lazily and subscribed exactly once. Reading Appearance
				// therefore allocates it, and callers that only test for it should use
				// HasAppearance.
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder( );
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearanceHolder.Appearance;
			}
			set
			{
				// Assigns only when there is no holder yet, the holder is empty, or the appearance
				// differs, so setting the same appearance again sends no notification.
				if ( null == this.appearanceHolder 
					|| !this.appearanceHolder.HasAppearance 
					|| value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder( );
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Appearance = value;

					// since there the default appearance has changed notify lower wrapper
					// 
					this.NotifyPropChange( ColorPickerEditorPropertyIds.Appearance );
				}
			}
		}
                
		#endregion Appearance

		#region ButtonAppearance

		/// <summary>
		/// Determines foreground, background and other visual properties displayed for the embedded button.
		/// </summary>
		[ LocalizedDescription( "LD_UltraColorPicker_P_ButtonAppearance" ) ]
		[ LocalizedCategory("LC_Appearance") ]
		public AppearanceBase ButtonAppearance
		{
			get
			{			
				if ( null == this.buttonAppearanceHolder )
				{
					this.buttonAppearanceHolder = new AppearanceHolder( );
					this.buttonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.buttonAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.buttonAppearanceHolder 
					|| !this.buttonAppearanceHolder.HasAppearance 
					|| value != this.buttonAppearanceHolder.Appearance )
				{
					if ( null == this.buttonAppearanceHolder )
					{
						this.buttonAppearanceHolder = new AppearanceHolder( );
						this.buttonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.buttonAppearanceHolder.Appearance = value;

					// since there the default appearance has changed notify lower wrapper
					// 
					this.NotifyPropChange( ColorPickerEditorPropertyIds.Appearance );
				}
			}
		}
                
		#endregion ButtonAppearance

        #region HasAppearance
        
        /// <summary>
		/// Determines if the appearance has been set.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasAppearance
		{
			get
			{
				// Checks the field first so that asking never allocates a holder.
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}         
		}
                
		#endregion HasAppearance

        #region HasButtonAppearance

		/// <summary>
		/// Determines if the ButtonAppearance has been allocated.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasButtonAppearance
		{
			get
			{
				return null != this.buttonAppearanceHolder && this.buttonAppearanceHolder.HasAppearance;
			}         
		}
                
		#endregion HasButtonAppearance

		#region BorderStyle

		/// <summary>
		/// Returns or sets the border style of the ultra color picker.
		/// </summary>
		[LocalizedDescription("LD_UltraColorPicker_P_BorderStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}
			set
			{
				if ( value != this.borderStyle )
				{
					this.borderStyle = value;
					// Elements are dirtied before the notification so listeners see the new style
					// in the layout.
					this.ControlUIElement.DirtyChildElements();

					NotifyPropChange( ColorPickerEditorPropertyIds.BorderStyle );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether to serialize the value of the BorderStyle property.
		/// </summary>
		protected bool ShouldSerializeBorderStyle()
		{
			// Default is never serialized, so an untouched picker keeps resolving to Inset.
			return this.borderStyle != UIElementBorderStyle.Default;
		}
		#endregion

		#region IsInputKey
		/// <summary>
		/// <see cref="Control.IsInputKey"/>
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			// No key is treated as an input key by the control itself; key handling is left to the
			// hosted editor.
			return false;
		}
		#endregion

		#region OnChangedHandler
		private void OnChangedHandler( object sender, EventArgs e )
		{
			// Sender is the control, not the editor, so handlers see the picker as the source.
			if ( null != this.ColorChanged )
				this.ColorChanged( this, new EventArgs( ) );
		}
		#endregion

		#region OnCreateControl
		/// <summary>
		/// Called when control is created
		/// </summary>
		protected override void OnCreateControl()
		{
			// The height is fitted to the font before base creation runs, so the control first
			// appears at its final height.
			this.UpdateAutoHeight();   

			base.OnCreateControl();
		}
		#endregion

        #region UpdateAutoHeight

        internal void UpdateAutoHeight()
        {
			// Determine the appropriate height for this control based on the font.
			//
			Font font = this.Font;
			Font tempFont = null;   
			
			// A font is created only when the appearance carries font data. It is disposed at the
			// end, but the control's own Font is never disposed here.
			if ( this.Appearance.Data.HasFontData )
			{
				tempFont = this.Appearance.Data.CreateFont( font );
				//  protect against exception  
				if ( null != tempFont )   
					font = tempFont;

			}
			

			int imageHeight = 0;

			Image image = this.Appearance.Data.GetImage( null );
			if ( null != image )
				imageHeight = image.Height + 2;

			Graphics graphics = this.CreateGraphics();

			// Add 4 pixel padding to the text height.
			//
			int textHeight = graphics.MeasureString( "Wj", font ).ToSize( ).Height; 
            textHeight += 4;

			textHeight = Math.Max( textHeight, imageHeight );

			// uiElement may still be null when this runs from OnCreateControl. The border widths
			// then come from the resolved border style alone.
			UIElementBorderWidths width = DrawUtility.CalculateBorderWidths( this.BorderStyleResolved, Border3DSide.All, this.uiElement );  
			textHeight += width.Bottom + width.Top;

			// Only the height changes; left, top and width are passed through unchanged. For
			// example, "Wj" measuring 13 px becomes 17 px with padding. An 18 px image raises that
			// to 18 px, and borders of 2 px top and 2 px bottom give a final height of 22 px.
			base.SetBounds( this.Left, this.Top, this.Width, textHeight );    

			if ( null != tempFont )
				tempFont.Dispose();

			graphics.Dispose();
        }

        #endregion UpdateAutoHeight

		#region OnLeaveEditor
		/// <summary>
		/// This event is fired when the embeddable UI element that the embeddable editor
		/// wants to give up its editing mode.
		/// </summary>
		/// <param name="editor">Editor that wants to give up editing.</param>
		public void OnLeaveEditor( EmbeddableEditorBase editor )
		{
			if ( this.ColorPickerEditor.IsInEditMode )
			{
				// Exits edit mode on the ColorPickerEditor instance, then dirties the elements so
				// they are rebuilt on the next layout.
				this.ColorPickerEditor.ExitEditMode( true, true );

				// Dirty the child elements.
				//
				this.ControlUIElement.DirtyChildElements();
			}

			
		}
		#endregion


		#region OwnerInfo

		/// <summary>
		/// Provides access to the embeddable element owner cast as a ColorPickerControlOwnerInfo object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]

		internal EmbeddableEditorOwnerBase OwnerInfo
		{
			get
			{
				// Created once and shared by the embeddable element and the Editor instance.
				if(this.owner == null)
					this.owner = new ColorPickerControlOwnerInfo(this);

				
				return this.owner;
			}
		}

		#endregion OwnerInfo

		#region Editor

		/// <summary>
		/// Returns the embeddable editor used by the control.
		/// </summary>
		[ Browsable( false ) ]          
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public EmbeddableEditorBase Editor
		{
			get
			{
				// This is a separate instance from ColorPickerEditor, built with the owner info.
				// Disposing one does not affect the other.
				if ( this.editorEmbedded == null )
					this.editorEmbedded = new ColorPickerEditor( this.OwnerInfo );

				return this.editorEmbedded;
			}
		}
		#endregion

		#region ResolveAppearance
        /// <summary>
        /// Resolves the appearance.
        /// </summary>
        /// <param name="appearance">Appearance to let the editor resolve.</param>
        /// <param name="requestedProps">Requested property flags.</param>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// check if this combo has a appearance
			//
			if ( this.HasAppearance )
				AppearanceData.MergeAppearance( ref appearance, this.Appearance.Data, ref requestedProps );

			// White is the fallback back color only when it was requested and nothing merged above
			// set it. The flag is then cleared so later resolvers do not overwrite it.
			if ( (requestedProps & AppearancePropFlags.BackColor) > 0 &&
				 !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = Color.White;
                requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}
		#endregion

        #region ResolveButtonAppearance
		/// <summary>
		/// Resolves the button appearance.
		/// </summary>
		/// <param name="appearance">Appearance to let the embedded button elememnt resolve.</param>
		/// <param name="requestedProps">Requested property flags.</param>
		public void ResolveButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// check if this combo has a appearance
			//
			if ( this.HasButtonAppearance )
				AppearanceData.MergeAppearance( ref appearance, this.ButtonAppearance.Data, ref requestedProps );

			// The button falls back to the system control colors. Each fallback applies only when
			// it was requested and not already set, and the flag is cleared once it is filled.
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) &&
				 !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) &&
				 !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = SystemColors.ControlText;
                requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}
        #endregion ResolveButtonAppearance

        #region SubObjectPropChangeHandler

		/// <summary>
		/// Called when SubObjectPropChanged is raised.
		/// </summary>
		protected Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				// One cached delegate instance is used for every holder subscription.
				if ( null == this.subObjectPropChangeEventHandler )
					this.subObjectPropChangeEventHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

				return this.subObjectPropChangeEventHandler;
			}
		}
		#endregion

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a sub object's prop has changed so appearance data structures can be dirtied.
		/// </summary>
		/// <param name="propChangeInfo">The PropChangeInfo object</param>
		protected void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// Changes that arrive before the control is created are ignored. OnCreateControl runs
			// UpdateAutoHeight anyway.
			if ( this.Created )
			{
				if ( propChangeInfo.PropId is AppearancePropIds &&
					( ( (AppearancePropIds)propChangeInfo.PropId == AppearancePropIds.FontData 
					|| (AppearancePropIds)propChangeInfo.PropId == AppearancePropIds.Image ) ) )
				{
					// Only font and image changes can alter the height computed by
					// UpdateAutoHeight, so other appearance changes skip the resize.
					this.UpdateAutoHeight();
				}

				if ( propChangeInfo.PropId is ColorPickerEditorPropertyIds &&
					 ( (ColorPickerEditorPropertyIds)propChangeInfo.PropId == ColorPickerEditorPropertyIds.BorderStyle ) )
				{
					// Dirty the element
					//
					this.ControlUIElement.DirtyChildElements( );
				}

				// Every sub-object change is forwarded under the Appearance id, together with the
				// original change info.
				ColorPickerEditorPropertyIds id = ColorPickerEditorPropertyIds.Appearance;

                // Each holder is checked for existence first, so comparing against RootAppearance
                // never allocates a holder.
                if (this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance)
                {
                    this.ControlUIElement.DirtyChildElements(); // force the UI elements to fix themselves up
                }
				else if ( this.HasButtonAppearance && propChangeInfo.Source == this.buttonAppearanceHolder.RootAppearance )
				{
					this.ControlUIElement.DirtyChildElements();
				}

                this.NotifyPropChange(id, propChangeInfo);
            }
		}
		#endregion

		#region ShouldSerializeAppearance

        /// <summary>
        /// Indicates whether the Appearance property should be persisted.
        /// </summary>
        /// <returns>True if the Appearance property should be persisted.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAppearance()
		{
            // Short-circuits on HasAppearance so that serialization checks never create a holder.
            return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}
		
        #endregion ShouldSerializeAppearance      
	
		#region ResetAppearance
        
        /// <summary>
        /// Resets the Appearance property to its default state.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAppearance()
		{
			// Need to check for HasAppearance otherwise it will create one.
			//
			if ( this.HasAppearance )
			{
				// Reset keeps the holder instance, so the subscription made when it was created
				// stays in place.
				this.appearanceHolder.Reset();
				this.NotifyPropChange( ColorPickerEditorPropertyIds.Appearance );
				this.Invalidate();
			}
		}
        #endregion ResetAppearance      
	
		#region ShouldSerializeButtonAppearance

		/// <summary>
		/// Indicates whether the ButtonAppearance property should be persisted.
		/// </summary>
		/// <returns>True if the ButtonAppearance property should be persisted.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		
		public bool ShouldSerializeButtonAppearance( )
		{
			return this.HasButtonAppearance && this.buttonAppearanceHolder.ShouldSerialize( );
		}
		
		#endregion ShouldSerializeButtonAppearance      
	
		#region ResetButtonAppearance
        
		/// <summary>
		/// Resets the ButtonAppearance property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetButtonAppearance()
		{
			//  Need to check for HasButtonAppearance otherwise it 
			// will create one.
			//
			if ( this.HasButtonAppearance )
			{
				this.buttonAppearanceHolder.Reset();
				this.NotifyPropChange( ColorPickerEditorPropertyIds.Appearance );
				this.Invalidate();
			}
		}
		#endregion ResetButtonAppearance

		#region About

		/// <summary>
		/// Displays the About dialog associated with this control.
		/// </summary>
		[EditorAttribute(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedCategory("LC_Design")]
		[ParenthesizePropertyName(true)]
		[DesignOnly(true)]
		[LocalizedDescription("LD_UltraColorPicker_P_About")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public object About
		{
			get
			{ 
				return null;
			}
		}

		#endregion

		#region IUltraLicensedComponent Impl

		UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}

		#endregion

		#region Text

		/// <summary>
		/// Returns or sets the text corresponding to the color picker.
		/// </summary>
		public override string Text
		{
			get
			{
				// Reading Text goes through UltraColorPickerUIElement, which creates the UI
				// element and enters edit mode if neither has happened yet.
				return this.UltraColorPickerUIElement.EmbeddableColorPickerElement.GetColorName(this.Color);
			}
			set
			{
				if ( this.Text != value )
				{
					this.AreCalculationsNeeded();

					// ColorFromString receives the current color as its fallback, so text it
					// cannot parse leaves the color as it was.
					this.ColorPickerEditor.Color = this.ColorPickerEditor.ColorFromString( value, this.Color );
					this.ColorPickerEditor.RefreshEditText();
					this.ControlUIElement.DirtyChildElements( true );

					// Raised here directly. The editor's own TextChanged is also relayed, so
					// handlers may see more than one notification per change.
					this.OnTextChanged( new System.EventArgs() );
				}
			}
		}

		#region ResetText

		/// <summary>
		/// Resets the value of the Text property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetText()
		{
			// Resetting Text applies the DefaultColor name through the Text setter, including its
			// change check.
			this.Text = DefaultColor.Name;
		}
		#endregion ResetText

		#endregion

		#endregion PROPERTIES     

		#region DefaultSize

		/// <summary>
		/// <see cref="Control.DefaultSize"/>
		/// </summary>
		protected override Size DefaultSize
		{
			get
			{
				// Starting size before UpdateAutoHeight replaces the height once the control is
				// created.
				return new Size( 96, 24 );
			}
		}
		#endregion
	}
}
