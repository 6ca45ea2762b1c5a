using System;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Enum used to specify how one or both supported images and text are displayed.
	/// </summary>
	/// <seealso cref="ToolBase.DisplayStyle"/>
	public enum ToolDisplayStyle
	{



		/// <summary>The <see cref="ToolBase.DisplayStyle"/> is derived from the parent object's DisplayStyle. </summary>
		Default,



		/// <summary>The <see cref="ToolBase.DisplayStyle"/> is determined by the ultraToolbarsManager</summary>
		DefaultForToolType,



		/// <summary>Text only is displayed on the Controls which are Always placed on the toolbars. If the control appears on a menu the image will be displayed with the text.</summary>
		TextOnlyAlways,



		/// <summary>Only text is displayed in Menus.  Images are displayed on Toolbar controls if available. </summary>
		TextOnlyInMenus,



		/// <summary>Image and Text is displayed on Controls. </summary>
		ImageAndText,



		/// <summary>Only images are displayed on Toolbar controls, including any contols on Menus that appear directly on Toolbars, but not on the Menus. </summary>
		ImageOnlyOnToolbars
	}
}
