using System;

namespace Infragistics.Win.UltraWinToolbars
{
	internal enum MenuPart
	{
		Header = 0,
		Body = 1,
		Footer = 2,
		Border = 3,
		Shadow = 4,

		// The field of a tool whose text the customize dialog is changing.
		None = 5,
		Caption = 6,
		Category = 7,
		Key = 8,
		Shortcut = 9
	}

	internal enum ItemState
	{
		Normal = 0,
		Hot = 1,
		Pressed = 2,

		// The kind of a category in the customize dialog's category lists.
		All = 3,
		Unassigned = 4,
		User = 5
	}

	internal enum ToolAlignment
	{
		Leading = 0,
		Center = 1,
		Trailing = 2,
		Stretch = 3,

		// The side of a tool on which its dropdown opened.
		Bottom = 4,
		VerticalDown = Bottom,
		Top = 5,
		VerticalUp = Top,
		Left = 6,
		HorizontalLeft = Left,
		Right = 7,
		HorizontalRight = Right
	}

	/// <summary>
	/// Flag values are powers of two so they can be combined; for example Visible | Enabled is 3.
	/// </summary>
	[Flags]
	internal enum ToolOptions
	{
		None = 0,
		Visible = 1,
		Enabled = 2,
		Checked = 4,
		Locked = 8,

		// The edges of a tool element that hit tests look at.
		Left = 16,
		Right = 32,
		Top = 64,
		Bottom = 128
	}

	internal enum ToolbarListMode
	{
		None = 0,
		Sorted = 1,
		Grouped = 2
	}
}
