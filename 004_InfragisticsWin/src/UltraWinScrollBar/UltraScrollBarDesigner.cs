using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// Scroll bar designer. This class must be marked public so it can be creted publicly through the DesignerAttribute.
	/// </summary>
	public class UltraScrollBarDesigner : UltraControlDesigner
	{	
		/// <summary>
		/// Gets a set of <see cref="System.Windows.Forms.Design.SelectionRules"/> indicating the bahaviors supported by a component.
		/// </summary>
		/// <remarks>
		/// <para><see cref="SelectionRules.LeftSizeable"/> and <see cref="SelectionRules.RightSizeable"/> are not supported if AutoSize is true and <see cref="Orientation"/> is 'Vertical'</para>
		/// <para><see cref="SelectionRules.TopSizeable"/> and <see cref="SelectionRules.BottomSizeable"/> are not supported if AutoSize is true and <see cref="Orientation"/> is 'Horizontal'</para>
		/// </remarks>
		public override SelectionRules SelectionRules
		{
			get
			{
				// The cast yields null if the designer is attached to some other control, in which
				// case the base rules apply unchanged.
				UltraScrollBar scrollbar = this.Control as UltraScrollBar;

				if( scrollbar != null && scrollbar.AutoSize )
				{
					// With AutoSize on, a vertical bar sizes its own width, so only top and bottom
					// grips are left to the designer.
					if ( scrollbar.Orientation == Orientation.Vertical )
						return base.SelectionRules & ~SelectionRules.LeftSizeable & ~SelectionRules.RightSizeable;

					// A horizontal bar sizes its own height, so only left and right grips stay.
					return base.SelectionRules & ~SelectionRules.TopSizeable & ~SelectionRules.BottomSizeable;
				}
			

				return base.SelectionRules;
			}
		}
	}
}
