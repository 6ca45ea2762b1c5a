using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// concrete selection strategy class providing extended
	/// selection behavior, including the ability of multi-
	/// selection and support for auto-drag operations
	/// </summary>
	public class SelectionStrategyExtendedAutoDrag : SelectionStrategyExtended
	{
		/// <summary>
		/// creates and initializes the strategy
		/// </summary>
		/// <param name="selectionManager"></param>
        public SelectionStrategyExtendedAutoDrag( ISelectionManager selectionManager ) : base (selectionManager)
		{}

		#region OnMouseMessage
        /// <summary>
        /// produces behavior when mouse goes down
        /// </summary>
        /// <param name="item"></param>
        /// <param name="msginfo"></param>
        /// <returns></returns>
		public override bool OnMouseDown( ISelectableItem item, ref MouseMessageInfo msginfo )
		{
			// Every press goes through the forced-drag path, so clicking an unselected item waits
			// to drag instead of selecting at once.
			return base.OnMouseDown( item, ref msginfo, true );
		}
		#endregion OnMouseMessage
	}
}
