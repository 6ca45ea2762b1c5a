using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc 
{
	/// <summary>
	/// Provides extensibility hooks to <see cref="EmbeddableEditorBase"/> that are specific to UltraCalculatorDropDown control.
	/// </summary>
	public class CalcDropDownEditor : EmbeddableEditorBase, IEmbeddableTextBoxListener
	{
		#region Private Members

		//true if user pressed OK in the drop down
		private bool	closedThruOkPress		= false; 
		//MouseDown handler
		private MouseEventHandler	textBoxMouseDownEventHandler		= null;
		//KeyDown handler
		private KeyEventHandler		textBoxKeyDownEventHandler			= null;
		private EventHandler		textBoxTextChangedEventHandler		= null;
		//Reference to the drop down object
		private UltraCalculatorDropDown ultraCalculatorDropDown			= null;
		//Reference to TextBox to handle the editing of the value
		private EmbeddableTextBox		textBox							= null;
		//Display Value of the drop down
		private decimal displayValue				= 0;				

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Creates a new instance of the <see cref="CalcDropDownEditor"/> class.
		/// </summary>
		/// <param name="defaultOwner">The default owner of the editor.</param>
		/// <param name="control">The drop down control the editor belongs to.</param>
		public CalcDropDownEditor( EmbeddableEditorOwnerBase defaultOwner, UltraCalculatorDropDown control ) : base(defaultOwner)
		{
			this.ultraCalculatorDropDown = control;
		}

		/// <summary>
		/// Creates a new instance of the <see cref="CalcDropDownEditor"/> class.
		/// </summary>
		/// <param name="control">The drop down control the editor belongs to.</param>
		public  CalcDropDownEditor( UltraCalculatorDropDown control )
		{
			this.ultraCalculatorDropDown = control;
		}

		#endregion Constructor

		#region Overrides

		/// <summary>
		/// Called before exiting edit mode.
		/// </summary>
		/// <param name="cancel">Set to true to stay in edit mode.</param>
		/// <param name="forceExit">True if the exit cannot be cancelled.</param>
		/// <param name="applyChanges">True if the changes are to be applied.</param>
		protected override void OnBeforeExitEditMode(ref bool cancel, bool forceExit, bool applyChanges)
		{
			// Only a non-cancelled exit copies the display value back through Value, so the owner
			// sees the committed number; a cancelled exit leaves the owner's value untouched.
			if (!cancel)
			{
				this.Value = this.DisplayValue;
				// Child elements are dirtied so the cell repaints with the committed value rather
				// than the text shown during editing.
				this.ElementBeingEdited.DirtyChildElements();
			}

			base.OnBeforeExitEditMode(ref cancel, forceExit, applyChanges);
		}

		/// <summary>
		/// The editor takes the key downs of its owner (see <see cref="OnOwnerKeyDown"/>).
		/// </summary>
		protected override bool WantsOwnerKeyEvents
		{
			get { return true; }
		}

		/// <summary>
		/// Handles a key down on the owner.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The key event data.</param>
		protected override void OnOwnerKeyDown( Object sender, KeyEventArgs e )
		{
			//we need to forward digit key press and backspace to our internal calculator
			if ( this.IsDroppedDown)
			{
				//if 'Enter' key is pressed then consider it as the OK in the Calculator drop down
				if ( e.KeyData == Keys.Enter ||	(int)e.KeyData == 187 /* equals sign on keyboard */ )
				{ 
					// Enter and the key code 187 are passed to the calculator first, so the
					// pending operation is evaluated before its display value is read.
					this.UltraCalculatorDropDown.CalcDropDownHost.UltraCalculator.PushButtonForKey( e.KeyData );
                    
					//Close the drop down UI from the Calculator but don't forcefully close the drop down
					if ( this.UltraCalculatorDropDown.AutoCloseUpOnEquals )
					{
						// The flag is set even when the element is not a calculator element, so a
						// later close-up still reports an OK close.
						this.closedThruOkPress = true;
						EmbeddableCalcDropDownUIElement calcDropDownUIElement = this.ElementBeingEdited as EmbeddableCalcDropDownUIElement;
						if ( calcDropDownUIElement != null )
						{
							// The result is taken from the calculator's display, not from the text
							// box, because the text box is hidden while dropped down.
							this.Value = this.CalcDropDownHost.UltraCalculator.DisplayValue;
							calcDropDownUIElement.CloseDropDown();
						}
					}
				}
				else
				{
					// Every other key goes to the calculator while it is open; the text box does
					// not see it.
					this.UltraCalculatorDropDown.CalcDropDownHost.UltraCalculator.PushButtonForKey( e.KeyData );
				}
			}
			else
			{
				// F4 opens the calculator only while it is closed; while open, F4 is passed to the
				// calculator like any other key.
				if ( e.KeyData == Keys.F4 )
				{
					EmbeddableCalcDropDownUIElement calcDropDownUIElement = this.ElementBeingEdited as EmbeddableCalcDropDownUIElement;
					if ( calcDropDownUIElement != null )
					{
						calcDropDownUIElement.ResetAndDropDown();
					}
				}
			}
            
			// call the base since it may do something that the owner needs
			// 
			base.OnOwnerKeyDown(sender, e);
		}

		/// <summary>
		/// Called after exiting edit mode
		/// </summary>
		protected override void OnAfterExitEditMode()
		{
			// The shared text box is detached and hidden so it does not stay over a cell that is
			// no longer in edit mode.
			this.TextBox.Parent = null;
			this.TextBox.Visible = false;

			base.OnAfterExitEditMode ();
		}

		/// <summary>
		/// Called after entering edit mode
		/// </summary>
		protected override void OnAfterEnterEditMode()
		{
            // In design mode no text box is attached and the display value is not read from the
            // owner.
            if (!this.ElementBeingEdited.Owner.DesignMode)
            {
			    // The text box is parented to the control hosting the edited element, so it
			    // appears over that cell.
			    this.TextBox.Parent			= ((UIElement)this.ElementBeingEdited).Control;

			    EmbeddableTextBox TextBox = this.TextBox;
			    TextBox.Initialize(this.ElementBeingEdited);
			    TextBox.AutoSize = true;

			    // The owner's value is read as a decimal and shown as text; the cast requires the
			    // edited element to be an EmbeddableCalcDropDownUIElement.
			    this.displayValue			= ((EmbeddableCalcDropDownUIElement)this.ElementBeingEdited).ReadOwnerDecimal(true);
			    TextBox.Text				= this.displayValue.ToString();
            }

			base.OnAfterEnterEditMode();
		}

		/// <summary>
		/// Checks whether a datatype can be edited
		/// </summary>
		/// <param name="type">The type to check.</param>
		/// <returns>True if the type can be edited.</returns>
		public override bool CanEditType(System.Type type)
		{
			if ( type != null )
			{
				if (typeof(decimal) == type ||
					typeof(int) == type ||
					typeof(long) == type ||
					typeof(float) == type ||
					typeof(double) == type ||
					typeof(string) == type )
				{
					return true;
				}
				else
				{
					// Any other type qualifies only if its TypeConverter can convert to decimal,
					// because the editor stores its value as a decimal.
					TypeConverter converter	= TypeDescriptor.GetConverter(type);

					if (converter != null &&
						converter.CanConvertTo(typeof(decimal)))
					{
					
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Indicates whether the editor can get focus
		/// </summary>
		public override bool CanFocus {
			get {
				// The editor never takes focus itself; keys arrive through the text box and the
				// owner.
				return false;
			}
		}

		/// <summary>
		/// Determines whether the editor can render this type of value
		/// </summary>
		/// <param name="type">The type to check.</param>
		/// <returns>True if the type can be rendered.</returns>
		public override bool CanRenderType(System.Type type) 
		{
			if ( type != null )
			{
				if (typeof(decimal) == type ||
					typeof(int) == type ||
					typeof(long) == type ||
					typeof(float) == type ||
					typeof(double) == type ||
					typeof(string) == type )
				{
					return true;
				}
				else
				{
					TypeConverter converter	= TypeDescriptor.GetConverter(type);

					if (converter != null &&
						converter.CanConvertTo(typeof(decimal)))
					{
					
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Returns a true/false value indicating whether the edit function was successful in
		/// setting the focus to the primary edit element within the UIElement.
		/// </summary>
		/// <returns>Always false.</returns>
		public override bool Focus() 
		{
			return false;
		}

		/// <summary>
		/// Determines whether the editor has focus
		/// For combo editor the focus is set to the edit control and so 'true' is always returned
		/// </summary>
		public override bool Focused 
		{
			get {
				// This always reports true, because focus sits on the edit control and not on the
				// editor.
				return true;
			}
		}

		/// <summary>
		/// Returns an <see cref="Element"/> type that is required by the editor.
		/// </summary>
		/// <returns>System.Type</returns>
		public override System.Type GetEmbeddableElementType() 
		{
			return typeof(EmbeddableCalcDropDownUIElement);
        }
        
        /// <summary>
		/// Returns the element that is contained by a parent element.
		/// </summary>
		/// <param name="parentElement">Parent of the element</param>
		/// <param name="owner">Owner of the ui element</param>
		/// <param name="ownerContext">Owner Context of the element.</param>
		/// <param name="includeEditElements">Suggests whether the element should include editing elements</param>
		/// <param name="reserveSpaceForEditElements">Suggests whether the element should reserve space for editing elements, even if the element is not yet active.</param>
		/// <param name="drawOuterBorders">Determines whether embeddable element should draw its outer borders</param>
		/// <param name="isToolTip">Indicates whether the element will be used as a tooltip</param>
		/// <param name="previousElement">The instance of a UIElement that was previously used for this same context (if any)</param>
		/// <returns>EmbeddableUIElementBase</returns>
		public override EmbeddableUIElementBase GetEmbeddableElement(UIElement				parentElement,
																	 EmbeddableEditorOwnerBase owner,
																	 object					ownerContext,
																	 bool					includeEditElements,
																	 bool					reserveSpaceForEditElements, 
                                                                     bool					drawOuterBorders,
                                                                     bool					isToolTip,
																	 EmbeddableUIElementBase previousElement)
		{
			// try to reuse the previous element
			EmbeddableCalcDropDownUIElement calcUIElement = null;

			// An element is reused only if its type is exactly EmbeddableCalcDropDownUIElement; a
			// derived type gets a new element.
			if (previousElement != null && 
				previousElement.GetType() == typeof(EmbeddableCalcDropDownUIElement))
			{
				calcUIElement =  previousElement as EmbeddableCalcDropDownUIElement;
			}

			// The element in edit mode is returned without reinitializing, so the text box and
			// drop-down attached to it stay valid.
			if ( previousElement != null && this.ElementBeingEdited == previousElement )
			{
				return		previousElement as EmbeddableCalcDropDownUIElement;
			}
			else
			{
				// A previous element is reused only under the same parent; otherwise a new element
				// is created.
				if (calcUIElement != null && calcUIElement.Parent == parentElement)
				{
					previousElement.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
                
					return previousElement as EmbeddableCalcDropDownUIElement;
				}
				else
				{
					return new EmbeddableCalcDropDownUIElement(parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
				}
			}
		}

		/// <summary>
		/// Returns the size of the element.
		/// </summary>
		/// <param name="owner">Editor owner</param>
		/// <param name="ownerContext">Owner context. Provides context for the instance of this editor which is required by the <see cref="EmbeddableEditorOwnerBase.GetValue"/>
		/// and <see cref="EmbeddableEditorOwnerBase.SetValue"/> functions as well as default property retrieval from the owner</param>
		/// <param name="valueOnly">Suggests whether the sizing should be based solely on the value or whether other elements should be factored in</param>
		/// <param name="full">Suggests whether to use the value of the <see cref="EmbeddableEditorBase.MaxValue"/> to return the size</param>
		/// <param name="includeBorders">Suggests whether the size should include space for borders</param>
		/// <returns>An empty size.</returns>
		public override Size GetSize(EmbeddableEditorOwnerBase owner, 
									 object ownerContext,
									 bool valueOnly, 
									 bool full, 
									 bool includeBorders)
		{
			// The editor reports an empty size and takes no part in autosizing.
			return new Size(0, 0);
		}

		/// <summary>
		/// Determines if a given key sequence is an 'Input' key.  This method is called prior to routing any key down event to an editor
		/// and allows the editor to handles keys such as the enter key if necessary (arrow keys and tab key are handled automatically).
		/// </summary>
		/// <param name="keyData">The key to check.</param>
		/// <returns>True if the key is an input key.</returns>
		public override bool IsInputKey(Keys keyData) 
		{
			if (this.IsInEditMode)
			{
				// Only numeric keypad digits, operators and the decimal key are input keys, and
				// only in edit mode. Top-row digits and Enter go through the normal routing.
				if (keyData == Keys.NumPad0 	||
					keyData == Keys.NumPad1 	||
					keyData == Keys.NumPad2 	||
					keyData == Keys.NumPad3 	||
					keyData == Keys.NumPad4 	||
					keyData == Keys.NumPad5 	||
					keyData == Keys.NumPad6 	||
					keyData == Keys.NumPad7 	||
					keyData == Keys.NumPad8 	||
					keyData == Keys.NumPad9 	||
					keyData == Keys.Multiply 	||
					keyData == Keys.Divide 		||
					keyData == Keys.Add			||
					keyData == Keys.Subtract 	||
					keyData == Keys.Decimal)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns whether the value being edited is currently valid. This means that it is of the
		/// correct type and is between the min and max value (inclusive) if they are specified.
		/// </summary>
		public override bool IsValid
		{
			get
			{
				if (!this.IsInEditMode)
					throw new NotSupportedException(ResourceStrings.GetString("LE_V2_Exception_1"));
				
				return true;
			}
		}

		/// <summary>
		/// Return the <see cref="decimal"/> value in the calculator
		/// </summary>
		internal decimal DecimalValue
		{
			get
			{
				return this.displayValue;
			}
		}

		/// <summary>
		/// Gets or sets the value being edited. This value will be converted to the appropriate datatype when setting.
		/// </summary>
		public override object Value 
		{
			get 
			{
				if (!this.IsInEditMode)
					throw new NotSupportedException(ResourceStrings.GetString("LE_V2_Exception_1"));

				return this.ValueToDataValue(this.displayValue, this.ElementBeingEdited);
			}

			set 
			{
				if (!this.IsInEditMode)
					throw new NotSupportedException(ResourceStrings.GetString("LE_V2_Exception_1"));

				// DBNull becomes zero, because the editor holds a non-nullable decimal.
				if ( value == DBNull.Value )
				{
					this.displayValue = 0;
				}
				else
				{
					try
					{
						// A value that fails conversion is kept as the previous display value,
						// unless its text is empty, in which case it becomes zero.
						this.displayValue		=	Convert.ToDecimal(value);
					}
					catch
					{
						try
						{
							if( value.ToString() == String.Empty )
							{
								this.displayValue = 0;
							}
						}
						catch
						{
						}
					}

				}
				
				// The value-changed event is raised on every set, even when the value does not
				// change.
				this.RaiseValueChangedEvent();
			}
		}

		/// <summary>
		/// Returns the current edit text value or an empty string if no edit text currently exists.
		/// </summary>
		public override string CurrentEditText
		{
			get 
			{
				return "";
			}
		}

		#endregion Overrides

		#region Public Properties

		/// <summary>
		/// Returns Style of the drop down
		/// </summary>
		public CaclulatorDropDownStyle CaclulatorDropDownStyle
		{
			get
			{
				return this.UltraCalculatorDropDown.CaclulatorDropDownStyle;
			}
		}

		/// <summary>
		/// Gets or sets the display value
		/// </summary>
		public decimal DisplayValue
		{
			get
			{
				return this.displayValue;
			}
			set
			{
				// Assigning through Value only when the number differs avoids raising the
				// value-changed event for a repeated value.
				decimal newValue = Convert.ToDecimal( value );
				if ( this.displayValue != newValue )
				{
					this.Value = newValue;
				}
			}
		}

		#endregion Public Properties

		#region Internal Properties

		internal CalcDropDownHost CalcDropDownHost
		{
			get
			{
				return this.UltraCalculatorDropDown.CalcDropDownHost;
			}
			
		}

		internal UltraCalculatorDropDown UltraCalculatorDropDown
		{
			get
			{
				// Both exceptions make this property usable only in edit mode with a control
				// supplied; callers outside edit mode must not touch it.
				if ( this.IsInEditMode )
				{
					if (this.ultraCalculatorDropDown != null)
					{
						return this.ultraCalculatorDropDown;
					}
					else
					{
						throw new Exception ( ResourceStrings.GetString("LE_V2_Exception_12") );
					}
				}
				else
				{
					throw new Exception ( ResourceStrings.GetString("LE_V2_Exception_13") );
				}
				
			}
		}

		internal bool ClosedThruOkPress
		{
			get
			{
				return this.closedThruOkPress;
			}
			set
			{
				this.closedThruOkPress = value;
			}
		}

		internal EmbeddableTextBox TextBox
		{
			get
			{
				if ( this.textBox == null )
				{
					// The text box is created once, on first use, and its three handlers are
					// attached only then, so they are never added twice.
					this.textBox			= new EmbeddableTextBox();

					this.textBox.MouseDown		+= TextBoxMouseDownEventHandler;
					this.textBox.KeyDown		+= TextBoxKeyDownEventHandler;
					this.textBox.TextChanged	+= TextBoxTextChangedEventHandler;

					this.textBox.Visible		= false;
					this.textBox.BorderStyle	= BorderStyle.None;
				}
				return textBox;
			}
		}

		#endregion Internal Properties
	
		#region Event Handlers

		internal void HandleOkClick( object sender, EventArgs e )
		{
			// An OK click commits the calculator result before closing; HandleCloseClick closes
			// without committing.
			this.closedThruOkPress = true;
			EmbeddableCalcDropDownUIElement calcDropDownUIElement = this.ElementBeingEdited as EmbeddableCalcDropDownUIElement;

			if ( calcDropDownUIElement != null )
			{
				this.Value = this.CalcDropDownHost.UltraCalculator.DisplayValue;
				calcDropDownUIElement.CloseDropDown();
			}
		}

		internal void HandleCloseClick( object sender, EventArgs e )
		{
			this.closedThruOkPress = false;
			EmbeddableCalcDropDownUIElement calcDropDownUIElement = this.ElementBeingEdited as EmbeddableCalcDropDownUIElement;

			if ( calcDropDownUIElement != null )
			{
				calcDropDownUIElement.CloseDropDown();
			}
		}

		private MouseEventHandler TextBoxMouseDownEventHandler
		{
			get
			{
				if ( this.textBoxMouseDownEventHandler == null )
				{
					this.textBoxMouseDownEventHandler = new MouseEventHandler( this.TextBox_MouseDownHandler );
				}
				return textBoxMouseDownEventHandler;
			}
		}

		private EventHandler TextBoxTextChangedEventHandler
		{
			get
			{
				if ( this.textBoxTextChangedEventHandler == null )
				{
					this.textBoxTextChangedEventHandler = new EventHandler( this.TextBox_TextChangedHandler );
				}
				return textBoxTextChangedEventHandler;
			}
		}

		private KeyEventHandler TextBoxKeyDownEventHandler
		{
			get
			{
				if ( this.textBoxKeyDownEventHandler == null )
				{
					this.textBoxKeyDownEventHandler = new KeyEventHandler( this.TextBox_KeyDownHandler );
				}
				return textBoxKeyDownEventHandler;
			}
		}

		private void TextBox_MouseDownHandler( object sender, MouseEventArgs e )
		{
			// Mouse and key events on the text box are forwarded so the owner sees them as if they
			// came from the edited element.
			this.ElementBeingEdited.RaiseMouseDownEvent( this.ElementBeingEdited, e, true );
		}

		private void TextBox_KeyDownHandler( object sender, KeyEventArgs e )
		{
			this.ElementBeingEdited.Owner.RaiseKeyDown( e );
		}

		private void TextBox_TextChangedHandler( object sender, EventArgs e )
		{
			// Each text edit is copied to the drop-down control's Text; this needs edit mode,
			// since UltraCalculatorDropDown throws outside it.
			this.UltraCalculatorDropDown.Text = this.TextBox.Text;
		}
		#endregion Event Handlers

		#region IEmbeddableTextBoxListener

		#region OnKeyDown
		void IEmbeddableTextBoxListener.OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				// Enter in the text box commits the current display value and repaints, like a
				// non-cancelled edit exit.
				this.Value = this.DisplayValue;
				this.ElementBeingEdited.DirtyChildElements();
			}
		}
		#endregion OnKeyDown

		#region OnTextChanged
		void IEmbeddableTextBoxListener.OnTextChanged()
		{
		}
        #endregion OnTextChanged

        #region OnKeyUp

        /// <summary>
        /// Called when the textbox receives a KeyUp event
        /// </summary>
        /// <param name="e">The key event data.</param>
        public void OnKeyUp(KeyEventArgs e)
        {
        }

        #endregion OnKeyUp

        #region OnLeave
        void IEmbeddableTextBoxListener.OnLeave()
        {
        }
		#endregion OnLeave

		#endregion // IEmbeddableTextBoxListener

		#region DoDropDown
		/// <summary>
		/// Drops down the calculator.
		/// </summary>
		/// <returns>True if the calculator was dropped down.</returns>
		protected override bool DoDropDown()
		{
			// The flag is cleared on every drop-down, so only a later OK press or close-up sets it
			// again.
			this.closedThruOkPress = false;

			// RaiseBeforeDropDown returning true is taken as a cancel, and the drop-down is not
			// shown.
			if (!this.UltraCalculatorDropDown.RaiseBeforeDropDown())
			{	
				EmbeddableCalcDropDownUIElement uieCalcDrp = this.ElementBeingEdited as EmbeddableCalcDropDownUIElement;

				if ( uieCalcDrp != null )
				{
					// The typed text is committed before the calculator opens; unparsable text
					// keeps the previous value, and empty text becomes zero.
					this.Value = this.TextBox.Text;
					uieCalcDrp.DirtyChildElements(true);
					uieCalcDrp.ShowDropDown();
					this.TextBox.Hide();

					if ( this.CaclulatorDropDownStyle == CaclulatorDropDownStyle.KeepCurrentValue )
					{
						try
						{
							// In KeepCurrentValue style the text is replayed to the calculator one
							// character at a time, only if it parses as a decimal. For example,
							// "12.5" pushes "1", "2", "." and "5". Any parse or push failure is
							// ignored, and the calculator keeps its state.
							decimal.Parse( this.TextBox.Text );
							for ( int i = 0; i < this.TextBox.Text.Length; i++ )
							{
								this.CalcDropDownHost.UltraCalculator.PushButton(this.TextBox.Text[i].ToString());
							}
						}
						catch
						{
						}
					}

					this.UltraCalculatorDropDown.RaiseAfterDropDown();
					return true;
				}
			}

			return false;
		}
		#endregion DoDropDown

		#region DoCloseUp()
		/// <summary>
		/// Closes up the calculator.
		/// </summary>
		protected override void DoCloseUp()
		{
			EmbeddableCalcDropDownUIElement uieCalcDrp = this.ElementBeingEdited as EmbeddableCalcDropDownUIElement;

			if ( uieCalcDrp != null )
			{
				// Closing through this path counts as an OK close, and the text box is shown again
				// before the drop-down element closes.
				this.closedThruOkPress = true;
				this.TextBox.Show();
				uieCalcDrp.CloseDropDown();
				this.UltraCalculatorDropDown.RaiseAfterCloseUp();
			}
		}
		#endregion DoCloseUp

        #region SupportsDropDown
        /// <summary>
        /// This property returns a flag that lets us know whether the default implementation of the 
        /// DropDown and CloseUp methods should be called when those actions are performed against
        /// the owner or rather whether the derived editor wants to override implement its own 
        /// behavior. The base implemenation returns false so that the DoDropDown and DoCloseUp 
        /// methods are called. 
        /// </summary>
        public override bool SupportsDropDown
        {
            get
            {
                // Returning true makes the base call DoDropDown and DoCloseUp instead of its
                // default behavior.
                return true;
            }
        }
        #endregion SupportsDropDown
	}
}
