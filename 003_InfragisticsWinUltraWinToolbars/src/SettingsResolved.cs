namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.ComponentModel;

	using Infragistics.Win;

	#region ToolbarSettingsResolved

	/// <summary>
	/// The settings a toolbar uses: each value of the toolbar's <see cref="UltraToolbar.Settings"/> that is
	/// left at its default is taken from the manager's <see cref="UltraToolbarsManager.ToolbarSettings"/>,
	/// and then from the default of the style.
	/// </summary>
	[ TypeConverter(typeof(ExpandableObjectConverter)) ]
	public class ToolbarSettingsResolved
	{
		private const int DefaultPadding = 1;

		private UltraToolbar toolbar;

		internal ToolbarSettingsResolved( UltraToolbar toolbar )
		{
			this.toolbar = toolbar;
		}

		private ToolbarSettings Settings
		{
			get { return this.toolbar.Settings; }
		}

		private ToolbarSettings ManagerSettings
		{
			get { return null != this.toolbar.ToolbarsManager ? this.toolbar.ToolbarsManager.ToolbarSettings : null; }
		}

		/// <summary>
		/// Returns the own value when it is set, else the manager's, else the default.
		/// </summary>
		internal static bool Resolve( DefaultableBoolean toolbarValue, DefaultableBoolean managerValue, bool defaultValue )
		{
			if ( DefaultableBoolean.Default != toolbarValue )
				return DefaultableBoolean.True == toolbarValue;

			if ( DefaultableBoolean.Default != managerValue )
				return DefaultableBoolean.True == managerValue;

			return defaultValue;
		}

		/// <summary>
		/// Returns the own value when it is set (not negative), else the manager's, else the default.
		/// </summary>
		internal static int Resolve( int toolbarValue, int managerValue, int defaultValue )
		{
			if ( toolbarValue >= 0 )
				return toolbarValue;

			if ( managerValue >= 0 )
				return managerValue;

			return defaultValue;
		}

		private ToolbarStyle Style
		{
			get { return null != this.toolbar.ToolbarsManager ? this.toolbar.ToolbarsManager.Style : ToolbarStyle.OfficeXP; }
		}

		/// <summary>
		/// Returns whether the toolbar may be customized.
		/// </summary>
		public bool AllowCustomizeResolved
		{
			get { return Resolve( this.Settings.AllowCustomize, null != this.ManagerSettings ? this.ManagerSettings.AllowCustomize : DefaultableBoolean.Default, true ); }
		}

		/// <summary>
		/// Returns whether the toolbar may be docked at the top.
		/// </summary>
		public bool AllowDockTopResolved
		{
			get { return Resolve( this.Settings.AllowDockTop, null != this.ManagerSettings ? this.ManagerSettings.AllowDockTop : DefaultableBoolean.Default, true ); }
		}

		/// <summary>
		/// Returns whether the toolbar may be docked at the bottom.
		/// </summary>
		public bool AllowDockBottomResolved
		{
			get { return Resolve( this.Settings.AllowDockBottom, null != this.ManagerSettings ? this.ManagerSettings.AllowDockBottom : DefaultableBoolean.Default, true ); }
		}

		/// <summary>
		/// Returns whether the toolbar may be docked at the left.
		/// </summary>
		public bool AllowDockLeftResolved
		{
			get { return Resolve( this.Settings.AllowDockLeft, null != this.ManagerSettings ? this.ManagerSettings.AllowDockLeft : DefaultableBoolean.Default, true ); }
		}

		/// <summary>
		/// Returns whether the toolbar may be docked at the right.
		/// </summary>
		public bool AllowDockRightResolved
		{
			get { return Resolve( this.Settings.AllowDockRight, null != this.ManagerSettings ? this.ManagerSettings.AllowDockRight : DefaultableBoolean.Default, true ); }
		}

		/// <summary>
		/// Returns whether the toolbar may float.
		/// </summary>
		public bool AllowFloatingResolved
		{
			get { return Resolve( this.Settings.AllowFloating, null != this.ManagerSettings ? this.ManagerSettings.AllowFloating : DefaultableBoolean.Default, true ); }
		}

		/// <summary>
		/// Returns whether the toolbar may be hidden by the user.
		/// </summary>
		public bool AllowHidingResolved
		{
			get { return Resolve( this.Settings.AllowHiding, null != this.ManagerSettings ? this.ManagerSettings.AllowHiding : DefaultableBoolean.Default, true ); }
		}

		/// <summary>
		/// Returns the border style of the docked toolbar.
		/// </summary>
		public UIElementBorderStyle BorderStyleDockedResolved
		{
			get
			{
				if ( UIElementBorderStyle.Default != this.Settings.BorderStyleDocked )
					return this.Settings.BorderStyleDocked;

				if ( null != this.ManagerSettings && UIElementBorderStyle.Default != this.ManagerSettings.BorderStyleDocked )
					return this.ManagerSettings.BorderStyleDocked;

				return ToolbarStyle.Office2000 == this.Style ? UIElementBorderStyle.RaisedSoft : UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// Returns where the captions of the tools are placed.
		/// </summary>
		public TextPlacement CaptionPlacementResolved
		{
			get
			{
				if ( TextPlacement.Left != this.Settings.CaptionPlacement || null == this.ManagerSettings )
					return this.Settings.CaptionPlacement;

				return this.ManagerSettings.CaptionPlacement;
			}
		}

		/// <summary>
		/// Returns whether the docked toolbar fills its whole row; by default only the main menu bar does.
		/// </summary>
		public bool FillEntireRowResolved
		{
			get { return Resolve( this.Settings.FillEntireRow, null != this.ManagerSettings ? this.ManagerSettings.FillEntireRow : DefaultableBoolean.Default, this.toolbar.IsMainMenuBar ); }
		}

		/// <summary>
		/// Returns the style of the grab handle.
		/// </summary>
		public GrabHandleStyle GrabHandleStyleResolved
		{
			get
			{
				if ( GrabHandleStyle.Default != this.Settings.GrabHandleStyle )
					return this.Settings.GrabHandleStyle;

				if ( null != this.ManagerSettings && GrabHandleStyle.Default != this.ManagerSettings.GrabHandleStyle )
					return this.ManagerSettings.GrabHandleStyle;

				return ToolbarStyle.Office2000 == this.Style ? GrabHandleStyle.Office2000 : GrabHandleStyle.OfficeXP;
			}
		}

		/// <summary>
		/// Returns the padding above the tools.
		/// </summary>
		public int PaddingTopResolved
		{
			get { return Resolve( this.Settings.PaddingTop, null != this.ManagerSettings ? this.ManagerSettings.PaddingTop : -1, DefaultPadding ); }
		}

		/// <summary>
		/// Returns the padding below the tools.
		/// </summary>
		public int PaddingBottomResolved
		{
			get { return Resolve( this.Settings.PaddingBottom, null != this.ManagerSettings ? this.ManagerSettings.PaddingBottom : -1, DefaultPadding ); }
		}

		/// <summary>
		/// Returns the padding left of the tools.
		/// </summary>
		public int PaddingLeftResolved
		{
			get { return Resolve( this.Settings.PaddingLeft, null != this.ManagerSettings ? this.ManagerSettings.PaddingLeft : -1, DefaultPadding ); }
		}

		/// <summary>
		/// Returns the padding right of the tools.
		/// </summary>
		public int PaddingRightResolved
		{
			get { return Resolve( this.Settings.PaddingRight, null != this.ManagerSettings ? this.ManagerSettings.PaddingRight : -1, DefaultPadding ); }
		}

		/// <summary>
		/// Returns the space between two tools.
		/// </summary>
		public int ToolSpacingResolved
		{
			get { return Resolve( this.Settings.ToolSpacing, null != this.ManagerSettings ? this.ManagerSettings.ToolSpacing : -1, 0 ); }
		}

		/// <summary>
		/// Returns the display style of the tools; <see cref="ToolDisplayStyle.DefaultForToolType"/> when none is set.
		/// </summary>
		public ToolDisplayStyle ToolDisplayStyleResolved
		{
			get
			{
				if ( ToolDisplayStyle.Default != this.Settings.ToolDisplayStyle )
					return this.Settings.ToolDisplayStyle;

				if ( null != this.ManagerSettings && ToolDisplayStyle.Default != this.ManagerSettings.ToolDisplayStyle )
					return this.ManagerSettings.ToolDisplayStyle;

				return ToolDisplayStyle.DefaultForToolType;
			}
		}
	}

	#endregion ToolbarSettingsResolved

	#region MenuSettingsResolved

	/// <summary>
	/// The settings a menu uses: each value of the menu's <see cref="PopupMenuTool.Settings"/> that is
	/// left at its default is taken from the manager's <see cref="UltraToolbarsManager.MenuSettings"/>,
	/// and then from the default.
	/// </summary>
	[ TypeConverter(typeof(ExpandableObjectConverter)) ]
	public class MenuSettingsResolved
	{
		private const int DefaultSideStripWidth = 24;

		private PopupMenuTool popupMenuTool;

		internal MenuSettingsResolved( PopupMenuTool popupMenuTool )
		{
			this.popupMenuTool = popupMenuTool;
		}

		private MenuSettings Settings
		{
			get { return this.popupMenuTool.Settings; }
		}

		private MenuSettings ManagerSettings
		{
			get { return null != this.popupMenuTool.ToolbarsManager ? this.popupMenuTool.ToolbarsManager.MenuSettings : null; }
		}

		/// <summary>
		/// Returns whether the popup shows its tools as a menu or as a toolbar.
		/// </summary>
		public PopupStyle PopupStyleResolved
		{
			get
			{
				if ( PopupStyle.Default != this.Settings.PopupStyle )
					return this.Settings.PopupStyle;

				if ( null != this.ManagerSettings && PopupStyle.Default != this.ManagerSettings.PopupStyle )
					return this.ManagerSettings.PopupStyle;

				return PopupStyle.Menu;
			}
		}

		/// <summary>
		/// Returns whether the menu shows a side strip.
		/// </summary>
		public bool IsSideStripVisibleResolved
		{
			get { return ToolbarSettingsResolved.Resolve( this.Settings.IsSideStripVisible, null != this.ManagerSettings ? this.ManagerSettings.IsSideStripVisible : DefaultableBoolean.Default, false ); }
		}

		/// <summary>
		/// Returns the width of the side strip.
		/// </summary>
		public int SideStripWidthResolved
		{
			get { return ToolbarSettingsResolved.Resolve( this.Settings.SideStripWidth, null != this.ManagerSettings ? this.ManagerSettings.SideStripWidth : -1, DefaultSideStripWidth ); }
		}

		/// <summary>
		/// Returns the text of the side strip; an empty string when none is set.
		/// </summary>
		public string SideStripTextResolved
		{
			get
			{
				if ( null != this.Settings.SideStripText )
					return this.Settings.SideStripText;

				if ( null != this.ManagerSettings && null != this.ManagerSettings.SideStripText )
					return this.ManagerSettings.SideStripText;

				return string.Empty;
			}
		}

		/// <summary>
		/// Returns the display style of the tools; <see cref="ToolDisplayStyle.DefaultForToolType"/> when none is set.
		/// </summary>
		public ToolDisplayStyle ToolDisplayStyleResolved
		{
			get
			{
				if ( ToolDisplayStyle.Default != this.Settings.ToolDisplayStyle )
					return this.Settings.ToolDisplayStyle;

				if ( null != this.ManagerSettings && ToolDisplayStyle.Default != this.ManagerSettings.ToolDisplayStyle )
					return this.ManagerSettings.ToolDisplayStyle;

				return ToolDisplayStyle.DefaultForToolType;
			}
		}
	}

	#endregion MenuSettingsResolved
}
