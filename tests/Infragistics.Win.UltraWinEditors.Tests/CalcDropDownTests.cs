using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors.UltraWinCalc;
using Xunit;

namespace Infragistics.Win.UltraWinEditors.Tests
{
	public class CalcDropDownTests
	{
		/// <summary>A calculator drop-down on a shown form, whose key downs the test types.</summary>
		class TypedCalcDropDown : UltraCalculatorDropDown
		{
			public readonly Form Form = new Form();

			public TypedCalcDropDown()
			{
				this.Form.Controls.Add( this );
				this.Form.Show();
				this.CreateControl();
			}

			public void Press( params Keys[] keys )
			{
				foreach ( Keys key in keys )
					this.OnKeyDown( new KeyEventArgs( key ) );
			}
		}

		[Fact]
		public void CalculatorDropDownGivesTheComputedValueToItsOwner()
		{
			TypedCalcDropDown calc = new TypedCalcDropDown();
			try
			{
				int changed = 0;
				calc.ValueChanged += ( s, e ) => changed++;

				calc.Press( Keys.F4 );
				Assert.True( calc.Editor.IsDroppedDown );
				calc.Press( Keys.D1, Keys.D2, Keys.Add, Keys.NumPad3, Keys.Multiply, Keys.D2, Keys.Enter );

				Assert.False( calc.Editor.IsDroppedDown );
				Assert.Equal( 30m, calc.Value );
				Assert.Equal( 1, changed );
			}
			finally
			{
				calc.Form.Dispose();
			}
		}
	}
}
