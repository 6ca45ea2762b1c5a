/*
 * Implements a Windows Forms check box control that keeps its state in one CheckEditor and draws
 * through a second one. The CheckEditor property builds a state editor with no owner on first use
 * and re-raises its before and after check-state events as this control's own events. Text,
 * ThreeState, CheckState, CheckAlign, Style and the checked, indeterminate and hot-tracking
 * appearances pass straight through to that editor, and most of these setters then dirty the
 * control UI element. The Editor property builds a separate paint editor bound to a
 * CheckControlOwnerInfo, which reads its value from the state editor and resolves appearance back
 * through ResolveAppearance here. The control's own Appearance lives in an AppearanceHolder whose
 * change events become property notifications, and ShouldSerialize and Reset pairs compare against
 * the static defaults for designer serialization.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinEditors { 
    /// <summary>
    /// A Windows Forms CheckEditor control.
    /// </summary>
    [ToolboxBitmap( typeof( UltraCheckEditor ) )]
	[DefaultProperty("Checked")]
	[ComponentName("UltraCheckEditor")]
	[Designer( typeof(UltraControlDesigner), typeof( System.ComponentModel.Design.IDesigner ) )]
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
    public class UltraCheckEditor : UltraControlBase, IProvidesEmbeddableEditor, IUltraLicensedComponent
    {		
		#region Private Members

		
		/// <summary>
		/// Defaults used by the ShouldSerialize and Reset methods below; each Reset assigns its
		/// default back through the public property, so that property's setter logic (forwarding to
		/// the state editor and dirtying elements) also runs.
		/// </summary>
		private static readonly CheckState DEFAULT_CHECK_STATE = CheckState.Unchecked;
		private static readonly bool DEFAULT_CHECKED = false;
		private static readonly ContentAlignment DEFAULT_CHECK_ALIGN = ContentAlignment.MiddleLeft;
		private static readonly EditCheckStyle DEFAULT_STYLE = EditCheckStyle.Check;
		private static readonly bool DEFAULT_THREE_STATE = false;

		/// <summary>
		/// Set once in the constructor; stays null when the license returned by
		/// LicenseManager.Validate is not an UltraLicense, and is exposed only through the explicit
		/// IUltraLicensedComponent.License.
		/// </summary>
		private UltraLicense license = null;

		/// <summary>
		/// Color.Transparent counts as the default, so ShouldSerializeImageTransparentColor reports
		/// any other value as changed; the owner info hands this color to the paint editor through
		/// GetImageTransparentColor.
		/// </summary>
		private Color imageTransparentColor = Color.Transparent;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The control holds two editors: checkEditor keeps the check state, text and style
		/// settings and raises the check events, while paintEditor is built with the owner info and
		/// is what Editor returns. Both are created lazily and disposed and nulled in Dispose.
		/// </summary>
		private CheckEditor checkEditor = null;
		private CheckEditor paintEditor = null;

		/// <summary>
		/// Called when the sub object properties change.
		/// </summary>
		private SubObjectPropChangeEventHandler subObjectPropChangedHandler = null;

		/// <summary>
		/// AppearanceHolder for storing Appearance	object.
		/// </summary>
		private AppearanceHolder appearanceHolder = null;


		/// <summary>
		/// Created lazily by the ControlUIElement property and disposed in Dispose.
		/// </summary>
		private UltraCheckControlUIElement controlUIElement = null;

		/// <summary>
		/// Created lazily by OwnerInfo; through it the paint editor gets this control, its value,
		/// enabled state, appearance and image transparent color.
		/// </summary>
		private CheckControlOwnerInfo ownerInfo = null;

		#endregion // Private Members

		/// <summary>
		/// Initializes a new instance of the ultraCheckEditor class with default settings.
		/// </summary>
		public UltraCheckEditor() : base()
		{
			// LicenseManager.Validate throws a LicenseException when no valid license is found, so
			// construction stops there; the as-cast only yields null for a license of another
			// type.
			this.license = System.ComponentModel.LicenseManager.Validate( typeof( UltraCheckEditor ), this ) as UltraLicense;

			// Without this style Windows Forms rejects a BackColor that is transparent or has an
			// alpha below 255.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			InitializeComponent( );
		}

		/// <summary>
		/// Attaches the single cached handler to the given paint element, so every mouse down that
		/// element reports is marked as eaten by EditorMouseDown.
		/// </summary>
		internal void HookEditorMouseDown( EmbeddableUIElementBase paintUIElem ) 
		{
			paintUIElem.MouseDown += this.EditorMouseDownEventHandler;
		}

		#region EditorMouseDown Event Handling

		/// <summary>
		/// Cached delegate, created on first access to EditorMouseDownEventHandler so every hook
		/// reuses one instance.
		/// </summary>
		private EmbeddableMouseDownEventHandler editorMouseDownEventHandler = null;
		private EmbeddableMouseDownEventHandler EditorMouseDownEventHandler 
		{

			get 
			{
				if ( null == this.editorMouseDownEventHandler )
					this.editorMouseDownEventHandler = new EmbeddableMouseDownEventHandler( this.EditorMouseDown );

				return this.editorMouseDownEventHandler;
			}
		}

		/// <summary>
		/// Sets EatMessage on every mouse down from a hooked element, without checking the button
		/// or the location.
		/// </summary>
		private void EditorMouseDown( object sender, EmbeddableMouseDownEventArgs e ) 
		{
			e.EatMessage = true;
		}

		#endregion // EditorMouseDown Event Handling

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on the disposing path; the editors, UI
			// element and appearance holder below are released whether or not disposing is true.
			if( disposing && this.components != null )
			{
				this.components.Dispose();
			}

			if ( null != this.checkEditor )
			{
				this.checkEditor.Dispose( );
				this.checkEditor = null;
			}

			if ( null != this.paintEditor )
			{
				this.paintEditor.Dispose( );
				this.paintEditor = null;
			}

			if ( null != this.controlUIElement )
			{
				this.controlUIElement.Dispose( );
				this.controlUIElement = null;
			}

			if ( null != this.appearanceHolder )
			{
				// The handler is removed before Reset so the holder no longer reports property
				// changes to this control while it is being torn down.
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder.Reset( );
				this.appearanceHolder = null;
			}

			// The base class is disposed last, after this control's own objects have been
			// released.
			base.Dispose( disposing );
		}

		#region Required designers members

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
		}

		#endregion

		#region "Event handling code"

		/// <summary>
		/// Invoked when the control receives input focus.
		/// </summary>
		/// <param name="e">Event parameters.</param>
		protected override void OnGotFocus(EventArgs e)
		{
			// Focus is passed to the state editor before the base class raises GotFocus to
			// subscribers.
			this.CheckEditor.Focus();
			base.OnGotFocus(e);
		}

		/// <summary>
		/// Overrides Control.OnPaint to provide custom painting of the UltraCheckEditor UI elements.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint( pe );
		}

		#endregion // "Event handling code"

		#region UI Elements

		#region Control UIElement

		/// <summary>
		/// Type of UltraCheckEditor's control UI element.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// Created once and reused, so the Text, state and style setters always dirty the
				// same element instance.
				if ( null == this.controlUIElement )
					this.controlUIElement = new UltraCheckControlUIElement( this );

				return this.controlUIElement;
			}
		}

		#endregion // Control UIElement

		#endregion // UI Elements
 
		#region Props

		/// <summary>
		/// Exposed as the base owner type; the field behind it is the CheckControlOwnerInfo used by
		/// Editor and OnKeyUp.
		/// </summary>
		internal EmbeddableEditorOwnerBase OwnerInfo
		{
			get
			{
				if ( null == this.ownerInfo )
					this.ownerInfo = new CheckControlOwnerInfo( this );

				return this.ownerInfo;
			}
		}

        #region Editor

		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public EmbeddableEditorBase Editor
		{
			get
			{
				// First access also creates the owner info, so the paint editor and the owner info
				// always come into being together; the paint editor never sees the state editor
				// directly, only through the owner info's GetValue.
				if ( null == this.paintEditor )
					this.paintEditor = new CheckEditor( this.OwnerInfo );

				return this.paintEditor;
			}
		}
        #endregion // Editor

		internal bool IsDesignMode
		{
			get
			{
				return this.DesignMode;
			}
		}
        #region CheckEditor

		internal CheckEditor CheckEditor
		{
			get
			{
				// Events are hooked only when the editor is created, so each editor instance gets
				// the two handlers exactly once; after Dispose nulls the field, a later access
				// builds and hooks a fresh editor.
				if ( null == this.checkEditor )
				{
					this.checkEditor = new CheckEditor( );

					this.checkEditor.BeforeCheckStateChanged += new CheckEditor.BeforeCheckStateChangedHandler( this.OnBeforeCheckStateChanged );
					this.checkEditor.AfterCheckStateChanged  += new CheckEditor.AfterCheckStateChangedHandler( this.OnAfterCheckStateChanged );
				}

				return this.checkEditor;
			}
		}

        #endregion // CheckEditor

        #region Text

        /// <summary>
        /// Returns or sets the text associated with this control.
        /// </summary>
        public override string Text
        {
            get
            {
                return this.CheckEditor.Text;
            }

            set
            {
                this.CheckEditor.Text = value;
                // Passing true to DirtyChildElements after each change makes the child elements
                // get rebuilt for the new text.
                this.ControlUIElement.DirtyChildElements( true );
            }
        }

        #endregion // Text

		#region ThreeState

        /// <summary>
        /// Gets or sets whether the control supports the indeterminate state.
        /// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ Bindable( false ) ]
		[ RefreshProperties( RefreshProperties.All ) ]
		[ LocalizedDescription("LD_UltraCheckEditor_P_ThreeState") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public bool ThreeState 
		{
			get
			{
				return this.CheckEditor.ThreeState;
			}

			set
			{
				this.CheckEditor.ThreeState = value;
                this.ControlUIElement.DirtyChildElements( true );
			}
		}

		#endregion // ThreeState

        #region CheckState

        /// <summary>
        /// Returns or sets whether to display a button as checked, unchecked or indeterminate.
        /// </summary>
        [LocalizedDescription("LD_UltraCheckEditor_P_CheckState")]
        [LocalizedCategory( "LC_Appearance" )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        [Bindable(true)]
        [RefreshProperties(RefreshProperties.All)]
        public CheckState CheckState
        {
            get
            {
                return this.CheckEditor.CheckState;
            }
            set
            {
                this.CheckEditor.CheckState = value;
                this.ControlUIElement.DirtyChildElements( true );
            }
        }

        #endregion // CheckState

		#region Checked

		/// <summary>
		/// Returns or sets whether the button is in the checked state.
		/// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_P_Checked")]
		[LocalizedCategory( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Bindable(true)]
		[RefreshProperties(RefreshProperties.All)]
		public bool Checked
		{
			get
			{				
                // Indeterminate also reads as checked; for example, with CheckState Indeterminate,
                // Checked returns true, and assigning Checked = true afterwards changes the state
                // to CheckState.Checked.
                if ( CheckState.Checked == this.CheckEditor.CheckState || 
                        CheckState.Indeterminate == this.CheckEditor.CheckState )
					return true;
						
				return false;
			}

			set
			{
                // The value goes through the CheckState property, whose setter already dirties the
                // child elements before the call below repeats it.
                if ( value )
                {
                    this.CheckState = CheckState.Checked;
                }
                else
                {
                    this.CheckState = CheckState.Unchecked;
                }

                this.ControlUIElement.DirtyChildElements( true );
			}
		}

		#endregion //Checked

		#region CheckAlign

        /// <summary>
        /// Returns or sets the position of the checkbox.
        /// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_P_CheckAlign")]
		[LocalizedCategory( "LC_Behavior" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Bindable(false)]
		public ContentAlignment CheckAlign 
		{
			get
			{
				return this.CheckEditor.CheckAlign;
			}

			set
			{
				this.CheckEditor.CheckAlign = value;
                this.ControlUIElement.DirtyChildElements( true );
			}
		}

		#endregion // CheckAlign

		#region Style
		/// <summary>
		/// Determines the appearance of the control when the control is not in a container.
        /// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_P_Style")]
		[LocalizedCategory( "LC_Behavior" )]
		[Bindable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public EditCheckStyle Style 
		{
			get
			{
				return this.CheckEditor.Style;
			}

			set
			{
				this.CheckEditor.Style = value;
                this.ControlUIElement.DirtyChildElements( true );
			}
		}

		#endregion // Style

		#region Appearance

		/// <summary>
		/// Provides access to the Appearance object associated with this control. 
		/// </summary>
		[ LocalizedDescription("LD_UltraCheckEditor_P_Appearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase Appearance
		{
			get
			{
				// Reading Appearance creates the holder and hooks its change handler, but
				// HasAppearance still depends on whether the holder itself reports an appearance.
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged +=
						this.SubObjectPropChangeHandler;
				}

				return this.appearanceHolder.Appearance;
			}

			set
			{
				// The assignment is skipped only when a holder exists, already has an appearance
				// and holds this same object; the first assignment always goes through.
				if ( this.appearanceHolder == null ||
					!this.appearanceHolder.HasAppearance ||
					value != this.appearanceHolder.Appearance )
				{
					if (this.appearanceHolder == null)
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged +=
							this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Appearance = value;

					// Notify that the appearance property has been set.
					//
					this.NotifyPropChange( CheckEditorPropertyIds.Appearance );
				}
			}
		}

		
		/// <summary>
		/// Indicates if the object has an Appearance.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool HasAppearance
		{
			get
			{ 
				// Checking for null first lets this be read without creating the holder, unlike
				// the Appearance getter.
				return null != this.appearanceHolder &&
					this.appearanceHolder.HasAppearance; 
			}
		}

		/// <summary>
		/// Indicates if the object has an HotTrackingAppearance.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable(false)]
		public bool HasHotTrackingAppearance
		{
			get
			{ 
				return this.CheckEditor.HasHotTrackingAppearance;
			}
		}

		#endregion //Appearance

		#region AppearanceLocalized 

		#region HotTrackingAppearance

		/// <summary>
		/// Provides access to the Appearance object used to display the UltraCheckEditor's widgets when hot-tracking (active highlighted).
		/// </summary>
		[ LocalizedDescription("LD_UltraCheckEditor_P_HotTrackingAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase HotTrackingAppearance 
		{
			get
			{
				return this.CheckEditor.HotTrackingAppearance;
			}
			set
			{
				this.CheckEditor.HotTrackingAppearance = value;
			}
		}

		#endregion // HotTrackingAppearance

		#region ImageTransparentColor

		/// <summary>
		/// Property for ImageTransparentColor.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraTextEditor_P_ImageTransparentColor") ]
		public System.Drawing.Color ImageTransparentColor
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
					this.ControlUIElement.DirtyChildElements( true );

					this.NotifyPropChange( PropertyID.ImageTransparentColor );
				}
			}
		}
		#endregion // ImageTransparentColor

		#region CheckedAppearance

		/// <summary>
		/// Provides access to the Appearance object used to display the UltraCheckEditor's widgets when checked.
		/// </summary>
		[ LocalizedDescription("LD_UltraCheckEditor_P_CheckedAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase CheckedAppearance 
		{
			get
			{
				return this.CheckEditor.CheckedAppearance;
			}
			set
			{
				this.CheckEditor.CheckedAppearance = value;
			}
		}

		#endregion // CheckedAppearance

		#region IndeterminateAppearance
		/// <summary>
		/// Provides access to the Appearance object used to display the UltraCheckEditor's widgets when indeterminate.
		/// </summary>
		[ LocalizedDescription("LD_UltraCheckEditor_P_IndeterminateAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase IndeterminateAppearance 
		{
			get
			{
				return this.CheckEditor.IndeterminateAppearance;
			}
			set
			{
				this.CheckEditor.IndeterminateAppearance = value;
			}
		}

		#endregion // IndeterminateAppearance

		#endregion // AppearanceLocalized

		#endregion // Props

		#region ResolveAppearance

		/// <summary>
		/// Helper function to resolve appearances.
		/// </summary>
		public void ResolveAppearance( ref AppearanceData appearance, 
									   ref AppearancePropFlags requestedProps )
		{			
			// The control's Appearance is merged first, and TextVAlign falls back to Middle only
			// when it was requested and nothing has set it; clearing its bit tells the caller it
			// is resolved. For example, with no Appearance and a request of TextVAlign |
			// ForeColor, TextVAlign becomes Middle and requestedProps is left as ForeColor.
			if ( this.HasAppearance )
				AppearanceData.MergeAppearance( ref appearance,
					this.Appearance.Data,
					ref requestedProps );

			if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
			}
		}

		#endregion // ResolveAppearance

		#region SubObjectPropChangeHandler

		/// <summary>
		/// Called when the sub object's property has been changed.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				// Cached so the same delegate instance is subscribed in Appearance and
				// unsubscribed in Dispose.
				if (this.subObjectPropChangedHandler == null)
				{
					this.subObjectPropChangedHandler = new
						SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
				}

				return this.subObjectPropChangedHandler;
			}
		}

		/// <summary>
		/// Called when the sub object's property has been changed.
		/// </summary>
		protected void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			// Changes are ignored until the control has been created.
			if (this.Created == false)
				return;

			CheckEditorPropertyIds propId;

			// Only changes whose source is the holder's root appearance are handled; any other
			// source returns without dirtying or notifying.
			if (this.HasAppearance &&
				propChangeInfo.Source == this.appearanceHolder.RootAppearance)
			{
				propId = CheckEditorPropertyIds.Appearance;

				this.ControlUIElement.DirtyChildElements();
			}
			else
				return;

			// The original change info is passed along with the Appearance id so listeners can see
			// which sub-property changed.
			this.NotifyPropChange( propId, propChangeInfo );
		}

		#endregion //SubObjectPropChangeHandler

		#region Check Event

		#region BeforeCheckStateChanged

        /// <summary>
        /// Fired before the CheckState changes.
        /// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_E_BeforeCheckStateChanged")]
		public event CheckEditor.BeforeCheckStateChangedHandler BeforeCheckStateChanged;

		#endregion // BeforeCheckStateChanged

		#region OnCheckStateChanged

		private void OnBeforeCheckStateChanged( object sender, System.ComponentModel.CancelEventArgs e )
		{
			// Re-raised with this control as sender; the same CancelEventArgs is passed on, so a
			// subscriber setting Cancel reaches the state editor that raised it.
			if ( null != this.BeforeCheckStateChanged )
				this.BeforeCheckStateChanged( this, e );
		}

		#endregion // OnCheckStateChanged

		#endregion // Check Event

		#region AfterCheckStateChanged

		/// <summary>
		/// Fired after the CheckState has changed.
		/// </summary>
		[LocalizedDescription("LD_UltraCheckEditor_E_AfterCheckStateChanged")]
		public event CheckEditor.AfterCheckStateChangedHandler AfterCheckStateChanged;

		private void OnAfterCheckStateChanged( object sender, EventArgs e )
		{
			// Re-raised with this control as sender instead of the inner state editor.
			if ( null != this.AfterCheckStateChanged )
				this.AfterCheckStateChanged( this, e );
		}

		#endregion // AfterCheckStateChanged

		#region Reset/ShouldSerialize Methods 

		#region ShouldSerialize

		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public bool ShouldSerializeCheckState()
		{
			// CheckState is written by the designer only when it differs from Unchecked.
			return this.CheckState != DEFAULT_CHECK_STATE;
		}

		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public bool ShouldSerializeCheckAlign()
		{
			return this.CheckAlign != DEFAULT_CHECK_ALIGN;
		}

		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public bool ShouldSerializeStyle()
		{
			return this.Style != DEFAULT_STYLE;
		}

		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public bool ShouldSerializeAppearance() 
		{ 
			// Serialized only when a holder exists with an appearance and the holder itself
			// reports something worth saving.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize(); 
		}

		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public bool ShouldSerializeHotTrackingAppearance()
		{ 
			// The state editor owns the hot-tracking appearance, so it also decides whether it is
			// serialized.
			return this.CheckEditor.ShouldSerializeHotTrackingAppearance();
		}

		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public bool ShouldSerializeCheckedAppearance()
		{ 
			return this.CheckEditor.ShouldSerializeCheckedAppearance();
		}

		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public bool ShouldSerializeIndeterminateAppearance()
		{
			return this.CheckEditor.ShouldSerializeIndeterminateAppearance();
		}

		#endregion // ShouldSerialize

		#region Reset
        /// <summary>
        /// Resets the CheckState property to its default value
        /// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public void ResetCheckState()
		{
			// Reset goes through the CheckState property, so the state editor's state changes and
			// the elements are dirtied as in a normal assignment.
			this.CheckState = DEFAULT_CHECK_STATE;
		}

		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public void ResetCheckAlign()
		{
			this.CheckAlign = DEFAULT_CHECK_ALIGN;
		}

		/// <summary>
		/// Any color other than Color.Transparent is written out by the designer.
		/// </summary>
		protected bool ShouldSerializeImageTransparentColor()
		{
			return this.imageTransparentColor != Color.Transparent;
		}

		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public void ResetImageTransparentColor()
		{
			// This writes the field directly rather than through the ImageTransparentColor
			// property, then dirties the child elements.
			this.imageTransparentColor = Color.Transparent;
			this.ControlUIElement.DirtyChildElements();
		}

        /// <summary>
        /// Resets the Checked property to its default value
        /// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public void ResetChecked()
		{
			// DEFAULT_CHECKED is false, so this goes through the Checked setter and sets
			// CheckState to Unchecked.
			this.Checked = DEFAULT_CHECKED;
		}

		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public void ResetStyle()
		{
			this.Style = DEFAULT_STYLE;
		}

		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public void ResetThreeState()
		{
			this.ThreeState = DEFAULT_THREE_STATE;
		}

        /// <summary>
        /// Resets the Appearance property to its default value
        /// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public void ResetAppearance() 
		{ 
			// Does nothing when no appearance is set; otherwise it clears the holder, raises the
			// Appearance notification and invalidates so the control repaints.
			if (this.HasAppearance)
			{ 
				this.appearanceHolder.Reset(); 
				this.NotifyPropChange( CheckEditorPropertyIds.Appearance );
				this.Invalidate();
			}
		}

		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public void ResetCheckedAppearance()
		{ 
			this.CheckEditor.ResetCheckedAppearance();
		}

		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public void ResetHotTrackingAppearance()
		{ 
			this.CheckEditor.ResetHotTrackingAppearance();
		}

		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public void ResetIndeterminateAppearance()
		{ 
			this.CheckEditor.ResetIndeterminateAppearance();
		}
		#endregion // Reset

		#endregion // Reset/ShouldSerialize Methods

		protected override bool IsInputKey(Keys keyData)
		{
			// The state editor decides which keys this control handles itself instead of leaving
			// them to the form's key preprocessing.
			return this.CheckEditor.IsInputKey( keyData );
		}

		#region Design Time Attributes

		/// <summary>
		/// About dialog
		/// </summary>
		[ LocalizedCategory("LC_Design") ]
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		[ Editor( typeof( AboutDialogEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ ParenthesizePropertyName( true ) ]
		[ LocalizedDescription("LD_UltraCheckEditor_P_About") ]
		[ DesignOnly(true) ]
		public object About
		{
			// Always null; the value only serves as the anchor for the AboutDialogEditor in the
			// property grid at design time.
			get { return null; }
		}

		#endregion // Design Time Attributes

		#region IUltraLicensedComponent Implementation

		UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				// Null when the validated license was not an UltraLicense.
				return this.license;
			}
		}

		#endregion // IUltraLicensedComponent Implementation

		#region Overridden base class members

		protected override void OnKeyUp( KeyEventArgs e )
		{
			base.OnKeyUp( e );

			// After base raises KeyUp, keys the state editor counts as input keys are also passed
			// on through OwnerInfo.RaiseKeyUp.
			if ( this.CheckEditor.IsInputKey( e.KeyData ) )
				this.OwnerInfo.RaiseKeyUp( e );
		}

		/// <summary>
		/// Gets / Sets the color for text and graphics within this control.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public override System.Drawing.Color ForeColor
		{
			// ForeColor, Font and BackgroundImage keep the base behavior; these overrides exist
			// only to hide them from the property grid and from IntelliSense.
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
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

		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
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

		#endregion // Overridden base class members

		#region DefaultSize
		/// <summary>
		/// Returns the default size of the control
		/// </summary>
		protected override Size DefaultSize
		{
			get
			{
				// The default size is 112 pixels wide and 16 pixels high.
				return new Size(112, 16);
			}
		}
		#endregion DefaultSize
	}
}
