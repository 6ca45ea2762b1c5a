#region Using directives

using System;
using System.ComponentModel;

#endregion

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    /// <summary>
    /// This class defines the data related to the Before Button Clicked Event
    /// </summary>
    public class OnBeforeButtonClickedEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Handlers may replace the button before the calculator processes it; setting Cancel on
        /// the base class stops processing.
        /// </summary>
        private CalculatorButton button;

        /// <summary>
        /// Constructs an EventArgs and allows the client to set all of
        /// the properties at construct time.
        /// </summary>
        /// <param name="button">The calculator button that was clicked</param>
        public OnBeforeButtonClickedEventArgs(CalculatorButton button)
        {
            this.button = button;
        }

        /// <summary>
        /// Provides  access to the CalculatorButton before it is processed by UltraCalculator.
        /// </summary>
        public CalculatorButton Button
        {
            get { return this.button; }
            set { this.button = value; }
        }
    }
}
