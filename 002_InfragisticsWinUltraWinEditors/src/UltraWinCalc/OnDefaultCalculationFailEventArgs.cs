#region Using directives

using System;
using System.ComponentModel;

#endregion

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    /// <summary>
    /// Defines the data required by the DefaultCalculationFail event
    /// </summary>
    public class OnDefaultCalculationFailEventArgs : CancelEventArgs
    {
        /// <summary>
        /// These start as empty strings, but the constructor overwrites them with whatever it is
        /// given, null included.
        /// </summary>
        private string errMsg = "";
        private string[] values = null;
        private string operation = "";

        /// <summary>
        /// Constructs an EventArgs and allows the client to set all of
        /// the properties at construct time.
        /// </summary>
        /// <param name="errMsg">The error message string that will be displayed</param>
        /// <param name="values">The values upon which the failed operation was invoked</param>
        /// <param name="operation">The failed mathematical operation</param>
        public OnDefaultCalculationFailEventArgs(string errMsg, string[] values, string operation)
        {
            this.errMsg = errMsg;
            // The array is stored by reference, so changes a handler makes to its elements are
            // seen by whoever raised the event.
            this.values = values;
            this.operation = operation;
        }

        /// <summary>
        /// Sets and returns the error message
        /// </summary>
        public string  ErrMsg
        {
            get { return this.errMsg; }
            set { this.errMsg = value; }
        }

        /// <summary>
        /// Sets and returns the error value array
        /// </summary>
        public string[]  Values
        {
            get { return this.values; }
            set { this.values = value; }
        }

        /// <summary>
        /// Sets and returns the failed operation
        /// </summary>
        public string  Operation
        {
            get { return this.operation; }
            set { this.operation = value; }
        }
    }
}
