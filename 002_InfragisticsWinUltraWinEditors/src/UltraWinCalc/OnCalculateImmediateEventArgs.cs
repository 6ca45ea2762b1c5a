#region Using directives

using System;
using System.ComponentModel;

#endregion

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    /// <summary>
    /// This class contains information relevant to the On Immediate Calculate Event.
    /// </summary>
    /// <remarks>
    /// Provides access to important properties, such as the current operand value, and the immediate operation to be performed, such as percent, or 1/x (If the shotcut keys are enabled).
    /// </remarks>
    public class OnCalculateImmediateEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Held as text so handlers can see exactly what the display shows, which need not be a
        /// valid number.
        /// </summary>
        private string currentValue;
        private string operation;

        /// <summary>
        /// Constructs an EventArgs and allows the client to set all of
        /// the properties at construct time.
        /// </summary>
        /// <param name="currentValue">The current value</param>
        /// <param name="operation">The pending mathematical operation</param>
        public OnCalculateImmediateEventArgs(string currentValue, string operation)
        {
            this.currentValue = currentValue;
            this.operation = operation;
        }

        /// <summary>
        /// Sets and returns the current value
        /// </summary>
        public string CurrentValue
        {
            get { return this.currentValue; }
            set { this.currentValue = value; }
        }

        /// <summary>
        /// Returns the current value as a decimal type value.
        /// </summary>
        public decimal CurrentValueDecimal
        {
            get
            {
                decimal currentValue;
				
                try
                {
                    // Parses the engine's '.' format. Null, empty or badly formatted text all
                    // raise a plain Exception with a localized message and no inner exception.
                    currentValue = System.Decimal.Parse(this.currentValue, System.Globalization.CultureInfo.InvariantCulture);
                    return currentValue;
                }
                catch
                {
                    throw new Exception(Infragistics.Shared.ResourceStrings.GetString("LE_V2_Exception_11"));
                }
            }
            // The setter writes the same '.' format, so a decimal written here reads back through
            // the getter and the engine takes it.
            set { this.currentValue = value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Sets and returns the Operation
        /// </summary>
        public string Operation
        {
            get { return this.operation; }
            set { this.operation = value; }
        }
    }
}
