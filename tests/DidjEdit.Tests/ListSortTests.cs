/*
 * Checks the two list comparers on column 1: the numeric one puts "9" before "10" and ties equal
 * values, while the text one puts "9" after "10".
 */
using System;
using System.Windows.Forms;
using DidjEdit;
using Xunit;

namespace DidjEdit.Tests
{
	public class ListSortTests
	{
		static ListViewItem Item(string name, string bpm) => new ListViewItem(new[] { name, bpm });

		[Fact]
		public void NumericColumnSortsByValueNotText()
		{
			var cmp = new ListViewItemComparerInt(1);
			Assert.True(cmp.Compare(Item("a", "9"), Item("b", "10")) < 0);
			Assert.Equal(0, cmp.Compare(Item("a", "7"), Item("b", "7")));
			Assert.True(new ListViewItemComparerString(1).Compare(Item("a", "9"), Item("b", "10")) > 0);
		}

		[Fact]
		public void NumericColumnRefusesText()
		{
			// Column 0 holds names, which the numeric comparer refuses with FormatException.
			Assert.Throws<FormatException>(() => new ListViewItemComparerInt(0).Compare(Item("x", "1"), Item("y", "2")));
		}
	}
}
