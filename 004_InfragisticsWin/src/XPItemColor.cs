using System;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// The colors of the Office XP look for toolbar buttons and menus, mixed from the current
	/// system colors so that they follow the color scheme.
	/// </summary>
	public sealed class XPItemColor
	{
		private XPItemColor()
		{
		}

		/// <summary>
		/// Border of a highlighted button or menu item.
		/// </summary>
		public static Color HighlightBorder
		{
			get { return SystemColors.Highlight; }
		}

		/// <summary>
		/// Back color of a button or menu item under the mouse.
		/// </summary>
		public static Color HighlightMouseOver
		{
			get { return Mix( SystemColors.Highlight, SystemColors.Window, 30 ); }
		}

		/// <summary>
		/// Back color of a button pressed under the mouse.
		/// </summary>
		public static Color HighlightMouseDown
		{
			get { return Mix( SystemColors.Highlight, SystemColors.Window, 50 ); }
		}

		/// <summary>
		/// Back color of a checked state button.
		/// </summary>
		public static Color HighlightStateToolPressed
		{
			get { return Mix( SystemColors.Highlight, SystemColors.Window, 20 ); }
		}

		/// <summary>
		/// Back color of a menu that is dropped down.
		/// </summary>
		public static Color MenuDroppedBackColor
		{
			get { return Mix( SystemColors.Control, SystemColors.Window, 20 ); }
		}

		/// <summary>
		/// Border of a menu that is dropped down.
		/// </summary>
		public static Color MenuDroppedBorder
		{
			get { return SystemColors.ControlDark; }
		}

		/// <summary>
		/// Back color of the image column of a menu.
		/// </summary>
		public static Color MenuIconArea
		{
			get { return Mix( SystemColors.Control, SystemColors.Window, 70 ); }
		}

		/// <summary>
		/// Back color of the image column of a menu that shows all its items.
		/// </summary>
		public static Color MenuIconAreaExpanded
		{
			get { return Mix( SystemColors.Control, SystemColors.Window, 85 ); }
		}

		/// <summary>
		/// Mixes percent parts of color with the rest of baseColor.
		/// </summary>
		private static Color Mix( Color color, Color baseColor, int percent )
		{
			return Color.FromArgb(
				( color.R * percent + baseColor.R * ( 100 - percent ) ) / 100,
				( color.G * percent + baseColor.G * ( 100 - percent ) ) / 100,
				( color.B * percent + baseColor.B * ( 100 - percent ) ) / 100 );
		}
	}
}
