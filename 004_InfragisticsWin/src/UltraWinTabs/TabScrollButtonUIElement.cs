using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// The two scroll arrows of a tab group in one capsule; they scroll the displayed tabs through
	/// <see cref="TabInfo.CanSpin"/> and <see cref="TabInfo.Spin"/>.
	/// </summary>
	public class TabScrollButtonUIElement : SpinButtonUIElement
	{
		private TabButtonSeparatorUIElement separator = null;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="orientation">Vertical for vertical tabs, so the arrows point up and down.</param>
		/// <param name="parent">Parent of the element</param>
		public TabScrollButtonUIElement( Orientation orientation, UIElement parent ) : base( orientation, parent, 50, 250 )
		{
		}

		/// <summary>
		/// Sets the orientation of the arrows again.
		/// </summary>
		public void SetContext( Orientation orientation )
		{
			this.Orientation = orientation;
		}

		/// <summary>
		/// Context downcast.
		/// </summary>
		public TabInfo TabInfo
		{
			get { return this.GetContext( typeof( TabInfo ), true ) as TabInfo; }
		}

		protected override bool CanSpin( ScrollButton direction )
		{
			TabInfo tab = this.TabInfo;

			return null != tab && tab.CanSpin( direction );
		}

		protected override void SpinButtonClick( ScrollButton direction )
		{
			TabInfo tab = this.TabInfo;

			if ( null != tab && tab.CanSpin( direction ) )
				tab.Spin( direction );
		}

		protected internal override UIElementButtonStyle ButtonStyle
		{
			get
			{
				TabInfo tab = this.TabInfo;

				return null != tab ? tab.Settings.ButtonStyleResolved : base.ButtonStyle;
			}
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			TabInfo tab = this.TabInfo;

			if ( null != tab )
				tab.ResolveScrollButtonAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Lays out the arrows, with a separator line between them when the settings show button separators.
		/// </summary>
		protected override void PositionChildElements()
		{
			base.PositionChildElements();

			TabInfo tab = this.TabInfo;

			if ( null == tab || !tab.Settings.ShowButtonSeparators )
				return;

			if ( null == this.separator )
				this.separator = new TabButtonSeparatorUIElement( this );

			Rectangle rect = this.RectInsideBorders;
			bool vertical = this.Orientation == Orientation.Vertical;

			// A horizontal capsule has its arrows side by side, so the line between them is vertical.
			this.separator.Vertical = !vertical;

			if ( vertical )
				this.separator.Rect = new Rectangle( rect.Left, rect.Top + rect.Height / 2 - 1, rect.Width, 2 );
			else
				this.separator.Rect = new Rectangle( rect.Left + rect.Width / 2 - 1, rect.Top, 2, rect.Height );

			this.ChildElements.Add( this.separator );
		}
	}
}
