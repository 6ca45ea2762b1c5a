/*
 * Edits and renders Color values through an embeddable element, using a hidden, borderless text
 * box that is placed on the edited control during edit mode and shows the color's name. Typed text
 * is turned back into a Color by ColorFromString on key up, on leave and on exit from edit mode.
 * Value and Color share one backing field, and Value throws outside edit mode, so changing Color
 * also needs edit mode. The text box and the tabbed color picker are created lazily and disposed
 * together in OnDispose. The three tab appearance holders are also created lazily and report
 * changes under one property id.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public class ColorPickerEditor : EmbeddableEditorBase, IEmbeddableTextBoxListener
	{
		#region Private Variables

		/// <summary>
		/// Fixed baseline that the ShouldSerialize and Reset methods compare against; DefaultColor
		/// can change, but this cannot.
		/// </summary>
		private readonly Color defaultDefaultColor = SystemColors.Control;
		/// <summary>
		/// Substituted when Value is set to DBNull or the text box is empty on key up or leave.
		/// </summary>
		private Color defaultColor = SystemColors.Control;
		/// <summary>
		/// Backing store shared by Value and Color; set directly when edit mode starts and
		/// otherwise through the Value setter.
		/// </summary>
		private Color currentColor = SystemColors.Control;

		/// <summary>
		/// Subscribers of TextChanged, invoked from the text box's own TextChanged handler.
		/// </summary>
		private System.EventHandler textChanged;

		private TabbedColorPicker tabbedColorPicker = null;

		private EmbeddableTextBox textBox = null;

		// Appearances of the individual tabs of the color picker.
		// 
		private AppearanceHolder systemColorTabAppearance = null;
		private AppearanceHolder webColorTabAppearance = null;
		private AppearanceHolder customColorTabAppearance = null;

		private MouseEventHandler textBoxMouseDownEventHandlerDelegate = null;
		private EventHandler textBoxTextChangedEventHandlerDelegate = null;
		
		#endregion // Private Variables

		#region Public Events
		
		public event EventHandler TextChanged
		{
			add { this.textChanged += value; }
			remove { this.textChanged -= value; }
		}

		#endregion // Public Events

		#region Constructor

		public ColorPickerEditor() : base()
		{
		}

		public ColorPickerEditor(EmbeddableEditorOwnerBase defaultOwner)
			: base(defaultOwner)
		{
		}

		#endregion Constructor

		#region Base Overrides

		/// <summary>
		/// The text box is only detached and hidden, not disposed, so the same instance serves the
		/// next edit session.
		/// </summary>
		protected override void OnAfterExitEditMode()
		{
			this.TextBox.Parent = null;

			this.TextBox.Visible	= false;
			base.OnAfterExitEditMode();
		}

		protected override void OnAfterEnterEditMode()
		{
			// Nothing to set up when the owner is in design mode.
			//
			if ( ! ElementBeingEdited.Owner.DesignMode )
			{
				// Hosts the text box on the control that owns the edited element, before
				// Initialize binds it to that element.
				this.TextBox.Parent = ElementBeingEdited.Control;

				EmbeddableTextBox embeddableTextBox = this.TextBox;

				embeddableTextBox.Initialize(ElementBeingEdited);

				embeddableTextBox.AutoSize		= true;

				// Written to the field rather than through Value, so entering edit mode raises no
				// value-changed event.
				this.currentColor = ((EmbeddableColorPickerUIElement) ElementBeingEdited).GetCurrentColor( true );

				// Display the color name instead of the color itself.
				// 
				embeddableTextBox.Text = ((EmbeddableColorPickerUIElement)ElementBeingEdited).GetColorName(((EmbeddableColorPickerUIElement)ElementBeingEdited).GetCurrentColor());
			}

			base.OnAfterEnterEditMode();
		}

		protected override void OnBeforeExitEditMode(ref bool cancel, bool forceExit, bool applyChanges)
		{
			if (!cancel)
			{	
				// Unparsable text keeps the current Color, because ColorFromString returns its
				// second argument on failure.
				this.Value = this.ColorFromString(this.TextBox.Text, this.Color);	
				
				// Marks the element's children dirty so they are rebuilt for the new color.
				ElementBeingEdited.DirtyChildElements();					
			}	

			base.OnBeforeExitEditMode(ref cancel, forceExit, applyChanges);
		}

		/// <summary>
		/// Parses on every key release, so the value follows the typed text; unlike OnKeyUp, empty
		/// text keeps the current color here rather than DefaultColor.
		/// </summary>
		protected override void OnOwnerKeyUp( object sender, KeyEventArgs e )
		{
			Color textColor = this.ColorFromString(this.TextBox.Text, this.Color);

			// Comparing first avoids raising value-changed and repainting for keys that leave the
			// color unchanged.
			if (!(textColor.Equals(this.Value)))
			{
				this.Value = textColor;
				ElementBeingEdited.DirtyChildElements();					
			}

			base.OnOwnerKeyUp(sender, e);
		}

		/// <summary>
		/// Releases the lazily created picker and text box and drops the appearance holders, so a
		/// later access would create new ones.
		/// </summary>
		protected override void OnDispose()
		{
			if (this.tabbedColorPicker != null)
			{
				this.tabbedColorPicker.Dispose();
				this.tabbedColorPicker = null;
			}

			if (this.textBox != null)
			{
				this.textBox.Dispose();
				this.textBox = null;
			}

			this.systemColorTabAppearance = null;
			this.webColorTabAppearance = null;
			this.customColorTabAppearance = null;

			base.OnDispose();
		}

		/// <summary>
		/// Accepts Color itself or any type whose TypeConverter can convert to Color; a null type
		/// gives false.
		/// </summary>
		public override bool CanEditType( Type type )
		{
			if ( null != type )
			{
				if ( typeof( Color ) == type )
					return true;

				TypeConverter converter = TypeDescriptor.GetConverter( type );
				if ( null != converter && converter.CanConvertTo( typeof( Color ) ) )
					return true;
			}

			return false;
		}

		public override bool CanFocus
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Uses the same acceptance rule as CanEditType.
		/// </summary>
		public override bool CanRenderType( Type type )
		{
			if ( null != type )
			{
				if ( typeof( Color ) == type )
					return true;

				TypeConverter converter = TypeDescriptor.GetConverter( type );
				if ( null != converter && converter.CanConvertTo( typeof( Color ) ) )
					return true;
			}

			return false;
		}

		public override bool Focus( )
		{
			return false;
		}

		public override bool Focused
		{
			get
			{
				return true;
			}
		}

		#endregion Base Overrides

		#region Public Properties

		/// <summary>
		/// Forwarded to the tabbed picker, which is created on first access.
		/// </summary>
		public CustomColor [ ] CustomColors
		{
			get
			{
				return TabbedColorPicker.CustomColors;
			}
			set
			{
				TabbedColorPicker.CustomColors = value;
			}
		}

		#endregion Public Properties

		#region Methods

		public override Type GetEmbeddableElementType()
		{
			return typeof(EmbeddableColorPickerUIElement);
		}

		/// <summary>
		/// Reuses previousElement when it is the element in edit mode, or when its type is exactly
		/// EmbeddableColorPickerUIElement under the same parent. Otherwise a new element is built.
		/// </summary>
		public override EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement )
		{
			EmbeddableColorPickerUIElement element = null;

			// The exact type match means subclasses are not reused by the same-parent rule.
			if ( null != previousElement && previousElement.GetType( ) == typeof( EmbeddableColorPickerUIElement ) )
				element = previousElement as EmbeddableColorPickerUIElement;

			// Always reuse the element that is in edit mode.
			//
			if ( null != previousElement && this.ElementBeingEdited == previousElement )
			{
				previousElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
				return previousElement as EmbeddableColorPickerUIElement;
			}

			if ( null != element && element.Parent == parentElement )
			{
				element.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
				return element;
			}

			return new EmbeddableColorPickerUIElement( parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
		}

		/// <summary>
		/// While editing, the size comes from the element's minimum size. Otherwise it is a fixed
		/// 65 wide and 0 high, and every parameter is ignored.
		/// </summary>
		public override Size GetSize( EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool includeBorders )
		{
			if ( null != this.ElementBeingEdited )
				return ((EmbeddableColorPickerUIElement)this.ElementBeingEdited).GetMinimumSize( );

			return new Size( 65, 0 );
		}

		/// <summary>
		/// In edit mode the editor claims every key value except plain Tab. Shift+Tab carries a
		/// modifier bit, so it differs from Keys.Tab and is claimed too.
		/// </summary>
		public override bool IsInputKey( Keys keyData )
		{
			if ( this.IsInEditMode && Keys.Tab != keyData )
				return true;

			return false;
		}

		/// <summary>
		/// Throws outside edit mode; inside it, any text counts as valid because unparsable text
		/// falls back to the current color.
		/// </summary>
		public override bool IsValid
		{
			get
			{
				if ( !this.IsInEditMode )
					throw new NotSupportedException( SR.GetString( "LE_NotSupportedException_5" ) );

				return true;
			}
		}

		/// <summary>
		/// Both accessors throw NotSupportedException outside edit mode.
		/// </summary>
		public override object Value
		{
			get
			{
				if ( !this.IsInEditMode )
					throw new NotSupportedException( SR.GetString( "LE_NotSupportedException_5" ) );

				return this.currentColor;
			}
			set
			{
				if ( !this.IsInEditMode )
					throw new NotSupportedException( SR.GetString( "LE_NotSupportedException_5" ) );

				// DBNull maps to DefaultColor. A null value or any non-Color value makes the
				// unboxing cast throw.
				if ( value == DBNull.Value )
					this.currentColor = this.defaultColor;
				else
					this.currentColor = (Color)value;

				// Raised on every set, even when the color is unchanged; the Color setter and the
				// key handlers compare first to avoid that.
				this.RaiseValueChangedEvent( );
			}
		}

		/// <summary>
		/// Comes from Color.Name, not from the text box. An unnamed color such as FromArgb(16, 32,
		/// 48) gives its ARGB in hex, "ff102030".
		/// </summary>
		public override string CurrentEditText
		{
			get
			{
				return this.Color.Name;
			}
		}

		#endregion Methods

		#region Apperance

		#region SystemColorTabAppearance

		/// <summary>
		/// The getter creates the holder on first use and subscribes it to SubObjectPropChanged, so
		/// reading the property alone allocates it.
		/// </summary>
		public AppearanceBase SystemColorTabAppearance
		{
			get
			{
				if ( null == this.systemColorTabAppearance )
				{
					this.systemColorTabAppearance = new AppearanceHolder( );
					this.systemColorTabAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.systemColorTabAppearance.Appearance;
			}

			set
			{
				// Assigns when no holder exists, the holder has no appearance yet, or the value
				// differs; assigning the same appearance again sends no notification.
				if ( null == this.systemColorTabAppearance 
					|| false == this.systemColorTabAppearance.HasAppearance 
					|| value != this.systemColorTabAppearance.Appearance )
				{
					if ( null == this.systemColorTabAppearance )
					{
						this.systemColorTabAppearance = new AppearanceHolder( );
						this.systemColorTabAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.systemColorTabAppearance.Appearance = value; 
					this.NotifyPropChange( ColorPickerEditorPropertyIds.Appearance );
				}
			}
		}

		#endregion // SystemColorTabAppearance

		#region WebColorTabAppearance

		/// <summary>
		/// Same lazy-holder pattern as SystemColorTabAppearance, for the web color tab, and
		/// notifying under the same Appearance id.
		/// </summary>
		public AppearanceBase WebColorTabAppearance
		{
			get
			{
				if ( null == this.webColorTabAppearance )
				{
					this.webColorTabAppearance = new AppearanceHolder( );
					this.webColorTabAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.webColorTabAppearance.Appearance;
			}

			set
			{
				if ( null == this.webColorTabAppearance 
					|| false == this.webColorTabAppearance.HasAppearance 
					|| value != this.webColorTabAppearance.Appearance )
				{
					if ( null == this.webColorTabAppearance )
					{
						this.webColorTabAppearance = new AppearanceHolder( );
						this.webColorTabAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.webColorTabAppearance.Appearance = value; 
					this.NotifyPropChange( ColorPickerEditorPropertyIds.Appearance );
				}
			}
		}

		#endregion // WebColorTabAppearance

		#region CustomColorTabAppearance

		/// <summary>
		/// Same lazy-holder pattern again, for the custom color tab.
		/// </summary>
		public AppearanceBase CustomColorTabAppearance
		{
			get
			{
				if ( null == this.customColorTabAppearance )
				{
					this.customColorTabAppearance = new AppearanceHolder( );
					this.customColorTabAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.customColorTabAppearance.Appearance;
			}

			set
			{
				if ( null == this.customColorTabAppearance 
					|| false == this.customColorTabAppearance.HasAppearance 
					|| value != this.customColorTabAppearance.Appearance )
				{
					if ( null == this.customColorTabAppearance )
					{
						this.customColorTabAppearance = new AppearanceHolder( );
						this.customColorTabAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.customColorTabAppearance.Appearance = value; 
					this.NotifyPropChange( ColorPickerEditorPropertyIds.Appearance );
				}
			}
		}

		#endregion // CustomColorTabAppearance		

		#region HasSystemColorTabAppearance
		
		/// <summary>
		/// Answers false without creating a holder, unlike the SystemColorTabAppearance getter.
		/// </summary>
		public bool HasSystemColorTabAppearance
		{
			get
			{
				return null != this.systemColorTabAppearance && this.systemColorTabAppearance.HasAppearance;
			}
		}
		
		#endregion // HasSystemColorTabAppearance		

		#region HasWebColorTabAppearance
		
		public bool HasWebColorTabAppearance
		{
			get
			{
				return null != this.webColorTabAppearance && this.webColorTabAppearance.HasAppearance;
			}
		}
		
		#endregion // HasWebColorTabAppearance		

		#region HasCustomColorTabAppearance
		
		public bool HasCustomColorTabAppearance
		{
			get
			{
				return null != this.customColorTabAppearance && this.customColorTabAppearance.HasAppearance;
			}
		}
		
		#endregion // HasCustomColorTabAppearance		

		#region ShouldSerialize/Reset Methods

		#region ShouldSerializeDefaultColor
		
		/// <summary>
		/// Compares against the fixed SystemColors.Control baseline captured at construction, not
		/// against any earlier DefaultColor.
		/// </summary>
		public bool ShouldSerializeDefaultColor()
		{
			return (!(this.defaultDefaultColor.Equals ( this.DefaultColor ) ) );
		}
		
		#endregion // ShouldSerializeDefaultColor

		#region ShouldSerializeColor

		/// <summary>
		/// Compares Color with the fixed baseline, not with DefaultColor, so a color equal to a
		/// changed DefaultColor is still serialized.
		/// </summary>
		public bool ShouldSerializeColor()
		{
			return (!(this.defaultDefaultColor.Equals ( this.Color ) ) );
		}

		#endregion ShouldSerializeColor

		#region ResetDefaultColor

		[EditorBrowsable(EditorBrowsableState.Never)]		
		public void ResetDefaultColor()
		{
			// Writes the field directly, so no notification is raised and the current color is
			// left unchanged.
			this.DefaultColor = this.defaultDefaultColor;
		}

		#endregion ResetDefaultColor

		#region ResetColor

		/// <summary>
		/// Goes through the Color setter, so outside edit mode it throws whenever Color differs
		/// from the baseline.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]		
		public void ResetColor()
		{
			this.Color = this.defaultDefaultColor;
			if (this.ElementBeingEdited != null)
			{
				this.ElementBeingEdited.DirtyChildElements();
			}
		}

		#endregion ResetColor

		#region ShouldSerializeSystemColorTabAppearance
		
		public bool ShouldSerializeSystemColorTabAppearance()
		{
			return this.HasSystemColorTabAppearance && this.systemColorTabAppearance.ShouldSerialize( );
		}
		
		#endregion // ShouldSerializeSystemColorTabAppearance		

		#region ShouldSerializeWebColorTabAppearance
		
		public bool ShouldSerializeWebColorTabAppearance()
		{
			return this.HasWebColorTabAppearance && this.webColorTabAppearance.ShouldSerialize( );
		}
		
		#endregion // ShouldSerializeWebColorTabAppearance		

		#region ShouldSerializeCustomColorTabAppearance
		
		public bool ShouldSerializeCustomColorTabAppearance()
		{
			return this.HasCustomColorTabAppearance && this.customColorTabAppearance.ShouldSerialize( );
		}
		
		#endregion // ShouldSerializeCustomColorTabAppearance		

		#region ResetSystemColorTabAppearance

		/// <summary>
		/// Acts only when a holder with an appearance exists, so resetting an unused tab creates
		/// nothing and sends no notification.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetSystemColorTabAppearance( )
		{
			if ( this.HasSystemColorTabAppearance )
			{
				this.systemColorTabAppearance.Reset( );				
				this.NotifyPropChange( ColorPickerEditorPropertyIds.Appearance );
			}
		}

		#endregion // ResetSystemColorTabAppearance

		#region ResetWebColorTabAppearance

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetWebColorTabAppearance( )
		{
			if ( this.HasWebColorTabAppearance )
			{
				this.webColorTabAppearance.Reset( );				
				this.NotifyPropChange( ColorPickerEditorPropertyIds.Appearance );
			}
		}

		#endregion // ResetWebColorTabAppearance

		#region ResetCustomColorTabAppearance

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetCustomColorTabAppearance( )
		{
			if ( this.HasCustomColorTabAppearance )
			{
				this.customColorTabAppearance.Reset( );				
				this.NotifyPropChange( ColorPickerEditorPropertyIds.Appearance );
			}
		}

		#endregion // ResetCustomColorTabAppearance		

		#endregion ShouldSerialize/Reset Methods

		#region Color

		/// <summary>
		/// The getter needs no edit mode. The setter skips Value when the color is equal, so there
		/// is no event and no edit-mode check; a different color outside edit mode throws through
		/// Value.
		/// </summary>
		public Color Color
		{
			get
			{
				return this.currentColor;
			}
			set
			{
				if ( this.currentColor != value )
					this.Value = value;
			}
		}
			
		#endregion Color

		#region DefaultColor
		
		/// <summary>
		/// A plain field: changing it raises no notification and does not alter the current color.
		/// </summary>
		public Color DefaultColor
		{
			get
			{
				return this.defaultColor;
			}
			set
			{
				this.defaultColor = value;
			}
		}
		
		#endregion DefaultColor

		#region ResolveAppearance

		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
		}

		#endregion // ResolveAppearance

		#endregion Apperance

		#region TabbedColorPicker

		/// <summary>
		/// Created on first access; the picker's MouseUpOnColor is hooked at that point.
		/// </summary>
		internal TabbedColorPicker TabbedColorPicker
		{
			get
			{
				if( this.tabbedColorPicker == null )
				{
					this.tabbedColorPicker = new TabbedColorPicker( );
					
					this.tabbedColorPicker.MouseUpOnColor += new MouseEventHandler( OnMouseUpOnColor );
				}

				return this.tabbedColorPicker;
			}
		}

		private void OnMouseUpOnColor( object sender, MouseEventArgs e )
		{
			// Ignored when nothing is being edited or for any button but the left one, so only a
			// left-button release on a color closes the drop-down.
			if ( null != this.ElementBeingEdited && MouseButtons.Left == e.Button )
				DropDownManager.CloseDropDown( this.ElementBeingEdited.Control );
		}

		#endregion TabbedColorPicker

		#region TextBox

		/// <summary>
		/// Created once, hidden and borderless, with its MouseDown and TextChanged handlers
		/// attached at creation; edit mode later parents and shows it.
		/// </summary>
		internal EmbeddableTextBox TextBox
		{
			get
			{
				if (this.textBox == null)
				{
					this.textBox = new EmbeddableTextBox();
					this.textBox.MouseDown += this.TextBoxMouseDownEventHandler;

					this.textBox.TextChanged += this.TextBoxTextChangedEventHandler;

					this.textBox.Visible = false;

					this.textBox.BorderStyle = BorderStyle.None;
				}

				return this.textBox;
			}
		}

		#endregion TextBox

		#region RefreshEditText

		/// <summary>
		/// Updates the text displayed in the color picker text field.
		/// </summary>
		public void RefreshEditText()
		{
			if (this.ElementBeingEdited != null)
			{
				EmbeddableColorPickerUIElement element = (EmbeddableColorPickerUIElement)this.ElementBeingEdited;

				// Use the current cell color because the back color doesn't
				// get calculated until the element is drawn.
				//
				this.TextBox.Text = element.GetColorName(element.GetCurrentColor());
			}
		}
		#endregion // RefreshEditText

		#region Event Handlers

		private MouseEventHandler TextBoxMouseDownEventHandler
		{
			get
			{
				if( null == this.textBoxMouseDownEventHandlerDelegate )
					this.textBoxMouseDownEventHandlerDelegate = new MouseEventHandler( this.OnTextBoxMouseDown );

				return this.textBoxMouseDownEventHandlerDelegate;
			}
		}

		private EventHandler TextBoxTextChangedEventHandler
		{
			get
			{
				if( null == this.textBoxTextChangedEventHandlerDelegate )
					this.textBoxTextChangedEventHandlerDelegate = new EventHandler( this.OnTextBoxTextChanged );

				return this.textBoxTextChangedEventHandlerDelegate;
			}
		}

		/// <summary>
		/// Text box presses are reported as a mouse-down on the edited element.
		/// </summary>
		private void OnTextBoxMouseDown(object sender, MouseEventArgs e)
		{
			this.ElementBeingEdited.RaiseMouseDownEvent( this.ElementBeingEdited, e, true );
		}

		/// <summary>
		/// Raised with the editor as sender, not the text box.
		/// </summary>
		private void OnTextBoxTextChanged( object sender, EventArgs e )
		{
			// Fire the text changed event,
			if( this.textChanged != null )
				this.textChanged( this, new EventArgs() );
		}

		#endregion // Event Handlers

		#region TextBox Public Methods

		#region OnKeyUp - TextBox Public

		/// <summary>
		/// Parses first and then overrides empty text with DefaultColor, because ColorFromString
		/// alone would keep the current Color.
		/// </summary>
		public void OnKeyUp(KeyEventArgs e)
		{
			Color textColor = this.ColorFromString( this.TextBox.Text, this.Color);

			if (this.TextBox.Text == string.Empty)
				textColor = this.DefaultColor;

			if (!(textColor.Equals(this.Value)))
			{
				this.Value = textColor;
				ElementBeingEdited.DirtyChildElements();					
			}
		}

		#endregion // OnKeyUp - TextBox Public

		#region OnKeyDown - TextBox Public

		public void OnKeyDown(KeyEventArgs e)
		{
		}

		#endregion // OnKeyDown - TextBox Public

		#endregion // TextBox Public Methods

		#region IEmbeddableTextBoxListener Members

		void IEmbeddableTextBoxListener.OnTextChanged()
		{
		}

		/// <summary>
		/// Commits the typed text through the Color setter. It then rewrites the text box with the
		/// element's color name, so invalid or partial text is replaced by the resolved name.
		/// </summary>
		void IEmbeddableTextBoxListener.OnLeave()
		{
			// Empty text falls back to the default color.
			Color textColor = this.DefaultColor;
			if (this.TextBox.Text != String.Empty)
				textColor = this.ColorFromString(this.TextBox.Text, this.Color);

			// Skipping equal colors keeps the Color setter from being reached without a change.
			if (!(textColor.Equals(this.Color)))
				this.Color = textColor;

			this.RefreshEditText();
			
			if ( null != this.ElementBeingEdited )
				this.ElementBeingEdited.DirtyChildElements();
		}

		#endregion

		#region Color Parsing

		/// <summary>
		/// Empty text returns original. Text made only of hex digits takes the HTML path, and
		/// anything else goes to the Color TypeConverter. Any exception on the way yields original,
		/// e.g. odd-length "123" overruns the index in ConvertHtmlToColor and falls back.
		/// </summary>
		public Color ColorFromString(string text, Color original)
		{
			Color newColor = original;

			try
			{
				if (text == string.Empty)
					return original;
				
				// Check to see if it's an HTML color.
				//
				if (IsHtmlColor(text))
				{
					newColor = this.ConvertHtmlToColor(text);
					return newColor;
				}

				TypeConverter cc = TypeDescriptor.GetConverter(typeof(Color));
			
				newColor = (Color)cc.ConvertFromString(text);
			}
			catch 
			{
				newColor = original;
			}
			return newColor;
		}

		#region IsHtmlColor

		/// <summary>
		/// Uri.IsHexDigit accepts 0-9, a-f and A-F. Empty text also passes because the loop never
		/// runs; ColorFromString returns early on empty text before this check.
		/// </summary>
		internal bool IsHtmlColor( string text )
		{
			for ( int i=0; i<text.Length; i++ )
			{
				if ( false == Uri.IsHexDigit( text[i] ) )
					return false;
			}

			return true;
		}

		#endregion // IsHtmlColor

		#region ConvertHtmlToColor

		/// <summary>
		/// Each character pair fills one slot, and unfilled slots stay 255. "102030" gives
		/// FromArgb(16, 32, 48). "80102030" gives FromArgb(128, 16, 32, 48), alpha first. "80"
		/// gives FromArgb(128, 255, 255). Ten or more characters overrun the four slots and throw.
		/// </summary>
		internal Color ConvertHtmlToColor(string colorHtml)
		{
			int[] rgba = new int[] { 255, 255, 255, 255 };

			for (int i = 0, j = 0; i < colorHtml.Length; i += 2, j++)
			{
				// The second character of the pair is the low nibble and the first is the high
				// one, so "2f" gives 15 + 2 * 16 = 47.
				rgba[j] = ParseHex(colorHtml[i + 1]) + ParseHex(colorHtml[i]) * 16;
			}

			if (colorHtml.Length == 8)
				return Color.FromArgb(rgba[0], rgba[1], rgba[2], rgba[3]);
			else
				return Color.FromArgb(rgba[0], rgba[1], rgba[2]);
		}

		/// <summary>
		/// Decimal digits come from int.Parse. Letters reach the switch only after that parse
		/// throws, e.g. 'c' becomes 'C' and returns 12, and any other character returns -1.
		/// </summary>
		private int ParseHex(char character)
		{
			char upperCharacter = Char.ToUpper(character);
			int value;
			try
			{
				value = int.Parse(upperCharacter.ToString());
			}
			catch
			{
				switch (upperCharacter)
				{
					case 'A':
						return 10;
					case 'B':
						return 11;
					case 'C':
						return 12;
					case 'D':
						return 13;
					case 'E':
						return 14;
					case 'F':
						return 15;
					default:
						return -1;
				}
			}

			return value;
		}
		#endregion // ConvertHtmlToColor

		#endregion Color Parsing
	}
}
