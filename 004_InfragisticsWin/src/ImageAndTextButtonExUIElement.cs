using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Infragistics.Win
{
	#region ImageAndTextButtonExUIElement
	/// <summary>
	/// A class that provides an element which provides the functionality of an image and text button
	/// with an additional ImageAndTextElement child element.
	/// </summary>
	public class ImageAndTextButtonExUIElement : ButtonUIElementBase
	{
		#region Private Members

		private ImageAndTextUIElementEx imageAndTextElement = null;
		private UIElementButtonStyle style = UIElementButtonStyle.Default;

		#endregion // Private Members

		#region Constructor
		/// <summary>
		/// Initializes a new ImageAndTextButtonExUIElement
		/// </summary>
		/// <param name="parent"></param>
		public ImageAndTextButtonExUIElement( UIElement parent ) : base( parent )
		{
		}
		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns an instance of the ImageAndTextElement
		/// </summary>
		public ImageAndTextUIElementEx ImageAndTextElement
		{
			get
			{
				// create a new element the first time if we don't already have one
				//
				if ( this.imageAndTextElement == null ||
						this.imageAndTextElement.Disposed == true )
					this.imageAndTextElement = new ImageAndTextUIElementEx( this );

				// return the local member
				//
				return this.imageAndTextElement;
			}
		}

		/// <summary>
		/// Gets/sets the UIElementButtonStyle enum value used to configure the button's border style.		
		/// </summary>
		public UIElementButtonStyle Style
		{
			get
			{
				// Default defers to the base button style; any other value overrides it.
				if ( this.style == UIElementButtonStyle.Default )
					return base.ButtonStyle;
				else
					return this.style;
			}
			
			set
			{
				if ( this.style == value )
					return;
					
				this.style = value;
				
				// Children are marked dirty only when not drawing, so a style change in the middle
				// of a paint does not rebuild them.
				if ( this.IsDrawing == false )
					this.DirtyChildElements();
			}
		}

		/// <summary>
		/// Returns the resolved button style.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				return this.Style;
			}
		}

		#endregion // Properties

		#region Base Class Overrides
		/// <summary>
		/// Positions child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// reset the child element cache
			this.childElementsCollection = null;			

			// Position the image and text element
			//
			// position the image element within the buttons rect inside of the borders
			this.ImageAndTextElement.Rect = this.RectInsideButtonBorders;
			// The child collection is reset above, so the single image-and-text element is
			// re-added on every positioning pass.
			this.ChildElements.Add( this.ImageAndTextElement );
		}
		#endregion // Base Class Overrides
	}
	#endregion // ImageAndTextButtonExUIElement
}
