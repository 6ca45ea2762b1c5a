using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// The row of a tab group that shows its tabs, from the first displayed tab on, as far as they fit.
	/// </summary>
	public class TabRowUIElement : UIElement
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent of the element</param>
		public TabRowUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// Context downcast.
		/// </summary>
		public TabInfo TabInfo
		{
			get { return this.GetContext( typeof( TabInfo ), true ) as TabInfo; }
		}

		/// <summary>
		/// Positions one <see cref="TabItemUIElement"/> for each visible tab that fits, each at its
		/// display size, with the inter-tab spacing between them.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			TabInfo tabInfo = this.TabInfo;

			if ( null == tabInfo )
				return;

			int firstIndex = tabInfo.FirstDisplayedTabIndex;

			if ( firstIndex < 0 )
				return;

			Rectangle rect = this.RectInsideBorders;
			bool vertical = tabInfo.Settings.IsVerticalTab;
			int spacing = tabInfo.Settings.InterTabSpacingResolved;
			int position = ( vertical ? rect.Top : rect.Left ) + tabInfo.SpaceBeforeTabs;
			int end = vertical ? rect.Bottom : rect.Right;

			for ( int i = firstIndex; i < tabInfo.Tabs.Count; i++ )
			{
				TabItemBase tab = tabInfo.Tabs[ i ];

				if ( !tab.Visible )
					continue;

				int extent = vertical ? tab.DisplaySize.Height : tab.DisplaySize.Width;

				// The first displayed tab is always shown, even when it is cut off.
				if ( position + extent > end && this.ChildElements.Count > 0 )
					break;

				TabItemUIElement tabElement = TabRowUIElement.ExtractTabElement( oldElements, tab );

				if ( null == tabElement )
					tabElement = new TabItemUIElement( this, tab );

				if ( vertical )
					tabElement.Rect = new Rectangle( rect.Left, position, rect.Width, extent );
				else
					tabElement.Rect = new Rectangle( position, rect.Top, extent, rect.Height );

				this.ChildElements.Add( tabElement );

				position += extent + spacing;
			}
		}

		private static TabItemUIElement ExtractTabElement( UIElementsCollection elements, TabItemBase tab )
		{
			if ( null == elements )
				return null;

			for ( int i = 0; i < elements.Count; i++ )
			{
				TabItemUIElement tabElement = elements[ i ] as TabItemUIElement;

				if ( null != tabElement && tabElement.Tab == tab )
				{
					elements[ i ] = null;
					return tabElement;
				}
			}

			return null;
		}
	}

	/// <summary>
	/// The element of one tab: it draws the tab through its <see cref="TabInfo"/> and passes the mouse on to it,
	/// so that a click selects the tab.
	/// </summary>
	public class TabItemUIElement : UIElement
	{
		private TextUIElement textElement = null;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent of the element</param>
		/// <param name="tab">The tab the element shows</param>
		public TabItemUIElement( UIElement parent, TabItemBase tab ) : base( parent )
		{
			this.PrimaryContext = tab;
		}

		/// <summary>
		/// Returns the tab the element shows.
		/// </summary>
		public TabItemBase Tab
		{
			get { return this.PrimaryContext as TabItemBase; }
		}

		/// <summary>
		/// Context downcast.
		/// </summary>
		public TabInfo TabInfo
		{
			get { return this.GetContext( typeof( TabInfo ), true ) as TabInfo; }
		}

		/// <summary>
		/// A disabled tab is drawn disabled and cannot be clicked.
		/// </summary>
		public override bool Enabled
		{
			get { return base.Enabled && null != this.Tab && this.Tab.Enabled; }
			set { base.Enabled = value; }
		}

		public override Border3DSide BorderSides
		{
			get
			{
				TabInfo tabInfo = this.TabInfo;

				return null != tabInfo ? tabInfo.GetBorderSides( this.Tab ) : base.BorderSides;
			}
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		/// <summary>
		/// The border widths the tab info measured the tab with.
		/// </summary>
		public override UIElementBorderWidths GetBorderWidths( UIElementBorderStyle style, Border3DSide sides )
		{
			TabInfo tabInfo = this.TabInfo;
			UIElementBorderWidths borderWidths = new UIElementBorderWidths();

			if ( null != tabInfo && tabInfo.GetBorderWidths( this.Tab, ref borderWidths ) )
				return borderWidths;

			return base.GetBorderWidths( style, sides );
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			TabItemBase tab = this.Tab;

			if ( null == tab )
				return;

			TabState state = tab.IsHotTrackItem ? TabState.Hot : TabState.Normal;

			if ( tab.IsSelected )
				state |= TabState.Selected;

			tab.ResolveAppearance( state, ref appearance, ref requestedProps );
		}

		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			TabInfo tabInfo = this.TabInfo;

			if ( null != tabInfo && tabInfo.DrawTabBorders( this.Tab, ref drawParams ) )
				return;

			base.DrawBorders( ref drawParams );
		}

		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();

			TabItemBase tab = this.Tab;

			if ( null == tab )
				return;

			if ( null == this.textElement )
				this.textElement = new TextUIElement( this, tab.Text );
			else
				this.textElement.Text = tab.Text;

			this.textElement.Rect = this.RectInsideBorders;
			this.ChildElements.Add( this.textElement );
		}

		protected internal override void OnMouseEnter()
		{
			TabInfo tabInfo = this.TabInfo;

			if ( null != tabInfo )
				tabInfo.MouseEnterTab( this.Tab );

			base.OnMouseEnter();
		}

		protected internal override void OnMouseLeave()
		{
			TabInfo tabInfo = this.TabInfo;

			if ( null != tabInfo )
				tabInfo.MouseLeaveTab( this.Tab );

			base.OnMouseLeave();
		}

		/// <summary>
		/// The tab info may handle the mouse down itself; otherwise a left button press selects the tab.
		/// </summary>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			TabInfo tabInfo = this.TabInfo;
			TabItemBase tab = this.Tab;

			if ( null == tabInfo || null == tab )
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			if ( !tabInfo.MouseDownTab( this, tab, e ) && e.Button == MouseButtons.Left && this.Enabled )
				tabInfo.TabClick( tab );

			tabInfo.AfterMouseDownTab( this, tab, e );

			return true;
		}

		protected internal override void OnClick()
		{
			TabInfo tabInfo = this.TabInfo;

			if ( null != tabInfo )
				tabInfo.ClickTab( this, this.Tab );
		}
	}
}
