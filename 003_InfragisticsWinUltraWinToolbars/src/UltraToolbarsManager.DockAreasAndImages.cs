/*
 * Part of the toolbars manager that covers several jobs: writing its settings for serialization,
 * creating and destroying the four dock areas, adding a fill panel at design time, hit-testing
 * screen points against floating windows, popups and dock areas, and undoing MDI merge state. The
 * dockAreas array of four is shared by the hit tests, the hide logic and DestroyDockAreas.
 * Floating windows are created, closed and removed from floatingWindows through the same helpers.
 * Built-in icons are loaded on demand into the images and imageStreams slots, indexed by
 * CaptionButtonKind, and stay cached until DisposeCachedImages releases both arrays together.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
    #region UltraToolbarsManager
    public partial class UltraToolbarsManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize,
        IToolsCollectionOwner, IExtenderProvider, IMessageFilter, IImageListProvider
    {
        #region SerializationHelper 

		/// <summary>
		/// Serialization helper
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		/// <exclude />
		protected internal virtual void SerializationHelper(SerializationInfo info, 
			StreamingContext context)
		{
			// The assembly name is recorded with the data so that reading it back resolves types
			// against this assembly. Each property is written only when its ShouldSerialize check
			// returns true, under a fixed key name, so a reader must look for those same keys and
			// treat a missing key as "not written".
			info.AssemblyName = "Infragistics.Win.UltraWinToolbars";
			if (this.ShouldSerializeAppearance())
				Utils.SerializeProperty(info,"Appearance",this.appearanceHolder);
			if (this.ShouldSerializeAppearances())
				Utils.SerializeProperty(info,"Appearances",this.appearances);
			if (this.ShouldSerializeAlwaysShowFullMenus())
				Utils.SerializeProperty(info,"AlwaysShowFullMenus",this.alwaysShowFullMenus);
			if (this.ShouldSerializeFloatingToolbarFadeDelay())
				Utils.SerializeProperty(info,"FloatingToolbarFadeDelay",this.floatingToolbarFadeDelay);
			if (this.ShouldSerializeImageTransparentColor())
				Utils.SerializeProperty(info,"ImageTransparentColor",this.imageTransparentColor);
			if (this.ShouldSerializeLockToolbars())
				Utils.SerializeProperty(info,"LockToolbars",this.lockToolbars);
			if (this.ShouldSerializeMdiMergeable())
				Utils.SerializeProperty(info,"MdiMergeable",this.mdiMergeable);
			if (this.ShouldSerializeMenuAnimationStyle())
				Utils.SerializeProperty(info,"MenuAnimationStyle",this.menuAnimationStyle);
			if (this.ShouldSerializeMenuSettings())
				Utils.SerializeProperty(info,"MenuSettings",this.menuOptions);
			if (this.ShouldSerializeMergedTools())
				Utils.SerializeProperty(info,"MergedTools",this.mergedTools);
			if (this.ShouldSerializeOptionSets())
				Utils.SerializeProperty(info,"OptionSets",this.optionSets);
			if (this.ShouldSerializeShowFontNamesInFont())
				Utils.SerializeProperty(info,"ShowFontNamesInFont",this.showFontNamesInFont);
			if (this.ShouldSerializeShowFullMenusDelay())
				Utils.SerializeProperty(info,"ShowFullMenusDelay",this.showFullMenusDelay);
			if (this.ShouldSerializeShowMenuShadows())
				Utils.SerializeProperty(info,"ShowMenuShadows",this.showMenuShadows);
			if (this.ShouldSerializeShowQuickCustomizeButton())
				Utils.SerializeProperty(info,"ShowQuickCustomizeButton",this.showQuickCustomizeButton);
			if (this.ShouldSerializeShowShortcutsInToolTips())
				Utils.SerializeProperty(info,"ShowShortcutsInToolTips",this.showShortcutsInToolTips);
			if (this.ShouldSerializeShowToolTips())
				Utils.SerializeProperty(info,"ShowToolTips",this.showToolTips);
			if (this.ShouldSerializeStyle())
				Utils.SerializeProperty(info,"Style",this.toolbarStyle);
			if (this.ShouldSerializeToolbars())
				Utils.SerializeProperty(info,"Toolbars",this.toolbarList);
			if (this.ShouldSerializeTools())
				Utils.SerializeProperty(info,"Tools",this.rootTools);
			if (this.ShouldSerializeUseLargeImagesOnMenu())
				Utils.SerializeProperty(info,"UseLargeImagesOnMenu",this.useLargeImagesOnMenu);
			if (this.ShouldSerializeUseLargeImagesOnToolbar())
				Utils.SerializeProperty(info,"UseLargeImagesOnToolbar",this.useLargeImagesOnToolbar);
		}
		#endregion //SerializationHelper 
        
        #region Internal Methods
        /// <summary>
        /// Decides whether a requested image size can replace the current one. An equal size always
        /// fits. Otherwise only two moves pass: from the small size to a size larger in both
        /// dimensions, or from the large size to a size no larger than the small size in both
        /// dimensions. With a small size of 16x16, moving from small to 17x17 fits, but 17x16 does
        /// not, because the height is not larger. Any other current size gives false unless the two
        /// sizes are equal.
        /// </summary>
        internal bool IsImageSizeFit(Size SetValue, Size oldValue)
        {
            if (SetValue == oldValue) 
                return true;
            
            // If we are set to small AND we have a size which is larger
            // than small, both dimensions, then the SetValue is valid.
            //
            if (oldValue == ImageSizeSmall)
            {
                // Both comparisons are strict, so a size that matches the small size in either
                // dimension is rejected here.
                if (SetValue.Width > ImageSizeSmall.Width)
                {
                    if (SetValue.Height > ImageSizeSmall.Height)
                        return true;
                }        
            }
            
            // If we are set to large, a size which is smaller than or
            // equal to the small size is accepted.
            //
            if (oldValue == ImageSizeLarge)
			{
				// These comparisons are inclusive, so going from large to exactly the small size
				// is accepted.
				if (SetValue.Width <= ImageSizeSmall.Width)
				{
					if (SetValue.Height <= ImageSizeSmall.Height)
						return true;
				}			
			}
			return false;
		}

        /// <summary>
        /// Runs only once per manager, only at run time, and only after initialization;
        /// messageFilterAdded keeps a second call from adding the filter twice.
        /// </summary>
        internal void RegisterMessageFilter()
        {
            // if we aren't hooked and we're in runtime add our hook
            if (this.messageFilterAdded == false &&
                this.DesignMode == false &&
                this.Initializing == false)
            {
                // Application.AddMessageFilter needs unmanaged-code permission, so that permission
                // is asserted for the call and reverted afterwards. Any exception is swallowed.
                try
                {
                    SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                    perm.Assert();

                    Application.AddMessageFilter(this);

                    // The flag is set only after the add succeeds, so a failed attempt leaves it
                    // false and a later call tries again.
                    this.messageFilterAdded = true;

                    System.Security.CodeAccessPermission.RevertAssert();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Only toolbars that are visible and sit at the given position are affected. Each one is
        /// passed to DockToolbar and then saves its last dock position, in that order.
        /// </summary>
        private void HideToolbarsDockedAt(DockedPosition dockedPosition)
        {
            foreach (UltraToolbar t in this.Toolbars)
            {
                if (t.VisibleResolved && t.DockedPosition == dockedPosition)
                {
                    // SaveLastDockPosition runs after DockToolbar, so the position it records is
                    // the state left by that call.
                    this.DockToolbar(t);
                    t.SaveLastDockPosition();
                }
            }
        }

        /// <summary>
        /// Runs only in the designer and only after initialization. When the user agrees, it
        /// creates a Panel docked Fill and moves the control's ordinary children onto it. It
        /// returns without change when there is no designer host, when the control is an MDI
        /// container, when a child is already docked Fill, or when the user answers No.
        /// </summary>
        private void AddFillPanel(Control control)
        {
            // only applies at design time once initialization is complete
            if (!this.DesignMode || !this.Initialized)
                return;

            // get the designer host
            IDesignerHost designerHost = this.DesignerHost;
            // The designer host is needed to create the panel as a sited component; without one
            // there is nothing to do.
            if (designerHost == null)
                return;

            // Mdi containers don't have a client area for implicit children
            Form form = control as Form;
            if (form != null && form.IsMdiContainer)
                return;

			// nothing to do if something is already docked to fill the control
			foreach(Control ctrl in control.Controls)
			{
				// One existing Fill-docked child is enough to skip everything, so this method
				// never adds a second fill control.
				if(ctrl.Dock == DockStyle.Fill)
					return;
			}

			// first ask the user if they want to add a fillpanel to the control we are dealing with
			// if they click no then do nothing and return
			DialogResult result;
			if ( form != null )
				result = MessageBox.Show( ResourceStrings.GetString("CreateFillPanelMessageTextForForms", new object[] { form.Name } ), ResourceStrings.GetString("CreateFillPanelMessageTitle"),
										  MessageBoxButtons.YesNo, MessageBoxIcon.Question );
			else
				result = MessageBox.Show( ResourceStrings.GetString("CreateFillPanelMessageTextForControls", new object[] { control.Name } ), ResourceStrings.GetString("CreateFillPanelMessageTitle"),
										  MessageBoxButtons.YesNo, MessageBoxIcon.Question );

			// The prompt text is different for forms and for other controls; only an explicit No
			// stops the work.
			if ( result == DialogResult.No )
				return;

            // build the name of the Panel Control
            string panelName = control.Name + "_Fill_Panel";

            // use the designer host to create a new panel
			Panel panel = null;
			int count = 0;			
            // When CreateComponent throws, usually because the name is taken, a suffix is appended
            // and the call is retried. Suffixes build on each other: "Form1_Fill_Panel" becomes
            // "Form1_Fill_Panel_1", then "Form1_Fill_Panel_1_2". The loop stops on the tenth
            // failure, so there are at most ten attempts.
            while ( panel==null)
			{
				try
				{
					count++;
					panel = designerHost.CreateComponent(typeof(System.Windows.Forms.Panel), panelName) as Panel;
				}
				catch (Exception)
				{
					if (count > 9)
						break;
					
					panelName = string.Concat( panelName, "_", count );
				}
			}
			
            // A null panel here means every attempt failed, or the host returned something that is
            // not a Panel; in both cases nothing is moved.
            if (panel == null)
                return;

            // set the size of the panel to the size of the client area of the control
            panel.Size = control.ClientRectangle.Size;

            // we don't want any of layout from adding the controls
			control.SuspendLayout();
				
			//  now we need to go through the current collection of controls
			//  and move the eligible ones to the new panel.
			int i;
			int j;
			try
			{
				// Candidates are first collected into an array and moved in a second pass, so the
				// first pass never changes the collection it is walking. The array is sized to the
				// full child count, and j counts the slots actually used.
				Control []controlsToMove;
				controlsToMove = new Control[control.Controls.Count];
				j = 0;
				foreach( Control ctl in control.Controls)
				{
					// A child is moved if it is undocked or is not a docking area, and only if its
					// docking priority level is 0; the other children stay on the original
					// control.
					if (ctl.Dock == DockStyle.None || !(ctl is Infragistics.Win.UltraWinDock.IDockingArea))
					{
						if( Infragistics.Win.UltraWinDock.DockingAreaManager.GetPriorityLevel( ctl ) == 0 )
						{
							controlsToMove[j] = ctl;
							j++;
						}
					}
				}
				if( j > 0 )
				{
					// Each child is removed from the old parent before it is added to the panel,
					// and Parent is then set explicitly to the panel.
					for( i = 0; i < j; i++ )
					{
						// we first have to remove this control from the old 
						// control's Controls collection
						control.Controls.Remove( controlsToMove[i] );
						panel.Controls.Add( controlsToMove[i] );
						controlsToMove[i].Parent = panel;
					}
				}

				// first make sure that the child panel is visible ( and some other cosmetic things )
				panel.Visible      = true;
				// The panel takes over the look and behaviour of the control's client area:
				// enabled state, cursor, context menu and background image.
				panel.Dock         = System.Windows.Forms.DockStyle.Fill;
				panel.Enabled      = control.Enabled;
				panel.Cursor       = control.Cursor;
				panel.ContextMenu  = control.ContextMenu;
				// The background image moves to the panel and is cleared from the parent, so it is
				// not drawn twice.
				panel.BackgroundImage = control.BackgroundImage;

				// clear the image from the parent
				control.BackgroundImage = null;

				// For scrollable parents the scroll settings move to the panel, and the parent's
				// AutoScroll is turned off, so only the panel scrolls its moved children.
				ScrollableControl sc = control as ScrollableControl;
                
				if(sc != null)
				{
					panel.AutoScroll = sc.AutoScroll;
					panel.AutoScrollMargin = sc.AutoScrollMargin;
					panel.AutoScrollMinSize = sc.AutoScrollMinSize;
					panel.AutoScrollPosition = sc.AutoScrollPosition;
					sc.AutoScroll = false;
				}

				// The panel is added after its children are moved and it is configured.
				// BringToFront puts it first in z-order. WinForms docks front-most controls last,
				// so the Fill panel takes only the space left by the other docked controls.
				control.Controls.Add( panel );

				// make sure that we are in front of any docking areas
				panel.BringToFront();
			}
			finally
			{
				// resume layout no matter what
				control.ResumeLayout( true );
			}
		}

        /// <summary>
        /// Keeps the MDI window buttons in step with the active MDI child. With no child or no main
        /// menu bar, OnMdiChildMenu is called to drop the old child menu. Otherwise work is done
        /// only when the child's WindowState differs from the cached formWindowState.
        /// </summary>
        private void UpdateMdiChildWindowButtons()
        {
            Form form = this.ActiveMdiChildForm;

            if (form == null || this.MainMenuBar == null)
            {
                // Need to remove old menu if the 
                // form in the mdi container doesn't have one.
                //
                this.OnMdiChildMenu();
                return;
            }

            // only synchronize when the window state of the mdi child has changed.
            if (form.WindowState == this.formWindowState)
                return;

            // The cache is updated before branching, so a later call with the same state returns
            // early.
            this.formWindowState = form.WindowState;

            // A child that is not maximized only needs OnMdiChildMenu. The native menu handling
            // below is only for the maximized case.
            if (form.WindowState != FormWindowState.Maximized)
            {
                this.OnMdiChildMenu();
                this.formWindowState = form.WindowState;
                return;
            }

            // Native calls need unmanaged-code permission, which is asserted here; any failure in
            // this block is swallowed.
            try
            {
				SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
				perm.Assert();

                // The maximized child's system menu handle is passed to UpdateMainMenuIcon when
                // the handle is non-zero.
                IntPtr han = NativeWindowMethods.GetSystemMenu(form.Handle, false);

                if (han != IntPtr.Zero)
                {
                    this.UpdateMainMenuIcon(han);
                }

				// The owner form's native menu handle is stored in ownerFormMenuHandle and then
				// removed from the owner with SetMenu(null).
				Form fo = this.GetOwnerForm();

				if ( fo.Handle != IntPtr.Zero )
                {
                    // remove the owner form's native menu
                    this.ownerFormMenuHandle = NativeWindowMethods.GetMenu(fo.Handle);

					if (this.ownerFormMenuHandle != IntPtr.Zero)
					{
						// Unless a system command is being processed, redraw is turned off around
						// the menu removal, then turned back on, and the window is redrawn with
						// RedrawWindow.
						if (!this.processingSysCommand)
							NativeWindowMethods.SendMessage(fo.Handle, NativeWindowMethods.WM_SETREDRAW, NativeWindowMethods.FalseValue, IntPtr.Zero);

						NativeWindowMethods.SetMenu(fo.Handle, IntPtr.Zero);
						if (!this.processingSysCommand)
						{
							NativeWindowMethods.SendMessage(fo.Handle, NativeWindowMethods.WM_SETREDRAW, NativeWindowMethods.TrueValue, IntPtr.Zero);
							NativeWindowMethods.RedrawWindow(fo.Handle, IntPtr.Zero, IntPtr.Zero, 1671u);
						}
					}
				}
			}
			catch 
			{
			}
		}

        /// <summary>
        /// Releases every cached icon slot. The stream is kept until now because an image created
        /// with Image.FromStream needs its stream to stay open for as long as the image is used.
        /// The image is disposed first and the stream closed after it.
        /// </summary>
        private void DisposeCachedImages()
        {
            // The loop covers 25 slots, the same slots LoadToolImage fills by casting a
            // CaptionButtonKind to int.
            for (int i = 0; i < 25; i++)
            {
                if (this.images[i] != null)
                {
                    this.images[i].Dispose();
                    this.images[i] = null;
                }
                // The stream slot is checked separately, since a stream may be stored even when
                // building the image failed.
                if (this.imageStreams[i] != null)
                {
                    this.imageStreams[i].Close();
                    this.imageStreams[i] = null;
                }
            }
        }

        /// <summary>
        /// Used to determine what kind of UI Element, if any is beneath the specified point.
        /// Returns null if no UI Element is beneath the specified point.
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        private ControlUIElementBase GetElementAtPoint(Point pt)
        {
			// pt is in screen coordinates; every rectangle below is converted with
			// RectangleToScreen before the test. The checks run in a fixed order: customize
			// dialog, then floating windows, then single-dock-area popups, then the four dock
			// areas. The first match wins. The window handle under the point is used to tell which
			// of two overlapping windows is really on top.
			IntPtr hWndFromPt = this.HitTestHandle(pt);

            // ignore points over the customize dialog
            if (this.customizeDialog != null)
            {
                // Any point inside the customize dialog gives null, even where a toolbar lies
                // behind it.
                Rectangle rcPopupForm = this.customizeDialog.RectangleToScreen(
                    this.customizeDialog.DisplayRectangle);

                if (rcPopupForm.Contains(pt) == true)
                    return null;
            }

            // check the floating windows.
            if (this.FloatingWindows != null)
            {
                Rectangle rcFormFloatingFloating;

                // A floating window counts only when it, or one of its child windows, is the
                // window under the point, and the point is inside its dock area element.
                foreach (FloatingToolbarWindowBase form in this.FloatingWindows)
                {
                    if (form.Handle == hWndFromPt || IsChildWindowOf(hWndFromPt, form.Handle))
                    {
                        rcFormFloatingFloating = form.DockArea.RectangleToScreen(form.DockArea.ControlElement.Rect);

                        if (rcFormFloatingFloating.Contains(pt))
                            return form.DockArea.ControlElement;
                    }
                }
            }

            Rectangle rcPopup;

            // pass the mouse to toolbars docked in a popup window
            //
            foreach (PopupControlBase popup in this.PopupControls)
            {
                // Only popups holding exactly one child whose type is exactly
                // UltraToolbarsDockArea qualify; subclasses of that type do not.
                if (popup.Controls.Count == 1 && popup.Controls[0].GetType() == typeof(UltraToolbarsDockArea))
                {
                    UltraToolbarsDockArea dockArea = popup.Controls[0] as UltraToolbarsDockArea;

                    if (dockArea != null)
                    {
                        rcPopup = popup.Controls[0].RectangleToScreen(dockArea.ControlElement.Rect);

                        if (rcPopup.Contains(pt))
                            return dockArea.ControlElement;
                    }
                }
            }

            // Lastly check to see if we are over one of our 4 docking areas
            // If so, then grab the docking area who's window is actually beneath us
            int i;

            // The four dock areas are tried in index order, and the first one whose rectangle
            // holds the point is used.
            for (i = 0; i < 4; i++)
            {
                if (this.dockAreas[i] != null)
                {
                    rcPopup = this.dockAreas[i].RectangleToScreen(this.dockAreas[i].ControlElement.Rect);
                    if (rcPopup.Contains(pt))
                    {
                        // is this docking area really the one under the cursor
                        foreach (object obj in this.PopupControls)
                        {
                            PopupControlBase iPopupControl = obj as PopupControlBase;

                            // If the window actually under the point belongs to any popup, the
                            // popup covers the dock area, so null is returned instead of the dock
                            // area's element.
                            if (iPopupControl.Handle == hWndFromPt || IsChildWindowOf(hWndFromPt, iPopupControl.Handle))
                            {
                                return null;
                            }
                        }

                        return this.dockAreas[i].ControlElement;
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Builds four dock areas at indices 0 to 3 for Left, Right, Top and Bottom, in that order.
        /// In the designer they are created through the host, so they are sited components with
        /// generated names. Without a host they are plain instances.
        /// </summary>
        private void CreateDockAreas(Control parent)
        {
            IDesignerHost designerHost = this.DesignerHost;
            UltraToolbarsDockArea[] dockAreas = new UltraToolbarsDockArea[4];

            // For a parent named "Form1", the names are "_Form1" followed by dockAreaNameSuffix
            // and then "Left", "Right", "Top" or "Bottom".
            string nameSuffix = "_" + parent.Name + dockAreaNameSuffix;

            if (designerHost != null)
            {
                dockAreas[0] = designerHost.CreateComponent(typeof(UltraToolbarsDockArea), nameSuffix + "Left") as UltraToolbarsDockArea;
            }
            else
            {
                dockAreas[0] = new UltraToolbarsDockArea();
            }
            dockAreas[0].ApplyDockedPosition(DockedPosition.Left);
            dockAreas[0].ToolbarsManager = this;

            if (designerHost!= null)
            {
                dockAreas[1] = designerHost.CreateComponent(typeof(UltraToolbarsDockArea), nameSuffix + "Right") as UltraToolbarsDockArea;
            }
            else
            {
                dockAreas[1] = new UltraToolbarsDockArea();
            }
            dockAreas[1].ApplyDockedPosition(DockedPosition.Right);
            dockAreas[1].ToolbarsManager = this;

            if (designerHost!= null)
            {	
                dockAreas[2] = designerHost.CreateComponent(typeof(UltraToolbarsDockArea), nameSuffix + "Top") as UltraToolbarsDockArea;
            }
            else
            {
                dockAreas[2] = new UltraToolbarsDockArea();
            }
            dockAreas[2].ApplyDockedPosition(DockedPosition.Top);
            dockAreas[2].ToolbarsManager = this;

            if (designerHost!= null)
            {
                dockAreas[3] = designerHost.CreateComponent(typeof(UltraToolbarsDockArea), nameSuffix + "Bottom") as UltraToolbarsDockArea;
            }
            else
            {
                dockAreas[3] = new UltraToolbarsDockArea();
            }
            dockAreas[3].ApplyDockedPosition(DockedPosition.Bottom);
            dockAreas[3].ToolbarsManager = this;

            // All four are added to the parent in one AddRange call, in left, right, top, bottom
            // order.
            parent.Controls.AddRange(dockAreas);
        }

        /// <summary>
        /// Tries to create the full FloatingToolbarWindow under an unmanaged-code assert and falls
        /// back to FloatingToolbarWindowBase only if an exception reaches this catch.
        /// </summary>
        private FloatingToolbarWindowBase CreateFloatingWindow(UltraToolbar t)
        {
            try
            {
				SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
				perm.Assert();

				// An exception thrown by the FloatingToolbarWindow constructor is caught inside
				// TryCreateFloatingWindow and comes back as null, not as the fallback. An
				// exception raised while the permission is set up, or while the runtime prepares
				// TryCreateFloatingWindow itself (for example when a type it uses fails to load),
				// is thrown at this call and so reaches the fallback.
				return TryCreateFloatingWindow(t);
            }
			catch (Exception)
			{
				return CreateBaseFloatingWindow(t);
			}
		}

		/// <summary>
		/// Returns null instead of throwing when construction fails, so callers must be ready for a
		/// null window.
		/// </summary>
		private FloatingToolbarWindowBase TryCreateFloatingWindow(UltraToolbar t)
		{
			try
			{
				return new FloatingToolbarWindow(t);
			}
			catch (Exception)
			{
				return null;
			}
		}
		
		private FloatingToolbarWindowBase CreateBaseFloatingWindow(UltraToolbar t)
        {
            try
            {
                return new FloatingToolbarWindowBase(t);
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Default gives the supplied defValue, False gives false, and any other value, True
        /// included, gives true.
        /// </summary>
        private bool ResolveDefaultableBoolean(DefaultableBoolean dflt, bool defValue)
        {
            if (dflt == DefaultableBoolean.Default)
                return defValue;
            else
                return dflt == DefaultableBoolean.False ? false : true;
        }

        /// <summary>
        /// At design time, the destruction of all four dock areas runs inside one designer
        /// transaction, so it is committed or cancelled as a unit. At run time there is no
        /// transaction and no DestroyComponent call; each area is only unlinked from this manager
        /// and its slot cleared.
        /// </summary>
        private void DestroyDockAreas()
        {
            IDesignerHost designerHost = this.DesignerHost;

            DesignerTransaction ts = designerHost != null ? designerHost.CreateTransaction() : null;
            try
            {
                UltraToolbarsDockArea dockArea;

                for (int i = 0; i < 4; i++)
                {
                    dockArea = this.dockAreas[i];

                    if (dockArea != null)
                    {
                        // The area is detached from this manager before it is destroyed.
                        dockArea.ToolbarsManager = null;
                        if (designerHost != null)
                        {
                            designerHost.DestroyComponent(dockArea);
                        }
                        // must null out the inside of the array too. (double-dispose issue).
                        this.dockAreas[i] = null;
                    }
                }
                if (ts != null)
                    ts.Commit();
            }
            catch
            {
                // On any exception the transaction is cancelled and the error is swallowed. Slots
                // cleared before the failure stay null.
                if (ts != null)
                    ts.Cancel();
            }
        }

        /// <summary>
        /// Does nothing when the toolbar has no floating window. Otherwise the window's location is
        /// saved onto the toolbar first, while the window is still valid, so the toolbar can float
        /// again at the same place.
        /// </summary>
        internal void CloseFloatingWindow(UltraToolbar toolbar)
        {
            FloatingToolbarWindowBase floatingWindow = this.FindFloatingWindow(toolbar);

            if (floatingWindow != null)
            {
                // remember the window's location on the toolbar
                toolbar.SetFloatingLocationInternal(floatingWindow.Location);

                // The handlers are removed before Close and Dispose, so the manager's own Closed
                // and Disposed handlers do not run for this close.
                floatingWindow.Closed -= this.OnFloatingWindowClosed;
                floatingWindow.Disposed -= this.OnFloatingWindowDisposed;
                floatingWindow.Close();
                floatingWindow.Dispose();
                // The window is removed from floatingWindows last, after it has been closed and
                // disposed.
                this.floatingWindows.Remove(floatingWindow);
            }
        }

        /// <summary>
        /// Unlike CloseFloatingWindow, this does not save window locations back to the toolbars.
        /// The list is cleared once after the loop, because removing items inside the foreach would
        /// break the enumeration.
        /// </summary>
        private void CloseAllFloatingWindows()
        {
            if (this.floatingWindows != null)
            {
                foreach (FloatingToolbarWindowBase window in this.floatingWindows)
                {
                    window.Closed -= this.OnFloatingWindowClosed;
                    window.Disposed -= this.OnFloatingWindowDisposed;
                    window.Close();
                    window.Dispose();
                }
                this.floatingWindows.Clear();
            }
        }

        /// <summary>
        /// Undoes MDI merging in three passes: root tools, merged tools, then toolbars. It then
        /// closes any floating window whose toolbar is no longer visible after the reset.
        /// </summary>
        private void ResetMdiMergeState()
        {
            // release the merge state of all tools and toolbars
            ToolBase t, underlyingTool;
            ToolEnumerator en;
            en = this.Tools.GetEnumerator();
            while (en.MoveNext())
            {
                t = en.Current;

                // A popup menu that an MDI child menu had replaced is marked as not replaced.
                if (t is PopupMenuTool)
                    ((PopupMenuTool)t).IsReplacedByMdiChildMenu = false;

                // Merge-only tools just drop their link to an underlying tool. Ordinary tools are
                // unhidden too, and their link is released only when one is set.
                if (t.IsMdiMergeTool)
                {
                    t.SetUnderlyingTool(null);
                }
                else
                {
                    t.IsHiddenByMdiMerge = false;

                    // we just need to release the underlying tool
                    if (t.UnderlyingToolRaw != null)
                    {
                        t.SetUnderlyingTool(null);
                    }
                }
            }

            // Every tool in MergedTools is unlinked and unhidden.
            en = this.MergedTools.GetEnumerator();
            while (en.MoveNext())
            {
                underlyingTool = en.Current;

                underlyingTool.SetUnderlyingTool(null);
                underlyingTool.IsHiddenByMdiMerge = false;
            }

            // Merge-only toolbars drop their underlying toolbar; ordinary toolbars are unhidden.
            ToolbarsCollection.ToolbarEnumerator en2 = this.Toolbars.GetEnumerator();
            while (en2.MoveNext())
            {
                UltraToolbar t2 = en2.Current;
                if (t2.IsMdiMergeToolbar)
                {
                    t2.SetUnderlyingToolbar(null);
                }
                else
                {
                    t2.IsHiddenByMdiMerge = false;
                }
            }

            // This pass runs last, because VisibleResolved may change once the hidden flags above
            // are reset.
            for (int i = 0; i < this.FloatingWindows.Count; i++)
            {
                FloatingToolbarWindowBase window = this.FloatingWindows[i] as FloatingToolbarWindowBase;

                // close the windows whose toolbar is no longer visible
                if (window != null && window.Toolbar.VisibleResolved == false)
                {
                    this.CloseFloatingWindow(window.Toolbar);
                    // Closing removes the window from the list, so the next window moves into this
                    // index; decrementing i makes the loop check that index again instead of
                    // skipping it.
                    i--;
                }
            }
        }


        /// <summary>
        /// SystemEvents is static, so a handler left attached would keep this manager referenced.
        /// Clearing the field makes a second call do nothing.
        /// </summary>
        private void UnhookUserPreferenceChanged()
        {
            // remove the system settings change handler we added
            if (this.userPreferenceChangedHandler != null)
            {
                Microsoft.Win32.SystemEvents.UserPreferenceChanged -= this.userPreferenceChangedHandler;
                this.userPreferenceChangedHandler = null;
            }
		}


        /// <summary>
        /// Hittest the dockareas managed by this control
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        /// <remarks>method used to determine the docking area from which a drag item should be taken
        /// or as a temporary dock site while dragging. For instance, to move a docked toolbar around
        /// the screen, depress the mouse on a toolbar in the dock area - this will hittest the dock area.</remarks>
        private UltraToolbarsDockArea GetDockAreaAtPoint(Point pt)
        {
            // While toolbars are locked, no dock area is reported, so a drag never finds a target
            // or a source.
            if (this.LockToolbars == true)
                return null;


            // The first dock area whose IsPointInDockArea accepts the point wins;
            // toolbarBeingDragged is passed so that test can take the dragged toolbar into
            // account.
            for (int i = 0; i < 4; i++)
            {
				UltraToolbarsDockArea dockArea = this.dockAreas[i];
				if ( dockArea != null )
				{
					if ( dockArea.IsPointInDockArea( pt, this.toolbarBeingDragged ) == true )
						return dockArea;
				}
            }
            return null;
        }

        #region GetResizeEdge

        /// <summary>
        /// Returns the edge of a tool element under the point that can be used for resizing.
        /// Elements that don't implement IProvideToolElementResizeInfo give None.
        /// </summary>
        internal static ToolOptions GetResizeEdge(UIElement element, Point pt)
        {
            IProvideToolElementResizeInfo t = element as IProvideToolElementResizeInfo;
            if (t == null)
                return ToolOptions.None;

            // The edges are tested in the order Right, Left, Top, Bottom, and the first hit wins.
            // At a corner where both the right and top borders are hit, Right is returned. Width
            // edges are tested only if CanResizeWidth is set, and height edges only if
            // CanResizeHeight is set.
            if (t.CanResizeWidth && HitTestSizeBorder(ToolOptions.Right, element.Rect, pt))
				return ToolOptions.Right;

			if (t.CanResizeWidth && HitTestSizeBorder(ToolOptions.Left, element.Rect, pt))
				return ToolOptions.Left;

			if (t.CanResizeHeight && HitTestSizeBorder(ToolOptions.Top, element.Rect, pt))
				return ToolOptions.Top;
			
			if (t.CanResizeHeight && HitTestSizeBorder(ToolOptions.Bottom, element.Rect, pt))
				return ToolOptions.Bottom;

			return ToolOptions.None;
        }
        #endregion GetResizeEdge

        /// <summary>
        /// Method thats called by the display manager to reset the visibility of docked toolbars.
        /// </summary>
        private void OnHideToolbarsChanged()
        {
            // The resolved value is read once, so the comparison and the stored state use the same
            // value.
            bool hideToolbarsResolved = this.HideToolbarsResolved;

            // toolbarsHidden holds the hide state that was last applied, so the work runs only
            // when the state changes. Before initialization nothing is applied and the stored
            // state is left unchanged.
            if (this.Initialized && hideToolbarsResolved != this.toolbarsHidden)
            {
                // When hiding, edit modes are ended and all popups closed before the floating
                // toolbars are hidden.
                if (hideToolbarsResolved == true)
                {
                    this.ExitActiveEditModes();
                    this.PopupManager.HideAllPopups();
                    this.SetFloatingToolbarsVisible(false);
                }
                else
                {
                    this.SetFloatingToolbarsVisible(true);
                }

                // Each existing dock area recalculates its size, so it shrinks or grows to match
                // the new hidden state.
                for (int i = 0; i < 4; i++)
                {
                    if (this.dockAreas[i] != null)
                    {
                        this.dockAreas[i].UpdateDockSize();
                    }
                }

                this.toolbarsHidden = hideToolbarsResolved;
            }
        }

        /// <summary>
        /// Replays a hooked mouse message on a floating window. The screen point is converted to
        /// the window's client coordinates, and a MouseEventArgs is built with one click and no
        /// wheel delta.
        /// </summary>
        internal void ForwardMouseToFloatingWindow(MouseHookEventArgs e, FloatingToolbarWindowBase floatingForm)
        {
            // convert the screen point to the floating form's client coordinates
            Point pt = floatingForm.PointToClient(e.Point);

            // build our own internal mouse event object for the mouse event
            MouseEventArgs args = new MouseEventArgs(
                MouseButtonsFromMessage(e.MessageId),
                1, pt.X, pt.Y, 0);

            // ClassifyMouseMessage sorts the message into up, down or move; any other result is
            // ignored and nothing is forwarded.
            DockSlot mouseEvent = ClassifyMouseMessage(e);

            switch (mouseEvent)
            {
                case DockSlot.MouseUp:
                    floatingForm.HookMouseMoveMessageHandler_MouseUp(args);
                    break;
                case DockSlot.MouseDown:
                    floatingForm.HookMouseMoveMessageHandler_MouseDown(args);
                    break;
                case DockSlot.MouseMove:
                    floatingForm.HookMouseMoveMessageHandler_MouseMove(args);
                    break;
            }

            return;
        }

        /// <summary>
        /// Returns the container controls in the designer that are not used by another toolbars manager.
        /// </summary>
        /// <returns></returns>
        internal Control[] GetContainerControls()
        {
            // Lists container controls in the designer that no other toolbars manager uses as its
            // DockWithinContainer. Without a designer host, an empty array is returned.
            IDesignerHost designerHost = this.DesignerHost;
            
            if (designerHost == null)
                return new Control[] { };

            // Both working arrays are sized by the total component count, an upper bound for
            // either list. Only the first iContainerCount and iToolbarsManager entries are filled.
            int controlCount = designerHost.Container.Components.Count;

            int iContainerCount = 0;
            int iToolbarsManager = 0;
            
            Control[] containerControls = new Control[controlCount];
            UltraToolbarsManager[] otherManagers = new UltraToolbarsManager[controlCount];

            // Components that are not controls are checked only to see if they are another
            // toolbars manager. Docking areas are skipped. A control counts as a container if it
            // implements IContainerControl or derives from ContainerControl.
            for (int i = 0; i < controlCount ; ++i)
            {
                Control ctrl = designerHost.Container.Components[i] as Control;

                if (ctrl == null)
                {
                    UltraToolbarsManager otherManager = designerHost.Container.Components[i] as UltraToolbarsManager;
                    if (otherManager != null && otherManager != this)
                    {
                        otherManagers[iToolbarsManager] = otherManager;
                        iToolbarsManager++;
                    }
                    continue;
                }

                if (ctrl is Infragistics.Win.UltraWinDock.IDockingArea)
                    continue;

                if (ctrl is IContainerControl || ctrl is ContainerControl)
                {
                    containerControls[iContainerCount] = ctrl;
                    iContainerCount++;
                }
            }

            int iNull = 0;

            for (int toolbarsManagerIndex = 0; toolbarsManagerIndex < iToolbarsManager; toolbarsManagerIndex++)
            {
                for (int containerControlsIndex = 0; containerControlsIndex < iContainerCount; containerControlsIndex++)
                {
                    if (containerControls[containerControlsIndex] != null &&
                        otherManagers[toolbarsManagerIndex].DockWithinContainer == containerControls[containerControlsIndex])
                    {
                        // The null check above stops a container claimed by two other managers
                        // from being counted twice. With 3 containers, one of them claimed by two
                        // managers, iNull is 1 and 2 controls are returned.
                        containerControls[containerControlsIndex] = null;
                        iNull++;
                    }
                }
            }

            // The remaining non-null entries are copied into a right-sized array, in their
            // original order.
            int iMaxCountOfControls = 0;
            int  iTotalControls = iContainerCount - iNull;
            Control[] listToReturn = new Control[iTotalControls];

            if (iTotalControls > 0)
            {
                for (int listIndex = 0; listIndex < iContainerCount; listIndex++)
                {
                    if (containerControls[listIndex] != null)
                    {
                        listToReturn[iMaxCountOfControls] = containerControls[listIndex];
                        iMaxCountOfControls++;
                    }
                }
            }
            return listToReturn;
        }

        /// <summary>
        /// Maps an arrow size and orientation to a CaptionButtonKind and returns the cached icon
        /// for it.
        /// </summary>
        internal Image GetArrowImage(ArrowUIElement.ArrowOrientation orientation,
			ArrowUIElement.ArrowSize size)
		{
			CaptionButtonKind sysImg;

			// Any size other than Medium and ExtraLarge goes to the Small branch, and an unmatched
			// orientation in any branch picks the right-pointing kind. For example, Medium with
			// Left gives ArrowMediumLeft.
			switch (size)
			{
				case ArrowUIElement.ArrowSize.Small:
				default:

					switch (orientation)
					{
						case ArrowUIElement.ArrowOrientation.Down:
							sysImg = CaptionButtonKind.ArrowSmallDown;
							break;
						case ArrowUIElement.ArrowOrientation.Up:
							sysImg = CaptionButtonKind.ArrowSmallUp;
							break;
						case ArrowUIElement.ArrowOrientation.Right:
							sysImg = CaptionButtonKind.ArrowSmallRight;
							break;
						case ArrowUIElement.ArrowOrientation.Left:
							sysImg = CaptionButtonKind.ArrowSmallLeft;
							break;
						default:
							sysImg = CaptionButtonKind.ArrowSmallRight;
							break;
					}

					break;
				case ArrowUIElement.ArrowSize.Medium:

					switch (orientation)
					{
						case ArrowUIElement.ArrowOrientation.Down:
							sysImg = CaptionButtonKind.ArrowMediumDown;
							break;
						case ArrowUIElement.ArrowOrientation.Up:
							sysImg = CaptionButtonKind.ArrowMediumUp;
							break;
						case ArrowUIElement.ArrowOrientation.Right:
							sysImg = CaptionButtonKind.ArrowMediumRight;
							break;
						case ArrowUIElement.ArrowOrientation.Left:
							sysImg = CaptionButtonKind.ArrowMediumLeft;
							break;
						default:
							sysImg = CaptionButtonKind.ArrowMediumRight;
							break;
					}

					break;
				case ArrowUIElement.ArrowSize.ExtraLarge:

					switch (orientation)
					{
						case ArrowUIElement.ArrowOrientation.Down:
							sysImg = CaptionButtonKind.ArrowExtraLargeDown;
							break;
						case ArrowUIElement.ArrowOrientation.Up:
							sysImg = CaptionButtonKind.ArrowExtraLargeUp;
							break;
						case ArrowUIElement.ArrowOrientation.Right:
							sysImg = CaptionButtonKind.ArrowExtraLargeRight;
							break;
						case ArrowUIElement.ArrowOrientation.Left:
							sysImg = CaptionButtonKind.ArrowExtraLargeLeft;
							break;
						default:
							sysImg = CaptionButtonKind.ArrowExtraLargeRight;
							break;
					}
					break;
			}

			// The image returned is the shared cached one, not a copy.
			return LoadToolImage(sysImg);
		}

        /// <summary>
        /// Loads an embedded icon the first time a kind is asked for and caches it in images at
        /// index (int)kind. Later calls return that same instance. Several kinds share one icon
        /// file, but each kind gets its own cached image, since each may be rotated differently.
        /// </summary>
        private Image LoadToolImage(CaptionButtonKind kind)
        {
            // A slot that is still null is loaded again on each call, so a missing resource is
            // looked up again every time.
            if (this.images[(int)kind] == null)
            {
                string resourceName;

                switch (kind)
                {
                    case CaptionButtonKind.DefaultForm:
                        resourceName = "DefaultForm.ico";
                        break;
                    case CaptionButtonKind.CloseWindow:
                        resourceName = "CloseWindow.ico";
                        break;
                    case CaptionButtonKind.RestoreWindow:
                        resourceName = "RestoreWindow.ico";
                        break;
                    case CaptionButtonKind.MaximizeWindow:
                        resourceName = "MaximizeWindow.ico";
                        break;
                    case CaptionButtonKind.MinimizeWindow:
                        resourceName = "MinimizeWindow.ico";
                        break;
                    case CaptionButtonKind.ChevronLargeVertical:
                    case CaptionButtonKind.ChevronLarge:
                        resourceName = "ChevronLarge.ico";
                        break;
                    case CaptionButtonKind.ChevronSmallVertical:
                    case CaptionButtonKind.ChevronSmall:
                        resourceName = "ChevronSmall.ico";
                        break;
                    case CaptionButtonKind.ArrowSmallRight:
                    case CaptionButtonKind.ArrowSmallDown:
                    case CaptionButtonKind.ArrowSmallLeft:
                    case CaptionButtonKind.ArrowSmallUp:
                        resourceName = "ArrowSmall.ico";
                        break;
                    case CaptionButtonKind.ArrowMediumRight:
                    case CaptionButtonKind.ArrowMediumDown:
                    case CaptionButtonKind.ArrowMediumLeft:
                    case CaptionButtonKind.ArrowMediumUp:
                        resourceName = "ArrowMedium.ico";
                        break;
                    case CaptionButtonKind.ArrowExtraLargeRight:
                    case CaptionButtonKind.ArrowExtraLargeDown:
                    case CaptionButtonKind.ArrowExtraLargeLeft:
                    case CaptionButtonKind.ArrowExtraLargeUp:
                        resourceName = "ArrowExtraLarge.ico";
                        break;
                    case CaptionButtonKind.CheckMark:
                        resourceName = "CheckMark.ico";
                        break;
                    case CaptionButtonKind.DefaultButtonImage:
                        resourceName = "DefaultButtonImage.ico";
                        break;
                    case CaptionButtonKind.DefaultVerticalTextboxToolImage:
                        resourceName = "DefaultVerticalTextboxToolImage.ico";
                        break;
                    case CaptionButtonKind.PopupColorPicker:
                        resourceName = "PopupColorPicker.ico";
                        break;
                    default:
                        return null;
                }

                // GetManifestResourceStream(Type, name) builds the resource name from the type's
                // namespace plus the file name. The stream is stored so it stays open for the
                // image's lifetime and can be closed by DisposeCachedImages.
                this.imageStreams[(int)kind] = this.GetType().Module.Assembly.GetManifestResourceStream(this.GetType(), resourceName);
                System.IO.Stream stream = this.imageStreams[(int)kind];

                // When the resource is missing, the stream is null, no image is created, and the
                // method returns null.
                if (stream != null)
                {
                    // The image is rotated in place after loading, so the cached instance already
                    // faces the requested direction. For example, ArrowSmallLeft is ArrowSmall.ico
                    // turned 180 degrees.
                    this.images[(int)kind] = Image.FromStream(stream);

                    // the resources point right; rotate them into the requested direction
                    switch (kind)
                    {
                        case CaptionButtonKind.ChevronLargeVertical:
                        case CaptionButtonKind.ChevronSmallVertical:
                        case CaptionButtonKind.ArrowSmallDown:
                        case CaptionButtonKind.ArrowMediumDown:
                        case CaptionButtonKind.ArrowExtraLargeDown:
                            this.images[(int)kind].RotateFlip(RotateFlipType.Rotate90FlipNone);
                            break;
                        case CaptionButtonKind.ArrowSmallLeft:
                        case CaptionButtonKind.ArrowMediumLeft:
                        case CaptionButtonKind.ArrowExtraLargeLeft:
                            this.images[(int)kind].RotateFlip(RotateFlipType.Rotate180FlipNone);
                            break;
                        case CaptionButtonKind.ArrowSmallUp:
                        case CaptionButtonKind.ArrowMediumUp:
                        case CaptionButtonKind.ArrowExtraLargeUp:
                            this.images[(int)kind].RotateFlip(RotateFlipType.Rotate270FlipNone);
                            break;
                    }
                }
            }

            // Kinds not listed in the switch have returned null earlier and never fill their slot.
            return this.images[(int)kind];
        }

        /// <summary>
        /// The returned image is the cached instance owned by this manager. A caller that disposes
        /// it would leave a disposed image in the cache, which DisposeCachedImages disposes again
        /// later.
        /// </summary>
        internal Image GetDefaultButtonImage()
        {
            return this.LoadToolImage(CaptionButtonKind.DefaultButtonImage);
        }
        /// <summary>
        /// Same caching as the default button image: one shared instance per manager, released only
        /// by DisposeCachedImages.
        /// </summary>
        internal Image GetPopupColorPickerImage()
        {
            return this.LoadToolImage(CaptionButtonKind.PopupColorPicker);
        }

        // use one image for all vertical text boxes
        internal Image GetDefaultVerticalTextboxImage()
        {
            return this.LoadToolImage(CaptionButtonKind.DefaultVerticalTextboxToolImage);
        }
		#endregion // Internal Methods
	}
	#endregion
}
