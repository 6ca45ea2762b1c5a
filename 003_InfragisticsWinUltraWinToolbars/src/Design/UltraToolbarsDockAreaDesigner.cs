#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Collections;
using Infragistics.Win.Design;
#endregion Using directives

namespace Infragistics.Win.UltraWinToolbars.Design
{ 
    #region UltraToolbarsDockAreaDesigner Class

	/// <summary>
    /// The designer class for <see cref="UltraToolbarsDockArea"/>
	/// </summary>
    public class UltraToolbarsDockAreaDesigner : UltraControlDesigner
	{
        #region AllowContextMenu
        /// <summary>
        /// Overridden. Indicates whether or not the specified component can display its context menu.
        /// </summary>
        public override bool AllowContextMenu
        {
            get
            {
                UltraToolbarsDockArea area = this.Control as UltraToolbarsDockArea;
                // While the manager is customizing, the designer context menu is suppressed.
                if ( area != null &&
                     area.ToolbarsManager != null &&
                     area.ToolbarsManager.Customizing )
                {
                    return false;
                }

                // Since this is a composite control (i.e. it includes a normal .NET
                // child control) we need to allow it to display its own context menu
                // as well as still be able to display ours. To do this we have to
                // override this property and return 'true' when not customizing.
                //
                return true;
            }
        } 
        #endregion
        
        #region DockArea
        /// <summary>
        /// Gets the UltraToolbarsDockArea that the designer is associated with.
        /// </summary>
        public UltraToolbarsDockArea DockArea
        {
            get { return this.Control as UltraToolbarsDockArea; }
        }
        #endregion

        #region DoDefaultAction
        /// <summary>
        /// Overridden. Invokes the default action for the component that this designer is designing.
        /// </summary>
        public override void DoDefaultAction()
        {
            UltraToolbarsDockArea area = (UltraToolbarsDockArea)base.Component;
            if ( area != null &&
                 area.ToolbarsManager != null &&
                 area.ToolbarsManager.DesignerHost != null )
            {
                // The default action is handed to the manager's designer when one exists;
                // otherwise the base action runs.
                IDesigner designer = area.ToolbarsManager.DesignerHost.GetDesigner( area.ToolbarsManager );
                if ( designer != null )
                {
                    designer.DoDefaultAction();
                    return;
                }
            }
            base.DoDefaultAction();
        } 
        #endregion
        
        #region ToolbarsManager
        /// <summary>
        /// Gets the UltraToolbarsManager that the associated DockArea belongs to.
        /// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
            get
			{
                // Without a dock area the component itself is treated as the manager; for any
                // other component this returns null.
                if ( this.DockArea != null )
                    return this.DockArea.ToolbarsManager;
               
				return this.Component as UltraToolbarsManager;
			}
		} 
        #endregion

		#region SelectionRules
		/// <summary>
		/// Returns the selection rules indicating the operations allowed for the component.
		/// </summary>
		public override SelectionRules SelectionRules
		{
			// Return minumum possible value to keep BehaviorService
			// from setting selection to parent komponent when it gets focus etc.
			//
			get { return unchecked((SelectionRules)int.MinValue); }
		}
		#endregion

		#region Initialize
		/// <summary>
		/// Initializes the designer with the specified component.
		/// </summary>
		/// <param name="component">The IComponent to associate the designer with.</param>
		public override void Initialize(IComponent component)
		{
			base.Initialize(component);

			// The handler is attached here and detached in Dispose by an equivalent delegate, so
			// the designer stops receiving selection changes once disposed.
			ISelectionService selectionService = (ISelectionService)this.GetService( typeof( ISelectionService ) );
			if ( null != selectionService )
				selectionService.SelectionChanged += new EventHandler( OnSelectionChanged );
		}
		#endregion

        #region Dispose
        /// <summary>
        /// Disposes of the resources (other than memory) used by the System.Windows.Forms.Design.ControlDesigner.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to releases only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            ISelectionService selectionService = (ISelectionService)this.GetService( typeof( ISelectionService ) );
            if ( null != selectionService )
                selectionService.SelectionChanged -= new EventHandler( OnSelectionChanged );

            base.Dispose(disposing);
        } 
        #endregion

		#region DefaultSelection
		private Component DefaultSelection
		{
			get
			{
				UltraToolbarsDockArea area = this.Control as UltraToolbarsDockArea;

				// If this is the dock area control select it's manager when 
				// the designer first gets created.
				// 
				if ( area != null &&
					area.ToolbarsManager != null )
				{
					return area.ToolbarsManager;
				}

				// If the dockarea is dropped on a form that already has a
				// form make the first comp in the collection the selected
				// comp when the designer gets created.
				// 
				if ( this.Component.Site != null &&
					this.Component.Site.Container != null &&
					this.Component.Site.Container.Components.Count > 0 )
				{
					// The first component in the container is picked; with Count above zero,
					// MoveNext is expected to succeed.
					IEnumerator enumerator = this.Component.Site.Container.Components.GetEnumerator();
					enumerator.MoveNext();
					return enumerator.Current as Component;
				}

				// Else make the parent form of this control the selected
				// comp when the designer gets created.
				// 
				return this.Control.FindForm();
			}
		}
		#endregion

		#region OnSelectionChanged
		private void OnSelectionChanged( object sender, EventArgs e )
		{
			// Nothing is changed unless a manager exists and it has a DockWithinContainer.
			if ( null == this.ToolbarsManager || null == this.ToolbarsManager.DockWithinContainer )
				return;

			ISelectionService selectionService = this.GetService( typeof( ISelectionService ) ) as ISelectionService;
			// selectionService is used here without a null check, so this handler relies on the
			// service still being available.
			ICollection selectedComps = selectionService.GetSelectedComponents( );

			// See if any of the dock areas are selected.
			// 
			bool areSelected = false;			
			UltraToolbarsManager manager = null;
			// The first dock area that has a manager supplies it; dock areas with no manager only
			// mark that a dock area was selected.
			foreach ( object obj in selectedComps )
			{
				UltraToolbarsDockArea da = obj as UltraToolbarsDockArea;

				if ( null != da )
				{
					areSelected = true;
					manager = da.ToolbarsManager;

					if ( null != manager )
						break;
				}
			}

			if ( !areSelected )
				return;
			
			// Get the list of selecte components and remove any dock areas from among
			// the selected components.
			// 
			ArrayList comps = new ArrayList( selectedComps );
			int i;
			// Removing from the end keeps the indexes of the remaining entries valid during the
			// loop.
			for ( i = comps.Count - 1; i >= 0; i-- )
			{
				if ( comps[i] is UltraToolbarsDockArea )
					comps.RemoveAt( i );
			}
			
			// If there are not remaining selected components, then select the toolbars
			// manager.
			// 
			if ( 0 == comps.Count )
			{
				if ( null == manager )
					manager = this.ToolbarsManager;

				// Select the manager rather than the form. This is important in the
				// scenario where the user drags and drops a toolbar in the middle of the
				// form but then clicks a dock area such as on the top. Selecting the form
				// is not what the user would expect.
				// 
				comps.Add( manager );
			}

			// Replace discards the previous selection, so the dock areas are deselected even when
			// other components remain selected.
			selectionService.SetSelectedComponents( comps, SelectionTypes.Replace );
		}
		#endregion 

	}

	#endregion UltraToolbarsDockAreaDesigner Class
} // namespace Infragistics.Win.UltraWinToolbars.Design
