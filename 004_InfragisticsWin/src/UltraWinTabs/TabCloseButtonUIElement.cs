namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// This UIElement is used for the close button of a tab group.
	/// </summary>
	public class TabCloseButtonUIElement : ButtonUIElementBase	
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public TabCloseButtonUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// Context downcast.
		/// </summary>
		public TabInfo TabInfo
		{
			get
			{
				// The TabInfo is resolved from this element's context or an ancestor's, so it can
				// be null when no ancestor has one. ButtonStyle then falls back to the base style.
				return this.GetContext( typeof( TabInfo ), true ) as TabInfo;
			}
		}

		/// <summary>
		/// Button style resolved from the tab settings.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				TabInfo tab = this.TabInfo;

				if ( null != tab )
					return tab.Settings.ButtonStyleResolved;

				return base.ButtonStyle;
			}
		}
	}
}
