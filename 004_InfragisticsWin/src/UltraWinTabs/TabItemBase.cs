using System;
using System.ComponentModel;
using System.Drawing;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// A tab of a <see cref="TabInfo"/>: its text, whether it is visible and enabled, and the sizes the
	/// tab info measures for it.
	/// </summary>
	public class TabItemBase : KeyedSubObjectBase
	{
		#region Member Variables

		private string text = string.Empty;
		private bool visible = true;
		private bool enabled = true;
		private int tabWidth = TabSettings.TabWidthDefault;
		private bool isHotTrackItem = false;

		private Size textSize = Size.Empty;
		private Size imageSize = Size.Empty;
		private Size totalSize = Size.Empty;
		private Size originalDisplaySize = Size.Empty;
		private Size displaySize = Size.Empty;

		#endregion Member Variables

		#region Properties

		/// <summary>
		/// Returns or sets the text of the tab.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		public string Text
		{
			get { return this.text; }
			set
			{
				if ( null == value )
					value = string.Empty;

				if ( this.text == value )
					return;

				this.text = value;
				this.NotifyPropChange( TabPropertyIds.Text );
			}
		}

		/// <summary>
		/// Returns or sets whether the tab is displayed.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if ( this.visible == value )
					return;

				this.visible = value;
				this.NotifyPropChange( TabPropertyIds.Visible );
			}
		}

		/// <summary>
		/// Returns or sets whether the tab can be selected.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				if ( this.enabled == value )
					return;

				this.enabled = value;
				this.NotifyPropChange( TabPropertyIds.Enabled );
			}
		}

		/// <summary>
		/// Returns or sets the width of the tab when the tabs have a fixed size; -1 uses the width of the settings.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(TabSettings.TabWidthDefault)]
		public int TabWidth
		{
			get { return this.tabWidth; }
			set
			{
				if ( this.tabWidth == value )
					return;

				this.tabWidth = value;
				this.NotifyPropChange( TabPropertyIds.TabWidth );
			}
		}

		/// <summary>
		/// Returns the <see cref="TabInfo"/> whose collection holds the tab.
		/// </summary>
		[Browsable(false)]
		public TabInfo TabInfo
		{
			get
			{
				TabItemsCollection tabs = this.PrimaryCollection as TabItemsCollection;

				return null != tabs ? tabs.TabInfo : null;
			}
		}

		/// <summary>
		/// Returns whether the tab is the selected tab of its <see cref="TabInfo"/>.
		/// </summary>
		[Browsable(false)]
		public bool IsSelected
		{
			get
			{
				TabInfo info = this.TabInfo;

				return null != info && info.SelectedTab == this;
			}
		}

		/// <summary>
		/// Returns or sets whether the mouse is over the tab.
		/// </summary>
		[Browsable(false)]
		public bool IsHotTrackItem
		{
			get { return this.isHotTrackItem; }
			set
			{
				if ( this.isHotTrackItem == value )
					return;

				this.isHotTrackItem = value;
				this.NotifyPropChange( TabPropertyIds.HotTracking );
			}
		}

		#endregion Properties

		#region Sizes

		// The sizes are measured and resolved by the TabInfo.

		internal Size TextSize
		{
			get { return this.textSize; }
			set { this.textSize = value; }
		}

		internal Size ImageSize
		{
			get { return this.imageSize; }
			set { this.imageSize = value; }
		}

		internal Size TotalSize
		{
			get { return this.totalSize; }
			set { this.totalSize = value; }
		}

		internal Size OriginalDisplaySize
		{
			get { return this.originalDisplaySize; }
			set { this.originalDisplaySize = value; }
		}

		/// <summary>
		/// Returns the size at which the tab is displayed.
		/// </summary>
		[Browsable(false)]
		public Size DisplaySize
		{
			get { return this.displaySize; }
			internal set { this.displaySize = value; }
		}

		#endregion Sizes

		#region ResolveAppearance

		/// <summary>
		/// Resolves the appearance of the tab in the specified state from the settings of its <see cref="TabInfo"/>:
		/// the selected and hot track appearances first, then the tab appearance.
		/// </summary>
		public virtual void ResolveAppearance( TabState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			TabInfo info = this.TabInfo;

			if ( null == info )
				return;

			TabSettings settings = info.Settings;

			if ( ( state & TabState.Selected ) == TabState.Selected && settings.HasSelectedTabAppearance )
				AppearanceData.MergeAppearance( ref appearance, settings.SelectedTabAppearance.Data, ref requestedProps );

			if ( ( state & TabState.Hot ) == TabState.Hot && settings.HotTracking && settings.HasHotTrackTabAppearance )
				AppearanceData.MergeAppearance( ref appearance, settings.HotTrackTabAppearance.Data, ref requestedProps );

			if ( settings.HasTabAppearance )
				AppearanceData.MergeAppearance( ref appearance, settings.TabAppearance.Data, ref requestedProps );
		}

		#endregion ResolveAppearance
	}
}
