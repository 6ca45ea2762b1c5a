using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// Drawing background of the intersection area between vertical and horizontal
	/// scroll bars. 
	/// </summary>
	public class ScrollbarIntersectionUIElement : UIElement
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">The parent element</param>
		public ScrollbarIntersectionUIElement( UIElement parent ) : base ( parent )
		{
		}

		/// <summary>
		/// Overriden. Initilzize appearance.
		/// </summary>
		/// <param name="appearance">Appearance object.</param>
		/// <param name="requestedProps">The requested properties.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Only BackColor is supplied. Clearing its flag stops later resolvers from overriding
			// it, and other flags stay requested.
			if( (requestedProps & AppearancePropFlags.BackColor) != 0 )
			{
				appearance.BackColor = System.Drawing.SystemColors.Control;
				// Subtraction is the same as clearing the bit here, because the check above
				// guarantees the bit is set.
				requestedProps = (AppearancePropFlags)( (long)requestedProps - (long)AppearancePropFlags.BackColor );
			}
		}
	}
}
