#region Using directives
using System;

using Infragistics.Shared;
using Infragistics.Win;

#endregion Using directives

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// Details of an edit section containing display characters only (non-editable)
	/// </summary>
	public class DisplayCharsEditSection : EditSectionBase
	{
		/// <summary>
		/// Initializes a new instance of the DisplayCharsEditSection object.
		/// </summary>
		public				DisplayCharsEditSection											(								)													: base					( )
		{                                                                                                             
		}
		/// <summary>
		/// Returns the text string direction for the edit section.
		/// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinMaskedEdit.Orientation"/>
		public override		Orientation		Orientation																	{	get {return Orientation.LeftToRight;} }
		internal override		void					SetString																(string str																				)
		{
			// Index into the source string. It advances only on editable slots.
			int strPosition = 0;
			for ( int i = 0; i < this.DisplayChars.Count; i++ )
			{
				DisplayCharBase dispChar = this.DisplayChars[i];
                
				if ( dispChar.IsEditable )
				{
					// Once the string runs out, each remaining editable character is cleared to
					// '\0'. Extra characters in the string are ignored, and non-editable
					// characters keep their value and consume nothing from the string.
					char newVal = ( strPosition < str.Length ) ? str[strPosition++] : '\0';
					dispChar.Char = newVal;
				}
			}
            
		}
		/// <summary>
		/// Does the validation of the parameter string against the database for this section.
		/// </summary>
		/// <param name="str">The string to validate</param>
		/// <returns>bool denoting success or failure</returns>
		/// <seealso cref="ValidateString"/>
		/// <seealso cref="EditSectionBase.ValidateSection"/>
		/// <seealso cref="MaskInfo"/>
		public override		bool					ValidateString	( ref string str						)	
		{
			// The string must hold one character per display character, including non-editable
			// ones. A null or mismatched length fails at once.
			if ( (str == null) || ( this.DisplayChars.Count != str.Length ) ) 
			{
				return false; // validation not really worth it
			}
            
			for ( int i = 0; i < this.DisplayChars.Count; i ++ )
			{
				DisplayCharBase dispChar = DisplayChars[ i ];
				if ( !dispChar.IsValidChar ( str[ i ] ) )
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Does the validation of this section against the database.
		/// </summary>
		/// <param name="contentModificationsAllowed">Allows the editing of this section</param>
		/// <returns>bool denoting if the operation was a success or not</returns>
		/// <seealso cref="EditSectionBase.ValidateString"/>
		/// <seealso cref="MaskInfo"/>
		public override		bool					ValidateSection	(														bool contentModificationsAllowed		)
		{
			// The loop stops at the first display character that no longer belongs to this
			// section, so only this section's own characters are checked.
			for ( int i = 0; ( i < DisplayChars.Count ) && ( this == DisplayChars[i].Section ); i ++ ) //make sure the section hasn't changed!
			{
				DisplayCharBase dispChar = DisplayChars[ i ];
                
				if ( dispChar != null )
				{
					// An empty character ('\0') is skipped by the character check and fails only
					// when it is required.
					if ( dispChar.Char != '\0' )
					{
						if ( !dispChar.IsValidChar( dispChar.Char ) )
						{
							return false;
						}
					}
					else if ( dispChar.Required )
					{
						return false;
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Returns an edit section, duplicating this one
		/// </summary>
		/// <param name="GroupParent">The parent group of the section (to be set)</param>
		internal override	SectionBase DuplicateTemplate									( SectionsCollection GroupParent 								)
		{
			DisplayCharsEditSection newSection = new DisplayCharsEditSection();
            
			// Values are assigned before the new section is attached to the group.
			this.AssignValues( newSection );
			newSection.SetSectionsCollection( GroupParent );
			return newSection;
		}
	}
}
