using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// concrete selection strategy class providing single-
	/// selection behavior, including support for drag and
	/// auto-drag operations
	/// </summary>
	public class SelectionStrategySingleAutoDrag : SelectionStrategySingle
	{
		/// <summary>
		/// initializes the class
		/// </summary>
		/// <param name="selectionManager">the selection manager</param>
        public SelectionStrategySingleAutoDrag( ISelectionManager selectionManager ) : base (selectionManager)
		{}

		#region OnMouseMessage
        /// <summary>
        /// processes mouse messages and determines behavior when mouse goes down
        /// </summary>
        /// <param name="item">the item under the mouse curosr</param>
        /// <param name="msginfo">the mouse message info statue of the mouse</param>
        /// <returns></returns>
		public override bool OnMouseDown( ISelectableItem item, ref MouseMessageInfo msginfo )
		{
			// Passing true makes any draggable item go straight to PreDrag, even one that was
			// unselected until this press.
			return base.OnMouseDown( item, ref msginfo, true );
		}
		#endregion OnMouseMessage
	}
}
