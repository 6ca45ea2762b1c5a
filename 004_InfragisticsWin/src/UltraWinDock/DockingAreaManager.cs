using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Manages collision detection between two types of controls that dock on the edges of the parent: menus, toolbars(); and controls that being docked source.
	/// </summary>
	/// <remarks>
	/// 
	/// <para class="body">
	/// Consider the following scenario: You are using a menu, which right docked to the right side of the form. The docking area for this menu control is assigned to the form. 
	/// You also have the the UltraDockManager assigned to the same form. If you set the UltraDockManager.CanFloatAllDockedWindows or <see cref="UnpinnedTabAreaStyles"/>
	/// property to <see cref="UnpinnedTabAreaStyles.OutsideDockRegions"/> then the undocked or unpinned controls are shown inside the dock regions of the managed form. 
	/// Hence, normally, if the space in between docked controls is not enough, the floating controls can overlap docked controls. Scenario like this is most common, when 
	/// menu control is right or left docked as the menu is placed in the client area of the parent control.
	/// </para>
	/// 
	/// <para class="body">
	/// Typically, you can get around this problem by specifying the dialog's client area as its dock area, This scenario however doesn't work for menu controls as menu controls resize
	/// the dialog and hence this approach doesn't work.
	/// </para>
	/// 
	/// <para class="body">
	/// The <b>DockingAreaManager</b> class provides three static methods <see cref="RegisterDockingAreaParent"/>, <see cref="UnregisterDockingAreaParent"/>, and
	/// <see cref="GetPriorityLevel"/>  for collision detection.
	/// </para>
	/// 
	/// <para class="body">
	/// These methods are useful to registers and unregister docking areas where you can specify the priority level which determines the order in which the docking areas are painted 
	/// on the client area of the parent.
	/// </para>
	/// 
	/// </remarks>
	/// <seealso cref="RegisterDockingAreaParent"/>
	/// <seealso cref="UnregisterDockingAreaParent"/>
	/// <seealso cref="GetPriorityLevel"/>
    public sealed partial class DockingAreaManager
    {        
		/// <summary>
		/// Maps each registered parent control to its DockingAreaRegistry; created lazily and only
		/// touched under the lock on typeof(DockingAreaManager).
		/// </summary>
		private static  Hashtable parentRegistry			= null;
        private sealed partial class DockingAreaRegistry 
		{
			/// <summary>
			/// Lets a plain Control take part with a fixed priority without implementing
			/// IDockingArea itself.
			/// </summary>
			internal class DockingAreaWrapper : IDockingArea
			{
				private Control	control;
				private	int priority;

				internal DockingAreaWrapper(Control control, int priority)
				{
					this.control	= control;
					this.priority	= priority;
				}

				internal Control Control
				{
					get{ return this.control;}
				}

				int IDockingArea.PriorityLevel
				{
					get{ return this.priority;}
				}
			}

			internal sealed partial class Entry : IComparable
			{
				private IDockingArea dockingArea;
				private	int originalOrder;
				private Control control;

				internal Entry(IDockingArea dockingArea, int originalOrder, Control control)
				{
					this.dockingArea = dockingArea;
					this.originalOrder = originalOrder;
					this.control = control;
				}

				internal IDockingArea DockingArea
				{
					get{ return this.dockingArea;}
				}
    
				internal int OriginalOrder
				{
					get{ return this.originalOrder;}
				}
    
				internal Control Control
				{
					get{ return this.control;}
				}
			}

			private Control					parentControl;
			private	int						priorityLevel  = 0;
			private bool					childrenAddded = false;
			private	bool					wireEvents		= false;
		    
			internal DockingAreaRegistry(Control dockingAreaParent)
			{
				this.parentControl = dockingAreaParent;
			}

			internal Control DockingAreaParent
			{
				get{ return this.parentControl;}
			}
		}

		/// <summary>
		/// Lower numbers are docked windows and unpinned tab areas, higher ones toolbars and the
		/// status bar; GetPriorityLevel returns these, and 0 for anything it does not recognise.
		/// </summary>
		public static readonly int PRIORITY_LEVEL_DOCKED_WINDOW			= 100;
		public static readonly int PRIORITY_LEVEL_UNPINNED_TAB_AREA_HORIZONTAL	= 200;
		public static readonly int PRIORITY_LEVEL_UNPINNED_TAB_AREA_VERTICAL	= 300;
		public static readonly int PRIORITY_LEVEL_TOOLBAR_VERTICAL				= 400;
		public static readonly int PRIORITY_LEVEL_TOOLBAR_HORIZONTAL				= 500;
		public static readonly int PRIORITY_LEVEL_STATUSBAR									= 600;
		
		/// <summary>
		/// Double-checked creation: the outer test skips the lock once the table exists, and the
		/// inner test stops two threads that both saw null from each creating a table.
		/// </summary>
		private static Hashtable GetParentRegistry()
		{
			if ( parentRegistry == null )
			{
				Type lockType = typeof(DockingAreaManager);

				System.Threading.Monitor.Enter( lockType );
				try
				{
					if ( parentRegistry == null )
					{
						parentRegistry = new Hashtable();
					}
				}
				finally
				{
					System.Threading.Monitor.Exit( lockType );
				}
			}
			
			return parentRegistry;
		}

		/// <summary>
		/// Looks up the parent's registry under the same lock used for creation, so check-then-add
		/// is atomic. When addIfMissing is false and the parent is unknown, null is returned and
		/// nothing is added. A duplicate parent always gets the existing registry back.
		/// </summary>
		private static DockingAreaRegistry GetDockingAreaRegistry( Control dockingAreaParent ,bool addIfMissing)
		{
			DockingAreaRegistry dockingAreaRegistry = null; 
			Hashtable parentRegistry = GetParentRegistry();
			if ( parentRegistry != null )
			{
				Type lockType = typeof(DockingAreaManager);

				System.Threading.Monitor.Enter( lockType );
				try
				{
					dockingAreaRegistry = parentRegistry[dockingAreaParent] as DockingAreaRegistry;

					if ( dockingAreaRegistry == null )
					{
						if (addIfMissing)
						{
							dockingAreaRegistry = new DockingAreaRegistry( dockingAreaParent);
							parentRegistry.Add( dockingAreaParent, dockingAreaRegistry );
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit( lockType );
				}
			}

			return dockingAreaRegistry;
		}


		/// <summary>
		/// Removal happens under the lock, and any exception from Remove is swallowed, so failing
		/// to unregister never reaches the caller.
		/// </summary>
		private static void RemoveFromDockingAreaRegistry( DockingAreaRegistry dockingAreaRegistry )
		{
			Hashtable parentRegistry = GetParentRegistry();
			
			if (parentRegistry != null)
			{
				Type lockType = typeof(DockingAreaManager);

				System.Threading.Monitor.Enter( lockType );
				try
				{
					try
					{
						parentRegistry.Remove(dockingAreaRegistry.DockingAreaParent);
					}
					catch (Exception)
					{
					}
				}
				finally
				{
					System.Threading.Monitor.Exit( lockType );
				}
			}
		}

		/// <summary>
		/// Registers the specified dockingAreaParent so that when UltraDockManager draws floating control, docked control or unpinned controls it is aware of the docking areas.
		/// </summary>
		/// <param name="dockingAreaParent">ParentControl whose docking areas are to be registered with the manager.</param>
		/// <returns>void</returns>
		/// <remarks>
		/// <seealso cref="UnregisterDockingAreaParent"/>
		/// <seealso cref="GetPriorityLevel"/>
		/// </remarks>
		public static void RegisterDockingAreaParent( Control dockingAreaParent )
		{
			// Registering the same parent twice reuses its registry and wires events again on it.
			DockingAreaRegistry dockingAreaRegistry = GetDockingAreaRegistry( dockingAreaParent, true);
	
			if ( dockingAreaRegistry != null )
			{
				dockingAreaRegistry.WireControlEvents();
			}
		}

		/// <summary>
		/// Unregisters the specified dockingAreaParent so that the UltraDockManager won't be aware of the docking regions.
		/// </summary>
		/// <param name="dockingAreaParent">ParentControl whose docking areas are to be unregistered from the manager.</param>
		/// <returns></returns>
		/// <remarks>
		/// <seealso cref="RegisterDockingAreaParent"/>
		/// <seealso cref="GetPriorityLevel"/>
		/// </remarks>
		public static void UnregisterDockingAreaParent( Control dockingAreaParent )
		{
			// An unknown parent is a no-op, because it is looked up without adding.
			DockingAreaRegistry dockingAreaRegistry = GetDockingAreaRegistry( dockingAreaParent, false );
	
			if ( dockingAreaRegistry != null )
			{
				dockingAreaRegistry.UnwireControlEvents();
			}
		}

		/// <summary>
		/// This method best performs for the controls which are docked on the parent windows control.
		/// </summary>
		/// <param name="control">Control for which the priority level is required</param>
		/// <returns>Priority level for the control</returns>
		/// <remarks>
		/// <para class="body">
		/// This priority level will be used by the dock area manager to determine the order in which the docking areas in the parent are painted on the screen.
		/// Since all these control inherit from Control class, lot of times it is hard to determine the dock area collision. 
		/// For example, if we have a toolbar docked on the right edge of the parent, then this can collide with the controls that are docked on the right edge as well. 
		/// </para>
		/// <para class="body">
		/// In order to eliminate this collision we can assign a priority to the controls. For example, it is not recommended to use top and bottom docked toolbars but, 
		/// hypothetically if we have a toolbar docked on the right edge and a menu control right docked, by default this can result into a collision. 
		/// By registering these controls and setting the priority on these controls the Dock Area Manager can paint first the menu control 
		/// and then the toolbar. In this case the collision is eliminated and the parent region is utilized by all the controls.
		/// </para>
		/// <para class="body">
		/// This method returns the default priority assigned to some controls. If the control defines its own priority, that priority 
		/// is returned, else 0 is returned by default.
		/// </para>
		/// <para class="body">
		/// The following priorities are set by default.
		/// <list type="bullet">
		///	<item>
		///		<description>
		///		Priority for the DockableControlPane and FloatingWindow class is 100 
		///		</description>
		///	</item>
		///	<item>
		///		<description>
		///		Priority for the horizontal docking area inside the UnpinnedTabArea class = 200 
		///		</description>
		///	</item>
		///	<item>
		///		<description>
		///		Priority for the vertical docking area inside the UnpinnedTabArea class is = 300;
		///		</description>
		///	</item>
		/// 	<item>
		///		<description>
		///		Priority for the ToolBar class is set to 500 if the control is top or bottom docked and 400 if the control is left or right docked
		///		</description>
		///	</item>
		///	<item>
		///		<description>
		///		Priority for the StatusBar class is set to 600 if it is docked to any edge
		///		</description>
		///	</item>
		/// </list>
		/// </para>
		/// <seealso cref="RegisterDockingAreaParent"/>
		/// <seealso cref="UnregisterDockingAreaParent"/>
		/// <seealso cref="PRIORITY_LEVEL_DOCKED_WINDOW"/>
		/// <seealso cref="PRIORITY_LEVEL_UNPINNED_TAB_AREA_HORIZONTAL"/>
		/// <seealso cref="PRIORITY_LEVEL_UNPINNED_TAB_AREA_VERTICAL"/>
		/// <seealso cref="PRIORITY_LEVEL_TOOLBAR_VERTICAL"/>
		/// <seealso cref="PRIORITY_LEVEL_TOOLBAR_HORIZONTAL"/>
		/// <seealso cref="PRIORITY_LEVEL_STATUSBAR"/>
		/// </remarks>
		public static int GetPriorityLevel( Control control )
		{
			// An IDockingArea's own priority is used first, before any ToolBar or StatusBar check.
			if ( control is IDockingArea )
			{
				// We could have made the PriortyLevel property public on the Control
				// but this would expole all containers that participate in teh DockingArea
				// architecure as having a PriortyLevel property on it which in some 
				// cases might not be want we want.
				//
				return ((IDockingArea)control).PriorityLevel;
			}

			if ( control is ToolBar )
			{
				// A toolbar with Dock None or Fill matches no case, drops through to the StatusBar
				// test, and ends up at 0.
				switch ( control.Dock )
				{
					case DockStyle.Top:
					case DockStyle.Bottom:
						return DockingAreaManager.PRIORITY_LEVEL_TOOLBAR_HORIZONTAL;
			
					case DockStyle.Left:
					case DockStyle.Right:
						return DockingAreaManager.PRIORITY_LEVEL_TOOLBAR_VERTICAL;
				}
			}
			
			if ( control is StatusBar )
			{
				// Only an edge-docked status bar gets a priority; None and Fill return 0.
				if ( control.Dock != DockStyle.None && control.Dock != DockStyle.Fill )
					return DockingAreaManager.PRIORITY_LEVEL_STATUSBAR;
			}

			return 0;
		}
    }
}
