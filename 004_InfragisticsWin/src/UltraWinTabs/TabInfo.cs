using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabs
{	
	/// <summary>
	/// Class that represents the tab info object.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class TabInfo : KeyedSubObjectBase
	{        
		#region Init Code

		private const int DefaultInt = -1;

		private int selectedTabIndex = TabInfo.DefaultInt;

		private int firstDisplayedTabIndex = TabInfo.DefaultInt;

		private TabSettings tabSettings = null;

		private TabItemsCollection tabItems = null;

		private Size availableSize = Size.Empty;

		private System.Windows.Forms.Control associatedControl = null;

		private Font baseFont = null;

		#endregion // Init Code

		#region Constructors

		/// <summary>
		/// Default constructor for the TabInfo class.
		/// </summary>
		public TabInfo()
		{            
		}

		/// <summary>
		/// Constructor for the TabInfo class with a specified key.
		/// </summary>
		/// <param name="key">The key to use for the TabInfo's structural objects.</param>
		public TabInfo(string key) : base(key)
		{            
		}        

		#endregion // Constructors

		#region Properties (Public)

		#region SelectedTab

		/// <summary>
		/// Returns or sets the selected tab.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ]
		public TabItemBase SelectedTab
		{
			get
			{
				int selectedIndex = this.SelectedTabIndex;

				if (selectedIndex == -1)
					return null;

				return this.Tabs[selectedIndex];
			}
			set 
			{ 
				// Assigning the current tab again is a no-op. Null and hidden tabs are rejected,
				// so this setter never clears the selection.
				if (this.SelectedTab == value)
					return;
				
				if (value == null)
					throw new NotSupportedException(SR.GetString("LE_NotSupportedException_152"));

				if (!value.Visible)
					throw new NotSupportedException(SR.GetString("LE_NotSupportedException_153"));

				// An assigned tab that is not in Tabs gives -1. The getter then clamps that to 0.
				int newSelectedIndex = this.Tabs.IndexOf(value);

				this.SelectedTabIndex = newSelectedIndex;
				this.NotifyPropChange( TabPropertyIds.SelectedTab );
			}
		}

		#endregion // SelectedTab

		#region SelectedTabIndex

		/// <summary>
		///  Returns or sets the index of the selected tab.
		/// </summary>
		[ LocalizedDescription("LD_TabInfo_P_SelectedTabIndex") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DefaultValue(TabInfo.DefaultInt) ]
		public int SelectedTabIndex 
		{
			get 
			{
				// The stored index is clamped to the range of the tabs. A count of zero forces -1,
				// and a negative value becomes 0.
				int count = this.Tabs.Count;

				if (count == 0)
					this.selectedTabIndex = -1;
				else if ( this.selectedTabIndex > count - 1 )
					this.selectedTabIndex = count - 1;
				else if (this.selectedTabIndex < 0)
					this.selectedTabIndex = 0;

				// If the clamped slot holds a hidden tab, selection moves to the next enabled
				// visible tab, otherwise to the previous one, otherwise to -1.
				if (this.selectedTabIndex >= 0)
				{
					TabItemBase selectedTab = this.Tabs[this.selectedTabIndex];

					if (selectedTab.Visible)
						return this.selectedTabIndex;

					TabItemBase nextVisibleTab = this.GetNextVisibleTab(selectedTab, true);

					if (nextVisibleTab != null)
						this.selectedTabIndex = this.Tabs.IndexOf(nextVisibleTab);
					else
					{
						// Check to see if there is a previous visible tab
						TabItemBase prevVisibleTab = this.GetPreviousVisibleTab(selectedTab, true);

						if (prevVisibleTab != null)
							this.selectedTabIndex = this.Tabs.IndexOf(prevVisibleTab);	
						else
							this.selectedTabIndex = -1;
					}
				}
		
				return this.selectedTabIndex;
			}
			set 
			{
				if (this.selectedTabIndex == value)
					return;
                	
				// The raw value is stored without clamping. The getter, called through
				// EnsureVisible, corrects it.
				this.selectedTabIndex = value;
				this.EnsureVisible( this.SelectedTab );
				this.NotifyPropChange( TabPropertyIds.SelectedTabIndex );
			}
		}
        
		#endregion // SelectedTabIndex

		#region FirstDisplayedTabIndex

		/// <summary>
		///  Returns or sets the index of the first displayed tab.
		/// </summary>
		[ LocalizedDescription("LD_TabInfo_P_FirstDisplayedTabIndex") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ Browsable(false) ]
		[ DefaultValue(TabInfo.DefaultInt) ]		
		public int FirstDisplayedTabIndex 
		{
			get 
			{
				int count = this.Tabs.Count;

				if (count == 0)
					this.firstDisplayedTabIndex = -1;
				else if ( this.firstDisplayedTabIndex > count - 1 )
					this.firstDisplayedTabIndex = count - 1;
				else if (this.firstDisplayedTabIndex < 0)
					this.firstDisplayedTabIndex = 0;

				// Unlike selection, the fallback here does not require the tab to be enabled. A
				// disabled tab can be the first one shown.
				if (this.firstDisplayedTabIndex >= 0)
				{
					TabItemBase firstDisplayedTab = this.Tabs[this.firstDisplayedTabIndex];

					if (firstDisplayedTab.Visible)
						return this.firstDisplayedTabIndex;

					TabItemBase nextVisibleTab = this.GetNextVisibleTab(firstDisplayedTab, false);

					if (nextVisibleTab != null)
						this.firstDisplayedTabIndex = this.Tabs.IndexOf(nextVisibleTab);
					else
					{
						// Check to see if there is a previous visible tab
						TabItemBase prevVisibleTab = this.GetPreviousVisibleTab(firstDisplayedTab, false);

						if (prevVisibleTab != null)
							this.firstDisplayedTabIndex = this.Tabs.IndexOf(prevVisibleTab);	
						else
							this.firstDisplayedTabIndex = -1;
					}
				}
		
				return this.firstDisplayedTabIndex;
			}
			set 
			{
				if (this.firstDisplayedTabIndex == value)
					return;

				this.firstDisplayedTabIndex = value;

				this.NotifyPropChange( TabPropertyIds.FirstDisplayedTabIndex );
			}
		}

		#endregion // FirstDisplayedTabIndex

		#region FirstDisplayedTab 

		/// <summary>
		///  Returns or sets the first displayed tab.
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ]
		public TabItemBase FirstDisplayedTab
		{
			get
			{
				int displayedTabIndex = this.FirstDisplayedTabIndex; 
				
				if (displayedTabIndex == -1)
					return null;

				TabItemBase firstDisplayedTab = this.Tabs[displayedTabIndex];

				// The index getter has already moved to a visible tab. Visibility is checked again
				// here so a hidden tab is never returned.
				return firstDisplayedTab.Visible ? firstDisplayedTab : null;
			}
			set 
			{
				if (this.FirstDisplayedTab == value)
					return;

				if (value == null)
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_154"));

				if (!value.Visible)
					throw new NotSupportedException(SR.GetString("LE_NotSupportedException_155"));

				// This writes the field directly, so FirstDisplayedTabIndex is bypassed, but it
				// still raises its own change notice.
				this.firstDisplayedTabIndex = this.Tabs.IndexOf(value);
				this.NotifyPropChange( TabPropertyIds.FirstDisplayedTab );
			}
		}

		#endregion // FirstDisplayedTab 

		#region Settings

		/// <summary>
		/// Returns an object that contains the appearance settings for the tabs.
		/// </summary>
		[ LocalizedDescription("LD_TabInfo_P_Settings") ]
		[ LocalizedCategory ("LC_Appearance") ]
		public TabSettings Settings
		{
			get
			{				
				// The settings are created on first access and hooked up so that their changes
				// reach OnSubObjectPropChanged.
				if (this.tabSettings == null)
				{
					this.tabSettings = new TabSettings();
					this.tabSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.tabSettings;
			}
			set
			{
				if (this.tabSettings == value)
					return;

				// The handler is moved from the old settings object to the new one, so a replaced
				// object stops raising layout changes here.
				if (this.tabSettings != null)
					this.tabSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.tabSettings = value;

				if (this.tabSettings != null)
					this.tabSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				this.NotifyPropChange( TabPropertyIds.Settings );
			}
		}

		/// <summary>
		/// Returns a value indicating whether Settings contains a non-default data.
		/// </summary>
		public bool ShouldSerializeSettings() 
		{
			return null != this.tabSettings && this.tabSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Settings to default.
		/// </summary>
		public void ResetSettings()
		{
			if (null == this.tabSettings)
				return;
			
			this.tabSettings.Reset();
			this.NotifyPropChange( TabPropertyIds.Settings );
		}

		#endregion // Settings

		#region Tabs

		/// <summary>
		/// Returns the TabItemCollection.
		/// </summary>
		[ LocalizedDescription("LD_TabInfo_P_Tabs") ]
		[ LocalizedCategory("LC_Collection") ]
		[ DesignerSerializationVisibility ( DesignerSerializationVisibility.Content ) ]
		public TabItemsCollection Tabs
		{
			get
			{
				if (this.tabItems == null)
				{
					this.tabItems = new TabItemsCollection(this);
					this.tabItems.SubObjectPropChanged += this.SubObjectPropChangeHandler; 
				}

				return this.tabItems;
			}
		}

		/// <summary>
		/// Returns a value indicating whether Tabs contains a non-default data.
		/// </summary>
		public bool ShouldSerializeTabs() 
		{
			return null != this.tabItems && this.tabItems.Count > 0; 
		}

		/// <summary>
		/// Resets the Tabs to default state.
		/// </summary>
		public void ResetTabs() 
		{
			if (null != this.tabItems)
				this.tabItems.Clear();
		}
		#endregion // Tabs

		#region AvailableSize

		/// <summary>
		/// Specifies the visible size of the tab area. Used by the <see cref="UltraTabControl"/> to specify the space available to display the tabs.
		/// </summary>
		/// <remarks>
		/// <p class="body">AvailableSize returns a <b>System.Drawing.Size</b> containing the visible size of the tab area.</p>
		/// <br />
		/// <p class="body">In normal circumstances, you should not have to use this member. <br />This member is primarily designed to be used by the <see cref="UltraTabControl"/> to specify the space available to display the tabs.</p>
		/// </remarks>
		[Browsable(false)]
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		[ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ]
		public Size AvailableSize
		{
			get
			{
				return this.availableSize;
			}
			set
			{
				if (this.availableSize == value)
					return;

				this.availableSize = value;
				// A new available size triggers a layout without scrolling to the selected tab,
				// with the tab sizes clamped to the new size.
				this.RecalculateItemSize( false, true );
			}
		}

		#endregion // AvailableSize

		#region AssociatedControl
        
		/// <para>Assigns an associated <see cref="System.Windows.Forms.Control"/> to the derived <see cref="UltraTabControl"/>.</para>
		/// <remarks>
		/// <p class="body">In normal circumstances, there is no reason to use this property.</p>
		/// </remarks>
		/// <seealso cref="TabInfo.AvailableSize"/>
		[ Browsable(false) ]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ]
		public System.Windows.Forms.Control AssociatedControl
		{
			get
			{
				return this.associatedControl;
			}
			set
			{
				this.associatedControl = value;
			}
		}

		#endregion // AssociatedControl

		#region BaseFont

		/// <summary>
		/// Specifies the base font for the tab items if the <see cref="AssociatedControl"/> is <b>null</b> or its font is <b>null</b>.
		/// </summary>
		/// <remarks>
		/// <p class="body">BaseFont returns or sets the font of the base font for the tab item.<br />In normal circumstances, there is no reason to use this property.</p>
		/// </remarks>
		/// <seealso cref="TabInfo.AvailableSize"/>
		/// <seealso cref="TabInfo.AssociatedControl"/>
		[ Browsable(false) ]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ]
		public Font BaseFont
		{
			get
			{
				return this.baseFont;
			}
			set
			{
				this.baseFont = value;
			}
		}

		#endregion // BaseFont

		#endregion // Properties (Public)

		#region Properties (Friend)

		#region ButtonSize

		/// <summary>
		/// Returns the Size of the tab navigation and close buttons.
		/// </summary>
		/// <remarks>
		/// <p class="body">ButtonSize returns a <b>System.Drawing.Size</b> containing the size of the tab navigation and close buttons. For regular win32 dimensions, use <see cref="System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight"/> and <see cref="System.Windows.Forms.SystemInformation.VerticalScrollBarWidth" />.</p>
		/// <br />
		/// <p class="body">It is a virtual member and is class overridable if the user wants to provide the button size.</p>
		/// </remarks>
		protected internal virtual Size ButtonSize 
		{
			get
			{
				return new Size( SystemInformation.HorizontalScrollBarHeight, SystemInformation.VerticalScrollBarWidth ); 
			}
		}

		#endregion // ButtonSize

		#region BaseBorderStyle

		/// <summary>
		/// Returns the border style for the resolved TabStyle.
		/// </summary>
		private UIElementBorderStyle BaseBorderStyle 
		{
			get 
			{
				switch (this.Settings.TabStyleResolved) 
				{
					case TabStyle.PropertyPage:
					case TabStyle.StateButtons:
						return UIElementBorderStyle.Raised;

					// Have the tabs have angle lines between them.
					case TabStyle.VisualStudio:
						return UIElementBorderStyle.Solid;

					case TabStyle.Flat:
					  return UIElementBorderStyle.Solid;
					
					case TabStyle.Wizard:
					  return UIElementBorderStyle.None;
				
					default:
						return UIElementBorderStyle.Solid;
				}
			}
		}

		#endregion // BaseBorderStyle

		#endregion // Properties (Friend)

		#region Methods (Public)

		#region GetFirstVisibleTab

		/// <summary>
		/// Returns the first visible tab.
		/// </summary>
		/// <param name="ensureTabIsEnabled">If true the first enabled Visible tab will be returned.</param>
		/// <returns></returns>
		public TabItemBase GetFirstVisibleTab( bool ensureTabIsEnabled )
		{
			for (int i=0; i < this.Tabs.Count; i++)
			{
				TabItemBase tab = this.Tabs[i]; 

				// Make sure the tab is Enabled first
				if (!ensureTabIsEnabled || tab.Enabled)
				{
					// Return if it is visible
					if (tab.Visible)
						return tab;
				}
			}

			return null;
		}
		#endregion // GetFirstVisibleTab

		#region GetLastVisibleTab

		/// <summary>
		/// Returns the last visible tab.
		/// </summary>
		/// <param name="ensureTabIsEnabled">If true the last enabled Visible tab will be returned.</param>
		/// <returns></returns>
		public TabItemBase GetLastVisibleTab( bool ensureTabIsEnabled )
		{
			for (int i= this.Tabs.Count - 1; i >= 0; i--)
			{
				TabItemBase tab = this.Tabs[i]; 

				// Make sure the tab is Enabled first
				if (!ensureTabIsEnabled || tab.Enabled)
				{
					// Return if it is visible
					if (tab.Visible)
						return tab;
				}
			}

			return null;
		}
		#endregion // GetLastVisibleTab

		#region GetNextVisibleTab

		/// <summary>
		/// Returns the next visible tab.
		/// </summary>
		/// <param name="ensureTabIsEnabled">If true the next enabled Visible tab will be returned.</param>
		/// <returns></returns>
		public TabItemBase GetNextVisibleTab( TabItemBase tab, bool ensureTabIsEnabled )
		{
			if (null == tab)
				return null;

			int startIndex = this.Tabs.IndexOf(tab);

			// Can't find the tab so return
			if (startIndex < 0)
				return null;  

			for (int i=startIndex + 1; i < this.Tabs.Count; i++)
			{
				tab = this.Tabs[i];

				// Make sure the tab is Enabled first
				if (!ensureTabIsEnabled || tab.Enabled)
				{
					// Return if it is visible
					if (tab.Visible)
						return tab;
				}
			}

			return null;
		}
		#endregion //GetNextVisibleTab

		#region GetPreviousVisibleTab

		/// <summary>
		/// Returns the previous visible tab.
		/// </summary>
		/// <param name="ensureTabIsEnabled">If true the previous enabled Visible tab will be returned.</param>
		/// <returns></returns>
		public TabItemBase GetPreviousVisibleTab( TabItemBase tab, bool ensureTabIsEnabled )
		{
			if (null == tab)
				return null;

			int startIndex = this.Tabs.IndexOf(tab);

			// Can't find the tab so return
			if (startIndex < 0)
				return null;  

			for (int i = startIndex - 1; i >= 0; i--)
			{
				tab = this.Tabs[i];

				// Make sure the tab is Enabled first
				if (!ensureTabIsEnabled || tab.Enabled)
				{
					// Return if it is visible
					if (tab.Visible)
						return tab;
				}
			}

			return null;
		}

		#endregion // GetPreviousVisibleTab

		#region ResolveTabItemAreaAppearance

		/// <summary>
		/// Resolves the appearance of the tab control.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		public virtual void ResolveTabItemAreaAppearance(
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps
			)
		{
			
			// Merge in the area appearance from the settings. 
			//
			if ( this.Settings.HasTabAreaAppearance )
				AppearanceData.MergeAppearance( ref appearance, this.Settings.TabAreaAppearance.Data, ref requestedProps );
		}

		#endregion // ResolveTabItemAreaAppearance       	

		#region Misc (Reset,ShouldSerialize)

		/// <summary>
		/// Reset's the tab info.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void Reset()
		{
			if (null != this.tabSettings)
				this.tabSettings.Reset();

			if (null != this.tabItems)
				this.tabItems.Clear();

			// The indexes are set through their properties, so EnsureVisible and the change
			// notices still run.
			this.SelectedTabIndex = TabInfo.DefaultInt;
			this.FirstDisplayedTabIndex = TabInfo.DefaultInt;

			this.AssociatedControl = null;
			this.BaseFont = null;
			this.AvailableSize = Size.Empty;
		}

		/// <summary>
		/// Returns a value that indicates whether any of the properties contains a non-default data.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public bool ShouldSerialize()
		{
			return ( this.ShouldSerializeSettings() ||
					 this.ShouldSerializeTabs()     ||
					 base.ShouldSerializeTag() );
		}		
		#endregion // Misc (Reset,ShouldSerialize)

		#region RecalculateItemSize

		/// <summary>
		/// Re-initializes the width of the tab buttons based on the <see cref="AvailableSize"/> and other properties.
		/// </summary>
		/// <param name="showSelectedTab">If true will make sure the selected tab is visible in the tabs collection.</param>
		/// <param name="limitToAvailableSize">Whether to clamp the size of the control's tabs to the AvailableSize of the tab control.</param>
		/// <remarks>
		/// <p class="body">By default the ultratab control will center the selected tab only if we know the selected tab. However if we don't know the selected tab (like when the layout changes) we want the first tab to be positioned at the start.</p>
		/// </remarks>
		public void RecalculateItemSize( bool showSelectedTab, bool limitToAvailableSize ) 
		{			
			// The order matters. The natural sizes are measured first, then the sizing mode is
			// applied, and only then can scroll bounds and visibility be judged from DisplaySize.
			this.InitTabSizes( limitToAvailableSize );
			this.ResolveTabItemSize();

			 this.EnsureCanScroll();

			if (showSelectedTab)
				this.EnsureVisible(this.SelectedTab);
		}

		#endregion // RecalculateItemSize

		#region EnsureVisible

		/// <summary>
		/// Ensures that the tab is visible.
		/// </summary>
		/// <param name="tab"></param>
		public void EnsureVisible(TabItemBase tab)
		{
			// Sizes are refreshed first, because the fit test below reads DisplaySize.
			this.RecalculateItemSize( false, true );

			if ( this.Tabs.VisibleItemsCount == 0 ||
				tab == null || !tab.Visible )
				return;
			
			// Get the size to check to see if the tab is visible
			//
			Size availableSize = this.CalculateAvailableTabButtonBoundSize();

			//Make sure the tab is in the Tabs collection
			int tabIndex = this.Tabs.IndexOf( tab );
			
			// Get the firstDisplayed Tab Index
			//
			int firstDisplayedIndex = this.FirstDisplayedTabIndex;

			bool isVertical = this.Settings.IsVerticalTab;

			int tabSpacing = this.Settings.InterTabSpacingResolved;

			// The tab is already the first displayed tab.
			//
			if (tabIndex == firstDisplayedIndex)
				return;

			// This runs after the check against the first displayed tab, so it would not throw if
			// both were -1. That cannot happen here, because there is at least one visible tab.
			if (tabIndex == -1)
				throw new NotSupportedException(SR.GetString("LE_NotSupportedException_156"));

			// Make sure it is in range
			//
			if ( tabIndex < this.firstDisplayedTabIndex || 
				availableSize.Width <= 0 || 
				availableSize.Height <= 0 || 
				( isVertical &&
				 availableSize.Height <= tab.DisplaySize.Height ) || 
				( !isVertical &&
				 availableSize.Width <= tab.DisplaySize.Width ) )
			{
				this.FirstDisplayedTabIndex = tabIndex;
				return;
			}

			// Nothing to do if the tab is already fully displayed.
			//
			if ( this.IsLastTabOnScreen( tab ) )
				return;

			//	Create a variable to hold the new first tab index.
			//
			int newFirstIndex = tabIndex;
			int loopFirstIndex;
			TabItemBase loopTab;

			//  Walk the list backwards from the tab, decreasing the size by the size of each tab
			//  until the remaining size becomes <= 0.
			//
			for (loopFirstIndex = tabIndex; loopFirstIndex >= 0; loopFirstIndex--)
			{
				loopTab = this.Tabs[loopFirstIndex];

				if (loopTab.Visible)
				{
					if ( isVertical )
						availableSize.Height = availableSize.Height - ( loopTab.DisplaySize.Height + tabSpacing );
					else
						availableSize.Width = availableSize.Width - ( loopTab.DisplaySize.Width + tabSpacing );

					if ( availableSize.Width <= 0 ||
						availableSize.Height <= 0 )
					{
						// The current tab doesn't fit anymore, so the last tab that did fit
						// becomes the first displayed tab.
						this.FirstDisplayedTabIndex = newFirstIndex;
						return;
					}

					newFirstIndex = loopFirstIndex;
				}
			}
		}

		#endregion // EnsureVisible

		#region GetRequiredExtent

		/// <summary>
		/// Returns the amount of space needed to display the tab items (including the buttons if any and space before and after the tabs).
		/// </summary>
		/// <returns></returns>
		public int GetRequiredExtent()
		{
			Size size = this.GetRequiredSize();
			// This returns the cross-axis extent, meaning the width for vertical tabs and the
			// height for horizontal ones.
			return this.Settings.IsVerticalTab ? size.Width : size.Height;
		}

		#endregion GetRequiredExtent

		#region GetRequiredSize

		/// <summary>
		/// Returns the amount of space needed to display the tab items (including the buttons if requried and white space).
		/// </summary>
		/// <returns></returns>
		/// <remarks>
		/// <p class="body">This method is particularly useful when creating a layout for the <see cref="UltraTabControl"/> object at design time. The layout can be initially created programmatically and then the size can be retrieved from this method. This size can then be used to resize the UltraTabControl.</p>
		/// </remarks>
		public Size GetRequiredSize()
		{			
			// Recalculate the item sizes.
			//
			this.RecalculateItemSize( false, false );

			// Calculate the tabs size.
			//
			Size reqSize = this.CalculateAllTabSize( true, true );

			Size buttonSize = ButtonSize;

			bool isVertical = this.Settings.IsVerticalTab;

			if (isVertical)
			{
				if ( this.IsScrollButtonNeeded() )
					reqSize.Height += (buttonSize.Height * 2);

				// Add the close size (assume it uses a scrollbarSize)
				//
				if ( this.Settings.ShowCloseButton )
					reqSize.Height += (buttonSize.Height);

				// Add in the space after tabs.
				reqSize.Height += this.SpaceAfterTabs + this.SpaceBeforeTabs;
			}
			else
			{	
				if ( this.IsScrollButtonNeeded() )
					reqSize.Width += (buttonSize.Width * 2);

				if ( this.Settings.ShowCloseButton )
					reqSize.Width += (buttonSize.Width);

				reqSize.Width += this.SpaceAfterTabs + this.SpaceBeforeTabs;
			}

			return reqSize;
		}

		#endregion // GetRequiredSize

		#region TranslateAlignment

		/// <summary>
		/// Translates text and image alignemnts for tabs that are rotated.
		/// </summary>
		/// <param name="hAlign"></param>
		/// <param name="vAlign"></param>
		/// <param name="vertical"></param>
		/// <param name="rotated"></param>
		/// <remarks>
		/// <p class="body">Important note - This routine will modify the hAlign and vAlign references passed 
		/// into it. This makes it so that when the tab is rotated via Vertical Tab + (SideCaptionVertical or 
		/// CaptionVerticalRotated) the Align properties will still match up. Essentially we are converting 
		/// these values to their logical equivalents for the UIElements.</p>
		/// </remarks>
		public static void TranslateAlignment( ref HAlign hAlign, ref VAlign vAlign, bool vertical, bool rotated )
		{
			HAlign originalHAlign = hAlign;

			// Both switches read the incoming values. The HAlign switch uses the saved original,
			// because the VAlign switch may already have changed hAlign.
			switch (vAlign)
			{
				case VAlign.Bottom:
					if (vertical)
						if (rotated)
							hAlign = HAlign.Right;
						else 
							hAlign = HAlign.Left;
					else
						if (rotated)
							vAlign = VAlign.Top;
					
					break;

				case VAlign.Top:
					if (vertical)
						if (rotated)
							hAlign = HAlign.Left;
						else 
							hAlign = HAlign.Right;
					else
						if (rotated)
							vAlign = VAlign.Bottom;
					
					break;

				case VAlign.Middle:
				  if (vertical)
					hAlign = HAlign.Center;

				  break;
			}
			
			switch (originalHAlign)
			{
				case HAlign.Left:
					if ( vertical && rotated )
						vAlign = VAlign.Bottom;
					else if ( vertical )
						vAlign = VAlign.Top;
					else if ( rotated )
						hAlign = HAlign.Right;
					
					break;

				case HAlign.Right:
					if ( vertical && rotated )
						vAlign = VAlign.Top;
					else if ( vertical )
						vAlign = VAlign.Bottom;
					else if ( rotated )
						hAlign = HAlign.Left;

					break;

				case HAlign.Center:
					
					if (vertical)
						vAlign = VAlign.Middle;

					break;
			}
		}

		#endregion // TranslateAlignment
				
		#region SelectTab

		/// <summary>
		/// Selects a tab as specified via the direction parameter.
		/// </summary>
		/// <param name="direction"></param>
		public void SelectTab ( SelectTabDirection direction ) 
		{
			TabItemBase selTab = this.SelectedTab;

			// With nothing selected, every direction falls back to selecting the first enabled
			// visible tab.
			if ( selTab == null )
				direction = SelectTabDirection.FirstVisibleTab;

			switch ( direction )
			{
				case SelectTabDirection.FirstVisibleTab:
					// If no enabled visible tab lies that way, the selected tab is assigned again,
					// which the SelectedTab setter ignores.
					this.SelectedTab = this.GetFirstVisibleTab( true ) ?? selTab;
					break;
				case SelectTabDirection.LastVisibleTab:
					this.SelectedTab = this.GetLastVisibleTab( true ) ?? selTab;
					break;
				case SelectTabDirection.NextVisibleTab:
					this.SelectedTab = this.GetNextVisibleTab(selTab, true) ?? selTab;
					break;
				case SelectTabDirection.PreviousVisibleTab:
					this.SelectedTab = this.GetPreviousVisibleTab(selTab, true) ?? selTab;
					break;
			}			
		}

		#endregion // SelectTab

		#region Sort
		/// <summary>
		/// Sorts the tabs in this tab info object's tabs collection.
		/// </summary>
		/// <param name="comparer">
		/// <p class="body">
		/// This parameter can be null (Nothing in VB) in which case this.Tabs list 
		/// is sorted based on the tabs' Text property using the Compare method of 
		/// the String class. Otherwise it must implement the IComparer
		/// interface with a Compare method that compares two <see cref="TabItemBase"/>
		/// objects.
		/// </p></param>
		/// <seealso cref="TabItemsCollection.Sort"/>
		public void Sort ( IComparer comparer )
		{
			this.Tabs.SortHelper( comparer );
		}
		#endregion // Sort

		#endregion // Methods (Public)

		#region Methods (Protected)

		#region MouseEnterTab

		/// <summary>
		/// Callback function to notify the TabInfo's object that the mouse has hovered in a TabItem area.
		/// </summary>
		/// <param name="tab"></param>
		protected internal virtual void MouseEnterTab ( TabItemBase tab )
		{
			if ( tab != null)
				tab.IsHotTrackItem = true;
		}

		#endregion // MouseEnterTab

		#region MouseLeaveTab

		/// <summary>
		/// Callback function to notify the TabInfo's object that the mouse has left a TabItem area.
		/// </summary>
		/// <param name="tab"></param>
		protected internal virtual void MouseLeaveTab ( TabItemBase tab )
		{
			if (tab != null)
				tab.IsHotTrackItem = false;			
		}

		#endregion // MouseLeaveTab

		#region MouseHoverTab

		/// <summary>
		/// Callback function to notify the TabInfo's object that a TabItem has been hovered over.
		/// </summary>
		/// <param name="element"></param>
		/// <param name="tab"></param>
		/// <param name="isAllTextRendered"></param>
		protected internal virtual void MouseHoverTab ( UIElement element, TabItemBase tab, bool isAllTextRendered )
		{			
		}

		#endregion // MouseHoverTab

		#region MouseDownTab

		/// <summary>
		/// Callback function to notify the TabInfo's object that a TabItem has been clicked on.
		/// </summary>
		/// <param name="element"></param>
		/// <param name="tab"></param>
		/// <param name="e"></param>
		protected internal virtual bool MouseDownTab ( UIElement element, TabItemBase tab, System.Windows.Forms.MouseEventArgs e )
		{		
			return false;
		}

		#endregion // MouseDownTab

		#region AfterMouseDownTab

		/// <summary>
		/// Callback function to notify the TabInfo's object that the mouse down is 'done'.
		/// </summary>
		/// <param name="element"></param>
		/// <param name="tab"></param>
		/// <param name="e"></param>
		protected internal virtual bool AfterMouseDownTab ( UIElement element, TabItemBase tab, System.Windows.Forms.MouseEventArgs e )
		{		
			return false;
		}

		#endregion // AfterMouseDownTab

		#region MouseMoveTab

		/// <summary>
		/// Callback function to notify the TabInfo's object that a TabItem has recieved a <see cref="UltraTabControl.MouseMove"/> action.
		/// </summary>
		/// <param name="element"></param>
		/// <param name="tab"></param>
		/// <param name="e"></param>
		protected internal virtual void MouseMoveTab( UIElement element, TabItemBase tab, System.Windows.Forms.MouseEventArgs e )
		{
		}

		#endregion // MouseMoveTab

		#region MouseUpTab

		/// <summary>
		/// Callback function to notify the TabInfo's object that a <see cref="UltraTabControl.MouseUp"/> action on a TabItem.
		/// </summary>
		/// <param name="element"></param>
		/// <param name="tab"></param>
		/// <param name="e"></param>
		protected internal virtual bool MouseUpTab( UIElement element, TabItemBase tab, System.Windows.Forms.MouseEventArgs e )
		{
			return false;
		}

		#endregion // MouseUpTab

		#region DoubleClickTab

		/// <summary>
		/// Callback function to notify the TabInfo's object that a TabItem has recieved a <see cref="UltraTabControl.DoubleClick"/> action.
		/// </summary>
		/// <param name="element"></param>
		/// <param name="tab"></param>
		protected internal virtual void DoubleClickTab ( UIElement element, TabItemBase tab ) 
		{
		}
        
		#endregion // DoubleClickTab

		#region ClickTab

		/// <summary>
		/// Callback function to notify the TabInfo's object that a TabItem has recieved a <see cref="UltraTabControl.Click"/> action.
		/// </summary>
		/// <param name="element"></param>
		/// <param name="tab"></param>
		protected internal virtual void ClickTab ( UIElement element, TabItemBase tab )
		{
		}

		#endregion // ClickTab

		#region AutoSelectTab

		/// <summary>
		/// Callback function to notify the TabInfo's object that a TabItem that is 'autoselected', i.e selected via a hot key.
		/// </summary>
		/// <param name="tab"></param>
		protected internal virtual void AutoSelectTab( TabItemBase tab )
		{
			if (tab != null)
				this.SelectedTab = tab;
		}

		#endregion // AutoSelectTab

		#region CanSpin

		/// <summary>
		/// Method that is a callback to determine whether the UltraTabControl can 'Spin' based on the scroll button direction.
		/// </summary>
		/// <param name="direction"></param>
		/// <returns></returns>
		/// <remarks>
		/// <p class="body">It is a virtual member and is class overridable.</p>
		/// </remarks>
		protected internal virtual bool CanSpin ( ScrollButton direction )
		{
			TabItemBase firstDisplayedTab = this.FirstDisplayedTab;
			TabItemBase tab = null;

			if ( firstDisplayedTab == null )
				return false;

			// Left and Down both mean "previous". For vertical captions that are not rotated the
			// direction is flipped, so the arrows match how the text reads.
			bool scrollToPrevious = direction == ScrollButton.Left || direction == ScrollButton.Down;

			// Vertical captions that are not rotated reverse the scroll direction.
			//
			if ( this.Settings.IsVerticalCaption && !this.Settings.IsRotatedCaption )
				scrollToPrevious = !scrollToPrevious;

			if ( scrollToPrevious )
			{
				tab = this.GetPreviousVisibleTab( firstDisplayedTab, false );
				return tab != null && tab != firstDisplayedTab;
			}

			// Scrolling forward is possible only while the last visible tab is not yet fully
			// displayed.
			tab = this.GetLastVisibleTab( false );
			return !this.IsLastTabOnScreen( tab );
		}

		#endregion // CanSpin

		#region Spin

		/// <summary>
		/// Method that is a callback to tell the UltraTabControl that the control data should be 'Spun', based on the scroll button direction.
		/// </summary>
		/// <param name="direction"></param>
		/// <remarks>
		/// <p class="body">It is a virtual member and is class overridable.</p>
		/// </remarks>
		protected internal virtual void Spin ( ScrollButton direction )
		{
			TabItemBase tab = this.FirstDisplayedTab;

			if ( tab == null )
				return;

			bool scrollToPrevious = direction == ScrollButton.Left || direction == ScrollButton.Down;

			// Vertical captions that are not rotated reverse the scroll direction.
			//
			if ( this.Settings.IsVerticalCaption && !this.Settings.IsRotatedCaption )
				scrollToPrevious = !scrollToPrevious;

			// Spinning moves the first displayed tab by one visible tab, and stops at either end.
			if ( scrollToPrevious )
				tab = this.GetPreviousVisibleTab( tab, false );
			else
				tab = this.GetNextVisibleTab( tab, false );

			if ( tab == null )
				return;

			this.FirstDisplayedTab = tab;
		}

		#endregion // Spin

		#region TabClick

		/// <summary>
		/// Processes the tab click.
		/// </summary>
		/// <param name="tab"></param>
		protected internal virtual void TabClick ( TabItemBase tab )
		{
			if (null == tab)
				return;

			// Clicking the tab that is already selected scrolls it into view instead of selecting
			// it again.
			if (tab != this.SelectedTab)
				this.SelectedTab = tab;
			else
				this.EnsureVisible( tab );
		}

		#endregion // TabClick

		#region IsScrollButtonNeeded

		/// <summary>
		/// Returns a value indicating whether the scroll buttons need to be displayed.
		/// </summary>
		/// <returns></returns>
		protected internal virtual bool IsScrollButtonNeeded()
		{
			switch ( this.Settings.ScrollButtons )
			{
				case TabScrollButtons.Always:
					return true;

				case TabScrollButtons.None:
					return false;

				default:
				{
					// In automatic mode the buttons are needed when the strip is already scrolled,
					// or when the tabs overflow. Justified tabs never overflow. With TabsPerRow,
					// they overflow when there are more visible tabs than the row holds.
					if ( this.Tabs.VisibleItemsCount == 0 )
						return false;

					// If the tabs are scrolled, the buttons are needed to scroll back.
					//
					if ( this.FirstDisplayedTab != this.GetFirstVisibleTab( false ) )
						return true;

					if ( this.Settings.TabSizingResolved == TabSizing.Justified )
						return false;

					if ( this.Settings.TabSizingResolved == TabSizing.TabsPerRow )
						return this.Tabs.VisibleItemsCount > this.Settings.TabsPerRow;

					Size totalDispSize = this.CalculateAllTabSize( false, false );
					Size availableSize = this.AvailableSize;
					bool isVertical = this.Settings.IsVerticalTab;

					// Only the close button is subtracted here, not the scroll buttons, because
					// this method is deciding whether those are needed.
					if ( this.Settings.ShowCloseButton )
					{
						Size buttonSize = this.ButtonSize;

						if ( isVertical )
							availableSize.Height -= buttonSize.Height;
						else
							availableSize.Width -= buttonSize.Width;
					}

					if ( isVertical && availableSize.Height < totalDispSize.Height )
						return true;

					if ( !isVertical && availableSize.Width < totalDispSize.Width )
						return true;

					return false;
				}
			}
		}

		#endregion // IsScrollButtonNeeded
        		
		#region DrawTabBorders

		/// <summary>
		/// Method that is a callback to draw the tabs.
		/// </summary>
		/// <param name="tab"></param>
		/// <param name="drawParams"></param>
		/// <returns></returns>
		protected internal virtual bool DrawTabBorders( TabItemBase tab, ref UIElementDrawParams drawParams )
		{
			switch( this.Settings.TabStyleResolved )
			{
					// Visual Studio kind of a style.
					// 
				case TabStyle.VisualStudio:
				{

					UIElement element = drawParams.Element;

					Border3DSide sides = element.BorderSides;
					Rectangle elementRect = element.Rect;					
					
					if ( ! tab.IsSelected )
					{
						// Under the VisualStudio style, the tab just before the selected one draws
						// no border when the spacing is zero, so the slanted edges do not meet
						// awkwardly.
						bool isTabBeforeSelectedTab = tab == this.GetPreviousVisibleTab( this.SelectedTab, false );
						
						// When the tabs are squished without any space among them, the angle
						// tabs sort of look unappealing, because of how the sides meet at the
						// corners. Don't draw the side lines if that's the case.
						//
						int tabSplacing = this.Settings.InterTabSpacingResolved;
						// Added this variable to make it more readable.
						//
						bool areTabsSquished = 0 == tabSplacing;
						
						if ( isTabBeforeSelectedTab && areTabsSquished )
						{
							return true;
						}

						// resize the rect so we don't draw the divider lines between tabs
						//
						if ( this.Settings.IsVerticalTab )
							elementRect.Inflate(-2, 0);
						else
							elementRect.Inflate(0, -2);

						if ( this.Settings.IsVerticalTab )
						{
							sides &= (~Border3DSide.Left);
							sides &= (~Border3DSide.Right);
						}
						else
						{
							sides &= (~Border3DSide.Bottom);
							sides &= (~Border3DSide.Top);
						}

						switch( this.Settings.TabLocation )
						{
							case TabLocation.Left:
								sides &= (~Border3DSide.Bottom);
							break;

							case TabLocation.Right:
								sides &= (~Border3DSide.Top);
							break;

							case TabLocation.Top:
							case TabLocation.Bottom:				
								sides &= (~Border3DSide.Left);
							break;
						}

						drawParams.DrawBorders( 
							UIElementBorderStyle.Solid,
							sides,
							drawParams.AppearanceData.BorderColor,
							elementRect,
							drawParams.InvalidRect );

						return true;
					}					
					
					// The selected tab draws its top and left in a light colour and its bottom and
					// right in a dark one, which gives a raised look.
					Color colorDarkDark	= System.Windows.Forms.ControlPaint.DarkDark(drawParams.AppearanceData.BorderColor3DBase);
					Color colorLightLight = System.Windows.Forms.ControlPaint.LightLight(drawParams.AppearanceData.BorderColor3DBase);

					// Remove the left and top sides
					//
					drawParams.DrawBorders(
						UIElementBorderStyle.Solid,
						sides & (~Border3DSide.Left) & (~Border3DSide.Top),
 						colorDarkDark,
						elementRect,
						drawParams.InvalidRect );

												
					// Remove the right and bottom sides
					//
					drawParams.DrawBorders(
						UIElementBorderStyle.Solid,
						sides & (~Border3DSide.Right) & (~Border3DSide.Bottom),
						colorLightLight,
						elementRect,
						drawParams.InvalidRect );

					return true;
				}

				case TabStyle.Flat:
				{
						// Under the Flat style, no border is drawn when the next visible tab is
						// not on screen. This covers both the last tab and a tab at the clipped
						// edge.
						bool isLastVisibleTab = !this.IsLastTabOnScreen( this.GetNextVisibleTab( tab, false ) );

						if ( isLastVisibleTab )
							return false;

						int tabSplacing = this.Settings.InterTabSpacingResolved;
						UIElement element = drawParams.Element;
						Rectangle elementRect = element.Rect;
						Border3DSide sides = element.BorderSides;

						switch( this.Settings.TabLocation )
						{
							case TabLocation.Left:
								sides &= (~Border3DSide.Top);
							break;

							case TabLocation.Right:
								sides &= (~Border3DSide.Bottom);
							break;

							case TabLocation.Top:
							case TabLocation.Bottom:				
								sides &= (~Border3DSide.Right);
							break;
						}

						drawParams.DrawBorders( 
							element.BorderStyle,
							sides,
							drawParams.AppearanceData.BorderColor,
							elementRect,
							drawParams.InvalidRect );

						return true;
				}

				case TabStyle.PropertyPage:
				{

					Color colorBorder	 = drawParams.AppearanceData.BorderColor3DBase;
				
					// When no 3D base colour is set, the back colour is used to derive the
					// property-page pens.
					if (colorBorder == Color.Empty)
						colorBorder = drawParams.AppearanceData.BackColor;

					DrawPropertyTab(this.Settings.TabLocation, drawParams.Element.Rect, ref drawParams, colorBorder, tab);

					return true;
				}
			}

			return false;
		}
        
		/// <summary>
		/// Simulates the 'non' 3d effect that the older controls had. Colors are supplied for the border.
		/// </summary>
		/// <param name="side"></param>
		/// <param name="rect"></param>
		/// <param name="drawParams"></param>
		/// <param name="baseColor"></param>
		/// <param name="tab"></param>
		protected void DrawPropertyTab(TabLocation side, 
			Rectangle rect, 
			ref UIElementDrawParams drawParams, 
			Color baseColor,
			TabItemBase tab) 
		{		                
			// Right and Bottom are exclusive, so one is subtracted to get the last pixel that is
			// actually drawn.
			int bottom	 = rect.Bottom - 1;
			int top		 = rect.Top;
			int left	 = rect.Left;		
			int right	 = rect.Right - 1;

			// Use the app's cached pen's
			//
			Pen panLight = drawParams.GetPen( DrawCache.PenType.LightLight, baseColor );
			Pen penMidLight = drawParams.GetPen( DrawCache.PenType.Light, baseColor );
            Pen penMidDark = drawParams.GetPen( DrawCache.PenType.DarkDark, baseColor );
			Pen penDark = drawParams.GetPen( DrawCache.PenType.Dark, baseColor );

			bool isTabSelected = tab.IsSelected;

			// If the previous tab is not on screen, the selected tab extends its leading edge by
			// one pixel to cover the gap.
			bool isImmediateLeftTabInvisible = !this.IsLastTabOnScreen( this.GetPreviousVisibleTab( tab, false ) );
			// Added below variables to make the code more readable.
			//
			bool isTopLeftCornerSquished = isImmediateLeftTabInvisible;
			
			using (GraphicsPath path = new GraphicsPath())
			{
				Graphics g = drawParams.Graphics;

				switch( side )
				{
					case TabLocation.Top :

						// The selected tab stops one pixel short of the client edge, so it looks
						// joined to the page.
						if ( isTabSelected )
							bottom -= 1;
						
						
						if (isTabSelected && isTopLeftCornerSquished )
						{							
							path.AddLine(left,bottom + 1,left,top + 2);
						}
						else
						{
							path.AddLine(left,bottom,left,top + 2);
						}
						
						path.AddLine(left + 2,top,right - 2,top);

						g.DrawPath(panLight, path);

						path.Reset();

						if (isTabSelected && isTopLeftCornerSquished)
						{							
							path.AddLine(left + 1,bottom + 1,left + 1,top + 2);
							
						}
						else
						{
							path.AddLine(left + 1,bottom,left + 1,top + 2);
						}

						path.AddLine(left + 2,top + 1,right - 2,top + 1);
						
						

						g.DrawPath(penMidLight, path);

						path.Reset();

						path.AddLine(right - 1,top + 1,right - 1,top + 1);
						path.AddLine(right,top + 2,right,bottom);

						g.DrawPath(penMidDark, path);
						
						g.DrawLine(penDark, right - 1, top + 2,right - 1, bottom);

						break;

					case TabLocation.Bottom :
					
						if (isTabSelected)
							top += 1;
						
						if (isTabSelected && isTopLeftCornerSquished)
						{
							g.DrawLine(panLight,left,top - 1,left, bottom - 2);
						}
						else
						{
							g.DrawLine(panLight,left,top,left, bottom - 2);
						}

						if (isTabSelected && isTopLeftCornerSquished)
						{
							
							g.DrawLine(penMidLight,left + 1,top - 1,left + 1, bottom - 1);
							
						}
						else
						{
							g.DrawLine(penMidLight,left + 1,top,left + 1, bottom - 1);
						}				
						
						path.AddLine(left + 2,bottom - 1,right - 2,bottom - 1);
						path.AddLine(right - 1,bottom - 2,right - 1,top);

						g.DrawPath(penDark, path);

						path.Reset();

						
						path.AddLine(left + 2,bottom,right - 2,bottom);
						path.AddLine(right,bottom - 2,right,top);

						g.DrawPath(penMidDark, path);
						
						break;

					case TabLocation.Left :
						if ( isTabSelected )
							right-=1;

						path.AddLine(left,bottom - 2,left,top + 2);
						path.AddLine(left + 2,top,right,top);

						g.DrawPath(panLight, path);

						path.Reset();

						path.AddLine(left + 1,bottom - 1,left + 1,top + 2);
						path.AddLine(left + 2,top + 1,right,top + 1);
						
						g.DrawPath(penMidLight, path);

						// always draw to the width of the control, but subtract the width of 
						// the line below				
						if (isTabSelected && isTopLeftCornerSquished )
						{
							g.DrawLine(penMidDark, left + 2, bottom , right + 1, bottom );
						}
						else
						{
							g.DrawLine(penMidDark, left + 2, bottom, right, bottom );
						}

						if (isTabSelected && isTopLeftCornerSquished)
						{
							g.DrawLine(penDark, left + 2, bottom - 1 , right + 1, bottom - 1);
						}
						else
						{
							g.DrawLine(penDark, left + 2, bottom - 1 , right, bottom - 1);
						}
						
						break;

					case TabLocation.Right :
						
						if ( isTabSelected )
							left+=1;

						// always draw to the width of the control, but subtract the width of 
						// the line below
						if ( isTabSelected && isTopLeftCornerSquished)
						{
							g.DrawLine(panLight, left - 1,top, right - 2, top);
						}
						else
						{
							g.DrawLine(panLight, left,top, right - 2, top);
						}

						if (isTabSelected && isTopLeftCornerSquished)
						{
							g.DrawLine(penMidLight, left - 1, top + 1 , right - 2, top + 1);
						}
						else
						{
							g.DrawLine(penMidLight, left,top + 1, right - 2, top + 1);
						}

						path.AddLine(left,bottom - 1 ,right - 2,bottom - 1);
						path.AddLine(right - 1,bottom - 2,right - 1,top + 2);

						g.DrawPath(penDark, path);

						path.Reset();

						path.AddLine(left,bottom,right - 2,bottom);
						path.AddLine(right,bottom - 2,right,top + 2);
						path.AddLine(right - 1,top + 1,right - 1,top + 1);
						
						g.DrawPath(penMidDark,path);

				  
						break;                						
				}
			}

			return;
		}

		#endregion // DrawTabBorders

		#region GetBorderWidths

		/// <summary>
		/// Returns the border widths for the tab.
		/// </summary>
		/// <param name="tab"></param>
		/// <param name="borderWidths"></param>
		/// <returns></returns>
		protected internal virtual bool GetBorderWidths( TabItemBase tab,
			ref UIElementBorderWidths borderWidths)
		{

			if ( tab == null )
				return false;

			TabStyle tabStyle = this.Settings.TabStyleResolved;

			// State buttons take their border widths from the button style. Other styles take them
			// from the border style, which depends on the tab style.
			if ( TabStyle.StateButtons == tabStyle )
						
			{
				UIElementButtonStyle drawStyle = this.Settings.TabButtonStyleResolved;

				borderWidths = DrawUtility.CalculateButtonBorderWidths( 
					drawStyle,
					UIElementButtonState.Normal,
					this.GetBorderSides( tab ),
					null, 
					true );
			}
			else
			{				
				UIElementBorderStyle borderStyle = this.BaseBorderStyle;

				borderWidths = DrawUtility.CalculateBorderWidths(borderStyle, this.GetBorderSides( tab ));				
			}

			return true;

		}

		#endregion // GetBorderWidths

		#region SelectedTabOverlapBefore

		/// <summary>
		/// Returns the amount that the selected tab should overlap the tab before it (on the left or top).
		/// </summary>
		protected internal virtual int SelectedTabOverlapBefore
		{
			get
			{
				TabStyle tabStyle = this.Settings.TabStyleResolved;
				if ( tabStyle == TabStyle.PropertyPage )
					return 2;

				return 0;
			}
		}

		#endregion // SelectedTabOverlapBefore

		#region SelectedTabOverlapAfter

		/// <summary>
		/// Returns the amount that the selected tab should overlap the tab after it (on the right or bottom).
		/// </summary>
		protected internal virtual int SelectedTabOverlapAfter
		{
			get
			{
				TabStyle tabStyle = this.Settings.TabStyleResolved;
				if ( tabStyle == TabStyle.PropertyPage )
					return 2;

				return 0;
			}
		}

		#endregion // SelectedTabOverlapAfter

		#region SpaceBeforeTabs

		/// <summary>
		/// A space (margin) that should be included before the tabs area.
		/// </summary>
		protected internal virtual int SpaceBeforeTabs
		{
			get
			{
				switch( this.Settings.TabStyleResolved )
				{
					case TabStyle.PropertyPage:
					case TabStyle.Flat:
						return 2;

					case TabStyle.VisualStudio:
						if ( this.Settings.TabSizingResolved == TabSizing.Justified )
							return 3;

						return 4;
				}

				return 0;
			}
		}

		#endregion // SpaceBeforeTabs

		#region SpaceAfterTabs

		/// <summary>
		/// A space (margin) that should be included after the tabs area.
		/// </summary>
		protected internal virtual int SpaceAfterTabs
		{
			get
			{
				switch( this.Settings.TabStyleResolved )
				{
					case TabStyle.Flat:
					case TabStyle.PropertyPage:
						return 2;

					case TabStyle.VisualStudio:
						if ( this.Settings.TabSizingResolved == TabSizing.Justified )
							return 2;
						else
							return 0;
				}

				return 0;
			}
		}

		#endregion // SpaceAfterTabs

		#region GetBorderSides

		/// <summary>
		/// Returns the sides on which the borders need to be drawn for the the tab
		/// </summary>
		/// <param name="tab"></param>
		/// <returns></returns>
		protected internal virtual Border3DSide GetBorderSides( TabItemBase tab )
		{
			if ( null == tab )
				return Border3DSide.All;

			TabStyle tabStyle	= this.Settings.TabStyleResolved;

			// Wizard tabs draw no sides, and state buttons draw all four. Other styles leave out
			// the side that faces the tab page.
			if ( tabStyle == TabStyle.Wizard )
				return 0;
			if ( tabStyle == TabStyle.StateButtons )
				return Border3DSide.All;			
			
			switch( this.Settings.TabLocation ) 
			{
				case TabLocation.Left:
					return Border3DSide.Left | Border3DSide.Bottom | Border3DSide.Top;

				case TabLocation.Right:
					return Border3DSide.Right | Border3DSide.Bottom | Border3DSide.Top;

				case TabLocation.Bottom:
					return Border3DSide.Right | Border3DSide.Bottom | Border3DSide.Left;

				case TabLocation.Top:
					return Border3DSide.Right | Border3DSide.Top | Border3DSide.Left;										
			}

			return Border3DSide.All;
		}
		
		#endregion //GetBorderSides

		#region ResolveScrollButtonAppearance

		/// <summary>
		/// Method that is a callback to resolve the scroll button appearance.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <remarks>
		/// <p class="body">It is a virtual member and is class overridable.</p>
		/// </remarks>
		protected internal virtual void ResolveScrollButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			
		}

		#endregion // ResolveScrollButtonAppearance

		#region GetColorMapTable

		/// <summary>
		/// Returns a table of colors that will be swapped when drawing the tab. 
		/// </summary>
		protected internal virtual System.Drawing.Imaging.ColorMap[] GetImageColorMapTable( TabItemBase tab, object appearanceImage )
		{
			// A colour map is built only for images that come from the image list, that is, an
			// index or key rather than an Image. In those images the list's transparent colour is
			// mapped to Transparent.
			if ( this.Settings.ImageList != null &&
				this.Settings.ImageList.TransparentColor != Color.Transparent &&
				appearanceImage != null && 
				!( appearanceImage is Image ) )
			{
				// The color mapping table used to show the transparent colors correctly.
				//
				ColorMap[] colorMap = new ColorMap[1];
				ColorMap map = new ColorMap();

				map.NewColor = Color.Transparent;
				map.OldColor = this.Settings.ImageList.TransparentColor;
				colorMap[0]  = map;
				
				return colorMap;

			}

			// Default to no colors converted
			return null;
		}

		#endregion // GetColorMapTable

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when something in one of its subobjects changes. Notifies the control
		/// that something has changed.
		/// </summary>
		/// <param name="propChange">PropChangeInfo object that contains information about 
		/// the subobject that changed.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// A change to TabSizing can make every tab fit, so the scroll position is checked
			// before the layout is redone.
			if ( null != propChange.FindPropId( TabPropertyIds.TabSizing ) )
				this.EnsureCanScroll( );
			

			// We need to also do this so the tabs get laid out.
			// 
			this.RecalculateItemSize( false, true );

			if ( this.tabItems == propChange.Source )
			{
				this.NotifyPropChange( TabPropertyIds.Tabs, propChange );
			}
			else if ( this.tabSettings == propChange.Source )
			{
				this.NotifyPropChange( TabPropertyIds.Settings, propChange );
			}

			base.OnSubObjectPropChanged (propChange);
		}

		#endregion // OnSubObjectPropChanged

		#endregion // Methods (Protected)

		#region Methods (Private)

		#region EnsureCanScroll

		/// <summary>
		/// Makes sure that the display won't scroll past the end and beginning edges of
		/// the display area if scrolled.
		/// </summary>
		private void EnsureCanScroll()
		{
			// When no tab is visible there is nothing to scroll, and the index getters would
			// return -1.
			if ( this.Tabs.VisibleItemsCount == 0 )
				return;

			Size availableSize = this.CalculateAvailableTabButtonBoundSize();
			Size totalDispSize = this.CalculateAllTabSize( false, false );
			bool isVertical = this.Settings.IsVerticalTab;

			// When all the tabs fit, scrolling is reset so the first visible tab is shown first.
			// When they overflow, the current scroll position is kept.
			if (isVertical)
			{
				if (availableSize.Height >= totalDispSize.Height)
					this.FirstDisplayedTab = this.GetFirstVisibleTab( false );
				else
					return;
			}
			else
			{
				if (availableSize.Width >= totalDispSize.Width)
					this.FirstDisplayedTab = this.GetFirstVisibleTab( false );
				else
					return;
			}
		}
		#endregion // EnsureCanScroll

		#region CalculateAllTabSize

		/// <summary>
		/// Adds up the extents of the visible tabs along the strip, plus the spacing between
		/// neighbours but not at either end, and takes the largest cross-axis size. For example,
		/// three tabs of widths 50, 60 and 70 with 2 pixels of spacing come to 184 wide.
		/// </summary>
		private Size CalculateAllTabSize( bool limitToTabWidth, bool compensateForSelectedTab )
		{
			bool isVertical = this.Settings.IsVerticalTab;
			Size size = Size.Empty;

			TabItemBase prevVisibleTab = null;
			int tabSpacing = this.Settings.InterTabSpacingResolved;

			foreach ( TabItemBase tab in this.Tabs )
			{
				if ( ! tab.Visible )
					continue;

				if ( isVertical )
				{
					// Add space for the spacing
					if ( prevVisibleTab != null )
						size.Height += tabSpacing;

					// Add this tabs size
					//
					size.Height += tab.DisplaySize.Height;

					if (tab.DisplaySize.Width > size.Width)
						size.Width = tab.DisplaySize.Width;
				}
				else
				{
					// Add space for the spacing
					if ( prevVisibleTab != null )
						size.Width += tabSpacing;

					// Add this tabs size
					//
					size.Width += tab.DisplaySize.Width;

					if (tab.DisplaySize.Height > size.Height)
						size.Height = tab.DisplaySize.Height;
				}

				prevVisibleTab = tab;
			}

			// A TabHeight of -1 means it is not set. Otherwise it overrides the measured
			// cross-axis size.
			if ( limitToTabWidth && this.Settings.TabHeight != TabSettings.TabHeightDefault )
			{
				if (isVertical)
					size.Width = this.Settings.TabHeight;
				else
					size.Height = this.Settings.TabHeight;
			}

			// This fudges the size to compensate for the slight amount it displaces the selected
			// tab. Keep this in mind if the way the selected tab is being drawn changes.
			//
			if ( compensateForSelectedTab && this.Settings.DisplayTabClientEdge )
			{
				if (isVertical)
					size.Width += this.Settings.SelectTabHeightIncrease + this.Settings.TabLineHeight;
				else
					size.Height += this.Settings.SelectTabHeightIncrease + this.Settings.TabLineHeight;
			}

			return size;			
		}
		#endregion // CalculateAllTabSize

		#region ResolveTabItemSize

		private void ResolveTabItemSize()
		{
			TabStyle tabStyle = this.Settings.TabStyleResolved;		
			// Wizard-style tabs take up no space at all, so every tab is given a zero size and no
			// sizing mode is applied.
			if ( tabStyle == TabStyle.Wizard ) 
			{ 
				foreach( TabItemBase tabItem in this.Tabs ) 
					tabItem.DisplaySize = Size.Empty; 

				return; 
			}

			// Set the display size back to the original size
			foreach( TabItemBase tabItem in this.Tabs ) 
			{
				// Each pass starts again from the measured size that InitTabSizes stored. Without
				// this, repeated calls would compound the previous mode's adjustments.
				tabItem.DisplaySize = tabItem.OriginalDisplaySize;
			}				

			TabSizing tabSizing = this.Settings.TabSizingResolved;
			Size availableSize = this.CalculateAvailableTabButtonBoundSize();

			// we need to make sure the tabs that are displayed do not exceed
			// the width of the control.
			//
			Size totalDispSize        = CalculateAllTabSize( true, false );
			bool allTabsAreDisplayed  = 
				this.Settings.IsVerticalTab ? 
				availableSize.Height >= totalDispSize.Height :
				availableSize.Width >= totalDispSize.Width;
			
			// Justified sizing only matters when the tabs overflow. When everything already fits,
			// each tab simply keeps its natural size.
			if (tabSizing == TabSizing.Justified && allTabsAreDisplayed)
				tabSizing = TabSizing.AutoSize;

			bool isVertical = this.Settings.IsVerticalTab;

			if ( tabSizing == TabSizing.AutoSize ) 
			{ 
				foreach( TabItemBase tabItem in this.Tabs ) 
				{  
					if ( isVertical )
						tabItem.DisplaySize = new Size( totalDispSize.Width, tabItem.TotalSize.Height );
					else
						tabItem.DisplaySize = new Size( tabItem.TotalSize.Width, totalDispSize.Height );
				} 
			}
			else if ( tabSizing == TabSizing.Fixed ) 
			{
				int fixedTabWidth = this.Settings.TabWidth;

				foreach( TabItemBase tabItem in this.Tabs )
				{
					// A tab's own TabWidth takes precedence over the global TabWidth. When neither
					// is set, the tab keeps its natural size.
					if ( fixedTabWidth == TabSettings.TabWidthDefault && tabItem.TabWidth == TabSettings.TabWidthDefault)
					{
						// Default to first tabs size
						//
						if ( isVertical )
							tabItem.DisplaySize = new Size( totalDispSize.Width, tabItem.TotalSize.Height );
						else
							tabItem.DisplaySize = new Size( tabItem.TotalSize.Width, totalDispSize.Height );
					}
					else if ( tabItem.TabWidth != TabSettings.TabWidthDefault )
					{
						// Use this tabs own size
						//
						if ( isVertical )
							tabItem.DisplaySize = new Size( totalDispSize.Width, tabItem.TabWidth );
						else
							tabItem.DisplaySize = new Size( tabItem.TabWidth, totalDispSize.Height );
					}
					else
					{
						// Use the global setting
						//
						if ( isVertical )
							tabItem.DisplaySize = new Size( totalDispSize.Width,  fixedTabWidth );
						else
							tabItem.DisplaySize = new Size( fixedTabWidth,  totalDispSize.Height );
					}
				}
			}
			else if ( tabSizing == TabSizing.Compressed ) 
			{
				// In Compressed mode, unselected tabs shrink to the largest content-only size, and
				// the selected tab grows to the largest total size. So the selected tab is the
				// only one drawn at full width.
				Size minSize = Size.Empty;
				Size maxSize = Size.Empty;

				// Use the width of the smallest element
				//
				//One of these will be different no matter what!
				if ( this.Settings.TabStyleResolved == TabStyle.StateButtons)
					minSize = this.CalculateButtonImageAndTextSize(null, this.Settings.ImageSize, System.Drawing.Size.Empty, ContentAlignment.MiddleCenter);
				else
					minSize = this.CalculateImageAndTextSize(null, this.Settings.ImageSize, System.Drawing.Size.Empty, ContentAlignment.MiddleCenter);
 
				foreach ( TabItemBase tabItem in this.Tabs )				
				{
					Size tabSize;
					if ( this.Settings.TabStyleResolved == TabStyle.StateButtons )
						tabSize = this.CalculateButtonImageAndTextSize(tabItem, tabItem.ImageSize, System.Drawing.Size.Empty, ContentAlignment.MiddleCenter);
					else
						tabSize = this.CalculateImageAndTextSize(tabItem, tabItem.ImageSize, System.Drawing.Size.Empty, ContentAlignment.MiddleCenter);

					if ( minSize.Width < tabSize.Width )
						minSize.Width = tabSize.Width;
					if ( minSize.Height < tabSize.Height )
						minSize.Height = tabSize.Height;

					//Get the selected tab size
					if ( maxSize.Width < tabItem.TotalSize.Width )
						maxSize.Width = tabItem.TotalSize.Width;
					if ( maxSize.Height < tabItem.TotalSize.Height )
						maxSize.Height = tabItem.TotalSize.Height;
				} 

				// Now loop through and compress the labels where necessary
				foreach (TabItemBase tabItem in this.Tabs )
				{
					if (tabItem.IsSelected)
					{
						if ( isVertical )
							tabItem.DisplaySize = new Size( totalDispSize.Width, maxSize.Height );
						else
							tabItem.DisplaySize = new Size( maxSize.Width, totalDispSize.Height );
					}
					else
					{
						if ( isVertical )
							tabItem.DisplaySize = new Size( totalDispSize.Width, minSize.Height );
						else
							tabItem.DisplaySize = new Size( minSize.Width, totalDispSize.Height );
					}
				}	
			} 
			else if ( tabSizing == TabSizing.Justified ) 
			{
				// Calculate an even fixed size for them to take
				//
				int justifiedSize	   = isVertical ? availableSize.Height : availableSize.Width;
				int totalVisibleTabs = this.Tabs.VisibleItemsCount;
				if ( justifiedSize <= 0 || totalVisibleTabs == 0 )
					return;

				int tabSpacing = this.Settings.InterTabSpacingResolved;				
				int sizeWithoutSpacing = justifiedSize - ( (totalVisibleTabs - 1) * tabSpacing );

				int numTabsRemaining = totalVisibleTabs;
				// Each tab starts from an equal share of the space left once the gaps between
				// visible tabs are taken out. For example, 400 pixels across 4 tabs with 2 pixels
				// of spacing leaves 400 - 3*2 = 394, so the share is floor(394 / 4) = 98.
				int fixedTabSize = (int)Math.Floor( (((double)(sizeWithoutSpacing)) / ((double)totalVisibleTabs)) );
				// Create a collection to track all the tabs whose size is greater than the fixed
				// tabSizes.
				//
				ArrayList list = new ArrayList( totalVisibleTabs );

				foreach( TabItemBase tabItem in this.Tabs ) 
				{ 
					if (!tabItem.Visible)
						continue;

					//Decrement the remaining tabs
					numTabsRemaining--;

					// Check to see if the tab is smaller than the fixed tab size, if so give it
					// its own size.
					//
					if ( isVertical && tabItem.TotalSize.Height <= fixedTabSize )
					{
						tabItem.DisplaySize = new Size( totalDispSize.Width, tabItem.TotalSize.Height );

						//Decrement the Availablewith
						justifiedSize -= tabItem.TotalSize.Height;

						// decrement the total
						totalVisibleTabs--;
					}
					else if ( !isVertical && tabItem.TotalSize.Width <= fixedTabSize )
					{
						tabItem.DisplaySize = new Size( tabItem.TotalSize.Width, totalDispSize.Height );

						//Decrement the Availablewith
						justifiedSize -= tabItem.TotalSize.Width;

						// decrement the total
						totalVisibleTabs--;
					}
					else
					{
						// if the tab is larger than the fixed tab size, set the tab to the
						// fixed tab size.
						if ( isVertical )
							tabItem.DisplaySize = new Size( totalDispSize.Width,  fixedTabSize );
						else
							tabItem.DisplaySize = new Size( fixedTabSize, totalDispSize.Height );

						justifiedSize -= fixedTabSize;
						list.Add( tabItem );
					}

					//Subtrac the spacing from the justified Width left
					//
					if (numTabsRemaining > 0)
						justifiedSize -= tabSpacing;
				}

				// Distribute the left over pixels one at a time among the tabs that were
				// given the fixed size.
				//
				while ( justifiedSize > 0 && totalVisibleTabs > 0 )
				{
					for ( int j = 0; j < list.Count; j++ )
					{
						TabItemBase item = list[j] as TabItemBase;

						// A tab that has already grown back to its natural size is dropped from
						// the list. The index is stepped back so the tab that slides into this
						// slot is not skipped.
						if ( isVertical && item.DisplaySize.Height >= item.TotalSize.Height ||
							!isVertical && item.DisplaySize.Width >= item.TotalSize.Width )
						{
							totalVisibleTabs--;
							list.RemoveAt( j );
							j--;
						}

						if ( isVertical )
							item.DisplaySize = new Size( item.DisplaySize.Width, item.DisplaySize.Height + 1 );
						else
							item.DisplaySize = new Size( item.DisplaySize.Width + 1, item.DisplaySize.Height );

						justifiedSize--;

						if ( justifiedSize <= 0 )
							break;
					}
				}
			} 
			else if ( tabSizing == TabSizing.TabsPerRow ) 
			{
				int tabsPerRow = this.Settings.TabsPerRow;				

				// Calculate an even fixed size for them to take
				//
				int tempSize = isVertical ? availableSize.Height : availableSize.Width;

				if ( tempSize <= 0 )
					return;

				// Calculate the size a tab can be to hold the number of tabsPerRow the user wishes
				//
				int fixedTabTotSize = (int)Math.Floor( ((double)(tempSize)) / ((double) tabsPerRow));
				
				// Loop through the tabs and assign each one the correct size
				//
				foreach ( TabItemBase tabItem in this.Tabs )
				{
					if ( isVertical )
						tabItem.DisplaySize = new Size( totalDispSize.Width,  fixedTabTotSize );
					else
						tabItem.DisplaySize = new Size( fixedTabTotSize,  totalDispSize.Height );
				}
			}
		}
		#endregion // ResolveTabItemSize
        
		#region InitTabSizes

		private void InitTabSizes( bool limitToAvailabeSize )
		{
			System.Drawing.Graphics graphics = null;
			System.Windows.Forms.Control  control   = this.AssociatedControl;
			Size availableSize = this.AvailableSize;

			// Data which we use to obtain the reference from and create the reference graphics
			//
			Font baseFont                            = null;
			System.Drawing.Bitmap           bogusBitmap  = null;

			// The reference graphics is disposed in finally, so it is released even if measuring a
			// tab throws.
			try
			{

				// With no associated control, BaseFont is used, and if that is also null, the
				// Control default font is used. With a control, the control's own font always
				// wins.
				if ( null == control )										
				{   
					// If there is no associated control, then use the default font.	
					//
					if ( this.BaseFont == null )
						baseFont = System.Windows.Forms.Control.DefaultFont;
					else
						baseFont = this.BaseFont;					
					
					graphics = DrawUtility.CreateReferenceGraphics( null );					
				}
				else
				{
					// Use the controls font, if it is available.
					//
					baseFont = control.Font;					

					graphics = DrawUtility.CreateReferenceGraphics( control );
				}

				bool isVerticalCaption  = this.Settings.IsVerticalCaption;
				bool isCaptionRotated   = this.Settings.IsRotatedCaption;
				bool isVerticalTab		= this.Settings.IsVerticalTab;
				bool isStateButton		= this.Settings.TabStyleResolved == TabStyle.StateButtons;

				TabState tabState;
				AppearanceData appData;
				AppearancePropFlags requestedProps;
				HAlign textHAlign;
				VAlign textVAlign;
				HAlign imageHAlign;
				VAlign imageVAlign;

				// Loop through each tab to set the sizes.
				//
				foreach ( TabItemBase tab in this.Tabs )
				{					
					// Get the appearance for each tabItem
					//
					appData = new AppearanceData();
					requestedProps = AppearancePropFlags.AllRender;
					tabState = tab.IsHotTrackItem ? TabState.Hot : TabState.Normal;

					if ( tab.IsSelected )
						tabState |= TabState.Selected;

					tab.ResolveAppearance( tabState, ref appData, ref requestedProps );

					// Text is always measured in bold, so a tab does not need to grow when it
					// becomes selected and is drawn bold.
					appData.FontData.Bold = DefaultableBoolean.True;
					

					// Get the Image and the Text Alignments
					//
					textHAlign = appData.TextHAlign;
					textVAlign = appData.TextVAlign;
					imageHAlign = appData.ImageHAlign;
					imageVAlign = appData.ImageVAlign;

					// The alignments are converted to their logical form for rotated or vertical
					// captions before the image position is worked out.
					TabInfo.TranslateAlignment( ref textHAlign, ref textVAlign, isVerticalCaption, isCaptionRotated );
					TabInfo.TranslateAlignment( ref imageHAlign, ref imageVAlign, isVerticalCaption, isCaptionRotated );

					string text = tab.Text;

					// Will always want a text size, so this is a caption test.
					if(text == null || text.Length == 0)
						text = "Wj";

					tab.TextSize = ImageAndTextUIElement.CalculateTextSize(  
						text,
						this.Settings.HotkeyPrefix,
						this.Settings.IsVerticalCaption,
						graphics,
						baseFont,
						ref appData,
						null );	

					Image appearanceImage = appData.GetImage( this.Settings.ImageList );

					// Create a resolved image size.
					//
					tab.ImageSize = ImageAndTextUIElement.CalculateImageSize( 
											   appearanceImage,
											   this.Settings.ScaleImages,
											   this.Settings.ImageSize, false );

					ContentAlignment calcAlignment = AppearanceData.ContentAlignmentFromHVAlign( imageHAlign, imageVAlign );

					// Now Create a margin to position the tab correctly, using either the Button or Image and Text version
					//
					Size tabSize;
					if ( isStateButton )
						tabSize = this.CalculateButtonImageAndTextSize( null, tab.ImageSize, tab.TextSize, calcAlignment );
					else
						tabSize = this.CalculateImageAndTextSize( null, tab.ImageSize, tab.TextSize, calcAlignment );

					// If we are limiting tab sizes, size them the NON-rotated way.
					if ( limitToAvailabeSize )
					{
						if ( !isVerticalTab && tabSize.Height > availableSize.Height )
							tabSize.Height = availableSize.Height;
						else if ( isVerticalTab && tabSize.Width > availableSize.Width )
							tabSize.Width = availableSize.Width;
					}

					// Restrict the tab size to the maximum tab width, if one is specified.
					if (this.tabSettings.MaxTabWidth != 0)
					{
						if (!isVerticalTab && tabSize.Width > this.tabSettings.MaxTabWidth)
							tabSize.Width = this.tabSettings.MaxTabWidth;
						else if (isVerticalTab && tabSize.Height > this.tabSettings.MaxTabWidth)
							tabSize.Height = this.tabSettings.MaxTabWidth;

					}

					tab.TotalSize					= tabSize;
					// OriginalDisplaySize is the baseline that ResolveTabItemSize resets every tab
					// to before it applies the sizing mode.
					tab.OriginalDisplaySize		= tabSize;				
				}
			}
			finally
			{
				if ( null != graphics )
					graphics.Dispose();

				if ( null != bogusBitmap )
					bogusBitmap.Dispose();
			}
		}

		#endregion // InitTabSizes               

		#region GetButtonImageAndTextExtentWithBorders

		/// <summary>
		/// Measures a state-button tab. When GetBorderWidths reports that no borders apply, the
		/// button style's own sizing is used directly. Otherwise the content is measured borderless
		/// and only the border widths on the drawn sides are added.
		/// </summary>
		private Size CalculateButtonImageAndTextSize( TabItemBase tab, Size imageSize, Size textSize, ContentAlignment imageAlignment )
		{
			UIElementBorderWidths borderWidths = new UIElementBorderWidths();

			// See if we need to include borders.  If no borders are needed, we may be able to just evaluate
			// this quickly
			//
			if ( ! this.GetBorderWidths( tab, ref borderWidths ) )
			{
				return ImageAndTextUIElement.CalculateButtonImageAndTextSize(						
									imageSize,
									textSize,
									Size.Empty,
									Size.Empty,
									this.Settings.Padding,
									false,
									this.Settings.TabButtonStyleResolved,
									UIElementButtonType.Toggle,
									this.GetBorderSides( tab ),
									imageAlignment );

			}

			// Now do the hard way: calculate the size without borders and then
			// add the border widths for the outside edges.
			//
			Size computedSize = ImageAndTextUIElement.CalculateButtonImageAndTextSize(						
					imageSize,
					textSize,
					Size.Empty,
					Size.Empty,
					this.Settings.Padding,
					false,
					UIElementButtonStyle.Borderless,
					UIElementButtonType.Toggle,
					this.GetBorderSides( tab ),
					imageAlignment );

			// Next we need to re-evaluate the borders for the buttons due to the user.
			//
			this.GetBorderWidths( tab, ref borderWidths );

			return this.GetSizeIncludingBordersWithButtonOuterEdge( tab, computedSize, borderWidths );
		}

		#endregion // GetButtonImageAndTextExtentWithBorders

		#region GetSizeIncludingBordersWithButtonOuterEdge

		/// <summary>
		/// A border width is added only for sides that GetBorderSides actually draws. For example,
		/// a Top-located tab gets no bottom border width added to its height.
		/// </summary>
		private Size GetSizeIncludingBordersWithButtonOuterEdge( TabItemBase tab, Size computedSize, UIElementBorderWidths borderWidths )
		{
		    // When adding the border widths, note that I am only using the
			// border widths that match the appropriate border side.
			Border3DSide borderSides = this.GetBorderSides( tab );

			if ( ( borderSides & Border3DSide.Left ) == Border3DSide.Left )
				computedSize.Width += borderWidths.Left;

			if ( ( borderSides & Border3DSide.Right ) == Border3DSide.Right )
				computedSize.Width += borderWidths.Right;

			if ( ( borderSides & Border3DSide.Top ) == Border3DSide.Top )
				computedSize.Height += borderWidths.Top;

			if ( ( borderSides & Border3DSide.Bottom ) == Border3DSide.Bottom )
				computedSize.Height += borderWidths.Bottom;

			return computedSize;
		}

		#endregion // GetSizeIncludingBordersWithButtonOuterEdge

		/// <summary>
		/// This is the same scheme as the state-button version, but for the ordinary image-and-text
		/// layout.
		/// </summary>
		private Size CalculateImageAndTextSize( TabItemBase tab, Size imageSize, Size textSize, ContentAlignment imageAlignment )
		{
			UIElementBorderWidths borderWidths = new UIElementBorderWidths();

			// If no borders are needed, calculate the size with the base border style.
			//
			if ( ! this.GetBorderWidths( tab, ref borderWidths ) )
			{
				return ImageAndTextUIElement.CalculateImageAndTextSize(
								imageSize,
								textSize,
								System.Drawing.Size.Empty,
								System.Drawing.Size.Empty,
								this.Settings.Padding,
								false,
								this.BaseBorderStyle,
								this.GetBorderSides( tab ),
								imageAlignment );
			}

			// Get the size of the image and text without any borders.
			//
			Size computedSize =	ImageAndTextUIElement.CalculateImageAndTextSize(
								imageSize,
								textSize,
								System.Drawing.Size.Empty,
								System.Drawing.Size.Empty,
								this.Settings.Padding,
								false,
                                UIElementBorderStyle.None,
								this.GetBorderSides( tab ),
								imageAlignment );

			// Then evaluate the border widths and add them to our size.
			//
			this.GetBorderWidths( tab, ref borderWidths );

			return this.GetSizeIncludingBordersWithButtonOuterEdge( tab, computedSize, borderWidths );
		}
        
		/// <summary>
		/// Determines whether the tab is fully displayed in the available space.
		/// </summary>
		/// <param name="tab"></param>
		/// <returns></returns>
		private bool IsLastTabOnScreen( TabItemBase tab )
		{
			// A null or hidden tab is reported as not on screen. Callers pass the results of
			// Get*VisibleTab, which can be null.
			if ( null == tab || !tab.Visible )
				return false;

			// If the tab is the FirstDisplayedTab then it's surely on the display.
			// 
			if ( tab == this.FirstDisplayedTab )
				return true;

			Size availableSize = this.CalculateAvailableTabButtonBoundSize();
			int tabSpacing     = this.Settings.InterTabSpacingResolved;
			bool isVertical    = this.Settings.IsVerticalTab;

			// Starting at the first displayed tab, this walks forward and subtracts each visible
			// tab's extent plus spacing. The target counts as on screen only if it is reached
			// before a tab fails to fit.
			for ( int i = this.FirstDisplayedTabIndex; i < this.Tabs.Count; i++ )
			{
				TabItemBase iterTab = this.Tabs[i];

				if ( ! iterTab.Visible )
					continue;

				if ( !isVertical )
				{
					if (availableSize.Width < iterTab.DisplaySize.Width)
						break; // Return out of scope, there won't be any more tabs.
				}

				if (isVertical)
				{
					if (availableSize.Height < iterTab.DisplaySize.Height)
						break; // Return out of scope, there won't be any more tabs.
				}

				if ( isVertical )
					availableSize.Height = availableSize.Height - (iterTab.DisplaySize.Height + tabSpacing);
				else
					availableSize.Width = availableSize.Width - (iterTab.DisplaySize.Width + tabSpacing);

				if (iterTab == tab)
					return true;
			}

			return false;
		}

		/// <summary>
		/// The usable length for tab buttons is AvailableSize minus the close button, then both
		/// scroll buttons, then the margins before and after the tabs. The result can go to zero or
		/// below.
		/// </summary>
		private Size CalculateAvailableTabButtonBoundSize()
		{
			this.CalculateAllTabSize( false, false );

			Size sysButtonSize     = this.ButtonSize;
			Size availableButtonSize  = this.AvailableSize;

			bool isVertical        = this.Settings.IsVerticalTab;
			bool showCloseButton   = this.Settings.ShowCloseButton;

			// The close button takes one button length, and the scroll buttons take two when they
			// are shown.
			if (showCloseButton)
			{
				if (isVertical)
					availableButtonSize.Height -= sysButtonSize.Height;
				else
					availableButtonSize.Width -= sysButtonSize.Width;
			}

			// IsScrollButtonNeeded can read FirstDisplayedTab, and that getter normalises the
			// stored index as a side effect.
			bool isNavButtonNeeded   = this.IsScrollButtonNeeded();

			if (isNavButtonNeeded)
			{
				if (isVertical)
					availableButtonSize.Height -= (sysButtonSize.Height * 2);
				else
					availableButtonSize.Width -= (sysButtonSize.Width * 2);			

			}

			// Check the distance before and after values to make sure we don't draw over them
			//
			if (isVertical)
				availableButtonSize.Height -= ( this.SpaceAfterTabs + this.SpaceBeforeTabs );
			else
				availableButtonSize.Width -= ( this.SpaceAfterTabs + this.SpaceBeforeTabs);

			return availableButtonSize;
			
		}
        		
		#endregion // Methods (Private)
	}
}
