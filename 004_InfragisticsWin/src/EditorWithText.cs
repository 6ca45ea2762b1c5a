using System;
using System.ComponentModel ;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Imaging; // ImageFormat class.
using System.Globalization;
using System.ComponentModel.Design;
using System.Drawing;          // Point type.
using System.Security;
using Shared = Infragistics.Shared;
using System.Drawing.Drawing2D;
using System.Security.Permissions;


namespace Infragistics.Win
{
	#region EditorWithText Class

	/// <summary>
	/// Editor that displays and edits values as text using an embeddable text box.
	/// </summary>
	public class EditorWithText : EmbeddableEditorBase, IEmbeddableTextBoxListener
	{

        #region Private Constants
        internal const int DEFAULT_EMBEDDABLE_ELEMENT_WIDTH = 100;
        #endregion // Private Constants

        #region Private Vars
        private EmbeddableTextBox   embeddableTextBox = null ;
		internal string				currentSelectedText = null;
        private Rectangle textBoxRect = Rectangle.Empty;
        private bool positionTextBoxOnNextPosition = false;
		#endregion

		#region Protected Vars
		// Protected so deriving editors can use it.
		//
		protected object editorValue;
		#endregion

		#region Constructors

		/// <summary>
		/// Creates the editor without a default owner.
		/// </summary>
		public EditorWithText()
		{
		}

		/// <summary>
		/// Creates the editor with a default owner.
		/// </summary>
		/// <param name="defaultOwner">The owner that answers when no other owner does.</param>
		public EditorWithText( EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner )
		{
		}

		#endregion // Constructors

        #region CanFocus
		// CanFocus always returns true.
		//
		public override bool CanFocus
		{
			get
			{
				return true;
			}
		}
        #endregion // CanFocus

        #region Focused
        public override bool Focused
		{
			get
			{
				if ( false == this.IsInEditMode )
					return false;

				// Not in edit mode means the text box is not hosted, so the editor never reports
				// focus.
				return this.TextBox.Focused;
			}
		}
		#endregion

		#region Focus

		public override bool Focus()
		{ 
			// Focus is refused outside edit mode because there is no text box to focus.
			if ( false == this.IsInEditMode )
				return false;

			return this.TextBox.Focus( );
		}
		#endregion

		#region IsValid

		public override bool IsValid 
		{
			get
			{

				if ( false == this.IsInEditMode )
					throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_14") );

				EmbeddableEditorOwnerBase owner				= this.ElementBeingEdited.Owner;
				object					ownerContext		= this.ElementBeingEdited.OwnerContext;
				
				// A null value is valid only if the owner allows nulls; type and range checks are
				// skipped.
				if ( this.editorValue == null )
					return owner.IsNullable( ownerContext );

				// Check if the editor can edit the item it's associated with.
				//
				if ( ! this.CanEditType( owner.GetDataType( ownerContext ) ) )
					return false;

				object minValue = owner.GetMinValue( ownerContext );
				object maxValue = owner.GetMaxValue( ownerContext );
				
				// Range checks only run when the value and bound are of exactly the same runtime
				// type; a mismatched type, such as an int bound against a string value, is treated
				// as in range.
				if ( null != minValue && null != this.editorValue &&
					this.editorValue.GetType() == minValue.GetType() && 
					minValue is IComparable )
				{
					try
					{
						// CompareTo is called on the bound, so a positive result means the value
						// is below the minimum. Any exception thrown by the comparison is ignored
						// and the value counts as valid.
						if ( ((IComparable)minValue).CompareTo( this.editorValue ) > 0 )
							return false;
					}
					catch ( Exception ) { }

				}
				if ( null != maxValue && null != this.editorValue &&
					this.editorValue.GetType() == maxValue.GetType() && 
					maxValue is IComparable )
				{
					try
					{
						// A negative result means the value exceeds the maximum. Both bounds are
						// inclusive, so a value equal to either bound is valid.
						if ( ((IComparable)maxValue).CompareTo( this.editorValue ) < 0 )
							return false;
					}
					catch ( Exception ) { }

				}
				
				return true;
			}
		}

		#endregion // IsValid

		#region SupportsSelectableText

		// This implies we want to use TextBox as the control to be edited
		//
		public override bool SupportsSelectableText 
		{
			get
			{
				return true;
			}
		}
        #endregion // SupportsSelectableText

        #region SelectedTextInternal

        // Getting value passed over to textbox's corespending property
		//
		protected override String SelectedTextInternal 
		{
			get
			{
				return this.TextBox.SelectedText;
			}

			set
			{
				// The text box may exist but be detached from any element; attach it to the
				// element being edited before changing selection, otherwise the change would apply
				// to an unbound control.
				if ( null != this.embeddableTextBox && null == this.TextBox.OwningElement )
					this.TextBox.Initialize( this.ElementBeingEdited );

				this.TextBox.SelectedText = value;
			}
		}
		#endregion

		#region SelectionStartInternal

		// Getting value passed over to textbox's corespending property
		//
		protected override int SelectionStartInternal 
		{
			get
			{
				return this.TextBox.SelectionStart;
			}

			set
			{
				if ( null != this.embeddableTextBox && null == this.TextBox.OwningElement )
					this.TextBox.Initialize( this.ElementBeingEdited );

				this.TextBox.SelectionStart = value;
			}
		}
        #endregion // SelectionStartInternal

        #region SelectionLengthInternal

        // Getting value passed over to textbox's corespending property
		//
		protected override int SelectionLengthInternal 
		{
			get
			{
				return this.TextBox.SelectionLength;
			}

			set
			{
				if ( null != this.embeddableTextBox && null == this.TextBox.OwningElement )
					this.TextBox.Initialize( this.ElementBeingEdited );

				this.TextBox.SelectionLength = value;
			}
		}
        #endregion // SelectionLengthInternal

        #region TextLengthInternal

        // Getting value passed over to textbox's coresponding property
		//
		protected override int TextLengthInternal 
		{
			get
			{
				// If a display element exists, then use that rather than the text box
				//
				if ( null != this.EditorWithTextUIElement )
				{
					// When a display text element exists, its text length is reported even in edit
					// mode, so it may differ from the text box's length.
					EditorWithTextDisplayTextUIElement displayTextElement =
						this.EditorWithTextUIElement.GetDescendant( typeof( EditorWithTextDisplayTextUIElement ) )
						as EditorWithTextDisplayTextUIElement;

					if ( null != displayTextElement )
						return null == displayTextElement.Text ? 0 : displayTextElement.Text.Length;

				}

				return this.TextBox.TextLength;
			}
		}
        #endregion // TextLengthInternal

        #region Value
        
        public override object Value
		{
			get
			{
				if ( false == this.IsInEditMode )
					throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_15") );

				// Reading Value throws when the current value fails IsValid, so callers must check
				// IsValid first to avoid an exception on out-of-range input.
				if ( !this.IsValid )
					throw new Exception( Shared.SR.GetString("LE_Exception_140") );

				// The edited value is given back in the owner's data type.
				// 
				if ( null != this.editorValue )
					return this.ValueToDataValue( this.editorValue,
						this.ElementBeingEdited.Owner,
						this.ElementBeingEdited.OwnerContext );

				return this.editorValue;
			}
			set
			{
				if ( false == this.IsInEditMode )
					throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_15") );

				this.editorValue = value;
			}
		}

		#endregion // Value
		
		#region CurrentEditText

		public override string CurrentEditText
		{
			get
			{
				if ( ! this.IsInEditMode )
					throw new System.InvalidOperationException( Shared.SR.GetString("LE_InvalidOperationException_141") );
				
				return this.TextBox.Text;
			}
		}
	
		#endregion // CurrentEditText

		#region SupportsAutoSizeEdit

		public override bool SupportsAutoSizeEdit
		{
			get
			{
				return true;
			}
		}
		#endregion // SupportsAutoSizeEdit

		#region TextBox
		/// <summary>
		/// Returns the embeddable text box, and lazy instantiats if necessary
		/// </summary>
		public EmbeddableTextBox TextBox
		{
			get
			{
				// Creation is lazy and is skipped once the editor is disposed, so after disposal
				// this property may return null.
				if ( null == this.embeddableTextBox && !this.Disposed )
				{
                    // Try to create the text box that needs UI permissions. If that fails,
                    // fall back to the plain embeddable text box.
                    //
                    try
                    {
                        SecurityPermission perm = new SecurityPermission
							( System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode );
                        
						// The assert covers only this call chain; if creating the
						// permission-demanding text box throws for any reason, the plain text box
						// is used instead, so the property never returns null on a live editor.
						perm.Assert();

                        this.CreateEmbeddableTextBoxWithUIPermissions( );
                    }
                    catch 
                    {
                        this.embeddableTextBox = new EmbeddableTextBox( this );
                    }
				}
                
				return this.embeddableTextBox;
			}
		}

        private void CreateEmbeddableTextBoxWithUIPermissions( )
        {
            this.embeddableTextBox = new EmbeddableTextBoxWithUIPermissions( this );
        }

		#endregion // embeddableTextBox
        
		#region EditorWithTextUIElement

		/// <summary>
		/// Returns a reference to the EditorWithTextUIElement, if this editor has one.
		/// It will be the ElementBeingEdited, or a child of the ElementBEingEdited
		/// </summary>
		internal EditorWithTextUIElement EditorWithTextUIElement
		{
			get
			{
				if ( this.ElementBeingEdited is EditorWithTextUIElement )
					return this.ElementBeingEdited as EditorWithTextUIElement;

				if ( this.ElementBeingEdited is EditorWithComboUIElement )
				{
					EditorWithTextUIElement editorWithTextUIElement =
						this.ElementBeingEdited.GetDescendant( typeof( EditorWithTextUIElement ) )  as EditorWithTextUIElement;
					return editorWithTextUIElement;
				}

				return null;
				
			}
		}


		#endregion // EditorWithTextUIElement

		#region AcceptsReturn
        
		/// <summary>
		/// Convenience property for the AcceptsReturn property of the 
		/// embeddable text box.
		/// </summary>
		public bool AcceptsReturn
		{
			get { return this.TextBox.AcceptsReturn; }
			set { this.TextBox.AcceptsReturn = value; }
		}
		#endregion // AcceptsReturn

		#region AcceptsTab

		/// <summary>
		/// Convenience property for the AcceptsTab property of the 
		/// embeddable text box.
		/// </summary>
		public bool AcceptsTab
		{
			get { return this.TextBox.AcceptsTab; }
			set { this.TextBox.AcceptsTab = value; }
		}
		#endregion // AcceptsTab

		#region ScrollBars
		/// <summary>
		/// Convenience property for the ScrollBars property of the 
		/// embeddable text box.
		/// </summary>
		public ScrollBars ScrollBars
		{
			get { return this.TextBox.ScrollBars; }
			set { this.TextBox.ScrollBars = value; }
		}
		#endregion // ScrollBars

		#region Event Handlers

		void IEmbeddableTextBoxListener.OnKeyDown( KeyEventArgs e )
		{
		}

		public void OnKeyUp( KeyEventArgs e )
		{
			
		}
		
		void IEmbeddableTextBoxListener.OnTextChanged()
		{
			// Every keystroke replaces editorValue with the raw text, so the value is a string
			// until converted, and IsValid compares it against typed bounds only if they are
			// strings too.
			this.editorValue = this.TextBox.Text;

			this.RaiseValueChangedEvent();
		}

		void IEmbeddableTextBoxListener.OnLeave()
		{
		}
		#endregion // Event Handlers

		#region CanEditType

		/// <summary>
		/// Returns whether this editor can edit the specified type
		/// </summary>
		/// <param name="type">the type to check</param>
		/// <returns>whether the type is supported</returns>
		public override bool CanEditType( Type type )
		{
			// For Generic type, we should always return true.
			//
			if ( typeof(object) == type )
				return true;
			
			// Use the type converter from the type. Means we'll be able to edit custom types too
			// as long as their type converter implements conversion from string. 
			//
			TypeConverter converter = TypeDescriptor.GetConverter( type );
			
			// Editable only if the type's converter can convert from string; rendering below needs
			// only conversion to string.
			return converter.CanConvertFrom( typeof(string) );
		}
		#endregion // CanEditType

		#region CanRenderType

		/// <summary>
		/// Returns whether this editor can render the specified type
		/// </summary>
		/// <param name="type">the type to check</param>
		/// <returns>whether the type is supported</returns>
		public override bool CanRenderType( Type type )
		{
			// Use the type converter from the type. Means we'll be able to render custom types
			// as long as their type converter implements conversion to string.  
			//
			TypeConverter converter = TypeDescriptor.GetConverter( type );
			
			return converter.CanConvertTo( typeof(string) );
		}
		#endregion // CanRenderType

		#region GetEmbeddableElementType

		/// <summary>
		/// Returns the type of the embeddable element
		/// </summary>
		/// <returns>the type of the embeddable element</returns>
		public override Type GetEmbeddableElementType( )
		{
			return typeof( EditorWithTextUIElement );
		}
        #endregion // GetEmbeddableElementType

		#region GetEmbeddableElement
		
		/// <summary>
		/// Returns the element to be embeddde 
		/// </summary>
		/// <param name="parentElement">The  parent element</param>
		/// <param name="owner">The Embedded Owner</param>
		/// <param name="ownerContext">The owner context</param>
		/// <param name="includeEditElements">Whether to include edit elements</param>
		/// <param name="reserveSpaceForEditElements">Whether to reserve space for edit elements</param>
		/// <param name="drawOuterBorders">Whether to draw outer borders</param>
		/// <param name="isToolTip">Whether the element is used in a tool tip</param>
		/// <param name="previousElement">Previous element that can be used to regeberate the new element</param>
		/// <returns>EmbedableEditorUIElementBase</returns>
		public override EmbeddableUIElementBase GetEmbeddableElement( 
			UIElement						parentElement,
			EmbeddableEditorOwnerBase		owner,
			object							ownerContext, 
			bool							includeEditElements,
            bool                            reserveSpaceForEditElements,
			bool							drawOuterBorders,
			bool							isToolTip,
			EmbeddableUIElementBase		previousElement)
		{
            // Reuse an existing element if present in order to avoid recreation of
            // elements since that can be expensive.
            //
			EditorWithTextUIElement previousElem	= null;

			// Only an element of exactly EditorWithTextUIElement counts for reuse; derived element
			// types are not recycled by the parent-match branch.
			if ( null != previousElement && 
				previousElement.GetType() == typeof( EditorWithTextUIElement ) )
			{
				previousElem = previousElement as EditorWithTextUIElement;
			}

			// If the previous element is the element being edited, reuse it.
			//
			if ( null != previousElement && this.ElementBeingEdited == previousElement )
			{
				previousElement.Initialize( owner, this, 
					ownerContext, includeEditElements, reserveSpaceForEditElements,
					drawOuterBorders, isToolTip );

				// Return the previous element
				return previousElement;
			}
			// Only reinitialize the previous element if it has the same parent element.
			// 
			else if ( null != previousElem && previousElem.Parent == parentElement )
			{
				previousElement.Initialize( owner, this, 
					ownerContext, includeEditElements, reserveSpaceForEditElements,
					drawOuterBorders, isToolTip );

				// Return the previous element
				return previousElement;
			}
			
			return new EditorWithTextUIElement( parentElement, owner, this, 
				ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
		}


		#endregion // GetEmbeddableElement

		#region OnAfterEnterEditMode

		/// <summary>
		/// Checks if we need to create a shadow text edit element
		/// and enter edit mode
		/// </summary>
		protected override void OnAfterEnterEditMode( )
		{
			if ( null != this.ElementBeingEdited )
				editorValue = this.ElementBeingEdited.Owner.GetValue( this.ElementBeingEdited.OwnerContext );

			// The text box is shown on the next pass of child element positioning, not here,
			// because its rectangle is only known after layout; the empty rectangle and dirtied
			// children force that layout.
			this.positionTextBoxOnNextPosition = true;

            this.TextBoxRect = new Rectangle( 0, 0, 0, 0 );
            this.ElementBeingEdited.DirtyChildElements( true );

			// Call EditorOwner event after body all operation complete
			//
			base.OnAfterEnterEditMode( );
		}
		#endregion // OnAfterEnterEditMode

		#region OnBeforeExitEditMode

		/// <summary>
		/// Dirties the child elements and hides the text box
		/// </summary>
		protected override void OnBeforeExitEditMode( ref bool cancel, bool forceExit, bool applyChanges )
		{
			// Fire the event BeforeExitEditMode before we continue
			//
			base.OnBeforeExitEditMode( ref cancel, forceExit, applyChanges );
			
			// If anybody wanted to cancel exit-edit-mode, let them
			//
			if ( cancel ) return;

			if ( null != this.ElementBeingEdited )
				this.ElementBeingEdited.DirtyChildElements( true );

			// If necessary, also hide the text box
			//
			if ( null != this.embeddableTextBox )
			{
				// The text box is cleared before hiding so stale text is not shown when the editor
				// is reused for another element.
				this.TextBox.SetText( string.Empty );

				if ( null != this.ElementBeingEdited && null != this.ElementBeingEdited.Owner )
				{
					Control control = this.ElementBeingEdited.Owner.GetControl( this.ElementBeingEdited.OwnerContext );
					if ( null != control &&
						!control.Disposing &&
						!control.IsDisposed )
					{
						Form parentForm = EditorWithCombo.GetParentForm_Internal( control );

						if ( null != parentForm )
						{
							Control activeControl = parentForm.ActiveControl;
							
							// Focus goes back to the owner control only when the text box had it,
							// so focus moved elsewhere by the user is not stolen; with no parent
							// form the owner is always focused.
							if ( activeControl == this.TextBox )
								control.Focus();
						}
						else
						{
							control.Focus();
						}
					}
				}

				this.TextBox.Hide();

				this.TextBox.UnInitialize( );

				// Clear out the editor value since the editor is reused.
				// 
				this.editorValue = null;
			}
		}
		#endregion // OnBeforeExitEditMode

		#region GetSize
		public override Size GetSize(  EmbeddableEditorOwnerBase owner,
									 object              ownerContext, 
									 bool                valueOnly,
									 bool                full,
									 bool                includeBorders )
		{
            // Pass in -1 as the width.
            // 
            return this.GetSize( owner, ownerContext, valueOnly, full, includeBorders, -1 );
		}

		public override Size GetSize( EmbeddableEditorOwnerBase owner,
							 object ownerContext, 
							 bool                valueOnly,
							 bool                full,
							 bool                includeBorders,
							 int				 width )
		{
			AppearanceData appData = new AppearanceData();

			AppearancePropFlags propFlags = 
				AppearancePropFlags.FontName         |
				AppearancePropFlags.Image            |
				AppearancePropFlags.FontBold         |
				AppearancePropFlags.FontItalic       |
				AppearancePropFlags.FontUnderline    |
				AppearancePropFlags.FontStrikeout    |
				AppearancePropFlags.FontSize;
                        
			// Resolve the appearance that this element should use
			//
			owner.ResolveAppearance( ownerContext, ref appData, 
				ref propFlags, EmbeddableEditorArea.Text );

			Font font = null;
            
            Font ctlfont = owner.GetControl( ownerContext ).Font;

			// Lets us accept meta font data in our appearance object
			//
			if ( appData.HasFontData )
			{
				font = appData.CreateFont( ctlfont );

				if ( null != font )
					ctlfont = font;
			}

			Graphics g = owner.GetControl( ownerContext ).CreateGraphics();
			
			// Wrapped measuring uses the width only for multi-line, wrapping owners with a
			// non-negative width; the -1 from the shorter overload always measures on one line.
			bool isMultiLine = owner.IsMultiLine( ownerContext );
			bool wrapText = owner.WrapText( ownerContext );			

			object val = owner.GetValue( ownerContext );

			string str = string.Empty;
			if ( null == val )
			{
				owner.GetNullText( ownerContext, out str );
			}
			else
			{
				str = this.DataValueToText( val, owner, ownerContext );
			}

			Size valSize = new Size(0,0);
			if(isMultiLine && wrapText && width >= 0)
			{
				valSize = g.MeasureString( str, ctlfont, width).ToSize();
			}
			else
			{
                // Leave the width and height unadjusted since the editors are responsible for
                // adjustments so that editors can implement custom size calculation without
                // having to undo the adjustments.
                // 
                valSize = g.MeasureString( str, ctlfont ).ToSize();
			}

			// Only the font created from appearance data is disposed; the control's own font is
			// left alone.
			if ( null != font )
				font.Dispose();

			g.Dispose( );

			// A partial size always uses a fixed width of 100, whatever the text.
			if(!full)
				valSize.Width = DEFAULT_EMBEDDABLE_ELEMENT_WIDTH;

			if ( includeBorders )
				this.AdjustSizeForOwnerBorders( owner, ownerContext, ref valSize );

			Size padding = Size.Empty;
			owner.GetPadding(ownerContext, out padding);

			// Add space for the cursor
			valSize.Width += padding.Width * 2 + 1;
			valSize.Height += padding.Height * 2;

			return valSize;
		}

        #endregion // GetSize

		#region AdjustSizeForOwnerBorders

        // Protected so the editors can use this.
        // 
        protected void AdjustSizeForOwnerBorders(  EmbeddableEditorOwnerBase owner,
            object ownerContext,
            ref Size size )
		{
			EmbeddableElementDisplayStyle displayStyle = 
				owner.GetDisplayStyle( ownerContext );

			// Office2000 adds 4 pixels and OfficeXP 2 to each dimension, skipping the border
			// style; other styles use the border widths on all four sides.
			if ( EmbeddableElementDisplayStyle.Office2000 == displayStyle )
			{
				size.Height += 4;
				size.Width	+= 4;
				return;
			}
			else if ( EmbeddableElementDisplayStyle.OfficeXP == displayStyle )
			{
				size.Height	+= 2;
				size.Width	+= 2;
				return;
			}

			// Otherwise use the border calculator
			//
			UIElementBorderStyle borderType = UIElementBorderStyle.None;
			owner.GetBorderStyle( ownerContext, out borderType );
			
			const Border3DSide sides = Border3DSide.All;
			
			UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths( borderType, sides );

			size.Width	+= borderWidths.Left + borderWidths.Right;
			size.Height += borderWidths.Top + borderWidths.Bottom;

		}
		#endregion // AdjustSizeForOwnerBorders

		#region IsInputKey

		public override bool IsInputKey( Keys keyData )
		{
			// Outside edit mode no key is treated as input.
			if ( ! this.IsInEditMode )
				return false;
			
			return this.TextBox.InternalIsInputKey( keyData );
		}
		
		#endregion // IsInputKey

		#region InitializeFrom
		
		protected override void InitializeFrom ( EmbeddableEditorBase source )
		{
			base.InitializeFrom ( source );	
		}

		#endregion // InitializeFrom

		#region Clone
		public EditorWithText Clone()
		{
			EditorWithText clone = new EditorWithText();
			clone.InitializeFrom( this );
			return clone;
		}
		#endregion // Clone

		#region OnDispose

		protected override void OnDispose()
		{
			// The text box is detached from its parent before disposing so the parent's control
			// collection no longer holds it.
			if ( null != this.embeddableTextBox && ! this.embeddableTextBox.Disposing )
			{
				this.embeddableTextBox.Parent = null;
				this.embeddableTextBox.Dispose();
			}

			base.OnDispose();
		}
        #endregion // OnDispose

        #region GetElementText

		protected internal virtual string GetElementText( EmbeddableUIElementBase element, bool ignorePasswordChar )
		{
			EditorWithText editor = element.Editor as EditorWithText;

			if ( null == editor )
				return string.Empty;

			// If 'intializing' then get the editorValue
			// instead of the owner's value
			//
			object val = null;
			// The element being edited shows the editor's in-progress value rather than the
			// owner's stored value, so typed text is not replaced by the committed value on
			// repaint.
			if (element != null && element == this.ElementBeingEdited)
			{
				val = editorValue;
			}
			else
			{
				val = element.Owner.GetValue( element.OwnerContext );
			}

			string val_null;

			element.Owner.GetNullText( element.OwnerContext, out val_null );
		
			// Check the value list first.
			//
			string text = null;
			IValueList valueList = element.Owner.GetValueList( element.OwnerContext );

			int selIndex;
			
			// A value list's text takes priority over the data value's own conversion, and is
			// masked and cased the same way before the early return.
			if ( null != valueList )
			{
				selIndex = valueList.SelectedItemIndex;
				text = valueList.GetText( val, ref selIndex );
				
				// Since we're returning here, we need to apply the password char and casing.
				//
				if (null != text)
				{
					if ( ! EditorWithText.ApplyPasswordCharToText(element, ref text ))
						EditorWithText.ApplyCasingToText(element,ref text );
					
					return text;
				}
			}
			
			// Return the null text for null and DBNull values.
			//
			if (null == val || val is System.DBNull)
			{
				return val_null;
			}
			
			text = this.DataValueToText( val, element.Owner, element.OwnerContext );

			if ( null == text )
				return val_null;

			// ignorePasswordChar skips masking but still applies casing, so measuring or editing
			// code can see the real characters.
			if ( ignorePasswordChar || ! EditorWithText.ApplyPasswordCharToText( element,ref text ) )
				EditorWithText.ApplyCasingToText( element, ref text );
			
			return text;
		}
        #endregion // GetElementText

        #region TextBoxRect
        internal Rectangle TextBoxRect 
        {
            get
            {
                return this.textBoxRect;
            }
            set
            {
                this.textBoxRect = value;
            }
        }
        #endregion // TextBoxRect
        
        #region DisplayTextBox

        protected internal virtual void DisplayTextBox()
        {
            // Runs once per edit session: the flag is cleared after showing so later layouts only
            // reposition the control.
            if ( !this.positionTextBoxOnNextPosition )
                return;

            if ( !this.IsInEditMode )
                return;

            this.TextBox.Initialize( this.ElementBeingEdited );
            
			this.TextBox.PositionControl( this.textBoxRect );
            
			this.TextBox.Show();
			this.TextBox.Focus();

            this.positionTextBoxOnNextPosition = false;
        }

        #endregion DisplayTextBox

        #region RepositionTextBox

        protected internal virtual void RepositionTextBox()
        {
            if ( this.IsInEditMode )
                this.TextBox.PositionControl( this.textBoxRect );
        }

        #endregion RepositionTextBox

        #region OnPositionChildElements

        protected internal virtual void OnPositionChildElementsCompleted()
        {
            // The first layout after entering edit mode shows and focuses the text box; later ones
            // only move it to the new rectangle.
            if ( this.positionTextBoxOnNextPosition )
            {
                this.DisplayTextBox();
            }
            else if ( this.IsInEditMode )
            {
                this.RepositionTextBox();
            }
        }

        #endregion OnPositionChildElements

        #region OnEmbeddableTextBoxDisposed

        protected internal virtual void OnEmbeddableTextBoxDisposed()
        {
            // The reference is dropped only while the editor is live, so a disposed text box is
            // recreated on next access; after editor disposal it stays set.
            if ( !this.Disposed )
            {
                this.embeddableTextBox = null;
            }
        }

        #endregion OnEmbeddableTextBoxDisposed

        #region ShouldSelectAllTextOnFocus

		protected internal virtual bool ShouldSelectAllTextOnFocus
		{
            get
            {
                return false;
            }
		}

		#endregion ShouldSelectAllTextOnFocus

		/// <summary>
		/// Always returns false, even after the text has been replaced by password characters, so
		/// callers still apply casing afterwards. Multi-line owners never get password masking. A
		/// "hello" value with '*' becomes "*****": one mask character per source character.
		/// </summary>
		internal static bool ApplyPasswordCharToText(EmbeddableUIElementBase element, ref string text )
		{
			if ( null == element )
				return false;

			bool multiLine = element.Owner.IsMultiLine( element.OwnerContext );
			if ( multiLine )
				return false;

			char pwdChar;

			if ( element.Owner.GetPasswordChar( element.OwnerContext, out pwdChar ) )
			{
				// A zero character means no masking, matching the text box convention, so the text
				// is left as is.
				if ( pwdChar != '\x0'  )
				{						
					// Create the password string
					//
					string passWord = string.Empty;
					for ( int i = 0; i < text.Length; i++ )
						passWord += pwdChar;

					text = passWord;
				}
				else
					return false;
			}
			return false;
		}

        internal static bool ApplyCasingToText(EmbeddableUIElementBase element, ref string text )
		{
			if ( null == element )
				return false;

			CharacterCasing casing = element.Owner.GetCharacterCasing( element.OwnerContext );
			if ( casing == CharacterCasing.Normal )
				return false;

			if ( casing == CharacterCasing.Lower )
				text = text.ToLower( CultureInfo.CurrentCulture );
			else if ( casing == CharacterCasing.Upper )
				text = text.ToUpper( CultureInfo.CurrentCulture );

			// Returns true whenever casing is Lower or Upper, even if the text was already in that
			// case; false only for Normal casing or a null element.
			return true;
		}

		#region ResolveDefaultAppearance

		// Resolves the default text box colors and alignments for the requested
		// properties that have not been set.
		//
		internal void ResolveDefaultAppearance( ref AppearanceData appData, ref AppearancePropFlags propFlags )
		{
			// Each default applies only when the flag was requested and no value was set; the flag
			// is then cleared so later resolution steps don't set it again.
			if ( ( propFlags & AppearancePropFlags.BackColor ) != 0 &&
				!appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appData.BackColor = SystemColors.Window;
				propFlags &= ~AppearancePropFlags.BackColor;
			}

			if ( ( propFlags & AppearancePropFlags.ForeColor ) != 0 &&
				!appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appData.ForeColor = SystemColors.WindowText;
				propFlags &= ~AppearancePropFlags.ForeColor;
			}

			if ( ( propFlags & AppearancePropFlags.BackColorDisabled ) != 0 &&
				!appData.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
			{
				appData.BackColorDisabled = SystemColors.Window;
				propFlags &= ~AppearancePropFlags.BackColorDisabled;
			}

			if ( ( propFlags & AppearancePropFlags.ForeColorDisabled ) != 0 &&
				!appData.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
			{
				appData.ForeColorDisabled = SystemColors.ControlDark;
				propFlags &= ~AppearancePropFlags.ForeColorDisabled;
			}

			if ( ( propFlags & AppearancePropFlags.BorderColor ) != 0 &&
				!appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appData.BorderColor = SystemColors.WindowText;
				propFlags &= ~AppearancePropFlags.BorderColor;
			}

			if ( ( propFlags & AppearancePropFlags.TextHAlign ) != 0 &&
				!appData.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appData.TextHAlign = HAlign.Left;
				propFlags &= ~AppearancePropFlags.TextHAlign;
			}

			if ( ( propFlags & AppearancePropFlags.TextVAlign ) != 0 &&
				!appData.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appData.TextVAlign = VAlign.Middle;
				propFlags &= ~AppearancePropFlags.TextVAlign;
			}

			if ( ( propFlags & AppearancePropFlags.ImageHAlign ) != 0 &&
				!appData.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				appData.ImageHAlign = HAlign.Left;
				propFlags &= ~AppearancePropFlags.ImageHAlign;
			}

			if ( ( propFlags & AppearancePropFlags.ImageVAlign ) != 0 &&
				!appData.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appData.ImageVAlign = VAlign.Middle;
				propFlags &= ~AppearancePropFlags.ImageVAlign;
			}
		}

		#endregion // ResolveDefaultAppearance

	}
	#endregion // EditorWithText Class
}
