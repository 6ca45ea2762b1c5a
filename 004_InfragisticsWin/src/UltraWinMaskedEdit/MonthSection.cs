using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design;


namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// Month section class.
	/// </summary>
	public sealed class MonthSection : NumberSection
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public MonthSection()
			:base(2)
		{
			// The range 1 to 12 is also enforced by ValidateString and ValidateSection.
			this.MinValue = 1M;
			this.MaxValue = 12M;
		}

		/// <summary>
		/// Validate a string that is to be recognized as a month (string is number between 1 and 12)
		/// </summary>
		public override bool ValidateString(ref string str)
		{
			int result = -1;
			try
			{
				// NumberStyles.None refuses signs, spaces and separators, and a value too large
				// for int also throws, so all of these return false instead of escaping.
				result = int.Parse(str, System.Globalization.NumberStyles.None);
			}
			catch (Exception)
			{
				return false;
			}
			if ((result >= 1) && (result <= 12))
			{
				// Rewriting through ToString drops leading zeros, so "07" comes back as "7".
				str = result.ToString();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Validate the month section.
		/// </summary>
        /// <param name="contentModificationsAllowed">Can content of object be modified during validation.</param>
		public override bool ValidateSection( bool contentModificationsAllowed )
		{
			// The base checks run first; the range test below only sees a section the base
			// accepted.
			if (!base.ValidateSection( contentModificationsAllowed ))
				return false;
			decimal val;
            // An unset value fails validation even when the base accepted it.
            if (!this.ValueDecimal(out val))
				return false;
			if ((val < 1) || (val > 12))
				return false;
			return true;
		}

		internal override void ConvertNonNumeralValSettingToNumeralValSetting(string textNonNumeralSetting)
		{
			// Pads to NumberOfDigits with zeros before the base conversion, so "7" becomes "07"
			// for this two-digit section.
			base.ConvertNonNumeralValSettingToNumeralValSetting(textNonNumeralSetting.PadLeft(NumberOfDigits, '0'));
		}

		//Check letter for given position
		internal override bool Check_Letter(int position, char letter)
		{
			//validate mask char
			if (!base.Check_Letter(position, letter))
				return false;
			//check mask
			if (position == 0)
			{
				if ((this.DisplayChars[1].Char > '2') && (letter > '0'))
					return false;
				if (((this.DisplayChars[1].Char != 0) && (letter >= '2')))
					return false;
			}
			if (1 == position)
			{
				// A tens digit above '1' leaves no valid month, so every units digit is refused.
				if (this.DisplayChars[1].Char > '1')
					return false;
				// With '1' as the tens digit, the units digit may only be 0 to 2, so months stop
				// at 12.
				if (('1' == this.DisplayChars[1].Char) && (letter > '2'))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Create a copy of the current section.
		/// </summary>
		internal override SectionBase CreateCopy( SectionsCollection owner )
		{
			MonthSection monthSection = new MonthSection();
			// Settings are copied into the new section before Init ties it to owner.
			this.CopyToSection(monthSection);
			monthSection.Init(owner);
			return monthSection;
		}
	}

	/// <summary>
	/// Day section of the date time section.
	/// </summary>
	public sealed class DaySection : NumberSection
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public DaySection()
			:base(2)
		{
			// The range 1 to 31 does not depend on the month; ValidateString and ValidateSection
			// use the same bounds.
			this.MinValue = 1M;
			this.MaxValue = 31M;
		}

		/// <summary>
		/// Validate a string to make sure it would be a reasonable day.
		/// </summary>
		public override bool ValidateString(ref string str)
		{
			int result = -1;
			try
			{
				result = int.Parse(str, System.Globalization.NumberStyles.None);
			}
			catch (Exception)
			{
				return false;
			}
			if ((result >= 1) && (result <= 31))
			{
				str = result.ToString();
				return true;

			}
			return false;
		}

		internal override void ConvertNonNumeralValSettingToNumeralValSetting(string textNonNumeralSetting)
		{
			base.ConvertNonNumeralValSettingToNumeralValSetting(textNonNumeralSetting.PadLeft(NumberOfDigits, '0'));
		}

		//Check letter for given position
		internal override bool Check_Letter(int position, char letter)
		{
			//validate mask char
			if (!base.Check_Letter(position, letter))
				return false;
			//check mask char
			if (position == 0)
			{
				// The zero char means the other display position is still empty, so no limit
				// depends on it yet.
				if (this.DisplayChars[1].Char != 0)
				{
					// A stored digit of '0' or '1' allows 0 to 3 here; a larger one allows only 0
					// to 2.
					if (this.DisplayChars[1].Char <= '1')
					{
						if (letter > '3')
							return false;
					}
					else
					{
						if (letter > '2')
							return false;
					}
				}
			}
			if (1 == position)
			{
				// A tens digit above '3' cannot begin any day from 1 to 31.
				if (this.DisplayChars[1].Char > '3')
					return false;
				// With '3' as the tens digit, the units digit may only be 0 or 1, giving 30 and
				// 31.
				if ((this.DisplayChars[1].Char > '2') && (letter > '1'))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Validate the day section.
		/// </summary>
        /// <param name="contentModificationsAllowed">Can content of object be modified during validation.</param>
		public override bool ValidateSection( bool contentModificationsAllowed )
		{
			if (!base.ValidateSection( contentModificationsAllowed ))
				return false;
			decimal val;
            if (!this.ValueDecimal(out val))
				return false;
			if ((val < 1) || (val > 31))
				return false;
			return true;
		}

		/// <summary>
		/// Create a copy of the current section.
		/// </summary>
		internal override SectionBase CreateCopy( SectionsCollection owner )
		{
			DaySection daySection = new DaySection();
			this.CopyToSection(daySection);
			daySection.Init(owner);
			return daySection;
		}
	}

	/// <summary>
	/// Hour section (military or regular)
	/// </summary>
	public sealed class HourSection : NumberSection
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public HourSection()
			:base(2)
		{
			// Starts with the 24-hour range 0 to 23; Check_Letter switches to 12-hour digit rules
			// when MaxValue is 12 or less.
			this.MinValue = 0M;
			this.MaxValue = 23M;
		}
		
		/// <summary>
		/// Validate a string in the hour range
		/// </summary>
		public override bool ValidateString(ref string str)
		{
			int result = -1;
			try
			{
				result = int.Parse(str, System.Globalization.NumberStyles.None);
			}
			catch (Exception)
			{
				return false;
			}
			// Bounds come from MinValue and MaxValue rather than fixed numbers, so a section
			// narrowed to a 12-hour range rejects 13 to 23 here as well.
			if (((decimal)result >= this.MinValue) && ((decimal)result <= this.MaxValue))
			{
				str = result.ToString();
				return true;
			}
			return false;
		}

		internal override void ConvertNonNumeralValSettingToNumeralValSetting(string textNonNumeralSetting)
		{
			base.ConvertNonNumeralValSettingToNumeralValSetting(textNonNumeralSetting.PadLeft(NumberOfDigits, '0'));
		}

		/// <summary>
		/// Validate the hour section.
		/// </summary>
        /// <param name="contentModificationsAllowed">Can content of object be modified during validation.</param>
		public override bool ValidateSection( bool contentModificationsAllowed )
		{
			//validate first
			if (!base.ValidateSection( contentModificationsAllowed ))
				return false;
            // Uses the current MinValue and MaxValue, so the 12- or 24-hour range chosen for the
            // section decides validity.
            decimal val;
            if (!this.ValueDecimal(out val))
                return false;
            if ((val < MinValue) || (val > MaxValue))
                return false;
			return true;
		}

		//Check letter for given position
		internal override bool Check_Letter(int position, char letter)
		{
			//validate mask char
			if (!base.Check_Letter(position, letter))
				return false;
			//check mask char
			if (this.MaxValue > 12)
			{
				if (position == 0)
				{
					if (this.DisplayChars[1].Char > '3')
					{
						if (letter > '1')
							return false;
					}
					if ((this.DisplayChars[1].Char != 0))
					{
						if (letter > '2')
							return false;
					}
				}
				if (1 == position)
				{
					if (this.DisplayChars[1].Char > '2')
						return false;
					// With '2' as the tens digit, the units digit may only be 0 to 3, giving 20 to
					// 23.
					if (('2' == this.DisplayChars[1].Char) && (letter > '3'))
						return false;
				}
			}
			else
			{
				if (position == 0)
				{
					if ((this.DisplayChars[1].Char > '2') && (letter > '0'))
						return false;
					if (((this.DisplayChars[1].Char != 0) && (letter > '1')))
						return false;
				}
				if (1 == position)
				{
					if (this.DisplayChars[1].Char > '1')
						return false;
					// With '1' as the tens digit, the units digit may only be 0 to 2, giving 10 to
					// 12.
					if (('1' == this.DisplayChars[1].Char) && (letter > '2'))
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Create a copy of the current section.
		/// </summary>
		internal override SectionBase CreateCopy( SectionsCollection owner )
		{
			HourSection hourSection = new HourSection();
			this.CopyToSection(hourSection);
			hourSection.Init(owner);
			return hourSection;
		}
	}
	/// <summary>
	/// Minute editing section of the date time mask.
	/// </summary>
	public sealed class MinuteSection : NumberSection
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public MinuteSection()
			:base(2)
		{
			// The range 0 to 59 matches the bounds in ValidateString and ValidateSection.
			this.MinValue = 0M;
			this.MaxValue = 59M;
		}

		/// <summary>
		/// Validate a string to make sure it would be a reasonable minute.
		/// </summary>
		public override bool ValidateString(ref string str)
		{
			int result = -1;
			try
			{
				result = int.Parse(str, System.Globalization.NumberStyles.None);
			}
			catch (Exception)
			{
				return false;
			}
			if ((result >= 0) && (result <= 59))
			{
				str = result.ToString();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Validate the minute section.
		/// </summary>
        /// <param name="contentModificationsAllowed">Can content of object be modified during validation.</param>
		public override bool ValidateSection( bool contentModificationsAllowed )
		{
			if (!base.ValidateSection( contentModificationsAllowed ))
				return false;
			decimal val;
            if (!this.ValueDecimal(out val))
				return false;
            // Valid minutes are 0 to 59; 60 is refused.
            if ((val < 0) || (val >= 60))
                return false;
			return true;
		}

		internal override void ConvertNonNumeralValSettingToNumeralValSetting(string textNonNumeralSetting)
		{
			base.ConvertNonNumeralValSettingToNumeralValSetting(textNonNumeralSetting.PadLeft(NumberOfDigits, '0'));
		}

		/// <summary>
		/// Create a copy of the current section.
		/// </summary>
		internal override SectionBase CreateCopy( SectionsCollection owner )
		{
			MinuteSection minSection = new MinuteSection();
			this.CopyToSection(minSection);
			minSection.Init(owner);
			return minSection;
		}
	}

	/// <summary>
	/// Second editing section for the date time mask.
	/// </summary>
	public sealed class SecondSection : NumberSection
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public SecondSection()
			:base(2)
		{
			this.MinValue = 0M;
			this.MaxValue = 59M;
		}
		
		/// <summary>
		/// Validate a string to make sure it would be a reasonable second.
		/// </summary>
		public override bool ValidateString(ref string str)
		{
			int result = -1;
			try
			{
				result = int.Parse(str, System.Globalization.NumberStyles.None);
			}
			catch (Exception)
			{
				return false;
			}
			// Typed strings are accepted only from 0 to 59.
			if ((result >= 0) && (result <= 59))
			{
				str = result.ToString();
				return true;
			}
			return false;
		}

		internal override void ConvertNonNumeralValSettingToNumeralValSetting(string textNonNumeralSetting)
		{
			base.ConvertNonNumeralValSettingToNumeralValSetting(textNonNumeralSetting.PadLeft(NumberOfDigits, '0'));
		}

		/// <summary>
		/// Validate the second section.
		/// </summary>
		/// <param name="contentModificationsAllowed">Can content of object be modified during validation.</param>
		public override bool ValidateSection( bool contentModificationsAllowed )
		{
			if (!base.ValidateSection( contentModificationsAllowed ))
				return false;
			decimal val;
            if (!this.ValueDecimal(out val))
				return false;
            // Valid seconds are 0 to 59; 60 is refused here.
            if ((val < 0) || (val >= 60))
                return false;
			return true;
		}

		/// <summary>
		/// Create a copy of the current section.
		/// </summary>
		internal override SectionBase CreateCopy( SectionsCollection owner )
		{
			SecondSection secondSection = new SecondSection();
			this.CopyToSection(secondSection);
			secondSection.Init(owner);
			return secondSection;
		}
	}
}
