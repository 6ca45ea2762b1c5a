using System;
using System.Text;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	#region NumberSection Class

	/// <summary>
	/// Used to define a section that can only be populated by 
	/// numbers.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// Numbers can be added to this section by typing them from the keyboard or by
	/// using the API to set the values: <see cref="EditSectionBase.__n4036e5e35ca97128e64626c4"/> 
	/// or <see cref="DisplayCharsEditSection.__n81a4417eecb65ae61b6db6f3"/>.
	/// </p>
	/// <p class="body">
	/// The number that can be stored within this section is limited to <see cref="NumberOfDigits"/>
	/// and be withing the range <see cref="MinValue"/> and <see cref="MaxValue"/>. The values 
	/// entered are not modified until any of the following occur: 
	/// </p>
	/// <list type="">
	/// <item>The user tabs out of the control.</item>
	/// <item><see cref="Control.Invalidate"/> is called off the editor either directly or indirectly.</item>
	/// <item><see cref="EditorWithMask.ValidateMaskedInput"/> is called.</item>
	/// </list>
	/// <p class="body">
	/// no value is specified for either <see cref="MinValue"/> or <see cref="MaxValue"/>, they will
	/// default to the minimum and maximum value that can be entered without going over the <see cref="NumberOfDigits"/>
	/// that have been allocated for this section.
	/// </p>
	/// </remarks>
	public class NumberSection : EditSectionBase
	{
		#region Private Variables

		private int					m_numberOfDigits		=	0;
		private int[]				m_commaPositions		=	null;
		private decimal				m_minValue				=	0;
		/// <summary>
		/// Both constructors call Initialize, so this default is always replaced.
		/// </summary>
		private decimal				m_maxValue				=	int.MaxValue;
		private NumberSignType		m_SignType				=	NumberSignType.None;
		private bool				m_bIgnoreStrictSignChecking = false;

		#endregion //Private Variables

		#region Constructors

		internal NumberSection( int digits )
		{
			this.Initialize( digits, null, NumberSignType.None );
		}

		internal NumberSection( int digits,  
							   int[] commaPositions, 
							   NumberSignType signType )
		{
			this.Initialize( digits, commaPositions, signType );
		}		
		#endregion

		#region Initialize

		private void Initialize( int digits, int[] commaPositions, NumberSignType signType )
		{
			if ( digits <= 0 )
				throw new ArgumentOutOfRangeException( SR.GetString( "LE_ArgumentOutOfRangeException_70" ), SR.GetString( "LE_ArgumentOutOfRangeException_71" ) );

			this.m_numberOfDigits = digits;
			this.m_commaPositions = commaPositions;
			this.m_SignType		  = signType;

			decimal minValue, maxValue;
			
			if( (int)signType == (int)NumberSignType.None )
			{
				minValue = 0;
			}
			else
			{
				// Math.Pow returns a double, and casting 10^digits to decimal overflows above 28
				// digits, so digits must be at most 28. With 3 digits and a sign the range is
				// -999..999, because the sign has its own display char.
				minValue = -(decimal)Math.Pow( 10, digits ) + 1;
				if ( minValue != Decimal.Floor( minValue ) )
				{
					minValue = Decimal.Floor( minValue ) + 1; //Round up to the nearst integer
				}
			}
			
			// For 3 digits this gives 999.
			maxValue = Decimal.Floor( (decimal)Math.Pow( 10, digits ) - 1 );				
			this.m_minValue = minValue;
			this.m_maxValue = maxValue;
			this.CreateDisplayChars();
		
		}
		#endregion

		#region SignType

		internal NumberSignType SignType
		{
			get
			{
				return this.m_SignType;
			}
			set 
			{
				if ( false == System.Enum.IsDefined( typeof(NumberSignType), value ) )
				{
					throw new System.ComponentModel.InvalidEnumArgumentException( SR.GetString( "LE_ArgumentException_145" ), (int)value, typeof( NumberSignType ) );
				}

				this.m_SignType = value;
			}
		}
		#endregion

		#region IsNegative

		/// <summary>
		/// Scans left to right past empty chars and the first filled char decides. A '-' therefore
		/// counts only when nothing but empty chars comes before it.
		/// </summary>
		internal bool IsNegative
		{
			get
			{
				DisplayCharsCollection displayChars = this.DisplayChars;
				int count = displayChars.Count;

				for ( int i = 0; i < count; i++ )
				{
					DisplayCharBase dispCharBase = displayChars[i];

					if ( null != dispCharBase )
					{
						if ( MinusSignChar == dispCharBase.Char )
						{
							return true;
						}

						if ( !dispCharBase.IsEmpty )
						{
							return false;
						}
					}
				}

				return false;
			}
		}
		#endregion

		#region ModifyIsNegative

		/// <summary>
		/// Returns false only when a minus is requested and the first filled char is a digit with
		/// no position of this section in front of it.
		/// </summary>
		internal bool ModifyIsNegative( bool bIsNegative )
		{
			// if the section is already negative, what we are trying is not needed
			//
			if ( this.IsNegative == bIsNegative )
			{
				return true;
			}

			DisplayCharsCollection displayChars = this.DisplayChars;
			int count = displayChars.Count;
			
			DisplayCharBase firstFilled = this.FirstFilledChar;

			// if there is nothing filled, doing this is pointless
			//
			if ( null == firstFilled )
			{
				// set the display char to the '-' but only if we must set the section to be negative
				//
				if ( bIsNegative )
				{
					// The sign goes in the rightmost position, matching the right-to-left
					// orientation.
					DisplayCharBase lastDisplayChar = this.LastDisplayChar;

					if ( null != lastDisplayChar )
					{
						lastDisplayChar.Char = MinusSignChar;
					}
				}

				return true;
			}


			// when the first filled is actually '-' or '+', then we can 
			// either make it negative or empty
			//
			if ( MinusSignChar == firstFilled.Char
				||
				PlusSignChar == firstFilled.Char )
			{
				if ( bIsNegative )
				{
					firstFilled.Char = MinusSignChar;
				}
				else
				{
					// The sign char is cleared rather than set to '+', so the section ends up
					// unsigned.
					firstFilled.Char = '\0';
				}

				return true;
			}

			// A position belonging to a neighbouring section must not receive the sign.
			DisplayCharBase prev = firstFilled.PrevDisplayChar;

			// if there is no previous sign that we can just modify, then
			// modifying the value is not possible
			//
			if ( null == prev
				||
				this != prev.Section )
			{
				return false;
			}

			// we already determined that there is no '-' or '+' at the the
			// beginning of this section, therefore it's save to fill it
			//
			if ( bIsNegative )
			{
				prev.Char = MinusSignChar;
			}

			return true;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the minimum value that can be assigned to this <see cref="NumberSection"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// A value less than zero can only be assigned when the section is a plain
		/// <see cref="NumberSection"/>; derived sections only accept values of zero or more.
		/// </p>
		/// </remarks>
		public decimal MinValue
		{
			set 
			{
				// Negative minimums are accepted only by a plain NumberSection. Neither setter
				// checks MinValue against MaxValue.
				if ( value < 0 && this.GetType() != typeof( NumberSection ) )
				{
					throw new ArgumentOutOfRangeException( SR.GetString( "LER_ArgumentException_141" ), SR.GetString( "LER_ArgumentException_142" ) );
				}

				this.m_minValue	= value;
			}
			get
			{
				return this.m_minValue;
			}
		}

		/// <summary>
		/// Gets or sets the maximum value that can be assigned to this <see cref="NumberSection"/>.
		/// </summary>
		public decimal MaxValue
		{
			set 
			{
				if ( value < 0 )
				{
					throw new ArgumentOutOfRangeException( SR.GetString( "LER_ArgumentException_143" ), SR.GetString( "LER_ArgumentException_144" ) );
				}
				this.m_maxValue	= value;
			}
			get
			{
				return this.m_maxValue;
			}
		}

		/// <summary>
		/// Returns the number of digits that can be contained within this section.
		/// </summary>
		internal int NumberOfDigits
		{
			get 
			{
				return this.m_numberOfDigits;
			}
		}

		internal override bool SupportsSpinning
		{
			get
			{
				return true;
			}
		}

		#endregion

		#region CanSpinCore
		
		/// <summary>
		/// An empty section reports true without checking the limits, and a value that can't be
		/// read reports false. Otherwise a step is allowed only if it stays within
		/// MinValue..MaxValue; 999 with MaxValue 999 cannot go up.
		/// </summary>
		internal override bool CanSpinCore( bool up )
		{
			string rawVal = this.GetTextCore( MaskMode.Raw );
			
			// the section is already emtpy, don't do anything
			//
			if ( null == rawVal || 0 == rawVal.Length )
			{
				return true;
			}

			decimal val;

			try
			{
				val = this.Value;
			}
			catch( System.Exception )
			{
				return false;
			}

			// going up is only possible when the max value is not exceeded
			//
			if ( up )
			{
				return (val + 1) <= this.MaxValue;
			}

			// similarly, going down is only possible when the min value is not exceeded
			//
			return (val - 1) >= this.MinValue;
		}

		#endregion //CanSpinCore

		#region SpinCore
		/// <summary>
		/// With autoDirection the section jumps to MaxValue when direction is true, otherwise to
		/// MinValue. Without it, an empty or non-numeric section starts from MinValue going up and
		/// from MaxValue going down. A result outside the limits leaves the section unchanged, yet
		/// true is still returned.
		/// </summary>
		internal override bool SpinCore( bool direction, bool autoDirection )
		{
			decimal val;

			// this means that we are simly shifting, not modifying the section value
			//
			if ( autoDirection )
			{
				val = direction ? this.MaxValue : this.MinValue;
			}
			else
			{
				string rawVal = this.GetTextCore( MaskMode.Raw );
			
				if ( null != rawVal && 0 < rawVal.Length && this.IsNumericString( rawVal ) )
				{
					val = this.Value;
					val = direction ? (val + 1) : (val - 1);
				}
				else
				{
					val = direction ? this.MinValue : this.MaxValue; 
				}
			}

			
			if ( direction )
			{
				if ( val <= this.MaxValue )
				{
					this.ConvertNonNumeralValSettingToNumeralValSetting( val.ToString() );
				}
			}
			else
			{
				if ( val >= this.MinValue )
				{
					this.ConvertNonNumeralValSettingToNumeralValSetting( val.ToString() );
				}
			}

			return true;
		}
		#endregion

		#region GetPaddedString (static)

		/// <summary>
		/// For example, 7 with 4 digits gives "0007". If val has more characters than digits, the
		/// string constructor gets a negative count and throws.
		/// </summary>
		internal static string GetPaddedString( int val, int digits )
		{
			string s = val.ToString();
			return new string('0', digits - s.Length) + s;            
		}
		#endregion //GetPaddedString (static)

		#region IsSectionFullCore
		/// <summary>
		/// True when the leftmost position holds a non-empty char other than '0', a sign included.
		/// For a signed section with more than one position, it is also true when the second
		/// position holds a digit other than '0'. The typing check rejects input whenever this is
		/// true.
		/// </summary>
		internal override bool IsSectionFullCore()
		{
			// when the sign type is not invisible, we need at least
			// two chars in this section to determine whether it 
			// contains a '0' that should not be allowed to be entered
			//
			if ( (int)this.SignType != (int)NumberSignType.None
				&&
				this.DisplayChars.Count > 1 )
			{
				DisplayCharBase secondBase = this.FirstDisplayChar.NextDisplayChar;

				if ( null != secondBase
					&&
					false == secondBase.IsEmpty
					// Only if it's not empty, we can compare the chars
					//
					&&
					'0' != secondBase.Char
					&&
					PlusSignChar != secondBase.Char
					&&
					MinusSignChar != secondBase.Char
					// Only non signed chars are irrelevant
					//
					)
				{
					return true;
				}
			}

			// we only check whether the section is empty or not, not for the
			// minus or the plus sign
			//
			if ( false == this.FirstDisplayChar.IsEmpty
				&&
				'0' != this.FirstDisplayChar.Char 
				)
			{
				return true;
			}
			
			return false;
		}
		#endregion //IsSectionFullCore

		#region SetTextCore		

		/// <summary>
		/// Clears the section and loads str right to left into editable positions only, skipping
		/// commas in str. Positions left over on the left become empty, and characters of str that
		/// don't fit are dropped from the left. For example, three positions loaded with "1,234"
		/// hold "234".
		/// </summary>
		internal override void SetTextCore( string str )
		{
			int idxStr = str.Length -1;

			this.ResetDisplayChars();                    
			
			char commaChar = CommaChar;

			// Load the decimal chars right to left
			//				
			for ( int i=this.DisplayChars.Count-1; i>=0; i-- ) 
			{
				DisplayCharBase dispChar = this.DisplayChars[i];

				if ( false == dispChar.IsEditable )
				{
					continue;
				}

				while ( idxStr >= 0 && commaChar == str[idxStr])
				{
					idxStr--; //skip over comma
				}

				char val = '\0';

				if ( idxStr >= 0 )
				{
					val = str[idxStr--];
				}

				dispChar.Char = val;

			}                
		}		

		#endregion

		#region DataGeterSetters
		/// <summary>
		/// This method assumes that you check to see if there is an empty value.
		/// </summary>
		internal int ValueInt32
		{
			get
			{
				decimal val;

				// check if we failed
				//
				if ( false == this.ValueDecimal( out val ) )
				{
					throw new System.Exception( SR.GetString( "LE_Exception_72" ));
				}

				// Casting a decimal outside the int range throws OverflowException.
				return (int)val;
			}
		}

		/// <summary>
		/// This method assumes that you check to see if there is an empty value.
		/// </summary>
		internal decimal Value
		{
			get
			{
				decimal d;

				// check if we failed
				//
				if ( false == this.ValueDecimal( out d ) )
				{
					throw new System.Exception( SR.GetString( "LE_Exception_72" ) );
				}

				return d;
			}
		}

		
		/// <summary>
		/// Attempts to get the value of the decimal. Returns whether the value was successfully retrieved.
		/// </summary>
		internal bool ValueDecimal( out decimal val )
		{
			val = 0;
			
			// review the raw text of the element
			//
			string rawText = this.GetTextCore( MaskMode.Raw );

			// there is no valid text
			//
			if ( null == rawText || !this.IsNumericString( rawText ) )
			{
				return false;
			}

			try
			{
				val = NumberSection.ParseString( rawText );
				return true;
			}
			catch( System.Exception )
			{
				return false;
			}
		}


		internal static string RawDecimalString( decimal val )
		{
			return val.ToString();
		}

		internal static decimal ParseString( string str )
		{
			return Decimal.Parse( str );
		}

		#endregion //DataGeterSetters

		#region GetTextCore
		/// <summary>
		/// Returns null for a section with no display chars. Empty chars are skipped, so three
		/// positions holding empty, 1 and 2 give "12". A comma follows a char only where that char
		/// reports it should be shown for maskMode, and only when CommaChar is not '\0'.
		/// </summary>
		internal override string GetTextCore( MaskMode maskMode ) 
		{
			// this section doesn't store any decimal chars
			//
			if ( null == this.DisplayChars || 0 >= this.DisplayChars.Count )
			{
				return null;
			}

			int nCount = this.DisplayChars.Count;
			StringBuilder sbText = new StringBuilder( String.Empty, 1+this.m_numberOfDigits );
			
			// Build a string of digits from the display chars that have a comma 
			// after them
			//
			for ( int i = 0; i < nCount; i++ )
			{
				CharDispChar ddChar = this.DisplayChars[i] as CharDispChar;

				// skip the empty chars
				//
				if ( null != ddChar && '\0' != ddChar.Char )
				{					
					sbText.Append( ddChar.Char );

					if ( ddChar.ShouldShowNonEditableChar( maskMode ) )
					{
						char commaChar = CommaChar;
						if ( '\0' != commaChar )
							sbText.Append( commaChar );
					}
				}
			}
		
			// return results
			//
			return sbText.ToString();		
		}
		#endregion

		#region __nff3b7f1153329e0eb89b9434

		internal override bool __nff3b7f1153329e0eb89b9434( int ddCharIndex, int numPositions )
		{
			throw new System.InvalidOperationException( SR.GetString( "LE_InvalidOperationException_73" ) );
		}
		#endregion //__nff3b7f1153329e0eb89b9434

		#region __n88166101d6a0d5cf9779bd5a

		internal override bool __n88166101d6a0d5cf9779bd5a( int ddCharIndex, int numPositions )
		{
			throw new System.InvalidOperationException( SR.GetString( "LE_InvalidOperationException_74" ) );
		}
		#endregion //__n88166101d6a0d5cf9779bd5a

		#region __n96ea0c03843ea4ec994eb822

		internal override bool __n96ea0c03843ea4ec994eb822( int ddCharIndex, int numPositions )
		{
			throw new System.InvalidOperationException( SR.GetString( "LE_InvalidOperationException_75" ) );
		}
		#endregion

		#region __n052c9d2e8e5412d6cc5dbce7

		internal override bool __n052c9d2e8e5412d6cc5dbce7( int ddCharIndex, int numPositions )
		{
			throw new System.InvalidOperationException( SR.GetString( "LE_InvalidOperationException_76" ) );
		}

		#endregion

		#region __n5a56cc5d972c8e1c932b153d

		internal override bool __n5a56cc5d972c8e1c932b153d( int ddCharIndex )
		{
			throw new System.InvalidOperationException( SR.GetString( "LE_InvalidOperationException_77" ) );
		}

		#endregion //__n5a56cc5d972c8e1c932b153d

		#region IgnoreStrictSignChecking (Internal)

		internal bool IgnoreStrictSignChecking
		{
			get
			{
				return this.m_bIgnoreStrictSignChecking;
			}
		}
		#endregion // IgnoreStrictSignChecking (Internal)

		#region Check_Letter

		/// <summary>
		/// Typing goes through Check_Letter, which the date and time sections override with their own rules.
		/// </summary>
		internal override bool IsValidChar( int nDisplayCharIndex, char charNewVal )
		{
			return this.Check_Letter( nDisplayCharIndex, charNewVal );
		}

		internal virtual bool Check_Letter( int position, char letter )
		{
			return this.IsValidCharCore( position, letter );
		}

		#endregion // Check_Letter

		#region ConvertNonNumeralValSettingToNumeralValSetting

		/// <summary>
		/// Setting the text goes through ConvertNonNumeralValSettingToNumeralValSetting, which the date and
		/// time sections override to pad the value.
		/// </summary>
		internal override void SetText( string text )
		{
			this.ConvertNonNumeralValSettingToNumeralValSetting( text );
		}

		internal virtual void ConvertNonNumeralValSettingToNumeralValSetting( string textNonNumeralSetting )
		{
			this.SetTextCore( textNonNumeralSetting );
		}

		#endregion // ConvertNonNumeralValSettingToNumeralValSetting

		#region IsNumericString

		/// <summary>
		/// True for digits with an optional leading sign, at least one digit.
		/// </summary>
		internal bool IsNumericString( string str )
		{
			if ( null == str || 0 == str.Length )
				return false;

			int start = ( MinusSignChar == str[0] || PlusSignChar == str[0] ) ? 1 : 0;

			if ( start >= str.Length )
				return false;

			for ( int i = start; i < str.Length; i++ )
			{
				if ( str[i] < '0' || str[i] > '9' )
					return false;
			}

			return true;
		}

		#endregion // IsNumericString

		#region ClearCharsCore

		/// <summary>
		/// Shifts chars right by numPositions from ddCharIndex down to 0, taking each from the
		/// nearest editable char numPositions or more places to its left. Positions with no such
		/// source become empty, so nothing spills past ddCharIndex. For example, 1, 2, 3 shifted by
		/// one from index 2 give empty, 1, 2.
		/// </summary>
		internal override bool ClearCharsCore( int ddCharIndex, int numPositions )
		{
			if ( ddCharIndex < 0 || ddCharIndex >= this.DisplayChars.Count )
				return false;

			// The flag is held only while chars move, and finally clears it even if a move throws.
			this.m_bIgnoreStrictSignChecking = true;

			try
			{
				// Same as shift to the right but makes sure we don't overflow to the section of the right
				//
				for( int i = ddCharIndex; i >= 0; i-- )
				{
					DisplayCharBase dchB = this.SafeDisplayCharAt( i ), dchCpy = this.SafeDisplayCharAt( i - numPositions );

					if ( dchB != null && dchB.IsEditable )
					{
						if ( dchCpy != null && !dchCpy.IsEditable )
						{
							int offset = 1 + numPositions;

							while ( dchCpy != null && !dchCpy.IsEditable )
							{
								dchCpy = this.SafeDisplayCharAt( i - offset );
								offset++;
							}
						}

						// If there is not an edit display char at dchCpy, then just set dchB to empty.
						//
						if ( dchCpy != null )
							dchB.Char = dchCpy.Char;
						else
							dchB.Char = '\0';
					}
				}
			}
			finally
			{
				this.m_bIgnoreStrictSignChecking = false;
			}

			return true;
		}

		#endregion //ClearCharsCore

		#region ClearCharCore

		internal override bool ClearCharCore( int ddCharIndex )
		{
			return this.ClearCharsCore( ddCharIndex, 1 );
		}

		#endregion //ClearCharCore

		#region IsValidCharCore

		/// <summary>
		/// Builds the text the section would hold with newChar inserted right after the char at
		/// nDisplayCharIndex, stopping at the first char that is not a CharDispChar. Positions
		/// holding empty, 1 and 2 with '5' at index 2 give "125". The caller passes only digits, so
		/// the parsed string is never empty.
		/// </summary>
		private decimal GetValueAsDecimal( int nDisplayCharIndex, char newChar )
		{
			int cChars					= this.DisplayChars.Count;
			string strDecimalValue		= string.Empty;
			DisplayCharBase dispChar;
			
			int idxChar;
			for ( idxChar = 0; idxChar < cChars; idxChar++ )
			{
				dispChar =this.DisplayChars[idxChar]; 
				if ( !(dispChar is CharDispChar ) )
				{
					break;
				}
				if ( '\0' != dispChar.Char)
				{
					strDecimalValue += dispChar.Char.ToString();
				}
				if ( idxChar == nDisplayCharIndex && '\0' != newChar )
				{
					strDecimalValue += newChar.ToString();
				}
			}

			// Covers an index one past the last scanned char, so the new char is appended at the
			// end.
			if ( idxChar == nDisplayCharIndex && '\0' != newChar )
			{					
				strDecimalValue += newChar.ToString();
			}
			return NumberSection.ParseString( strDecimalValue );
		}

		/// <summary>
		/// A char may be typed only if the position accepts it and this check passes. A digit must
		/// also keep the resulting value at or below MaxValue. MinValue is not checked here.
		/// </summary>
		internal  override bool IsValidCharCore( int nDisplayCharIndex, char charNewVal  )
		{
			// Boundary case
			//
			if ( nDisplayCharIndex < 0 || nDisplayCharIndex > this.DisplayChars.Count )
				return false;

			DisplayCharBase ddchTemp = this.SafeDisplayCharAt( nDisplayCharIndex );

			if( charNewVal == '\0' ) 
			{
				return false;  // came from key, but is invalid
			}

			if( false == ddchTemp.IsValidCharCore( charNewVal ) )
			{
				return false;
			}

			if ( this.IsSectionFullCore() ) //Not valid to type a zero
			{
				return false;
			}

            // Signs and other non-digits skip the MaxValue check.
            if ( Char.IsDigit( charNewVal ) ) 
			{
				decimal decValue = GetValueAsDecimal( nDisplayCharIndex, charNewVal );
				
				if ( decValue > this.MaxValue )
				{
					return false;
				}
			} 

			// there is room as long as the first char or the target char is empty
			//
			if ( this.FirstDisplayChar.IsEmpty || ddchTemp.IsEmpty )
			{
				return true;
			}

			// a leading zero can be pushed out of a plain number section
			//
			if(	'0' == this.FirstDisplayChar.Char && 
				GetType() == typeof(NumberSection) )
			{
				return true;
			}
			return false;
		}
		#endregion //IsValidCharCore

		#region StuffCharCore
		/// <summary>
		/// Types newChar at the given index by moving every editable char left of it one editable
		/// place to the left, dropping the leftmost, then writing newChar. For example, positions
		/// holding 0, 1 and 2 with '3' typed at index 2 end up holding 1, 2 and 3.
		/// </summary>
		internal override bool StuffCharCore( int inToDDChCopyPositionsFrom, char newChar )
		{
			// Boundary case
			//
			if ( inToDDChCopyPositionsFrom < 0 || inToDDChCopyPositionsFrom >= this.DisplayChars.Count )
				return false;

			DisplayCharBase ddchTemp = this.SafeDisplayCharAt( inToDDChCopyPositionsFrom );

			// Runs before the shift, so a rejected char leaves the section unchanged.
			if ( !this.IsValidCharCore( inToDDChCopyPositionsFrom, newChar ) )
			{
				return false;
			}

			// shift the numbers
			//
			for ( int idxDDCh = 0; idxDDCh < inToDDChCopyPositionsFrom; idxDDCh++ )
			{
				DisplayCharBase dispChar1 = this.SafeDisplayCharAt( idxDDCh );				
				DisplayCharBase dispChar2 = this.SafeDisplayCharAt( 1 + idxDDCh );
				
				// If there is an editable display char, copy the char from
				// the following char
				//
				if ( dispChar1.IsEditable ) 
				{
					// If there is no editable display char, get a following 
					// char
					//
					if ( !dispChar2.IsEditable )
					{
						int offset = 2;
						while( dispChar2 != null && !dispChar2.IsEditable )
						{
							dispChar2 = this.SafeDisplayCharAt( idxDDCh + offset );
							offset++;
						}
					}
					dispChar1.Char = dispChar2.Char;
				}
			}
			
            ddchTemp.Char = newChar;
            
			return true;
					
		}
		#endregion //StuffCharCore

		#region ValidateString

		/// <summary>
		/// Overrides the base to make sure that the string, without its comma chars, holds a number.
		/// </summary>
		public override bool ValidateString( ref string str )
		{
			// Remove any comma chars from the display string
			//
			
			StringBuilder sb = new StringBuilder(str.Length);        
			char commaChar = CommaChar;
			
			for ( int i=0; i<str.Length; i++ )
			{
				if( commaChar != str[i] )
				{
					sb.Append( str[i] );
				}
			}

			// Validate
			//
			if ( this.IsNumericString( sb.ToString() ) )
			{                
				return true;
			}

			return false;
		}
		#endregion // ValidateString
		
		#region ValidateSection

		/// <summary>
		/// Overrides the base so that the raw text of the section is checked to hold a number.
		/// </summary>
		public override bool ValidateSection( bool contentModificationsAllowed )
		{
			// check to see if the raw string version of the section is valid
			string strTemp = null;

			// first try to get the value as a string
			//
			strTemp = this.GetTextCore( MaskMode.Raw );
			
			// strTemp may carry commas. Reloading skips them and right-aligns the digits.
			if ( this.IsNumericString( strTemp ) )
			{
				if ( contentModificationsAllowed )
				{                                          
					SetTextCore( strTemp );
				}                
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion // ValidateSection
        
		#region Orientation

		/// <summary>
		/// Returns the orientation of this section; numbers are filled from the right.
		/// </summary>
		public override Orientation Orientation 
		{ 
			get
			{
				return Orientation.RightToLeft;
			}
		}
		#endregion // Orientation

		#region CreateDisplayChars

		/// <summary>
		/// Creates the DisplayChars for this section.
		/// </summary>
		protected virtual void CreateDisplayChars()
		{
			// With a sign, one extra char is added at index 0, so comma positions count digit
			// indices after it. In a signed section with comma positions {0}, the char at index 1
			// gets the comma.
			CharDispChar ddCh = null;
			
			int nDigits = this.m_numberOfDigits;

			// we will need one extra char for the sign
			//
			if ( (int)this.m_SignType != (int)NumberSignType.None )
			{
				++nDigits;
			}
			
			for( int i = 0; i < nDigits; ++i )
			{
				ddCh = new CharDispChar( this );
				this.DisplayChars.InternalAdd( ddCh );

				if ( null != this.m_commaPositions )
				{
					// we need to calculate the index into the collection based on the type
					//
					int nIndex = ( NumberSignType.None != this.m_SignType ) ? ( i - 1 ) : ( i );

					if ( -1 != Array.IndexOf( this.m_commaPositions, nIndex ) )
					{
						ddCh.HasComma = true;
					}
				}
			}
		}
		#endregion // CreateDisplayChars



		#region CreateSection

		/// <summary>
		/// Copies the limits and comma positions into section, which must have exactly the same
		/// runtime type. Digit count and sign type are not copied here; the new section gets them
		/// from its constructor.
		/// </summary>
		internal override void CopyState( SectionBase section )
		{
			// Only a section of the same type can be copied into
			//
			if ( base.GetType() != section.GetType() )
				throw new System.ArgumentException( SR.GetString( "LE_ArgumentException_146" ), SR.GetString( "LE_ArgumentException_146" ) );

			base.CopyState( section );
			
			this.m_numberOfDigits = this.m_numberOfDigits;
			
			NumberSection nsSection = (NumberSection)section;

			if ( this.m_commaPositions != null )
			{
				nsSection.m_commaPositions = new int[ this.m_commaPositions.Length ];
				this.m_commaPositions.CopyTo( nsSection.m_commaPositions, 0 );
			}
			nsSection.m_maxValue = this.m_maxValue;
			nsSection.m_minValue = this.m_minValue;
		}
		#endregion

		#region CreateSection

		internal override SectionBase CreateSection( SectionsCollection owner )
		{
			// The clone starts with the same comma array instance. The copy step that follows
			// gives it its own array, so the two sections never share one.
			NumberSection newSection = new NumberSection( this.m_numberOfDigits, this.m_commaPositions, this.m_SignType );
			CopyState( newSection );
			newSection.InitOwner( owner );
			return (SectionBase)newSection;
		}
		#endregion
	}

	#endregion // NumberSection Class
    
	#region YearSection class

	/// <summary>
	/// Provides a <see cref="NumberSection"/> that has additional exposure points for an editor that wishes to use windows behavior and 
	/// automatically determines the century that is being referenced.
	/// </summary>
	public sealed class YearSection : NumberSection
	{
		#region Private Vars

		private bool m_bIsFourDigits = true;

		#endregion //Private Vars

		#region Constructor

		/// <summary>
		/// Intializes a new instance of <see cref="YearSection"/>.
		/// </summary>
		/// <param name="isFourDigits">True for a section of four digits, false for two.</param>
		public YearSection( bool isFourDigits ) :
			base(isFourDigits ? 4 : 2 )
		{
			// These limits replace the ones Initialize derived, which for two digits were 0..99.
			this.m_bIsFourDigits = isFourDigits;			
			this.MinValue = 0;
			this.MaxValue = 9999;
		}
		#endregion

		#region ValueInt32 (internal)

		/// <summary>
		/// Declared with new, not override, so this conversion only applies when the caller holds a
		/// YearSection reference. Through a NumberSection reference the base value comes back
		/// unconverted.
		/// </summary>
		internal new int ValueInt32
		{
			get
			{
				int _val = base.ValueInt32;
				
				if ( this.m_bIsFourDigits )
				{
					// Check to see if a partial value is being entered. If so, determine the 
					// century/decade and apply the rule of converting the 2 digit year to 4 digits.
					// For example, if the user keys in 90, we should return 1990.
					//
					if ( '\0' == this.DisplayChars[0].Char && '\0' == this.DisplayChars[1].Char )
					{
						_val = EditorWithMask.GetYearDigits( _val );
					}
				} 
				else
				{
					_val = EditorWithMask.GetYearDigits( _val );
				}

				return _val;
			}
		}
		#endregion //ValueInt32 (internal)

		#region ValidateSection

		/// <summary>
		/// Overrides the base so that if necessary the value is padded.
		/// </summary>
		/// <param name="contentModificationsAllowed">Whether the content of the section may be modified.</param>
		/// <returns>True if the section is valid.</returns>
		public override bool ValidateSection( bool contentModificationsAllowed )
		{
			// Validated with modifications off, so the content is rewritten at most once, in
			// padded form below.
			if ( !base.ValidateSection( false ) )
				return false;

			// if the content can be modified, then we will modify the value in the 
			// section to be a 4 digit value, instead of a two digit
			if ( contentModificationsAllowed )
			{
				try
				{
					// get the current value
					if ( this.m_bIsFourDigits )
					{
						// In a four-digit section, a year entered only in the last two positions
						// is converted before being padded to four digits. If reading the value
						// throws, the section is left as it is and still counts as valid.
						int yearVal = this.ValueInt32;
						SetTextCore( NumberSection.GetPaddedString( yearVal, 4 ) );
					}
				}
				catch( System.Exception )
				{
				}
			}

			return true;
		}
		#endregion //ValidateSection
		
		#region SpinCore
		internal override bool SpinCore( bool direction, bool autoDirection )
		{
			string rawVal = this.GetTextCore( MaskMode.Raw );

			// when the section holds no valid number, fill in the current year;
			// otherwise, or if that fails, resort to using the base
			//
			if ( null == rawVal || string.Empty.Equals( rawVal ) || !this.IsNumericString( rawVal ) )
			{
				try
				{
					// When the section holds no number, spinning in either direction fills in the
					// current year instead of stepping. A two-digit section keeps only the year's
					// last two digits, because loading drops characters that don't fit from the
					// left. If loading throws, the base stepping runs instead.
					this.SetTextCore( DateTime.Now.Year.ToString() );
					return true;
				}
				catch( System.Exception )
				{
				}
			}

			return base.SpinCore( direction, autoDirection );
		}
		#endregion //SpinCore

		#region SetTextCore
		internal override void SetTextCore( string str )
		{
			// Padding fills unused leading positions with '0' instead of leaving them empty, so
			// "7" in a four-digit section becomes "0007".
			base.SetTextCore( str.PadLeft( this.NumberOfDigits, '0' ) );
		}
		#endregion // SetTextCore

		#region CreateSection

		internal override SectionBase CreateSection( SectionsCollection owner )
		{
			YearSection newSection = new YearSection( this.m_bIsFourDigits );
			CopyState( newSection );
			newSection.InitOwner( owner );
			return (SectionBase)newSection;
		}
		#endregion // CreateSection
	}
	#endregion // YearSection class

	#region AMPMSection Class

	/// <summary>
	/// AmPmSection is a section that will display
	/// am or pm for a time object.  The am and pm tokens can be customized
	/// </summary>
	public sealed class AMPMSection : DisplayCharsEditSection
	{
		#region Private Members
		private string	m_AM = null;
		private string	m_PM = null;
		
		#endregion

		#region Constructor

		internal AMPMSection( string amValue, string pmValue ) : base()
		{
			if ( amValue == null )
				throw new ArgumentNullException ( SR.GetString( "LE_ArgumentNullException_85" ), SR.GetString( "LE_ArgumentNullException_86" ) );

			if ( pmValue == null )
				throw new ArgumentNullException ( SR.GetString( "LE_ArgumentNullException_87" ), SR.GetString( "LE_ArgumentNullException_88" ) );

			m_AM = amValue;
			m_PM = pmValue;

			this.Initialize();
		}
		#endregion
		
		#region Properties

		internal string AMValue
		{
			get { return m_AM; }
		}

		internal string PMValue
		{
			get { return m_PM; }
		}

		internal override bool SupportsSpinning
		{
			get
			{
				return true;
			}
		}
		#endregion

		#region CanSpinCore
		/// <summary>
		/// Spinning is always allowed.
		/// </summary>
		internal override bool CanSpinCore( bool down )
		{
			return true;
		}
		#endregion //CanSpinCore

		#region SpinCore
		/// <summary>
		/// Either direction toggles, since there are only two states.
		/// </summary>
		internal override bool SpinCore( bool direction, bool autoDirection )
		{
			this.ToggleAMPM();
			return true;
		}
		#endregion

		#region ToggleAMPM

		internal void ToggleAMPM()
		{
			string val = GetTextCore( MaskMode.Raw );

			// Comparisons ignore case. Text matching neither marker, empty text included, becomes
			// the AM marker.
			if ( string.Compare( val, m_AM, true ) == 0 ) 
			{
				SetTextCore( m_PM );
			} 
			else if ( string.Compare( val, m_PM, true ) == 0 ) 
			{
				SetTextCore( m_AM );
			} 
			else 
			{
				SetTextCore( m_AM );
			}
			
		}
		#endregion // ToggleAMPM
		
		#region IsSectionFullCore

		internal override bool IsSectionFullCore()
		{
			string strVal = GetTextCore( MaskMode.Raw );
			
			if ( string.Compare( m_AM, strVal, true ) == 0 ||
				string.Compare( m_PM, strVal, true ) == 0 )
			{
				return true;
			}
				
			return false;

		}

		#endregion

		#region Initialize

		private void Initialize()
		{
			// There is one position per char of the longer marker, so "AM" and "P.M." give four.
			// Positions past the end of the shorter marker accept only chars of the longer one.
			int upper = Math.Max( m_AM.Length, m_PM.Length );

			for ( int i = 0; i < upper; ++i )
			{
				this.DisplayChars.InternalAdd( new AmPmChar( this ) );
			}
			
		}
		#endregion // Initialize

		#region Internal class

		private sealed class AmPmChar : DisplayCharBase
		{
			private char m_ch = '\0';

			internal AmPmChar( AMPMSection section ) : base( section )
			{
				if ( section == null )
					throw new ArgumentNullException ( SR.GetString( "LE_ArgumentNullException_90" ), SR.GetString( "LE_ArgumentNullException_89" ) );

				this.IncludeMethod = DisplayCharIncludeMethod.Always;
			}

			#region IsEditable

			internal override bool IsEditable
			{ 
				get
				{
					return true;
				}
			}
			#endregion // IsEditable
			
			#region IsValidCharCore
			/// <summary>
			/// A char is accepted if it matches, ignoring case, the char at this index in either
			/// marker. Past index 0, the previous position must also accept the preceding char of a
			/// matching marker, and this repeats back to index 0. With "AM" and "PM", 'm' is
			/// accepted at index 1 and rejected at index 0.
			/// </summary>
			internal override bool IsValidCharCore( char newChar )
			{
				ReplaceRestrictedChars( newChar );

				AMPMSection theSection = (AMPMSection)this.Section;

				int						idxChar			= this.Index;

				bool	IsMatchToAM				= false;
				bool	IsMatchToPM				= false;

				if (theSection.m_AM.Length > idxChar)
				{
					if ( Char.ToLower(theSection.m_AM[idxChar]) == Char.ToLower(newChar) )
					{
						IsMatchToAM = true;
					}
					
				}
				if (theSection.m_PM.Length > idxChar)
				{
					if ( Char.ToLower(theSection.m_PM[idxChar]) == Char.ToLower(newChar) )
					{
						IsMatchToPM = true;
					}
				}

				if ( IsMatchToAM == false && IsMatchToPM == false )
				{
					return false;
				}

				// Determine if the char is only valid because the previous AMPM char is pending
				// or filled.
				//
				if ( idxChar == 0 )
				{
					return true;
				}

				if ( (IsMatchToAM && this.PrevDisplayChar.IsValidCharCore( theSection.m_AM[idxChar - 1] ) )
					||
					(IsMatchToPM && this.PrevDisplayChar.IsValidCharCore( theSection.m_PM[idxChar - 1] ) )
					)
				{
					return true;
				}

				return false;
			}
			#endregion // IsValidChar

			#region Char

			internal override char Char
			{
				get 
				{
					
					// The stored char is revalidated on every read, so one that no longer fits the
					// markers reads as '\0'.
					if ( !this.IsValidCharCore( m_ch ) )
					{
						return '\0';
					}
					
					return m_ch;
					
				}
				set
				{
					char newChar = value;

					// reset the character if it's not valid because it might 
					// have matched m_AM or m_PM but this section might longer
					// have it because of a change
					//
					if( value != '\0' && false == IsValidCharCore( newChar ) )
					{
						newChar = '\0';
					}
					
					if ( newChar != '\0' )
					{
						newChar = ReplaceRestrictedChars( newChar );
					}

					if ( newChar != m_ch )
					{
						m_ch = newChar;
					}
				}
				
			}
			#endregion // Char

			#region AutoCompleteValidate / Copy

			internal override bool AutoCompleteValidate( char overtype )
			{
				return this.IsValidCharCore( overtype );
			}

			internal override DisplayCharBase Copy( SectionBase section )
			{
				return this.CreateDisplayChar( section );
			}
			#endregion // AutoCompleteValidate / Copy

			#region CopyState (protected)

			internal override void CopyState(DisplayCharBase target )
			{
				base.CopyState(target);

				AMPMSection.AmPmChar copy = (AMPMSection.AmPmChar)target;
				copy.m_ch = this.m_ch;
			}
			#endregion CopyState (protected)

			#region CreateDisplayChar

			internal override DisplayCharBase CreateDisplayChar(SectionBase section)
			{
				AMPMSection.AmPmChar ampmChar = new AMPMSection.AmPmChar( (AMPMSection)section );
				this.CopyState(ampmChar);
				return ampmChar;
			}
			#endregion
		}

		#endregion // Internal class
		
		#region CreateSection

		internal override SectionBase CreateSection( SectionsCollection owner )
		{
			AMPMSection newSection = new AMPMSection( m_AM, m_PM );
			CopyState( newSection );
			newSection.InitOwner( owner );
			return (SectionBase)newSection;
		}
		#endregion
	}
	#endregion // AMPMSection Class
}
