using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Infragistics.Win
{
	/// <summary>
	/// EmbeddableTextBox class.
	/// </summary>
	[ System.ComponentModel.ToolboxItem(false) ]
	public class EmbeddableTextBox : System.Windows.Forms.TextBox
    {
        #region Private Members

        /// <summary>
        /// Set by Initialize (in its finally block) and cleared by UnInitialize or by OnLeave when
        /// the editor is exiting edit mode; every event override first checks it for null and does
        /// nothing host-specific while it is null.
        /// </summary>
        private EmbeddableUIElementBase		    element         = null;
        /// <summary>
        /// True while Initialize is reconfiguring the box, so OnLeave does not notify the owner
        /// during that time; it is cleared at the end of Initialize, or in OnLeave when the host's
        /// form is not the active form.
        /// </summary>
        private bool						    ignoreOnLeave	= false;
        private bool						    disableOnLeave	= false;
        private VAlign						    vAlign			= VAlign.Top;
        private HAlign						    hAlign			= HAlign.Left;
        /// <summary>
        /// Set only around the Text assignment in SetText, so OnTextChanged can tell a programmatic
        /// change from a user edit and skip the listener for the former.
        /// </summary>
        private bool						    ignoreTextChanged = false;
        private Infragistics.Win.EditorWithText	editor ;
        private bool						    autoSize;
        /// <summary>
        /// The measured text size reported by the owner; when auto-sizing, Initialize clamps it to
        /// editSize.
        /// </summary>
        private Size						    textSize			= Size.Empty;
        /// <summary>
        /// The upper bound for auto-sizing. Size.Empty means there is no bound.
        /// </summary>
        private Size						    editSize			= Size.Empty;
    
        #endregion Private Members

		#region Constructor
		/// <summary>
		///  Default constructor
		/// </summary>
		public EmbeddableTextBox()
		{
            
		}
		/// <summary>
		/// Constructor for EmbeddableUIElementBase
		/// </summary>
		/// <param name="owningEditor">The IEmbeddableEditor that's hosting this element.</param>
		public EmbeddableTextBox(EditorWithText	owningEditor)
		{
            // Dispose uses this reference to tell the editor that the text box is going away. A
            // box made with the default constructor gives no such notice.
            this.editor = owningEditor;
		}
        #endregion Constructor
  
		#region Base Class Overrides


		/// <summary>
		/// Handles keys sent by OnWmKeyDown (in FocusWatcher), and determines if 
		/// keys should be processed.
		/// </summary>
		/// <param name="keyData">The keys to check.</param>
		/// <returns>Whether the keys are input keys handled by the embedded text box.
		/// </returns>
		protected override bool IsInputKey(Keys keyData)
		{
			if ( null == this.OwningElement )
				return false;

			// If the key is normally an input key for the text box, it is one here too.
			// We don't want to do anything differently if it is normally an input key
			// but unmapped so that it can be passed to the container for processing.
			//
			if ( base.IsInputKey(keyData) )
				return true;

			// Keys the owner maps to its own actions count as input keys, so the form's dialog-key
			// processing does not take them first.
			if ( this.OwningElement.Owner.IsKeyMapped(keyData, this.OwningElement) )
				return true;

			// The embeddable text box may be embedded in the editor in cases other than
			// in edit state. In such situations we need to return true if the editor's
			// IsInputKey returns true.
			//
			if ( this.OwningElement.Editor.IsInputKey( keyData ) )
				return true;

			// A key that neither the text box, the owner nor the editor claims is left to the
			// container's normal processing.
			return false;
		}

		/// <summary>
		/// OnEnter
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnEnter(System.EventArgs e)
		{
			if( this.element == null )
				return;

			// GetAppearance
			//
			AppearanceData newAppearanceData		= new AppearanceData();

			// This is the same property set that Initialize requests, so entering the box again
			// gives it the same look it had when it was initialized.
			AppearancePropFlags requestedProps	= AppearancePropFlags.BackColor
				| AppearancePropFlags.ForeColor
				| AppearancePropFlags.FontName
				| AppearancePropFlags.TextHAlign
				| AppearancePropFlags.TextVAlign
				| AppearancePropFlags.FontBold
				| AppearancePropFlags.FontItalic
				| AppearancePropFlags.FontUnderline
				| AppearancePropFlags.FontStrikeout
				| AppearancePropFlags.FontSize
				| AppearancePropFlags.Cursor;
			// In increment search, the text box needs to be set on a listbox item in the combo drop down,
			// however in that case the owner and owner context are just the same as that of the element.
			// Since those could be null in case the editor is not in the edit mode.
			//
			if ( this.element != null && this.element.Owner != null )
			{
				// Appearance is resolved again on each enter, so hot-tracking state and owner
				// changes made since Initialize are picked up.
				this.element.Owner.ResolveAppearance( this.element.OwnerContext, ref newAppearanceData, ref requestedProps, EmbeddableEditorArea.Text, this.element.IsHotTracking );

				this.SetAppearance( newAppearanceData );

				// Notify the editor that we're entering it.
				//
				this.element.Owner.OnEnterEditor( this.element.Editor );
			}

			// The base call comes last, so Enter handlers already see the resolved appearance and
			// the editor already knows it has been entered.
			base.OnEnter(e);
		}

		/// <summary>
		/// Unhooks listener and disposes Graphics object
		/// </summary>
		/// <param name="disposing">True to release both managed and unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			// Only a disposing call notifies the editor. A finalizer call (disposing false) must
			// not touch other managed objects.
			if (disposing && this.editor != null)
				this.editor.OnEmbeddableTextBoxDisposed();

			base.Dispose( disposing );
		}

        #endregion Base Class Overrides

        #region Others
		private void SetAppearance( AppearanceData appearanceData )
		{
			// Applies a resolved appearance to the box. The font is only taken when the host
			// control is alive, and an unset cursor falls back to the I-beam.
			this.ForeColor	= appearanceData.ForeColor;

			// Back color needs to be opaque, otherwise the text may accidentally render through
			// the text box.
			//
			if ( this.GetStyle( ControlStyles.SupportsTransparentBackColor ) )
				this.BackColor = appearanceData.BackColor;
			else
				this.BackColor = Color.FromArgb( 255, appearanceData.BackColor );
			
			// These go through the custom properties, so Default maps to Left or Top and the
			// WinForms TextAlign stays in sync.
			this.TextHAlign = appearanceData.TextHAlign;
			this.TextVAlign = appearanceData.TextVAlign;

			Control ctl = null;

			if ( null != this.element && null != this.element.Owner )
				ctl = this.element.Owner.GetControl( this.element.OwnerContext );

			// If the control is disposing or disposed, then we just don't need to do anything
			// here.
			//
			if ( null != ctl && ! ctl.Disposing && ! ctl.IsDisposed )
			{
				// The appearance font is applied on top of the host control's font, so any
				// attributes left unresolved inherit from the host.
				Font f = appearanceData.FontData.CreateFont( ctl.Font );

				if ( null != f )
					this.Font = f;
			}

			// Do surface it cursor
			//
			if ( null != appearanceData.Cursor )
				this.Cursor = appearanceData.Cursor;
			else
				this.Cursor = Cursors.IBeam;
		}

		/// <summary>
		/// Initializes the control, setting up all of the control properties
		/// based upon the embedded text box's owner.
		/// </summary>
		/// <param name="owningElement">The embeddable element being initialized.</param>
		public void Initialize(EmbeddableUIElementBase owningElement)
		{
            // The finally block stores owningElement even if the setup below throws partway, so
            // later events still find their owner.
            try
            {
                //Store the element for later use, but only do so within
                //the finally clause in order to guarantee that it 
                //occurrs after the form might have been hidden in 
                //response to the parent having focus (for instance)
			
                if ( null == owningElement )
                    return;
			
                // If the text box is already initialized and owned by a component, then
                // just re-parent it.
                //
                if ( this.OwningElement != null )
                {
                    // A box that is already owned is only re-parented, keeping its current
                    // settings and text. Errors from GetControl are swallowed, leaving the parent
                    // as it was.
                    try
                    {
                        if ( null == base.Parent )
                            base.Parent = this.OwningElement.Owner.GetControl( this.OwningElement.OwnerContext );
                    }
                    catch
                    {
                    }
                    // In this case ignoreOnLeave is not touched and the existing element is kept.
                    // The new owningElement is still stored by the finally block.
                    return;
                }
			
                // Set the flag telling people not to respond to our private events
                //
                ignoreOnLeave		= true;
			
                // Do default initialization
                //
                this.PasswordChar	= '\0';
                // These defaults reset everything the previous owner may have changed, before the
                // new owner's values are applied below.
                this.CharacterCasing= CharacterCasing.Normal;
                this.Multiline		= false;
                this.WordWrap		= true;
                this.ReadOnly		= false;
                this.AutoSize		= false;
                this.BorderStyle	= BorderStyle.None;
                // 32767 is the default until the owner supplies its own limit through
                // GetMaxLength.
                this.MaxLength		= 32767;
                this.Enabled		= true;
                this.TextAlign		= HorizontalAlignment.Left;
			
                {
                    // Status that needs to be explicitly attained from the editor
                    try
                    {
                        // The parent must be set before the auto-size and appearance steps,
                        // because they depend on Left/Top and on the host control.
                        this.Parent = owningElement.Owner.GetControl( owningElement.OwnerContext );
                    }
                    catch
                    {
                    }

                    // Set the ImeMode so the text box doesn't switch to MeModeOff
                    if ( null != this.Parent )
                        this.ImeMode = this.Parent.ImeMode;
                }

                // Get/Set Auto-sizing details
                //
                object ownerContext = owningElement.OwnerContext;
                // GetAutoSizeEditInfo writes directly into the autoSize, textSize and editSize
                // fields through its out parameters.
                this.autoSize	= false;
            
                // When this returns false, auto-sizing is switched off whatever was written to
                // autoSize.
                bool resultGetAutoSizeEditInfo = owningElement.Owner.GetAutoSizeEditInfo(
                    ownerContext, out autoSize, out textSize, out editSize );
                if ( resultGetAutoSizeEditInfo )
                {
                    if ( this.autoSize )
                    {
                        // Example: textSize 300x20 with editSize 200x60 is clamped to 200x20.
                        if ( this.editSize != Size.Empty )
                        {
                            if ( this.textSize.Width > this.editSize.Width )
                                this.textSize.Width = this.editSize.Width;
                            if ( this.textSize.Height > this.editSize.Height )
                                this.textSize.Height = this.editSize.Height;
                        }
                    
                        // The size is taken as it is when Empty, so a size that was not reported
                        // does not shrink the box to zero.
                        if ( this.textSize != Size.Empty )
                            this.SetBounds( this.Left, this.Top, this.textSize.Width, this.textSize.Height );
						
                        // we must also set the BorderStyle and size relative
                        // to the element's rectangle.
                        int w = owningElement.Rect.Right - this.Left;
                        // This is the space left inside the element from the box's current
                        // top-left corner. A border is shown when the text overflows the cell.
                        int h = owningElement.Rect.Bottom - this.Top;

                        if ( this.textSize.Width > w || this.textSize.Height > h )
                            this.BorderStyle = BorderStyle.FixedSingle;
                    }
                }
                else
                    this.autoSize = false;


                // Owner-specific settings come after the defaults, so a false result from
                // GetMaxLength or GetPasswordChar leaves the default in place.
                this.CharacterCasing = owningElement.Owner.GetCharacterCasing(ownerContext);
                int tmpMaxLength;
                if ( owningElement.Owner.GetMaxLength(ownerContext, out tmpMaxLength) )
                    this.MaxLength = tmpMaxLength;

                char tmpPasswordChar;
                if (owningElement.Owner.GetPasswordChar( ownerContext, out tmpPasswordChar) )
                    this.PasswordChar = tmpPasswordChar;
			
                this.Enabled		= owningElement.Owner.IsEnabled(ownerContext);
                this.Multiline		= owningElement.Owner.IsMultiLine(ownerContext);
                this.ReadOnly		= owningElement.Owner.IsReadOnly(ownerContext);
                this.WordWrap		= owningElement.Owner.WrapText(ownerContext);
                ContextMenu tmpContextMenu = owningElement.Owner.GetContextMenu(owningElement.OwnerContext);
                if ( tmpContextMenu != null )
                    this.ContextMenu	= tmpContextMenu;
                this.ScrollBars		= owningElement.Owner.GetTextBoxScrollBars(owningElement.OwnerContext);
				
				// An EditorWithText supplies the element's own text. Other editors have their raw
				// value converted, and a null value shows the owner's null text.
				EditorWithText ewt = owningElement.Editor as EditorWithText;
				if ( null != ewt )
					this.SetText( ewt.GetElementText( owningElement, true ) );
				else
				{
					object t	   = owningElement.Owner.GetValue(ownerContext);
					string nullText = string.Empty;
					owningElement.Owner.GetNullText(ownerContext, out nullText);
					if ( null != t )
					{
						string dataStr = string.Empty;
                    
						// We need to translate the value into a string here
						dataStr = owningElement.Editor.DataValueToText(t, owningElement.Owner, owningElement.OwnerContext );
					
						// A null conversion result is shown as an empty box rather than passed on
						// as null text.
						if ( null != dataStr )
							this.SetText( dataStr );
						else
							this.SetText( string.Empty );
					}
					else
						this.SetText( nullText );
				}

				// Runs after the text is set, so auto-size measures the actual content. Font
				// changes are only applied below by SetAppearance.
				this.UpdateFontBoundsGridLine();

				// Set the appearance stuff like fonts, colors, alignments etc...
				//
				// GetAppearance
				//
				AppearanceData newAppearanceData = new AppearanceData();
                    
				AppearancePropFlags requestedProps	= AppearancePropFlags.BackColor
					| AppearancePropFlags.ForeColor
					| AppearancePropFlags.FontName
					| AppearancePropFlags.TextHAlign
					| AppearancePropFlags.TextVAlign
					| AppearancePropFlags.FontBold
					| AppearancePropFlags.FontItalic
					| AppearancePropFlags.FontUnderline
					| AppearancePropFlags.FontStrikeout
					| AppearancePropFlags.FontSize
					| AppearancePropFlags.Cursor;
				owningElement.Owner.ResolveAppearance(ownerContext, ref newAppearanceData, ref requestedProps, EmbeddableEditorArea.Text, owningElement.IsHotTracking);
				this.SetAppearance( newAppearanceData );

				// Select all the text if the editor asks for it on focus.
				if( owningElement != null
					&& ewt != null
					&& ewt.ShouldSelectAllTextOnFocus )
					this.SelectAll();

                // This is reached only when nothing above throws. After an exception,
                // ignoreOnLeave stays true and OnLeave notifications are suppressed until a form
                // mismatch resets it.
                ignoreOnLeave = false;
			}
			finally
			{
				// Make sure the current element is stored even if an exception occurrs
				// above
				//
				if ( owningElement != null )
					this.element = owningElement;
			}
		}

		/// <summary>
		/// Unset properties set in Initialize
		/// </summary>
		public void UnInitialize()
		{
			// Do cleanup
			this.element		= null;
		}

		/// <summary>
		/// Positions the editor based on the specified rectangle
		/// </summary>
		/// <param name="bounds">Position of the editor relitive to the grid columns</param>
		public void PositionControl(Rectangle bounds) 
		{
			// No need to do this if the bounds have not changed.
			// Prevents causing the window to get repainted when we really don't have to.
			//
			if ( this.Bounds == bounds || null == this.element)
				return;

			// Reposition the bounds depending on the text VAlign
			// preference
			//
			int y = bounds.Top;
			// Only the top edge changes with vertical alignment. A single-line box always takes
			// the font height, and a multiline box fills the whole bounds.
			int x = bounds.Left;
			int w = bounds.Width;
			// Creates and disposes a Graphics object on every reposition.
			int h = this.GetFontHeight();

			if ( !this.Multiline )
			{
				// Example: bounds height 30 and font height 14 give y = Top + 15 - 7 = Top + 8.
				if ( this.TextVAlign == VAlign.Middle )
					y += (bounds.Height / 2) - (h / 2);

				else if ( this.TextVAlign == VAlign.Bottom )
					y = bounds.Bottom - this.Height;
			}
			else
				h = bounds.Height;

			// After setting the bounds, auto-size may widen or grow the box again to fit its text.
			Rectangle newBounds = new Rectangle(x,y,w,h);

			// set the bounds and height here same as the AutoSize property!
			//
			this.SetBounds( x,y, newBounds.Width, newBounds.Height );
			this.UpdateFontBoundsGridLine();
		}

		// Sets the text of the text box without notifying the listener of the change.
		//
		internal void SetText( string newText )
		{
			// OnTextChanged still resizes the box while the flag is set; only the listener
			// notification is skipped.
			this.ignoreTextChanged = true;
			this.Text = newText;
			this.ignoreTextChanged = false;
		}

        #endregion Others 

        #region Public Properties
        /// <summary>
        /// Gets/sets the alignment of the text in the control.
        /// </summary>
        public VAlign TextVAlign
        {
            get
            {
                return this.vAlign;
            }
            set
            {
                // The last assignment overwrites the Default-to-Top mapping, so Default is stored
                // as Default. PositionControl then treats it like Top, because it only handles
                // Middle and Bottom.
                if ( value == VAlign.Default )
                    this.vAlign = VAlign.Top;
                this.vAlign = value;
            }
        }

        /// <summary>
        /// Gets/sets the alignment of the text in the control.
        /// </summary>
        public HAlign TextHAlign
        {
            get
            {
                return this.hAlign;
            }
            set
            {
                this.hAlign = value;

                // Justify or other values leave TextAlign unchanged, while hAlign still records
                // the value.
                if ( value == HAlign.Left || value == HAlign.Default )
                    this.TextAlign = HorizontalAlignment.Left;

                if ( value == HAlign.Center )
                    this.TextAlign = HorizontalAlignment.Center;

                if ( value == HAlign.Right )
                    this.TextAlign = HorizontalAlignment.Right;
            }
        }
        /// <summary>
        /// Returns the current owning element.
        /// </summary>
        internal EmbeddableUIElementBase OwningElement
        {
            get {return this.element;}
        }

        /// <summary>
        /// This used to be the disableOnLeave property, but we are deprecated it. The new
        /// reason is to notify the TextBox NOT to fire the OnLeaveEditing event of the 
        /// UltraGridCell. For some reason there were times when the TextBox could lose
        /// focus, but we did not want to fire the OnLeaveEditing event (possible bug fix?).
        /// </summary>
        /// <example>
        /// UltraGridCellUIElement.StartEditingHelper calls a static Message Loop to determine
        /// when the TextBox loses it's focus to actually fire the OnLeaveEdit.  The problem was
        /// his with the new Shortcut UIs which display a dialog outside the scope of the textbox.
        /// So what we do is simply set this bool to true before we the dialog, and then HAVE the
        /// dialog set this bool back to false when the dialog is dismissed.
        /// </example>
        public bool DisableOwnerOnLeaveNotification
        {
            get { return this.disableOnLeave; }
            set { this.disableOnLeave = value; }
        }
        #endregion Public Properties 

        #region Listener Code
 
        #region IEmbeddableTextBoxListener

        /// <summary>
        /// This method is here to allow an EmbeddableTextBox to be derived.
        /// Any overriden members can hook the IEmbeddableTextBoxListener methods
        /// without using inheritance.  The actual method needs to be empty because
        /// the code execution needs to trickle down to the full baseimplementations.
        /// </summary>
        private void NeedToOverrideGetListenerMethod()
        {
        }



        /// <summary>
        /// KeyDown Event
        /// </summary>
        /// <param name="e">KeyEventArgs</param>
		protected override void OnKeyDown(KeyEventArgs e)
        {
			if ( null == this.OwningElement )
				return;

			// Raise the KeyDown events on the editor and the element.
			this.OwningElement.Editor.RaiseKeyDownEvent( e );
			// The editor's handlers can consume the key, and then neither the listener nor the
			// base TextBox sees it.
			if ( e.Handled )
				return;

			// In some cases the textbox could be set to null in which case the element will be
			// null also.
			//
			if ( null == this.OwningElement )
				return;

			// The element is checked again because the raised event can end editing and detach the
			// element.
			NeedToOverrideGetListenerMethod();

			IEmbeddableTextBoxListener embeddableKeyboardListener = this.OwningElement.Editor as IEmbeddableTextBoxListener;
			
			if ( null != embeddableKeyboardListener )
			{
				embeddableKeyboardListener.OnKeyDown( e );

				if ( e.Handled )
					return;
			}

            // Base processing comes last, so KeyDown subscribers on the box only see keys that the
            // editor did not handle.
            base.OnKeyDown(e);
        }
		

        /// <summary>
        /// Wm_KeyUp event
        /// </summary>
        /// <param name="e">KeyEventArgs</param>
		protected override void OnKeyUp(KeyEventArgs e)
        {
			if ( null == this.OwningElement )
				return;

			// Raise the KeyUp events on the editor and the element.
			this.OwningElement.Editor.RaiseKeyUpEvent( e );
			// This follows the same order as OnKeyDown: editor events, then the listener, then the
			// base class.
			if ( e.Handled )
				return;

			// In some cases the textbox could be set to null in which case the element will be
			// null also.
			//
			if ( null == this.OwningElement )
				return;

			NeedToOverrideGetListenerMethod();

			IEmbeddableTextBoxListener embeddableKeyboardListener = this.OwningElement.Editor as IEmbeddableTextBoxListener;
						
			if ( null != embeddableKeyboardListener )
			{
				embeddableKeyboardListener.OnKeyUp( e );

				if ( e.Handled )
					return;
			}

            base.OnKeyUp(e);
        }
        
		///	<summary>
		/// Wm_KeyPress event
		///	</summary>
		///	<param name="e">KeyPressEventArgs</param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if ( null == this.OwningElement )
				return;

			// Raise the KeyPress events on the editor and the element.
			this.OwningElement.Editor.RaiseKeyPressEvent( e );
			if ( e.Handled )
				return;

			// There is no listener step for key presses. Only the editor's KeyPress event can
			// suppress the character.
			base.OnKeyPress( e );
		}

		/// <summary>
		/// OnEditTextChanged
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnTextChanged(EventArgs e)
		{
			// Text changes while detached do not resize the box or notify anyone, but the base
			// event is also skipped.
			if ( null == this.OwningElement )
				return;

            // Overrode OnTextChanged as opposed to handling the Change event
            // since Change event only occurrs when keyboard is used to make chagnes
            // to the text. Also clean up OnTextChanged to do stuff like autosizing.

            this.UpdateFontBoundsGridLine();
			
			// Added the ignoreTextChanged flag because the element text is the text that we want
			// to control while textbox's text can be synchronized with the element text if need 
			// be. Otherwise in increment search mode, the textbox will get its entire text replaced 
			// with the selected item's text.
			//
			if ( ! this.ignoreTextChanged )
			{
				// The listener runs only for user edits. Changes made through SetText, such as
				// incremental search filling in the item text, are not reported back.
				NeedToOverrideGetListenerMethod();
				
				IEmbeddableTextBoxListener embeddableKeyboardListener = this.OwningElement.Editor as IEmbeddableTextBoxListener;
				if ( null != embeddableKeyboardListener )
					embeddableKeyboardListener.OnTextChanged();
			}

            // Resizing always happens, even for programmatic text.
            base.OnTextChanged( e );
		}

		/// <summary>
		/// OnLostFocus
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnLeave(EventArgs e)
		{
            // Override OnLeave as opposed to hooking the event.
            //
			if ( null == this.OwningElement )
			{
				// Without an owner, only the base Leave behaviour runs.
				base.OnLeave( e );
				return;
			}

			try
			{
				// bug out early under certain circumstances
				//
				Form activeForm			= Form.ActiveForm;
				// When the host's form is not the active form, both suppression flags are reset
				// and the leave is processed. Any exception here, for example a null host control,
				// leaves the flags unchanged.
				Form activationForm     = this.OwningElement.Owner.GetControl(this.OwningElement.OwnerContext).FindForm();
        
				if ( null == activationForm || activationForm != activeForm )
				{
					this.disableOnLeave = false;
					this.ignoreOnLeave	= false;
				}
			}
			catch
			{}

			// Either flag suppresses the owner's OnLeaveEditor, the listener and the element
			// clean-up. The base Leave event still fires.
			if ( ! ignoreOnLeave && ! disableOnLeave )
			{
				// fire the AfterExitEditMode event on the owner
				//
				this.OwningElement.Owner.OnLeaveEditor(this.OwningElement.Editor);

				// OnLeaveEditor can end editing and clear the element, so it must be checked again
				// before use.
				if ( null == this.OwningElement )
				{
					base.OnLeave( e );
					return;
				}

				// fire event off to the listener if it exists
				//
				IEmbeddableTextBoxListener embeddableKeyboardListener = this.OwningElement.Editor as IEmbeddableTextBoxListener;
				if ( null != embeddableKeyboardListener )
					embeddableKeyboardListener.OnLeave();

				// Any changes that may have been made to the element need to
				// be propogated back to the control by dirtying the child elements.
				//
				if ( this.OwningElement != this.OwningElement.Editor.ElementBeingEdited )
					this.element.DirtyChildElements(true);


				// Clear the element if we are exiting edit mode. Use the IsExitingEditMode
				// property of the editor to determine if we are exitting the edit mode.
				//
				if ( null != this.OwningElement && this.OwningElement.Editor.IsExitingEditMode )
					this.element = null;
			}
			// Base Leave subscribers always run last, after the owner and the listener.
			base.OnLeave (e);
		}

		/// <summary>
		/// Handle the mouse down
		/// </summary>
		/// <param name="e">MouseEventArgs</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// We need to dispatch this event to the element when it occurs.
			// This was necessary to update UISyncState when the UIElement 
			// initiates an edit.
			if ( null != this.OwningElement )
				this.OwningElement.RaiseMouseDownEvent(this.OwningElement, e, false);

			// The element sees the mouse before the box's own MouseDown subscribers, so sync state
			// is updated first.
			base.OnMouseDown (e);
		}

		/// <summary>
		/// Handle the mouse up
		/// </summary>
		/// <param name="e">MouseEventArgs</param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// We need to dispatch this event to the element when it occurs.
			// This was necessary to update UISyncState when the UIElement 
			// initiates an edit.
			if ( null != this.OwningElement )
				this.OwningElement.RaiseMouseUpEvent(this.OwningElement, e, false);

			base.OnMouseUp (e);
		}

		/// <summary>
		/// Handles MouseEnter event.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseEnter(EventArgs e)
		{
			// Just call OnMouseEnter on the element and let it post-pone the
			// processing until we know whether the mouse is still over the element.
			//
			if (null != this.OwningElement)
				this.OwningElement.OnMouseEnter();

			base.OnMouseEnter(e);
		}

		/// <summary>
		/// Handles MouseLeave event.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseLeave(EventArgs e)
		{
			// Just call OnMouseLeave on the element and let it post-pone the
			// processing until we know whether the mouse is still over the element.
			//
			if (null != this.OwningElement)
				this.OwningElement.OnMouseLeave();

			base.OnMouseLeave(e);
		}

		/// <summary>
		/// Gets the preferred font height measured with the text box's font.
		/// </summary>
		/// <returns></returns>
		private int GetFontHeight()
		{
			Graphics g = this.CreateGraphics();
			// "Wj" is used so the measured height covers both the tall capitals and the descenders
			// of the font.
			int retValue = (int)g.MeasureString( "Wj", this.Font ).Height;
			g.Dispose( );
            
			return retValue;

		}

		/// <summary>
		/// Determines whether the specified Key is a regular input Key or a special Key 
		/// that requires preprocessing.
		/// </summary>
		/// <param name="keyData"></param>
		/// <returns></returns>
		protected internal bool InternalIsInputKey(Keys keyData)
		{
			// Exposes the stock TextBox input-key test, without the owner and editor checks in
			// IsInputKey.
			return base.IsInputKey(keyData);
		}

		/// <summary>
		/// Updates bounds of the control based on the contents
		/// </summary>
		private void UpdateFontBoundsGridLine()
		{
			// Grows the box to fit its text when the owner asks for auto-sizing. It never shrinks
			// below the element's area and never goes past editSize or the parent's edges.
			if ( !this.autoSize || null == this.OwningElement )
				return;

			// When editSize is set and either dimension has already reached it, no further
			// resizing is done.
			if ( !(this.editSize == Size.Empty) )
				if ( (this.Bounds.Width >= this.editSize.Width) 
					|| (this.Bounds.Height >= this.editSize.Height) ) 
					return;

			Control parent = this.OwningElement.Owner.GetControl(this.OwningElement.OwnerContext);

			int width = 0; int height = 0;

			// The selection is saved because SetBounds and the caret move below would otherwise
			// lose it.
			int selStart = this.SelectionStart;
			int selLength = this.SelectionLength;
			
			Graphics g = null;

			try
			{
				g = this.CreateGraphics();

				if ( this.Multiline )
				{
					width	= this.Bounds.Width;

					// Multiline text wraps at the larger of the current width and editSize.Width,
					// and only the height grows.
					if ( width < this.editSize.Width )
						width = this.editSize.Width;

					Size measured = g.MeasureString( this.Text , this.Font, width ).ToSize();

					height	= measured.Height;

					if ( !(this.editSize == Size.Empty) )
						if ( height > this.editSize.Height )
 							height = this.editSize.Height;

					if ( null != parent )
					{
						Rectangle parentRect		= parent.RectangleToScreen( parent.Bounds );
						Rectangle thisScreenRect	= parent.RectangleToScreen( this.Bounds );
						// The height is capped at the distance to the parent control's bottom edge
						// on screen. The cap is skipped when that distance is not positive.
						int maxHeight				= parentRect.Bottom - thisScreenRect.Y;

						if ( maxHeight > 0 && maxHeight < height )
							height = maxHeight;
					}
				}
				else
				{
					Size measured = g.MeasureString( this.Text , this.Font ).ToSize();

					if ( !(this.editSize == Size.Empty) )
					{
						if ( measured.Width > editSize.Width )
							width = editSize.Width;
						else
							width = measured.Width;
						
						if ( measured.Height > editSize.Height )
							height = editSize.Height;
						else
							height = measured.Height;
					}
					else
					{
						width = measured.Width;
						height = measured.Height;
					}
				}

				// The element's remaining area, measured from the box's corner, is the minimum
				// size. Text larger than that gets a border.
				int gridWidth	= this.OwningElement.Rect.Right - this.Left;
				int gridHeight	= this.OwningElement.Rect.Bottom - this.Top;

				if ( width > gridWidth || height > gridHeight )
					this.BorderStyle	= BorderStyle.FixedSingle;
				else
					// No border is needed when the text fits.
					this.BorderStyle	= BorderStyle.None;

				if ( width < gridWidth )
					width = gridWidth;

				if ( height < gridHeight )
					height = gridHeight;

				if ( null != parent )
				{
					try
					{
						// The width is capped at the host's right edge. Any failure here, such as
						// a null Parent, just leaves the width uncapped.
						Rectangle parentRect		= parent.Parent.RectangleToScreen( parent.Bounds );
						Rectangle thisScreenRect	= this.Parent.RectangleToScreen( this.Bounds );
					
						int maxWidth = parentRect.Right - thisScreenRect.Left;
						width = Math.Min( width, maxWidth );
					}
					catch
					{
					}
				}
				

				this.SetBounds( this.Left, this.Top, width, height );
			
				// Moving the caret near the end before restoring the selection may make the box
				// scroll so the end of the text is in view.
				if ( this.Text != null && this.Text.Length > 0 )
					this.SelectionStart = this.Text.Length - 1;

				this.SelectionStart	= selStart;
				this.SelectionLength = selLength;
			}
			finally
			{
				// If CreateGraphics throws, g is still null here and Dispose throws
				// NullReferenceException.
				g.Dispose();
			}
		}

        #endregion IEmbeddableTextBoxListener

        #endregion Listener Code
    }

}
