using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using Microsoft.Win32;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors.UltraWinCalc;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	/// Designer for the Ultra Calculator Drop Down.
	/// </summary>
	public class UltraCalculatorDropDownDesigner : UltraControlDesigner
	{
		#region SelectionRules

		/// <summary>
		/// Gets the selection rules that indicate the movement capabilities of a component.
		/// </summary>
		public override SelectionRules SelectionRules
		{
			get
			{
				// A failed cast yields null, so any other control type keeps the unchanged base
				// rules.
				UltraCalculatorDropDown control = this.Control as UltraCalculatorDropDown;

				// Clearing both vertical sizing flags leaves only the side handles, so the height
				// cannot be changed by dragging in the designer while move and horizontal sizing
				// stay as the base rules allow.
				if (control != null)
					return base.SelectionRules & ~SelectionRules.TopSizeable & ~SelectionRules.BottomSizeable;

				return base.SelectionRules;
			}
		}

		#endregion //SelectionRules
	}
}
