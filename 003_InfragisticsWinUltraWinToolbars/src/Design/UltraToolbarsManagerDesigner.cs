/*
 * Design-time designer for an UltraToolbarsManager. It adds six command verbs to the base
 * designer's verb list and keeps their enabled and checked states in step with the component. The
 * Verbs getter creates the verbs on its first successful read and calls FixVerbs on every read.
 * Initialize subscribes to the manager's PropertyChanged, so changes to Tools or
 * DockWithinContainer also rerun FixVerbs, and Dispose unsubscribes. Each verb handler casts
 * Component to the manager, then runs a manager method or dialog or toggles HideToolbars, and
 * discards any exception that is thrown.
 */
using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// Designer for UltraToolbarsManager.
	/// </summary>
	public class UltraToolbarsManagerDesigner : Infragistics.Win.Design.UltraComponentManagerDesigner 
	{
		#region UltraToolbarsManagerDesigner

		/// <summary>
		/// No state is set here. hookedToolbarsManager is filled by Initialize and the verb fields
		/// by the Verbs getter.
		/// </summary>
		public UltraToolbarsManagerDesigner() : base()
		{
		}

		#endregion // UltraToolbarsManagerDesigner
















		#region Verbs
        
		/// <summary>
		/// Command line verbs
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get
			{
				// The new verbs are added into the collection that the base returns, not into a
				// new one.
				DesignerVerbCollection secondaryVerbs = base.Verbs;

				// Creation happens at most once. If the base returns null, verbsCreated stays
				// false and creation is tried again on the next read.
				if ( ! this.verbsCreated && null != secondaryVerbs )
				{
					// For a component of any other type the flag is still set. No verbs are ever
					// created, and FixVerbs then returns early on its null customizeVerb.
					if ( base.Component is UltraToolbarsManager )
					{
						// Captions come from resource strings. Each verb is kept in a field so
						// FixVerbs can change its Enabled or Checked state later.
						this.customizeVerb = new DesignerVerb( ResourceStrings.GetString("DesigntimeVerbCustomize"), new EventHandler(this.OnCustomize) );

						secondaryVerbs.Add( this.customizeVerb );

						this.importMainMenuVerb = new DesignerVerb( ResourceStrings.GetString("DesigntimeVerbImportMainMenu"), new EventHandler(this.OnImportMainMenu) );

						secondaryVerbs.Add( this.importMainMenuVerb );

						this.importToolbarControlsVerb = new DesignerVerb( ResourceStrings.GetString("DesigntimeVerbImportToolbarControls"), new EventHandler(this.OnImportToolbarControls) );

						secondaryVerbs.Add( this.importToolbarControlsVerb );

						this.hideToolbarsVerb = new DesignerVerb( ResourceStrings.GetString("DesigntimeVerbHideToolbars"), new EventHandler(this.OnHideToolbars) );

						secondaryVerbs.Add( this.hideToolbarsVerb );

						this.loadSaveConfigVerb = new DesignerVerb( ResourceStrings.GetString("DesigntimeVerbLoadSaveConfiguration"), new EventHandler(this.OnLoadSaveConfig) );

						secondaryVerbs.Add( this.loadSaveConfigVerb );
						
						this.generateToolClickCodeVerb = new DesignerVerb( ResourceStrings.GetString("DesigntimeVerbGenerateToolClickCode"), new EventHandler(this.OnGenerateToolClickCode) );

						secondaryVerbs.Add( this.generateToolClickCodeVerb );
					}

					this.verbsCreated = true;
				}

				if ( base.Component is UltraToolbarsManager )
				{
					// This runs on every read, so the states shown reflect the manager at the
					// moment the verb list is requested.
					this.FixVerbs( (UltraToolbarsManager)base.Component );
				}

				return secondaryVerbs;
			}
		}

		/// <summary>
		/// AssociatedComponents property.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns the toolbar dock areas on the form.
		/// </p>
		/// </remarks>
		public override ICollection AssociatedComponents
		{
			get
			{				
				UltraToolbarsManager toolbarsManager = (UltraToolbarsManager)this.Component;

				if ( null != toolbarsManager )
				{
					UltraToolbarsDockArea[] dockAreas = toolbarsManager.GetDockAreas();

					// When GetDockAreas returns null or its first entry is null, the base
					// designer's associated components are returned instead.
					if ( null != dockAreas && null != dockAreas[0] )
					{
						// Return all the dock areas on the form.
						//
						return dockAreas;
					}
				}

				return base.AssociatedComponents;
			}
		}
	
		/// <summary>
		/// OnCustomize event handler.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnCustomize( object sender, EventArgs e )
		{
			// Any exception from the manager is caught and dropped, so a failure leaves the
			// designer running with no message shown.
			try
			{
				((UltraToolbarsManager)this.Component).Customize();
			}
			catch (System.Exception )   
			{
			}		
		}

		#endregion //Verbs








		/// <summary>
		/// Releases override resources.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// The PropertyChanged handler is unhooked, then the base designer is disposed.
			if ( disposing )
			{
				// Clearing the field after unsubscribing keeps a second Dispose call from
				// unsubscribing again.
				if ( null != this.hookedToolbarsManager )
				{
					this.hookedToolbarsManager.PropertyChanged -= new PropertyChangedEventHandler( this.OnPropChanged );
					this.hookedToolbarsManager = null;
				}
			}

			base.Dispose( disposing );
		}
		/// <summary>
		/// ImportMainMenu event handler.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnImportMainMenu( object sender, EventArgs e )
		{
			try
			{
				((UltraToolbarsManager)this.Component).ShowCustomizeDialog();
			}
			catch (System.Exception )   
			{
			}		

		}
 

		/// <summary>
		/// ImportToolbarControls event handler.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnImportToolbarControls( object sender, EventArgs e )
		{
			try
			{
				((UltraToolbarsManager)this.Component).ShowToolbarsListDialog();
			}
			catch (System.Exception )   
			{
			}		

		}

		/// <summary>
		/// Called when the designer needs to be initailized.
		/// </summary>
		/// <param name="component"></param>
		public override void Initialize(IComponent component)
		{
			// The base designer is initialized first, so its state is in place before FixVerbs and
			// the event hookup below run.
			base.Initialize (component);

			bool propertyChangedHandlerNeedsToBeHookedUp = true;

			// The as cast yields null for a component of another type. FixVerbs and the
			// subscription below both skip a null manager.
			UltraToolbarsManager obj = component as UltraToolbarsManager;
			
			// On a first Initialize the verbs do not exist yet, so this call changes nothing until
			// the Verbs getter builds them.
			this.FixVerbs( obj );

			// Reinitializing with the same manager skips subscribing, so OnPropChanged is never
			// attached twice to one manager.
			if ( this.hookedToolbarsManager == obj )
			{
				propertyChangedHandlerNeedsToBeHookedUp = false;
			}
			else
			{
				// When a different manager arrives, the old subscription is removed first so the
				// old manager stops calling this designer.
				if (this.hookedToolbarsManager != null)
					this.hookedToolbarsManager.PropertyChanged -= new PropertyChangedEventHandler(this.OnPropChanged);
			}
			this.hookedToolbarsManager = obj;

			if ( propertyChangedHandlerNeedsToBeHookedUp )
			{
				if ( null != obj )
				{
					obj.PropertyChanged += new PropertyChangedEventHandler( this.OnPropChanged );
				}
			}
		}
 
		/// <summary>
		/// OnHideToolbars event handler.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnHideToolbars( object sender, EventArgs e )
		{
			try
			{
				UltraToolbarsManager toolbarsManager = (UltraToolbarsManager)this.Component;
				// Toggles HideToolbars and copies the new value to the verb's check mark, so the
				// verb shows the state that was just set.
				toolbarsManager.HideToolbars = !toolbarsManager.HideToolbars;
				this.hideToolbarsVerb.Checked = toolbarsManager.HideToolbars;
			}
			catch (System.Exception) 
			{
			}		
		}


		/// <summary>
		/// OnLoadSaveConfig event handler.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnLoadSaveConfig( object sender, EventArgs e )
		{
			try
			{
				UltraToolbarsManager toolbarsManager = (UltraToolbarsManager)this.Component;

				// The dialog is owned by DockWithinContainer when one is set; otherwise it is
				// shown without an owner. The code-generation handler below makes the same choice.
				LoadSaveDialog dlg = new LoadSaveDialog(toolbarsManager);

				if ( null != toolbarsManager.DockWithinContainer )
				{
					dlg.ShowDialog(toolbarsManager.DockWithinContainer);
				}
				else
				{
					dlg.ShowDialog();
				}
			}
			catch (System.Exception) 
			{
			}		
		}
		/// <summary>
		/// OnGenerateToolClickCode event handler.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnGenerateToolClickCode(object sender, EventArgs e)
		{
			try
			{
				UltraToolbarsManager toolbarsManager = (UltraToolbarsManager)this.Component;

				CustomizeDialogBase codeGenerator = new CustomizeDialogBase(toolbarsManager);

				if ( null != toolbarsManager.DockWithinContainer )
				{
					codeGenerator.ShowDialog(toolbarsManager.DockWithinContainer);
				}
				else
				{
					codeGenerator.ShowDialog();
				}
			}
			catch (System.Exception) 
			{
			}		

		}

		/// <summary>
		/// OnPropChanged
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnPropChanged( object sender, PropertyChangedEventArgs e )
		{
			// PropId can be an object of a type other than PropertyIds. Only PropertyIds values
			// are handled; all others are ignored.
			if ( e.ChangeInfo.PropId is PropertyIds )
			{
				switch ( (PropertyIds)e.ChangeInfo.PropId )
				{
					// Tools supplies the tool count that enables the code-generation verb, and
					// DockWithinContainer decides four enabled states. Other property changes do
					// not refresh the verbs here.
					case PropertyIds.Tools :
					case PropertyIds.DockWithinContainer :
					{
						try
						{
							this.FixVerbs( this.Component as UltraToolbarsManager );

						}
						catch
						{
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Adjusts command verb enabled states based upon values retrieved from the
		/// UltraToolbarsManager object.
		/// </summary>
		/// <param name="toolbarsManager"></param>
		private void FixVerbs( UltraToolbarsManager toolbarsManager )
		{
			// All six verbs are created together in the Verbs getter. A null customizeVerb
			// therefore means none of them exist yet.
			if ( null == this.customizeVerb )
				return;

			if ( null == toolbarsManager )
				return;

			// Without a container, the customize, import and hide verbs are disabled. The
			// load/save and code-generation verbs are decided separately below.
			if ( null == toolbarsManager.DockWithinContainer )
			{
				this.customizeVerb.Enabled = false;
				this.importMainMenuVerb.Enabled = false;
				this.hideToolbarsVerb.Enabled = false;
				this.importToolbarControlsVerb.Enabled = false;
			}
			else
			{
				this.customizeVerb.Enabled = true;
				// Enabled only when FormMainMenu is non-null; the same rule applies to
				// FormToolbarControls for the toolbar-controls import.
				this.importMainMenuVerb.Enabled = null != toolbarsManager.FormMainMenu;
				this.hideToolbarsVerb.Enabled = true;
				this.importToolbarControlsVerb.Enabled = null != toolbarsManager.FormToolbarControls;
			}

			// Loading or saving a configuration is disabled when the base designer reports the
			// component as inherited.
			if ( base.Inherited )
			{
				this.loadSaveConfigVerb.Enabled = false;
			}
			else
			{
				this.loadSaveConfigVerb.Enabled = true;
			}
			// The check state is refreshed in every case, including when there is no container.
			this.hideToolbarsVerb.Checked = toolbarsManager.HideToolbars;

            // Example: with a Tools count of 0 this verb is disabled. Adding one tool enables it
            // once the Tools change reaches OnPropChanged or the verbs are read again.
            this.generateToolClickCodeVerb.Enabled = toolbarsManager.Tools.Count > 0;
        }


		#region Private Members

		/// <summary>
		/// Set once the Verbs getter has run with a non-null base collection. It prevents the verbs
		/// from being added a second time.
		/// </summary>
		private bool verbsCreated;
		private DesignerVerb customizeVerb;
		private DesignerVerb importMainMenuVerb;
		private DesignerVerb hideToolbarsVerb;
		private DesignerVerb generateToolClickCodeVerb;
		private DesignerVerb importToolbarControlsVerb;
		private DesignerVerb loadSaveConfigVerb;
		/// <summary>
		/// The manager that OnPropChanged is subscribed to. It is kept so that Initialize and
		/// Dispose unsubscribe from that same instance.
		/// </summary>
		UltraToolbarsManager hookedToolbarsManager;

		#endregion // Private Members
	}
}
