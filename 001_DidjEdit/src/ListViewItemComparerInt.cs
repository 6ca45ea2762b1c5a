/*
 * Orders ListView items by reading the text of one subitem column as a whole number. The column
 * index is fixed when the comparer is built and is zero when none is given.
 */
using System;
using System.Collections;

namespace DidjEdit
{
	/// <summary>
	/// Summary description for ListViewItemComparerInt.
	/// </summary>
	public class ListViewItemComparerInt : IComparer
	{
		private int col;
		public ListViewItemComparerInt()
		{
			col=0;
		}
		public ListViewItemComparerInt(int column)
		{
			col=column;
		}
		public int Compare(object x, object y)
		{
			int returnVal;
			// Convert.ToInt32 throws on text that is not a valid integer, so every item must hold
			// a number in this column.
			int intX = Convert.ToInt32(((System.Windows.Forms.ListViewItem)x).SubItems[col].Text);
			int intY = Convert.ToInt32(((System.Windows.Forms.ListViewItem)y).SubItems[col].Text);
			
			if(intX < intY)
				returnVal = -1;
			else if(intX > intY)
				returnVal = 1;
			else if(intX == intY)
				returnVal = 0;
			else
				returnVal = 0;
			return returnVal;
		}
	}
}
