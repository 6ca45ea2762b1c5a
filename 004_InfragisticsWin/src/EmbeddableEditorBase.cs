using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Abstract base class of the editors that can be embedded in an owner (a control, a grid cell, a tool...).
	/// </summary>
	/// <remarks>
	/// <p class="body">The editor asks its owner (an <see cref="EmbeddableEditorOwnerBase"/>) for the value, the data type,
	/// the format and every other setting, through the owner context that identifies the edited item. An editor is in
	/// edit mode on one <see cref="EmbeddableUIElementBase"/> at a time: <see cref="EnterEditMode"/> takes the element,
	/// <see cref="ExitEditMode"/> leaves it.</p>
	/// </remarks>
	public abstract class EmbeddableEditorBase : SubObjectBase
	{
		#region Private Members

		private EmbeddableEditorOwnerBase defaultOwner = null;
		private EmbeddableUIElementBase elementBeingEdited = null;
		private bool isEnteringEditMode = false;
		private bool isExitingEditMode = false;
		private bool isDroppedDown = false;
		private bool ownerKeyEventsHooked = false;

		#endregion // Private Members

		#region Events

		/// <summary>
		/// Occurs when the value of the editor changes.
		/// </summary>
		public event EventHandler ValueChanged;

		/// <summary>
		/// Occurs when the selected item of the editor changes.
		/// </summary>
		public event EventHandler SelectionChanged;

		/// <summary>
		/// Occurs before the editor enters edit mode; setting Cancel keeps it out of edit mode.
		/// </summary>
		public event CancelEventHandler BeforeEnterEditMode;

		/// <summary>
		/// Occurs after the editor has entered edit mode.
		/// </summary>
		public event EventHandler AfterEnterEditMode;

		/// <summary>
		/// Occurs before the editor leaves edit mode; setting Cancel keeps it in edit mode unless the exit is forced.
		/// </summary>
		public event BeforeExitEditModeEventHandler BeforeExitEditMode;

		/// <summary>
		/// Occurs after the editor has left edit mode.
		/// </summary>
		public event EventHandler AfterExitEditMode;

		/// <summary>
		/// Occurs before the drop-down of the editor is shown; setting Cancel keeps it closed.
		/// </summary>
		public event CancelEventHandler BeforeDropDown;

		/// <summary>
		/// Occurs after the drop-down of the editor has been shown.
		/// </summary>
		public event EventHandler AfterDropDown;

		/// <summary>
		/// Occurs after the drop-down of the editor has been closed.
		/// </summary>
		public event EventHandler AfterCloseUp;

		/// <summary>
		/// Occurs when a key is pressed while the editor has the input.
		/// </summary>
		public event KeyEventHandler KeyDown;

		/// <summary>
		/// Occurs when a key is released while the editor has the input.
		/// </summary>
		public event KeyEventHandler KeyUp;

		/// <summary>
		/// Occurs when a character is typed while the editor has the input.
		/// </summary>
		public event KeyPressEventHandler KeyPress;

		#endregion // Events

		#region Constructors

		/// <summary>
		/// Creates an editor without a default owner.
		/// </summary>
		protected EmbeddableEditorBase()
		{
		}

		/// <summary>
		/// Creates an editor whose default owner answers for any owner that does not answer itself.
		/// </summary>
		/// <param name="defaultOwner">The default owner.</param>
		protected EmbeddableEditorBase( EmbeddableEditorOwnerBase defaultOwner )
		{
			this.defaultOwner = defaultOwner;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Returns the default owner given to the constructor, or null.
		/// </summary>
		public EmbeddableEditorOwnerBase DefaultOwner
		{
			get { return this.defaultOwner; }
		}

		/// <summary>
		/// Returns the element that is in edit mode, or null when the editor is not in edit mode.
		/// </summary>
		public EmbeddableUIElementBase ElementBeingEdited
		{
			get { return this.elementBeingEdited; }
		}

		/// <summary>
		/// Returns true while the editor is in edit mode.
		/// </summary>
		public bool IsInEditMode
		{
			get { return null != this.elementBeingEdited; }
		}

		/// <summary>
		/// Returns true while the editor is leaving edit mode.
		/// </summary>
		public bool IsExitingEditMode
		{
			get { return this.isExitingEditMode; }
		}

		/// <summary>
		/// Returns true while the drop-down of the editor is shown.
		/// </summary>
		public virtual bool IsDroppedDown
		{
			get { return this.isDroppedDown; }
		}

		/// <summary>
		/// Returns true if the editor has a drop-down.
		/// </summary>
		public virtual bool SupportsDropDown
		{
			get { return false; }
		}

		/// <summary>
		/// Returns true if the editor uses the value list of its owner.
		/// </summary>
		public virtual bool SupportsValueList
		{
			get { return false; }
		}

		/// <summary>
		/// Returns true if the editor has text that can be selected (SelectedText, SelectionStart...).
		/// </summary>
		public virtual bool SupportsSelectableText
		{
			get { return false; }
		}

		/// <summary>
		/// Returns true if the editor can grow while the user types.
		/// </summary>
		public virtual bool SupportsAutoSizeEdit
		{
			get { return false; }
		}

		/// <summary>
		/// Returns true if the editor wants the key events of its owner while in edit mode.
		/// </summary>
		protected virtual bool WantsOwnerKeyEvents
		{
			get { return false; }
		}

		/// <summary>
		/// Gets or sets the selected text. Only valid in edit mode on an editor that supports selectable text.
		/// </summary>
		public string SelectedText
		{
			get
			{
				this.VerifySelectableText();
				return this.SelectedTextInternal;
			}
			set
			{
				this.VerifySelectableText();
				this.SelectedTextInternal = value;
				this.RaiseSelectionChangedEvent();
			}
		}

		/// <summary>
		/// Gets or sets the start of the selection. Only valid in edit mode on an editor that supports selectable text.
		/// </summary>
		public int SelectionStart
		{
			get
			{
				this.VerifySelectableText();
				return this.SelectionStartInternal;
			}
			set
			{
				this.VerifySelectableText();
				this.SelectionStartInternal = value;
			}
		}

		/// <summary>
		/// Gets or sets the length of the selection. Only valid in edit mode on an editor that supports selectable text.
		/// </summary>
		public int SelectionLength
		{
			get
			{
				this.VerifySelectableText();
				return this.SelectionLengthInternal;
			}
			set
			{
				this.VerifySelectableText();
				this.SelectionLengthInternal = value;
			}
		}

		/// <summary>
		/// Returns the length of the text. Only valid in edit mode on an editor that supports selectable text.
		/// </summary>
		public int TextLength
		{
			get
			{
				this.VerifySelectableText();
				return this.TextLengthInternal;
			}
		}

		/// <summary>
		/// The selected text, for editors that support selectable text.
		/// </summary>
		protected virtual string SelectedTextInternal
		{
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}

		/// <summary>
		/// The start of the selection, for editors that support selectable text.
		/// </summary>
		protected virtual int SelectionStartInternal
		{
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}

		/// <summary>
		/// The length of the selection, for editors that support selectable text.
		/// </summary>
		protected virtual int SelectionLengthInternal
		{
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}

		/// <summary>
		/// The length of the text, for editors that support selectable text.
		/// </summary>
		protected virtual int TextLengthInternal
		{
			get { throw new NotSupportedException(); }
		}

		#endregion // Properties

		#region Abstract Members

		/// <summary>
		/// Returns true if the editor can take the input focus.
		/// </summary>
		public abstract bool CanFocus { get; }

		/// <summary>
		/// Returns true if the editor has the input focus.
		/// </summary>
		public abstract bool Focused { get; }

		/// <summary>
		/// Gives the input focus to the editor; returns true if it took it.
		/// </summary>
		public abstract bool Focus();

		/// <summary>
		/// Returns true if the value being edited is valid for the owner.
		/// </summary>
		public abstract bool IsValid { get; }

		/// <summary>
		/// Gets or sets the value being edited.
		/// </summary>
		public abstract object Value { get; set; }

		/// <summary>
		/// Returns the text being edited.
		/// </summary>
		public abstract string CurrentEditText { get; }

		/// <summary>
		/// Returns true if the editor can edit values of the type.
		/// </summary>
		public abstract bool CanEditType( Type type );

		/// <summary>
		/// Returns true if the editor can display values of the type.
		/// </summary>
		public abstract bool CanRenderType( Type type );

		/// <summary>
		/// Returns the type of the element that the editor creates.
		/// </summary>
		public abstract Type GetEmbeddableElementType();

		/// <summary>
		/// Returns the element that displays the owner's value, reusing previousElement where it can.
		/// </summary>
		public abstract EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext,
			bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement );

		/// <summary>
		/// Returns the element that displays the owner's value with its edit elements and outer borders, reusing
		/// previousElement where it can.
		/// </summary>
		public EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext,
			EmbeddableUIElementBase previousElement )
		{
			return this.GetEmbeddableElement( parentElement, owner, ownerContext, true, false, true, false, previousElement );
		}

		/// <summary>
		/// Returns the element that displays the owner's value, not for a tool tip, reusing previousElement where it can.
		/// </summary>
		public EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext,
			bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, EmbeddableUIElementBase previousElement )
		{
			return this.GetEmbeddableElement( parentElement, owner, ownerContext, includeEditElements, reserveSpaceForEditElements,
				drawOuterBorders, false, previousElement );
		}

		/// <summary>
		/// Returns the size that the editor needs to display the owner's value.
		/// </summary>
		public abstract Size GetSize( EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool includeBorders );

		/// <summary>
		/// Returns true if the key is handled by the editor rather than by its owner.
		/// </summary>
		public abstract bool IsInputKey( Keys keyData );

		#endregion // Abstract Members

		#region Virtual Methods

		/// <summary>
		/// Returns the size that the editor needs to display the owner's value within the width; -1 means no limit.
		/// </summary>
		public virtual Size GetSize( EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool includeBorders, int width )
		{
			return this.GetSize( owner, ownerContext, valueOnly, full, includeBorders );
		}

		/// <summary>
		/// Converts a data value of the owner to the text that is displayed, with the owner's format.
		/// </summary>
		/// <returns>The text, or null for a null value.</returns>
		public virtual string DataValueToText( object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			if ( null == valueToConvert || valueToConvert is DBNull )
				return null;

			string format = null;
			IFormatProvider provider = null;

			if ( null != owner )
				owner.GetFormatInfo( ownerContext, out format, out provider );

			IFormattable formattable = valueToConvert as IFormattable;

			if ( null != formattable )
				return formattable.ToString( format, provider );

			TypeConverter converter = TypeDescriptor.GetConverter( valueToConvert.GetType() );

			if ( null != converter && converter.CanConvertTo( typeof( string ) ) )
				return converter.ConvertToString( null, provider as CultureInfo ?? CultureInfo.CurrentCulture, valueToConvert );

			return valueToConvert.ToString();
		}

		/// <summary>
		/// Converts a value of the editor to the data type of the owner of the element.
		/// </summary>
		public object ValueToDataValue( object value, EmbeddableUIElementBase element )
		{
			if ( null == element )
				return value;

			return this.ValueToDataValue( value, element.Owner, element.OwnerContext );
		}

		/// <summary>
		/// Converts a value of the editor to the data type of the owner.
		/// </summary>
		public object ValueToDataValue( object value, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			if ( null == owner )
				return value;

			return this.ValueToDataValue( value, owner.GetDataType( ownerContext ), owner, ownerContext );
		}

		/// <summary>
		/// Converts a value of the editor to the data type, with the owner's format provider.
		/// </summary>
		/// <returns>The converted value, or the value itself when it is null, already of the type or can't be converted.</returns>
		public virtual object ValueToDataValue( object value, Type dataType, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			if ( null == value || value is DBNull || null == dataType || dataType.IsInstanceOfType( value ) )
				return value;

			string format = null;
			IFormatProvider provider = null;

			if ( null != owner )
				owner.GetFormatInfo( ownerContext, out format, out provider );

			CultureInfo culture = provider as CultureInfo ?? CultureInfo.CurrentCulture;

			try
			{
				if ( value is string && 0 == ( (string)value ).Length && dataType != typeof( string ) )
					return DBNull.Value;

				TypeConverter converter = TypeDescriptor.GetConverter( dataType );

				if ( null != converter && converter.CanConvertFrom( value.GetType() ) )
					return converter.ConvertFrom( null, culture, value );

				if ( value is IConvertible && typeof( IConvertible ).IsAssignableFrom( dataType ) )
					return Convert.ChangeType( value, dataType, culture );
			}
			catch ( Exception )
			{
			}

			return value;
		}

		/// <summary>
		/// Returns true if the values of the owner are compared by their data values rather than by their text.
		/// </summary>
		public virtual bool ComparesByValue( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return true;
		}

		/// <summary>
		/// Merges into appData the appearance that belongs to the data value; the base editor has none.
		/// </summary>
		public virtual void ApplyValueAppearance( ref AppearanceData appData, ref AppearancePropFlags resolveFlags, object dataVal, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
		}

		/// <summary>
		/// Copies the settings of source; the base editor has none to copy.
		/// </summary>
		protected virtual void InitializeFrom( EmbeddableEditorBase source )
		{
		}

		#endregion // Virtual Methods

		#region Edit Mode

		/// <summary>
		/// Puts the editor in edit mode on the element; an element that is already being edited is left first.
		/// </summary>
		/// <returns>True if the editor is in edit mode on the element.</returns>
		public bool EnterEditMode( EmbeddableUIElementBase embeddableElement )
		{
			if ( null == embeddableElement )
				throw new ArgumentNullException( "embeddableElement" );

			if ( this.elementBeingEdited == embeddableElement )
				return true;

			if ( this.isEnteringEditMode || this.isExitingEditMode )
				return false;

			if ( this.IsInEditMode && !this.ExitEditMode( false, true ) )
				return false;

			bool cancel = false;
			this.elementBeingEdited = embeddableElement;
			this.OnBeforeEnterEditMode( ref cancel );

			if ( cancel )
			{
				this.elementBeingEdited = null;
				return false;
			}

			this.isEnteringEditMode = true;

			try
			{
				this.HookOwnerKeyEvents( true );

				this.OnAfterEnterEditMode();
			}
			finally
			{
				this.isEnteringEditMode = false;
			}

			return this.IsInEditMode;
		}

		/// <summary>
		/// Takes the editor out of edit mode.
		/// </summary>
		/// <param name="forceExit">True if the exit can't be cancelled.</param>
		/// <param name="applyChanges">True if the edited value is to be kept.</param>
		/// <returns>True if the editor is out of edit mode.</returns>
		public bool ExitEditMode( bool forceExit, bool applyChanges )
		{
			if ( !this.IsInEditMode )
				return true;

			if ( this.isExitingEditMode )
				return false;

			this.isExitingEditMode = true;

			try
			{
				if ( this.IsDroppedDown )
					this.CloseUp();

				bool cancel = false;
				this.OnBeforeExitEditMode( ref cancel, forceExit, applyChanges );

				if ( cancel && !forceExit )
					return false;

				this.HookOwnerKeyEvents( false );

				this.elementBeingEdited = null;

				this.OnAfterExitEditMode();
			}
			finally
			{
				this.isExitingEditMode = false;
			}

			return true;
		}

		/// <summary>
		/// Called before the editor enters edit mode, while ElementBeingEdited already holds the element; raises BeforeEnterEditMode.
		/// </summary>
		protected virtual void OnBeforeEnterEditMode( ref bool cancel )
		{
			if ( null != this.BeforeEnterEditMode )
			{
				CancelEventArgs e = new CancelEventArgs( cancel );
				this.BeforeEnterEditMode( this, e );
				cancel = e.Cancel;
			}
		}

		/// <summary>
		/// Called after the editor has entered edit mode; raises AfterEnterEditMode.
		/// </summary>
		protected virtual void OnAfterEnterEditMode()
		{
			if ( null != this.AfterEnterEditMode )
				this.AfterEnterEditMode( this, EventArgs.Empty );
		}

		/// <summary>
		/// Called before the editor leaves edit mode, while ElementBeingEdited is still set; raises BeforeExitEditMode.
		/// </summary>
		protected virtual void OnBeforeExitEditMode( ref bool cancel, bool forceExit, bool applyChanges )
		{
			if ( null != this.BeforeExitEditMode )
			{
				BeforeExitEditModeEventArgs e = new BeforeExitEditModeEventArgs( applyChanges );
				e.Cancel = cancel;
				this.BeforeExitEditMode( this, e );

				if ( !forceExit )
					cancel = e.Cancel;
			}
		}

		/// <summary>
		/// Called after the editor has left edit mode; raises AfterExitEditMode.
		/// </summary>
		protected virtual void OnAfterExitEditMode()
		{
			if ( null != this.AfterExitEditMode )
				this.AfterExitEditMode( this, EventArgs.Empty );
		}

		#endregion // Edit Mode

		#region Drop Down

		/// <summary>
		/// Shows the drop-down of the editor; only in edit mode, on an editor that has one.
		/// </summary>
		/// <returns>True if the drop-down is shown.</returns>
		public bool DropDown()
		{
			if ( !this.IsInEditMode || !this.SupportsDropDown )
				return false;

			if ( this.IsDroppedDown )
				return true;

			bool cancel = false;
			this.OnBeforeDropDown( ref cancel );

			if ( cancel )
				return false;

			this.isDroppedDown = this.DoDropDown();

			if ( this.isDroppedDown )
				this.OnAfterDropDown();

			return this.isDroppedDown;
		}

		/// <summary>
		/// Closes the drop-down of the editor.
		/// </summary>
		public void CloseUp()
		{
			if ( !this.isDroppedDown )
				return;

			this.isDroppedDown = false;

			this.DoCloseUp();

			this.OnAfterCloseUp();
		}

		/// <summary>
		/// Shows the drop-down; returns true if it is shown. The base editor has none.
		/// </summary>
		protected virtual bool DoDropDown()
		{
			return false;
		}

		/// <summary>
		/// Closes the drop-down.
		/// </summary>
		protected virtual void DoCloseUp()
		{
		}

		/// <summary>
		/// Called before the drop-down is shown; raises BeforeDropDown.
		/// </summary>
		protected virtual void OnBeforeDropDown( ref bool cancel )
		{
			if ( null != this.BeforeDropDown )
			{
				CancelEventArgs e = new CancelEventArgs( cancel );
				this.BeforeDropDown( this, e );
				cancel = e.Cancel;
			}
		}

		/// <summary>
		/// Called after the drop-down is shown; raises AfterDropDown.
		/// </summary>
		protected virtual void OnAfterDropDown()
		{
			if ( null != this.AfterDropDown )
				this.AfterDropDown( this, EventArgs.Empty );
		}

		/// <summary>
		/// Called after the drop-down is closed; raises AfterCloseUp.
		/// </summary>
		protected virtual void OnAfterCloseUp()
		{
			if ( null != this.AfterCloseUp )
				this.AfterCloseUp( this, EventArgs.Empty );
		}

		#endregion // Drop Down

		#region Owner Key Events

		private void HookOwnerKeyEvents( bool hook )
		{
			EmbeddableEditorOwnerBase owner = null != this.elementBeingEdited ? this.elementBeingEdited.Owner : null;

			if ( null == owner )
				return;

			if ( hook && !this.ownerKeyEventsHooked && this.WantsOwnerKeyEvents )
			{
				owner.KeyDown += new KeyEventHandler( this.OnOwnerKeyDown );
				owner.KeyUp += new KeyEventHandler( this.OnOwnerKeyUp );
				owner.KeyPress += new KeyPressEventHandler( this.OnOwnerKeyPress );
				this.ownerKeyEventsHooked = true;
			}
			else if ( !hook && this.ownerKeyEventsHooked )
			{
				owner.KeyDown -= new KeyEventHandler( this.OnOwnerKeyDown );
				owner.KeyUp -= new KeyEventHandler( this.OnOwnerKeyUp );
				owner.KeyPress -= new KeyPressEventHandler( this.OnOwnerKeyPress );
				this.ownerKeyEventsHooked = false;
			}
		}

		/// <summary>
		/// Called for a key down on the owner while in edit mode, if WantsOwnerKeyEvents.
		/// </summary>
		protected virtual void OnOwnerKeyDown( object sender, KeyEventArgs e )
		{
		}

		/// <summary>
		/// Called for a key up on the owner while in edit mode, if WantsOwnerKeyEvents.
		/// </summary>
		protected virtual void OnOwnerKeyUp( object sender, KeyEventArgs e )
		{
		}

		/// <summary>
		/// Called for a key press on the owner while in edit mode, if WantsOwnerKeyEvents.
		/// </summary>
		protected virtual void OnOwnerKeyPress( object sender, KeyPressEventArgs e )
		{
		}

		#endregion // Owner Key Events

		#region Raise Event Methods

		/// <summary>
		/// Raises ValueChanged.
		/// </summary>
		protected internal void RaiseValueChangedEvent()
		{
			if ( null != this.ValueChanged )
				this.ValueChanged( this, EventArgs.Empty );
		}

		/// <summary>
		/// Raises SelectionChanged.
		/// </summary>
		protected internal void RaiseSelectionChangedEvent()
		{
			if ( null != this.SelectionChanged )
				this.SelectionChanged( this, EventArgs.Empty );
		}

		/// <summary>
		/// Raises KeyDown.
		/// </summary>
		public void RaiseKeyDownEvent( KeyEventArgs e )
		{
			if ( null != this.KeyDown )
				this.KeyDown( this, e );
		}

		/// <summary>
		/// Raises KeyUp.
		/// </summary>
		public void RaiseKeyUpEvent( KeyEventArgs e )
		{
			if ( null != this.KeyUp )
				this.KeyUp( this, e );
		}

		/// <summary>
		/// Raises KeyPress.
		/// </summary>
		public void RaiseKeyPressEvent( KeyPressEventArgs e )
		{
			if ( null != this.KeyPress )
				this.KeyPress( this, e );
		}

		#endregion // Raise Event Methods

		#region Helpers

		private void VerifySelectableText()
		{
			if ( !this.SupportsSelectableText || !this.IsInEditMode )
				throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_141" ) );
		}

		/// <summary>
		/// Leaves edit mode before the editor is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			if ( this.IsInEditMode )
				this.ExitEditMode( true, false );

			base.OnDispose();
		}

		#endregion // Helpers
	}
}
