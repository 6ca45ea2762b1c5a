using System;
using System.Collections;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// The <see cref="EditorWithCombo"/> class is derived from <see cref="EditorWithText"/> and also provides the ability to have a dropdown list as well.
	/// </summary>
	public class EditorWithCombo:EditorWithText,IValueListOwner,IMRUListProvider,IEmbeddableTextBoxListener,
		System.ICloneable
	{
		#region Events

		/// <summary>
		/// Occurs when [selection change committed].
		/// </summary>
		[LocalizedDescription("LD_EditorWithCombo_E_SelectionChangeCommitted")]
		public event EventHandler SelectionChangeCommitted;

		#endregion Events

		#region Members


		private const int MIN_EDITOR_WIDTH = 121;

		// Holds the index of the item last selected in the ValueList.
		private int		 selectedIndex = -1;

		private ButtonAlignment			buttonAlignment = ButtonAlignment.Right;
		private ButtonDisplayStyle		buttonDisplayStyle = ButtonDisplayStyle.Always;
		
		private bool					hasMRUList = false;			// set this to true to enable auto add to MRU
		private int						maxMRUItemss = 10;
		private ArrayList				mruList = null;	// most recently used items
		private DrawMode				drawMode = DrawMode.OwnerDrawVariable;
		private bool					dropping = false;
		private bool					selectionEventOccurring = false;
		private bool					setFocus_Inner = true;
		private bool					inSetEditControlValue = false;
		private Keys					lastInternalTextBoxKeyDownCode = Keys.None;

		private bool					mruDirty = false;
		private bool					inDoCloseUp = false;

		#endregion //Members

		#region Constructor


		/// <summary>
		/// Initializes a new instance of the <see cref="EditorWithCombo"/> class.
		/// </summary>
		public EditorWithCombo() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EditorWithCombo"/> class.
		/// </summary>
		/// <param name="defaultOwner">The default owner of the object.</param>
		public EditorWithCombo( EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner ) 
		{
		}

		#endregion //Constructor

		#region Properties

		#region CurrentEditText
		/// <summary>
		/// Returns the current text of the editor.
		/// </summary>
		public override string CurrentEditText
		{
			get 
			{
				if ( false == this.IsInEditMode )
					throw new System.InvalidOperationException(SR.GetString("LE_InvalidOperationException_138"));
				// DropDown style returns the typed text as is. DropDownList style returns the
				// selected item's text, or an empty string when nothing is selected.
				if ( DropDownStyle == Win.DropDownStyle.DropDown )
					return this.TextBox.Text;
				if ( this.ValueList.SelectedItemIndex == -1 )
					return string.Empty;
				int index = this.ValueList.SelectedItemIndex;
				return this.ValueList.GetText( editorValue,  ref index );
			}
		}
		#endregion //CurrentEditText
		
		#region SupportsValueList
		/// <summary>
		/// Returns true if the editor allows a valuelist (true always for this editor)
		/// </summary>
		public override bool SupportsValueList
		{
			get 
			{
				return true;
			}
		}
		#endregion //SupportsValueList

		#region ShouldSelectAllTextOnFocus

		// Property to control whether or not we select the text when the editor gains the focus.
		//
		internal protected override bool ShouldSelectAllTextOnFocus
		{
			get
			{
				return true;
			}
		}

		#endregion ShouldSelectAllTextOnFocus

		#region SupportsAutoSizeEdit
		/// <summary>
		/// Returns true if the editor control supports autosizing for use as an edit element
		/// </summary>
		public override bool SupportsAutoSizeEdit
		{
			get 
			{
				return false;
			}
		}
		#endregion //SupportsAutoSizeEdit

		#endregion //Properties

		#region Private/Internal/Protected Methods

		#region EmbeddableTextBox Interface Implementation

		void IEmbeddableTextBoxListener.OnTextChanged()
		{
			// Backspace skips auto-complete, so deleting the highlighted completion does not
			// immediately complete the same text again. Only the Back key code is checked, so
			// Delete and other editing keys still run DoAutoComplete.
			if ( this.lastInternalTextBoxKeyDownCode != Keys.Back )
			{
				// When auto-complete selects an item, the ValueList selection change has already
				// set editorValue and raised the events, so this handler returns early to avoid
				// raising ValueChanged a second time.
				bool suppressValueChanged = this.DoAutoComplete();
				if ( suppressValueChanged )
					return;
			}

			// The user has deleted the text from the editor. Set the selection on the valuelist
			// to be nothing.
			bool setToReturnValue = true;
			// An empty text box with a selected item clears the selection. Clearing it raises
			// OnSelectedItemChanged, which already raises ValueChanged, so setToReturnValue stops
			// a second raise below.
			if ( this.TextBox.Text == null || ( string.Empty.Equals( this.TextBox.Text ) 
					&& this.ValueList != null ) )
			{
				if ( this.ValueList.SelectedItemIndex >= 0 )
				{
					this.ValueList.SelectedItemIndex = -1;
					setToReturnValue = false;				
				}
			}

			object tmpEditorValue = this.TextBox.Text;
			if ( this.ValueList != null )
			{
				int index = this.ValueList.SelectedItemIndex;
				// The text is resolved back to a list data value when it matches an item. Free
				// text that matches no item is kept as the raw string value.
				tmpEditorValue = this.ValueList.GetValue( this.TextBox.Text, ref index );
				if ( tmpEditorValue == null )
					tmpEditorValue = this.TextBox.Text;
			}


			this.editorValue = tmpEditorValue;

			// inSetEditControlValue is set while this editor writes to the ValueList itself, and
			// this check keeps those internal writes from reaching listeners as user changes.
			if ( setToReturnValue && ! this.inSetEditControlValue )
				this.RaiseValueChangedEvent();
		}

		void IEmbeddableTextBoxListener.OnLeave()
		{
			if (IsDroppedDown)
				CloseUp();
		}

		void IEmbeddableTextBoxListener.OnKeyDown( KeyEventArgs e )
		{
			this.lastInternalTextBoxKeyDownCode = e.KeyCode;
			this.InternalOnEmbeddableTextBoxListenerKeyDown( e );
		}
		
		void IEmbeddableTextBoxListener.OnKeyUp( KeyEventArgs e )
		{
		}

		#endregion //EmbeddableTextBox Interface Implementation

		#region OnAfterEnterEditMode

		/// <summary>
		/// Actions to take after the edit mode has been entered. Can be null.
		/// </summary>
		protected override void OnAfterEnterEditMode()
		{
			if ( this.ValueList != null )
			{
				// The list is activated before the MRU provider is hooked up and before stale MRU
				// entries are pruned, because pruning reads through this.ValueList.
				this.ValueList.Activate( this );

				if ( this.ValueList is ValueList )
				{
					ValueList vl = this.ValueList as ValueList;

					// Hook up this editor as the provider of the MRU list
					if ( this.HasMRUList && vl.MRUListProvider == null )
						vl.MRUListProvider = this;
				}
			}
			
			// MRUList may be assigned outside edit mode, when there is no value list to check
			// against. The pending prune runs here, once a list exists.
			if ( this.mruDirty )
			{
				this.UpdateMRUAfterUserValueListChange();
				this.mruDirty = false;
			}

			this.ElementBeingEdited .DirtyChildElements( true /*true = fixed elements*/ );

			base.OnAfterEnterEditMode ();
		}

		#endregion //OnAfterEnterEditMode

		#region OnBeforeExitEditMode

		/// <summary>
		/// Actions to take before the edit mode has been exited. Can be null.
		/// </summary>
		/// <param name="cancel">If true, the mode will remain active</param>
		/// <param name="forceExit">Similar to <paramref name="cancel"/> this forces the edit mode to exit, regardless of whether there are any validation errors etc. Typically used when changing cells in the grid can throw off the row indices.</param>
		/// <param name="applyChanges">If true, the changes in the embeddable editor will be applied to the owner's data value</param>
		protected override void OnBeforeExitEditMode ( ref bool cancel, bool forceExit, bool applyChanges )
		{
			// We need to clear the selected item of the valuelist or we run into problems the next
			// time we try to find a selected item index.
			base.OnBeforeExitEditMode( ref cancel, forceExit, applyChanges );

			// The selection is cleared under inSetEditControlValue so no ValueChanged is raised
			// while leaving edit mode. A leftover index would seed the next GetText or GetValue
			// search.
			if ( !cancel && this.ValueList != null )
			{
				inSetEditControlValue = true;
				this.ValueList.SelectedItemIndex = -1;
				inSetEditControlValue = false;
				this.ValueList.DeActivate( this );
			}
		}

		#endregion //OnBeforeExitEditMode

		#region OnAfterExitEditMode

		/// <summary>
		/// Actions to take after the edit mode has been exited. Can be null.
		/// </summary>
		protected override void OnAfterExitEditMode ()
		{
			base.OnAfterExitEditMode ();
		}

		#endregion //OnAfterExitEditMode

		#region IsValid

		/// <summary>
		/// Returns true if value is valid under the owner's criteria
		/// </summary>
		public override bool IsValid
		{
			get
			{
				if ( false == this.IsInEditMode )
					throw new ArgumentException( SR.GetString("LE_ArgumentException_14"));
	
				// If the value is null and the owner allows null values then
				// null is valid.
				// 
				if ( null == this.editorValue 
					&& this.ElementBeingEdited.Owner.IsNullable( this.ElementBeingEdited.OwnerContext ) )
					return true;

				EmbeddableEditorOwnerBase owner = this.ElementBeingEdited.Owner;
				object ownerContext = this.ElementBeingEdited.OwnerContext;

				int index = this.ValueList.SelectedItemIndex;

				// To validate, see if the value is listed if the settings require it
				if (owner.MustSelectFromList(ownerContext) )
				{
					// See if the currently chosen value is actually an object in the ValueList
					
					string outputText = this.ValueList.GetText(editorValue, ref index);

					// the value is valid only when it is a member
					return outputText != null;
				}
				else if ( owner.EnsureValueIsInList( ownerContext ) )
				{

					// Otherwise, with EnsureValueIsInList, the typed text must match a list item.
					// Passing these checks still defers to base validation.
					object outputvalue = this.ValueList.GetValue(this.TextBox.Text, ref index);

					if ( null == outputvalue )
						// value is not a member
						return false;	// not valid
				}

				return base.IsValid;
			}
		}

		#endregion // IsValid

		#region DataValueToText

		/// <summary>
		/// Returns a string representation of an object that makes sense for the purposes of this editor
		/// </summary>
		public override string DataValueToText( object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			if ( null == owner )
				return null;

			IValueList valueList = owner.GetValueList( ownerContext );
			if  ( null == valueList )
				return null;
			
			// A list that hides display text shows nothing in the cell.
			if ( false == valueList.ShouldDisplayText )
				return string.Empty;

			int index = valueList.SelectedItemIndex;
			string str = valueList.GetText( valueToConvert,  ref index );
			if ( null != str )
				return str;

			// A value missing from a list that must be both selected from and displayed from is
			// shown as empty text, not converted to a string.
			if ( owner.MustSelectFromList( ownerContext ) && owner.MustDisplayFromList( ownerContext ) )
				return string.Empty;

			return base.DataValueToText( valueToConvert, owner, ownerContext );
		}

		/// <summary>
		/// This skips the list lookup and always uses the base text conversion. GetElementText uses
		/// it for values that are not in the list.
		/// </summary>
		internal string DataValueToTextHelper( object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return base.DataValueToText( valueToConvert, owner, ownerContext );
		}

		#endregion // DataValueToText

		#region ComparesByValue

		/// <summary>
		/// Returns true if this editor does comparisons by value, false if by reference
		/// </summary>
		public override bool ComparesByValue(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			// Ask the valuelist - if null, then we can use the base editor behavior
			IValueList valueList = owner.GetValueList( ownerContext );
			if ( null == valueList )
				return base.ComparesByValue(owner, ownerContext);


			// Sorting by value in the list is used as the signal that values compare by value.
			return valueList.SortByValue;
		}
		
		#endregion // ComparesByValue

		#region ApplyValueAppearance
		/// <summary>
		/// Resolves any value-based appearances asked for in the resolveFlags parameter
		/// </summary>
		/// <param name="appData">The appearance data struct to modify</param>
		/// <param name="resolveFlags">Flags of which appearance settings to resolve</param>
		/// <param name="dataVal">The value to to be used for resolution</param>
		/// <param name="owner">the EmbeddableEditorOwner that this element's value is coming from</param>
		/// <param name="ownerContext">the context for the owner</param>
		public override void ApplyValueAppearance( ref AppearanceData appData, ref AppearancePropFlags resolveFlags, object dataVal, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			if ( null == owner )
				return;
			
			IValueList valueList = owner.GetValueList( ownerContext );
			if ( null == valueList )
				return;
	
			// Starting from -1 searches the whole list. Only a matched item's appearance is
			// applied.
			int item = -1;
			valueList.GetText(dataVal, ref item);

			if (item == -1)
				return;
			
			valueList.ResolveItemAppearance(item, ref appData, ref resolveFlags);
	
		}
		#endregion // ApplyValueAppearance

		#region ValueList

		/// <summary>
		/// The valuelist used by this editor.
		/// </summary>
		public virtual IValueList ValueList
		{
			get
			{
				IValueList theValueList = null;

				// ValueLists come from the owner with an owner context. So if 
				// we have a 'ElementBeingEdited', ask it for the ValueList.
				//
				if ( null != ElementBeingEdited )
					theValueList = this.ElementBeingEdited.Owner.GetValueList( this.ElementBeingEdited.OwnerContext );

				return theValueList;
			}
		}

		#endregion //ValueList

		#region ButtonDisplayStyle
		/// <summary>
		/// Gets or sets when the button will be displayed
		/// </summary>
		public ButtonDisplayStyle ButtonDisplayStyle 
		{
			get 
			{
				return this.buttonDisplayStyle;
			}
			set 
			{
				if (this.buttonDisplayStyle != value)
				{
					this.buttonDisplayStyle = value;

					if ( null != this.ElementBeingEdited )
						this.ElementBeingEdited.DirtyChildElements( true );
				}
			}
		}
		#endregion //ButtonDisplayStyle

		#region ButtonAlignment
		/// <summary>
		/// Gets or sets where the button will be displayed
		/// </summary>
		public ButtonAlignment ButtonAlignment 
		{
			get 
			{
				return this.buttonAlignment;
			}
			set 
			{
				if (this.buttonAlignment != value)
				{
					this.buttonAlignment = value;

					if ( null != this.ElementBeingEdited )
						this.ElementBeingEdited.DirtyChildElements( true );
				}
			}
		}
		#endregion //ButtonAlignment

		#region DropDownStyle

		/// <summary>
		/// Gets the style of the dropdown portion of the editor.
		/// </summary>
		public DropDownStyle DropDownStyle 
		{
			get
			{
				if ( null != this.ElementBeingEdited 
					&& this.ElementBeingEdited.Owner.MustSelectFromList(this.ElementBeingEdited.OwnerContext ) )
					return Win.DropDownStyle.DropDownList;
				else
					return Win.DropDownStyle.DropDown;
			}
		}
		#endregion //DropDownStyle

		#region SelectedIndex
		/// <summary>
		/// Gets and sets the selected index of the ValueList
		/// </summary>
		public int SelectedIndex
		{
			get 
			{
				if ( false == this.IsInEditMode )
					throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_23"));

				IValueList valueList = this.ElementBeingEdited.Owner.GetValueList(this.ElementBeingEdited.OwnerContext);

				if (valueList == null)
					return -1;

				int selectedIndex = -1;
				valueList.GetText(this.editorValue, ref selectedIndex);

				return selectedIndex;
			}
			set 
			{
				// If the drop down is being shown, use the internal selection method. If not, set the value directly.
				// 
				if (this.IsDroppedDown)
				{ 
					this.ValueList.SelectedItemIndex = value;
					return;
				}
				
				IValueList valueList = this.ElementBeingEdited.Owner.GetValueList(this.ElementBeingEdited.OwnerContext);

				if (valueList != null)
				{
					object newValue = valueList.GetValue(value);

					if (newValue != null)
					{
						this.editorValue = newValue;
						this.RaiseValueChangedEvent();
						this.RaiseSelectionChangedEvent();
					}
					else if (this.DropDownStyle == Win.DropDownStyle.DropDownList)
					{
						this.editorValue = null;
						this.RaiseValueChangedEvent();
						this.RaiseSelectionChangedEvent();
					}
				}
			}
		}
		#endregion //SelectedIndex

		#region HasMRUList
		/// <summary>
		/// Gets and sets a value indicating if this EditorWithCombo contains a cached list of recently used items.
		/// </summary>
		public bool HasMRUList
		{
			get
			{
				return this.hasMRUList;
			}
			set
			{
				if (this.hasMRUList != value)
				{
					this.hasMRUList = value;
				}
			}
		}
		#endregion //HasMRUList
		
		#region InternalMRUList

		/// <summary>
		/// Holds the private mruList for having an MRU
		/// </summary>
		public System.Collections.ArrayList InternalMRUList
		{
			get 
			{
				if ( null == this.mruList )
					mruList = new ArrayList();

				return this.mruList;
			}
		}


		#endregion // InternalMRUList

		#region MRUList
		/// <summary>
		/// Gets or sets the items in the MRU list
		/// </summary>
		public object[] MRUList
		{
			get 
			{
                object[] items = new object[InternalMRUList.Count];
				for( int i = 0; i < InternalMRUList.Count; ++i )
					items[i] = InternalMRUList[i];

				return items;
			}
			set 
			{ 
				// A null value clears the list, and the next read of InternalMRUList creates a new
				// empty one.
				if(null == value )
				{
					mruList = null;
					return;
				}

				if (value.Rank > 1)
					throw new ArgumentException("The MRUList property cannot be set to a multi-dimensional array");

				this.InternalMRUList.Clear();

				// loop either the length of the array or the maximum number of items (MaxMRUItems), 
				// which ever is smaller
				//
				int iter    = System.Math.Min( value.Length, this.MaxMRUItems );


				// loop for the number of free items
				//
				for ( int i = 0; i < iter; ++i )
				{
					// check and see if the item is already in the list
					//
					if( !this.ContainsMRUItem(value[i]) )
						this.mruList.Add( value[i] );
				}

				if ( this.IsInEditMode )
					this.UpdateMRUAfterUserValueListChange();
				else
					this.mruDirty = true;
			}
		}

		private bool ContainsMRUItem( object val )
		{
			if ( null == this.mruList )
				return false;
			if ( this.mruList.Count == 0 )
				return false;

			foreach( object v in this.mruList )
				if ( v.Equals( val ) )
					return true;

			return false;
		}

		#endregion //MRUList
		
		#region MaxMRUItems

		/// <summary>
		/// Gets and sets the maximum number of <see cref="InternalMRUList"/> items.
		/// </summary>
		public int MaxMRUItems
		{
			get
			{
				return maxMRUItemss;
			}
			set
			{
				if (this.maxMRUItemss != value)
				{
					this.maxMRUItemss = value;

					// if the current number of items is > the max, then remove them
					//
					if (InternalMRUList.Count > maxMRUItemss)
					{
						// Items are removed from the end, keeping the first and most recent
						// maxMRUItemss entries. For example, 12 items with a new max of 10 removes
						// indexes 11 and 10.
						for ( int i = InternalMRUList.Count - 1; i >= maxMRUItemss; i-- )
							InternalMRUList.RemoveAt( i );
					}
				}
			}
		}

		#endregion //MaxMRUItems

		#region DrawMode

		/// <summary>
		/// Gets or sets a value which indicates whether or not the caller draws the elements of a System.Windows.Forms.ListBox control
		/// or whether the elements are drawn by the operating system.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		 LocalizedDescription("LD_EditorWithCombo_P_DrawMode"),
		 Browsable( false )]
		public DrawMode DrawMode 
		{
			get 
			{
				return this.drawMode;
			}
			set 
			{
				if ( this.drawMode != value) 
				{
					// Normal draw mode is rejected, so only owner-draw modes can be set.
					if ( value == DrawMode.Normal )
						throw new System.ArgumentException(SR.GetString("LE_ArgumentException_139"));

					this.drawMode = value;
				}
			}
		}

		#endregion //DrawMode

		#region SetFocusToEditControlOnCloseUp

		/// <summary>
		/// Returns or sets a value determining whether input focus is set to <see cref="EditorWithText.TextBox"/> once the dropdown is closed.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		 Browsable( false ) ]
		public bool SetFocusToEditControlOnCloseUp
		{
			get
			{
				return this.setFocus_Inner;
			}
			set
			{
				if ( this.setFocus_Inner != value )
					this.setFocus_Inner = value;
			}
		}

		#endregion //SetFocusToEditControlOnCloseUp

		#region ResetMRUList

		/// <summary>
		/// Resets the MRU list by removing all of the items from <see cref="InternalMRUList"/>. 
		/// </summary>
		public void ResetMRUList()
		{
			this.InternalMRUList.Clear();
		}

		#endregion //ResetMRUList
		
		#region Virtual Properties (Protected)

		#region WantsOwnerKeyEvents

		/// <summary>
		/// Returns true if the editor control wants to receive the key events from the owner.
		/// </summary>
		protected override bool WantsOwnerKeyEvents
		{
			get { return this.DropDownStyle == Win.DropDownStyle.DropDownList; }
		}

		#endregion // WantsOwnerKeyDownEvents

		#endregion //Virtual Properties (Protected)
		
		#region Virtual Properties (Public)

		#region SupportsDropDown

		/// <summary>
		/// Specifies whether the editor supports a drop-down window.
		/// </summary>
		public override bool SupportsDropDown
		{
			get
			{
				return true;
			}
		}

		#endregion // SupportsDropDown

		#region SupportsSelectableText

		/// <summary>
		/// Specifies whether the editor supports selectable text.
		/// </summary>
		public override bool SupportsSelectableText
		{
			get
			{
				return this.DropDownStyle == Win.DropDownStyle.DropDown ? true : false;
			}
		}

		#endregion // SupportsSelectableText

		#endregion //Virtual Properties (Public)

		#region Public Methods

		#region GetEmbeddableElementType

		/// <summary>
		/// Returns the type of UIElement used to display this editor.
		/// </summary>
		/// <returns>A System.Type object that is a subclass of Infragistics.Win.EmbeddableUIElementBase.</returns>
		public override System.Type GetEmbeddableElementType()
		{
			return typeof(EditorWithComboUIElement);
		}

		#endregion // GetEmbeddableElementType

		#region GetEmbeddableElement

		/// <summary>
		/// Returns an element with the editor's style that is appropriate for the data item.
		/// </summary>
		/// <param name="parentElement">(required) the UIElement that will position the requested element.</param>
		/// <param name="owner">(required) the EmbeddableEditorOwner that is the source of the object that will be displayed in the requested element.</param>
		/// <param name="ownerContext">(required) the owner context that represents the source of the object that will be displayed in the requested element.</param>
		/// <param name="includeEditElements">If true, element will be created for current edit state, otherwise for current display state.</param>
		/// <param name="reserveSpaceForEditElements">If true, will positionally reserve space for element buttons and such even when not in edit mode.</param>
		/// <param name="drawOuterBorders">if true, the border of the element should be drawn.</param>
		/// <param name="isToolTip">Specifies whether the element is a tooltip element.</param>
		/// <param name="previousElement">A potential element for reuse, can be null.</param>
		/// <returns>An EmbeddableUIElementBase object.</returns>
		public override EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, 
			bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement )
		{
			EditorWithComboUIElement elem = null;
			// Only an exact EditorWithComboUIElement is reused, not a subclass. The element being
			// edited is reused whatever its parent, and any other element only under the same
			// parent.
			if ( null != previousElement && previousElement.GetType() == typeof( EditorWithComboUIElement ) )
				elem = previousElement as EditorWithComboUIElement;

			// If it is the element being edited, then we definitely can use the element being
			// edited.
			// 
			if ( null != previousElement && this.ElementBeingEdited == previousElement )
			{
				previousElement.Initialize( owner, this, ownerContext, includeEditElements,
					reserveSpaceForEditElements, drawOuterBorders, isToolTip );

				return previousElement;
			}

			// Check to make sure that previousElement's parent is the passed in parentElement.
			// 
			if ( null != elem && elem.Parent == parentElement )
			{
				previousElement.Initialize(

					owner, this, ownerContext, 
					includeEditElements, reserveSpaceForEditElements,
					drawOuterBorders, isToolTip );

				return previousElement;
			}


			return new EditorWithComboUIElement(
				parentElement, owner, this, ownerContext, 
				includeEditElements, reserveSpaceForEditElements, 
				drawOuterBorders, isToolTip );
		}
		
		#endregion // GetEmbeddableElement


		#region GetSize

		/// <summary>
		/// Returns the default size of the data contained in this editor based on the font size.
		/// </summary>
		/// <param name="owner">The EmbeddableEditorOwner of the stored data item.</param>
		/// <param name="ownerContext">The owner context of the stored data item.</param>
		/// <param name="valueOnly">If true, is only the size of the text, not buttons, spins, borders.</param>
		/// <param name="full">If true, ignore min and max size when calculating the size.</param>
		/// <param name="includeBorders">If true, include borders in approximation.</param>
		/// <returns>A size folder containing the default data size.</returns>
		public override System.Drawing.Size GetSize( EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool includeBorders )
		{
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.FontName | AppearancePropFlags.Image
				| AppearancePropFlags.FontBold | AppearancePropFlags.FontItalic 
				| AppearancePropFlags.FontUnderline | AppearancePropFlags.FontStrikeout
				| AppearancePropFlags.FontSize;
			owner.ResolveAppearance( ownerContext, ref appearance, ref flags, EmbeddableEditorArea.Text );

			System.Drawing.Font theFont = null;
			// A font created from the appearance is disposed after measuring. The control's own
			// font is never disposed.
			Font compFont = owner.GetControl( ownerContext ).Font;
			if ( appearance.HasFontData )
			{
				theFont = appearance.CreateFont( compFont );
				if ( null != theFont )
					compFont = theFont;
			}

			Graphics gr = owner.GetControl( ownerContext ).CreateGraphics();

			object val = owner.GetValue( ownerContext );
			string text = string.Empty;

			if ( null == val )
				owner.GetNullText( ownerContext, out text );
			else
				text = val.ToString();

			SizeF szf = gr.MeasureString( text, compFont );
			Size size = szf.ToSize();

			if ( null != theFont )
				theFont.Dispose();

			gr.Dispose();

			// Unless full size is asked for, the measured text width is replaced with the fixed
			// minimum of 121 pixels. The height still comes from the font.
			if (!full)
				size.Width = MIN_EDITOR_WIDTH;

			// A scroll bar's width is added as room for the drop-down button.
			if ( !valueOnly )
				size.Width += SystemInformation.VerticalScrollBarWidth;

			if ( includeBorders )
			{
				this.AdjustSizeForOwnerBorders( owner, ownerContext, ref size );
			}

			System.Drawing.Size nullInsets = System.Drawing.Size.Empty;
			owner.GetPadding( ownerContext, out nullInsets );

			// Add padding for width and height
			size.Width += nullInsets.Width * 2 + 1;
			size.Height += nullInsets.Height * 2;

			return size;
		}

		#endregion // GetSize

		#endregion //Public Methods

		#region Protected Methods

		#region DoDropDown

		/// <summary>
		/// Invoked when the dropdown window is to be shown.
		/// </summary>
		/// <returns>True if the operation is not cancelled, false otherwise</returns>
		protected override bool DoDropDown()
		{
			try
			{
				// dropping stops OnSelectedItemChanged from overwriting editorValue while the list
				// syncs its selection during drop-down. The finally block always clears it.
				dropping = true;
				this.selectionEventOccurring = false;

				// A disabled or read-only owner never opens the list. The finally block still
				// resets dropping.
				if ( this.ElementBeingEdited.Owner.IsEnabled ( this.ElementBeingEdited.OwnerContext ) == false ||
					this.ElementBeingEdited.Owner.IsReadOnly( this.ElementBeingEdited.OwnerContext ) == true )
				{
					return false;
				}

                EditorWithComboDropDownButtonUIElement dropButton = null;
				if ( null != this.ElementBeingEdited )
				{
                    dropButton = this.ElementBeingEdited.GetDescendant(typeof(EditorWithComboDropDownButtonUIElement)) as EditorWithComboDropDownButtonUIElement;
				}

				if ( null != dropButton )
				{
					dropButton.Pushed = true;
					dropButton.ButtonState = UIElementButtonState.MouseDownAndOver;
				}

				// This stops the owner from receiving OnLeave when focus moves from the text box
				// into the drop-down. DoCloseUp sets it back to false.
				this.TextBox.DisableOwnerOnLeaveNotification = true;

				// get the form location and the embedded edit dimensions
				System.Drawing.Rectangle rect = new Rectangle(this.GetOwnerScreenLocation().X,
					this.GetOwnerScreenLocation().Y,
					this.ElementBeingEdited.Rect.Width,
					this.ElementBeingEdited.Rect.Height );

				System.Drawing.Size size = this.ElementBeingEdited.Owner.GetDropDownListOffset(this.ElementBeingEdited.OwnerContext);
				// The owner can shift the list, and GetDropDownListAdditionalWidth widens it past
				// the edit element's own width.
				rect.Offset(size.Width, size.Height);
				int add = this.ElementBeingEdited.Owner.GetDropDownListAdditionalWidth( this.ElementBeingEdited.OwnerContext );
				rect = new System.Drawing.Rectangle( rect.Left, rect.Top, rect.Width + add, rect.Height );

				// pass the form rectangle to the DropDown method to set the dropdown size
				string current    = "";
				bool d = false;
				int currentIndex = this.ValueList.SelectedItemIndex;

				if ( this.ValueList.ShouldDisplayText )
				{
					current = this.GetElementText( this.ElementBeingEdited, false );
				}
				else
				{
					if (this.editorValue  != null)
						current = this.ValueList.GetText(this.editorValue, ref currentIndex );
					
					if ( null == current )
						current = string.Empty;

				}

				if ( this.DropDownStyle == Win.DropDownStyle.DropDown )
				{
					// In DropDown style the text box is filled with the current text before
					// dropping, so the list can match it and SelectAll can highlight it.
					this.TextBox.SetText( current );
				}

				// Synchronize the list to display the currently selected item.
				d = this.ValueList.DropDown(  rect,currentIndex, current );

				// When the list hides display text, DropDown may change the index. It is set again
				// so the highlight matches the current value.
				if ( ! this.ValueList.ShouldDisplayText )
					this.ValueList.SelectedItemIndex = currentIndex;

				// make sure the value list dropped down before actually doing anything
				if ( d )
				{
					if (this.DropDownStyle == Win.DropDownStyle.DropDown)
						this.SelectAll();

					if ( null != dropButton )
						dropButton.ButtonState = UIElementButtonState.MouseOver;

					// DropDownList style has no visible text box, so the element is repainted to
					// show the pushed or focus state.
					if (this.DropDownStyle == Win.DropDownStyle.DropDownList)
						// cause the parent control to repaint
						this.ElementBeingEdited.DirtyChildElements( true /*true = fixed elements*/ );					
				}

				return d;
			}
			finally
			{
				dropping = false;
			}
		}
		#endregion //DoDropDown

		#region DoCloseUp

		/// <summary>
		/// Invokes the valuelist's CloseUp method.
		/// </summary>
		protected override void DoCloseUp()
		{
			IValueList local;
			try
			{
				// inDoCloseUp stops IValueListOwner.OnCloseUp, which the list calls back during
				// CloseUp, from calling CloseUp again. The finally block always clears it.
				this.inDoCloseUp = true;
				local = this.ValueList;
				local.CloseUp(); 
			}
			finally
			{
				this.inDoCloseUp = false;
			}


			// Sets the focus to the inner text box as long as the form of the owner control is the active form.
			// Only do this if this is not a dropdown list (since the edit control is visible in that case)
			if ( this.DropDownStyle != Win.DropDownStyle.DropDownList )
			{
				bool focusInValueListEditor = true;
				try
				{
					System.Windows.Forms.Form activeForm = System.Windows.Forms.Form.ActiveForm;
					Form embeddableEditControlForm = EditorWithCombo.GetParentForm_Internal( this.ElementBeingEdited.Owner.GetControl( this.ElementBeingEdited.OwnerContext ) );								
					if ( null == embeddableEditControlForm ||
						embeddableEditControlForm != activeForm )
					{
						focusInValueListEditor = false;
					}
				}
				catch 
				{
				}
										
				if ( focusInValueListEditor )
				{
					if ( this.SetFocusToEditControlOnCloseUp )
					{
						ValueList vl = this.ValueList as ValueList;
						// The text box takes focus when the list is not a ValueList or when the
						// list itself holds focus. Otherwise it takes focus only when the list is
						// the active control of the active form.
						if ( null == vl || ( null != vl && vl.DropDown.Focused ) )
							this.TextBox.Focus();
						else if ( null != vl )
						{
							try
							{
								System.Windows.Forms.Form edf = EditorWithCombo.GetParentForm_Internal( this.TextBox );
								if ( null != edf && Form.ActiveForm == edf && null != vl.DropDown && edf.ActiveControl == vl.DropDown )
								{
									this.TextBox.Focus( );
								}
							}
							catch 
							{
							}
						}
					}
					this.SelectAll();
				}
			}
			else
			{
				// Only focus the owner control if the value list doesn't have the focus.
				// 
				ValueList vl = this.ValueList as ValueList;
				// In DropDownList style the owner control takes focus instead of the text box.
				if ( null == vl || ( null != vl && vl.DropDown.Focused ) )
					this.ElementBeingEdited.Owner.GetControl( this.ElementBeingEdited.OwnerContext ).Focus( );
			}


			this.TextBox.DisableOwnerOnLeaveNotification = false;

			// Set the pushed condition off.
			EditorWithComboDropDownButtonUIElement dropButton = null;
			if ( null != this.ElementBeingEdited )
				dropButton = this.ElementBeingEdited.GetDescendant( typeof(EditorWithComboDropDownButtonUIElement) ) as EditorWithComboDropDownButtonUIElement;
			if ( null != dropButton )
			{
				dropButton.Pushed = false;
				dropButton.Invalidate( );
			}

			// Dirty the child elements so that display text gets re-evaluated.
			// 
			if ( ! this.ValueList.ShouldDisplayText )
				this.ElementBeingEdited.DirtyChildElements( );
		}

		#endregion //DoCloseUp


		#region OnBeforeDropDown

		/// <summary>
		/// Actions to take before dropping the dropdown window.
		/// </summary>
		/// <param name="cancel">Can be used to cancel the drop operation.</param>
		protected override void OnBeforeDropDown(ref bool cancel)
		{
			base.OnBeforeDropDown (ref cancel);

			if ( cancel )
				return;
		}

		#endregion // OnBeforeDropDown

		#region OnAfterDropDown

		/// <summary>
		/// Actions to take after the dropdown window has been shown onscreen.
		/// </summary>
		protected override void OnAfterDropDown()
		{
			base.OnAfterDropDown ();
		}

		#endregion //OnAfterDropDown

		#region OnAfterCloseUp

		/// <summary>
		/// Actions to take after the dropdown window has been closed.
		/// </summary>
		protected override void OnAfterCloseUp()
		{
			base.OnAfterCloseUp ();
			if (this.ElementBeingEdited != null)
				this.ElementBeingEdited.DirtyChildElements();
		}

		#endregion // OnAfterCloseUp

		#region OnDispose

		/// <summary>
		/// Use this method to free up any resources that need manual disposal.
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose ();
		}

		#endregion // OnDispose

		#region PerformOpen

		/// <summary>
		/// Toggles the ValueList's drop down part open or closed.
		/// </summary>
		private void PerformOpen()
		{
			if (this.IsDroppedDown)
			{
				this.CloseUp();
				// Closing by keyboard commits the selection. Opening raises no event.
				this.OnSelectionChangeCommitted(new EventArgs());
				return;
			}
			else if (this.ElementBeingEdited != null)
			{
				DropDown();
				return;
			}

		}


		#endregion //PerformOpen
		
		#region GetOwnerScreenLocation

		private Point GetOwnerScreenLocation()
		{
			Point point = new Point( this.ElementBeingEdited.Rect.Left, this.ElementBeingEdited.Rect.Top );
			
			point = this.ElementBeingEdited.Control.PointToScreen( point );

			return point;
		}
		#endregion //GetOwnerScreenLocation

		#region SetEditControlValue

		private void SetEditControlValue()
		{
			if ( ! this.IsInEditMode )
				return;

			// With no selected item the text box keeps its current text.
			if ( this.ValueList.SelectedItemIndex == -1 )
				return;

			// The display text can be null, in which case the null text is used
			//
			string text = this.ValueList.GetText( this.ValueList.SelectedItemIndex );
			if ( null == text )
				this.ElementBeingEdited.Owner.GetNullText(  this.ElementBeingEdited.OwnerContext, out text );
			this.TextBox.SetText( text );
		}

		#endregion //SetEditControlValue

		#region SelectAll

		private void SelectAll()
		{
			if ( this.DropDownStyle == Win.DropDownStyle.DropDown )
			{
				this.TextBox.SelectAll();
			}
		}

		#endregion //SelectAll

		#region OnEmbeddableTextBoxListenerKeyDown

		/// <summary>
		/// Used internally to hookup EmbeddableTextBoxListener's KeyDown method.
		/// </summary>
		protected internal virtual void InternalOnEmbeddableTextBoxListenerKeyDown( KeyEventArgs e )
		{
			//Handle Combined key codes first
			if ( ( e.Modifiers & Keys.Alt ) == Keys.Alt )
			{
				// This is a bitwise test on KeyData, so it also matches arrow-key combinations
				// with other modifiers. After PerformOpen the switch below still runs, but
				// Alt+Down does not equal plain Down, so no case fires twice.
				if ( ( e.KeyData & Keys.Down ) == Keys.Down || ( e.KeyData & Keys.Up ) == Keys.Up )
				{
					this.PerformOpen();
					e.Handled = true;
				}
			}
			else if ( e.KeyData == Keys.F4 )
			{
				this.PerformOpen();
				e.Handled = true;
			}
			
			switch ( e.KeyData ) 
			{	
				case ( Keys.Down ):	
				{
					this.ValueList.MoveNextItemPreviousItem( false );
					this.SelectAll();
					e.Handled = true;
					break;
				}

				case ( Keys.Up ):	
				{
					this.ValueList.MoveNextItemPreviousItem( true );
					this.SelectAll();
					e.Handled = true;
					break;
				}

				case ( Keys.Left):	
				{		
					if (this.DropDownStyle == Win.DropDownStyle.DropDownList && this.IsDroppedDown)
					{
						this.ValueList.MoveNextItemPreviousItem( true );
						this.SelectAll();
						e.Handled = true;
					}
					break;
				}

				case ( Keys.Right ):	
				{

					if (this.DropDownStyle == Win.DropDownStyle.DropDownList && this.IsDroppedDown)
					{
						this.ValueList.MoveNextItemPreviousItem( false );
						this.SelectAll();
						e.Handled = true;
					}
					break;
				}

				case ( Keys.Enter ):	
				{
					// The editor closes up the dropdown but the owner will decide what to do about leaving
					// the edit mode.
					if ( this.IsDroppedDown )
					{
						this.CloseUp();

						// selectedIndex is the last index reported by OnSelectedItemChanged. It is
						// written back after CloseUp so the committed item matches what the user
						// saw highlighted.
						if ( this.selectedIndex >= 0 )
						{
							if ( this.ValueList != null )
								this.ValueList.SelectedItemIndex = this.selectedIndex;

							IValueListOwner owner = this;
					
							// Fire the selection committed event
							owner.OnSelectionChangeCommitted();


							ValueList vl = this.ValueList as ValueList;
							if ( null != vl )
							{
								IMRUListProvider provider = this;
								// Without an MRU list, this break leaves the switch early, so
								// e.Handled is not set on this path and the DropDownList repaint
								// after the switch still runs.
								if ( false == provider.SupportsMRUList )
									break;
					
								ValueListItem item = vl.DropDown.SelectedItem as ValueListItem;
								if ( null != item )
								{
									// Update the mru list
									provider.OnSelectionChangeCommitted( item );
						
									// Bump the vl version so that the listbox repaints
									vl.BumpContentsVersion();
								}
							}
						}

						e.Handled = true;
					}
					break;
				}

				case ( Keys.Escape ):	
				{
					if ( this.IsDroppedDown && this.ValueList != null )
					{
						// Close the valuelist now
						//
						this.ValueList.CloseUp();
						e.Handled = true;
					}
					break;
				}

				// Page up/down support
				case ( Keys.PageUp ):	
				{
					this.ValueList.ScrollPageUpPageDown( true );
					e.Handled = true;
					break;
				}
				
				case ( Keys.PageDown ):	
				{
					this.ValueList.ScrollPageUpPageDown( false );
					e.Handled = true;
					break;
				}

				// Home/End support
				case ( Keys.Home ):	
				{
					if (this.DropDownStyle == Win.DropDownStyle.DropDownList)
						this.ValueList.MoveFirstItemLastItem( false );
					break;					
				}
				
				case ( Keys.End ):	
				{					
					if (this.DropDownStyle == Win.DropDownStyle.DropDownList)
						this.ValueList.MoveFirstItemLastItem( true );
					break;
				}
			}

			// need to repaint border
			//
			if ( this.DropDownStyle == Win.DropDownStyle.DropDownList ) 
				this.ElementBeingEdited.DirtyChildElements( true );	
		}

		#endregion //OnEmbeddableTextBoxListenerKeyDown

		#region DoListKeyPressHandling

		/// <summary>
		/// If dropdown list style, attempts to do first letter matching
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		internal bool DoListKeyPressHandling( char c )
		{
			// this doesn't apply to ComboBox style
			//
			if ( this.DropDownStyle != Win.DropDownStyle.DropDownList )
				return false;

			// Search starting from current selection
			//
			int index = this.ValueList.SelectedItemIndex;
			// Searching starts one past the current selection, so pressing the same letter again
			// moves through items that share that first letter. At the last item searchIter does
			// not advance.
			int searchIter = index;

			if ( searchIter < this.ValueList.ItemCount-1 )
				searchIter++;

			// Have a selection already?
			bool hasCurrentSelection = ( index >= 0 );

			// A single typed character is matched as a partial, first-letter search.
			string textVal = c.ToString();

			object dataValue =  this.ValueList.GetValue( textVal, ref index, searchIter, true );

			if ( dataValue != null )
			{
				this.ValueList.SelectedItemIndex = index;
				return true;
			}

			// If nothing found, then search the whole list
			//
			if ( hasCurrentSelection )
			{
				index = -1;
				dataValue = this.ValueList.GetValue( textVal, ref index, index, true );

				if ( dataValue != null )
				{
					this.ValueList.SelectedItemIndex = index;
					return true;
				}
			}

			return false;
		}

		#endregion //DoListKeyPressHandling

		#region DoAutoComplete

		// This method completes the text if the text is found in the ValueList while we're typing 
		// it in the editor. It returns true if a matching item was found and selected.
		//
		private bool DoAutoComplete()
		{
			// if the required settings are not met, then return
			//
			if ( ( null != this.TextBox.Text 
				&& this.TextBox.Text.Length > 0 
				&& false == this.IsInEditMode )
				|| null == this.ElementBeingEdited
				|| this.DropDownStyle == Win.DropDownStyle.DropDownList 
				|| null == this.ValueList 
				|| this.ValueList.ItemCount == 0
				|| !this.ElementBeingEdited.Owner.GetAutoEdit(this.ElementBeingEdited.OwnerContext) )
				return false;


			string text = this.TextBox.Text;
			int index = this.ValueList.SelectedItemIndex;
			// Searches from the current selection with partial matching. On return, index holds
			// the matched item, or stays unchanged when nothing matches.
			object updatedValue = this.ValueList.GetValue( text, ref index, index, true );

			// When the match is a different item, setting SelectedItemIndex raises
			// OnSelectedItemChanged, which already writes the item text into the text box. The
			// text is set directly only when the index did not move.
			bool hasModifiedEditText = ( index != this.ValueList.SelectedItemIndex );

			// if nothing is found then return
			//
			if ( null == updatedValue ) 
			{				
				return false;
			}

			string displayText = this.ValueList.GetText( index );
			if ( null == displayText )
				return false;

			this.ValueList.SelectedItemIndex = index;

			if ( ! hasModifiedEditText )
				this.TextBox.SetText( displayText );

			// highlight the rest of the text
			//
            this.SelectionStart = text.Length;                
            this.SelectionLength = displayText.Length - text.Length;                

            return true;

		}

		#endregion // DoAutoComplete

		#region UpdateMRUAfterUserValueListChange

		internal void UpdateMRUAfterUserValueListChange( )
		{
			ValueList vl = this.ValueList as ValueList;
			if ( null != vl )
				vl.ForceNextAfterDrawItem();

			// Remove items from the MRU list that are not present in the list anymore.
			// 
			if ( !this.IsInEditMode || null == this.InternalMRUList || this.InternalMRUList.Count == 0 )
				return;

			ArrayList newMRUList = new ArrayList( );

			foreach ( object dataValue in this.InternalMRUList )
			{
				int itemIndex = -1;
				if ( null != this.ValueList.GetText( dataValue, ref itemIndex ) )
				{
					newMRUList.Add( dataValue );
				}
				else if ( dataValue is string )
				{
					object resolvedDataValue = this.ValueList.GetValue( dataValue.ToString( ), ref itemIndex );
					if ( null != resolvedDataValue )
						newMRUList.Add( resolvedDataValue );
				}
			}

			// Replace the mru list with the new list
			this.mruList = newMRUList;
		}

		#endregion // UpdateMRUAfterUserValueListChange

		#endregion //Protected Methods

		#endregion //Private/Internal/Protected Methods

		#region IValueListOwner Implementations

		#region Control
		System.Windows.Forms.Control IValueListOwner.Control
		{
			get 
			{
				// If we are not in edit mode, then we don't have a control
				if ( null != this.ElementBeingEdited )
					return this.ElementBeingEdited.Owner.GetControl( this.ElementBeingEdited.OwnerContext );
				
				return null;
			}
		}
		#endregion //Control

		#region EditControl
		System.Windows.Forms.Control IValueListOwner.EditControl
		{
			get { return this.TextBox; }
		}
		#endregion //EditControl

		#region ImageList
		System.Windows.Forms.ImageList IValueListOwner.ImageList
		{
			get 
			{
				if ( null != this.ElementBeingEdited )
					return this.ElementBeingEdited.Owner.GetImageList( this.ElementBeingEdited.OwnerContext );

				return null;
			}
		}
		#endregion //ImageList

		#region IsDropDownList
		bool IValueListOwner.IsDropDownList
		{
			get { return null != this.ElementBeingEdited && this.ElementBeingEdited.Owner.MustSelectFromList(this.ElementBeingEdited.OwnerContext); }
		}
		#endregion //IsDropDownList

		#region OnCloseUp
		void IValueListOwner.OnCloseUp()
		{
			// If we're already closing up the list, don't do it again
			//
			if ( this.inDoCloseUp )
				return;

			this.CloseUp();
		}
		#endregion //OnCloseUp

		#region OnSelectedItemChanged
		void IValueListOwner.OnSelectedItemChanged()
		{			
			// If we're currently dropping down the list, then 
			// don't assign it to our editor value
			//
			if ( this.dropping )
				return;

			// Assign our internal value to the valuelist selected item
			if (this.ValueList.SelectedItemIndex == -1)
				this.editorValue = null;
			else
				this.editorValue = this.ValueList.GetValue(this.ValueList.SelectedItemIndex);

			// Save the selected index in the editor
			selectedIndex = this.ValueList.SelectedItemIndex;

			// If in dropdown mode, then apply the value to the editor
			if ( this.DropDownStyle == Win.DropDownStyle.DropDown)
			{
				// set the edit area text to the selected value
				this.SetEditControlValue();

				// Select the text
				this.SelectAll();
			}

			// need to dirty the child elements so we get redrawn
			//
			if ( null != this.ElementBeingEdited )
				this.ElementBeingEdited.DirtyChildElements();

			try
			{
				// Fire the value changed event
				if ( !this.inSetEditControlValue )
					this.RaiseValueChangedEvent();
			}
			finally
			{
				// This flag is set in a finally block, so it is set even if a ValueChanged handler
				// throws. It tells OnSelectionChangeCommitted not to raise ValueChanged again.
				this.selectionEventOccurring = true;
			}

			if ( !this.inSetEditControlValue )
				this.RaiseSelectionChangedEvent();
		}
		#endregion //OnSelectedItemChanged

		#region OnSelectionChangeCommitted

		void IValueListOwner.OnSelectionChangeCommitted()
		{
			// Get the editor value from the selected index
			// 
			if ( this.ValueList.SelectedItemIndex == -1 )
				this.editorValue = null;
			else
				this.editorValue = this.ValueList.GetValue(this.ValueList.SelectedItemIndex);

			// If in dropdown mode, then apply the value to the editor
			if ( this.DropDownStyle == Win.DropDownStyle.DropDown)
			{
				// set the edit area text to the selected value
				this.SetEditControlValue();

				// Select the text
				this.SelectAll();
			}

			// Fire the value changed event if it hasn't been fired on the selection change
			if ( !this.selectionEventOccurring && !this.inSetEditControlValue )
			{
				this.RaiseValueChangedEvent();
				this.selectionEventOccurring = false;
			}

			OnSelectionChangeCommitted(new EventArgs());

			// need to dirty the child elements so that the text gets updated
			if ( null != this.ElementBeingEdited )
				this.ElementBeingEdited.DirtyChildElements();
		}

		#endregion // OnSelectionChangeCommitted

		#region SizeOfImages
		Size IValueListOwner.SizeOfImages
		{
			get 
			{
				if ( null != this.ElementBeingEdited )
				{
					Size imageSize;
					if (this.ElementBeingEdited.Owner.GetSizeOfImages(this.ElementBeingEdited.OwnerContext, out imageSize))
						return imageSize;

					// When the owner gives no image size, 16 by 16 is used.
					return new Size( 16, 16 );
				}

				return new Size( 16, 16 );
			}
		}
		#endregion //SizeOfImages

		#region ResolveAppearance
		void IValueListOwner.ResolveValueListAppearance(ref Infragistics.Win.AppearanceData values, 
			AppearancePropFlags requestedProps)
		{
			if ( null == this.ElementBeingEdited )
				return;

			// Pass the hot-tracking state to the owner so it can resolve the appearance accordingly.
			//
			if ( !this.ElementBeingEdited.Owner.ResolveAppearance( this.ElementBeingEdited.OwnerContext, 
				ref values, ref requestedProps, EmbeddableEditorArea.DropDown, this.ElementBeingEdited.IsHotTracking ) )	
				// Resolve the default dropdown appearance
				this.ResolveDefaultValueListAppearance( ref values, requestedProps );

		}

		internal protected virtual void InternalResolveValueListAppearance( ref AppearanceData appData, AppearancePropFlags requestedProps )
		{
		}
		#endregion //ResolveAppearance

		#region ValueListsCollection
		ValueListsCollection IValueListOwner.ValueLists
		{
			get 
			{
				if ( null != this.ElementBeingEdited )
					return this.ElementBeingEdited.Owner.GetValueListsCollection( this.ElementBeingEdited.OwnerContext );

				return null;
			}
		}
		#endregion //ValueListsCollection
		
		#region OnListGotFocus

		void IValueListOwner.OnListGotFocus( )
		{
			if ( this.DropDownStyle == Win.DropDownStyle.DropDown )
			{
				this.TextBox.DisableOwnerOnLeaveNotification = false;
			}
		}
		#endregion //OnListGotFocus

		#region OnSelectionChangeCommitted

		/// <summary>
		/// This event will be fired when the selection has been comitted to the control.
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected internal virtual void OnSelectionChangeCommitted(System.EventArgs e)
		{
			if (SelectionChangeCommitted != null) 
				SelectionChangeCommitted(this, e);
		}
		#endregion //OnSelectionChangeCommitted

		#endregion //IValueListOwner Implementations

		#region IMRUListProvider Implementations

		bool IMRUListProvider.SupportsMRUList 
		{
			get { return this.HasMRUList; }
		}

		ArrayList IMRUListProvider.MRUList 
		{
			get { return this.InternalMRUList; }
		}

		int IMRUListProvider.MaxItems 
		{
			get { return this.MaxMRUItems; }	
		}

		void IMRUListProvider.OnSelectionChangeCommitted( ValueListItem item )
		{			
			// Move the item to the top of the MRU list if it's already there.
			if ( this.InternalMRUList.Contains( item.DataValue ) ) 
			{
				this.InternalMRUList.Remove( item.DataValue );
			}

			// Add to the cache					
			this.InternalMRUList.Insert( 0, item.DataValue );

			// If there are too many items in the collection, then remove the extra ones
			if ( this.InternalMRUList.Count > this.MaxMRUItems ) 
			{
				this.InternalMRUList.RemoveAt( this.InternalMRUList.Count - 1 );
			}
		}

		#endregion //IMRUListProvider Implementations
		
		#region ResolveDefaultValueListAppearance
		internal void ResolveDefaultValueListAppearance(ref Infragistics.Win.AppearanceData appData, AppearancePropFlags flags)
		{

			// Each default fills only a property that was requested and not already set, then
			// clears its flag. The flags parameter is passed by value, so the cleared bits do not
			// reach the caller.
			if ( 0 != ( flags & AppearancePropFlags.BackColor )
				&& ! appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appData.BackColor = SystemColors.Window;
				flags  &= ~( AppearancePropFlags.BackColor );
			}

			if ( 0 != ( flags & AppearancePropFlags.BackColor2 )
				&& ! appData.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
			{
				appData.BackColor2 = SystemColors.Window;
				flags  &= ~( AppearancePropFlags.BackColor2 );
			}

			if ( 0 != ( flags & AppearancePropFlags.BackColorDisabled )
				&& ! appData.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled))
			{
				appData.BackColorDisabled = SystemColors.Window;
				flags  &= ~( AppearancePropFlags.BackColorDisabled );
			}

			if ( 0 != ( flags & AppearancePropFlags.BackColorDisabled2 )
				&& ! appData.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled2))
			{
				appData.BackColorDisabled2 = SystemColors.Window;
				flags  &= ~( AppearancePropFlags.BackColorDisabled2 );
			}

			if ( 0 != ( flags & AppearancePropFlags.ForeColor )
				&& ! appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				appData.ForeColor = SystemColors.ControlText;
				flags  &= ~( AppearancePropFlags.ForeColor );
			}

			if ( 0 != ( flags & AppearancePropFlags.ForeColorDisabled )
				&& ! appData.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled))
			{
				appData.ForeColorDisabled = SystemColors.InactiveCaptionText;
				flags  &= ~( AppearancePropFlags.ForeColorDisabled );
			}

			if ( 0 != ( flags & AppearancePropFlags.BorderColor )
				&& ! appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
			{
				appData.BorderColor = SystemColors.WindowText;
				flags  &= ~( AppearancePropFlags.BorderColor );
			}

			if ( 0 != ( flags & AppearancePropFlags.TextHAlign )
				&& ! appData.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
			{
				appData.TextHAlign = HAlign.Left;
				flags  &= ~( AppearancePropFlags.TextHAlign );
			}

			if ( 0 != ( flags & AppearancePropFlags.TextVAlign )
				&& ! appData.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
			{
				appData.TextVAlign = VAlign.Middle;
				flags  &= ~( AppearancePropFlags.TextVAlign );
			}

			if ( 0 != ( flags & AppearancePropFlags.ImageHAlign )
				&& ! appData.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
			{
				appData.ImageHAlign = HAlign.Left;
				flags  &= ~( AppearancePropFlags.ImageHAlign );
			}

			if ( 0 != ( flags & AppearancePropFlags.ImageVAlign )
				&& ! appData.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign))
			{
				appData.ImageVAlign = VAlign.Middle;
				flags  &= ~( AppearancePropFlags.ImageVAlign );
			}


		}
		#endregion //ResolveDefaultValueListAppearance

		#region CanFocus

		/// <summary>
		/// Returns true if the editor can get the input focus.
		/// </summary>
		public override bool CanFocus
		{
			get
			{
				// A DropDownList has no focusable text box, so focus stays with the owner control.
				if ( this.DropDownStyle == Win.DropDownStyle.DropDownList )
					return false;

				return true;
			}
		}

		#endregion // CanFocus

		#region Focused

		/// <summary>
		/// Returns true if the editor has the input focus.
		/// </summary>
		public override bool Focused
		{
			get
			{
				if ( ! this.IsInEditMode )
					return false;
				
				if ( this.DropDownStyle == Win.DropDownStyle.DropDownList )
					return false;

				return this.TextBox.Focused;
			}
		}

		#endregion // Focused

		#region Focus

		/// <summary>
		/// Attempts to give the focus to this editor.
		/// </summary>
		/// <returns>True if the editor gains the focus. Otherwise false.</returns>
		public override bool Focus()
		{
			if ( ! this.IsInEditMode )
				return false;
			if ( this.DropDownStyle == Win.DropDownStyle.DropDownList )
				return false;
			return this.TextBox.Focus( );
		}

		#endregion // Focus

		#region OnOwnerKeyDown

		/// <summary>
		/// Called when the owner of the editor receives a KeyDown.
		/// </summary>
		protected override void OnOwnerKeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			if ( ! this.IsInEditMode )
				return;

			// Owner key events go through the text box listener so both paths record the last key
			// and share the same handling.
			IEmbeddableTextBoxListener textBox = this;
			textBox.OnKeyDown( e );
		}

		#endregion // OnOwnerKeyDown

		#region OnOwnerKeyPress

		/// <summary>
		/// Called when the owner of the editor receives a KeyPress.
		/// </summary>
		protected override void OnOwnerKeyPress( object sender, System.Windows.Forms.KeyPressEventArgs e )
		{
			if ( ! this.IsInEditMode )
				return;

			// Character keys do first-letter selection only in DropDownList style. In DropDown
			// style the text box gets them directly.
			if ( this.DropDownStyle == Win.DropDownStyle.DropDownList )
				this.DoListKeyPressHandling( e.KeyChar );
		}

		#endregion // OnOwnerKeyPress

		#region OnOwnerKeyUp

		/// <summary>
		/// Called when the owner of the editor receives a KeyUp.
		/// </summary>
		protected override void OnOwnerKeyUp( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			if ( ! this.IsInEditMode )
				return;
		}

		#endregion // OnOwnerKeyUp

		#region IsInputKey

		/// <summary>
		/// Determines whether the specified key is a regular input key or a special key that requires preprocessing.
		/// </summary>
		public override bool IsInputKey( System.Windows.Forms.Keys keyData )
		{
			if ( ! this.IsInEditMode )
				return false;

			// Arrows, F4, Alt+arrows and paging always go to the editor while in edit mode. Home
			// and End go to it only in DropDownList style, where the text box is hidden.
			if ( keyData == Keys.Up ||
				keyData == Keys.Down ||
				keyData == Keys.F4 )
			{
				return true;
			}
			else if ( keyData == ( Keys.Alt | Keys.Down ) ||
				keyData == ( Keys.Alt | Keys.Up ) )
			{
				return true;
			}
			else if ( keyData == Keys.PageUp || keyData == Keys.PageDown )
			{
				return true;
			}
			else if ( this.DropDownStyle == Win.DropDownStyle.DropDownList &&
				( keyData == Keys.End || keyData == Keys.Home ) )
			{
				// Need to intercept home/end if using a dropdown list style editor
				//
				return true;
			}

			// Always handle return and escape when the dropdown is active
			//
			if ( keyData == Keys.Enter || 
				keyData == Keys.Enter ||
				keyData == Keys.End || 
				keyData == Keys.Home || 
				keyData == Keys.Escape )
			{
				if ( this.IsDroppedDown )
					return true;
			}

			// Left and Right move through items only in an open DropDownList. Otherwise they stay
			// text-cursor keys.
			if ( this.DropDownStyle == Win.DropDownStyle.DropDownList && 
				this.IsDroppedDown )
			{
				if ( keyData == Keys.Left || keyData == Keys.Right )
					return true;
			}

			// All of the other keys are delegated to the owner only for dropdown style
			// editor
			//
			if ( this.DropDownStyle == Win.DropDownStyle.DropDownList )
				return false;

			return base.IsInputKey( keyData );
		}

		#endregion // IsInputKey

		#region GetElementText

		/// <summary>
		/// Retrieves the text stored in the specified element. By default this is the edit control text if the element is the 
		/// element being edited and is in edit mode, otherwise the data value from the owner converted to a string.
		/// </summary>
		/// <param name="element">Element whose text is be retreived.</param>
		/// <param name="ignorePasswordChar">Specifies if the API should return the actual text even for password editor.</param>
		/// <returns>The text stored in the specified element.</returns>
		protected internal override string GetElementText( EmbeddableUIElementBase element, bool ignorePasswordChar )
		{
			
			if ( null == element )
				return string.Empty;

			EditorWithCombo editor = element.Editor as EditorWithCombo;
			if ( editor == null )
				return string.Empty;


			Win.DropDownStyle pDropDownType = Win.DropDownStyle.DropDown;
			if (element.Owner.MustSelectFromList(element.OwnerContext))
				pDropDownType = Win.DropDownStyle.DropDownList;

			// Determine if the combo is currently in an edit mode
			//
			bool InEditMode = element != null && element == ElementBeingEdited;
			object val = null;
			if ( InEditMode )
			{
				val = editorValue;
			}
			else
			{
				val = element.Owner.GetValue(element.OwnerContext);
			}


			// Get the null text
			//
			string nullText = string.Empty;
			element.Owner.GetNullText(element.OwnerContext, out nullText);
	
			
			string text;

			// Get the text from the currently assigned editor value - if it is in the
			// list then it'll return the existing text - otherwise we get back null
			//
			IValueList lValueList;
			if ( InEditMode )
				lValueList = this.ValueList;
			else
				lValueList = element.Owner.GetValueList( element.OwnerContext );

			if ( lValueList == null )
				return string.Empty;

			int	currentIndex = lValueList.SelectedItemIndex;
			text = lValueList.GetText(val, ref currentIndex);

			// In DropDown style a value that is not in the list is shown as its own string.
			// DropDownList style falls through to the null-text and MustDisplayFromList rules
			// below.
			if ( null == text && pDropDownType == Win.DropDownStyle.DropDown )
			{
				// When we have a value that is not in our list, convert the value to a string
				//
				text = DataValueToTextHelper( val, element.Owner, element.OwnerContext );
			}


			if ( text != null  )
			{
				// If the editor supports a 'Password' type property use that to determine if 
				// the text has to be masked
				//
				if ( !ignorePasswordChar && EditorWithText.ApplyPasswordCharToText( element, ref text ) )
					return text;
				else
					EditorWithText.ApplyCasingToText( element, ref text );
				
				return text;
			}

			

			// No text found corresponding to the value, display nullText.
			//			
			if ( element.Owner.MustDisplayFromList(element.OwnerContext) )
			{
				return nullText;
			}


			return DataValueToText( val, element.Owner, element.OwnerContext );
		}

		#endregion // GetElementText

		#region DisplayTextBox

		/// <summary>
		/// The embedabble textbox control performs this routine the first time it gets the focus.
		/// This is called from the first call to OnEnter.
		/// </summary>
		protected internal override void DisplayTextBox()
		{
			// Do nothing if the owner is a DropDown list
			//
            if (this.DropDownStyle == Win.DropDownStyle.DropDownList)
                return;

			base.DisplayTextBox ();
		}

		#endregion // DisplayTextBox
		
		#region ResolveDefaultTextBoxAppearance

		internal void ResolveDefaultTextBoxAppearance(ref Infragistics.Win.AppearanceData appData, ref AppearancePropFlags flags)
		{
			

			// Unlike the value-list defaults, flags is passed by ref here, so the caller sees
			// which properties were filled.
			if (0 != (flags & AppearancePropFlags.BackColor)
				&& !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appData.BackColor = SystemColors.Control;
				flags  = flags & ~(AppearancePropFlags.BackColor);
			}

			if (0 != (flags & AppearancePropFlags.ForeColor)
				&& !appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				appData.ForeColor = SystemColors.WindowText;
				flags  = flags & ~(AppearancePropFlags.ForeColor);
			}

			if (0 != (flags & AppearancePropFlags.BackColorDisabled)
				&& !appData.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled))
			{
				appData.BackColorDisabled = SystemColors.Control;
				flags  = flags & ~(AppearancePropFlags.BackColorDisabled);
			}

			if (0 != (flags & AppearancePropFlags.ForeColorDisabled)
				&& !appData.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled))
			{
				appData.ForeColorDisabled = SystemColors.ControlDark;
				flags  = flags & ~(AppearancePropFlags.ForeColorDisabled);
			}

		}
		#endregion // ResolveDefaultTextBoxAppearance

		#region ICloneable.Clone

		object ICloneable.Clone()
		{	
			
			// Create a clone
			EditorWithCombo newObj = new EditorWithCombo();

			// Initialize the clone from this one (this calls down the chain)

			this.InitializeFrom(newObj);		

			return newObj;
			
		}

		
		
		#endregion //ICloneable interface

		#region InitializeFrom

        /// <summary>
        /// Internal member to initialize the clone.  Should be called from the clone and also any parents Syncronize method.
        /// </summary>
        /// <param name="source">The embeddable editor from which to initialize the clone</param>
        protected override void InitializeFrom(EmbeddableEditorBase source)
        {
            base.InitializeFrom(source);

            // Here this is the instance being copied and source is the new instance it is copied
            // into. The MRU ArrayList is shared by reference, not copied.
            EditorWithCombo srcCombo = source as EditorWithCombo;

            srcCombo.buttonAlignment = this.buttonAlignment;
            srcCombo.buttonDisplayStyle = this.buttonDisplayStyle;
            srcCombo.drawMode = this.drawMode;
            srcCombo.hasMRUList = this.hasMRUList;
            srcCombo.maxMRUItemss = this.maxMRUItemss;
            srcCombo.mruList = this.mruList;
            

        }
		#endregion //InitializeFrom

		static internal Form GetParentForm_Internal( Control c )
		{
			// Controls with no parent return null at once, which also covers a top-level form
			// passed in directly.
			if ( null == c || null == c.Parent )
				return null;

			try 
			{ 
				System.Security.Permissions.UIPermission perm = new UIPermission(UIPermissionWindow.SafeTopLevelWindows);
				perm.Assert();
				return c.FindForm( ); 
			}
			catch
			{
				return null;
			}
			finally
			{
				System.Security.CodeAccessPermission.RevertAssert();
			}
		}
	}
}
