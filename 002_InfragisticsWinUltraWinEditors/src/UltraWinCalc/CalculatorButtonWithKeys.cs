/*
 * Holds a calculator button's text, button type and text color together with a primary and a
 * secondary keyboard key, and the constructor sets all five fields in one call.
 */
#region Using directives

using System.Drawing;
using System.Windows.Forms;

#endregion //Using directives

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	#region struct CalculatorButtonWithKeys
	
	/// <summary>
	/// As a struct, assigning it copies all five fields, so changing a copy leaves the original
	/// unchanged.
	/// </summary>
	internal struct CalculatorButtonWithKeys
	{

		public Keys		keyCode;
		public Keys		secondaryKeyCode;
		public string	text;
		public CalculatorButtonType type;
		public Color foreColor;

		public CalculatorButtonWithKeys(Keys keyCode, Keys secondaryKeyCode, string text, CalculatorButtonType type, Color foreColor)
		{
			this.keyCode				= keyCode;
			this.secondaryKeyCode = secondaryKeyCode;
			this.text					= text;
			this.type					= type;
			this.foreColor = foreColor;
		}
	}
	
	#endregion struct CalculatorButtonWithKeys

}
