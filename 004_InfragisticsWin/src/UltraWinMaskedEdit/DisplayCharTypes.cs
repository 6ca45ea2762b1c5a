#region Using directives

using System;

using Infragistics.Shared;

#endregion

namespace Infragistics.Win.UltraWinMaskedEdit
{
	#region DisplayCharBase Class

	public abstract partial class DisplayCharBase
	{
		/// <summary>
		/// Returns true if ch may stand at this position.
		/// </summary>
		internal virtual bool IsValidCharCore( char ch )
		{
			return this.AutoCompleteValidate( ch );
		}

		internal bool IsValidChar( char ch )
		{
			return this.IsValidCharCore( ch );
		}

		/// <summary>
		/// Returns true if ch of a text being set fills this position: a valid character for an editable
		/// position, the literal itself for a literal.
		/// </summary>
		internal virtual bool IsAcceptableChar( char ch )
		{
			if ( this.IsEditable )
				return this.IsValidChar( ch );

			return ch == this.Char;
		}

		/// <summary>
		/// Copies the settings of this character into copy.
		/// </summary>
		internal virtual void CopyState( DisplayCharBase copy )
		{
			this.InitializeCopy( copy );
		}

		/// <summary>
		/// Creates a copy of this character for the given section.
		/// </summary>
		internal virtual DisplayCharBase CreateDisplayChar( SectionBase section )
		{
			return this.Copy( section );
		}

		/// <summary>
		/// Applies the case filter of the position to ch.
		/// </summary>
		internal char ReplaceRestrictedChars( char ch )
		{
			return this.ApplyFilterType( ch );
		}

		/// <summary>
		/// Returns the character shown at this position, considering whether the editor has the focus.
		/// </summary>
		internal char GetCharAtFocus()
		{
			return this.GetDisplayChar();
		}

		/// <summary>
		/// Initializes copy from this character and returns it.
		/// </summary>
		internal DisplayCharBase InitializeCopyOf( DisplayCharBase copy )
		{
			this.InitializeCopy( copy );
			return copy;
		}

		internal char DrawnChar
		{
			get { return this.GetCharAtFocus(); }
		}

		internal void ResolveAppearance( ref AppearanceData data, ref AppearancePropFlags requestedProps,
			EditorWithMaskEmbeddableUIElement embeddableElement, bool considerResolvedAppearanceAlpha )
		{
			this.GetAppearanceData( ref data, ref requestedProps, embeddableElement, considerResolvedAppearanceAlpha );
		}
	}

	#endregion

	#region LiteralBase Class

	internal partial class LiteralBase
	{
		internal override bool AutoCompleteValidate( char overtype )
		{
			return overtype == this.Char;
		}

		internal override DisplayCharBase Copy( SectionBase section )
		{
			return this.InitializeCopyOf( new LiteralBase( this.Literal, section ) );
		}
	}

	#endregion

	#region DecimalSeparatorChar Class

	internal sealed partial class DecimalSeparatorChar
	{
		internal override DisplayCharBase Copy( SectionBase section )
		{
			DecimalSeparatorChar copy = new DecimalSeparatorChar( this.Literal );
			copy.SetSection( section );
			return this.InitializeCopyOf( copy );
		}
	}

	#endregion

	#region RoomForCommaBase Class

	/// <summary>
	/// A digit of a number, with room for the group separator that may follow it.
	/// </summary>
	internal abstract partial class RoomForCommaBase
	{
		/// <summary>
		/// Digits are valid. A sign is valid in a signed number section, where strict checking lets it
		/// stand only in front of every filled character.
		/// </summary>
		internal override bool AutoCompleteValidate( char overtype )
		{
			if ( overtype >= '0' && overtype <= '9' )
				return true;

			NumberSection section = this.Section as NumberSection;

			if ( null == section || NumberSignType.None == section.SignType )
				return false;

			if ( overtype != section.MinusSignChar && overtype != section.PlusSignChar )
				return false;

			if ( section.IgnoreStrictSignChecking )
				return true;

			for ( DisplayCharBase prev = this.PrevDisplayChar; null != prev && prev.Section == section; prev = prev.PrevDisplayChar )
			{
				if ( ! prev.IsEmpty )
					return false;
			}

			return true;
		}

		/// <summary>
		/// Returns true if the group separator after this digit shows in the given mode: always with
		/// literals and prompts, with literals only once a digit stands here or further left in the section.
		/// </summary>
		internal bool DrawNaturalSymbol( MaskMode maskMode )
		{
			if ( ! this.HasComma )
				return false;

			switch ( maskMode )
			{
				case MaskMode.IncludeBoth:
					return true;

				case MaskMode.IncludeLiterals:
				case MaskMode.IncludeLiteralsWithPadding:
					for ( DisplayCharBase displayChar = this; null != displayChar && displayChar.Section == this.Section; displayChar = displayChar.PrevDisplayChar )
					{
						if ( displayChar.Char >= '0' && displayChar.Char <= '9' )
							return true;
					}
					return false;
			}

			return false;
		}

		internal override void InitializeCopy( DisplayCharBase target )
		{
			base.InitializeCopy( target );
			( (RoomForCommaBase)target ).HasComma = this.HasComma;
		}
	}

	#endregion

	#region NumberDisplayChar Class

	/// <summary>
	/// A digit of a number section or of a fraction part.
	/// </summary>
	internal abstract class NumberDisplayChar : RoomForCommaBase
	{
		internal NumberDisplayChar( SectionBase section ) : base( section )
		{
		}

		internal bool IsTimeToPrintComma( MaskMode maskMode )
		{
			return this.DrawNaturalSymbol( maskMode );
		}

		internal bool ShouldShowNonEditableChar( MaskMode maskMode )
		{
			return this.DrawNaturalSymbol( maskMode );
		}
	}

	#endregion

	#region CharDispChar Class

	/// <summary>
	/// A digit of a <see cref="NumberSection"/>.
	/// </summary>
	internal sealed class CharDispChar : NumberDisplayChar
	{
		internal CharDispChar( SectionBase section ) : base( section )
		{
		}

		internal override DisplayCharBase Copy( SectionBase section )
		{
			return this.InitializeCopyOf( new CharDispChar( section ) );
		}
	}

	#endregion

	#region DisplayCharLiteral Class

	/// <summary>
	/// A digit of a <see cref="FractionPart"/>.
	/// </summary>
	internal sealed class DisplayCharLiteral : NumberDisplayChar
	{
		internal DisplayCharLiteral( SectionBase section ) : base( section )
		{
		}

		internal override DisplayCharBase Copy( SectionBase section )
		{
			return this.InitializeCopyOf( new DisplayCharLiteral( section ) );
		}
	}

	#endregion

	#region CaseDigitBase Class

	internal sealed partial class CaseDigitBase
	{
		internal override bool AutoCompleteValidate( char overtype )
		{
			return Char.IsDigit( overtype );
		}

		internal override DisplayCharBase Copy( SectionBase section )
		{
			return this.InitializeCopyOf( new CaseDigitBase( section ) );
		}
	}

	#endregion

	#region CaseLetterBase Class

	internal sealed partial class CaseLetterBase
	{
		internal override bool AutoCompleteValidate( char overtype )
		{
			return Char.IsLetter( overtype );
		}

		internal override DisplayCharBase Copy( SectionBase section )
		{
			return this.InitializeCopyOf( new CaseLetterBase( section ) );
		}
	}

	#endregion

	#region CaseLetterDigitBase Class

	internal sealed partial class CaseLetterDigitBase
	{
		internal override bool AutoCompleteValidate( char overtype )
		{
			return Char.IsLetterOrDigit( overtype );
		}

		internal override DisplayCharBase Copy( SectionBase section )
		{
			return this.InitializeCopyOf( new CaseLetterDigitBase( section ) );
		}
	}

	#endregion

	#region CaseAnyCharBase Class

	/// <summary>
	/// A position that takes any printable character.
	/// </summary>
	internal sealed class CaseAnyCharBase : EraseCharBase
	{
		internal CaseAnyCharBase( SectionBase section ) : base( section )
		{
		}

		internal override bool AutoCompleteValidate( char overtype )
		{
			return ! Char.IsControl( overtype );
		}

		internal override DisplayCharBase Copy( SectionBase section )
		{
			return this.InitializeCopyOf( new CaseAnyCharBase( section ) );
		}
	}

	#endregion
}
