#region Using directives

using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Infragistics.Shared;

#endregion

namespace Infragistics.Win.UltraWinMaskedEdit
{
	#region SectionBase Class

	/// <summary>
	/// Abstract base class of the sections a mask is made of. A section holds the display characters of one
	/// part of the mask: a run of literals, or a part that takes input.
	/// </summary>
	public abstract class SectionBase : SubObjectBase
	{
		#region Private Members

		private SectionsCollection sectionsCollection = null;
		private DisplayCharsCollection displayChars = null;

		// widths of the characters shown, measured by CalculateTextSizeHelper
		private int[] charWidths = null;
		private int charHeight = 0;

		#endregion

		#region Constructor

		internal SectionBase()
		{
			this.displayChars = new DisplayCharsCollection( this );
		}

		#endregion

		#region Owner

		internal void SetSectionsCollectionInternal( SectionsCollection sections )
		{
			this.sectionsCollection = sections;
		}

		internal void SetSectionsCollection( SectionsCollection sections )
		{
			this.SetSectionsCollectionInternal( sections );
		}

		internal void InitOwner( SectionsCollection sections )
		{
			this.SetSectionsCollectionInternal( sections );
		}

		internal void Init( SectionsCollection sections )
		{
			this.SetSectionsCollectionInternal( sections );
		}

		internal SectionsCollection Sections
		{
			get { return this.sectionsCollection; }
		}

		internal EditorWithMask MaskedEdit
		{
			get { return null != this.sectionsCollection ? this.sectionsCollection.MaskedEdit : null; }
		}

		internal MaskInfo MaskInfo
		{
			get { return null != this.sectionsCollection ? this.sectionsCollection.MaskInfo : null; }
		}

		internal System.Globalization.CultureInfo CultureInfo
		{
			get { return null != this.sectionsCollection ? this.sectionsCollection.CultureInfo : null; }
		}

		#endregion

		#region DisplayChars

		/// <summary>
		/// Returns the display characters of this section.
		/// </summary>
		public DisplayCharsCollection DisplayChars
		{
			get { return this.displayChars; }
		}

		internal DisplayCharBase FirstDisplayChar
		{
			get { return this.SafeDisplayCharAt( 0 ); }
		}

		internal DisplayCharBase LastDisplayChar
		{
			get { return this.SafeDisplayCharAt( this.displayChars.Count - 1 ); }
		}

		/// <summary>
		/// The first editable character that holds a value, or null.
		/// </summary>
		internal DisplayCharBase FirstFilledChar
		{
			get
			{
				for ( int i = 0; i < this.displayChars.Count; i++ )
				{
					if ( this.displayChars[i].IsEditable && ! this.displayChars[i].IsEmpty )
						return this.displayChars[i];
				}

				return null;
			}
		}

		/// <summary>
		/// The last editable character that holds a value, or null.
		/// </summary>
		internal DisplayCharBase LastFilledChar
		{
			get
			{
				for ( int i = this.displayChars.Count - 1; i >= 0; i-- )
				{
					if ( this.displayChars[i].IsEditable && ! this.displayChars[i].IsEmpty )
						return this.displayChars[i];
				}

				return null;
			}
		}

		/// <summary>
		/// Returns the display char at index, or null when the index is outside the section.
		/// </summary>
		internal DisplayCharBase SafeDisplayCharAt( int index )
		{
			if ( index < 0 || index >= this.displayChars.Count )
				return null;

			return this.displayChars[index];
		}

		/// <summary>
		/// Empties every editable character of the section.
		/// </summary>
		internal void ResetDisplayChars()
		{
			for ( int i = 0; i < this.displayChars.Count; i++ )
			{
				if ( this.displayChars[i].IsEditable )
					this.displayChars[i].Char = '\0';
			}
		}

		#endregion

		#region Position in the sections collection

		/// <summary>
		/// Returns the index of the section in its collection, or -1.
		/// </summary>
		public int Index
		{
			get
			{
				if ( null == this.sectionsCollection )
					return -1;

				return this.sectionsCollection.IndexOf( this );
			}
		}

		internal SectionBase PrevSection
		{
			get
			{
				int index = this.Index;

				return index > 0 ? this.sectionsCollection[index - 1] : null;
			}
		}

		internal SectionBase NextSection
		{
			get
			{
				int index = this.Index;

				if ( index < 0 || index + 1 >= this.sectionsCollection.Count )
					return null;

				return this.sectionsCollection[index + 1];
			}
		}

		internal EditSectionBase NextEditSection
		{
			get
			{
				for ( SectionBase section = this.NextSection; null != section; section = section.NextSection )
				{
					if ( section is EditSectionBase )
						return (EditSectionBase)section;
				}

				return null;
			}
		}

		#endregion

		#region Culture symbols

		internal char CommaChar
		{
			get { return EditorWithMask.GetActiveCultureSymbol( ',', this.CultureInfo ); }
		}

		internal char PlusSignChar
		{
			get { return EditorWithMask.GetActiveCultureSymbol( '+', this.CultureInfo ); }
		}

		internal char MinusSignChar
		{
			get { return EditorWithMask.GetActiveCultureSymbol( '-', this.CultureInfo ); }
		}

		internal char DecimalSeperatorChar
		{
			get { return EditorWithMask.GetActiveCultureSymbol( '.', this.CultureInfo ); }
		}

		#endregion

		#region Text

		/// <summary>
		/// Returns the text of the section in the given mode; characters that give nothing in that mode are left out.
		/// </summary>
		internal virtual string GetText( MaskMode maskMode )
		{
			StringBuilder sb = new StringBuilder( this.displayChars.Count );

			for ( int i = 0; i < this.displayChars.Count; i++ )
			{
				char ch = this.displayChars[i].GetChar( maskMode );

				if ( '\0' != ch )
					sb.Append( ch );
			}

			return sb.ToString();
		}

		/// <summary>
		/// Sets the text of the section. A literal section has nothing to set.
		/// </summary>
		internal virtual void SetText( string text )
		{
		}

		/// <summary>
		/// Returns true for a literal that does not change the meaning of a number it stands in.
		/// </summary>
		internal virtual bool IsSkippableLiteral()
		{
			return false;
		}

		#endregion

		#region Copy

		/// <summary>
		/// Copies the display characters, with their settings and values, into the target section.
		/// </summary>
		internal virtual void CopyState( SectionBase section )
		{
			DisplayCharsCollection oldDisplayChars = section.displayChars;

			section.displayChars = this.displayChars.Copy( section );

			if ( null != oldDisplayChars )
				oldDisplayChars.Dispose();
		}

		internal void CopyTo( SectionBase section )
		{
			this.CopyState( section );
		}

		internal void CopyToSection( SectionBase section )
		{
			this.CopyState( section );
		}

		internal void AssignValues( SectionBase section )
		{
			this.CopyState( section );
		}

		/// <summary>
		/// Returns a copy of this section that belongs to the given collection.
		/// </summary>
		internal virtual SectionBase CreateCopy( SectionsCollection owner )
		{
			return this.CreateSection( owner );
		}

		internal virtual SectionBase CreateSection( SectionsCollection owner )
		{
			return this.DuplicateTemplate( owner );
		}

		internal virtual SectionBase DuplicateTemplate( SectionsCollection owner )
		{
			throw new NotSupportedException();
		}

		#endregion

		#region Appearance

		/// <summary>
		/// Resolves the appearance of the section: its owner's, then the editor's defaults.
		/// </summary>
		internal virtual void GetAppearanceData( ref AppearanceData data, ref AppearancePropFlags requestedProps,
			EditorWithMaskEmbeddableUIElement embeddableElement, bool considerResolvedAppearanceAlpha )
		{
			if ( null != this.MaskedEdit )
				this.MaskedEdit.GetAppearanceData( ref data, ref requestedProps, embeddableElement );
		}

		internal void ResolveAppearance( ref AppearanceData data, ref AppearancePropFlags requestedProps,
			EditorWithMaskEmbeddableUIElement embeddableElement, bool considerResolvedAppearanceAlpha )
		{
			this.GetAppearanceData( ref data, ref requestedProps, embeddableElement, considerResolvedAppearanceAlpha );
		}

		#endregion

		#region Sizes

		private Control GetControl()
		{
			OwnerContext ownerContext = this.MaskInfo as OwnerContext;

			return null != ownerContext && null != ownerContext.Owner ? ownerContext.Owner.GetControl( ownerContext.Context ) : null;
		}

		private Font GetFont()
		{
			Control control = this.GetControl();

			return null != control ? control.Font : Control.DefaultFont;
		}

		private static StringFormat CreateMeasureFormat()
		{
			StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone();
			format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
			return format;
		}

		private static int MeasureChar( Graphics graphics, char ch, Font font, StringFormat format )
		{
			return (int)Math.Ceiling( graphics.MeasureString( new string( ch, 1 ), font, PointF.Empty, format ).Width );
		}

		/// <summary>
		/// Measures one display character and the comma that follows it.
		/// </summary>
		internal void CalculateTextSize( Graphics graphics, DisplayCharBase displayChar,
			out Size maxDurationSize, out Size maxCommaSize, out int commaWidth, MaskInfo maskInfo )
		{
			Font font = this.GetFont();

			using ( StringFormat format = CreateMeasureFormat() )
			{
				char ch = displayChar.GetCharAtFocus();

				maxDurationSize = new Size( '\0' != ch ? MeasureChar( graphics, ch, font, format ) : 0, font.Height );
				maxCommaSize = new Size( MeasureChar( graphics, this.CommaChar, font, format ), font.Height );
				commaWidth = displayChar.DrawComma ? maxCommaSize.Width : 0;
			}
		}

		/// <summary>
		/// Measures the characters shown and returns the size of the section.
		/// </summary>
		internal Size CalculateTextSizeHelper()
		{
			int count = this.displayChars.Count;
			int[] widths = new int[count];
			int width = 0;
			int height = 0;

			using ( Graphics graphics = DrawUtility.CreateReferenceGraphics( this.GetControl() ) )
			{
				for ( int i = 0; i < count; i++ )
				{
					DisplayCharBase displayChar = this.displayChars[i];

					if ( '\0' == displayChar.GetCharAtFocus() )
						continue;

					Size charSize, commaSize;
					int commaWidth;

					this.CalculateTextSize( graphics, displayChar, out charSize, out commaSize, out commaWidth, this.MaskInfo );

					widths[i] = charSize.Width + commaWidth;
					width += widths[i];
					height = Math.Max( height, charSize.Height );
				}
			}

			this.charWidths = widths;
			this.charHeight = height;

			return new Size( width, height );
		}

		/// <summary>
		/// Returns one rectangle for each character shown, laid from left to right.
		/// </summary>
		internal Rectangle[] GetCharacterUIRects()
		{
			if ( null == this.charWidths || this.charWidths.Length != this.displayChars.Count )
				this.CalculateTextSizeHelper();

			System.Collections.ArrayList rects = new System.Collections.ArrayList( this.displayChars.Count );
			int x = 0;

			for ( int i = 0; i < this.displayChars.Count; i++ )
			{
				if ( '\0' == this.displayChars[i].GetCharAtFocus() )
					continue;

				rects.Add( new Rectangle( x, 0, this.charWidths[i], this.charHeight ) );
				x += this.charWidths[i];
			}

			return (Rectangle[])rects.ToArray( typeof( Rectangle ) );
		}

		#endregion

		#region OnDispose

		/// <summary>
		/// Disposes the display characters.
		/// </summary>
		protected override void OnDispose()
		{
			if ( null != this.displayChars )
				this.displayChars.Dispose();

			base.OnDispose();
		}

		#endregion
	}

	#endregion

	#region EditSectionBase Class

	/// <summary>
	/// Abstract base class of the sections that take input.
	/// </summary>
	public abstract class EditSectionBase : SectionBase
	{
		#region Constructor

		internal EditSectionBase()
		{
		}

		#endregion

		#region Abstract Members

		/// <summary>
		/// Returns the direction in which the section fills.
		/// </summary>
		public abstract Orientation Orientation { get; }

		/// <summary>
		/// Validates a string that is to be set into the section.
		/// </summary>
		/// <param name="str">The string to validate; it may be rewritten to the form the section holds.</param>
		/// <returns>True if the string can be set.</returns>
		public abstract bool ValidateString( ref string str );

		/// <summary>
		/// Validates the content of the section.
		/// </summary>
		/// <param name="contentModificationsAllowed">True if the content may be rewritten to its normal form.</param>
		/// <returns>True if the content is valid.</returns>
		public abstract bool ValidateSection( bool contentModificationsAllowed );

		#endregion

		#region Validation

		internal bool ValidateSection()
		{
			return this.ValidateSection( true );
		}

		internal bool IsValidStringValue( string str )
		{
			return this.ValidateString( ref str );
		}

		#endregion

		#region Text

		internal override void SetText( string text )
		{
			this.SetTextCore( text );
		}

		internal virtual void SetTextCore( string str )
		{
			this.SetString( str );
		}

		internal virtual void SetString( string str )
		{
			this.OverwriteAllValues( str );
		}

		/// <summary>
		/// Fills the editable characters from the left with the characters of value; the rest become empty.
		/// </summary>
		internal virtual void OverwriteAllValues( string value )
		{
			int valueIndex = 0;

			for ( int i = 0; i < this.DisplayChars.Count; i++ )
			{
				DisplayCharBase displayChar = this.DisplayChars[i];

				if ( displayChar.IsEditable )
					displayChar.Char = valueIndex < value.Length ? value[valueIndex++] : '\0';
			}
		}

		internal override string GetText( MaskMode maskMode )
		{
			return this.GetTextCore( maskMode );
		}

		internal virtual string GetTextCore( MaskMode maskMode )
		{
			return base.GetText( maskMode );
		}

		internal string GetMaskValue( MaskMode maskMode )
		{
			return this.GetText( maskMode );
		}

		#endregion

		#region Typing

		/// <summary>
		/// Returns true if ch can be typed at the display char index.
		/// </summary>
		internal virtual bool IsValidChar( int nDisplayCharIndex, char ch )
		{
			return this.IsValidCharCore( nDisplayCharIndex, ch );
		}

		internal virtual bool IsValidCharCore( int nDisplayCharIndex, char ch )
		{
			DisplayCharBase displayChar = this.SafeDisplayCharAt( nDisplayCharIndex );

			return null != displayChar && displayChar.IsEditable && displayChar.IsValidChar( ch );
		}

		/// <summary>
		/// Types ch at the display char index. Returns false when the character is refused.
		/// </summary>
		internal virtual bool StuffChar( int nDisplayCharIndex, char ch )
		{
			return this.StuffCharCore( nDisplayCharIndex, ch );
		}

		internal virtual bool StuffCharCore( int nDisplayCharIndex, char ch )
		{
			if ( ! this.IsValidChar( nDisplayCharIndex, ch ) )
				return false;

			this.DisplayChars[nDisplayCharIndex].Char = ch;
			return true;
		}

		/// <summary>
		/// Returns true when the section can take no further character.
		/// </summary>
		internal virtual bool IsSectionFull()
		{
			return this.IsSectionFullCore();
		}

		internal virtual bool IsSectionFullCore()
		{
			for ( int i = 0; i < this.DisplayChars.Count; i++ )
			{
				if ( this.DisplayChars[i].IsEditable && this.DisplayChars[i].IsEmpty )
					return false;
			}

			return true;
		}

		#endregion

		#region Deleting

		internal virtual bool ClearChar( int nDisplayCharIndex )
		{
			return this.ClearCharCore( nDisplayCharIndex );
		}

		internal virtual bool ClearCharCore( int nDisplayCharIndex )
		{
			return this.ClearChars( nDisplayCharIndex, 1 );
		}

		internal virtual bool ClearChars( int nDisplayCharIndex, int charCount )
		{
			return this.ClearCharsCore( nDisplayCharIndex, charCount );
		}

		/// <summary>
		/// Removes charCount editable characters from the index on: the editable characters after them move
		/// left and the vacated ones at the end become empty. A character that does not fit the position it
		/// moves to is emptied.
		/// </summary>
		internal virtual bool ClearCharsCore( int nDisplayCharIndex, int charCount )
		{
			if ( nDisplayCharIndex < 0 || nDisplayCharIndex >= this.DisplayChars.Count )
				return false;

			for ( int i = nDisplayCharIndex; i < this.DisplayChars.Count; i++ )
			{
				DisplayCharBase target = this.DisplayChars[i];

				if ( ! target.IsEditable )
					continue;

				int source = i;

				for ( int n = 0; n < charCount && source >= 0; n++ )
					source = this.NextEditableIndex( source );

				char ch = source >= 0 ? this.DisplayChars[source].Char : '\0';

				target.Char = '\0' == ch || target.IsValidChar( ch ) ? ch : '\0';
			}

			return true;
		}

		private int NextEditableIndex( int index )
		{
			for ( int i = index + 1; i < this.DisplayChars.Count; i++ )
			{
				if ( this.DisplayChars[i].IsEditable )
					return i;
			}

			return -1;
		}

		/// <summary>
		/// Deletes the editable characters from nStartIndex to nEndIndex, both included. The characters on
		/// the side the section fills from close the gap.
		/// </summary>
		internal virtual void DeleteChars( int nStartIndex, int nEndIndex )
		{
			int start = Math.Min( nStartIndex, nEndIndex );
			int end = Math.Max( nStartIndex, nEndIndex );
			int count = 0;

			for ( int i = start; i <= end; i++ )
			{
				DisplayCharBase displayChar = this.SafeDisplayCharAt( i );

				if ( null != displayChar && displayChar.IsEditable )
					count++;
			}

			if ( 0 == count )
				return;

			if ( Orientation.RightToLeft == this.Orientation )
				this.ClearChars( end, count );
			else
				this.ClearChars( start, count );
		}

		#endregion

		#region Spinning

		internal virtual bool SupportsSpinning
		{
			get { return false; }
		}

		/// <summary>
		/// Returns true if the value of the section can be spun up (isNext) or down.
		/// </summary>
		internal virtual bool CanSpinInternal( bool isNext )
		{
			return this.CanSpinCore( isNext );
		}

		internal virtual bool CanSpinCore( bool up )
		{
			return false;
		}

		/// <summary>
		/// Spins the value of the section up (isNext) or down, or to its limit.
		/// </summary>
		internal virtual bool Spin( bool isNext, bool toLimit )
		{
			return this.SpinCore( isNext, toLimit );
		}

		internal virtual bool SpinCore( bool direction, bool autoDirection )
		{
			return false;
		}

		#endregion

		#region Navigation overridables

		internal virtual bool AppendChar( int nDisplayCharStartIndex, int nCharCount )
		{
			return false;
		}

		internal virtual bool HandleLeft( int nCurDisplayCharIndex, int positions )
		{
			return false;
		}

		internal virtual bool HandleRight( int nCurDisplayCharIndex, int positions )
		{
			return false;
		}

		internal virtual bool HandleHome( int nCurDisplayCharIndex, int positions )
		{
			return false;
		}

		internal virtual bool HandleEnd( int nCurDisplayCharIndex )
		{
			return false;
		}

		internal virtual bool __nff3b7f1153329e0eb89b9434( int ddCharIndex, int numPositions )
		{
			return false;
		}

		internal virtual bool __n88166101d6a0d5cf9779bd5a( int ddCharIndex, int numPositions )
		{
			return false;
		}

		internal virtual bool __n96ea0c03843ea4ec994eb822( int ddCharIndex, int numPositions )
		{
			return false;
		}

		internal virtual bool __n052c9d2e8e5412d6cc5dbce7( int ddCharIndex, int numPositions )
		{
			return false;
		}

		internal virtual bool __n5a56cc5d972c8e1c932b153d( int ddCharIndex )
		{
			return false;
		}

		#endregion
	}

	#endregion

	#region LiteralSection Class

	/// <summary>
	/// A section made of literal characters only.
	/// </summary>
	public class LiteralSection : SectionBase
	{
		internal LiteralSection()
		{
		}

		/// <summary>
		/// Returns true when no character of the section is a digit, a sign or the decimal separator.
		/// </summary>
		internal override bool IsSkippableLiteral()
		{
			for ( int i = 0; i < this.DisplayChars.Count; i++ )
			{
				char ch = this.DisplayChars[i].Char;

				if ( Char.IsDigit( ch ) || ch == this.DecimalSeperatorChar || ch == this.MinusSignChar || ch == this.PlusSignChar )
					return false;
			}

			return true;
		}

		/// <summary>
		/// Literals take the mask literals appearance before the editor's.
		/// </summary>
		internal override void GetAppearanceData( ref AppearanceData data, ref AppearancePropFlags requestedProps,
			EditorWithMaskEmbeddableUIElement embeddableElement, bool considerResolvedAppearanceAlpha )
		{
			if ( null != this.MaskedEdit )
				this.MaskedEdit.GetMaskLiteralsAppearanceData( ref data, ref requestedProps, embeddableElement );

			base.GetAppearanceData( ref data, ref requestedProps, embeddableElement, considerResolvedAppearanceAlpha );
		}

		internal override SectionBase DuplicateTemplate( SectionsCollection owner )
		{
			LiteralSection copy = new LiteralSection();
			this.AssignValues( copy );
			copy.SetSectionsCollection( owner );
			return copy;
		}
	}

	#endregion
}
