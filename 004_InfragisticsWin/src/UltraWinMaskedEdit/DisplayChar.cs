/*
 * Models each character position of a masked edit field as an object owned by a section, and works
 * out the character it contributes to text in a given mask mode. DisplayCharBase holds
 * per-character appearance, case filter, include method and required flag; GetChar and
 * GetDisplayChar turn the stored character into output, substituting prompt or pad characters for
 * empty positions by MaskMode. Index, PrevDisplayChar, NextDisplayChar and NextEditableDisplayChar
 * walk the section's DisplayChars collection and then hop to neighbouring sections. Subclasses
 * decide storage and editability: EraseCharBase stores a filtered typed character, while
 * LiteralBase returns a fixed one and rejects writes.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Infragistics.Shared;

#endregion

namespace Infragistics.Win.UltraWinMaskedEdit
{
	#region DisplayCharBase Class

	#region Wrapped Class

	/// <summary>
	/// Abstract base class that encapsulates a single editable or display char in the masked edit field.
	/// </summary>
	public abstract partial class DisplayCharBase : SubObjectBase
	{
		#region Private Members

		private FilterType filterType;
		private DisplayCharIncludeMethod includeMethod = DisplayCharIncludeMethod.Default;
		private SectionBase section = null;
		private bool required = false;
		/// <summary>
		/// Created lazily by the Appearance getter or setter; while it is null, HasAppearance is
		/// false without allocating anything.
		/// </summary>
		private AppearanceHolder appearanceHolder = null;
		/// <summary>
		/// Last known position in Section.DisplayChars. Index checks it against the collection
		/// before trusting it, so a stale value costs only an IndexOf scan.
		/// </summary>
		private int indexCache = -1; // cache index, for performance gain

		#endregion

		#region Constructors

		/// <summary>
		/// Constructs a DisplayChar object.
		/// </summary>
		internal DisplayCharBase()
		{
		}

		/// <summary>
		/// Section must be set, here or through SetSection, before Index, MaskInfo or
		/// OverallIndexInEdit are read, because those dereference it directly.
		/// </summary>
		internal DisplayCharBase( SectionBase section )
		{
			this.SetSection( section );
		}

		#endregion

		#region Initialization Methods

		internal void SetSection( SectionBase section )
		{
			this.section = section;
		}

		#endregion

		#region Abstract Members (KEEP INTERNAL)

		/// <summary>
		/// Called by EraseCharBase.Char before a non-null character is stored; returning false
		/// makes that setter throw.
		/// </summary>
		internal abstract bool AutoCompleteValidate( char overtype );

		internal abstract bool IsEditable { get; }

		internal abstract char Char { set; get; }

		/// <summary>
		/// Used by DisplayCharsCollection.Copy to clone each character into the collection of
		/// another section.
		/// </summary>
		internal abstract DisplayCharBase Copy( SectionBase section );

		#endregion

		#region Properties Public

		/// <summary>
		/// Gets or sets the appearance.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			// Even reading Appearance creates and subscribes a holder, so code that only needs to
			// test for one should use HasAppearance instead.
			get
			{
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder( );
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearanceHolder.Appearance; 
			}

			set
			{
				// Assigning the appearance already held raises no notification; a change or a
				// first assignment raises PropertyIds.Appearance.
				if ( ( this.appearanceHolder == null )
					 || ( ! this.appearanceHolder.HasAppearance )
					 || ( value != this.appearanceHolder.Appearance ) )
				{
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder( );
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Appearance = value;
					NotifyPropChange(PropertyIds.Appearance);
				}
			}
		}

		/// <summary>
		/// Returns true if the object has an Appearance. Returns false if the default appearance will be used
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get { return this.appearanceHolder != null && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns the DisplayCharIncludeMethod value indicating whether the caption should be included from the parent collection of the object.
		/// </summary>
		public DisplayCharIncludeMethod IncludeMethod
		{
			get { return this.includeMethod; }
			set 
			{
				// IsDefined rejects numeric casts that match no member, such as a value cast from
				// an arbitrary int.
				if ( !Enum.IsDefined( typeof( DisplayCharIncludeMethod ), value ) )
					throw new ArgumentOutOfRangeException( Shared.SR.GetString("LER_ArgumentException_139"), (int)value, Shared.SR.GetString("LER_ArgumentException_140") );

				this.includeMethod = value;
			}
		}

		#endregion Public

		#region Internal Methods

		/// <summary>
		/// Returns whether the object has an Appearance. Called by property serialization.
		/// </summary>
		/// <returns>Returns true if the Appearance should be serialized.</returns>
		private bool ShouldSerializeAppearance()
		{
			// HasAppearance is tested first so serialization never creates a holder as a side
			// effect.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		private void ResetAppearance()
		{
			// Notifies only when an appearance existed, so resetting an unset appearance is
			// silent.
			if (this.HasAppearance)
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.Appearance);
			}
		}

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called after a property of an object on which an instance of this object is listening has been changed.
		/// </summary>
		/// <param name="info">PropChangedEventInfo that provides information about the property change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo info )
		{
			// pass up the prop change from our 
			// appearance chain to parent override list
			//
			if ( this.HasAppearance
				&& info.Source == this.appearanceHolder.RootAppearance )
			{
				// The RootAppearance check limits forwarding to changes from this character's own
				// appearance chain.
				this.Section.DisplayChars.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		#endregion

		#region OnDispose

		/// <summary>
		/// Overridden. Cleans up our event hookups/refs
		/// </summary>
		protected override void OnDispose()
		{
			if ( this.appearanceHolder != null )
			{
				// The handler is detached before the holder is reset and dropped, so this object
				// no longer listens to it once disposed.
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.appearanceHolder.Reset();
				this.appearanceHolder = null;
			}

			base.OnDispose();
		}

		#endregion

		/// <summary>
		/// Resolves properties in order: own appearance, prompt appearance when empty, section
		/// appearance, then selection colour. Font data is withheld from the own appearance and
		/// background image properties are withheld from the prompt and section steps; the latter
		/// are put back into requestedProps at the end, so the caller sees them as still
		/// unresolved.
		/// </summary>
		internal void GetAppearanceData( ref AppearanceData data, 
			ref AppearancePropFlags requestedProps,
			EditorWithMaskEmbeddableUIElement embeddableElement,
			bool considerResolvedAppearanceAlpha )
		{
			// if we have an appearance, get its data and props
			// hold onto the font props so they can be requested again afterwards
			//
			AppearancePropFlags orgAppearancePropFlags = requestedProps;
			// With FontData stripped here, the character's own appearance never supplies font
			// data; the flag is restored before the section step.
			requestedProps &= ~AppearancePropFlags.FontData;

			if ( this.HasAppearance )
			{
				// Example: a request of BackColor and Image, where the own appearance sets Image,
				// leaves only BackColor requested, so the method continues.
				AppearanceData.MergeAppearance( ref data, this.Appearance.Data, ref requestedProps );

				// if everything got resolved, return
				if ( requestedProps == (AppearancePropFlags) 0 &&
					( orgAppearancePropFlags & AppearancePropFlags.FontData ) == 0 )
					return;
			}

			// exclude the background image properties while resolving the rest
			const AppearancePropFlags noBackgImage = 
				AppearancePropFlags.Image | 
				AppearancePropFlags.ImageBackground |
				AppearancePropFlags.BackColor2 |
				AppearancePropFlags.BackColorDisabled2 |
				AppearancePropFlags.BackGradientStyle;

			// Background image properties still unresolved are set aside; an Image already
			// supplied by the own appearance is not in requestedProps and so is not re-added.
			AppearancePropFlags pendingBackgImage = requestedProps & noBackgImage;
			requestedProps &= ~noBackgImage;

			// Only empty positions take the prompt appearance, which is why a blank slot can look
			// different from a filled one.
			if ( this.IsEmpty )
				this.MaskedEdit.GetPromptAppearanceData( ref data, ref requestedProps, embeddableElement );

			if ( ( orgAppearancePropFlags & AppearancePropFlags.FontData ) != 0 )
				requestedProps |= AppearancePropFlags.FontData;

			// Get the appearance defined on the section
			//
			this.Section.GetAppearanceData( ref data, ref requestedProps, embeddableElement, considerResolvedAppearanceAlpha );

			// Selection colour overrides whatever back colour the section resolved, and the flag
			// is cleared so later resolvers leave it alone.
			if ( this.DrawSelected )
			{
				data.BackColor = MaskedEdit.SelectedTextBackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}


			requestedProps |= pendingBackgImage;
		}

		/// <summary>
		/// ToUpper and ToLower use the current culture; any other filter value returns the
		/// character unchanged.
		/// </summary>
		internal char ApplyFilterType( char ch )
		{
			switch ( this.filterType )
			{
				case FilterType.UpperCase:
					ch = char.ToUpper( ch );
					break;

				case FilterType.LowerCase:
					ch = char.ToLower( ch );
					break;
				default:
					break;
			}
			return ch;
		}

		/// <summary>
		/// '\0' in the result means this position contributes nothing. Example with prompt '_' and
		/// pad ' ': an empty editable char gives '\0' in Raw, '_' in IncludePromptChars or
		/// IncludeBoth, and ' ' in IncludeLiteralsWithPadding; a literal '-' gives '\0' in Raw and
		/// IncludePromptChars but '-' in the other modes.
		/// </summary>
		internal char GetChar( MaskMode maskMode, char promptChar, char padChar )
		{
			char ch = this.Char;

			switch ( this.IncludeMethod )
			{
				case DisplayCharIncludeMethod.Never:
					return '\0';

				case DisplayCharIncludeMethod.Always:
					// A character forced to Always is still dropped when the following character
					// starts a FractionPart whose text is null or empty, so nothing leads an
					// absent fraction.
					if ( this.NextDisplayChar != null && this.NextDisplayChar.Section is FractionPart )
					{
						FractionPart fractionPart = (FractionPart)this.NextDisplayChar.Section;
						string fractionText = fractionPart.GetText( maskMode );

						if ( fractionText == null || fractionText.Length <= 0 )
							return '\0';
					}

					// A non-null character under Always is returned in every mode; an empty one
					// falls through to the mode rules below.
					if ( ch != '\0' )
						return ch;
					break;
			}

			char result = '\0';

			switch ( maskMode )
			{
				case MaskMode.Raw:
					if ( this.IsEditable )
						result = ch;
					break;

				case MaskMode.IncludeLiterals:
					result = ch;
					break;

				case MaskMode.IncludePromptChars:
					if ( this.IsEditable )
					{
						result = ch;
						if ( result == '\0' )
							result = promptChar;
					}
					break;

				case MaskMode.IncludeBoth:
					result = ch;
					if ( result == '\0' )
						result = promptChar;
					break;

				case MaskMode.IncludeLiteralsWithPadding:
					result = ch;
					if ( result == '\0' )
						result = padChar;
					break;
			}

			return result;
		}

		internal char GetChar( MaskMode maskMode )
		{
			MaskInfo maskInfo = this.MaskInfo;

			// Without mask info no prompt or pad characters are known, so the stored character is
			// returned as is.
			if ( maskInfo == null )
				return this.Char;

			return this.GetChar( maskMode, maskInfo.PromptChar, maskInfo.PadChar );
		}

		internal virtual char GetDisplayChar( )
		{
			MaskInfo maskInfo = this.MaskInfo;

			if ( maskInfo == null )
				return this.Char;

			// While edited and focused, prompts and literals are always shown regardless of the
			// configured display mode.
			if ( maskInfo.IsBeingEditedAndFocused )
				return this.GetChar( MaskMode.IncludeBoth );

			return this.GetChar( maskInfo.DisplayMode );
		}

		internal virtual void InitializeCopy( DisplayCharBase target )
		{
			// Source and target must be the same runtime type; section and cached index are not
			// copied, so the target keeps its own.
			if ( this.GetType( ) != target.GetType( ) )
				throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_143"), Shared.SR.GetString("LE_ArgumentException_144") );

			// Reading this.Appearance creates a holder on the source if none exists yet.
			target.Appearance = this.Appearance;
			target.filterType = this.filterType;
			target.includeMethod = this.includeMethod;
			target.required = this.required;
		}

		#endregion

		#region Properties Internal

		internal FilterType FilterType
		{
			get { return this.filterType; }
			set { this.filterType = value; }
		}

		internal SectionBase Section
		{
			get { return this.section; }
		}

		internal int Index
		{
			get
			{
				DisplayCharsCollection displayChars = this.Section.DisplayChars;
				int count = displayChars.Count;

				// The cached index is used only while it is in range and still points at this
				// object; otherwise it is recomputed.
				if ( this.indexCache >= 0 && this.indexCache < count && this == displayChars[this.indexCache] )
					return this.indexCache;

				this.indexCache = displayChars.IndexOf( this );
				return this.indexCache;
			}
		}

		/// <summary>
		/// Position across all sections, computed recursively from the previous section's last
		/// character. Example: if section 0 holds three characters, the second character of section
		/// 1 gets 2 + 1 + 1 = 4. A section not found in its collection yields -1.
		/// </summary>
		internal int OverallIndexInEdit
		{
			get
			{
				if ( this.Section.Index < 0 )
					return -1;

				if ( this.Section.Index == 0 )
					return this.Index;

				if ( this.Section.PrevSection == null )
					return this.Index;

				DisplayCharBase lastDisplayChar = this.Section.PrevSection.LastDisplayChar;

				// An empty previous section contributes a base of 0.
				return ( lastDisplayChar != null ? lastDisplayChar.OverallIndexInEdit + 1 : 0 ) + this.Index;
			}
		}

		internal virtual bool IsEmpty
		{
			get { return '\0' == this.Char; }
		}

		internal bool IsSelected
		{
			get
			{
				// Only counts as selected when the element being edited uses this same MaskInfo;
				// the selection range is half-open, from SelectionStart up to but not including
				// SelectionStart + SelectionLength.
				if ( this.MaskedEdit != null
					&& this.MaskedEdit.MaskedEditElementBeingEdited != null
					&& this.MaskedEdit.MaskedEditElementBeingEdited.MaskInfo == this.MaskInfo )
				{
					EditInfo editInfo = this.MaskedEdit.MaskedEditElementBeingEdited.EditInfo;

					if ( editInfo != null )
					{
						int overallIndex = this.OverallIndexInEdit;
						return overallIndex >= editInfo.SelectionStart && overallIndex < editInfo.SelectionStart + editInfo.SelectionLength;
					}
				}

				return false;
			}
		}

		internal bool DrawSelected
		{
			get { return this.IsSelected && this.MaskInfo.IsBeingEditedAndFocused; }
		}

		internal virtual bool DrawComma
		{
			get { return false; }
		}

		internal EditorWithMask MaskedEdit
		{
			get
			{
				if ( this.Section == null )
					return null;

				return this.Section.MaskedEdit;
			}
		}

		internal MaskInfo MaskInfo
		{
			get { return this.Section.MaskInfo; }
		}

		internal bool Required
		{
			get { return this.required; }
			set { this.required = value; }
		}

		internal DisplayCharBase PrevDisplayChar
		{
			get
			{
				// DisplayChar references a Section, which might not exist anymore if it is disposed
				if (this.Section == null)
					return null;

				DisplayCharsCollection displayChars = this.Section.DisplayChars;

				// If DisplayChars is null, the section must be disposed
				if (displayChars == null)
					return null;

				// At the start of a section this falls back to the previous section's last
				// character, or null at the very first position.
				if ( this.Index - 1 >= 0 )
					return displayChars[this.Index - 1];
				else
				{
					if ( this.Section.PrevSection == null )
						return null;
					else
						return this.Section.PrevSection.LastDisplayChar;
				}
			}
		}

		internal DisplayCharBase NextDisplayChar
		{
			get
			{
				// DisplayChar references a Section, which might not exist anymore if it is disposed
				if (this.Section == null)
					return null;

				DisplayCharsCollection displayChars = this.Section.DisplayChars;

				// If DisplayChars is null, the section must be disposed
				if (displayChars == null)
					return null;

				int thisIndex = this.Index;

				// At the end of a section this moves to the first character of the next section,
				// or null at the last position.
				if ( 1 + thisIndex < displayChars.Count )
					return displayChars[1 + thisIndex];
				else 
				{
					SectionBase section = this.Section.NextSection;
					if ( section == null )
						return null;
					else
						return section.FirstDisplayChar;
				}
			}
		}

		internal DisplayCharBase NextEditableDisplayChar
		{
			get
			{
				// DisplayChar references a Section, which might not exist anymore if it is disposed
				if (this.Section == null)
					return null;

				DisplayCharsCollection displayChars = this.Section.DisplayChars;

				// If DisplayChars is null, the section must be disposed
				if (displayChars == null)
					return null;

				// Scans the rest of this section first, then continues into the next edit section,
				// recursing from its first character when that one is not editable.
				int nextIndex = 1 + Index;
				for ( int ndx = nextIndex; ndx < displayChars.Count; ndx++ )
				{
					DisplayCharBase displayChar = displayChars[ndx];

					if ( displayChar != null && displayChar.IsEditable )
						return displayChar;
				}

				if ( this.Section.NextEditSection != null )
				{
					if ( this.Section.NextEditSection.FirstDisplayChar.IsEditable )
						return this.Section.NextEditSection.FirstDisplayChar;
					else
						return this.Section.NextEditSection.FirstDisplayChar.NextEditableDisplayChar;
				}

				return null;
			}
		}

		#endregion Properties Internal
	}

	#endregion

	#endregion

	#region EraseCharBase Class

	internal abstract class EraseCharBase : DisplayCharBase
	{
		private char beingErased = '\0';

		internal EraseCharBase(){}

		internal EraseCharBase( SectionBase section ) : base( section ){}

		internal override bool IsEditable{ get{return true;} }

		/// <summary>
		/// Storage for the editable subclasses: '\0' clears the position without validation, and
		/// any other character must pass AutoCompleteValidate.
		/// </summary>
		internal override char Char
		{
			get
			{
				return this.beingErased;
			}
			set
			{
				if ( value != '\0' && ! AutoCompleteValidate( value ) )
					throw new ArgumentException(Shared.SR.GetString("LE_ArgumentException_47"));
			
				// The comparison uses the unfiltered value, so re-entering 'a' over a stored 'A'
				// under an upper-case filter stores 'A' again.
				if ( value != this.beingErased  )
					this.beingErased = ApplyFilterType( value );
			}
		}
	}

	#endregion

	#region LiteralBase Class

	internal partial class LiteralBase : EraseCharBase
	{
		/// <summary>
		/// Fixed character returned by Char; with IsEditable false, Raw and IncludePromptChars
		/// output omit it.
		/// </summary>
		protected char Literal;

		internal LiteralBase( char literal )
		{
			this.Literal = literal;
		}

		internal LiteralBase( char literal, SectionBase section ) : base( section )
		{
			this.Literal = literal;
		}

		internal override bool IsEditable{ get{return false;} }

		internal override char Char
		{
			get
			{
				return this.Literal;
			}
			set
			{
				throw new ArgumentException(Shared.SR.GetString("LE_ArgumentException_48"));
			}
		}
	}

	#endregion

	#region DecimalSeparatorChar Class

	internal sealed partial class DecimalSeparatorChar : LiteralBase
	{
		internal DecimalSeparatorChar( char decimalSeperatorChar ) : base( decimalSeperatorChar ){}

		/// <summary>
		/// Follows the separator held by MaskInfo when one is available and falls back to the
		/// character given at construction otherwise.
		/// </summary>
		internal override char Char
		{
			get
			{
				if ( null != this.MaskInfo )
					return this.MaskInfo.DecimalSeperatorChar;

				return base.Char;
			}
			set
			{
				throw new ArgumentException(Shared.SR.GetString("LE_ArgumentException_48"));
			}
		}
	}

	#endregion

	#region RoomForCommaBase Class

	internal partial class RoomForCommaBase : EraseCharBase
	{
		private bool hasComma = false;

		internal RoomForCommaBase()
		{
		}

		internal RoomForCommaBase( SectionBase section ) : base( section )
		{
		}

		internal override bool DrawComma
		{
			get
			{
				if ( this.MaskInfo == null )
					return false;

				// Uses IncludeBoth while edited and focused, matching the mode choice made by
				// GetDisplayChar.
				return this.DrawNaturalSymbol( this.MaskInfo.IsBeingEditedAndFocused 
					? MaskMode.IncludeBoth : this.MaskInfo.DisplayMode );
			}
		}

		internal virtual bool HasComma 
		{
			get{ return this.hasComma;}
			set{ this.hasComma = value; }
		}

	}

	#endregion

	#region CaseDigitBase Class

	internal sealed partial class CaseDigitBase : EraseCharBase
	{
		internal CaseDigitBase(){}

		internal CaseDigitBase( SectionBase section ) : base( section ){}
	}

	#endregion

	#region CaseLetterBase Class

	internal sealed partial class CaseLetterBase : EraseCharBase
	{
		internal CaseLetterBase(){}

		internal CaseLetterBase( SectionBase section ) : base( section ){}
	}

	#endregion

	#region CaseLetterDigitBase Class

	internal sealed partial class CaseLetterDigitBase : EraseCharBase
	{
		internal CaseLetterDigitBase(){}

		internal CaseLetterDigitBase( SectionBase section ) : base( section ){}
	}

	#endregion 
}
