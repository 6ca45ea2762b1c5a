/*
 * Runs the quick customize popup menu for one toolbar. When the popup control is created, the
 * agent discards any earlier bumped-tools toolbar and asks the owning toolbar for a new one
 * through CreateBumpedRowToolbar. If one is returned, it is hosted in an undocked dock area inside
 * the menu border at the top of the popup. GetResolvedMinMenuSize grows the menu to fit that strip
 * plus a separator. Closing or dismissing the popup releases the bumped tools: the active tool is
 * deactivated if it belongs to them, then the dock area and toolbar are disposed.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Infragistics.Win.UltraWinToolbars
{
	#region QuickCustomizeMenuAgent

	/// <summary>
	/// Agent used for a quick customize menu
	/// </summary>
	internal class QuickCustomizeMenuAgent : PopupToolHostBase
	{
		#region Member Variables

		/// <summary>
		/// The tool whose menu this agent shows; its Toolbar property is the toolbar being
		/// customized.
		/// </summary>
		private QuickCustomizeTool2 quickCustomizeTool = null;
        /// <summary>
        /// Built in CreatePopupControl and null when the toolbar returns no bumped tools; it is
        /// always cleared together with the dock area by DestroyBumpedToolsToolbar.
        /// </summary>
        private UltraToolbar bumpedToolsToolbar = null;
		private UltraToolbarsDockArea bumpedToolsDockArea = null;
		
		#endregion //Member Variables

		#region Constructor
		public QuickCustomizeMenuAgent( QuickCustomizeTool2 quickCustomizeTool )
			: base( quickCustomizeTool )
		{
			this.quickCustomizeTool = quickCustomizeTool;
		}

		#endregion //Constructor

		#region Base Overrides

		#region OnClosingPopup
		/// <summary>
		/// Invoked when the popup is about to be closed.
		/// </summary>
		/// <param name="cancel">Passed on to the base implementation.</param>
		protected internal override void OnClosingPopup( ref bool cancel )
		{
			this.quickCustomizeTool.HideImmediateToolTip();

			// Capture goes back to the customized toolbar and the active tool is cleared before
			// the base class closes the popup.
			this.ToolbarsManager.ToolbarWithCapture = this.Toolbar;
			this.ToolbarsManager.ActivateTool(null, false, true);
			
			base.OnClosingPopup( ref cancel );
		}
		#endregion //OnClosingPopup

		#region ShowImages

		/// <summary>
		/// Specifies whether or not to display images in the menu.
		/// </summary>
		protected internal override bool ShowImages
		{
			// Images are always hidden in this menu.
			get { return false; }
		}

		#endregion // ShowImages

        #region GetResolvedMinMenuSize

        /// <summary>
        /// Returns the minimum size of the menu, including the room needed for the bumped tools.
        /// </summary>
        /// <returns></returns>
        internal override System.Drawing.Size GetResolvedMinMenuSize()
        {
            Size minSize = base.GetResolvedMinMenuSize();

            if (this.BumpedToolsToolbar != null)
            {
                // Example: with a base size of 100x60, a border thickness of 2 and a separator
                // height of 3, a 80x24 layout is widened to 96x24. The height becomes 24+60+3=87
                // and the width 96+4=100, so the result is 100x87.
                Size toolsSize = this.GetBumpedToolsSize(minSize);

                toolsSize.Height += minSize.Height + this.ToolbarsManager.Metrics.MenuitemSeparatorHeight;
                toolsSize.Width += 2 * this.ToolbarsManager.Metrics.MenuBorderThickness;

                minSize = toolsSize;
            }

            return minSize;
        } 
        #endregion //GetResolvedMinMenuSize

		#region CreatePopupControl

		/// <summary>
		/// Creates and returns a popup menu control instance.
		/// </summary>
		/// <returns>A reference to the popup created by this instance.</returns>
		protected internal override PopupControlBase CreatePopupControl()
		{
			QuickCustomizePopupControl popupControl = new QuickCustomizePopupControl( this );

            // Any toolbar from an earlier opening is disposed first, so at most one bumped toolbar
            // and dock area exist at a time.
            this.DestroyBumpedToolsToolbar();

            this.bumpedToolsToolbar = this.quickCustomizeTool.Toolbar.CreateBumpedRowToolbar();

			// This runs after bumpedToolsToolbar is assigned, so the size includes room for the
			// bumped tools.
			popupControl.Size = this.GetResolvedMinMenuSize();

            if (null != this.bumpedToolsToolbar)
            {
                // The base size, which excludes the bumped tools, is passed here, matching the
                // width rule in GetResolvedMinMenuSize.
                Size size = this.GetBumpedToolsSize(base.GetResolvedMinMenuSize());

                this.bumpedToolsDockArea = new UltraToolbarsDockArea(DockStyle.None);
                this.bumpedToolsDockArea.Size = size;
                this.bumpedToolsDockArea.ToolbarsManager = this.ToolbarsManager;
                this.bumpedToolsDockArea.AddToolbar(this.bumpedToolsToolbar, 0, 0);

                this.bumpedToolsToolbar.SetFloatingSizeInternal(size);

                // The popup's UI element reads the bounds of the first child control to place a
                // separator below it and the menu items under that.
                this.bumpedToolsDockArea.Location = new Point(
                    this.ToolbarsManager.Metrics.MenuBorderThickness,
                    this.ToolbarsManager.Metrics.MenuBorderThickness);

                popupControl.Controls.Add(this.bumpedToolsDockArea);
            }

			return popupControl;
		}

		#endregion //CreatePopupControl

		#region OnDismissed
		/// <summary>
		/// Invoked when the popup/dropdown has been dismissed
		/// </summary>
		protected internal override void OnDismissed()
		{
			base.OnDismissed();

            // ReleaseBumpedTools has no further effect when run again, because
            // DestroyBumpedToolsToolbar sets both fields to null.
            this.ReleaseBumpedTools();
		}

		#endregion //OnDismissed

        #region OnPopupCloseup

        protected internal override void OnPopupCloseup(object sender, System.EventArgs e)
        {
            this.ReleaseBumpedTools();

            base.OnPopupCloseup(sender, e);
        }

        #endregion // OnPopupCloseup

        #endregion //Base Overrides

        #region Properties

        protected internal override UltraToolbar BumpedToolsToolbar
        {
            get
            {
                return this.bumpedToolsToolbar;
            }
        }

        internal UltraToolbarsDockArea BumpedToolsDockArea
        {
            get { return this.bumpedToolsDockArea; }
        }

		internal QuickCustomizeTool2 QuickCustomizeTool
		{
			get
			{
				return this.quickCustomizeTool;
			}
		}

		internal UltraToolbar Toolbar
		{
			get
			{
				return this.quickCustomizeTool.Toolbar;
			}
        }

		/// <summary>
		/// Used by the toolbar picker menu. It lists the bumped toolbar's root toolbars when one
		/// exists; otherwise it returns a single-element array holding the customized toolbar.
		/// </summary>
		internal UltraToolbar[] RootToolbars
		{
			get
			{
				if ( null != this.bumpedToolsToolbar )
					return this.bumpedToolsToolbar.RootToolbars;

				UltraToolbar[] toolbars = new UltraToolbar[1];
				toolbars[0] = this.Toolbar;
				return toolbars;
			}
		}

		#endregion //Properties

        #region Methods

        #region GetBumpedToolsSize

        private Size GetBumpedToolsSize( Size menuSize )
        {
            if ( null == this.bumpedToolsToolbar )
                return Size.Empty;

            Size size = this.bumpedToolsToolbar.CreateLayoutMetrics( menuSize, Size.Empty ).Size;
            // The strip is at least as wide as the menu minus a border on each side, but it may be
            // wider if its layout needs more room.
            size.Width = Math.Max( menuSize.Width - 2 * this.ToolbarsManager.Metrics.MenuBorderThickness, size.Width );

            return size;
        }

        #endregion // GetBumpedToolsSize

        #region DestroyBumpedToolsToolbar

        /// <summary>
        /// Destroys the bumped tool toolbar. If we don't call this method then when
        /// we open the menu again the bumped tools toolbar will be displayed at the previous
        /// position as opposed to up at the top of the popup.
        /// </summary>
        private void DestroyBumpedToolsToolbar( )
        {
            if ( null != this.bumpedToolsDockArea )
            {
                // The dock area lets go of its tool containers, then is hidden and disposed before
                // the toolbar itself is disposed.
                this.bumpedToolsDockArea.SetAllToolContainers( false );
                this.bumpedToolsDockArea.Hide( );
                this.bumpedToolsDockArea.Dispose( );
                this.bumpedToolsDockArea = null;
            }

            if ( null != this.bumpedToolsToolbar )
            {
                this.bumpedToolsToolbar.Dispose( );
                this.bumpedToolsToolbar = null;
            }
        }

        #endregion // DestroyBumpedToolsToolbar

        #region ReleaseBumpedTools

        private void ReleaseBumpedTools( )
        {
            // If the active tool belongs to the bumped toolbar, it is deactivated first, so the
            // manager does not keep an active tool from a toolbar that is about to be disposed.
            if ( null != this.bumpedToolsToolbar &&
                null != this.ToolbarsManager.ActiveTool &&
                this.ToolbarsManager.ActiveTool.UltimateOwner == this.bumpedToolsToolbar )
            {
                this.ToolbarsManager.ActivateTool( null, false, false );
            }

            this.DestroyBumpedToolsToolbar( );
        }

        #endregion // ReleaseBumpedTools

		#endregion //Methods
	}
	#endregion //QuickCustomizeMenuAgent
}
