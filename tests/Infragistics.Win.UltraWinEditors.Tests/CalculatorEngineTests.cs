/*
 * Tests CalculatorEngine by pushing key labels through Push, which gives each label the button
 * type the calculator's own buttons would use. Each test checks DisplayValue or DisplayString
 * after a key sequence, covering chaining, percent, memory, errors and their recovery, failure
 * handlers, input filtering, culture and digit grouping. The engine's state carries from one Push
 * call to the next within a test, so the order of the sequences matters.
 */
using System;
using Infragistics.Win.UltraWinEditors.UltraWinCalc;
using Xunit;

namespace Infragistics.Win.UltraWinEditors.Tests
{
	public class CalculatorEngineTests
	{
		/// <summary>Pushes each key as the calculator's default button of that key would.</summary>
		static CalculatorEngine Push( CalculatorEngine engine, params string[] keys )
		{
			// Any key not named here is sent as Numeric, including "." and "x", and the engine
			// decides what to drop.
			foreach ( string key in keys )
			{
				CalculatorButtonType type;
				switch ( key )
				{
					case "+": case "-": case "*": case "/": type = CalculatorButtonType.Operator; break;
					case "=": type = CalculatorButtonType.OperatorPerformPendingCalculations; break;
					case "%": type = CalculatorButtonType.OperatorPerformImmediateThenPendingCalculations; break;
					case "sqrt": case "1/x": case "+/-": type = CalculatorButtonType.OperatorImmediateAction; break;
					case "MC": case "MR": case "MS": case "M+": case "C": case "CE": case "Backspace": type = CalculatorButtonType.ActionButton; break;
					default: type = CalculatorButtonType.Numeric; break;
				}
				engine.PushButton( new CalculatorButton( key, type ) );
			}
			return engine;
		}

		[Fact]
		public void EngineComputesChainsPercentMemoryAndDivisionByZero()
		{
			CalculatorEngine engine = Push( new CalculatorEngine(), "1", "2", "+", "3", "*", "2", "=" );
			Assert.Equal( 30m, engine.DisplayValue );		// 12 + 3 folds to 15 when * is pressed
			Push( engine, "=" );
			Assert.Equal( 60m, engine.DisplayValue );		// = repeats the last step

			// MS stores 60, and C clears the entry but not the memory.
			Push( engine, "MS", "C", "5", "0", "+", "1", "0", "%" );
			Assert.Equal( 50.1m, engine.DisplayValue );		// 10 % turns to 0.1, then 50 + 0.1
			// M+ adds 50.1 to the stored 60, giving 110.1, which MR then recalls after C.
			Push( engine, "M+", "C", "MR" );
			Assert.Equal( 110.1m, engine.DisplayValue );
			Assert.True( engine.HasMemoryValue );

			// Division by zero sets the error state and shows the DivideByZeroException message.
			Push( engine, "C", "8", "/", "0", "=" );
			Assert.True( engine.HasErrorOccurred );
			Assert.Equal( new DivideByZeroException().Message, engine.DisplayString );
		}

		[Fact]
		public void AfterAnErrorOnlyActionKeysCountUntilClearAllWhichKeepsMemory()
		{
			// 7 is stored before the error; later MR + 1 = 8 shows that memory survived it.
			CalculatorEngine engine = Push( new CalculatorEngine(), "7", "MS", "1", "/", "0", "=" );
			string message = engine.DisplayString;

			// Digits, operators, immediate actions, CE and MR are all ignored while the error
			// stands.
			Push( engine, "5", "+", "=", "sqrt", "CE", "MR" );
			Assert.True( engine.HasErrorOccurred );
			Assert.Equal( message, engine.DisplayString );

			Push( engine, "C" );
			Assert.False( engine.HasErrorOccurred );
			Assert.Equal( "0.", engine.DisplayString );
			Push( engine, "MR", "+", "1", "=" );
			Assert.Equal( 8m, engine.DisplayValue );
		}

		[Fact]
		public void FailureHandlerRenamesTheErrorOrCancelsIt()
		{
			CalculatorEngine engine = new CalculatorEngine();
			OnDefaultCalculationFailEventArgs seen = null;
			// The handler receives the operator and both operands, the latest operand first, and
			// can replace the error text.
			engine.DefaultCalculationFail += ( s, e ) => { seen = e; e.ErrMsg = "Oops"; };
			Push( engine, "6", "/", "0", "=" );
			Assert.Equal( "/", seen.Operation );
			Assert.Equal( new[] { "0", "6" }, seen.Values );
			Assert.Equal( "Oops", engine.DisplayString );

			engine = new CalculatorEngine();
			// Cancelling the failure leaves no error and keeps the division pending.
			engine.DefaultCalculationFail += ( s, e ) => e.Cancel = true;
			Push( engine, "6", "/", "0", "=" );
			Assert.False( engine.HasErrorOccurred );
			Push( engine, "3", "=" );
			Assert.Equal( 2m, engine.DisplayValue );	// the failed step stays pending: 6 / 03
		}

		[Theory]
		[InlineData( "0", "1/x" )]
		[InlineData( "9", "+/-", "sqrt" )]
		[InlineData( "." )]		// DisplayValue can't read a lone point
		[InlineData( ".", "M+" )]
		public void ImmediateStepsAndValuesThatFailPutTheEngineInError( params string[] keys )
		{
			// Each case either fails in the immediate step, 1/x of 0 or sqrt of -9, or fails when
			// a lone point is converted, and all of them report the same message.
			CalculatorEngine engine = Push( new CalculatorEngine(), keys );
			decimal value = engine.DisplayValue;
			Assert.True( engine.HasErrorOccurred );
			Assert.Equal( "Unable to convert value to decimal", engine.DisplayString );
		}

		[Fact]
		public void InvalidEntriesAreDropped()
		{
			CalculatorEngine engine = Push( new CalculatorEngine(), "+", "0", "0", "1", ".", "5", ".", "x", "2" );
			Assert.Equal( "1.52", engine.DisplayString );	// no operator on an empty stack, no leading 0, one point, no letter
			Push( engine, "+", "*", "2", "=" );
			Assert.Equal( 3.04m, engine.DisplayValue );		// an operator right after another replaces it
			Push( engine, "C", "1", "2", ".", "Backspace" );
			Assert.Equal( "1.", engine.DisplayString );		// a trailing point goes with its digit
		}

		[Fact]
		public void FractionsCalculateUnderACommaDecimalCulture()
		{
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo( "de-DE" );
			try
			{
				// The point key still gives 2.5 even though de-DE writes decimals with a comma.
				CalculatorEngine engine = Push( new CalculatorEngine(), "2", ".", "5", "+", "1", "=" );
				Assert.Equal( 3.5m, engine.DisplayValue );
				Push( engine, "/", "4", "=", "*", "2", "=" );
				Assert.Equal( 1.75m, engine.DisplayValue );		// the fractional result takes part in the next step
				Push( engine, "MS", "M+", "C", "MR" );
				Assert.Equal( 3.5m, engine.DisplayValue );
				// sqrt of 6.25 is 2.5, and adding 1 gives 3.5.
				Push( engine, "C", "6", ".", "2", "5", "sqrt", "+", "1", "=" );
				Assert.Equal( 3.5m, engine.DisplayValue );

				decimal previous = 0;
				// The handler reads the pending left operand 3.5 and replaces the right operand 9
				// with 0.5, so the result is 4 instead of 12.5.
				engine.BeforeCalculatePending += ( s, e ) => { previous = e.PreviousValueDecimal; e.CurrentValueDecimal = 0.5m; };
				Push( engine, "+", "9", "=" );
				Assert.Equal( 3.5m, previous );
				Assert.Equal( 4m, engine.DisplayValue );		// a handler reads and writes the operands as numbers
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void DisplayGroupsTheIntegerDigits()
		{
			// Auto-detection is turned off so the explicit comma and space are used whatever the
			// thread culture.
			CalculatorEngine engine = new CalculatorEngine { AutoDetectGroupSymbol = false, AutoDetectDecimalSymbol = false, DecimalSymbol = ",", GroupSymbol = " " };
			Push( engine, "1", "2", "3", "4", "5", "6", "7", ".", "5" );
			Assert.Equal( "1 234 567,5", engine.DisplayString );
			// +/- on an entry with no fraction keeps the trailing decimal symbol, and a lone
			// leading point gets a 0 in front.
			Push( engine, "C", "1", "2", "3", "4", "5", "6", "+/-" );
			Assert.Equal( "-123 456,", engine.DisplayString );
			Push( engine, "C", ".", "5" );
			Assert.Equal( "0,5", engine.DisplayString );
		}
	}
}
