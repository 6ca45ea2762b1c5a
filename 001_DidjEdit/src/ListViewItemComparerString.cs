/*
 * Orders ListView items by the text of one subitem column. The column is chosen when the comparer
 * is built and defaults to the first.
 */
using System;
using System.Collections;

namespace DidjEdit
{
	/// <summary>
	/// Summary description for ListViewItemComparerString.
	/// </summary>
	public class ListViewItemComparerString : IComparer
	{
		private int col;
		public ListViewItemComparerString()
		{
			col=0;
		}
		public ListViewItemComparerString(int column)
		{
			col=column;
		}
		public int Compare(object x, object y)
		{
			// String.Compare follows the current culture's rules rather than plain character
			// order.
			return String.Compare(((System.Windows.Forms.ListViewItem)x).SubItems[col].Text,
				((System.Windows.Forms.ListViewItem)y).SubItems[col].Text);
		}
	}
}
