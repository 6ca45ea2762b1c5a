using System;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	#region QuickCustomizeToolUIElement Class

	/// <summary>
	/// The button at the end of a toolbar that drops down the toolbar's quick customize menu. It shows the menu
	/// image of the manager and otherwise behaves as any popup tool element.
	/// </summary>
	public class QuickCustomizeToolUIElement : PopupToolUIElement
	{
		internal QuickCustomizeToolUIElement( UIElement parent, UltraToolbar toolbar ) : base( parent, toolbar.QuickCustomizeTool )
		{
		}

		/// <summary>
		/// Binds the element to the quick customize tool of another toolbar.
		/// </summary>
		internal void SetToolbar( UltraToolbar toolbar )
		{
			this.SetTool( toolbar.QuickCustomizeTool );
		}

		/// <summary>
		/// Places the menu image in the middle of the element.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			Image image = this.ToolbarsManager.GetMenuImage( true, this.Tool.EnabledResolved );

			if ( null == image )
				return;

			ImageUIElement imageElement = (ImageUIElement)UIElement.ExtractExistingElement( oldElements, typeof( ImageUIElement ), true );

			if ( null == imageElement )
				imageElement = new ImageUIElement( this, image );
			else
				imageElement.Image = image;

			Rectangle rect = this.RectInsideBorders;
			imageElement.Rect = new Rectangle( rect.X + ( rect.Width - image.Width ) / 2, rect.Y + ( rect.Height - image.Height ) / 2, image.Width, image.Height );

			this.ChildElements.Add( imageElement );
		}
	}

	#endregion // QuickCustomizeToolUIElement Class
}
