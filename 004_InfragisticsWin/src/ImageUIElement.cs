using System;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// An element that draws an image it holds.
	/// </summary>
	public class ImageUIElement : ImageUIElementBase
	{
		private Image image;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.None;

		/// <summary>
		/// Creates an element under parent that draws image.
		/// </summary>
		public ImageUIElement( UIElement parent, Image image ) : base( parent )
		{
			this.image = image;
		}

		/// <summary>
		/// Gets or sets the image drawn by the element.
		/// </summary>
		public override Image Image
		{
			get { return this.image; }
			set
			{
				if ( this.image == value )
					return;

				this.image = value;

				if ( !this.IsDrawing )
					this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the border drawn around the image (the toolbars' menus set it to show a checked item).
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set { this.borderStyle = value; }
		}
	}
}
