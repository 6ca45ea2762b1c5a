/*
 * Holds the toolbar manager's nested helper types and its interface members. A per-thread mouse
 * hook wraps each hooked mouse message in a MouseHookEventArgs, hands it to OnMouseHookEvent, and
 * swallows the message when a handler sets EatMessage. Toolbar appearance is resolved by layering
 * the toolbar's own appearances, then the manager-wide ones, then falling back to the dock
 * container's colors. Property changes from owned objects are forwarded to NotifyPropChange, and
 * changes to child toolbars are mirrored onto MDI merge toolbars with the same key. BeginInit
 * marks the manager as initializing, while EndInit places deserialized dock areas, hooks designer,
 * form and Load events, and sets up docked positions now or on Load. EditorOwner answers
 * embeddable-editor queries from the ToolBase passed as context, and MdiSysCommandWindow wraps MDI
 * activate and destroy messages in redraw suspension.
 */
using System;
using System.Drawing;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Runtime.InteropServices;

using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Use the UltraToolbarsManager to display a fully adaptable toolbars and menu interface. Toolbars can be docked and undocked, and the interface can be customized at run time. You can give the user the ability to customize the toolbars, and their behavior can reflect changes in either line-of-business logic, or personal working environment.
	/// </summary>
	public partial class UltraToolbarsManager
		:
		UltraComponentControlManagerBase,
		IUltraLicensedComponent, 
		System.ComponentModel.ISupportInitialize, 
		IToolsCollectionOwner,
		System.ComponentModel.IExtenderProvider, 
		System.Windows.Forms.IMessageFilter,
		IImageListProvider
	{
		#region Static Variables

		/// <summary>
		/// Static, so one handler and one hook wrapper are shared by every manager in the
		/// AppDomain, and the wrapper hooks whichever thread was current when Install ran.
		/// </summary>
		private static MouseHookEventHandler mouseHookHandler = null;
		private static ThreadMouseHook mouseHook = null;

		internal static System.Drawing.Font defaultFont = new System.Drawing.Font( "Tahoma", 8.25f, FontStyle.Bold );

		/// <summary>
		/// Read from the resources once, at type initialization, so a later change of UI culture
		/// does not change it.
		/// </summary>
		internal static readonly string dockAreaNameSuffix = ResourceStrings.GetString( "DockAreaNameSuffix" );
		internal static readonly string registryKeyPath = "Software\\Infragistics\\UltraWinToolbars";

		/// <summary>
		/// Each key is a distinct object compared only by identity, so no two keys can collide,
		/// whatever their names.
		/// </summary>
		private static readonly object AfterComponentResetEventKey = new object();
		private static readonly object AfterCustomizeDialogClosedEventKey = new object();
		private static readonly object AfterToolActivateEventKey = new object();
		private static readonly object AfterToolCloseupEventKey = new object();
		private static readonly object AfterToolDropdownEventKey = new object();
		private static readonly object AfterToolDeactivateEventKey = new object();
		private static readonly object AfterToolbarResetEventKey = new object();
		private static readonly object BeforeComponentResetEventKey = new object();
		private static readonly object BeforeDisplayCustomizeDialogEventKey = new object();
		private static readonly object BeforeDisplayMoreItemsDialogEventKey = new object();
		private static readonly object BeforeToolActivateEventKey = new object();
		private static readonly object BeforeToolbarListDropdownEventKey = new object();
		private static readonly object BeforeToolbarResetEventKey = new object();
		private static readonly object BeforeToolDropdownEventKey = new object();
		private static readonly object TearawayToolbarCreatedEventKey = new object();
		private static readonly object ToolbarModifiedEventKey = new object();
		private static readonly object ToolClickEventKey = new object();
		private static readonly object ToolDoubleClickEventKey = new object();
		private static readonly object ToolKeyDownEventKey = new object();
		private static readonly object ToolKeyPressEventKey = new object();
		private static readonly object ToolKeyUpEventKey = new object();
		private static readonly object ToolValueChangedEventKey = new object();
		/// <summary>
		/// Like the named keys above, these are distinct objects used only for their identity.
		/// </summary>
		private static readonly object eventKey23 = new object();
		private static readonly object eventKey24 = new object();
		private static readonly object eventKey25 = new object();

		#endregion // Static Variables

		#region MouseHook Event

		/// <summary>
		/// A delegate that receives notification of Mouse Hook events
		/// </summary>
		public delegate void MouseHookEventHandler(object sender, UltraToolbarsManager.MouseHookEventArgs e);

		/// <summary>
		/// Class to simulate mouse messages
		/// </summary>
		public sealed class MouseHookEventArgs : System.EventArgs
		{
			// Private storage for properties
			private int		hookCodeValue;
			private int		messageIdValue;
			private Point	pointValue;
			private IntPtr	hwndValue;
			private int		hitTestValue;
			/// <summary>
			/// Starts false, so each message goes on to CallNextHookEx unless a handler sets it.
			/// Setting it has an effect only when the hook code is non-negative.
			/// </summary>
			private bool	eatMessageValue = false;

			/// <summary>
			/// Create an instance
			/// </summary>
			/// <param name="hookCode">Code of the command being sent to the hook</param>
			/// <param name="messageId">Id of the message being intercepted</param>
			/// <param name="point">Screen point where mouse is</param>
			/// <param name="hwnd">Window handle of the message destination</param>
			/// <param name="hitTestCode">Where in window message is pointing</param>
			public MouseHookEventArgs(int hookCode, int messageId, Point point, IntPtr hwnd, int hitTestCode)
			{
				// Remember property settings
				this.hookCodeValue = hookCode;
				this.messageIdValue = messageId;
				this.pointValue = point;
				this.hwndValue = hwnd;
				this.hitTestValue = hitTestCode;
			}

			#region HookCode
	
			/// <summary>
			/// Gets the Hook Code parameter passed to the handler
			/// </summary>
			public int HookCode
			{
				get 
				{ 
					return this.hookCodeValue; 
				}
			}

			#endregion HookCode

			#region MessageId
	
			/// <summary>
			/// Gets the Windows Message Id
			/// </summary>
			public int MessageId
			{
				get 
				{ 
					return this.messageIdValue; 
				}
			}

			#endregion MessageId

			#region Hwnd
	
			/// <summary>
			/// Gets the Window Handle
			/// </summary>
			public IntPtr Hwnd
			{
				get 
				{ 
					return this.hwndValue; 
				}
			}
	
			#endregion Hwnd
		 
			#region Point
	
			/// <summary>
			/// Gets the Mouse Point
			/// </summary>
			public Point Point
			{
				get 
				{ 
					return this.pointValue; 
				}
			}
		
			#endregion Point

			#region HitTestCode

			/// <summary>
			/// Gets the WindowHitTest location code
			/// </summary>
			public int HitTestCode
			{
				get 
				{ 
					return this.hitTestValue; 
				}
			}

			#endregion HitTestCode

			#region EatMessage Property
	
			/// <summary>
			/// Gets or Sets a value indicating whether the message is stopped from being passed to all the
			/// familar message handlers in the system.
			/// </summary>
			public bool EatMessage
			{
				get 
				{ 
					return this.eatMessageValue; 
				}
				set 
				{ 
					this.eatMessageValue = value; 
				}
			}
	
			#endregion EatMessage Property
		}

		#region ThreadMouseHook Class

		/// <summary>
		/// Wrapper around the thread mouse hook
		/// </summary>
		private class ThreadMouseHook
		{
			/// <summary>
			/// The Windows hook type for mouse messages, passed to SetWindowsHookEx by Install.
			/// </summary>
			private const int WH_MOUSE = 7;

			#region Member Variables
	
			// Cached so that the delegate is not garbage collected
			private NativeWindowMethods.HookProc hookProcedure;

			/// <summary>
			/// Once set it stays true for the life of the wrapper, so Install and Uninstall both
			/// become no-ops after the first failure.
			/// </summary>
			private bool		hookFailed = false;
			/// <summary>
			/// IntPtr.Zero means no hook is installed; while it is nonzero, Install will not hook a
			/// second time.
			/// </summary>
			private IntPtr		hookHandle = IntPtr.Zero;

			#endregion Member Variables
		
			#region Constructors

			/// <summary>
			/// Create an instance
			/// </summary>
			internal ThreadMouseHook()
			{
				this.hookProcedure = new NativeWindowMethods.HookProc(this.HookCallback);
			}

			#endregion Constructors

			#region Install
		
			/// <summary>
			/// Install the hook
			/// </summary>
			internal void Install()
			{
				// Refuses to set a second hook on the same thread and refuses to retry after a
				// failure.
				if (this.hookFailed || this.hookHandle != IntPtr.Zero)
					return;

				try
				{
					// The assert lets the native call run under code access security and is
					// reverted right after the hook is set. The hook targets only the calling
					// thread and passes no module handle, so only that thread's mouse messages
					// reach HookCallback.
					SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
					permission.Assert();

					// Set the hook
					this.hookHandle = NativeWindowMethods.SetWindowsHookEx(WH_MOUSE, this.hookProcedure, 0, AppDomain.GetCurrentThreadId());
					CodeAccessPermission.RevertAssert();
				}
				catch 
				{
					// We don't have the ability to get a system hook
					this.hookFailed = true;
				}
			}

			#endregion Install
		
			#region Uninstall
		
			/// <summary>
			/// Remove the hook
			/// </summary>
			internal void Uninstall()
			{
				// There is nothing to remove if the hook was never set or if setting it failed.
				if (this.hookFailed || this.hookHandle == IntPtr.Zero)
					return;

				try
				{
					SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
					permission.Assert();
					NativeWindowMethods.UnhookWindowsHookEx(this.hookHandle);
					// Cleared only after UnhookWindowsHookEx returns, which lets a later Install
					// set a fresh hook.
					this.hookHandle = IntPtr.Zero;
					CodeAccessPermission.RevertAssert();
				}
				catch 
				{
				}
			}

			#endregion Uninstall
		
			#region HookCallback
	
			/// <summary>
			/// Called by the system for each mouse message of the thread
			/// </summary>
			/// <param name="nCode">Code</param>
			/// <param name="wParam">Message id</param>
			/// <param name="lParam">Structure pointer</param>
			/// <returns></returns>
			private int HookCallback(int nCode, IntPtr wParam, IntPtr lParam)
			{
				// Get the mouse hook structure
				NativeWindowMethods.MouseHookStruct data = (NativeWindowMethods.MouseHookStruct)Marshal.PtrToStructure(lParam, typeof(NativeWindowMethods.MouseHookStruct));

				// Create an event args
				MouseHookEventArgs e = new MouseHookEventArgs(nCode, wParam.ToInt32(), data.CursorPoint.Point, data.WindowHandle, data.HitTestCode);

				// Invoke the event
				UltraToolbarsManager.OnMouseHookEvent(e);

				// If requested to ignore the message do it
				if (e.EatMessage && nCode >= 0)
					return 1;

				// Pass the message to the rest of the hooks
				return NativeWindowMethods.CallNextHookEx(this.hookHandle, nCode, wParam, lParam);
			}
	
			#endregion HookCallback
		}
	
		#endregion ThreadMouseHook Class

		#endregion MouseHook Event	

		#region ResolveToolbarAppearance
		
		/// <summary>
		/// Resolves the appearance for toolbars
		/// </summary>
		/// <param name="toolbar">Toolbar whose appearance is to be resolved</param>
		/// <param name="appearance">Reference to AppearanceData structure which will be returned to the caller with the resolved values based on the requestedProps</param>
		/// <param name="requestedProps">Specified which properties of the Appearance structure need to be resolved</param>
		public void ResolveToolbarAppearance(UltraToolbar toolbar, 
			ref AppearanceData appearance, 
			ref  AppearancePropFlags requestedProps )
		{
			// Defaults for a null toolbar: toolbarType stays 0 and isMainMenuBar stays false, so
			// only the manager-wide appearances and the container fallbacks below apply.
			ToolbarItemState toolbarType = 0;
			bool isMainMenuBar = false;

			if ( null != toolbar )
			{
				toolbarType = toolbar.ToolbarType;
				isMainMenuBar = toolbar.IsMainMenuBar;

				// A floating toolbar merges its FloatingAppearance and a docked one its
				// DockedAppearance. The toolbar's general Appearance is merged after either, then
				// the manager's ToolbarSettings appearance, then the manager's own Appearance.
				if ( DockedPosition.Floating == toolbar.DockedPosition )
				{
					// A floating popup toolbar that has a tear-away owner or root toolbars takes
					// the popup appearance of its tear-away owner and returns at once. This skips
					// every merge and fallback below, including the ForeColor default.
					if ( ToolbarItemState.Popup == toolbarType )
					{
						if ( null != toolbar.TearawayToolOwner
							|| null != toolbar.RootToolbars )
						{
							ResolvePopupAppearance( toolbar.TearawayToolOwner
								, ref appearance, ref requestedProps );
							return;
						}
					}

					if ( toolbar.Settings.HasFloatingAppearance )
						AppearanceData.MergeAppearance( ref appearance, 
							toolbar.Settings.FloatingAppearance.Data, 
							ref requestedProps );
				}
				else
				{
					if ( toolbar.Settings.HasDockedAppearance )
						AppearanceData.MergeAppearance( ref appearance, 
							toolbar.Settings.DockedAppearance.Data, 
							ref requestedProps );
				}

				if ( toolbar.Settings.HasAppearance == true )
					AppearanceData.MergeAppearance( ref appearance, 
						toolbar.Settings.Appearance.Data, 
						ref requestedProps );
			}

			// Get a reference to the toolbar settings associated with this toolbar manager
			if ( this.ToolbarSettings.HasAppearance == true )
				AppearanceData.MergeAppearance( ref appearance, 
					this.ToolbarSettings.Appearance.Data, 
					ref requestedProps );

			// Resolved Appearance object with toolbarmanagers appearance properties
			if ( this.HasAppearance == true )
				AppearanceData.MergeAppearance( ref appearance, 
					this.Appearance.Data, 
					ref requestedProps );

			// The fallbacks apply only to properties that are still requested and were not set by
			// any merged appearance. Each fallback clears its flag from requestedProps so the
			// caller sees that property as resolved.
			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) 
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				// Example: in the OfficeXP style a popup toolbar gets the XP dropped-menu color
				// and any other toolbar that is not the main menu bar gets a lightened container
				// BackColor. The main menu bar, and every toolbar in any other style, gets the
				// container's own BackColor.
				if ( ToolbarStyle.OfficeXP == this.Style && ToolbarItemState.Popup == toolbarType )
					appearance.BackColor = XPItemColor.MenuDroppedBackColor;
				else if ( ToolbarStyle.OfficeXP == this.Style && !isMainMenuBar )
					appearance.BackColor = LightenColor( this.DockWithinContainer.BackColor );
				else
					appearance.BackColor = this.DockWithinContainer.BackColor;

				requestedProps &= (AppearancePropFlags)~(long)AppearancePropFlags.BackColor;

				// BorderColor3DBase is defaulted only inside the BackColor fallback. It takes the
				// unlightened container BackColor even when BackColor itself was lightened.
				if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BorderColor3DBase )
					&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
				{
					appearance.BorderColor3DBase = this.DockWithinContainer.BackColor;

					requestedProps &= (AppearancePropFlags)~(long)AppearancePropFlags.BorderColor3DBase;
				}
			}

			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ForeColor ) 
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				// ForeColor falls back to the container's ForeColor regardless of style or toolbar
				// type.
				appearance.ForeColor = this.DockWithinContainer.ForeColor;
				requestedProps &= (AppearancePropFlags)~(long)AppearancePropFlags.ForeColor;
			}
		}
		
		#endregion ResolveToolbarAppearance

		#region SubObject Events

		/// <summary>
		/// Handles the propagation of events raised by objects contained by this object
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get 
			{ 
				// Created on first access and then cached, so every caller gets the same delegate
				// instance bound to OnSubObjectPropChanged.
				if (this.subObjectChangedHandler == null)
					this.subObjectChangedHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

				return this.subObjectChangedHandler; 
			}
		}

		/// <summary>
		/// Handles the propagation of property changes raised by child toolbars
		/// </summary>
		protected internal SubObjectPropChangeEventHandler ChildToolbarPropChangeHandler
		{
			get 
			{ 
				// Created on first access and cached in the same way, bound to
				// OnChildToolbarPropChanged.
				if (this.childToolbarHandler == null)
					this.childToolbarHandler = new SubObjectPropChangeEventHandler(this.OnChildToolbarPropChanged);

				return this.childToolbarHandler; 
			}
		}

		/// <summary>
		/// Called when a suboject property has changed
		/// </summary>		
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// Changes are only forwarded once the manager has been initialized
			//
			if ( !this.Initialized )
				return;
			
			// Once initialized, any change marks the child elements dirty. This happens even when
			// the source matches none of the owned objects below and no notification is raised.
			this.DirtyChildElements();

			// Raise the event to notify of the state change
			//
			if (propChangeInfo.Source == this.toolbarOptions)
			{
				// Sources are matched by reference against the objects this manager owns, and the
				// first match wins. Each one is reported under the PropertyIds value of the
				// property that exposes it.
				NotifyPropChange(PropertyIds.ToolbarSettings, propChangeInfo);
			}
			else if (propChangeInfo.Source == this.menuOptions)
			{
				NotifyPropChange(PropertyIds.MenuSettings, propChangeInfo);
			}
			else if ( this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance)
			{
				// Reached only when HasAppearance is true, so the root appearance is compared only
				// when one exists.
				NotifyPropChange(PropertyIds.Appearance, propChangeInfo);
			}
			else if (propChangeInfo.Source == this.appearances) 
			{
				NotifyPropChange(PropertyIds.Appearances, propChangeInfo);
			}
				// ToolbarsCollection
			else if (propChangeInfo.Source == this.toolbarList) 
			{
				NotifyPropChange(PropertyIds.Toolbars, propChangeInfo);
			}
				// Toolscollection
			else if (propChangeInfo.Source == this.rootTools) 
			{
				NotifyPropChange(PropertyIds.Tools, propChangeInfo);
			} 
				// OptionSetsCollection
			else if (propChangeInfo.Source == this.optionSets)
			{
				NotifyPropChange(PropertyIds.OptionSets, propChangeInfo);
			}
			else if ( 
				propChangeInfo.Source == this.mergedTools )
			{
				this.NotifyPropChange( PropertyIds.MergedTools, propChangeInfo );
			}
		}

		/// <summary>
		/// Called when a property of a child toolbar has changed. Copies the change to the
		/// toolbar with the same key when that toolbar is an mdi merge toolbar.
		/// </summary>
		protected internal virtual void OnChildToolbarPropChanged( PropChangeInfo propChangeInfo )
		{
			// The exact-type test rejects subclasses of UltraToolbar as well as every other
			// source. All changes are also ignored until the manager is initialized.
			if ( !this.Initialized || propChangeInfo.Source.GetType() != typeof( UltraToolbar ) )
				return;

			UltraToolbar toolbar = propChangeInfo.Source as UltraToolbar;

			// The change is mirrored only when the changed toolbar's key also names a toolbar in
			// Toolbars that is an MDI merge toolbar. The target is found by key, not by reference.
			if ( null == toolbar 
				|| !this.Toolbars.Exists( toolbar.Key ) 
				|| !this.Toolbars[ toolbar.Key ].IsMdiMergeToolbar )
				return;

			UltraToolbar mergeToolbar = this.Toolbars[ toolbar.Key ];

			// Only the docking, floating, list, text and visibility properties listed here are
			// copied; every other PropId is ignored.
			switch ( (PropertyIds)propChangeInfo.PropId )
			{
				case PropertyIds.DockedColumn:
					mergeToolbar.DockedColumn = toolbar.DockedColumn;
					break;

				case PropertyIds.DockedPosition:
					mergeToolbar.DockedPosition = toolbar.DockedPosition;
					break;

				case PropertyIds.DockedRow:
					mergeToolbar.DockedRow = toolbar.DockedRow;
					break;

				case PropertyIds.FloatingLocation:
					// Floating location, floating size and visibility are applied through the
					// merge toolbar's internal setters rather than its public properties.
					mergeToolbar.SetFloatingLocationInternal( toolbar.FloatingLocation );
					break;

				case PropertyIds.FloatingSize:
					mergeToolbar.SetFloatingSizeInternal( toolbar.FloatingSize );
					break;

				case PropertyIds.ShowInToolbarList:
					mergeToolbar.ShowInToolbarList = toolbar.ShowInToolbarList;
					break;

				case PropertyIds.Text:
					mergeToolbar.Text = toolbar.Text;
					break;

				case PropertyIds.Visible:
					mergeToolbar.SetVisibleInternal( toolbar.Visible, false );
					break;
			}
		}

		#endregion //SubObject Events
		
		#region IExtenderProvider Members
		
		/// <summary>
		/// Determines whether this object can provide properties to the given object. Required for IExtenderProvider.
		/// </summary>
		/// <param name="target">Object to determine if this object can provide properties to.</param>
		/// <returns>True if the target object is a control; otherwise false.</returns>
		bool IExtenderProvider.CanExtend( object target )
		{
			// Any Control, including forms and user controls, can receive the extended property.
			// Non-controls and null get false.
			if ( !( target is System.Windows.Forms.Control ) )
				return false;

			return true;
		}

		#endregion
		
		#region ContextMenuUltra 

		/// <summary>
		/// Gets the menu used as a shortcut menu. Required for Provider.
		/// </summary>
		/// <param name="control">Control whose ContextMenuUltra property is to be returned.</param>
		/// <returns>Menu associated with the specified control or null.</returns>
		[ LocalizedDescription("LD_UltraToolbarsManager_M_GetContextMenuUltra") ]
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ DefaultValue( null ) ]
		[ TypeConverter( typeof( Design.ContextMenuUltraConverter ) ) ]
		public string GetContextMenuUltra( System.Windows.Forms.Control control )
		{
			// A control with no binding reports null, which matches the DefaultValue attribute on
			// this getter.
			if ( !ContextMenuUltras.Contains( control ) )
				return null;

			return ( (ContextMenuBinding)ContextMenuUltras[ control ] ).Key;
		}

		/// <summary>
		/// Sets the menu used as a shortcut menu. Required for Provider
		/// </summary>
		/// <param name="control">Control whose ContextMenuUltra property is to be set.</param>
		/// <param name="menuKey">Menu associated with the specified control.</param>
		public void SetContextMenuUltra( System.Windows.Forms.Control control, string menuKey )
		{
			// The ArgumentNullException is thrown without a parameter name.
			if ( null == control ) 
				throw new ArgumentNullException();

			// A null key, an empty key or the none literal all mean "remove the binding". Example:
			// calling SetContextMenuUltra(textBox, string.Empty) on an unbound control changes
			// nothing.
			bool removeItem = 
				null == menuKey ||
				0 == menuKey.Length ||
				menuKey == NoneLiteral;

			ContextMenuBinding menuUltraInfo = null;

			if ( ContextMenuUltras.Contains( control ) )
				menuUltraInfo = (ContextMenuBinding)ContextMenuUltras[ control ];

			// An existing binding only has its key replaced; its ContextMenu instance is kept and
			// not recreated.
			if ( null != menuUltraInfo )
			{
				// Removal drops the binding first, then detaches OnContextMenuPopup and disposes
				// the menu. A binding made in design mode holds a null menu, so nothing is
				// disposed.
				if ( removeItem )
				{
					ContextMenuUltras.Remove( control );

					if ( null != menuUltraInfo.Menu )
					{
						menuUltraInfo.Menu.Popup -= new EventHandler( OnContextMenuPopup );
						menuUltraInfo.Menu.Dispose();
					}
				}
				else
					menuUltraInfo.Key = menuKey;
			}
			else if ( !removeItem )
			{
				// In design mode the binding stores a null menu, and the control's ContextMenu is
				// set to null.
				System.Windows.Forms.ContextMenu contextMenu = null;

				// Only create the context menu if we are not in design mode.
				if ( !this.IsDesignMode )
				{
					contextMenu = new System.Windows.Forms.ContextMenu();
					contextMenu.Popup += new EventHandler( OnContextMenuPopup );
				}

				// The binding is added before the control is touched, so it stays in place even if
				// assigning ContextMenu throws below.
				ContextMenuUltras.Add( control, new ContextMenuBinding( menuKey, contextMenu ) );

				try
				{
					// Any exception from this assignment is swallowed.
					control.ContextMenu = contextMenu;
				}
				catch {}
			}
		}

		/// <summary>
		/// Pairs a control's menu key with the ContextMenu created for it. The key can change
		/// later, but the menu is fixed at construction and may be null.
		/// </summary>
		private class ContextMenuBinding
		{
			internal ContextMenuBinding( string key, System.Windows.Forms.ContextMenu menu )
			{
				this.menuKey = key;
				this.contextMenu = menu;
			}

			internal string Key
			{
				set { this.menuKey = value; }
				get { return this.menuKey; }
			} 

			internal System.Windows.Forms.ContextMenu Menu
			{
				get { return this.contextMenu; }
			}

			private string menuKey;			
			private System.Windows.Forms.ContextMenu contextMenu;
		}

		#endregion ContextMenuUltra

		#region IImageListProvider Members

		/// <summary>
		/// Prefers the small image list when it holds at least one image. Otherwise it returns the
		/// large list, which may itself be null or empty.
		/// </summary>
		ImageList IImageListProvider.ImageList
		{
			get
			{
				// Use the image list if it exists and contains one or more images
				if  (this.imageListSmall != null && this.imageListSmall.Images.Count > 0) 
					return this.imageListSmall;

				return this.imageListLarge;
			}
		}

		#endregion

		#region ToolComparer
		/// <summary>
		/// Orders tools by key, then by underlying tool type index. Both arguments must be ToolBase
		/// instances: anything else becomes null and throws when its key is read.
		/// </summary>
		private class	ToolComparer : System.Collections.IComparer
		{

			#region IComparer Members

			int System.Collections.IComparer.Compare(object x, object y)
			{
				ToolBase xtool = x as ToolBase;
				ToolBase ytool = y as ToolBase;
				string xkey = ((IKeyedSubObjectEx)xtool).KeyLowercaseInterned;
				string ykey = ((IKeyedSubObjectEx)ytool).KeyLowercaseInterned;

				// Keys that are the same string instance tie and fall through to the type-id
				// comparison. Different instances are ordered by string.CompareTo, which is
				// culture-sensitive and returns 0 for equal text.
				if ( object.ReferenceEquals( xkey, ykey ) )
				{
					ToolTypeId x1 = xtool.UnderlyingToolTypeID;
					ToolTypeId y1 = ytool.UnderlyingToolTypeID;

					if ( object.ReferenceEquals(x1,y1) )
						return 0;
					// A null type id sorts before a non-null one, two nulls are equal, and
					// otherwise the lower Index comes first. Example: Index 2 against Index 5
					// returns -1, and 5 against 2 returns 1.
					if ( x1 == null )
						if ( y1 == null )
							return 0;
						else
							return -1;
					else if ( y1 == null )
						return 1;
					else
						if ( x1.Index < y1.Index )
						return -1;
					else if ( x1.Index > y1.Index )
						return 1;
					else
						return 0;
				}
				else
					return xkey.CompareTo( ykey );
			}

			#endregion
		}
		#endregion ToolComparer 

		#region IToolsCollectionOwner Members

		/// <summary>
		/// These are exact type tests. Only a MergedToolsCollection allows removal; the root
		/// collection and every other type, including subclasses of either, refuse it.
		/// </summary>
		bool IToolsCollectionOwner.CanRemoveTools( ToolsCollectionBase toolsCollection )
		{
			Type type = toolsCollection.GetType();

			if ( type == typeof( RootToolsCollection ) )
				return false;

			if ( type == typeof( MergedToolsCollection ) )
				return true;

			return false;
		}

		bool IToolsCollectionOwner.CanReorderTools( ToolsCollectionBase toolsCollection )
		{
			return false;
		}

		bool IToolsCollectionOwner.CanCloneTools( ToolsCollectionBase toolsCollection )
		{
			return false;
		}

		bool IToolsCollectionOwner.IsReadOnly( ToolsCollectionBase toolsCollection )
		{
			// Every collection except the root collection is read-only.
			if ( toolsCollection.GetType() == typeof( RootToolsCollection ) )
				return false;

			return true;
		}

		/// <summary>
		/// Both owner properties return this manager itself.
		/// </summary>
		UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
		{
			get
			{
				return this;
			}
		}

		object IToolsCollectionOwner.Object
		{
			get
			{
				return this;
			}
		}

		void IToolsCollectionOwner.OnToolAdded( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
		}

		void IToolsCollectionOwner.OnToolRemoved( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			// Remove a removed state button from its option set
			StateButtonTool stateButton = tool as StateButtonTool;

			// A removed state button is taken out of the option set named by its OptionSetKey, as
			// long as that key is not empty and the set exists. Other tools need no cleanup.
			if ( null != stateButton 
				&& stateButton.OptionSetKey != string.Empty 
				&& this.OptionSets.Exists( stateButton.OptionSetKey ) )
				this.OptionSets[ stateButton.OptionSetKey ].Tools.Remove( stateButton );
		}

		bool IToolsCollectionOwner.CanCreateTool( Type toolType, ToolsCollectionBase toolsCollection )
		{
			// IsSubclassOf is strict, so ToolBase itself is refused and only types derived from it
			// can be created.
			return toolType.IsSubclassOf( typeof( ToolBase ) );
		}

		#endregion
		
		#region ISupportInitialize Members	

		void System.ComponentModel.ISupportInitialize.BeginInit()
		{
			// Set on every BeginInit call; EndInit clears it just before initializing the toolbar
			// state.
			this.initializing = true;

			// The design-time marking runs at most once per manager, because designInitialized is
			// never cleared here.
			if (this.DesignMode && !this.designInitialized)
			{
				this.designInitialized = true;

				// Toolbars, tools and option sets already present when design initialization
				// begins are marked Inherited. A has...InDesign flag records that each collection
				// was non-empty at that point.
				if ( this.toolbarList != null && this.toolbarList.Count > 0 )
				{
					this.hasToolbarsInDesign = true;
  
					ToolbarsCollection.ToolbarEnumerator enumerator = this.toolbarList.GetEnumerator();

					while ( enumerator.MoveNext() ) 
					{
						UltraToolbar toolbar = enumerator.Current;
						
						toolbar.Inherited = true;

						// Floating toolbars found here also have their floating location
						// initialized.
						if ( DockedPosition.Floating == toolbar.DockedPosition )
							InitializeFloatingToolbarLocation( toolbar );
					}			
				}	

				if ( this.rootTools != null && this.rootTools.Count > 0 )
				{
					this.hasToolsInDesign = true;
					
					ToolEnumerator enumerator = this.rootTools.GetEnumerator();
					
					while ( enumerator.MoveNext() ) 
					{
						ToolBase tool = enumerator.Current;
						
						tool.Inherited = true;
					}			
				}	

				if ( this.optionSets != null && this.optionSets.Count > 0 )
				{
					this.hasOptionSetsInDesign = true;

					OptionSetsCollection.OptionSetEnumerator optionSetEnumerator = this.optionSets.GetEnumerator();

					while ( optionSetEnumerator.MoveNext() ) 
					{
						OptionSet tempOptionSet = optionSetEnumerator.Current;
						tempOptionSet.Inherited = true;
					}			
				}	

				// Records that a host control was already assigned when design initialization
				// began.
				if (this.hostControl != null)
					this.hasHostControl = true;
			}
		}

		void System.ComponentModel.ISupportInitialize.EndInit()
		{
			// Move the deserialized dock areas into their docked positions
			if (this.pendingControls != null)
			{
				// Deserialized dock areas wait in pendingControls until EndInit. They then fill
				// dockAreas at the index of their DockedPosition; floating ones are skipped, and a
				// later area with the same position replaces an earlier one.
				foreach (UltraToolbarsDockArea dockArea in this.pendingControls)
				{
					if (dockArea.DockedPosition != DockedPosition.Floating)
						this.dockAreas[(int)dockArea.DockedPosition] = dockArea;
				}

				// Cleared so that a second EndInit does not place the same areas again.
				this.pendingControls = null;
			}

			// The designer-only hookups need a host control, so a manager without one skips them.
			if ( this.DesignMode && this.hostControl != null )
			{
				SubscribeComponentChanges();
				RegisterFloatingDockingArea();
			}
	
			// initializing is cleared first, so InitializeToolbarState runs with the manager no
			// longer marked as initializing.
			this.initializing = false;
			InitializeToolbarState();

			if ( this.DesignMode )
			{
				// In the designer, docked positions are set up immediately. At run time they wait
				// for the owner's Load event, unless neither a form nor a UserControl owner is
				// found.
				InitializeDockedPositions();

				if ( this.DesignerHost != null )
				{
					this.DesignerHost.Activated += new EventHandler( OnShowToolbarsRequested );
					this.DesignerHost.Deactivated += new EventHandler( OnHideToolbarsRequested );
				}
			}
			else
			{
				if ( this.hostControl is Form )
				{
					// parentForm is assigned only when the host is a Form; for any other host it
					// keeps its earlier value.
					this.parentForm = this.hostControl as Form;
					// The MDI parent's manager is attached when the form becomes an MDI child, or, if
					// the MdiClient had no handle then, when the form's handle is created.
					this.hostControl.ParentChanged += new EventHandler( OnHostHandleCreated );
					this.hostControl.HandleCreated += new EventHandler( OnHostHandleCreated );
				}

				// A form owner gets OnHostLoad on Load and OnMdiActiveChildChanged on
				// MdiChildActivate. A UserControl container gets only the Load handler, and with
				// neither the docked positions are initialized at once.
				Form form = GetOwnerForm();
						
				if ( form != null )
				{
					form.Load += new EventHandler( OnHostLoad );
					form.MdiChildActivate += new EventHandler( OnMdiActiveChildChanged );
				}
				else
				{
					// Check if this parent is a usercontrol
					UserControl control = GetContainerControl() as UserControl;
					if ( control != null )
						control.Load += new EventHandler( OnHostLoad );
					else
						InitializeDockedPositions();
				}
			}

			// The flag keeps TransactionClosed from being subscribed twice across repeated EndInit
			// calls. With no designer host nothing is subscribed, and a later EndInit tries again.
			if ( !this.transactionClosedHooked )
			{
				IDesignerHost host = this.DesignerHost;

				if ( host != null )
				{
					host.TransactionClosed += new DesignerTransactionCloseEventHandler( HandleDesignerTransactionClosed );
					this.transactionClosedHooked = true;
				}
			}

			// Child visibility and enabled state are refreshed last, after the dock areas and
			// event hookups above are in place.
			UpdateChildrenVisible();
			UpdateChildrenEnabled();
		}

		#endregion

		#region Literals

		internal string AddRemoveButtonsLiteral
		{
			get
			{
				// Each literal is looked up in the resources on every access rather than being
				// cached.
				return ResourceStrings.GetString( "AddRemoveButtons" );
			}
		}

		internal string ResetToolbarLiteral
		{
			get
			{
				return ResourceStrings.GetString( "ResetToolbar" );
			}
		}

		internal string CustomizeLiteral
		{
			get
			{
				return ResourceStrings.GetString( "Customize" );
			}
		}

		internal string LockToolbarsLiteral
		{
			get
			{
				return ResourceStrings.GetString( "LockToolbars" );
			}
		}

		#endregion Literals

		#region EditorOwner Class

		/// <summary>
		/// Owner of the embeddable editors displayed by the tools
		/// </summary>
		private class EditorOwner : EmbeddableEditorOwnerBase
		{
			/// <summary>
			/// Set once by the constructor; every override reads manager state through it, and
			/// contexts that are not tools fall back to the base class answers.
			/// </summary>
			private UltraToolbarsManager owner = null;

			internal EditorOwner( UltraToolbarsManager toolbarsManager )
			{
				this.owner = toolbarsManager;
			}

			public override bool DesignMode
			{
				get
				{
					return this.owner.DesignMode;
				}
			}

			public override DefaultableBoolean DrawAsActive( object ownerContext )
			{
				ToolBase tool = ownerContext as ToolBase;

				if ( null != tool )
				{
					// A tool draws as active only when it is the manager's ActiveTool; a context
					// that is not a tool gets the base answer.
					if ( tool == this.owner.ActiveTool )
						return DefaultableBoolean.True;

					return DefaultableBoolean.False;
				}

				return base.DrawAsActive( ownerContext );
			}

			public override System.Windows.Forms.Control GetControl( object ownerContext )
			{
				ToolBase tool = ownerContext as ToolBase;

				if ( null != tool )
				{
					UIElement element = null;

					// A tool on a toolbar resolves to its toolbar's ToolbarUIElement, and a menu
					// tool to its own PopupMenuItemUIElement. The control hosting that element is
					// returned, or null when no element is found or the tool has neither kind of
					// owner.
					if ( tool.OwnerIsToolbar )
						element = this.owner.FindDescendantUIElement( typeof( ToolbarUIElement ), tool.OwningToolbar );
					else if ( tool.OwnerIsMenu )
						element = this.owner.FindDescendantUIElement( typeof( PopupMenuItemUIElement ), tool );
					else
						return null;

					if ( null != element )
						return element.Control;
				}

				return null;
			}

			public override Type GetDataType( object ownerContext )
			{
				ToolBase tool = ownerContext as ToolBase;

				if ( null != tool )
					return tool.EditType;

				return base.GetDataType( ownerContext );
			}

			public override EmbeddableElementDisplayStyle GetDisplayStyle( object ownerContext )
			{
				// Only OfficeXP maps to the XP display style; every other ToolbarStyle gets
				// Office2000.
				if ( ToolbarStyle.OfficeXP == this.owner.Style )
					return EmbeddableElementDisplayStyle.OfficeXP;

				return EmbeddableElementDisplayStyle.Office2000;
			}

			public override EmbeddableEditorBase GetEditor( object ownerContext )
			{
				ToolBase tool = ownerContext as ToolBase;

				if ( null != tool )
					return tool.Editor;

				return null;
			}

			public override void GetFormatInfo( object ownerContext, out string format, out IFormatProvider provider )
			{
				// The out parameters are assigned up front, and the base call then supplies the
				// values actually returned.
				format = string.Empty;
				provider = null;

				base.GetFormatInfo( ownerContext, out format, out provider );
			}

			public override ImageList GetImageList( object ownerContext )
			{
				// Every context, whether a tool or not, uses the manager's resolved toolbar image
				// list.
				return this.owner.ImageListToolbarResolved;
			}

			public override Color GetImageTransparentColor( object ownerContext )
			{
				// owner is set by the constructor, so the base fallback is reached only if a null
				// manager was passed in.
				if ( null != this.owner )
					return this.owner.ImageTransparentColor;

				return base.GetImageTransparentColor( ownerContext );
			}

			public override bool GetMaxLength( object ownerContext, out int maxLength )
			{
				TextBoxTool textBox = null;

				if ( ownerContext is ToolBase )
					textBox = ( (ToolBase)ownerContext ).UnderlyingTool as TextBoxTool;

				// Only tools whose UnderlyingTool is a TextBoxTool set the limit, and they report
				// true only for a positive MaxLength. Example: MaxLength 0 returns false with
				// maxLength set to 0.
				if ( null != textBox )
				{
					maxLength = textBox.MaxLength;
					return maxLength > 0;
				}

				return base.GetMaxLength( ownerContext, out maxLength );
			}

			public override bool GetPasswordChar( object ownerContext, out char passwordChar )
			{
				TextBoxTool textBox = null;

				if ( ownerContext is ToolBase )
					textBox = ( (ToolBase)ownerContext ).UnderlyingTool as TextBoxTool;

				if ( null != textBox )
				{
					string password = textBox.PasswordChar;

					// The first character of PasswordChar is used; for example, "*" gives '*'. A
					// null or empty string falls through to the base answer.
					if ( password != null && password.Length > 0 )
					{
						passwordChar = password[0];
						return true;
					}
				}

				return base.GetPasswordChar( ownerContext, out passwordChar );
			}

			public override bool GetSizeOfImages( object ownerContext, out Size sizeOfImages )
			{
				ToolBase tool = ownerContext as ToolBase;

				if ( null != tool )
				{
					// Toolbar tools get the toolbar image size and all other tools the menu size.
					// A context that is not a tool gets Size.Empty, and true is returned in every
					// case.
					if ( tool.OwnerIsToolbar )
						sizeOfImages = this.owner.ImageSizeToolbarResolved;
					else
						sizeOfImages = this.owner.ImageSizeMenuResolved;
				}
				else
					sizeOfImages = Size.Empty;

				return true;
			}

			public override object GetValue( object ownerContext )
			{
				ToolBase tool = ownerContext as ToolBase;

				if ( null == tool )
					return null;

				// EditValue is preferred. Only when it is null does a combo box tool fall back to
				// its Text.
				object value = tool.EditValue;

				// Fall back to the text of a combo box
				if ( value == null && null != tool.UnderlyingTool && tool.UnderlyingTool is ComboBoxTool )
				{
					ComboBoxTool comboBox = tool.UnderlyingTool as ComboBoxTool;
					value = comboBox.Text;
				}

				return value;
			}

			public override IValueList GetValueList( object ownerContext )
			{
				ToolBase tool = ownerContext as ToolBase;

				// Only combo box tools supply a value list; every other context gets the base
				// answer.
				if ( null != tool && tool.UnderlyingTool is ComboBoxTool )
					return ( (ComboBoxTool)tool.UnderlyingTool ).ValueList;

				return base.GetValueList( ownerContext );
			}

			public override bool IsEnabled( object ownerContext )
			{
				// While the manager is customizing, every editor is disabled, and hot tracking
				// below is off as well.
				if ( this.owner.Customizing )
					return false;

				ToolBase tool = ownerContext as ToolBase;

				// A context that is not a tool is always enabled. A tool needs both the manager's
				// Enabled and its own EnabledResolved.
				return null == tool || ( this.owner.Enabled && tool.EnabledResolved );
			}

			public override bool IsHotTrackingEnabled( object ownerContext )
			{
				if ( this.owner.Customizing )
					return false;

				ToolBase tool = ownerContext as ToolBase;

				// Only hot track tools of the toolbar that has the capture
				if ( null != this.owner.ToolbarWithCapture )
				{
					// While a toolbar holds the capture, only tools owned by that toolbar
					// hot-track; null contexts and menu tools are refused.
					if ( null == tool || !tool.OwnerIsToolbar || tool.OwningToolbar != this.owner.ToolbarWithCapture )
						return false;
				}

				// While a tool is being edited, every other context, including null, is refused
				// hot tracking.
				if ( null != this.owner.ToolBeingEdited && this.owner.ToolBeingEdited != tool )
					return false;

				return true;
			}

			public override bool IsNullable( object ownerContext )
			{
				ToolBase tool = ownerContext as ToolBase;

				if ( null != tool )
					return tool.IsEditValueNullable;

				return base.IsNullable( ownerContext );
			}

			public override bool IsReadOnly( object ownerContext )
			{
				TextBoxTool textBox = null;

				if ( ownerContext is ToolBase )
					textBox = ( (ToolBase)ownerContext ).UnderlyingTool as TextBoxTool;

				// A text box tool is read-only exactly when it is Locked; other contexts use the
				// base answer.
				if ( null != textBox )
					return textBox.Locked;

				return base.IsReadOnly( ownerContext );
			}

			public override bool MustSelectFromList( object ownerContext )
			{
				ToolBase tool = ownerContext as ToolBase;

				if ( null != tool && tool.UnderlyingTool is ComboBoxTool )
				{
					ComboBoxTool comboBox = tool.UnderlyingTool as ComboBoxTool;

					// Only a combo box with the DropDownList style forces selection from the list;
					// other styles fall to the base answer.
					if ( null != comboBox && comboBox.DropDownStyle == DropDownStyle.DropDownList )
						return true;
				}

				return base.MustSelectFromList( ownerContext );
			}

			public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
			{
				ToolBase tool = ownerContext as ToolBase;

				// A tool resolves its own Default and Text areas, passing true for the text flag
				// only for the Text area, along with its IsActiveTool state. Every other area, and
				// any context that is not a tool, goes to the base resolution.
				switch ( area )
				{
					case EmbeddableEditorArea.Default:
					case EmbeddableEditorArea.Text:
						if ( null != tool )
						{
							tool.ResolveAppearance( area == EmbeddableEditorArea.Text, ref appearance, ref requestedProps, tool.IsActiveTool, false );
							return true;
						}
						break;
				}

				return base.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );
			}

			public override bool ShouldDrawFocus( object ownerContext )
			{
				// Editors hosted in tools never draw a focus rectangle.
				return false;
			}

			public override void OnLeaveEditor( EmbeddableEditorBase editor )
			{
				// Leaving any editor ends every active edit mode of the manager.
				this.owner.ExitActiveEditModes();
			}
		}

		#endregion EditorOwner Class

		#region MdiSysCommandWindow Class

		/// <summary>
		/// Listens to the messages of the mdi client window
		/// </summary>
		[ ComVisible(false) ]
		[ SuppressUnmanagedCodeSecurityAttribute ]
		private class MdiSysCommandWindow : System.Windows.Forms.NativeWindow
		{
			/// <summary>
			/// Win32 message ids that WndProc handles or sends.
			/// </summary>
			private const int WM_SETREDRAW = 0x000B;
			private const int WM_MDIDESTROY = 0x0221;
			private const int WM_MDIACTIVATE = 0x0222;
			private const int WM_MDISETMENU = 0x0230;
			private const uint RedrawFlags = 1671u;

			private UltraToolbarsManager manager;

			/// <summary>
			/// AssignHandle attaches this wrapper to the given window, so every message sent to
			/// that window passes through WndProc.
			/// </summary>
			internal MdiSysCommandWindow( UltraToolbarsManager toolbarsManager, IntPtr handle )
			{
				this.manager = toolbarsManager;
				this.AssignHandle( handle );
			}

			protected override void WndProc( ref System.Windows.Forms.Message m )
			{
				switch ( m.Msg )
				{
					case WM_MDIDESTROY:
					case WM_MDIACTIVATE:
					{
						// ProcessingSysCommand guards against reentrancy: while one activate or
						// destroy is being handled, nested ones get only the default processing.
						// Nothing is done unless the manager has a system menu.
						if ( !this.manager.ProcessingSysCommand && null != this.manager.systemMenu )
						{
							try
							{
								try
								{
									SecurityPermission permission = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
									permission.Assert();

									// Redraw is suspended on the parent of the window receiving
									// the message, not on that window itself.
									IntPtr parent = NativeWindowMethods.GetParent( m.HWnd );

									// Nothing to do when the active child is activated again
									if ( m.Msg == WM_MDIACTIVATE 
										&& null != this.manager.ActiveMdiChildForm 
										&& this.manager.ActiveMdiChildForm.Handle == m.WParam )
									{
										// Re-activating the child that is already active reverts
										// the assert and leaves the switch, so the message gets
										// only the plain base.WndProc at the end.
										CodeAccessPermission.RevertAssert();
										break;
									}

									// Set before redraw is suspended; the finally block clears it
									// on every path out of this case.
									this.manager.ProcessingSysCommand = true;

									// Suspend the redrawing of the parent while the message is processed
									NativeWindowMethods.SendMessage( parent, WM_SETREDRAW, NativeWindowMethods.FalseValue, IntPtr.Zero );
									this.manager.PrepareForMdiSysCommand();
									CodeAccessPermission.RevertAssert();

									// The message is processed with the assert reverted, between
									// the suspend and resume of redraw, so intermediate states are
									// not painted.
									base.WndProc( ref m );

									permission.Assert();
									NativeWindowMethods.SendMessage( parent, WM_SETREDRAW, NativeWindowMethods.TrueValue, IntPtr.Zero );
									NativeWindowMethods.RedrawWindow( parent, IntPtr.Zero, IntPtr.Zero, RedrawFlags );
									// Returns here so the message is not passed to base.WndProc a
									// second time at the end of the method.
									return;
								}
								catch
								{
								}
							}
							finally
							{
								this.manager.ProcessingSysCommand = false;
							}
						}
						break;
					}

					case WM_MDISETMENU:
					{
						// When the manager shows a main menu bar, the menu handle sent with
						// WM_MDISETMENU is destroyed before the message is passed on. With no main
						// menu bar or a zero handle, nothing is destroyed.
						if ( m.WParam != IntPtr.Zero && null != this.manager.MainMenuBar )
							NativeWindowMethods.DestroyMenu( m.WParam );

						break;
					}
				}

				base.WndProc( ref m );
			}
		}

		#endregion MdiSysCommandWindow Class

		#region Enums

		/// <summary>
		/// Several names share one value; for example, CloseWindow and CloseButton both equal
		/// Kind1. A switch can therefore use only one name of each pair as a case label, and Kind25
		/// has no other name.
		/// </summary>
		private enum CaptionButtonKind : int
		{
			Kind0 = 0,
			Kind1 = 1,
			Kind2 = 2,
			Kind3 = 3,
			Kind4 = 4,
			Kind5 = 5,
			Kind6 = 6,
			Kind7 = 7,
			Kind8 = 8,
			Kind9 = 9,
			Kind10 = 10,
			Kind11 = 11,
			Kind12 = 12,
			Kind13 = 13,
			Kind14 = 14,
			Kind15 = 15,
			Kind16 = 16,
			Kind17 = 17,
			Kind18 = 18,
			Kind19 = 19,
			Kind20 = 20,
			Kind21 = 21,
			Kind22 = 22,
			Kind23 = 23,
			Kind24 = 24,
			Kind25 = 25,

			// The images loaded by LoadToolImage, and the names their callers use for them.
			DefaultForm = Kind0,
			SystemMenu = DefaultForm,
			CloseWindow = Kind1,
			CloseButton = CloseWindow,
			RestoreWindow = Kind2,
			RestoreButton = RestoreWindow,
			MaximizeWindow = Kind3,
			MaximizeButton = MaximizeWindow,
			MinimizeWindow = Kind4,
			MinimizeButton = MinimizeWindow,
			ChevronLarge = Kind5,
			LargeAlternateImage = ChevronLarge,
			ChevronLargeVertical = Kind6,
			LargeImage = ChevronLargeVertical,
			ChevronSmall = Kind7,
			SmallAlternateImage = ChevronSmall,
			ChevronSmallVertical = Kind8,
			SmallImage = ChevronSmallVertical,
			ArrowSmallRight = Kind9,
			ArrowSmallDown = Kind10,
			ArrowSmallLeft = Kind11,
			ArrowSmallUp = Kind12,
			ArrowMediumRight = Kind13,
			ArrowMediumDown = Kind14,
			ArrowMediumLeft = Kind15,
			ArrowMediumUp = Kind16,
			ArrowExtraLargeRight = Kind17,
			ArrowExtraLargeDown = Kind18,
			ArrowExtraLargeLeft = Kind19,
			ArrowExtraLargeUp = Kind20,
			CheckMark = Kind21,
			CheckMarkBitmap = CheckMark,
			DefaultButtonImage = Kind22,
			DefaultVerticalTextboxToolImage = Kind23,
			PopupColorPicker = Kind24,
		}

		/// <summary>
		/// ButtonDown and MouseDown, ButtonUp and MouseUp, and MouseMoved and MouseMove are equal
		/// pairs, so only one name of each pair can appear as a case label.
		/// </summary>
		internal enum DockSlot : int
		{
			Slot0 = 0,
			Slot1 = 1,
			Slot2 = 2,
			Slot3 = 3,

			// The kinds of mouse message that ClassifyMouseMessage returns.
			ButtonDown = Slot0,
			MouseDown = ButtonDown,
			ButtonUp = Slot1,
			MouseUp = ButtonUp,
			MouseMoved = Slot2,
			MouseMove = MouseMoved,
			DoubleClick = Slot3,
		}

		#endregion Enums
	}
}
