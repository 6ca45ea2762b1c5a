using System;
using System.Collections;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	public sealed partial class DockingAreaManager
	{
		private sealed partial class DockingAreaRegistry
		{
			internal sealed partial class Entry
			{
				/// <summary>
				/// Orders by priority level, and keeps the original order of equal levels.
				/// </summary>
				public int CompareTo( object obj )
				{
					Entry other = (Entry)obj;

					int result = this.DockingArea.PriorityLevel.CompareTo( other.DockingArea.PriorityLevel );

					return result != 0 ? result : this.OriginalOrder.CompareTo( other.OriginalOrder );
				}
			}

			/// <summary>
			/// Hooks the parent, so that its docked children are kept in the order of their priority levels,
			/// and orders them now.
			/// </summary>
			internal void WireControlEvents()
			{
				if ( !this.wireEvents )
				{
					this.wireEvents = true;
					this.parentControl.ControlAdded += new ControlEventHandler( this.OnChildrenChanged );
					this.parentControl.ControlRemoved += new ControlEventHandler( this.OnChildrenChanged );
				}

				this.OrderDockedChildren();
			}

			/// <summary>
			/// Unhooks the parent and drops its registry.
			/// </summary>
			internal void UnwireControlEvents()
			{
				if ( this.wireEvents )
				{
					this.wireEvents = false;
					this.parentControl.ControlAdded -= new ControlEventHandler( this.OnChildrenChanged );
					this.parentControl.ControlRemoved -= new ControlEventHandler( this.OnChildrenChanged );
				}

				DockingAreaManager.RemoveFromDockingAreaRegistry( this );
			}

			private void OnChildrenChanged( object sender, ControlEventArgs e )
			{
				this.OrderDockedChildren();
			}

			/// <summary>
			/// Windows Forms docks the children from the back of the z-order to the front, so the children
			/// docked to an edge are sent to the back from the lowest priority level to the highest: the
			/// highest level then docks first, at the outer edge of the parent.
			/// </summary>
			private void OrderDockedChildren()
			{
				Control.ControlCollection controls = this.parentControl.Controls;
				ArrayList entries = new ArrayList();

				for ( int i = 0; i < controls.Count; i++ )
				{
					Control control = controls[ i ];

					if ( control.Dock == DockStyle.None || control.Dock == DockStyle.Fill )
						continue;

					IDockingArea dockingArea = control as IDockingArea;

					if ( null == dockingArea )
						dockingArea = new DockingAreaWrapper( control, DockingAreaManager.GetPriorityLevel( control ) );

					entries.Add( new Entry( dockingArea, i, control ) );
				}

				entries.Sort();

				// Already in order when each entry sits behind the one before it.
				bool ordered = true;

				for ( int i = 1; i < entries.Count && ordered; i++ )
					ordered = ((Entry)entries[ i ]).OriginalOrder > ((Entry)entries[ i - 1 ]).OriginalOrder;

				if ( ordered )
					return;

				this.parentControl.SuspendLayout();

				try
				{
					foreach ( Entry entry in entries )
						entry.Control.SendToBack();
				}
				finally
				{
					this.parentControl.ResumeLayout();
				}
			}
		}
	}
}
