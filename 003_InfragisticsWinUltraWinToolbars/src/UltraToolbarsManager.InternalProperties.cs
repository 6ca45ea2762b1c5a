/*
 * Holds the toolbars manager's designer-visible settings and the internal state the rest of the
 * manager relies on. Setters skip unchanged values and report real changes through
 * NotifyPropChange. Reset methods restore the same defaults that the ShouldSerialize methods
 * compare against. Most internal getters create an editor, timer, cursor, collection or helper on
 * first read and keep it in a field. Several lookups defer to MdiParentManager or parentManager
 * when this manager is MDI-merged or nested, so merged managers share one popup coordinator,
 * capture toolbar and image setting. Customize sets the customizing flag read by
 * ShowMenuShadowsResolved, HideNonRecentlyUsedItems and SystemMenu, shows a modal dialog, and
 * undoes its layout, capture and flag changes in finally blocks.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    using Infragistics.Shared;
    using Infragistics.Win;
    using Microsoft.Win32;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Drawing.Text;
    using System.IO;
    using System.Reflection;
    using System.Security;
    using System.Security.Permissions;
    using System.Windows.Forms;

    public partial class UltraToolbarsManager : UltraComponentControlManagerBase, ISupportInitialize, IMessageFilter, IExtenderProvider, IImageListProvider, IUltraLicensedComponent, IToolsCollectionOwner
    {
        /// <summary>
        /// Assigns through the ShowFontNamesInFont property rather than its field, so whatever that
        /// setter does on a change also runs on reset.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetShowFontNamesInFont()
        {
            this.ShowFontNamesInFont = true;
        }

        /// <summary>
        /// Accepts zero and any positive value; the default is 0x1388 (5000), and the same constant
        /// appears in both ShouldSerializeShowFullMenusDelay and ResetShowFullMenusDelay.
        /// </summary>
        [LocalizedDescription("LD_UltraToolbarsManager_P_ShowFullMenusDelay"), LocalizedCategory("LC_Appearance")]
        public int ShowFullMenusDelay
        {
            get
            {
                return this.showFullMenusDelay;
            }
            set
            {
                // The check runs before the equality test, so a negative value throws even if the
                // field could never hold it; zero passes.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(ResourceStrings.GetString("LE_V2_Exception_100"), ResourceStrings.GetString("LE_V2_Exception_98"));
                }
                // Writing the current value again changes nothing and raises no property-change
                // notification.
                if (value != this.showFullMenusDelay)
                {
                    this.showFullMenusDelay = value;
                    base.NotifyPropChange(PropertyIds.ShowFullMenusDelay);
                }
            }
        }

        /// <summary>
        /// Compares against the same 0x1388 that ResetShowFullMenusDelay assigns; if the two
        /// constants drift apart, the designer would write out a value right after a reset.
        /// </summary>
        protected internal bool ShouldSerializeShowFullMenusDelay()
        {
            return (this.showFullMenusDelay != 0x1388);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetShowFullMenusDelay()
        {
            this.ShowFullMenusDelay = 0x1388;
        }

        /// <summary>
        /// Tri-state setting; the stored value is not what rendering uses directly, because
        /// ShowMenuShadowsResolved turns Default into a concrete answer based on Style.
        /// </summary>
        [LocalizedDescription("LD_UltraToolbarsManager_P_ShowMenuShadows"), LocalizedCategory("LC_Appearance")]
        public DefaultableBoolean ShowMenuShadows
        {
            get
            {
                return this.showMenuShadows;
            }
            set
            {
                if (value != this.showMenuShadows)
                {
                    this.showMenuShadows = value;
                    base.NotifyPropChange(PropertyIds.ShowMenuShadows);
                }
            }
        }

        /// <summary>
        /// Default counts as unset, so only an explicit True or False is written by the designer.
        /// </summary>
        protected bool ShouldSerializeShowMenuShadows()
        {
            return (this.showMenuShadows != DefaultableBoolean.Default);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetShowMenuShadows()
        {
            this.ShowMenuShadows = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Hidden from the designer and computed on each read. While Customizing is true it returns
        /// false whatever the setting is. Otherwise Default follows the style: Default with
        /// OfficeXP gives true, and Default with Office2000 gives false.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool ShowMenuShadowsResolved
        {
            get
            {
                if (this.Customizing)
                {
                    return false;
                }
                switch (this.showMenuShadows)
                {
                    case DefaultableBoolean.Default:
                        return (this.toolbarStyle == ToolbarStyle.OfficeXP);

                    case DefaultableBoolean.False:
                        return false;

                    case DefaultableBoolean.True:
                        return true;
                }
                // Reached only for a value outside the three named members, such as a cast
                // integer, which resolves to no shadows.
                return false;
            }
        }

        /// <summary>
        /// Defaults to true, the value shared by ShouldSerializeShowQuickCustomizeButton and
        /// ResetShowQuickCustomizeButton.
        /// </summary>
        [LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_UltraToolbarsManager_P_ShowQuickCustomizeButton")]
        public bool ShowQuickCustomizeButton
        {
            get
            {
                return this.showQuickCustomizeButton;
            }
            set
            {
                if (value != this.showQuickCustomizeButton)
                {
                    this.showQuickCustomizeButton = value;
                    base.NotifyPropChange(PropertyIds.ShowQuickCustomizeButton);
                }
            }
        }

        protected bool ShouldSerializeShowQuickCustomizeButton()
        {
            // This local default must match the value ResetShowQuickCustomizeButton assigns;
            // otherwise a reset value would still be serialized.
            bool defaultValue = true;
            return (this.showQuickCustomizeButton != defaultValue);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetShowQuickCustomizeButton()
        {
            this.ShowQuickCustomizeButton = true;
        }

        [LocalizedDescription("LD_UltraToolbarsManager_P_ShowShortcutsInToolTips"), LocalizedCategory("LC_Behavior")]
        public bool ShowShortcutsInToolTips
        {
            get
            {
                return this.showShortcutsInToolTips;
            }
            set
            {
                if (value != this.showShortcutsInToolTips)
                {
                    this.showShortcutsInToolTips = value;
                    base.NotifyPropChange(PropertyIds.ShowShortcutsInToolTips);
                }
            }
        }

        /// <summary>
        /// Resets to false, so false is this setting's default.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetShowShortcutsInToolTips()
        {
            this.ShowShortcutsInToolTips = false;
        }

        /// <summary>
        /// Defaults to true, the value shared by ShouldSerializeShowToolTips and ResetShowToolTips.
        /// </summary>
        [LocalizedDescription("LD_UltraToolbarsManager_P_ShowToolTips"), LocalizedCategory("LC_Behavior")]
        public bool ShowToolTips
        {
            get
            {
                return this.showToolTips;
            }
            set
            {
                if (value != this.showToolTips)
                {
                    this.showToolTips = value;
                    base.NotifyPropChange(PropertyIds.ShowToolTips);
                }
            }
        }

        protected bool ShouldSerializeShowToolTips()
        {
            bool defaultValue = true;
            return (this.showToolTips != defaultValue);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetShowToolTips()
        {
            this.ShowToolTips = true;
        }

        /// <summary>
        /// Style drives several internal values in this file: DefaultToolBarPadding,
        /// FloatingToolbarCaptionHeight, QuickCustomizeToolTipText and the Default case of
        /// ShowMenuShadowsResolved.
        /// </summary>
        [LocalizedDescription("LD_UltraToolbarsManager_P_Style"), LocalizedCategory("LC_Appearance")]
        public ToolbarStyle Style
        {
            get
            {
                return this.toolbarStyle;
            }
            set
            {
                if (value != this.toolbarStyle)
                {
                    // Validation runs only once the value differs from the current one, and it
                    // rejects integers cast to ToolbarStyle that match no member before the field
                    // is touched.
                    if (!Enum.IsDefined(typeof(ToolbarStyle), value))
                    {
                        throw new InvalidEnumArgumentException(ResourceStrings.GetString("LE_V2_Exception_101"));
                    }
                    this.toolbarStyle = value;
                    base.NotifyPropChange(PropertyIds.Style);
                }
            }
        }

        /// <summary>
        /// OfficeXP is the default, matching ResetStyle.
        /// </summary>
        protected internal bool ShouldSerializeStyle()
        {
            return (this.toolbarStyle != ToolbarStyle.OfficeXP);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetStyle()
        {
            this.Style = ToolbarStyle.OfficeXP;
        }

        /// <summary>
        /// Never returns null: the collection is created on first read, and the
        /// SubObjectPropChanged handler is attached only at that moment, so it is attached exactly
        /// once per collection instance.
        /// </summary>
        [LocalizedCategory("LC_Data"), LocalizedDescription("LD_UltraToolbarsManager_P_Toolbars"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ToolbarsCollection Toolbars
        {
            get
            {
                if (this.toolbarList == null)
                {
                    this.toolbarList = new ToolbarsCollection(this);
                    this.toolbarList.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }
                return this.toolbarList;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeToolbars()
        {
            // Reads the field instead of the Toolbars property, so asking whether to serialize
            // never creates an empty collection.
            return ((this.toolbarList != null) && (this.toolbarList.Count > 0));
        }

        /// <summary>
        /// In design mode with hasToolbarsInDesign set, only toolbars whose Inherited is false are
        /// removed and inherited ones stay; otherwise the whole collection is cleared. When the
        /// collection was never created there is nothing to do.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetToolbars()
        {
            if (this.toolbarList != null)
            {
                if (base.DesignMode && this.hasToolbarsInDesign)
                {
                    for (int i = 0; i < this.toolbarList.Count; i++)
                    {
                        if (!this.toolbarList[i].Inherited)
                        {
                            this.toolbarList.RemoveAt(i);
                            // Stepping back after RemoveAt keeps the index on the item that slid
                            // down. With [A inherited, B, C], i = 1 removes B, C moves to index 1,
                            // i-- makes 0, the loop increment brings it back to 1, and C is
                            // checked.
                            i--;
                        }
                    }
                }
                else
                {
                    this.toolbarList.Clear();
                }
            }
        }

        /// <summary>
        /// Created on first read and wired to SubObjectPropChangeHandler the same way as Toolbars
        /// and Tools, so the getter never returns null.
        /// </summary>
        [LocalizedDescription("LD_UltraToolbarsManager_P_ToolbarSettings"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), LocalizedCategory("LC_Data")]
        public ToolbarSettings ToolbarSettings
        {
            get
            {
                if (this.toolbarOptions == null)
                {
                    this.toolbarOptions = new ToolbarSettings(this);
                    this.toolbarOptions.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }
                return this.toolbarOptions;
            }
        }

        protected bool ShouldSerializeToolbarSettings()
        {
            // A null field means the settings were never read, so there is nothing to write;
            // otherwise the ToolbarSettings object decides for itself.
            return ((this.toolbarOptions != null) && this.toolbarOptions.ShouldSerialize());
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetToolbarSettings()
        {
            // Skips the reset when the settings object was never created rather than creating it
            // just to reset it.
            if (this.toolbarOptions != null)
            {
                this.toolbarOptions.Reset();
            }
        }

        /// <summary>
        /// Created on first read and wired once to SubObjectPropChangeHandler; CachedToolsList
        /// reads it too, so that getter can create the collection.
        /// </summary>
        [LocalizedDescription("LD_UltraToolbarsManager_P_Tools"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), LocalizedCategory("LC_Data")]
        public RootToolsCollection Tools
        {
            get
            {
                if (this.rootTools == null)
                {
                    this.rootTools = new RootToolsCollection(this);
                    this.rootTools.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }
                return this.rootTools;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeTools()
        {
            // Checks the field so that a never-read collection is not created here.
            return ((this.rootTools != null) && (this.rootTools.Count > 0));
        }

        /// <summary>
        /// Same rule as ResetToolbars, keyed on hasToolsInDesign: in design mode only non-inherited
        /// tools are removed, and the loop steps back after each removal so no item is skipped.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetTools()
        {
            if (this.rootTools != null)
            {
                if (base.DesignMode && this.hasToolsInDesign)
                {
                    for (int i = 0; i < this.rootTools.Count; i++)
                    {
                        if (!this.rootTools[i].Inherited)
                        {
                            this.rootTools.RemoveAt(i);
                            i--;
                        }
                    }
                }
                else
                {
                    this.rootTools.Clear();
                }
            }
        }

        [LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_UltraToolbarsManager_P_UseLargeImagesOnMenu")]
        public bool UseLargeImagesOnMenu
        {
            get
            {
                return this.useLargeImagesOnMenu;
            }
            set
            {
                if (value != this.useLargeImagesOnMenu)
                {
                    this.useLargeImagesOnMenu = value;
                    // Cached images are disposed before the notification goes out, so anything
                    // that redraws in response cannot pick up images cached under the old setting.
                    this.DisposeCachedImages();
                    base.NotifyPropChange(PropertyIds.UseLargeImagesOnMenu);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetUseLargeImagesOnMenu()
        {
            this.UseLargeImagesOnMenu = false;
        }

        [LocalizedDescription("LD_UltraToolbarsManager_P_UseLargeImagesOnToolbar"), LocalizedCategory("LC_Behavior")]
        public bool UseLargeImagesOnToolbar
        {
            get
            {
                return this.useLargeImagesOnToolbar;
            }
            set
            {
                if (value != this.useLargeImagesOnToolbar)
                {
                    this.useLargeImagesOnToolbar = value;
                    // Same ordering as UseLargeImagesOnMenu: cached images are discarded before
                    // change listeners run.
                    this.DisposeCachedImages();
                    base.NotifyPropChange(PropertyIds.UseLargeImagesOnToolbar);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetUseLargeImagesOnToolbar()
        {
            this.UseLargeImagesOnToolbar = false;
        }

        /// <summary>
        /// Null when DockWithinContainer is not a Form, as well as when that form has no active MDI
        /// child.
        /// </summary>
        internal Form ActiveMdiChildForm
        {
            get
            {
                Form dockWithinContainer = this.DockWithinContainer as Form;
                if (dockWithinContainer != null)
                {
                    return dockWithinContainer.ActiveMdiChild;
                }
                return null;
            }
        }

        /// <summary>
        /// Gate read by the ToolbarWithCapture setter: while false, setting the capture toolbar to
        /// null is ignored.
        /// </summary>
        internal bool AllowToolbarCaptureRelease
        {
            get
            {
                return this.allowToolbarCaptureRelease;
            }
            set
            {
                this.allowToolbarCaptureRelease = value;
            }
        }

        /// <summary>
        /// Each window-button bitmap property forwards to LoadToolImage with a CaptionButtonKind;
        /// CloseWindowBitmap and FloatingToolbarCloseButtonBitmap both ask for CloseButton.
        /// </summary>
        internal Image CheckMarkBitmap
        {
            get
            {
                return this.LoadToolImage(CaptionButtonKind.CheckMarkBitmap);
            }
        }

        internal Size CheckMarkElementSize
        {
            get
            {
                // Fixed size of 21 by 20 (0x15 by 20), independent of font or style.
                return new Size(0x15, 20);
            }
        }

        internal Image CloseWindowBitmap
        {
            get
            {
                return this.LoadToolImage(CaptionButtonKind.CloseButton);
            }
        }

        /// <summary>
        /// Returns the shared cached tooltip when one exists. Otherwise it asserts UnmanagedCode,
        /// takes the parent window of the owner form, and has a SystemMenuHandler built on the
        /// first toolbar fill the cache.
        /// </summary>
        internal string CloseWindowTooltip
        {
            get
            {
                if (ToolbarStringCache.CachedCloseWindowTooltip != null)
                {
                    return ToolbarStringCache.CachedCloseWindowTooltip;
                }
                try
                {
                    SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                    permission.Assert();
                    // No owner form, an empty Toolbars collection or any native failure lands in
                    // the empty catch. The getter then returns whatever the cache holds, which can
                    // still be null.
                    IntPtr hwnd = NativeWindowMethods.GetParent(this.GetOwnerForm().Handle);
                    if (hwnd != IntPtr.Zero)
                    {
                        SystemMenuHandler w = new SystemMenuHandler(this.Toolbars[0], hwnd);
                        w.InitCachedCloseWindowTooltip(false);
                    }
                }
                catch
                {
                }
                return ToolbarStringCache.CachedCloseWindowTooltip;
            }
        }

        /// <summary>
        /// Created on first read, with HookEditorEvents called once at creation, so editor events
        /// are not hooked twice.
        /// </summary>
        internal EditorWithCombo ComboEditor
        {
            get
            {
                if (this.comboEditor == null)
                {
                    this.comboEditor = new EditorWithCombo();
                    this.HookEditorEvents(this.comboEditor);
                }
                return this.comboEditor;
            }
        }

        /// <summary>
        /// PopupControls is used as a stack: the last entry is the innermost open popup. The getter
        /// returns null when the list is missing or empty, or when that entry is not a
        /// PopupControlBase.
        /// </summary>
        internal PopupControlBase CurrentPopupControl
        {
            get
            {
                if ((this.popupControls == null) || (this.popupControls.Count < 1))
                {
                    return null;
                }
                return (this.popupControls[this.popupControls.Count - 1] as PopupControlBase);
            }
        }

        internal CustomizeDialog CustomizeDialog
        {
            get
            {
                return this.customizeDialog;
            }
        }

        internal bool CustomizeDialogHasCapture
        {
            get
            {
                return this.customizeDialogHasCapture;
            }
        }

        /// <summary>
        /// Created on first read and reused, so drag state carries over between reads.
        /// </summary>
        internal DragState ToolDragPointInfo
        {
            get
            {
                if (this.toolDragPointInfo == null)
                {
                    this.toolDragPointInfo = new DragState();
                }
                return this.toolDragPointInfo;
            }
        }

        /// <summary>
        /// The cursor is read from a manifest resource scoped to the runtime type's namespace, in
        /// the assembly of that type's module. When the resource is missing the field stays null
        /// and the lookup repeats on the next read. The stream is closed once the Cursor has been
        /// built from it.
        /// </summary>
        internal Cursor CustomizeToolCopyCursor
        {
            get
            {
                if (this.copyCursor == null)
                {
                    Stream manifestResourceStream = base.GetType().Module.Assembly.GetManifestResourceStream(base.GetType(), "CustomizeToolCopy.cur");
                    if (manifestResourceStream != null)
                    {
                        this.copyCursor = new Cursor(manifestResourceStream);
                        manifestResourceStream.Close();
                    }
                }
                return this.copyCursor;
            }
        }

        /// <summary>
        /// Same load-once pattern as CustomizeToolCopyCursor, using CustomizeToolMove.cur.
        /// </summary>
        internal Cursor CustomizeToolMoveCursor
        {
            get
            {
                if (this.moveCursor == null)
                {
                    Stream manifestResourceStream = base.GetType().Module.Assembly.GetManifestResourceStream(base.GetType(), "CustomizeToolMove.cur");
                    if (manifestResourceStream != null)
                    {
                        this.moveCursor = new Cursor(manifestResourceStream);
                        manifestResourceStream.Close();
                    }
                }
                return this.moveCursor;
            }
        }

        /// <summary>
        /// Same load-once pattern as CustomizeToolCopyCursor, using CustomizeToolNoDrop.cur.
        /// </summary>
        internal Cursor CustomizeToolNoDropCursor
        {
            get
            {
                if (this.noDropCursor == null)
                {
                    Stream manifestResourceStream = base.GetType().Module.Assembly.GetManifestResourceStream(base.GetType(), "CustomizeToolNoDrop.cur");
                    if (manifestResourceStream != null)
                    {
                        this.noDropCursor = new Cursor(manifestResourceStream);
                        manifestResourceStream.Close();
                    }
                }
                return this.noDropCursor;
            }
        }

        /// <summary>
        /// Same load-once pattern as CustomizeToolCopyCursor, using the east-west resize cursor
        /// resource.
        /// </summary>
        internal Cursor CustomizeToolResizeCursorEW
        {
            get
            {
                if (this.resizeCursorEW == null)
                {
                    Stream manifestResourceStream = base.GetType().Module.Assembly.GetManifestResourceStream(base.GetType(), "CustomizeToolResizeEW.cur");
                    if (manifestResourceStream != null)
                    {
                        this.resizeCursorEW = new Cursor(manifestResourceStream);
                        manifestResourceStream.Close();
                    }
                }
                return this.resizeCursorEW;
            }
        }

        /// <summary>
        /// Same load-once pattern as CustomizeToolCopyCursor, using the north-south resize cursor
        /// resource.
        /// </summary>
        internal Cursor CustomizeToolResizeCursorNS
        {
            get
            {
                if (this.resizeCursorNS == null)
                {
                    Stream manifestResourceStream = base.GetType().Module.Assembly.GetManifestResourceStream(base.GetType(), "CustomizeToolResizeNS.cur");
                    if (manifestResourceStream != null)
                    {
                        this.resizeCursorNS = new Cursor(manifestResourceStream);
                        manifestResourceStream.Close();
                    }
                }
                return this.resizeCursorNS;
            }
        }

        /// <summary>
        /// True while the customize dialog is up. Customize writes the field directly, and
        /// ShowMenuShadowsResolved and HideNonRecentlyUsedItems read it through this property.
        /// </summary>
        internal bool Customizing
        {
            get
            {
                return this.customizing;
            }
            set
            {
                this.customizing = value;
            }
        }

        /// <summary>
        /// Zero for Office2000 and one for every other style.
        /// </summary>
        internal int DefaultToolBarPadding
        {
            get
            {
                if (this.Style != ToolbarStyle.Office2000)
                {
                    return 1;
                }
                return 0;
            }
        }

        /// <summary>
        /// Null whenever no IDesignerHost service is available, because the cast uses as; callers
        /// must check for null.
        /// </summary>
        internal IDesignerHost DesignerHost
        {
            get
            {
                return (this.GetService(typeof(IDesignerHost)) as IDesignerHost);
            }
        }

        internal IDesignerEventService DesignerEventService
        {
            get
            {
                return (this.GetService(typeof(IDesignerEventService)) as IDesignerEventService);
            }
        }

        /// <summary>
        /// Created on first read with this manager as owner and reused afterwards.
        /// </summary>
        internal DelayTimerHolder DropdownCloseupManager
        {
            get
            {
                if (this.dropdownCloseupManager == null)
                {
                    this.dropdownCloseupManager = new DelayTimerHolder(this);
                }
                return this.dropdownCloseupManager;
            }
        }

        /// <summary>
        /// Created on first read as an EditorOwner bound to this manager.
        /// </summary>
        internal EmbeddableEditorOwnerBase EmbeddableEditorOwner
        {
            get
            {
                if (this.embeddableEditorOwner == null)
                {
                    this.embeddableEditorOwner = new EditorOwner(this);
                }
                return this.embeddableEditorOwner;
            }
        }

        /// <summary>
        /// Text height is measured once with the default font on a sample holding a capital and a
        /// descender, then cached in captionTextHeight; any value below 1 counts as not yet
        /// measured. Padding depends on style: a measured 13 gives 17 for Office2000 and 14 for the
        /// other styles.
        /// </summary>
        internal int FloatingToolbarCaptionHeight
        {
            get
            {
                if (this.captionTextHeight < 1)
                {
                    Size size = this.MeasureTextSize(new AppearanceData(), UltraToolbarsManager.defaultFont, "Wy");
                    this.captionTextHeight = size.Height;
                }
                int textHeight = this.captionTextHeight;
                if (this.Style == ToolbarStyle.Office2000)
                {
                    return (textHeight + 4);
                }
                return (textHeight + 1);
            }
        }

        internal Image FloatingToolbarCloseButtonBitmap
        {
            get
            {
                return this.LoadToolImage(CaptionButtonKind.CloseButton);
            }
        }

        /// <summary>
        /// The timer is created disabled, with its Tick wired to OnHostRefreshLayout only at
        /// creation.
        /// </summary>
        internal System.Windows.Forms.Timer FloatingToolbarFadeTimer
        {
            get
            {
                if (this.floatingToolbarFadeTimer == null)
                {
                    this.floatingToolbarFadeTimer = new System.Windows.Forms.Timer();
                    this.floatingToolbarFadeTimer.Tick += new EventHandler(this.OnHostRefreshLayout);
                    this.floatingToolbarFadeTimer.Enabled = false;
                }
                // The interval is set on every read and never falls below 250 ms (0xfa). For
                // example, a floatingToolbarFadeDelay of 100 gives 250 and 400 gives 400.
                this.floatingToolbarFadeTimer.Interval = Math.Max(0xfa, this.floatingToolbarFadeDelay);
                return this.floatingToolbarFadeTimer;
            }
        }

        internal FloatingToolbarWindowBase FloatingWindowBeingDragged
        {
            get
            {
                return this.floatingWindow;
            }
        }

        /// <summary>
        /// Created on first read with room for 10 windows; the list grows as needed.
        /// </summary>
        internal ArrayList FloatingWindows
        {
            get
            {
                if (this.floatingWindows == null)
                {
                    this.floatingWindows = new ArrayList(10);
                }
                return this.floatingWindows;
            }
        }

        /// <summary>
        /// ShowFontNamesInFont is copied into the editor only when the editor is created; later
        /// reads of this getter do not copy it again.
        /// </summary>
        internal Infragistics.Win.FontNameEditor FontEditor
        {
            get
            {
                if (this.fontNameEditor == null)
                {
                    this.fontNameEditor = new Infragistics.Win.FontNameEditor();
                    this.HookEditorEvents(this.fontNameEditor);
                    this.fontNameEditor.ShowFontNamesInFont = this.ShowFontNamesInFont;
                }
                return this.fontNameEditor;
            }
        }

        /// <summary>
        /// Scans the site container's components and returns the first MainMenu. Any exception,
        /// including a missing container, is caught and yields null.
        /// </summary>
        internal MainMenu FormMainMenu
        {
            get
            {
                try
                {
                    MainMenu menu = null;
                    foreach (IComponent component in base.Container.Components)
                    {
                        menu = component as MainMenu;
                        if (menu != null)
                        {
                            return menu;
                        }
                    }
                }
                catch
                {
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Collects ToolBar controls from the owner form's control tree through CollectToolBars. It
        /// returns null rather than an empty array when none are found, when there is no owner
        /// form, or when an exception occurs.
        /// </summary>
        internal ToolBar[] FormToolbarControls
        {
            get
            {
                try
                {
                    Form dockWithinContainer = this.GetOwnerForm();
                    if (dockWithinContainer == null)
                    {
                        return null;
                    }
                    ArrayList toolBars = new ArrayList(5);
                    this.CollectToolBars(toolBars, dockWithinContainer.Controls);
                    if (toolBars.Count > 0)
                    {
                        return (toolBars.ToArray(typeof(ToolBar)) as ToolBar[]);
                    }
                }
                catch
                {
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// The getter forces false while AlwaysShowFullMenus or Customizing is set, but the setter
        /// stores the raw value. A value written here can therefore read back as false until both
        /// conditions clear.
        /// </summary>
        internal bool HideNonRecentlyUsedItems
        {
            get
            {
                if (this.AlwaysShowFullMenus || this.Customizing)
                {
                    return false;
                }
                return this.hideNonRecentlyUsedItems;
            }
            set
            {
                this.hideNonRecentlyUsedItems = value;
            }
        }

        /// <summary>
        /// In design mode the plain HideToolbars setting decides. At run time the result is true
        /// only when the owner form is the DockWithinContainer itself, that form is an MDI child, a
        /// parent manager exists, and IsMdiMerged holds.
        /// </summary>
        internal bool HideToolbarsResolved
        {
            get
            {
                if (this.DesignMode)
                {
                    return this.HideToolbars;
                }
                Form dockWithinContainer = this.GetOwnerForm();
                // The casts to object force a reference comparison, so the check means the very
                // same form instance.
                if ((dockWithinContainer != null) && ((object)dockWithinContainer == (object)this.DockWithinContainer))
                {
                    return ((((dockWithinContainer.MdiParent != null) && (this.MdiParentManager != null)) && this.IsMdiMerged) || false);
                }
                return false;
            }
        }

        /// <summary>
        /// Turning the mode on takes effect at once and shows the active tool's tooltip straight
        /// away, except for a PopupMenuTool. Turning it off does not touch the field here; it
        /// starts ToolTipDisplayModeDelayTimer at 10 ms instead.
        /// </summary>
        internal bool ImmediateToolTipDisplayMode
        {
            get
            {
                return this.immediateToolTipDisplayMode;
            }
            set
            {
                if (!value)
                {
                    this.ToolTipDisplayModeDelayTimer.Interval = 10;
                    this.ToolTipDisplayModeDelayTimer.Enabled = true;
                }
                else
                {
                    this.immediateToolTipDisplayMode = value;
                    if ((this.ActiveTool != null) && !(this.ActiveTool is PopupMenuTool))
                    {
                        this.ActiveTool.ShowImmediateToolTip();
                    }
                }
            }
        }

        internal bool Initialized
        {
            get
            {
                return !this.initializing;
            }
        }

        internal bool Initializing
        {
            get
            {
                return this.initializing;
            }
        }

        /// <summary>
        /// Returns false unless MdiMergeable is set. It then takes MdiMergeable from
        /// parentManager, or from activeMdiChildManager when there is no parentManager.
        /// </summary>
        internal bool IsMdiMerged
        {
            get
            {
                if (!this.mdiMergeable)
                {
                    return false;
                }
                if (this.parentManager != null)
                {
                    return this.parentManager.MdiMergeable;
                }
                return ((this.activeMdiChildManager != null) && this.activeMdiChildManager.MdiMergeable);
            }
        }

        /// <summary>
        /// True only when an IInheritanceService is available and reports the Inherited attribute
        /// for this component; with no service the result is false.
        /// </summary>
        internal bool IsInherited
        {
            get
            {
                IInheritanceService service = this.GetService(typeof(IInheritanceService)) as IInheritanceService;
                if (service != null)
                {
                    InheritanceAttribute inheritanceAttribute = service.GetInheritanceAttribute(this);
                    if ((inheritanceAttribute != null) && inheritanceAttribute.Equals(InheritanceAttribute.Inherited))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        internal bool LeftButtonDownOnMenuItem
        {
            get
            {
                return this.leftButtonDownOnMenuItem;
            }
            set
            {
                this.leftButtonDownOnMenuItem = value;
            }
        }

        internal bool Loading
        {
            get
            {
                return this.loading;
            }
        }

        /// <summary>
        /// Returns the first toolbar flagged IsMainMenuBar, or null. Going through Toolbars creates
        /// the collection if it does not exist yet.
        /// </summary>
        internal UltraToolbar MainMenuBar
        {
            get
            {
                foreach (UltraToolbar toolbar in this.Toolbars)
                {
                    if (toolbar.IsMainMenuBar)
                    {
                        return toolbar;
                    }
                }
                return null;
            }
        }

        internal Image MaximizeWindowBitmap
        {
            get
            {
                return this.LoadToolImage(CaptionButtonKind.MaximizeButton);
            }
        }

        internal bool MenuAnimationEnabled
        {
            get
            {
                return this.menuAnimationEnabled;
            }
            set
            {
                this.menuAnimationEnabled = value;
            }
        }

        /// <summary>
        /// Takes SystemInformation.MenuFont on first read and keeps it, so the cached font is used
        /// on later reads until menuFont is set back to null.
        /// </summary>
        internal Font MenuFont
        {
            get
            {
                if (this.menuFont == null)
                {
                    this.menuFont = SystemInformation.MenuFont;
                }
                return this.menuFont;
            }
        }

        internal ToolbarLayoutMetrics Metrics
        {
            get
            {
                if (this.metrics == null)
                {
                    this.metrics = new ToolbarLayoutMetrics(this);
                }
                return this.metrics;
            }
        }

        internal Image MinimizeWindowBitmap
        {
            get
            {
                return this.LoadToolImage(CaptionButtonKind.MinimizeButton);
            }
        }

        /// <summary>
        /// Falls back to "(none)" when the localized resource is missing or empty.
        /// </summary>
        internal static string NoneLiteral
        {
            get
            {
                string str = ResourceStrings.GetString("NoneLiteral");
                if ((str != null) && (str.Length > 0))
                {
                    return str;
                }
                return "(none)";
            }
        }

        internal UltraToolbarsManager NewMdiChildInitializing
        {
            get
            {
                return this.newMdiChildInitializing;
            }
        }

        /// <summary>
        /// Stack of open popups with an initial capacity of 5; CurrentPopupControl reads its last
        /// entry.
        /// </summary>
        internal ArrayList PopupControls
        {
            get
            {
                if (this.popupControls == null)
                {
                    this.popupControls = new ArrayList(5);
                }
                return this.popupControls;
            }
        }

        /// <summary>
        /// While merged into an MDI parent, the parent's coordinator is returned, so child and
        /// parent popups are coordinated together and this manager's own coordinator is not
        /// created. Otherwise a coordinator is created on first read.
        /// </summary>
        internal PopupControlCoordinator PopupManager
        {
            get
            {
                if ((this.MdiParentManager != null) && this.IsMdiMerged)
                {
                    return this.MdiParentManager.PopupManager;
                }
                if (this.popupManager == null)
                {
                    this.popupManager = new PopupControlCoordinator(this);
                }
                return this.popupManager;
            }
        }

        internal bool ProcessingSysCommand
        {
            get
            {
                return this.processingSysCommand;
            }
            set
            {
                this.processingSysCommand = value;
            }
        }

        /// <summary>
        /// Picks the tooltip resource by style: Office2000 gets its own string, and every other
        /// style uses the XP one.
        /// </summary>
        internal string QuickCustomizeToolTipText
        {
            get
            {
                if (this.Style == ToolbarStyle.Office2000)
                {
                    return ResourceStrings.GetString("QuickCustomizeToolTip2000");
                }
                return ResourceStrings.GetString("QuickCustomizeToolTipXP");
            }
        }

        internal Image RestoreWindowBitmap
        {
            get
            {
                return this.LoadToolImage(CaptionButtonKind.RestoreButton);
            }
        }

        internal int SettingsSequence
        {
            get
            {
                return this.settingsSequence;
            }
        }

        /// <summary>
        /// Hidden while customizing, so callers get null and leave the system menu alone during the
        /// dialog.
        /// </summary>
        internal SystemMenuHandler SystemMenu
        {
            get
            {
                if (this.customizing)
                {
                    return null;
                }
                return this.systemMenu;
            }
        }

        /// <summary>
        /// Created on first read, with HookEditorEvents called once at creation.
        /// </summary>
        internal EditorWithText TextEditor
        {
            get
            {
                if (this.textEditor == null)
                {
                    this.textEditor = new EditorWithText();
                    this.HookEditorEvents(this.textEditor);
                }
                return this.textEditor;
            }
        }

        /// <summary>
        /// Created on first read as a ToolbarDragState bound to this manager.
        /// </summary>
        internal ToolbarDragState ToolbarListMenuAgent
        {
            get
            {
                if (this.toolbarListMenuAgent == null)
                {
                    this.toolbarListMenuAgent = new ToolbarDragState(this);
                }
                return this.toolbarListMenuAgent;
            }
        }

        internal ToolBase ToolBeingCustomized
        {
            get
            {
                return this.customizedTool;
            }
            set
            {
                // The previous tool is kept so that both the newly selected and the previously
                // selected tool's UI elements, when present, are invalidated and repaint with the
                // new selection.
                ToolBase toolBeingCustomized = this.customizedTool;
                this.customizedTool = value;
                if ((this.customizedTool != null) && (this.customizedTool.UIElement != null))
                {
                    this.customizedTool.UIElement.Invalidate(true);
                }
                if ((toolBeingCustomized != null) && (toolBeingCustomized.UIElement != null))
                {
                    toolBeingCustomized.UIElement.Invalidate(true);
                }
                if (this.customizeDialog != null)
                {
                    // The dialog is told about every change, including null, together with the
                    // current screen mouse position.
                    this.customizeDialog.ActivateTool(value, Control.MousePosition);
                }
            }
        }

        internal ToolBase ToolBeingDragged
        {
            get
            {
                return this.draggedTool;
            }
        }

        /// <summary>
        /// Defers to the MDI parent while merged; otherwise it returns hoveredTool.
        /// </summary>
        internal ToolBase ToolBeingEdited
        {
            get
            {
                if ((this.MdiParentManager != null) && this.IsMdiMerged)
                {
                    return this.MdiParentManager.ToolBeingEdited;
                }
                return this.hoveredTool;
            }
        }

        internal ToolBase ToolBeingResized
        {
            get
            {
                return this.toolBeingResized;
            }
        }

        internal ToolBase ToolbarToolWithFocus
        {
            get
            {
                // Walks from ToolWithFocus up the OwningMenu chain and returns the first tool
                // owned by a toolbar. A menu item whose owning popup menu sits on a toolbar yields
                // that popup menu tool. The walk stops with null at a tool owned by neither a
                // toolbar nor a menu.
                for (ToolBase tool = this.ToolWithFocus; tool != null; tool = tool.OwningMenu)
                {
                    if (tool.OwnerIsToolbar)
                    {
                        return tool;
                    }
                    if (!tool.OwnerIsMenu)
                    {
                        return null;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// A nested manager forwards both reads and writes to parentManager, so only the top-level
        /// manager's field ever holds the capture toolbar.
        /// </summary>
        internal UltraToolbar ToolbarWithCapture
        {
            get
            {
                if (this.parentManager != null)
                {
                    return this.parentManager.ToolbarWithCapture;
                }
                return this.toolbarWithCapture;
            }
            set
            {
                if (this.parentManager != null)
                {
                    this.parentManager.ToolbarWithCapture = value;
                }
                else
                {
                    // A release request is dropped while AllowToolbarCaptureRelease is false,
                    // leaving the current capture in place.
                    if ((value == null) && !this.AllowToolbarCaptureRelease)
                    {
                        return;
                    }
                    if (value == null)
                    {
                        // On release, non-recent items are hidden again, and the old capture
                        // toolbar has menu animation flagged and its open popups closed before the
                        // field is cleared.
                        this.HideNonRecentlyUsedItems = true;
                        if (this.toolbarWithCapture != null)
                        {
                            this.toolbarWithCapture.IsMenuAnimationActive = true;
                            this.toolbarWithCapture.CloseOpenPopups(null);
                        }
                    }
                    else if (value.RootToolbars != null)
                    {
                        // A toolbar whose RootToolbars is not null is not accepted, and the
                        // current capture stays unchanged.
                        return;
                    }
                    this.toolbarWithCapture = value;
                    if (this.toolbarWithCapture != null)
                    {
                        // Any newly captured toolbar starts with AutoDropDownMode switched off.
                        this.toolbarWithCapture.AutoDropDownMode = false;
                    }
                }
            }
        }

        /// <summary>
        /// hoveredTool wins; otherwise activeTool is returned only while a capture toolbar is set.
        /// That check reads this manager's own field, not the forwarding ToolbarWithCapture
        /// property.
        /// </summary>
        internal ToolBase ToolWithFocus
        {
            get
            {
                if (this.hoveredTool != null)
                {
                    return this.hoveredTool;
                }
                if (this.toolbarWithCapture == null)
                {
                    return null;
                }
                return this.activeTool;
            }
        }

        internal ToolTip ToolTip
        {
            get
            {
                if (this.toolTip == null)
                {
                    // Bound to DockWithinContainer as it is at first read; the instance is kept
                    // afterwards.
                    this.toolTip = new Infragistics.Win.UltraWinToolbars.ToolTip(this.DockWithinContainer);
                }
                return this.toolTip;
            }
        }

        /// <summary>
        /// While merged, the MDI parent's resolved value is used, and it can itself defer further
        /// up; otherwise the local setting applies.
        /// </summary>
        internal bool UseLargeImagesOnMenuResolved
        {
            get
            {
                if ((this.MdiParentManager != null) && this.IsMdiMerged)
                {
                    return this.MdiParentManager.UseLargeImagesOnMenuResolved;
                }
                return this.UseLargeImagesOnMenu;
            }
        }

        internal bool UseLargeImagesOnToolbarResolved
        {
            get
            {
                if ((this.MdiParentManager != null) && this.IsMdiMerged)
                {
                    return this.MdiParentManager.UseLargeImagesOnToolbarResolved;
                }
                return this.UseLargeImagesOnToolbar;
            }
        }

        /// <summary>
        /// Rebuilt only when Tools.Version differs from the version cached at the last build. The
        /// rebuild copies the tools and sorts them with ToolComparer. Callers share the returned
        /// list, so changing it changes the cache.
        /// </summary>
        private ArrayList CachedToolsList
        {
            get
            {
                if (this.cachedToolsVersion != this.Tools.Version)
                {
                    this.cachedToolsList = new ArrayList(this.Tools.Count);
                    foreach (ToolBase tool in this.Tools)
                    {
                        this.cachedToolsList.Add(tool);
                    }
                    this.cachedToolsList.Sort(new ToolComparer());
                    this.cachedToolsVersion = this.Tools.Version;
                }
                return this.cachedToolsList;
            }
        }

        private Hashtable ContextMenuUltras
        {
            get
            {
                // Created empty on first read.
                if (this.contextMenuUltras == null)
                {
                    this.contextMenuUltras = new Hashtable();
                }
                return this.contextMenuUltras;
            }
        }

        private System.Windows.Forms.Timer ToolTipDisplayModeDelayTimer
        {
            get
            {
                // Created disabled; ImmediateToolTipDisplayMode sets its interval and enables it,
                // and OnToolTipDisplayModeDelayTick handles each tick.
                if (this.toolTipDisplayModeDelayTimer == null)
                {
                    this.toolTipDisplayModeDelayTimer = new System.Windows.Forms.Timer();
                    this.toolTipDisplayModeDelayTimer.Enabled = false;
                    this.toolTipDisplayModeDelayTimer.Tick += new EventHandler(this.OnToolTipDisplayModeDelayTick);
                }
                return this.toolTipDisplayModeDelayTimer;
            }
        }

        /// <summary>
        /// Throws InvalidOperationException without a DockWithinContainer. If the dialog cannot be
        /// constructed, BeforeDisplayCustomizeDialog is still raised, with a null dialog, and the
        /// method returns without entering customize mode.
        /// </summary>
        public void Customize()
        {
            if (this.DockWithinContainer == null)
            {
                throw new InvalidOperationException(ResourceStrings.GetString("LE_V2_Exception_104"));
            }
            try
            {
                UIPermission permission = new UIPermission(UIPermissionWindow.SafeTopLevelWindows);
                permission.Assert();
                this.customizeDialog = new CustomizeDialog(this, base.DesignMode);
                CodeAccessPermission.RevertAssert();
            }
            catch
            {
                BeforeDisplayCustomizeDialogEventArgs e = new BeforeDisplayCustomizeDialogEventArgs(null);
                this.RaiseToolbarEvent(ToolbarEventIds.BeforeDisplayCustomizeDialog, e);
                return;
            }
            if (this.customizeDialog != null)
            {
                bool layoutsReset = false;
                // The floatingToolbarFadeDelay value is saved here so that the finally block can compare against
                // it. Only when it has changed during customization are the fade timer updated and
                // the floating windows refreshed.
                int fadeDelayBefore = this.floatingToolbarFadeDelay;
                // Active edit modes end before any customize state is set; an exception here
                // leaves no customize state to undo.
                this.ExitActiveEditModes();
                try
                {
                    // The flag goes up before layouts are reset, so getters that read Customizing
                    // already see customize mode during the reset and repaint.
                    this.customizing = true;
                    this.InvalidateColorTable();
                    // Four dock areas are reset, and missing ones are skipped.
                    for (int j = 0; j < 4; j++)
                    {
                        if (this.dockAreas[j] != null)
                        {
                            this.dockAreas[j].ResetToolbarLayouts();
                        }
                    }
                    // Marks that layouts were reset, so the finally block compacts dock rows only
                    // when this point was reached.
                    layoutsReset = true;
                    this.ApplyCustomizeModeToAllTools();
                    // The capture field is cleared directly, which bypasses the ToolbarWithCapture
                    // setter's release gate and popup closing; ActivateTool(null, ...) then drops
                    // the active tool.
                    this.toolbarWithCapture = null;
                    this.ActivateTool(null, true, true);
                    this.DirtyChildElements();
                    this.customizeDialog.StartPosition = FormStartPosition.CenterParent;
                    BeforeDisplayCustomizeDialogEventArgs args = new BeforeDisplayCustomizeDialogEventArgs(this.customizeDialog);
                    // Handlers can inspect or adjust the dialog and set Cancel. A cancel skips
                    // ShowDialog, but the outer finally still restores every change made above.
                    this.RaiseToolbarEvent(ToolbarEventIds.BeforeDisplayCustomizeDialog, args);
                    if (!args.Cancel)
                    {
                        try
                        {
                            try
                            {
                                // The static DropDownManager subscription runs under an
                                // UnmanagedCode assert, and any failure is swallowed so the dialog
                                // still shows.
                                SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                                permission.Assert();
                                DropDownManager.ActivationChanged += new DropDownManager.ActivationChangedEventHandler(this.CustomizeDialog_OutsideDropDownActivationChanged);
                                CodeAccessPermission.RevertAssert();
                            }
                            catch
                            {
                            }
                            // The application mouse hook is attached only while the dialog is
                            // modal; the finally below detaches both handlers even when ShowDialog
                            // throws.
                            UltraToolbarsManager.MouseHook += new MouseHookEventHandler(this.OnApplicationMouseHook);
                            this.customizeDialog.ShowDialog(this.GetContainerControl());
                            // Raised only when ShowDialog returns normally.
                            this.RaiseToolbarEvent(ToolbarEventIds.AfterCustomizeDialogClosed, new EventArgs());
                        }
                        finally
                        {
                            DropDownManager.ActivationChanged -= new DropDownManager.ActivationChangedEventHandler(this.CustomizeDialog_OutsideDropDownActivationChanged);
                            UltraToolbarsManager.MouseHook -= new MouseHookEventHandler(this.OnApplicationMouseHook);
                        }
                    }
                }
                finally
                {
                    // customizedTool is cleared through its field, so the last customized tool is
                    // not invalidated here; DirtyChildElements below repaints everything instead.
                    this.customizing = false;
                    this.customizedTool = null;
                    this.layoutCache = null;
                    this.customizeDialog = null;
                    if (layoutsReset)
                    {
                        // Compaction runs only when the layouts were actually reset above.
                        for (int j = 0; j < 4; j++)
                        {
                            if (this.dockAreas[j] != null)
                            {
                                this.dockAreas[j].CompactDockRows();
                            }
                        }
                    }
                    // Runs again now that customizing is false, so tools leave customize mode;
                    // overrides and the color table are then refreshed for normal display.
                    this.ApplyCustomizeModeToAllTools();
                    this.ClearToolbarOverrides();
                    this.DirtyChildElements();
                    this.InvalidateColorTable();
                    // Floating windows are refreshed only at run time and only when floatingToolbarFadeDelay
                    // changed while the dialog was open.
                    if ((fadeDelayBefore != this.floatingToolbarFadeDelay) && !base.DesignMode)
                    {
                        this.UpdateFloatingFadeTimer();
                        this.RefreshFloatingWindows();
                    }
                }
            }
        }
    }
}
