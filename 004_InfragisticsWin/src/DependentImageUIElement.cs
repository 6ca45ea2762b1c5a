using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// An element whose image, borders, cursor and appearance come from an
	/// <see cref="IUIElementImageProvider"/>.
	/// </summary>
	public class DependentImageUIElement : ImageUIElementBase
	{
		private IUIElementImageProvider provider;

		/// <summary>
		/// Creates an element under parent that asks provider for what it draws.
		/// </summary>
		public DependentImageUIElement( UIElement parent, IUIElementImageProvider provider ) : base( parent )
		{
			if ( null == provider )
				throw new ArgumentNullException( "provider" );

			this.provider = provider;
		}

		/// <summary>
		/// The provider of the element's image.
		/// </summary>
		public IUIElementImageProvider Provider
		{
			get { return this.provider; }
		}

		/// <summary>
		/// The image comes from the provider and cannot be set on the element.
		/// </summary>
		public override Image Image
		{
			get { return this.provider.GetImage( this ); }
			set { throw new NotSupportedException(); }
		}

		/// <summary>
		/// Returns the provider's border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return this.provider.GetBorderStyle( this ); }
		}

		/// <summary>
		/// Returns the provider's border sides.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get { return this.provider.GetBorderSides( this ); }
		}

		/// <summary>
		/// Returns the provider's cursor, else the inherited one.
		/// </summary>
		public override Cursor Cursor
		{
			get
			{
				Cursor cursor = this.provider.GetCursor( this );
				return cursor != null ? cursor : base.Cursor;
			}
		}

		/// <summary>
		/// Lets the provider resolve the element's appearance.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.provider.InitElementAppearance( this, ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Lets the provider adjust the rectangle the image is drawn in.
		/// </summary>
		protected override void AdjustImageDisplayRect( ref Rectangle displayRect )
		{
			this.provider.AdjustImageDisplayRect( this, ref displayRect );
		}
	}
}
