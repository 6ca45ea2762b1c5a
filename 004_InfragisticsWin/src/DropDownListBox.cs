using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// List box shown in a property grid drop-down by the type editors: it lists the items and selects the current one.
	/// </summary>
	[ToolboxItem(false)]
	internal class DropDownListBox : ListBox
	{
		private bool wasItemClicked = false;

		/// <summary>
		/// Creates the list with the items, selecting selectedItem when it is one of them.
		/// </summary>
		internal DropDownListBox( object[] items, object selectedItem )
		{
			this.BorderStyle = BorderStyle.None;
			this.IntegralHeight = true;

			if ( null != items )
				this.Items.AddRange( items );

			if ( null != selectedItem )
				this.SelectedItem = selectedItem;
		}

		/// <summary>
		/// Returns true once an item has been clicked with the mouse.
		/// </summary>
		internal bool WasItemClicked
		{
			get { return this.wasItemClicked; }
		}

		/// <summary>
		/// Records a press on an item; the click that follows commits it.
		/// </summary>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			if ( MouseButtons.Left == e.Button && this.IndexFromPoint( e.X, e.Y ) >= 0 )
				this.wasItemClicked = true;

			base.OnMouseDown( e );
		}
	}
}
