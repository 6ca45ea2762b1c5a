namespace Infragistics.Win
{
	public partial class ImageAndTextButtonUIElement
	{
		/// <summary>
		/// Creates a push or toggle button under parent that shows its own image and text.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="buttonType">Whether the button pushes or toggles.</param>
		public ImageAndTextButtonUIElement( UIElement parent, UIElementButtonType buttonType ) : base( parent, buttonType )
		{
		}
	}
}
