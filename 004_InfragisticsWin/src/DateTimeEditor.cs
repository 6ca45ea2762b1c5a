using System;
using System.ComponentModel;



using Infragistics.Shared;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Security;


namespace Infragistics.Win
{
	/// <summary>
	/// DateTimeEditor.
	/// </summary>
	public class DateTimeEditor : EditorWithMask, ICloneable
	{
		// Defined constant for the width of the drop down.
		//
		private const int DEFAULT_DROPDOWN_WIDTH = 121;

        private MonthDropDown monthDropDown = null;

		private ButtonDisplayStyle dropDownButtonDisplayStyle = ButtonDisplayStyle.Always;
		private ButtonDisplayStyle spinButtonDisplayStyle     = ButtonDisplayStyle.Never;

		private ButtonAlignment dropDownButtonAlignment = ButtonAlignment.Right;

		private ButtonAlignment spinButtonAlignment = ButtonAlignment.Right;

		private DropDownListAlignment dropDownListAlignment = DropDownListAlignment.Right;

		// Set while the value is being assigned as the dropdown is dropped down.
		//
		internal bool wasValueAssignedFromDD = true;

        /// <summary>
        /// Constructor.
        /// </summary>
        public DateTimeEditor() : base( ) { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="defaultOwner"></param>
        public DateTimeEditor( EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner ) { }

		#region OnDispose

            /// <summary>
            /// Releases resources used by this object.
            /// </summary>
			protected override void OnDispose( )
			{
				// The calendar is disposed before the base class releases its resources.
				if ( null != this.monthDropDown )
					this.monthDropDown.Dispose( );
				
				base.OnDispose( );
			}

		#endregion // OnDispose

        #region MinDate

        internal DateTime MinDate
        {
            get
            {
                // Outside edit mode there is no owner context, so MinDate and MaxDate both return
                // 1/1/1. ValidateDateRange then accepts only that single date.
                if ( !this.IsInEditMode )
                    return new DateTime(1, 1, 1);
 
                object minDateValue = this.ElementBeingEdited.Owner.GetMinValue( this.ElementBeingEdited.OwnerContext );
                // When the owner supplies no minimum, 1753-01-01 is used as the lower bound.
                if ( null == minDateValue )
                    return new DateTime(1753, 1, 1);

                return (DateTime)minDateValue;
            }
        }

        #endregion // MinDate

        #region MaxDate

        internal DateTime MaxDate
        {
            get
            {
                if ( !this.IsInEditMode )
                    return new DateTime(1, 1, 1);

                object maxDateValue = this.ElementBeingEdited.Owner.GetMaxValue( this.ElementBeingEdited.OwnerContext );
                // When the owner supplies no maximum, 9998-12-31 is used as the upper bound.
                if ( null == maxDateValue )
                    return new DateTime(9998, 12, 31);

                return (DateTime)maxDateValue;
            }
        }

        #endregion // MaxDate

        #region ValidateDateRange

        internal bool ValidateDateRange( DateTime date )
        {
            return date >= this.MinDate && date <= this.MaxDate;
        }

        #endregion // ValidateDateRange

        #region AdjustSizeForOwnerBorders

	/// <summary>
	/// Adjuts the sizein conjunction with the specified size owner's properties.
	/// (like border style, border width etc...)
	/// </summary>
	/// <param name="owner">Instance of the <see cref="EmbeddableEditorOwnerBase"/> derived class and owns the editor.</param>
	/// <param name="size">Current size which will be adjusted.</param>
	/// <param name="ownerContext">Owner's context. Pass in null for that parameter if the owner doesn't use owner context.</param>
	protected void AdjustSizeForOwnerBorders( EmbeddableEditorOwnerBase owner, object ownerContext, 
		ref Size size )
	{
		EmbeddableElementDisplayStyle displayStyle = owner.GetDisplayStyle( ownerContext );

		// Office2000 adds 4 pixels to each dimension and OfficeXP adds 2. Other styles add the
		// actual border widths of the owner's border style on both sides.
		if ( EmbeddableElementDisplayStyle.Office2000 == displayStyle )
		{
			size.Height += 4;
			size.Width  += 4;
		}
		else if ( EmbeddableElementDisplayStyle.OfficeXP == displayStyle )
		{
			size.Height += 2;
			size.Width  += 2;
		}
		else
		{
			UIElementBorderStyle borderStyle = UIElementBorderStyle.None;
			
			owner.GetBorderStyle( ownerContext, out borderStyle );

			UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths( borderStyle,
				Border3DSide.All );

			size.Width  += borderWidths.Left + borderWidths.Right;
			size.Height += borderWidths.Top + borderWidths.Bottom;
		}
	   
	}

	#endregion // AdjustSizeForOwnerBorders

		#region AdjustAppearanceDataForMDD

           /// <summary>
	    /// if the editor is being used as mdd, masked appearances will be supplied by the mdd container
	    /// so we want to avoid setting masked defaults
	    /// </summary>
	    internal void AdjustAppearanceDataForMDD( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
	    {
            // Each colour is defaulted only if it was requested and not already set. Clearing its
            // flag stops later resolution from replacing it with the masked defaults.
            if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 && ! appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
            {
                appData.BackColor = SystemColors.Control;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }
            if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 && ! appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
            {
                appData.ForeColor = SystemColors.WindowText;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }
            if ( ( requestedProps & AppearancePropFlags.BackColorDisabled ) != 0 && ! appData.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
            {
                appData.BackColorDisabled = SystemColors.Control;
                requestedProps &= ~AppearancePropFlags.BackColorDisabled;
            }
            if ( ( requestedProps & AppearancePropFlags.ForeColorDisabled ) != 0 && ! appData.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
            {
                appData.ForeColorDisabled = SystemColors.ControlDark;
                requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
            }
        }

               #endregion //AdjustAppearanceDataForMDD
		
		#region AdjustButtonDisplayStyle

		internal void AdjustButtonDisplayStyle( DateTimeEditorUIElement element )
		{
			EditorWithMask editor = this;

			// Check for null before calling methods or accessing members on it.
			//
			if ( null == editor || null == element )
				return;

			// Use the spin button display style and alignment of this editor to set up
			// the spin buttons.
			//
			if ( ButtonDisplayStyle.Never == this.GetSpinButtonDisplayStyle( ) )
				editor.SpinButtonDisplayStyle = Infragistics.Win.SpinButtonDisplayStyle.None;
			else if ( ButtonDisplayStyle.Always == this.GetSpinButtonDisplayStyle( ) )
			{
				// Only Left and Right alignments set the spin style. Any other alignment leaves
				// the current style unchanged.
				if ( ButtonAlignment.Left == this.SpinButtonAlignment )
					editor.SpinButtonDisplayStyle = Infragistics.Win.SpinButtonDisplayStyle.OnLeft;
				else if ( ButtonAlignment.Right == this.SpinButtonAlignment )
					editor.SpinButtonDisplayStyle = Infragistics.Win.SpinButtonDisplayStyle.OnRight;
			}
			else if ( ButtonDisplayStyle.OnMouseEnter == this.GetSpinButtonDisplayStyle( ) )
			{
				// With OnMouseEnter, spin buttons also show on the element in edit mode, even when
				// the mouse is elsewhere.
				bool isMouseOver = element.IsMouseOver || element == this.ElementBeingEdited;

				if ( isMouseOver )
				{
					if ( ButtonAlignment.Left == this.SpinButtonAlignment )
						editor.SpinButtonDisplayStyle = Infragistics.Win.SpinButtonDisplayStyle.OnLeft;
					else if ( ButtonAlignment.Right == this.SpinButtonAlignment )
						editor.SpinButtonDisplayStyle = Infragistics.Win.SpinButtonDisplayStyle.OnRight;
				}
				else
					editor.SpinButtonDisplayStyle = Infragistics.Win.SpinButtonDisplayStyle.None;
			}
		}

		#endregion // AdjustButtonDisplayStyle

		#region GetEmbeddableElementType
			
		/// <summary>
		/// Returns the type of the user interface element that is used to display the editor.
		/// </summary>
		/// <returns>The System.Type of the userinterface element that the current editor uses to display the value. This must be System.Windows.Forms.Control or a type derived from it and that has a parameterless constructor.</returns>
		public override Type GetEmbeddableElementType()
		{
			return typeof(Infragistics.Win.DateTimeEditorUIElement);
		}

		#endregion // GetEmbeddableElementType

		#region GetEmbeddableElement

		/// <summary>
		/// Returns an appropriate instance of a Control used for editing
		/// </summary>
		public override EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, 
			bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement )
		{
			// A passed-in element is reinitialised and reused. A new element is created only when
			// none is passed in.
			if ( null != previousElement && this.ElementBeingEdited == previousElement )
			{
				previousElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
				return previousElement;
			}

			// If there is already a reusable element passed in, use it instead
			// of creating a new one.
			//
			if ( null != previousElement )
			{
				previousElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
				return previousElement;
			}
				
			// we have to take a parameter to setup display property
			return new DateTimeEditorUIElement( parentElement, owner, this, ownerContext, includeEditElements, 
				reserveSpaceForEditElements, drawOuterBorders, isToolTip );
		}

		#endregion // GetEmbeddableElement

		#region GetSize

		/// <summary>
		/// Returns the size needed to display the specified type of the value using the specified owner's settings.
		/// </summary>
		/// <param name="owner">Instance of the <see cref="EmbeddableEditorOwnerBase"/> derived class.</param>
		/// <param name="ownerContext">Owner's context. Pass in null for that parameter if the owner doesn't use owner context.</param>
		/// <param name="valueOnly">Specifies that the size returned is size of the element sans the spin buttons.</param>
		/// <param name="full">Specifies whether the returned size includes any buttons.</param>
		/// <param name="includeBorders">Specifies whether the size returned includes the element's borders.</param>
		/// <returns>Returns the total size of a text element.</returns>
		public override Size GetSize( EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool includeBorders )
		{
			Size retSize = base.GetSize( owner, ownerContext, valueOnly, full, includeBorders );

			// Adjust the return size to accommodate for the dropdown button.
			//
			if ( ! valueOnly )
				retSize.Width += SystemInformation.VerticalScrollBarWidth;

			if ( includeBorders )
				this.AdjustSizeForOwnerBorders( owner, ownerContext, ref retSize );

			return retSize;
		}

		#endregion // GetSize
		
		#region OnAfterEnterEditMode

		/// <summary>
		/// Called after the editor has entered edit mode. You can override this method to perform
		/// any processing that needs to be invoked once the edit mode has been entered.
		/// </summary>
		protected override void OnAfterEnterEditMode()
		{
			this.ElementBeingEdited.DirtyChildElements( true );

			base.OnAfterEnterEditMode();		
		}

		#endregion // OnAfterEnterEditMode

		#region DoDropDown

		/// <summary>
		/// Drops down the drop down portion of the combo box deal with date.
		/// </summary>
		/// <returns>True if the dropdown got dropped down.</returns>
		protected override bool DoDropDown( )
		{
			try
			{
                // Set before the calendar is created and its selection assigned, because assigning
                // SelectionStart raises OnDateChanged. The finally block clears it on every exit
                // path, including the early return and any exception.
                this.wasValueAssignedFromDD = true;

                // A disabled or read-only owner gets no dropdown, and the method returns false.
                if ( ! this.ElementBeingEdited.Owner.IsEnabled( this.ElementBeingEdited.OwnerContext ) ||
                    this.ElementBeingEdited.Owner.IsReadOnly( this.ElementBeingEdited.OwnerContext ) )
                    return false;

                // the editor should always have an edit element as it should enter edit mode when DropDown() is
                // raised
                //
                DateTimeEditorDropDownButtonUIElement ddButtonElement = this.ElementBeingEdited.GetDescendant( typeof(DateTimeEditorDropDownButtonUIElement) ) as DateTimeEditorDropDownButtonUIElement;

                if ( null != ddButtonElement )
                {
                    // The button is shown pressed while the calendar is open. DoCloseUp clears
                    // Pushed, and the timer resets the visual state.
                    ddButtonElement.Pushed = true;
                    ddButtonElement.ButtonState = Infragistics.Win.UIElementButtonState.MouseDownAndOver;
                    ddButtonElement.Invalidate( );
                }

                this.MonthDropDown.DropDown( this.ElementBeingEdited );

                return true;
            }
            finally
            {
                this.wasValueAssignedFromDD = false;
            }
        }

		#endregion // DoDropDown

		#region DoCloseUp

        /// <summary>
        /// Invokes when the drop down is closed down.
        /// </summary>
		protected override void DoCloseUp( )
		{
            // Passing false for notifyEditor keeps CloseDropDown from calling back into CloseUp.
            this.MonthDropDown.CloseDropDown( true, false );

            DateTimeEditorDropDownButtonUIElement ddButtonElement = this.ElementBeingEdited.GetDescendant( typeof(DateTimeEditorDropDownButtonUIElement) ) as DateTimeEditorDropDownButtonUIElement;

            if ( null != ddButtonElement )
            {
                ddButtonElement.Pushed = false;
                ddButtonElement.Invalidate( );
            }
		}

		#endregion // DoCloseUp

		#region CanEditType

		/// <summary>
		/// Returns a value indicating whether the editor is capable of editing values of the specified type.
		/// </summary>
		/// <param name="type">Type of the data value to test.</param>
		/// <returns>Returns true if the editor is capable of editing data values of the specified type.</returns>
		public override bool CanEditType( System.Type type )
		{
			if ( typeof( DateTime ) == type ) return true;
			if ( typeof( string ) == type ) return true;

			// Types other than DateTime and string are editable when their converter can convert
			// from DateTime.
			return System.ComponentModel.TypeDescriptor.GetConverter( type ).CanConvertFrom( typeof( DateTime ) );
		}

		/// <summary>
		/// Returns a value indicating whether the editor is capable of rendering values of the specified type.
		/// </summary>
		/// <param name="type">Type of the data value to test.</param>
		/// <returns>Returns true if the editor is capable of rendering data values of the specified type.</returns>
		public override bool CanRenderType( System.Type type )
		{
			if ( typeof( DateTime ) == type ) return true;
			if ( typeof( string ) == type ) return true;

			// Types other than DateTime and string are renderable when their converter can convert
			// to DateTime.
			return System.ComponentModel.TypeDescriptor.GetConverter( type ).CanConvertTo( typeof( DateTime ) );
		}

		#endregion // CanEditType

		#region IsInputKey

		/// <summary>
		/// Determines if the specified key is a regular input key or a special key that requires preprocessing.
		/// You should override this member to return true for specific keys 
		/// (such as the RETURN Key and the ESC Key) when you don't want the key to be intercepted by the container or its control.
		/// </summary>
		/// <param name="keyData">One of the System.Windows.Forms.Keys values.</param>
		/// <returns>true if the specified key is a regular input key; otherwise, false.</returns>
		public override bool IsInputKey( Keys keyData )
		{
			if ( !this.IsInEditMode )
				return false;

			// When closed, Alt+Up, Alt+Down and F4 are claimed for opening the dropdown. When
			// open, the arrows, F4, Escape and Enter are claimed so the calendar gets them. Every
			// other key returns false while the dropdown is open.
			if ( !this.IsDroppedDown )
			{
				if ( keyData == ( Keys.Alt | Keys.Up ) || keyData == ( Keys.Alt | Keys.Down ) )
					return true;
				else if ( keyData == Keys.F4 )
					return true;

				return base.IsInputKey( keyData );
			}
			else
			{
				if ( ( keyData == Keys.F4 ) || ( keyData == Keys.Up ) || ( keyData == Keys.Down )||
					( keyData == Keys.Left ) || ( keyData == Keys.Right ) ||
					( keyData == Keys.Escape ) || ( keyData == Keys.Enter ) )
				{
					return true;
				}
			}

			return false;
		}

		#endregion // IsInputKey

		#region Focused

		/// <summary>
		/// Whether the input focus is currently residing in the editor's edit control.
		/// </summary>
		public override bool Focused
		{
			get
			{
				// The editor reports focus only while the calendar is dropped down.
				if ( this.IsDroppedDown ) return true;
				return false;
			}
		}

		#endregion // Focused

		#region CanFocus

		/// <summary>
		/// Indicates whether or not the editor or the editor's edit control can be focused.
		/// </summary>
		public override bool CanFocus
		{
			get
			{
				// The editor itself never takes focus, and Focus always returns false.
				return false;
			}
		}		

		/// <summary>
		/// Attempts to give the input focus to the edit control.
		/// </summary>
		/// <returns>The return value indicates whether or not the operation was successful.</returns>
		public override bool Focus( )
		{
			return false;
		}

		#endregion // CanFocus

		#region MonthDropDown
		
		/// <summary>
		/// Each read disposes any existing calendar and builds a new one, so callers should read
		/// this once per operation and keep the result rather than reading it again.
		/// </summary>
		internal MonthDropDown MonthDropDown
		{
			get
			{ 
                if ( null != this.monthDropDown )
                    this.monthDropDown.Dispose( ); 

                // Asserting unmanaged code permission lets the bordered subclass be created. If
                // the assert or the creation throws, the plain calendar without the border is used
                // instead, so the dropdown still opens with reduced permissions.
                try
                {
                    SecurityPermission securityPermission = new SecurityPermission(
                        SecurityPermissionFlag.UnmanagedCode );
                    securityPermission.Assert( );
                    this.CreateMonthDropDown( );
                }
                catch
                {
                    this.monthDropDown = new MonthDropDown( this ); 
                }
				 
                return this.monthDropDown; 
            }
		}

        private void CreateMonthDropDown( )
        {
            this.monthDropDown = new MonthDropDownWithUIPermissions( this );
        }

        internal void CleanupMonthDropDown( )
        {
            if ( null == this.monthDropDown )
                return;

            // If the dropdown closes before the timer fires, the timer is stopped here, and the
            // button is given the MouseOver state the tick would have set.
            if ( null != this.monthDropDown.timerForTransparencyHack )
            {
                this.monthDropDown.timerForTransparencyHack.Tick -= new EventHandler( this.monthDropDown.HandleTimerForTransparencyHackTick );
                this.monthDropDown.timerForTransparencyHack.Dispose( );
                this.monthDropDown.timerForTransparencyHack = null;

                DateTimeEditorDropDownButtonUIElement ddButtonElement = this.ElementBeingEdited.GetDescendant( typeof(DateTimeEditorDropDownButtonUIElement) ) as DateTimeEditorDropDownButtonUIElement;
                if( null != ddButtonElement )
                {
                    ddButtonElement.ButtonState = UIElementButtonState.MouseOver;
                    ddButtonElement.Invalidate( );
                }
            }

            // The parent is detached before disposing, and the field is cleared, so the next
            // MonthDropDown read builds a fresh calendar.
            this.monthDropDown.Parent = null;
            this.monthDropDown.Dispose( );
            this.monthDropDown = null;
        }

		#endregion // MonthDropDown

		#region DropDownButtonDisplayStyle

		/// <summary>
		/// Specifies how or when the drop down button is displayed on the element.
		/// </summary>
		public ButtonDisplayStyle DropDownButtonDisplayStyle
		{
			get
			{
				return this.dropDownButtonDisplayStyle;
			}
			set
			{
				if ( this.dropDownButtonDisplayStyle != value )
				{
					this.dropDownButtonDisplayStyle = value;

					if ( null != this.ElementBeingEdited )
						this.ElementBeingEdited.DirtyChildElements( true );
				}
			}
		}

		#endregion // DropDownButtonDisplayStyle

		#region SpinButtonDisplayStyle

		/// <summary>
		/// Specifies the ButtonDisplayStyle for the spin button.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public ButtonDisplayStyle GetSpinButtonDisplayStyle( )
		{
			return this.spinButtonDisplayStyle;
		}

		/// <summary>
		/// Specifies the ButtonDisplayStyle for the spin button.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void SetSpinButtonDisplayStyle( ButtonDisplayStyle newVal )
		{
			this.spinButtonDisplayStyle = newVal;

			if ( null != this.ElementBeingEdited )
				this.ElementBeingEdited.DirtyChildElements( true );
		}

		#endregion // SpinButtonDisplayStyle

		#region DropDownButtonAlignment

		/// <summary>
		/// Specifies the alignment of the drop down button. The default is right.
		/// </summary>
		public ButtonAlignment DropDownButtonAlignment
		{
			get
			{
				return this.dropDownButtonAlignment;
			}
			set
			{
				if ( this.dropDownButtonAlignment != value )
				{
					this.dropDownButtonAlignment = value;

					if ( null != this.ElementBeingEdited )
						this.ElementBeingEdited.DirtyChildElements( true );
				}
			}
		}

		#endregion // DropDownButtonAlignment

		#region SpinButtonAlignment
		
		/// <summary>
		/// Specifies the alignment of the spin button. The default is right.
		/// </summary>
		public ButtonAlignment SpinButtonAlignment
		{
			get
			{
				return this.spinButtonAlignment;
			}
			set
			{
				if ( this.spinButtonAlignment != value )
				{
					this.spinButtonAlignment = value;

					if ( null != this.ElementBeingEdited )
						this.ElementBeingEdited.DirtyChildElements( true );
				}
			}
		}
		#endregion // SpinButtonAlignment

		#region EditorWithMask.Value

		// Exposes the value of the underlying masked editor to the month dropdown.
		//
		internal object EditorWithMaskValue
		{
			get { return base.Value; }
			set { base.Value = value; }
		}

		#endregion //EditorWithMask.Value

		#region DropDownListAlignment

		/// <summary>
		/// Specifies the alignment of the drop down calendar with respect to the edit area.
		/// </summary>
		public DropDownListAlignment DropDownListAlignment
		{
			get
			{
				return this.dropDownListAlignment;
			}
			set
			{
				if ( this.dropDownListAlignment != value )
				{
					// Close the dropdown if opened so when the dropdown reopens it will open
					// with the new alignment.
					//
					if ( this.IsInEditMode && this.IsDroppedDown )
						this.CloseUp( );

					this.dropDownListAlignment = value;
				}
			}
		}
		#endregion // DropDownListAlignment

		#region OnMonthDropDownLeave

		/// <summary>
		/// Invoked by MonthDropDown when the mouse leaves the month dropdown.
		/// </summary>
		protected internal void OnMonthDropDownLeave( )
		{
			this.DoCloseUp( );
		}

		#endregion // OnMonthDropDownLeave

		#region WantsOwnerKeyEvents

		/// <summary>
		/// Gets a value indicating whether this editor should be
		/// receiving notifications when the owner's key events are invoked.
		/// </summary>
		protected override bool WantsOwnerKeyEvents
		{
			get
			{
				return true;
			}
		}

		#endregion //WantsOwnerKeyEvents

		#region OnOwnerKeyDown
		
		/// <summary>
		/// Called when the owner receives a key down notification.
		/// </summary>
		/// <param name="sender">The object sending this notification.</param>
		/// <param name="e">The event parameters.</param>
		protected override void OnOwnerKeyDown( object sender, KeyEventArgs e )
		{
			// Toggle the drop down when the user presses F4 or alt + up or alt + down.
			//
			if ( e.Alt && ( Keys.Down == e.KeyCode || Keys.Up == e.KeyCode ) || // the altKeyDown will always return false, must check the event
				e.KeyData == Keys.F4 )
			{
				if ( this.IsDroppedDown )
					this.CloseUp();
				else
					this.DropDown();
			}
			else 
				base.OnOwnerKeyDown( sender, e );
		}

		#endregion //OnOwnerKeyDown

		#region SupportsDropDown

		/// <summary>
		/// Whether the textbox has a dropdown.
		/// </summary>
		public override bool SupportsDropDown
		{ 
			get
			{
				return true;
			}
		}

		#endregion // SupportsDropDown

		#region OnBeforeExitEditMode
		
	/// <summary>
	/// Invoked before the editor is about to leave the edit mode.
	/// </summary>
	/// <param name="cancel">Set to true to cancel leaving the edit mode.</param>
	/// <param name="forceExit">If true, the editor is being forced out of edit mode.</param>
	/// <param name="applyChanges">If true, the changes to the value should be applied.</param>
	protected override void OnBeforeExitEditMode( ref bool cancel, bool forceExit, bool applyChanges ) 
	{
		// The base editor may cancel the exit. In that case the dropdown stays as it is.
		base.OnBeforeExitEditMode( ref cancel, forceExit, applyChanges );

		// must allow the base editor to cancel the exit process
		//
		if ( cancel )
			return;

		if ( null != this.ElementBeingEdited )
		{
			DateTimeEditorDropDownButtonUIElement ddButtonElement = this.ElementBeingEdited.GetDescendant( typeof(DateTimeEditorDropDownButtonUIElement) ) as DateTimeEditorDropDownButtonUIElement;

            if ( null != ddButtonElement && ddButtonElement.ButtonState != UIElementButtonState.MouseOver )
			{
				ddButtonElement.ButtonState = UIElementButtonState.MouseOver;
				ddButtonElement.Invalidate( );
			}
		}

		// Any open dropdown is closed on the way out of edit mode.
		this.CloseUp( );
	}

		#endregion // OnBeforeExitEditMode
		
		#region Clone

        object ICloneable.Clone()
        {
            DateTimeEditor cloned = new DateTimeEditor();

            this.InitializeFrom(cloned);

            return cloned;
        }

        /// <summary>
	/// Initializes an editor for being used by the specified owner. If none is specified then the editor resets its properties to the default.
	/// </summary>
	/// <param name="source">Editor being initialized from.</param>
	protected override void InitializeFrom( EmbeddableEditorBase source )
	{
		base.InitializeFrom( source );

		DateTimeEditor ddSource = source as DateTimeEditor;

		ddSource.dropDownButtonAlignment = this.dropDownButtonAlignment;
		ddSource.dropDownButtonDisplayStyle = this.dropDownButtonDisplayStyle;
		ddSource.spinButtonDisplayStyle = this.spinButtonDisplayStyle;
		ddSource.spinButtonAlignment = this.spinButtonAlignment;
		ddSource.dropDownListAlignment = this.dropDownListAlignment;
	}

		#endregion // Clone
	}

	#region MonthDropDown

    /// <summary>
	/// Dropdown window for the DateTimeEditor
	/// </summary>
	[ToolboxItem(false)]
	public class MonthDropDown : MonthCalendar
	{
		private DateTimeEditor datetimeEditor = null;

        internal System.Windows.Forms.Timer timerForTransparencyHack = null;
        internal bool dateChanged             = false;
        private Control control               = null;
        internal bool dateChangedNonNull      = false;

		#region Constructor

		/// <summary>
		/// Create the drop down
		/// </summary>
		/// <param name="editor">Reference of the time editor</param>
		public MonthDropDown( DateTimeEditor editor)
		{
			this.datetimeEditor = editor;
			// Only a single date can be selected. The handle is created at construction so the
			// calendar's sizes and styles are available before DropDown.
			this.MaxSelectionCount = 1;

            // Force the creation of the handle.
            //
            IntPtr handle = this.Handle;
        }

		#endregion // Constructor

        #region DropDown

        internal void DropDown( EmbeddableUIElementBase element )
        {
            this.datetimeEditor = element.Editor as DateTimeEditor;
            this.control        = element.Owner.GetControl( element.OwnerContext );

            AppearanceData appData = new AppearanceData( );
            AppearancePropFlags requestedProperties = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor;
            this.datetimeEditor.ElementBeingEdited.Owner.ResolveAppearance( this.datetimeEditor.ElementBeingEdited.OwnerContext, ref appData, ref requestedProperties );
            
            // A control that does not support transparent back colours throws if given one, so the
            // alpha is forced to 0xFF. For example, a resolved colour with alpha 0 is shown opaque
            // with the same RGB.
            if( ( this.GetStyle( ControlStyles.SupportsTransparentBackColor ) ) )
                this.BackColor = appData.BackColor;
            else
                this.BackColor = Color.FromArgb( 0xFF, appData.BackColor );
			this.ForeColor = appData.ForeColor;


            // Figure out the size of different elements and their offsets.
            //
            Size monthSize  = this.SingleMonthSize;

            // Adds 2 pixels to each dimension of one month. For example, a 178x154 month gives a
            // 180x156 dropdown.
            Size dropDownSize  = new Size( monthSize.Width + 2, monthSize.Height + 2 );
            
            // Set up the parameters that will be used to calculate the position of the drop down window.
            //
            Rectangle ddButtonRect           = element.Rect;

            Point dropDownPoint = new Point( ddButtonRect.Left, ddButtonRect.Bottom );
            dropDownPoint       = element.Owner.GetControl( element.OwnerContext ).PointToScreen( dropDownPoint );
            
            // Make allowance for the location of the drop down
            //
            Size locationOffset = element.Owner.GetDropDownListOffset( element.OwnerContext );
            dropDownPoint.X += locationOffset.Width;
            dropDownPoint.Y += locationOffset.Height;

            // If the dropdown has to be right aligned, then adjust the drop down location
            // to the right end of the element. If it has to be centered, center it on the element.
            //
            if ( this.datetimeEditor.DropDownListAlignment == DropDownListAlignment.Right )
            {
                int rightAlignVal = this.SingleMonthSize.Width - ddButtonRect.Width;
                 dropDownPoint.X -=  rightAlignVal;
            }
			else if ( this.datetimeEditor.DropDownListAlignment == DropDownListAlignment.Center )
            {
                // Centring moves to the element's midpoint and then back by half the calendar
                // width. For example, with an element 100 wide and a month 180 wide, X becomes X +
                // 50 - 90.
                dropDownPoint.X = dropDownPoint.X + ddButtonRect.Width / 2;
				dropDownPoint.X = dropDownPoint.X - this.SingleMonthSize.Width / 2;
            }

            DateTime dt = DateTime.Today;

			// Reset the flag which gets set when the editor has no value.
			//
            this.dateChangedNonNull = false;
            if ( this.datetimeEditor.IsValid && 
                this.datetimeEditor.Value != null && this.datetimeEditor.Value != DBNull.Value )
            {
                if ( this.datetimeEditor.Value is string )
                {
                    string valueAsString = this.datetimeEditor.Value as string;

                    string origFormat = null;
                    IFormatProvider origProvider = null;
                    this.datetimeEditor.ElementBeingEdited.Owner.GetFormatInfo( this.datetimeEditor.ElementBeingEdited.OwnerContext, out origFormat, out origProvider );

					// if the string representation is invalid get value for the 
					// actual mask so we don't throw an exception below
					//
					try
					{
						if( null != this.datetimeEditor.ElementBeingEdited )
                        {
                            string maskMode      =  null;
                            
                            Infragistics.Win.UltraWinMaskedEdit.MaskMode originalMaskMode    = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
                            Infragistics.Win.UltraWinMaskedEdit.MaskMode maskModeForDisplay = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
                            Infragistics.Win.UltraWinMaskedEdit.MaskMode maskModeForEdit    = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;

                            this.datetimeEditor.ElementBeingEdited.Owner.GetMaskInfo( this.datetimeEditor.ElementBeingEdited.OwnerContext, out maskMode, out originalMaskMode, out maskModeForDisplay, out maskModeForEdit );

                            if( maskMode != null )
                            {
                                // When a mask is set, the text in the owner's original mask mode
                                // replaces the display string before parsing.
                                string rawVal = this.datetimeEditor.GetText( originalMaskMode );
                                if( rawVal != null )
                                    valueAsString = rawVal;
                            }
                        }
						// Parsing uses the owner's format provider. If parsing fails for any
						// reason, including a partly entered mask, the calendar opens on today's
						// date.
						dt = DateTime.Parse( valueAsString, origProvider );
					}
					catch
					{
						dt = DateTime.Today;
					}
                }
                else
                {
					try
					{
						// A non-string value that is not a DateTime fails the cast and falls back
						// to today.
						dt = (DateTime)this.datetimeEditor.Value;
					}
					catch
					{
						dt = DateTime.Today;
					}
                }
            }
			else
			{
                this.dateChangedNonNull = true;
            }

            // The range is set before the selection is assigned, so the selection is checked
            // against this owner's limits.
            this.MinDate = this.datetimeEditor.MinDate;
            this.MaxDate = this.datetimeEditor.MaxDate;

	        // A value outside the owner's range would not fit the calendar's MinDate and MaxDate,
	        // so out-of-range values fall back to MaxDate rather than MinDate.
	        if ( this.datetimeEditor.ValidateDateRange( dt ) )
	            this.SelectionStart = this.SelectionEnd = dt;
			else
				this.SelectionStart = this.SelectionEnd = this.datetimeEditor.MaxDate;

            Rectangle rectInScreen = element.Control.RectangleToScreen( element.Rect );

			// Reset the flag which gets set when the user select today's date in the
			// drop down.
			//
            this.dateChanged = false;
            
            DropDownManager.DropDown( element.Owner.GetControl( element.OwnerContext ),
                this, null, new EventHandler( this.HandleDropDownClosed ), rectInScreen,
                dropDownSize, dropDownPoint, false );

			this.Show( );
			this.Focus( );


            // Implement the transparency hack. Get the button element and set its state to 
            // MouseOver shortly after the drop down is dropped down.
            //

            DateTimeEditorDropDownButtonUIElement ddButtonElement = element.GetDescendant( typeof(DateTimeEditorDropDownButtonUIElement) ) as DateTimeEditorDropDownButtonUIElement;
            // After 150 ms the button is set back to MouseOver. The tick handler unhooks and
            // disposes the timer, so the timer fires only once.
            if( null != ddButtonElement )
            {
                timerForTransparencyHack          = new System.Windows.Forms.Timer();
                timerForTransparencyHack.Tick     += new EventHandler( this.HandleTimerForTransparencyHackTick );
                timerForTransparencyHack.Interval = 150;
                timerForTransparencyHack.Enabled  = true;
            }
        }

        internal void HandleTimerForTransparencyHackTick( object sender, EventArgs e )
        {
            if ( null != this.datetimeEditor.ElementBeingEdited )
            {
                DateTimeEditorDropDownButtonUIElement ddButtonElement = this.datetimeEditor.ElementBeingEdited.GetDescendant( typeof(DateTimeEditorDropDownButtonUIElement) ) as DateTimeEditorDropDownButtonUIElement;

                if ( null != ddButtonElement )
                {
                    ddButtonElement.ButtonState = Infragistics.Win.UIElementButtonState.MouseOver;
                    ddButtonElement.Invalidate( );
                }
            }

            // The handler unhooks itself, and CleanupMonthDropDown does the same if the dropdown
            // closes before the tick.
            this.timerForTransparencyHack.Tick -= new EventHandler( this.HandleTimerForTransparencyHackTick );
            this.timerForTransparencyHack.Dispose( );
            this.timerForTransparencyHack = null;

        }

        internal void HandleDropDownClosed( object sender, EventArgs e )
        {
            // If the editor had no value and today's date got picked, the calendar doesn't
            // see a date change, so notify about it here.
            //
            if ( this.dateChangedNonNull && this.SelectionStart == DateTime.Today && this.dateChanged )
				this.OnDateChanged( new DateRangeEventArgs( this.SelectionStart, this.SelectionEnd ) );

            this.CloseDropDown( false, true );
        }

		internal void CloseDropDown( bool closeDropDown, bool notifyEditor )
		{
            // With notifyEditor set, CloseUp runs DoCloseUp, which reads MonthDropDown and so
            // disposes this instance. CleanupMonthDropDown then disposes the new one.
            EmbeddableUIElementBase element = this.datetimeEditor.ElementBeingEdited;

			// Once the editor has left edit mode, the control stored at drop-down time is used to
			// close the dropdown.
			Control control = null != element ? element.Owner.GetControl( element.OwnerContext ) : this.control;
            
			if ( closeDropDown )
				DropDownManager.CloseDropDown( control );

			if ( notifyEditor && null != this.datetimeEditor )
				// Close up the drop down. Its a method defined in the owner.
				//
				this.datetimeEditor.CloseUp( );

            // The 'CloseUp' should already have set these to null but
            // just to be safe.
            //
            if ( null != this.datetimeEditor )
                this.datetimeEditor.CleanupMonthDropDown( );
        }

        #endregion // DropDown

        #region Event Handlers


		#region OnKeyDown

		/// <summary>
		/// Called when the user has depressed one of the keys.
		/// </summary>
		/// <param name="e">Special case event parameter that has information about whether the event was intercepted by the parent control.</param>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			// The editor's KeyDown is raised first so the owner's handlers can consume the key
			// before the calendar acts on it.
			if ( null != this.datetimeEditor.ElementBeingEdited )
				this.datetimeEditor.ElementBeingEdited.Editor.RaiseKeyDownEvent( e );

			if ( e.Handled ) return;

			// Keys that arrive after the editor has left edit mode close the dropdown and are
			// consumed.
			if ( null == this.datetimeEditor.ElementBeingEdited || 
				! this.datetimeEditor.ElementBeingEdited.Editor.IsInEditMode )
			{
				// Final check - if ElementBeingEdited is null, close the drop down.
				//
                this.CloseDropDown( true, true );
				e.Handled = true;
				return;
			}

			// Close the drop down when alt + up, alt + down or F4 is pressed.
			//
			if ( e.Alt && ( Keys.Down == e.KeyCode || Keys.Up == e.KeyCode ) || 
				e.KeyData == Keys.F4 ) 
			{
				this.CloseDropDown( true, true );

				// Consume the key so base class doesn't do the default thing for the key.
				//
				e.Handled = true;
				return;
			}
			else 
			{
				Keys keyData = e.KeyData;
				// Enter and Escape both close the dropdown. Either way the selection was already
				// written to the editor by OnDateChanged, and these keys do not restore the
				// earlier value.
				if ( Keys.Enter == keyData || Keys.Escape == keyData )
				{
					this.CloseDropDown( true, true );
					e.Handled = true;
				}
			}

			base.OnKeyDown( e );
		}

		#endregion // OnKeyDown

		#region OnKeyUp

		/// <summary>
		/// Called when the user has released one of the keys.
		/// </summary>
		/// <param name="e">Special case event parameter that has information about whether the event was intercepted by the parent control.</param>
		protected override void OnKeyUp( KeyEventArgs e )
		{
			if ( null != this.datetimeEditor.ElementBeingEdited )
				this.datetimeEditor.ElementBeingEdited.Editor.RaiseKeyUpEvent( e );

			if ( e.Handled ) return;
			
			base.OnKeyUp( e );
		}

		#endregion // OnKeyUp

		#region OnKeyPress

		/// <summary>
		/// Called when the user has pressed one of the keys.
		/// </summary>
		/// <param name="e">Special case event parameter that has information about whether the event was intercepted by the parent control.</param>
		protected override void OnKeyPress( KeyPressEventArgs e )
		{
			if ( null != this.datetimeEditor.ElementBeingEdited )
				this.datetimeEditor.ElementBeingEdited.Editor.RaiseKeyPressEvent( e );

			if ( e.Handled ) return;
			
			base.OnKeyPress( e );
		}

		#endregion // OnKeyPress
		
		#region OnMouseUp
		/// <summary>
		/// Handles the mouse up. This hides the drop down
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			MonthCalendar.HitTestInfo hitInfo = this.HitTest ( e.X, e.Y );

			// Clicking a date, the today link or a date from an adjacent month closes the
			// dropdown. Clicks on the navigation arrows and the title do not.
			if ( MonthCalendar.HitArea.Date       == hitInfo.HitArea || 
				MonthCalendar.HitArea.TodayLink  == hitInfo.HitArea || 
				MonthCalendar.HitArea.NextMonthDate  == hitInfo.HitArea ||
				MonthCalendar.HitArea.PrevMonthDate  == hitInfo.HitArea)
			{
                // With an empty editor, clicking today's date leaves the selection unchanged and
                // raises no DateChanged. Record the pick here so HandleDropDownClosed can raise
                // the event when the calendar closes.
                if (this.dateChangedNonNull && MonthCalendar.HitArea.Date == hitInfo.HitArea && 
                    this.SelectionStart == DateTime.Today)
                    this.dateChanged = true;

                this.CloseDropDown( true, true );
			}
			
			base.OnMouseUp( e );
		}

		#endregion // OnMouseUp

		#region OnDateChanged

		/// <summary>
		/// Handles the DateChanged event
		/// </summary>
		protected override void OnDateChanged(DateRangeEventArgs e)
		{
            this.dateChanged = true;

			// With no element being edited there is nothing to write to, so only the base event is
			// raised.
			if ( null == this.datetimeEditor.ElementBeingEdited )
			{
				base.OnDateChanged( e );
				return;
			}

            // The value is written through the base property, and the child elements are then
            // marked dirty so the displayed text matches.
            this.datetimeEditor.EditorWithMaskValue = e.Start;

			// Raise ValueChanged unless the value is being assigned while dropping down.
			//
            if ( ! this.datetimeEditor.wasValueAssignedFromDD )
            {
                this.datetimeEditor.RaiseValueChangedEvent( );
            }

            // Call DirtyChildElements to make sure the sub elements are marked dirty
            // and sync the uielement
            //
		    this.datetimeEditor.ElementBeingEdited.DirtyChildElements( );

			base.OnDateChanged( e );
		}
		
		#endregion // OnDateChanged

		#region IsInputKey
		/// <summary>
		/// Determines whether the specified key is a regular input key or a special key that requires preprocessing.
		/// </summary>
		protected override bool IsInputKey( Keys keyData )
		{
			// Outside edit mode no key is treated as input. The calendar's own keys are checked
			// first, then the owner's key mappings, then the editor's rules.
			if ( null == this.datetimeEditor || ! this.datetimeEditor.IsInEditMode )
				return false;

			// Let the monthcalendar handle its keys first and then
			// check the editor.
			//
			if ( base.IsInputKey( keyData ) )
				return true;

			if ( this.datetimeEditor.ElementBeingEdited.Owner.IsKeyMapped( keyData, this.datetimeEditor.ElementBeingEdited ) )
				return true;

			if ( this.datetimeEditor.IsInputKey( keyData ) )
				return true;

			return false;
		}
		#endregion // IsInputKey

		#endregion // Event Handlers

	}

    #endregion // MonthDropDown

    #region MonthDropDownWithUIPermissions

    /// <summary>
    /// Month dropdown used when unmanaged code permission is available. It draws a thin
    /// border around its window.
    /// </summary>
    [ToolboxItem(false)]
    public class MonthDropDownWithUIPermissions : MonthDropDown
    {
        private const int WS_BORDER = 0x00800000;

        #region Constructor

        /// <summary>
        /// Create a new instance of us
        /// </summary>
        /// <param name="editor">Datetime editor</param>
        public MonthDropDownWithUIPermissions( DateTimeEditor editor ) : base( editor )
        {
        }

        #endregion // Constructor

        #region CreateParams

        /// <summary>
        /// Gets the parameters used to create the window handle.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds a thin window border. This subclass is used only when the permission assert
                // succeeds.
                cp.Style |= WS_BORDER;
                return cp;
            }
        }

        #endregion // CreateParams
    }

    #endregion // MonthDropDownWithUIPermissions

}
