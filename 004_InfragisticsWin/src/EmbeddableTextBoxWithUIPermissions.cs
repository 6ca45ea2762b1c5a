using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Infragistics.Win
{
	/// <summary>
	/// EmbeddableTextBoxWithUIPermissions class.
	/// </summary>
	[ System.ComponentModel.ToolboxItem(false) ]
	public class EmbeddableTextBoxWithUIPermissions : EmbeddableTextBox
	{
		/// <summary>
		/// The character code of a key that was consumed as a dialog key on WM_KEYDOWN. The
		/// matching WM_CHAR is then swallowed. Every KEYDOWN and KEYUP resets it.
		/// </summary>
		private char charKey;
        
		#region Constructor
		/// <summary>
		///  Default constructor
		/// </summary>
		public EmbeddableTextBoxWithUIPermissions():base()
		{
            
		}
		/// <summary>
		/// Constructor for EmbeddableUIElementBase
		/// </summary>
		/// <param name="owningEditor">The IEmbeddableEditor that's hosting this element.</param>
		public EmbeddableTextBoxWithUIPermissions( EditorWithText	owningEditor )
			: base( owningEditor )
		{
		}
        #endregion
        #region Base Class Overrides

        // ProcessKeyEventArgs is never called for WM_KEYUP/WM_KEYDOWN
        // messages and hence it does not help resolve whether a key
        // was up, down or a pressed event. We need to override
        // ProcessKeyMessage method instead in order to properly
        // differentiate between up, down and pressed events.
        //
        /// <summary>
        /// Overridden. Called to pre-process messages before they reach the
        /// messageloop. We want to call our own versions of OnKeyDown/Up/Press
        /// and prevent the text box from processing these messages.
        /// </summary>
        /// <param name="msg">The Message object being pre-processed.</param>
        /// <returns>Whether the message was pre-processed.</returns>
		protected override bool ProcessKeyMessage( ref System.Windows.Forms.Message msg )
		{
			// Routes Tab, Escape and Enter through the owner's key mapping and raises this box's
			// own key events. All other keys go to the base TextBox.
			bool preProcessed = false;

			// We handle soley the WM_KEYDOWN, WM_KEYUP and WM_CHAR messages.
			//
			switch ( msg.Msg )
			{
				case ( UnsafeNativeMethods.WM_KEYDOWN ):
				case ( UnsafeNativeMethods.WM_KEYUP ):
				case ( UnsafeNativeMethods.WM_CHAR ):
				{
					if ( msg.Msg == UnsafeNativeMethods.WM_KEYDOWN )
					{
						this.charKey = '\0';

						// If the text box's lines are focused by pressing the Enter key then we want
						// to have the text box process the keys as chars and not raise
						// our own version of the keydown events.
						//
						if ( msg.WParam == new IntPtr( (int)Keys.Enter ) && this.ProcessEnterKeyAsChar )
						{
							// In a multiline box that accepts Enter, the key is left to the
							// TextBox so that it inserts a new line.
							return base.ProcessKeyMessage( ref msg );
						}

						if ( msg.WParam == new IntPtr( (int)Keys.Tab ) && this.ProcessTabKeyAsChar )
						{
							return base.ProcessKeyMessage( ref msg );
						}

						Keys key;
						// Keys that are not mapped take the normal TextBox path.
						if ( ! this.PreProcessKey( msg.WParam, out key ) )
							return base.ProcessKeyMessage( ref msg );
              
						// The event could be intercepted by the ProcessDialogKey, so it is
						// given the chance first.
						//
						if ( this.ShouldTryProcessingDialogKey( key ) &&
							this.ProcessDialogKey( key ) )
						{
							// Remember the key so that the WM_CHAR message that follows
							// it is discarded.
							this.charKey = ( char )( int )msg.WParam;

							// The WM_CHAR that follows carries the same code (Tab 9, Escape 27,
							// Enter 13), so saving the wParam lets it be matched and dropped.
							return true;
						}
				
						// Call the overridden version first. This 
						// will raise the KeyEvent on the element.
						//
						preProcessed = this.ProcessKeyPreview( ref msg );
						// If key preview handled the message, the KeyDown event is not raised, but
						// the message is still consumed.
						if ( !preProcessed )
							this.OnKeyDown( this.CreateKeyEventArgs( key ) );

						return true;
					}

					// Added WM_CHAR handling in additon to WM_KEYDOWN and WM_KEYUP
					//
					if ( msg.Msg == UnsafeNativeMethods.WM_CHAR )
					{
						// A detached box swallows Tab, Escape and Enter characters instead of
						// inserting them.
						if ( this.OwningElement == null &&
							( msg.WParam == new IntPtr( (int)Keys.Tab ) ||
							msg.WParam == new IntPtr( (int)Keys.Escape ) ||
							msg.WParam == new IntPtr( (int)Keys.Enter ) ) )
							return true;

						if ( msg.WParam == new IntPtr( (int)Keys.Enter ) && this.ProcessEnterKeyAsChar )
						{
							return base.ProcessKeyMessage( ref msg );
						}

						if ( msg.WParam == new IntPtr( (int)Keys.Tab ) && this.ProcessTabKeyAsChar )
						{
							return base.ProcessKeyMessage( ref msg );
						}

						char c;
						if ( ! this.PreProcessPressedKey( msg.WParam, out c ) )
							return base.ProcessKeyMessage( ref msg );

						// If we just processed the dialog key due to WM_KEYDOWN then we want to 
						// discard this WM_CHAR message. This is so when we process a dialog key 
						// and since that returns true, we discard the key as well which we should 
						// do.
						//
						if ( this.charKey == c )
						{
							// Only the first WM_CHAR after the dialog key is dropped. Clearing the
							// field keeps later presses from being lost.
							this.charKey = (char)0;
							return true;
						}

						this.charKey = (char)0;

						preProcessed = this.ProcessKeyPreview( ref msg );
						if ( !preProcessed )
							this.OnKeyPress( new KeyPressEventArgs( c ) );

						return true;
					}

					if ( msg.Msg == UnsafeNativeMethods.WM_KEYUP )
					{
                        this.charKey = '\0';

						if ( this.OwningElement == null )
							return true;

						if ( msg.WParam == new IntPtr( (int)Keys.Enter ) && this.ProcessEnterKeyAsChar )
						{
							return base.ProcessKeyMessage( ref msg );
						}

						if ( msg.WParam == new IntPtr( (int)Keys.Tab ) && this.ProcessTabKeyAsChar )
						{
							return base.ProcessKeyMessage( ref msg );
						}

						// Check for up key press.
						//
						Keys key;
						if ( ! this.PreProcessKey( msg.WParam, out key ) )
							return base.ProcessKeyMessage( ref msg );

						preProcessed = this.ProcessKeyPreview( ref msg );

						if ( !preProcessed )
							this.OnKeyUp( this.CreateKeyEventArgs( key ) );

						return true;
					}
					// Only reached if none of the three branches returned.
					break;
				}
			}

			// Call the base class implementation. Do this last so that
			// we only perform this check when the message wasn't any
			// type of key one.
			//
			return base.ProcessKeyMessage( ref msg );
		}

        /// <summary>
        /// Returns true if the specified key is an allowed, non-special key.
        /// </summary>
        /// <param name="wParam">The virtual key code to check.</param>
        /// <param name="mappedKeyCode">The Keys value of the virtual key code that's being checked.</param>
        /// <returns>Whether the specified key was allowed to be passed to the contained control.</returns>
		private bool PreProcessKey( IntPtr wParam, out Keys mappedKeyCode)
		{
			// Only Tab, Escape and Enter, combined with the current modifiers, can count as mapped
			// keys. Anything else reports Keys.None and false.
			if ( OwningElement == null )
			{
				mappedKeyCode = Keys.None;
				return false;
			}
			else if ( wParam == new IntPtr((int)Keys.Tab) )
			{
				// Take into account the control's modifier keys.
				//
				mappedKeyCode = Keys.Tab | Control.ModifierKeys;
				return OwningElement.Owner.IsKeyMapped( mappedKeyCode, OwningElement );
			}
			else if ( wParam == new IntPtr((int)Keys.Escape) )
			{
				// Take into account the control's modifier keys.
				//
				mappedKeyCode = Keys.Escape | Control.ModifierKeys;
				return OwningElement.Owner.IsKeyMapped( mappedKeyCode, OwningElement );
			}
			else if ( wParam == new IntPtr((int)Keys.Enter) )
			{
				// Take into account the control's modifier keys.
				//
				mappedKeyCode = Keys.Enter | Control.ModifierKeys;
				return OwningElement.Owner.IsKeyMapped( mappedKeyCode, OwningElement);
			}

			mappedKeyCode = Keys.None;
			return false;
		}

        /// <summary>
        /// Returns true if the specified pressed key is an allowed non-special key.
        /// </summary>
        /// <param name="wParam">The character whose code is being checked.</param>
        /// <param name="charCode">The character corresponding to the virtual key code.</param>
        /// <returns></returns>
		private bool PreProcessPressedKey( IntPtr wParam, out char charCode)
		{
			// Only the Tab, Escape and Enter character codes (9, 27, 13) are treated specially.
			// Ordinary characters go to the base class.
			if ( wParam == new IntPtr((int)Keys.Tab) )
			{
				charCode = (char)(int)wParam;
				return true;
			}
			else if ( wParam == new IntPtr((int)Keys.Escape) )
			{
				charCode = (char)(int)wParam;
				return true;
			}
			else if ( wParam == new IntPtr((int)Keys.Enter) )
			{
				charCode = (char)(int)wParam;
				return true;
			}

			charCode = '\0';
			return false;
		}


		// Makes the appropriate checks before trying the dialog key processing.
		//

		private bool ShouldTryProcessingDialogKey( Keys keyCode )
		{
			// A mapped key belongs to the owner, so dialog-key processing is skipped for it.
			if ( null == this.OwningElement )
                return true;

			return ! OwningElement.Owner.IsKeyMapped( keyCode, OwningElement );
		}

		/// <summary>
		/// Returns a KeyEventArgs with the specified key plus the Shift, Alt, Control
		/// modifiers if they are down.
		/// </summary>
		/// <param name="keyData"></param>
		/// <returns></returns>
		private KeyEventArgs CreateKeyEventArgs(Keys keyData)
		{
			// Only Alt, Control and Shift are added, so other modifier bits in ModifierKeys are
			// dropped.
			keyData |= ( Control.ModifierKeys & Keys.Alt );
			keyData |= ( Control.ModifierKeys & Keys.Control );
			keyData |= ( Control.ModifierKeys & Keys.Shift );

			return new KeyEventArgs( keyData );
		}


		#endregion
		#region Others

        // Added ProcessEnterKeyAsChar and ProcessTabKeyAsChar properties.
        //
		internal bool ProcessEnterKeyAsChar
		{
			get
			{
				// Enter is left to the TextBox only when it inserts a new line (Multiline and
				// AcceptsReturn) and the owner has not mapped it with the current modifiers.
				if ( false == this.Multiline )
					return false;

				if ( false == this.AcceptsReturn )
					return false;

				if ( null == this.OwningElement )
					return false;

				Keys enter = Keys.Enter | Control.ModifierKeys;
				if ( this.OwningElement.Owner.IsKeyMapped( enter, this.OwningElement ) )
					return false;

				return true;
			}
		}

		internal bool ProcessTabKeyAsChar
		{
			get
			{
				// This follows the same rule as ProcessEnterKeyAsChar, applied to Tab and
				// AcceptsTab.
				if ( false == this.Multiline )
					return false;
				
				if ( false == this.AcceptsTab )
					return false;
				
				if ( null == this.OwningElement )
					return false;
				
				Keys tab = Keys.Tab | Control.ModifierKeys;
				if ( this.OwningElement.Owner.IsKeyMapped( tab, this.OwningElement ) )
					return false;
				
				return true;
			}
		}

		#endregion // Others
    }
}
