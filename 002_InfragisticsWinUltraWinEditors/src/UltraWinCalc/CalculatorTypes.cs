#region Using directives

using System;

#endregion //Using directives

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	#region CalculatorButtonType

	/// <summary>
	/// How the <see cref="CalculatorEngine"/> processes a <see cref="CalculatorButton"/>.
	/// </summary>
	public enum CalculatorButtonType
	{
		/// <summary>A digit or the decimal point: extends the current number or starts a new one.</summary>
		Numeric = 0,

		/// <summary>A binary operator (+, -, *, /): waits for the second operand.</summary>
		Operator = 1,

		/// <summary>An action on the calculator itself: memory keys, C, CE, Backspace.</summary>
		ActionButton = 2,

		/// <summary>An operator applied at once to the current number (sqrt, 1/x, +/-).</summary>
		OperatorImmediateAction = 3,

		/// <summary>An operator applied at once to the current number, after which the pending operation is performed (%).</summary>
		OperatorPerformImmediateThenPendingCalculations = 4,

		/// <summary>Performs the pending operation (=).</summary>
		OperatorPerformPendingCalculations = 5,
	}

	#endregion //CalculatorButtonType

	#region CalculatorStyle

	/// <summary>
	/// The kind of calculator an <see cref="UltraCalculator"/> shows.
	/// </summary>
	public enum CalculatorStyle
	{
		/// <summary>A basic calculator: digits, the four operations, sqrt, %, 1/x, +/- and memory.</summary>
		Basic = 0,
	}

	#endregion //CalculatorStyle

	#region CaclulatorDropDownStyle

	/// <summary>
	/// What the calculator of an <see cref="UltraCalculatorDropDown"/> starts with when it drops down.
	/// </summary>
	public enum CaclulatorDropDownStyle
	{
		/// <summary>The calculator starts at 0.</summary>
		Default = 0,

		/// <summary>The calculator starts with the value of the edit portion.</summary>
		KeepCurrentValue = 1,
	}

	#endregion //CaclulatorDropDownStyle

	#region CalcDropDownHostButtonType

	/// <summary>
	/// The buttons below the calculator of a <see cref="CalcDropDownHost"/>.
	/// </summary>
	public enum CalcDropDownHostButtonType
	{
		/// <summary>The OK button: the drop-down closes with the calculated value.</summary>
		OK = 0,

		/// <summary>The Cancel button: the drop-down closes and the value is kept.</summary>
		Cancel = 1,
	}

	#endregion //CalcDropDownHostButtonType

	#region StyleNameList

	/// <summary>
	/// The names of the styles or style sets that a control takes its look from, each once, in
	/// the order they were added.
	/// </summary>
	internal sealed class StyleNameList : System.Collections.Specialized.StringCollection
	{
		internal void AddStyle( string name )
		{
			if ( !this.Contains( name ) )
				this.Add( name );
		}

		internal void AddStyleSet( string name )
		{
			this.AddStyle( name );
		}
	}

	#endregion //StyleNameList

	#region Event handlers

	/// <summary>
	/// Handles the BeforeButtonClicked event.
	/// </summary>
	public delegate void BeforeButtonClickedEventHandler( object sender, OnBeforeButtonClickedEventArgs e );

	/// <summary>
	/// Handles the BeforeCalculateImmediate and BeforeActionButtonPressed events.
	/// </summary>
	public delegate void BeforeCalculateImmediateEventHandler( object sender, OnCalculateImmediateEventArgs e );

	/// <summary>
	/// Handles the BeforeCalculatePending event.
	/// </summary>
	public delegate void BeforeCalculatePendingEventHandler( object sender, OnCalculatePendingEventArgs e );

	/// <summary>
	/// Handles the DefaultCalculationFail event.
	/// </summary>
	public delegate void BeforeDefaultCalculationFailEventHandler( object sender, OnDefaultCalculationFailEventArgs e );

	#endregion //Event handlers
}
