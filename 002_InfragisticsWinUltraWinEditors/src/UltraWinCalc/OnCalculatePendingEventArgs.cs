#region Using directives

using System;

#endregion

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    /// <summary>
    /// This class defines the data related to the On Pending Calculate Event
    /// </summary>
    public class OnCalculatePendingEventArgs : OnCalculateImmediateEventArgs
    {
        /// <summary>
        /// The text of the operand that was waiting when the pending operation was triggered.
        /// </summary>
        private string previousValue;

        /// <summary>
        /// Constructs an EventArgs and allows the client to set all of
        /// the properties at construct time.
        /// </summary>
        /// <param name="currentValue">The current value</param>
        /// <param name="previousValue">The previous pending value</param>
        /// <param name="operation">The pending mathematical operation</param>
        public OnCalculatePendingEventArgs(string currentValue, string previousValue, string operation)
            : base(currentValue, operation)
        {
            this.previousValue = previousValue;
        }

        /// <summary>
        /// Sets and returns the previous value
        /// </summary>
        public string PreviousValue
        {
            get { return this.previousValue; }
            set { this.previousValue = value; }
        }

        /// <summary>
        /// Returns the previous value as a decimal type value.
        /// </summary>
        public decimal PreviousValueDecimal
        {
            get
            {
                decimal previousValue;
				
                try
                {
                    // Same rule as CurrentValueDecimal: null or unparsable text raises a plain
                    // Exception with a localized message.
                    previousValue = System.Decimal.Parse(this.previousValue, System.Globalization.CultureInfo.InvariantCulture);
                    return previousValue;
                }
                catch
                {
                    throw new Exception(Infragistics.Shared.ResourceStrings.GetString("LE_V2_Exception_11"));
                }
            }
            // Writes back in the '.' format the getter parses.
            set { this.previousValue = value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        }
    }
}
