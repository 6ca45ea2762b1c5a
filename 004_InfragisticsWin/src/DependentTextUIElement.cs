using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// An element whose text and text settings, borders, cursor and appearance come from an
	/// <see cref="IUIElementTextProvider"/>.
	/// </summary>
	public class DependentTextUIElement : TextUIElementBase
	{
		private IUIElementTextProvider provider;

		/// <summary>
		/// Creates an element under parent that asks provider for what it draws.
		/// </summary>
		public DependentTextUIElement( UIElement parent, IUIElementTextProvider provider ) : base( parent )
		{
			if ( null == provider )
				throw new ArgumentNullException( "provider" );

			this.provider = provider;
		}

		/// <summary>
		/// The provider of the element's text.
		/// </summary>
		public IUIElementTextProvider Provider
		{
			get { return this.provider; }
		}

		/// <summary>
		/// The text comes from the provider and cannot be set on the element.
		/// </summary>
		public override string Text
		{
			get { return this.provider.GetText( this ); }
			set { throw new NotSupportedException(); }
		}

		/// <summary>
		/// Whether the text spans several lines, from the provider.
		/// </summary>
		public override bool MultiLine
		{
			get { return this.provider.IsMultiLine( this ); }
			set { throw new NotSupportedException(); }
		}

		/// <summary>
		/// Whether the text wraps, from the provider.
		/// </summary>
		public override bool WrapText
		{
			get { return this.provider.WrapText( this ); }
			set { throw new NotSupportedException(); }
		}

		/// <summary>
		/// The padding around the text, from the provider.
		/// </summary>
		public override Size Padding
		{
			get
			{
				Size padding = Size.Empty;
				this.provider.GetTextPadding( this, ref padding );
				return padding;
			}
			set { throw new NotSupportedException(); }
		}

		/// <summary>
		/// Whether the text is drawn vertically, from the provider.
		/// </summary>
		public override bool Vertical
		{
			get { return this.provider.IsVertical( this ); }
			set { throw new NotSupportedException(); }
		}

		/// <summary>
		/// How ampersands are shown, from the provider.
		/// </summary>
		public override HotkeyPrefix HotkeyPrefix
		{
			get { return this.provider.HotkeyPrefix( this ); }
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
		/// Lets the provider adjust the rectangle the text is drawn in.
		/// </summary>
		protected override void AdjustTextDisplayRect( ref Rectangle displayRect )
		{
			this.provider.AdjustTextDisplayRect( this, ref displayRect );
		}
	}
}
