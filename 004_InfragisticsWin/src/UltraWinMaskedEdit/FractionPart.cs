using System;


using Infragistics.Shared;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// A class representing a group of display characters to be used to display and manipulate fraction values.
	/// </summary>
	public sealed class FractionPart : EditSectionBase
	{
		private double								minValue				= 0.0;
		private double								maxValue				= 0.0;
		private int									fractionDigits			= 2;

		/// <summary>
		/// The display has one char per digit, and the range runs from 0 up to the largest value
		/// those digits can hold.
		/// </summary>
		internal FractionPart( int digits )
		{
			this.fractionDigits = digits;
			this.minValue		= 0.0;
			// With 2 digits this is 1 - 0.01 = 0.99, the largest fraction two digits can show.
			this.maxValue		= 1.0 - Math.Pow( 10.0, -digits );

			this.InitDisplayChars( );
		}

		internal double	MinValue
		{
			get { return minValue; }
		}

		internal double	MaxValue
		{
			get { return maxValue; }
		}


		internal double DeltaValue
		{
			get
			{
				// One unit in the last digit: 2 digits give 0.01, 3 digits give 0.001.
				return Math.Pow( 10.0, -fractionDigits );
			}
		}

		#region Abstract_Method_Impl_Section

		/// <summary>
		/// Insertion shifts every char right and drops the last one, so it is only allowed while
		/// the last char is empty or '0'.
		/// </summary>
		internal override bool IsValidChar( int nDisplayCharIndex, char cValue )
		{
			// first check bounds
			if( nDisplayCharIndex < 0 ||
				nDisplayCharIndex >= this.DisplayChars.Count )
			{
				return false;
			}

			// now get the actual display char and check IsEditable
			DisplayCharBase chDisplay = this.DisplayChars[ nDisplayCharIndex ];

			if( chDisplay == null )
			{
				return false;
			}

			if( chDisplay.IsEditable == false )
			{
				return false;
			}


			// now see if the char is ok
			if( chDisplay.IsValidChar( cValue ) == false )
			{
				return false;
			}


			// if we are inserting a char, all of the chars to the right of target have to be 0's
			if( ( this.LastDisplayChar.IsEmpty == false ) &&
				( '0' != this.LastDisplayChar.Char ) )
			{
				return false;
			}


			return true;
		}


		internal override bool StuffChar( int nDisplayCharIndex, char cTarget )
		{
			// no native value will stuff a null character, ie. '\0'
			if( cTarget == '\0' )
			{
				return false;
			}

			// The shift runs from the right end so that each char is copied before it is
			// overwritten. When it ends, the old last char is gone and the target index holds the
			// new char.
			if ( this.IsValidChar( nDisplayCharIndex, cTarget ) )
			{
				// if so - shift chars over and put in this char, making last one drop off.
				// shift the chars from left to right because it's an insert - the current char gets replaced.
				for( int i = this.DisplayChars.Count - 1; i > nDisplayCharIndex; i-- )
				{
					DisplayCharBase	temp			= this.DisplayChars[ i ];
					DisplayCharBase	prevTemp		= this.DisplayChars[ i - 1 ];

					temp.Char = prevTemp.Char;
				}

				this.DisplayChars[ nDisplayCharIndex ].Char = cTarget;

				return true;
			} 
			else
			{
				return false;
			}
		}


		internal override bool ClearChar( int nDisplayCharIndex )
		{
			return ClearChars( nDisplayCharIndex, 1 );
		}


		/// <summary>
		/// The chars after the range move left by charCount, and the vacated tail becomes '\0'.
		/// Example: "1234" cleared at index 1 with count 2 gives "14" followed by two empties. An
		/// index out of range changes nothing and returns false.
		/// </summary>
		internal override bool ClearChars( int nDisplayCharIndex, int charCount )
		{
			int		displayCharCount	= this.DisplayChars.Count;

			// sanity check
			if( nDisplayCharIndex < 0 ||
				nDisplayCharIndex >= displayCharCount )
			{
				return false;
			}


			// shift from left to right
			for( int i = nDisplayCharIndex; i < displayCharCount; i++ )
			{
				char		tempChar		= '\0';

				if( charCount + i < displayCharCount )
				{
					tempChar = this.DisplayChars[ charCount + i ].Char;
				}

				this.DisplayChars[ i ].Char = tempChar;
			}


			for( int i = 0; i < charCount; i++ )
			{
				// now clear charCount chars from right to left
				this.DisplayChars[ displayCharCount - i - 1].Char = '\0';
			}

			
			return true;
		}

		/// <summary>
		/// Only editable chars take input, and non-editable ones consume none of it. Chars past the
		/// end of value are emptied, so "5" on two digits gives '5' and an empty char.
		/// </summary>
		internal override void OverwriteAllValues( string value )
		{
			int valueIndex = 0;

			for ( int i = 0; i < this.DisplayChars.Count; i++ )
			{
				DisplayCharBase dispChar = this.DisplayChars[ i ];

				if ( dispChar.IsEditable == false )
					continue;

				char newValue = '\0';

				if ( valueIndex >= 0 && valueIndex < value.Length )
					newValue = value[ valueIndex++ ];

				dispChar.Char = newValue;
			}
		}

		internal override bool IsSectionFull()
		{
			if ( base.IsSectionFull() )
				return true;

			// an insert drops the last char, so only a non-zero last char fills the section
			if ( this.LastDisplayChar.IsEmpty || '0' == this.LastDisplayChar.Char )
				return false;

			return true;
		}

		/// <summary>
		/// Both ends are inclusive and may come in either order. Deleting 1..2 removes two chars.
		/// Later chars move left over the range, and non-editable positions are never written.
		/// </summary>
		internal override void DeleteChars( int nStartIndex, int nEndIndex )
		{
			int temp;

			if ( nStartIndex > nEndIndex )
			{
				temp = nStartIndex;
				nStartIndex = nEndIndex;
				nEndIndex = temp;
			}

			int charCount = 1 + nEndIndex - nStartIndex;

			// shift the remaining chars over the deleted range
			for ( int i = nStartIndex; i < this.DisplayChars.Count; i++ )
			{
				char tempChar = '\0';

				if ( i + charCount < this.DisplayChars.Count )
					tempChar = this.DisplayChars[ i + charCount ].Char;

				if ( this.DisplayChars[ i ].IsEditable )
					this.DisplayChars[ i ].Char = tempChar;
			}
		}

		private double GetFractionValue( int nDisplayCharStartIndex,
			char cInputChar )
		{
			int		count		= this.DisplayChars.Count;
			string	strValue	= String.Empty;
			int		i;

			for( i = 0; i < count; i++ )
			{
				DisplayCharLiteral c;

				c = this.DisplayChars[ i ] as DisplayCharLiteral;

				if( c == null )
				{
					break;
				}

				if( i == nDisplayCharStartIndex )
				{
					strValue += c.Char;
				}
				strValue	+= c.Char;
			}

			if( i == nDisplayCharStartIndex )
			{
				strValue	+= 'c';
			}


			if( strValue.Length <= 0 )
			{
				// insert placeholder
				strValue = "0";
			}


			return Double.Parse( "0." + strValue );
		}

		internal double GetFractionValue()
		{
			// The result reads "0" + separator + digits + "0". The trailing '0' keeps a digit
			// after the separator when no digits are entered ("0.0"). "25" parses as 0.250.
			System.Text.StringBuilder sb = new System.Text.StringBuilder( "0" + this.DecimalSeperatorChar, 5 + this.DisplayChars.Count );
			for (int i = 0, count = this.DisplayChars.Count; i < count; i++) 
			{
				char c = this.DisplayChars[i].Char;

				if (c != '\0') 
				{
					bool isDigit = Char.IsDigit(c);
					if (isDigit) 
					{
						sb.Append( c );
					}
				}
			} 
			sb.Append( '0' );
			string str = sb.ToString();
			return Double.Parse(str, this.CultureInfo);
		}


		internal override bool AppendChar( int nDisplayCharStartIndex,
			int nCharCount )
		{
			// not used
			return false;
		}


		internal override bool HandleLeft( int nCurDisplayCharIndex,
			int positions )
		{
			// not used
			return false;
		}

		internal override bool HandleRight( int nCurDisplayCharIndex,
			int positions )
		{
			// not used
			return false;
		}

		internal override bool HandleHome( int nCurDisplayCharIndex,
			int positions )
		{
			// not used
			return false;
		}


		internal override bool HandleEnd( int nCurDisplayCharIndex )
		{
			// not used
			return false;
		}

		/// <summary>
		/// Empty chars that sit before the last filled char are removed, closing the gap so that
		/// "5_3" becomes "53". The section is only changed when contentModificationsAllowed is
		/// true, and the method always returns true.
		/// </summary>
		public override bool ValidateSection( bool contentModificationsAllowed )
		{
			if ( contentModificationsAllowed )
			{
				int count = this.DisplayChars.Count;

				for ( int i = 0; i < count; i++ )
				{
					DisplayCharBase dispChar = this.DisplayChars[ i ];

					if ( dispChar.IsEmpty == false )
						continue;

					// Instead of breaking when we reached the empty dispchar, make sure that
					// there was a filled dispchar after this.
					//
					if ( this.LastFilledChar == null || dispChar.Index >= this.LastFilledChar.Index )
						break;

					// if there still are remaining characters then take
					// this empty item out.
					this.ClearChar( i );

					// decrement the counter since we just removed an item
					i--;
				}
			}

			return true;
		}
		#endregion Abstract_Method_Impl_Section

		/// <summary>
		/// Trailing empty chars are padded with '0' from the right until a filled char is met: "5_"
		/// becomes "50".
		/// </summary>
		internal void FillEmptyTrailingPlaceholders()
		{
			int count = this.DisplayChars.Count;

			// start from the end and work backwards
			for ( int i = count - 1; i >= 0; i-- )
			{
				DisplayCharBase dispChar = this.DisplayChars[ i ];

				if ( dispChar == null )
					continue;

				// once we find an editable character that has a character in it, exit
				if ( dispChar.IsEmpty == false )
					break;

				dispChar.Char = '0';
			}
		}

		/// <summary>
		/// Called after a value is set: the digits the value did not reach become '0', and the listeners
		/// are notified.
		/// </summary>
		internal void RaiseValueChanged()
		{
			this.FillEmptyTrailingPlaceholders();
			this.NotifyPropChange( PropertyIds.Value );
		}

		#region Abstract_Property_Impl_Section
		public override Orientation Orientation
		{
			get { return Orientation.LeftToRight; }
		}
		#endregion Abstract_Property_Impl_Section

		#region Abstract_Class_Impl_Section

		/// <summary>
		/// An empty string passes. Any non-digit rejects the whole string. A longer string keeps
		/// its leading, most significant digits: "1234" with 2 digits becomes "12".
		/// </summary>
		public override bool ValidateString(ref string str)
		{
			for ( int i = 0; i < str.Length; i++ )
			{
				if ( !Char.IsDigit( str, i ) )
					return false;
			}

			if ( str.Length > this.DisplayChars.Count )
				str = str.Substring( 0, this.DisplayChars.Count );

			return true;
		}

		#region InitDisplayChars
		
		private void InitDisplayChars()
		{
			this.DisplayChars.InternalClear( );

			for( int i = 0; i < this.fractionDigits; i++ )
			{
				this.DisplayChars.InternalAdd( new DisplayCharLiteral( this ) );
			}
		}

		#endregion InitDisplayChars
		#endregion Abstract_Class_Impl_Section

		#region Feature Spining

		internal override bool SupportsSpinning
		{
			get
			{
				return true;
			}
		}

		internal override bool CanSpinInternal( bool isNext )
		{
			string rawValue = this.GetMaskValue( MaskMode.Raw );

			// Spinning from an empty section is always allowed; Spin starts it at MinValue.
			if ( rawValue == null || rawValue.Length == 0 )
				return true;

			double value;

			try
			{
				value = this.GetFractionValue(); 
			}
			catch ( System.Exception )
			{
				return false;
			}

			if ( isNext )
			{
				return ( this.DeltaValue + value <= this.MaxValue );
			}
			else
			{
				return ( value - this.DeltaValue >= this.MinValue );
			}
		}

		/// <summary>
		/// Only the part after the point is kept, so 1.25 sets 0.25.
		/// </summary>
		internal void SetFractionValue( double fractionValue )
		{
			// in case we get an unexpected value
			fractionValue -= Math.Floor( fractionValue );

			try
			{
				// Rounding before the cast keeps scaled values like 0.29 * 100 =
				// 28.999999999999996 from truncating to 28. If this throws, the chars stay
				// unchanged.
				int		intFraction		= (int)Math.Round( fractionValue * Math.Pow( 10, this.fractionDigits ), this.fractionDigits );

				this.OverwriteAllValues( NumberSection.GetPaddedString( intFraction, this.fractionDigits ) );
			}
			catch ( System.Exception )
			{
			}
		}

		/// <summary>
		/// toLimit jumps straight to MaxValue or MinValue. The first spin up from empty shows
		/// MinValue without a step. A result outside the range leaves the section as it was but
		/// still returns true. Only an exception gives false.
		/// </summary>
		internal override bool Spin( bool isNext,
			bool toLimit )
		{
			try 
			{
				double newValue;

				if ( toLimit )
				{
					newValue = isNext ? this.MaxValue : this.MinValue;
				}
				else
				{
					string fraction = this.GetMaskValue( MaskMode.Raw );

					if ( String.Empty.Equals(fraction) && isNext )
					{
						newValue = this.MinValue;
					}
					else
					{
						if ( fraction != null && !String.Empty.Equals(fraction) && this.IsValidStringValue(fraction) )
						{
							newValue = Double.Parse("0." + fraction, System.Globalization.CultureInfo.InvariantCulture);
						}
						else
						{
							newValue = isNext ? this.MinValue - 1 : this.MaxValue + 1;
						}
						newValue = isNext ? (newValue+(this.DeltaValue)) : (newValue-(this.DeltaValue));
					}
				}

				if ( newValue >= this.MinValue && newValue <= this.MaxValue )
					this.SetFractionValue( newValue );

				return true;
			}
			catch ( System.Exception )
			{
			}

			return false;
		}
		#endregion Feature Spining

		internal override SectionBase CreateCopy(SectionsCollection targetSectionsCollection)
		{
			// The copy is built with the same digit count so that its display chars line up before
			// CopyTo.
			FractionPart copy = new FractionPart( this.fractionDigits );
			this.CopyTo(copy);
			copy.SetSectionsCollectionInternal(targetSectionsCollection);
			return copy;
		}
	}
}
