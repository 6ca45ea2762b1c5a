#region Using directives

using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Infragistics.Shared;

#endregion

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// The editing state of the element an <see cref="EditorWithMask"/> edits: caret, selection and insert mode, and
	/// the typing, deleting and clipboard actions on its sections.
	/// </summary>
	/// <remarks>
	/// <p class="body">Positions count the display characters of all sections, literals included. A section that fills
	/// from the right (a number) takes a typed character in front of the caret and pushes its characters left.</p>
	/// </remarks>
	internal class EditInfo
	{
		#region Private Members

		private OwnerContext maskInfo = null;
		private EditorWithMaskEmbeddableUIElement element = null;

		private int caretPosition = 0;
		private int pivot = 0;
		private int selectionStart = 0;
		private int selectionLength = 0;
		private bool insertMode = true;
		private bool caretShown = false;

		#endregion

		#region Constructor

		internal EditInfo( OwnerContext maskInfo, EditorWithMaskEmbeddableUIElement element )
		{
			this.maskInfo = maskInfo;
			this.element = element;
		}

		#endregion

		#region Properties

		internal SectionsCollection Sections
		{
			get { return this.maskInfo.Sections; }
		}

		internal EditorWithMask MaskedEdit
		{
			get { return this.element.MaskedEdit; }
		}

		internal bool IsInitialized
		{
			get { return null != this.Sections && this.Sections.Count > 0; }
		}

		internal bool ReadOnly
		{
			get { return this.element.Owner.IsReadOnly( this.element.OwnerContext ); }
		}

		internal bool InsertMode
		{
			get { return this.insertMode; }
			set { this.insertMode = value; }
		}

		internal int CaretPosition
		{
			get { return this.caretPosition; }
		}

		internal int TextLength
		{
			get { return EditorWithMask.GetDisplayCharCount( this.Sections ); }
		}

		internal int GetTextLength()
		{
			return this.TextLength;
		}

		internal int SelectionStart
		{
			get { return this.selectionStart; }
			set
			{
				int start = Math.Max( 0, Math.Min( value, this.TextLength ) );
				this.Select( start, Math.Min( this.selectionLength, this.TextLength - start ) );
			}
		}

		internal int SelectionLength
		{
			get { return this.selectionLength; }
			set { this.Select( this.selectionStart, Math.Max( 0, Math.Min( value, this.TextLength - this.selectionStart ) ) ); }
		}

		/// <summary>
		/// True if the selection holds an editable character.
		/// </summary>
		internal bool IsAnyTextSelected
		{
			get
			{
				for ( int i = this.selectionStart; i < this.selectionStart + this.selectionLength; i++ )
				{
					DisplayCharBase displayChar = this.CharAt( i );

					if ( null != displayChar && displayChar.IsEditable )
						return true;
				}

				return false;
			}
		}

		internal string SelectedText
		{
			get { return this.GetText( this.selectionStart, this.selectionLength, this.maskInfo.ClipMode ); }
			set
			{
				if ( ! this.ReadOnly )
					this.InsertString( value );
			}
		}

		internal object Value
		{
			get { return this.maskInfo.Value; }
			set
			{
				this.maskInfo.Value = value;
				this.Select( 0, 0 );
				this.element.DirtyChildElements();
			}
		}

		#endregion

		#region Text

		internal string GetText( MaskMode maskMode )
		{
			return EditorWithMask.GetText( this.Sections, maskMode, this.maskInfo );
		}

		internal void SetText( string text )
		{
			EditorWithMask.SetText( this.Sections, text, this.maskInfo );
			this.Select( 0, 0 );
			this.OnTextChanged();
		}

		private string GetText( int start, int length, MaskMode maskMode )
		{
			StringBuilder sb = new StringBuilder( length );

			for ( int i = start; i < start + length; i++ )
			{
				DisplayCharBase displayChar = this.CharAt( i );
				char ch = null != displayChar ? displayChar.GetChar( maskMode, this.maskInfo.PromptChar, this.maskInfo.PadChar ) : '\0';

				if ( '\0' != ch )
					sb.Append( ch );
			}

			return sb.ToString();
		}

		private void OnTextChanged()
		{
			this.element.DirtyChildElements();
			this.MaskedEdit.RaiseValueChangedEvent();
		}

		#endregion

		#region Positions

		private DisplayCharBase CharAt( int position )
		{
			return EditorWithMask.GetFirstDisplayChar( this.Sections, position );
		}

		/// <summary>
		/// Returns the position of the first display character of the section.
		/// </summary>
		private int SectionStart( SectionBase section )
		{
			int start = 0;

			for ( int i = 0; i < this.Sections.Count && this.Sections[i] != section; i++ )
				start += this.Sections[i].DisplayChars.Count;

			return start;
		}

		/// <summary>
		/// The edit section the caret is in or right after, else the first one after the caret.
		/// </summary>
		private EditSectionBase CurrentEditSection
		{
			get
			{
				DisplayCharBase displayChar = this.CharAt( this.caretPosition );

				if ( null != displayChar && displayChar.Section is EditSectionBase )
					return (EditSectionBase)displayChar.Section;

				DisplayCharBase prev = this.CharAt( this.caretPosition - 1 );

				if ( null != prev && prev.Section is EditSectionBase )
					return (EditSectionBase)prev.Section;

				return null != displayChar ? displayChar.Section.NextEditSection : null;
			}
		}

		private EditSectionBase FirstEditSection
		{
			get
			{
				for ( int i = 0; i < this.Sections.Count; i++ )
				{
					if ( this.Sections[i] is EditSectionBase )
						return (EditSectionBase)this.Sections[i];
				}

				return null;
			}
		}

		private static EditSectionBase PrevEditSection( SectionBase section )
		{
			for ( SectionBase prev = section.PrevSection; null != prev; prev = prev.PrevSection )
			{
				if ( prev is EditSectionBase )
					return (EditSectionBase)prev;
			}

			return null;
		}

		#endregion

		#region Selection

		private void Select( int start, int length )
		{
			this.selectionStart = start;
			this.selectionLength = length;
			this.pivot = start;
			this.caretPosition = start + length;
			this.element.Invalidate();
		}

		private void MoveCaret( int position, bool extendSelection )
		{
			position = Math.Max( 0, Math.Min( position, this.TextLength ) );

			if ( ! extendSelection )
				this.pivot = position;

			this.caretPosition = position;
			this.selectionStart = Math.Min( this.pivot, position );
			this.selectionLength = Math.Abs( position - this.pivot );
			this.element.Invalidate();
		}

		internal void SelectAll()
		{
			this.Select( 0, this.TextLength );
		}

		internal void ResetSelection()
		{
			this.Select( this.caretPosition, 0 );
		}

		/// <summary>
		/// Selects the edit section at the position, so that the next character typed replaces it.
		/// </summary>
		internal void SelectCurrentSection( int position )
		{
			this.caretPosition = Math.Max( 0, Math.Min( position, this.TextLength ) );

			EditSectionBase section = this.CurrentEditSection;

			if ( null != section )
				this.Select( this.SectionStart( section ), section.DisplayChars.Count );
		}

		/// <summary>
		/// Puts the caret back at the start, so that the first section is selected when the control gets the focus again.
		/// </summary>
		internal void ResetAutoHiliteSelection()
		{
			this.Select( 0, 0 );
		}

		#endregion

		#region State

		internal MaskedEditState CurrentState
		{
			get
			{
				if ( ! this.IsInitialized )
					return MaskedEditState.UnInitialized;

				int length = this.TextLength;
				int caret = this.caretPosition;
				MaskedEditState state = caret >= length ? MaskedEditState.AfterLastCharacter : MaskedEditState.Character;

				if ( 0 == caret )
					state |= MaskedEditState.FirstCharacter;

				if ( length - 1 == caret )
					state |= MaskedEditState.LastCharacter;

				DisplayCharBase displayChar = this.CharAt( Math.Min( caret, length - 1 ) );

				if ( null != displayChar )
				{
					SectionBase section = displayChar.Section;

					if ( 0 == section.Index )
						state |= MaskedEditState.FirstSection;

					if ( this.Sections.Count - 1 == section.Index )
						state |= MaskedEditState.LastSection;

					if ( 0 == displayChar.Index )
						state |= MaskedEditState.FirstCharacterInSection;

					if ( section.DisplayChars.Count - 1 == displayChar.Index )
						state |= MaskedEditState.LastCharacterInSection;
				}

				EditSectionBase editSection = this.CurrentEditSection;

				if ( null != editSection )
				{
					if ( editSection == this.FirstEditSection )
						state |= MaskedEditState.FirstEditSection;

					if ( null == editSection.NextEditSection )
						state |= MaskedEditState.LastEditSection;
				}

				if ( 0 == this.selectionLength )
					return state | MaskedEditState.NotSelected;

				state |= MaskedEditState.Selected;

				if ( this.selectionLength == length )
					return state | MaskedEditState.EntirelySelected;

				EditSectionBase first = this.CharAt( this.selectionStart ).Section as EditSectionBase;
				EditSectionBase last = this.CharAt( this.selectionStart + this.selectionLength - 1 ).Section as EditSectionBase;

				if ( null != first && first != last && null != last )
					return state | MaskedEditState.MultiSectionsSelected;

				if ( null != first && first == last && this.SectionStart( first ) == this.selectionStart
					&& first.DisplayChars.Count == this.selectionLength )
					return first == this.FirstEditSection ? state | MaskedEditState.FirstSectionSelected : state;

				return state | MaskedEditState.TextSelected;
			}
		}

		#endregion

		#region Actions

		/// <summary>
		/// Performs an action, usually the one a key is mapped to. Returns false if it could not be done.
		/// </summary>
		internal bool PerformAction( MaskedEditAction actionCode, bool shift, bool control )
		{
			switch ( actionCode )
			{
				case MaskedEditAction.NextCharacter:
					this.MoveCaret( shift || 0 == this.selectionLength ? this.caretPosition + 1 : this.selectionStart + this.selectionLength, shift );
					return true;

				case MaskedEditAction.PrevCharacter:
					this.MoveCaret( shift || 0 == this.selectionLength ? this.caretPosition - 1 : this.selectionStart, shift );
					return true;

				case MaskedEditAction.FirstCharacter:
					this.MoveCaret( 0, shift );
					return true;

				case MaskedEditAction.AfterLastCharacter:
					this.MoveCaret( this.TextLength, shift );
					return true;

				case MaskedEditAction.NextSection:
				case MaskedEditAction.PrevSection:
				{
					EditSectionBase current = this.CurrentEditSection;
					EditSectionBase target;

					if ( MaskedEditAction.NextSection == actionCode )
						target = null != current ? current.NextEditSection : null;
					else
						target = null != current ? PrevEditSection( current ) : null;

					if ( null == target )
						return false;

					current.ValidateSection( true );
					this.Select( this.SectionStart( target ), target.DisplayChars.Count );
					this.element.DirtyChildElements();
					return true;
				}

				case MaskedEditAction.Delete:
					return this.Clear();

				case MaskedEditAction.Backspace:
					return this.Backspace();

				case MaskedEditAction.Copy:
					this.Copy();
					return true;

				case MaskedEditAction.Cut:
					this.Cut();
					return true;

				case MaskedEditAction.Paste:
					this.Paste();
					return true;

				case MaskedEditAction.ToggleInsertionMode:
					this.ToggleInsertMode();
					return true;

				case MaskedEditAction.SetPivot:
					this.pivot = this.caretPosition;
					return true;

				case MaskedEditAction.SelectSection:
					this.SelectCurrentSection( this.caretPosition );
					return true;

				case MaskedEditAction.UpKeyAction:
				case MaskedEditAction.DownKeyAction:
					return this.Spin( MaskedEditAction.UpKeyAction == actionCode );

				case MaskedEditAction.NextControl:
				case MaskedEditAction.PrevControl:
				{
					Control ownerControl = this.element.Owner.GetControl( this.element.OwnerContext );

					return null != ownerControl && null != ownerControl.Parent
						&& ownerControl.Parent.SelectNextControl( ownerControl, MaskedEditAction.NextControl == actionCode, true, true, true );
				}
			}

			return false;
		}

		internal void ToggleInsertMode()
		{
			this.insertMode = ! this.insertMode;
		}

		/// <summary>
		/// Returns true if the edit section at the caret can spin its value up or down.
		/// </summary>
		internal bool CanSpin( bool up )
		{
			EditSectionBase section = this.CurrentEditSection;

			return null != section && section.SupportsSpinning && section.CanSpinInternal( up );
		}

		private bool Spin( bool up )
		{
			if ( this.ReadOnly || ! this.CanSpin( up ) )
				return false;

			bool spun = this.CurrentEditSection.Spin( up, false );
			this.OnTextChanged();
			return spun;
		}

		#endregion

		#region Deleting

		/// <summary>
		/// Deletes the selection, or the character at the caret.
		/// </summary>
		internal bool Clear()
		{
			if ( this.ReadOnly )
				return false;

			if ( this.selectionLength > 0 )
			{
				this.ClearSelection();
				this.OnTextChanged();
				return true;
			}

			DisplayCharBase displayChar = this.CharAt( this.caretPosition );

			if ( null == displayChar || ! displayChar.IsEditable )
				return false;

			EditSectionBase section = (EditSectionBase)displayChar.Section;
			section.DeleteChars( displayChar.Index, displayChar.Index );

			// in a section filling from the right the characters left of the caret moved right
			if ( Orientation.RightToLeft == section.Orientation )
				this.Select( this.caretPosition + 1, 0 );

			this.OnTextChanged();
			return true;
		}

		private bool Backspace()
		{
			if ( this.ReadOnly || this.selectionLength > 0 )
				return this.Clear();

			DisplayCharBase displayChar = this.CharAt( this.caretPosition - 1 );

			if ( null == displayChar )
				return false;

			if ( displayChar.IsEditable )
			{
				EditSectionBase section = (EditSectionBase)displayChar.Section;
				section.DeleteChars( displayChar.Index, displayChar.Index );

				if ( Orientation.RightToLeft != section.Orientation )
					this.Select( this.caretPosition - 1, 0 );

				this.OnTextChanged();
			}
			else
				this.Select( this.caretPosition - 1, 0 );

			return true;
		}

		/// <summary>
		/// Deletes the selected characters section by section and puts the caret at the start of the selection.
		/// </summary>
		private void ClearSelection()
		{
			int start = this.selectionStart;
			int end = start + this.selectionLength - 1;
			int sectionStart = 0;

			for ( int i = 0; i < this.Sections.Count; i++ )
			{
				SectionBase section = this.Sections[i];
				int sectionEnd = sectionStart + section.DisplayChars.Count - 1;
				int from = Math.Max( start, sectionStart );
				int to = Math.Min( end, sectionEnd );

				if ( from <= to && section is EditSectionBase )
					( (EditSectionBase)section ).DeleteChars( from - sectionStart, to - sectionStart );

				sectionStart = sectionEnd + 1;
			}

			this.Select( start, 0 );
		}

		#endregion

		#region Typing

		/// <summary>
		/// Types the character of the key press. A character the mask refuses raises the InvalidChar event.
		/// </summary>
		/// <returns>True if the key press is handled.</returns>
		internal bool ProcessKeyPress( KeyPressEventArgs e )
		{
			char ch = e.KeyChar;

			if ( Char.IsControl( ch ) )
				return false;

			if ( this.ReadOnly )
				return true;

			if ( this.TypeChar( ch ) )
			{
				this.OnTextChanged();
				return true;
			}

			InvalidCharEventArgs args = new InvalidCharEventArgs( ch, this.CharAt( this.caretPosition ) );
			this.MaskedEdit.InvokeOnInvalidChar( args );

			if ( args.Beep )
				this.MaskedEdit.Beep();

			return true;
		}

		/// <summary>
		/// Types ch over the selection or at the caret; when the mask refuses it nothing changes.
		/// </summary>
		private bool TypeChar( char ch )
		{
			char[] chars = this.SaveChars();
			int start = this.selectionStart, length = this.selectionLength, caret = this.caretPosition;

			if ( this.selectionLength > 0 )
				this.ClearSelection();

			if ( this.InsertChar( ch ) )
				return true;

			this.RestoreChars( chars );
			this.selectionStart = start;
			this.selectionLength = length;
			this.caretPosition = caret;
			return false;
		}

		/// <summary>
		/// Types each character of text over the selection; when one is refused nothing changes.
		/// </summary>
		private void InsertString( string text )
		{
			char[] chars = this.SaveChars();
			int start = this.selectionStart, length = this.selectionLength;

			if ( this.selectionLength > 0 )
				this.ClearSelection();

			for ( int i = 0; i < text.Length; i++ )
			{
				if ( ! this.InsertChar( text[i] ) )
				{
					this.RestoreChars( chars );
					this.Select( start, length );
					this.MaskedEdit.PerformInvalidOperation( MaskedEditAction.Paste.ToString() );
					return;
				}
			}

			this.OnTextChanged();
		}

		private bool InsertChar( char ch )
		{
			int position = this.caretPosition;

			// typing the literal at the caret steps over it
			if ( this.StepOverLiteral( position, ch ) )
				return true;

			DisplayCharBase prev = this.CharAt( position - 1 );
			EditSectionBase section = null != prev && prev.IsEditable ? prev.Section as EditSectionBase : null;

			// a section filling from the right takes the character in front of the caret
			if ( null != section && Orientation.RightToLeft == section.Orientation )
			{
				if ( this.TypeRightToLeft( section, position - this.SectionStart( section ), ch ) )
					return true;

				// while it has room for such a character the section refuses it, else the next section may take it
				if ( HasEmptyPosition( section ) && IsCharOfSection( section, ch ) )
					return this.StepOverLiteral( this.SectionStart( section ) + section.DisplayChars.Count, ch );
			}

			int length = this.TextLength;
			int target = position;

			while ( target < length && ! this.CharAt( target ).IsEditable )
				target++;

			if ( target >= length )
				return false;

			section = this.CharAt( target ).Section as EditSectionBase;

			if ( null == section )
				return false;

			int index = target - this.SectionStart( section );
			bool typed = Orientation.RightToLeft == section.Orientation
				? this.TypeRightToLeft( section, index, ch )
				: this.TypeLeftToRight( section, index, ch );

			// a literal typed inside a section steps over the rest of the section and the literal
			return typed || this.StepOverLiteral( this.SectionStart( section ) + section.DisplayChars.Count, ch );
		}

		/// <summary>
		/// If ch is one of the literals from position on, puts the caret after it and validates the section left.
		/// </summary>
		private bool StepOverLiteral( int position, char ch )
		{
			for ( int i = position; i < this.TextLength && ! this.CharAt( i ).IsEditable; i++ )
			{
				if ( ch == this.CharAt( i ).Char )
				{
					this.ValidateSectionAt( position - 1 );
					this.Select( i + 1, 0 );
					return true;
				}
			}

			return false;
		}

		private static bool HasEmptyPosition( EditSectionBase section )
		{
			for ( int i = 0; i < section.DisplayChars.Count; i++ )
			{
				if ( section.DisplayChars[i].IsEditable && section.DisplayChars[i].IsEmpty )
					return true;
			}

			return false;
		}

		private static bool IsCharOfSection( EditSectionBase section, char ch )
		{
			for ( int i = 0; i < section.DisplayChars.Count; i++ )
			{
				if ( section.DisplayChars[i].IsEditable && section.DisplayChars[i].IsValidChar( ch ) )
					return true;
			}

			return false;
		}

		/// <summary>
		/// Types ch into a section filling from the right, at caretIndex inside it: the character lands in front
		/// of the caret, or in front of the filled characters when the caret is left of them, and the characters
		/// left of it move one place left. A sign typed into a signed number sets its sign.
		/// </summary>
		private bool TypeRightToLeft( EditSectionBase section, int caretIndex, char ch )
		{
			NumberSection numberSection = section as NumberSection;

			if ( null != numberSection && NumberSignType.None != numberSection.SignType
				&& ( ch == section.MinusSignChar || ch == section.PlusSignChar ) )
				return numberSection.ModifyIsNegative( ch == section.MinusSignChar );

			DisplayCharBase firstFilled = section.FirstFilledChar;
			int lowest = section.DisplayChars.Count - 1;

			if ( null != firstFilled )
			{
				bool isSign = firstFilled.Char == section.MinusSignChar || firstFilled.Char == section.PlusSignChar;
				lowest = isSign ? firstFilled.Index : firstFilled.Index - 1;
			}

			int index = Math.Max( caretIndex - 1, lowest );

			if ( index < 0 || ! section.IsValidChar( index, ch ) || ! section.StuffChar( index, ch ) )
				return false;

			this.Select( this.SectionStart( section ) + index + 1, 0 );
			return true;
		}

		/// <summary>
		/// Types ch at index into a section filling from the left. In insert mode the characters of a plain edit
		/// section move right to make room, when its last position is free.
		/// </summary>
		private bool TypeLeftToRight( EditSectionBase section, int index, char ch )
		{
			if ( ! section.IsValidChar( index, ch ) )
				return false;

			if ( this.insertMode && typeof( DisplayCharsEditSection ) == section.GetType() && ! section.DisplayChars[index].IsEmpty )
				ShiftRight( section, index );

			if ( ! section.StuffChar( index, ch ) )
				return false;

			this.Select( this.SectionStart( section ) + index + 1, 0 );
			return true;
		}

		private static void ShiftRight( EditSectionBase section, int index )
		{
			System.Collections.ArrayList positions = new System.Collections.ArrayList();

			for ( int i = index; i < section.DisplayChars.Count; i++ )
			{
				if ( section.DisplayChars[i].IsEditable )
					positions.Add( section.DisplayChars[i] );
			}

			if ( ! ( (DisplayCharBase)positions[positions.Count - 1] ).IsEmpty )
				return;

			for ( int i = positions.Count - 1; i > 0; i-- )
			{
				char ch = ( (DisplayCharBase)positions[i - 1] ).Char;

				if ( '\0' != ch && ! ( (DisplayCharBase)positions[i] ).IsValidChar( ch ) )
					return;
			}

			for ( int i = positions.Count - 1; i > 0; i-- )
				( (DisplayCharBase)positions[i] ).Char = ( (DisplayCharBase)positions[i - 1] ).Char;
		}

		private void ValidateSectionAt( int position )
		{
			DisplayCharBase displayChar = this.CharAt( position );

			if ( null != displayChar && displayChar.Section is EditSectionBase )
				( (EditSectionBase)displayChar.Section ).ValidateSection( true );
		}

		private char[] SaveChars()
		{
			int length = this.TextLength;
			char[] chars = new char[length];

			for ( int i = 0; i < length; i++ )
				chars[i] = this.CharAt( i ).Char;

			return chars;
		}

		/// <summary>
		/// Puts saved characters back, from the left so that each one is set after the ones it depends on.
		/// </summary>
		private void RestoreChars( char[] chars )
		{
			for ( int i = 0; i < chars.Length; i++ )
			{
				DisplayCharBase displayChar = this.CharAt( i );

				if ( displayChar.IsEditable )
					displayChar.Char = '\0';
			}

			for ( int i = 0; i < chars.Length; i++ )
			{
				DisplayCharBase displayChar = this.CharAt( i );

				if ( displayChar.IsEditable )
					displayChar.Char = chars[i];
			}
		}

		#endregion

		#region Clipboard

		internal void Copy()
		{
			string text = this.SelectedText;

			if ( text.Length > 0 )
				Clipboard.SetDataObject( text, true );
		}

		internal void Cut()
		{
			if ( this.ReadOnly || 0 == this.selectionLength )
				return;

			this.Copy();
			this.ClearSelection();
			this.OnTextChanged();
		}

		internal void Paste()
		{
			IDataObject data = Clipboard.GetDataObject();
			string text = null != data ? data.GetData( DataFormats.Text ) as string : null;

			if ( null != text && ! this.ReadOnly )
				this.InsertString( text );
		}

		#endregion

		#region Caret

		internal void ShowCaret()
		{
			this.caretShown = true;
			this.element.Invalidate();
		}

		internal void HideCaret()
		{
			this.caretShown = false;
			this.element.Invalidate();
		}

		/// <summary>
		/// Draws the caret, a line at the left of the character at the caret, after the element is drawn.
		/// </summary>
		internal void OnDrawCompleted( ref UIElementDrawParams drawParams )
		{
			if ( ! this.caretShown || ! this.maskInfo.IsBeingEditedAndFocused )
				return;

			DisplayCharBase atCaret = this.CharAt( this.caretPosition );
			DisplayCharBase beforeCaret = this.CharAt( this.caretPosition - 1 );
			UIElement charElement = null != atCaret ? this.element.GetDescendant( typeof( DisplayCharUIElement ), atCaret ) : null;
			Rectangle rect = this.element.RectInsideBorders;
			int x = rect.Left;

			if ( null != charElement )
			{
				rect = charElement.Rect;
				x = rect.Left;
			}
			else if ( null != beforeCaret
				&& null != ( charElement = this.element.GetDescendant( typeof( DisplayCharUIElement ), beforeCaret ) ) )
			{
				rect = charElement.Rect;
				x = rect.Right;
			}

			drawParams.Graphics.DrawLine( SystemPens.WindowText, x, rect.Top, x, rect.Bottom - 1 );
		}

		#endregion
	}
}
