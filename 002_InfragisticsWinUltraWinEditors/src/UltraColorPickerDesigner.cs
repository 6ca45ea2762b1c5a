/*
 * Gives the UltraColorPicker design-time sizing that keeps its height fixed: when the designed
 * control is an UltraColorPicker, the top and bottom sizing handles are removed; for any other
 * control the base rules are returned unchanged.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Designer for the UltraColorPicker control.
	/// </summary>
	public class UltraColorPickerDesigner : UltraControlDesigner
	{			
		#region SelectionRules Property

		/// <summary>
		/// Overridden. Returns the selection rules.
		/// </summary>
		public override SelectionRules SelectionRules
		{
			get
			{
				UltraColorPicker picker = this.Control as UltraColorPicker;

				// Removing both flags leaves only width sizing and any other base rules, such as
				// moving, in place.
				if ( null != picker )
					return base.SelectionRules & ~SelectionRules.TopSizeable & ~SelectionRules.BottomSizeable;

				return base.SelectionRules;
			}
		}

		#endregion // SelectionRules Property
	}
}
