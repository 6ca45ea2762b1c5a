#region Using directives

using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

using Infragistics.Shared;

#endregion

namespace Infragistics.Win.UltraWinMaskedEdit
{
	#region MaskInfo Class

	/// <summary>
	/// Holds a mask, the sections parsed from it and the settings its characters are shown with.
	/// </summary>
	internal class MaskInfo
	{
		#region Private Members

		private EditorWithMask maskedEdit = null;
		private string mask = null;
		private CultureInfo cultureInfo = null;
		private SectionsCollection sections = null;

		private string inputMask = null;
		private Type dataType = null;
		private string format = null;
		private IFormatProvider formatProvider = null;
		private char promptChar = EditorWithMask.DEFAULT_PROMPT_CHAR;
		private char padChar = EditorWithMask.DEFAULT_PAD_CHAR;
		private MaskMode displayMode = EditorWithMask.DEFAULT_OUTPUT_MODE;
		private MaskMode dataMode = EditorWithMask.DEFAULT_RAW_DATA_MODE;
		private MaskMode clipMode = EditorWithMask.DEFAULT_CLIP_MODE;

		#endregion

		#region Constructor

		internal MaskInfo( EditorWithMask maskedEdit )
		{
			this.maskedEdit = maskedEdit;
		}

		#endregion

		#region Properties

		internal EditorWithMask MaskedEdit
		{
			get { return this.maskedEdit; }
		}

		/// <summary>
		/// The mask as the owner gives it, null when it gives none.
		/// </summary>
		internal string InputMask
		{
			get { return this.inputMask; }
		}

		internal Type DataType
		{
			get { return this.dataType; }
		}

		internal string Format
		{
			get { return this.format; }
		}

		internal IFormatProvider FormatProvider
		{
			get { return this.formatProvider; }
		}

		internal char PromptChar
		{
			get { return this.promptChar; }
		}

		internal char PadChar
		{
			get { return this.padChar; }
		}

		internal MaskMode DisplayMode
		{
			get { return this.displayMode; }
		}

		internal MaskMode DataMode
		{
			get { return this.dataMode; }
		}

		internal MaskMode ClipMode
		{
			get { return this.clipMode; }
		}

		internal char DecimalSeperatorChar
		{
			get { return EditorWithMask.GetActiveCultureSymbol( '.', this.cultureInfo ); }
		}

		/// <summary>
		/// True while the element showing this mask is in edit mode and its control has the focus; prompts and
		/// literals are then always shown.
		/// </summary>
		internal virtual bool IsBeingEditedAndFocused
		{
			get { return false; }
		}

		#endregion

		#region Settings

		/// <summary>
		/// Stores the settings; the sections are parsed again when the mask or its culture changed.
		/// </summary>
		internal void SetSettings( string inputMask, string mask, Type dataType, string format, IFormatProvider formatProvider,
			char promptChar, char padChar, MaskMode displayMode, MaskMode clipMode, MaskMode dataMode )
		{
			this.inputMask = inputMask;
			this.dataType = dataType;
			this.format = format;
			this.formatProvider = formatProvider;
			this.promptChar = promptChar;
			this.padChar = padChar;
			this.displayMode = displayMode;
			this.clipMode = clipMode;
			this.dataMode = dataMode;

			CultureInfo cultureInfo = formatProvider as CultureInfo;

			if ( mask != this.mask || cultureInfo != this.cultureInfo )
			{
				this.mask = mask;
				this.cultureInfo = cultureInfo;

				if ( null != this.sections )
					this.sections.Dispose();

				this.sections = null;
			}
		}

		#endregion

		#region Sections

		/// <summary>
		/// The sections of the mask.
		/// </summary>
		internal SectionsCollection Sections
		{
			get
			{
				this.Initialize();
				return this.sections;
			}
		}

		/// <summary>
		/// Builds the sections, copied from the editor's cache of parsed masks, unless they are built.
		/// </summary>
		internal void Initialize()
		{
			if ( null != this.sections )
				return;

			string key = ( null != this.mask ? this.mask : "" ) + "\0" + ( null != this.cultureInfo ? this.cultureInfo.Name : "" );
			Hashtable cache = this.maskedEdit.ParsedMaskCache;
			ParsedMask parsedMask = (ParsedMask)cache[key];

			if ( null == parsedMask )
			{
				parsedMask = new ParsedMask( this.mask, this.cultureInfo );
				cache[key] = parsedMask;
			}

			this.sections = parsedMask.Sections.Clone( this );
			this.sections.SetOwner( this.maskedEdit, this );
		}

		#endregion
	}

	#endregion

	#region OwnerContext Class

	/// <summary>
	/// A <see cref="MaskInfo"/> that takes its settings and its value from an owner and owner context.
	/// </summary>
	internal class OwnerContext : MaskInfo
	{
		#region Private Members

		private EmbeddableEditorOwnerBase owner = null;
		private object context = null;

		#endregion

		#region Constructor

		internal OwnerContext( EditorWithMask maskedEdit, EmbeddableEditorOwnerBase owner, object ownerContext ) : base( maskedEdit )
		{
			this.owner = owner;
			this.context = ownerContext;
		}

		#endregion

		#region Owner

		internal EmbeddableEditorOwnerBase Owner
		{
			get { return this.owner; }
		}

		internal object Context
		{
			get { return this.context; }
		}

		internal void SetOwner( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			this.owner = owner;
			this.context = ownerContext;
		}

		#endregion

		#region Settings

		/// <summary>
		/// Reads every setting from the owner.
		/// </summary>
		internal void AssureSettingsUpdated()
		{
			string inputMask;
			MaskMode dataMode, displayMode, clipMode;
			string format;
			IFormatProvider formatProvider;

			this.owner.GetMaskInfo( this.context, out inputMask, out dataMode, out displayMode, out clipMode );
			this.owner.GetFormatInfo( this.context, out format, out formatProvider );

			this.UpdateSettings( inputMask, displayMode, clipMode, dataMode, this.owner.GetDataType( this.context ), format );
		}

		/// <summary>
		/// Stores the given settings together with the ones the owner gives for the mask to use, the prompt
		/// and pad characters and the format provider.
		/// </summary>
		internal void UpdateSettings( string inputMask, MaskMode displayMode, MaskMode clipMode, MaskMode dataMode, Type dataType, string format )
		{
			string unusedFormat;
			IFormatProvider formatProvider;
			this.owner.GetFormatInfo( this.context, out unusedFormat, out formatProvider );

			char promptChar, padChar;

			if ( ! this.owner.GetPromptChar( this.context, out promptChar ) )
				promptChar = EditorWithMask.DEFAULT_PROMPT_CHAR;

			if ( ! this.owner.GetPadChar( this.context, out padChar ) )
				padChar = EditorWithMask.DEFAULT_PAD_CHAR;

			string mask;
			this.MaskedEdit.UseMask( this.owner, this.context, out mask );

			this.SetSettings( inputMask, mask, dataType, format, formatProvider, promptChar, padChar, displayMode, clipMode, dataMode );
		}

		#endregion

		#region Value

		/// <summary>
		/// The value built from the text by the data type. An empty entry gives DBNull when the owner allows
		/// null, except for text.
		/// </summary>
		internal object Value
		{
			get
			{
				Type dataType = null != this.DataType ? this.DataType : typeof( string );

				if ( typeof( string ) != dataType
					&& 0 == EditorWithMask.GetText( this.Sections, MaskMode.Raw, this ).Length
					&& this.owner.IsNullable( this.context ) )
					return DBNull.Value;

				return EditorWithMask.BuildValue( this.Sections, dataType, this );
			}
			set
			{
				Type dataType = null != this.DataType ? this.DataType : typeof( string );

				EditorWithMask.InitializeFromValue( this.Sections, dataType, value, this );
			}
		}

		/// <summary>
		/// Returns the value as text in the display mode, or the owner's null text.
		/// </summary>
		internal string GetDisplayText( object value )
		{
			if ( null == value || value is DBNull )
			{
				string nullText;
				this.owner.GetNullText( this.context, out nullText );
				return nullText;
			}

			try
			{
				this.Value = value;
			}
			catch ( Exception )
			{
				return value.ToString();
			}

			return EditorWithMask.GetText( this.Sections, this.DisplayMode, this );
		}

		#endregion
	}

	#endregion

	#region MaskedEditData Class

	/// <summary>
	/// The mask of an <see cref="EditorWithMaskEmbeddableUIElement"/>: its settings follow the owner, and its text
	/// shows the owner's value until the element is edited.
	/// </summary>
	internal class MaskedEditData : OwnerContext
	{
		internal MaskedEditData( EditorWithMask maskedEdit, EmbeddableEditorOwnerBase owner, object ownerContext )
			: base( maskedEdit, owner, ownerContext )
		{
			this.AssureSettingsUpdated();
			this.LoadOwnerValue();
		}

		internal object OwnerContext
		{
			get { return this.Context; }
		}

		internal bool DesignMode
		{
			get { return this.Owner.DesignMode; }
		}

		/// <summary>
		/// True while the element of this owner and owner context is the one the editor edits.
		/// </summary>
		internal bool IsBeingEdited
		{
			get
			{
				if ( ! this.MaskedEdit.IsInEditMode )
					return false;

				EmbeddableUIElementBase element = this.MaskedEdit.ElementBeingEdited;

				return null != element && element.Owner == this.Owner && object.Equals( element.OwnerContext, this.Context );
			}
		}

		internal override bool IsBeingEditedAndFocused
		{
			get
			{
				if ( ! this.IsBeingEdited )
					return false;

				Control control = this.Owner.GetControl( this.Context );

				return null != control && control.ContainsFocus;
			}
		}

		/// <summary>
		/// Takes the settings again, for this owner and owner context; the owner's value is loaded unless the
		/// element is being edited.
		/// </summary>
		internal void ResetMaskedEditData( EmbeddableEditorOwnerBase owner, object ownerContext,
			MaskMode displayMode, MaskMode clipMode, MaskMode dataMode, Type dataType, string format )
		{
			this.SetOwner( owner, ownerContext );

			string inputMask;
			MaskMode ownerDataMode, ownerDisplayMode, ownerClipMode;
			owner.GetMaskInfo( ownerContext, out inputMask, out ownerDataMode, out ownerDisplayMode, out ownerClipMode );

			this.UpdateSettings( inputMask, displayMode, clipMode, dataMode, dataType, format );

			if ( ! this.IsBeingEdited )
				this.LoadOwnerValue();
		}

		/// <summary>
		/// Validates every edit section, which brings its content to its normal form. Returns true if the text
		/// changed.
		/// </summary>
		internal bool ValidateTextAndCalcAutoCompleteResult()
		{
			string text = EditorWithMask.GetText( this.Sections, MaskMode.IncludeBoth, this );

			for ( int i = 0; i < this.Sections.Count; i++ )
			{
				EditSectionBase section = this.Sections[i] as EditSectionBase;

				if ( null != section )
					section.ValidateSection( true );
			}

			return text != EditorWithMask.GetText( this.Sections, MaskMode.IncludeBoth, this );
		}

		private void LoadOwnerValue()
		{
			try
			{
				this.Value = this.Owner.GetValue( this.Context );
			}
			catch ( Exception )
			{
				EditorWithMask.SetText( this.Sections, "", this );
			}
		}
	}

	#endregion

	#region ParsedMask Class

	/// <summary>
	/// Parses a mask into its sections.
	/// </summary>
	/// <remarks>
	/// <p class="body">Mask characters: '#' digit, '9' optional digit, 'L' letter, '?' optional letter, 'A' letter or
	/// digit, 'a' optional letter or digit, '&amp;' any character, 'C' optional any character; '&gt;' and '&lt;' turn the
	/// characters that follow to upper or lower case; '\' takes the next character as a literal. A run of 'n' is a number,
	/// with ',' between its digits for group separators and '-' or '+' in front for a sign; after the decimal separator
	/// it is the fraction. "mm", "dd", "yy", "yyyy", "hh", "mm" after "hh", "ss" and "tt" are the month, day, year, hour,
	/// minute, second and AM/PM sections. '.', ',', ':' and '/' stand for the separators of the culture. Every other
	/// character is a literal.</p>
	/// </remarks>
	internal class ParsedMask
	{
		#region Private Members

		private SectionsCollection sections = null;
		private CultureInfo cultureInfo = null;

		// the section literals and typed characters are being added to
		private LiteralSection literalSection = null;
		private DisplayCharsEditSection editSection = null;

		#endregion

		#region Constructor

		internal ParsedMask( string mask, CultureInfo cultureInfo )
		{
			this.cultureInfo = cultureInfo;
			this.sections = new SectionsCollection( null );
			this.sections.SetCultureInfo( cultureInfo );

			if ( null != mask )
				this.Parse( mask );
		}

		#endregion

		#region Sections

		internal SectionsCollection Sections
		{
			get { return this.sections; }
		}

		#endregion

		#region ApplyMask

		/// <summary>
		/// Sets text into the sections and returns it in the given mode.
		/// </summary>
		internal string ApplyMask( string text, MaskMode maskMode, char promptChar, char padChar )
		{
			EditorWithMask.SetText( this.sections, text, promptChar, padChar );

			return EditorWithMask.GetText( this.sections, maskMode, promptChar, padChar );
		}

		#endregion

		#region Parse

		private void Parse( string mask )
		{
			FilterType filterType = FilterType.Unchanged;
			bool hasAMPM = mask.IndexOf( "tt" ) >= 0;
			bool hourSeen = false;
			int i = 0;

			while ( i < mask.Length )
			{
				char ch = mask[i];

				if ( '\\' == ch && i + 1 < mask.Length )
				{
					this.AddLiteral( mask[i + 1] );
					i += 2;
					continue;
				}

				if ( '>' == ch || '<' == ch )
				{
					filterType = '>' == ch ? FilterType.UpperCase : FilterType.LowerCase;
					i++;
					continue;
				}

				// date and time sections
				SectionBase dateSection = null;
				int tokenLength = 2;

				if ( string.CompareOrdinal( mask, i, "yyyy", 0, 4 ) == 0 )
				{
					dateSection = new YearSection( true );
					tokenLength = 4;
				}
				else if ( string.CompareOrdinal( mask, i, "yy", 0, 2 ) == 0 )
					dateSection = new YearSection( false );
				else if ( string.CompareOrdinal( mask, i, "mm", 0, 2 ) == 0 )
					dateSection = hourSeen ? (SectionBase)new MinuteSection() : new MonthSection();
				else if ( string.CompareOrdinal( mask, i, "dd", 0, 2 ) == 0 )
					dateSection = new DaySection();
				else if ( string.CompareOrdinal( mask, i, "ss", 0, 2 ) == 0 )
					dateSection = new SecondSection();
				else if ( string.CompareOrdinal( mask, i, "hh", 0, 2 ) == 0 )
				{
					HourSection hourSection = new HourSection();

					// with an AM/PM section the hour runs from 1 to 12
					if ( hasAMPM )
					{
						hourSection.MinValue = 1M;
						hourSection.MaxValue = 12M;
					}

					dateSection = hourSection;
					hourSeen = true;
				}
				else if ( string.CompareOrdinal( mask, i, "tt", 0, 2 ) == 0 )
				{
					DateTimeFormatInfo dateTimeFormat = ( null != this.cultureInfo ? this.cultureInfo : CultureInfo.CurrentCulture ).DateTimeFormat;
					string am = dateTimeFormat.AMDesignator.Length > 0 ? dateTimeFormat.AMDesignator : "AM";
					string pm = dateTimeFormat.PMDesignator.Length > 0 ? dateTimeFormat.PMDesignator : "PM";

					dateSection = new AMPMSection( am, pm );
				}

				if ( null != dateSection )
				{
					this.AddSection( dateSection );
					i += tokenLength;
					continue;
				}

				// numbers: a run of 'n', with ',' between digits and an optional sign in front
				if ( 'n' == ch || ( ( '-' == ch || '+' == ch ) && i + 1 < mask.Length && 'n' == mask[i + 1] ) )
				{
					i = this.ParseNumber( mask, i );
					continue;
				}

				MaskTokenKind tokenKind = GetTokenKind( ch );

				switch ( tokenKind )
				{
					case MaskTokenKind.Digit:
					case MaskTokenKind.Letter:
					case MaskTokenKind.AlphaNumeric:
					case MaskTokenKind.AnyCharacter:
						this.AddEditChar( tokenKind, ch, filterType );
						break;

					case MaskTokenKind.Separator:
						this.AddSeparator( ch );
						break;

					default:
						this.AddLiteral( ch );
						break;
				}

				i++;
			}
		}

		private static MaskTokenKind GetTokenKind( char ch )
		{
			switch ( ch )
			{
				case '#':
				case '9':
					return MaskTokenKind.Digit;
				case 'L':
				case '?':
					return MaskTokenKind.Letter;
				case 'A':
				case 'a':
					return MaskTokenKind.AlphaNumeric;
				case '&':
				case 'C':
					return MaskTokenKind.AnyCharacter;
				case '.':
				case ',':
				case ':':
				case '/':
					return MaskTokenKind.Separator;
				case 'n':
					return MaskTokenKind.Placeholder;
			}

			return MaskTokenKind.Literal;
		}

		/// <summary>
		/// Adds the number that starts at index and returns the index after it.
		/// </summary>
		private int ParseNumber( string mask, int index )
		{
			NumberSignType signType = NumberSignType.None;

			if ( 'n' != mask[index] )
			{
				signType = NumberSignType.Signed;
				index++;
			}

			int digits = 0;
			ArrayList commaPositions = new ArrayList();

			while ( index < mask.Length )
			{
				if ( 'n' == mask[index] )
					digits++;
				else if ( ',' == mask[index] && digits > 0 && index + 1 < mask.Length && 'n' == mask[index + 1] )
					commaPositions.Add( digits - 1 );
				else
					break;

				index++;
			}

			// the digits right after the decimal separator are the fraction
			SectionBase lastSection = this.sections.Count > 0 ? this.sections[this.sections.Count - 1] : null;
			bool afterDecimalSeparator = lastSection is LiteralSection && 1 == lastSection.DisplayChars.Count
				&& lastSection.DisplayChars[0] is DecimalSeparatorChar;

			if ( afterDecimalSeparator && NumberSignType.None == signType && 0 == commaPositions.Count )
				this.AddSection( new FractionPart( digits ) );
			else
				this.AddSection( new NumberSection( digits,
					commaPositions.Count > 0 ? (int[])commaPositions.ToArray( typeof( int ) ) : null, signType ) );

			return index;
		}

		private void AddSection( SectionBase section )
		{
			this.sections.InternalAdd( section );
			this.literalSection = null;
			this.editSection = null;
		}

		private void AddEditChar( MaskTokenKind tokenKind, char maskChar, FilterType filterType )
		{
			if ( null == this.editSection )
			{
				DisplayCharsEditSection section = new DisplayCharsEditSection();
				this.AddSection( section );
				this.editSection = section;
			}

			EraseCharBase displayChar;

			switch ( tokenKind )
			{
				case MaskTokenKind.Digit:
					displayChar = new CaseDigitBase( this.editSection );
					break;
				case MaskTokenKind.Letter:
					displayChar = new CaseLetterBase( this.editSection );
					break;
				case MaskTokenKind.AlphaNumeric:
					displayChar = new CaseLetterDigitBase( this.editSection );
					break;
				default:
					displayChar = new CaseAnyCharBase( this.editSection );
					break;
			}

			displayChar.FilterType = filterType;
			displayChar.Required = '#' == maskChar || 'L' == maskChar || 'A' == maskChar || '&' == maskChar;

			this.editSection.DisplayChars.InternalAdd( displayChar );
		}

		private void AddLiteral( char ch )
		{
			if ( null == this.literalSection )
			{
				LiteralSection section = new LiteralSection();
				this.AddSection( section );
				this.literalSection = section;
			}

			this.literalSection.DisplayChars.InternalAdd( new LiteralBase( ch, this.literalSection ) );
		}

		/// <summary>
		/// Each separator is a literal section of its own, holding the culture's character.
		/// </summary>
		private void AddSeparator( char ch )
		{
			LiteralSection section = new LiteralSection();
			this.AddSection( section );

			char cultureChar = EditorWithMask.GetActiveCultureSymbol( ch, this.cultureInfo );

			if ( '.' == ch )
			{
				DecimalSeparatorChar decimalSeparator = new DecimalSeparatorChar( cultureChar );
				decimalSeparator.SetSection( section );
				section.DisplayChars.InternalAdd( decimalSeparator );
			}
			else
				section.DisplayChars.InternalAdd( new LiteralBase( cultureChar, section ) );
		}

		#endregion
	}

	#endregion
}
