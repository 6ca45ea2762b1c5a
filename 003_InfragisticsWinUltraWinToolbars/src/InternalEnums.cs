using System;

namespace Infragistics.Win.UltraWinToolbars
{
	internal enum MenuPart
	{
		Header = 0,
		Body = 1,
		Footer = 2,
		Border = 3,
		Shadow = 4
	}

	internal enum ItemState
	{
		Normal = 0,
		Hot = 1,
		Pressed = 2
	}

	internal enum ToolAlignment
	{
		Leading = 0,
		Center = 1,
		Trailing = 2,
		Stretch = 3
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
		Locked = 8
	}

	internal enum ToolbarListMode
	{
		None = 0,
		Sorted = 1,
		Grouped = 2
	}
}
