using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win
{
	#region UltraControlDesigner class

	/// <summary>
	/// ControlDesigner for Ultra controls;
	/// </summary>
	public class UltraControlDesigner : ControlDesigner
	{		
		#region Base class overrides

		#region Verbs

		/// <summary>
		/// Overrides IDesigner.Verbs property. Modifies the behavior of existing verbs and adds new component verbs.
		/// </summary>
		/// <value>A collection of design-time verbs.</value>
		public override DesignerVerbCollection Verbs 
		{
			get 
			{
				// Get the collection from the base class first.
				//
				DesignerVerbCollection verbs = base.Verbs;

				// Verbs are added only once, since base.Verbs may return the same collection on
				// each read and repeated adds would duplicate the menu entries.
				if ( !this.verbsAssigned && verbs != null )
				{
					// The About verb.
					if( this.Control is IUltraLicensedComponent )
						verbs.Add( new DesignerVerb( SR.GetString( "UltraControlDesignerVerbAbout" ), new EventHandler( OnAboutClick ) ) );

					// The CustomPropertyPage verb.
					verbs.Add( new DesignerVerb( SR.GetString( "UltraControlDesignerVerbCustomPropertyPage" ), new EventHandler( OnPropertiesClick ) ) );

					// Set only when a collection was available, so a null base collection leads to
					// another attempt on the next read.
					this.verbsAssigned = true;
				}

				return verbs;
			}
		}
		#endregion Verbs

		/// <summary>
		/// Called to determine if a designer will display the context menu
		/// </summary>
		public virtual bool AllowContextMenu
		{
			get
			{
				return true;
			}
		}

		#region OnAboutClick 

		private void OnAboutClick(object sender, System.EventArgs e)
		{
			IUltraLicensedComponent licensedComp = this.Control as IUltraLicensedComponent;

			if( licensedComp != null )
			{			
				// The dialog is created per click and disposed after closing.
				AboutDialog dlg = new AboutDialog( licensedComp );
				dlg.ShowDialog();
				dlg.Dispose();
			}
		}
		#endregion OnAboutClick

		#region OnPropertiesClick 

		private void OnPropertiesClick(object sender, System.EventArgs e)
		{		
			// The control may already be gone if the verb fires after the designer has been
			// detached.
			if ( this.Control == null )
				return;
			UltraPropertyPageDialog ultraPropertyPageDialog = 
				new UltraPropertyPageDialog( this.Control );

			// Showing the dialog through IUIService parents it to the design environment; the
			// dialog's own ShowDialog is used only when no such service exists.
			IUIService uIService = this.GetService(typeof(IUIService)) as IUIService;
			if (uIService != null)
				uIService.ShowDialog( ultraPropertyPageDialog );
			else
				ultraPropertyPageDialog.ShowDialog();			
		}


		#endregion OnPropertiesClick

		#region GetHitTest

		/// <summary>
		///  Returns true if the specified point hits the hostʼs visual representation
		///  during design-time. Returns false if the point corresponds to the host Canvas.
		/// </summary>
		/// <description>
		///  The two main use of this function is to determine whether the host
		///  needs a line or rectangle drawn around it to display its current
		///  selection status or to determine whether mouse events should be 
		///  forwarded to host's component by the framework. You should override
		///  this function to if your host can have areas that should appear transparent.
		///  For example, some controls may have optional borders or captions
		///  that are not always drawn; these controls should override the function
		///  to determine whether the point is inside their visible area.
		/// </description>
		/// <param name="point">Point to hit test (client coordinates).</param>
		/// <returns>True if point is on a part of the host control that is visible;
		///  false if the point is meant to be handled by the framework.
		/// </returns>
		protected override bool GetHitTest( Point point )
		{
			UltraControlBase ctl = this.Control as UltraControlBase;

			if ( ctl == null )
				return base.GetHitTest( point );
			
			// The designer passes screen coordinates, which are converted to client coordinates
			// before the control's hit test.
			Point pt = this.Control.PointToClient(point);

			if ( ctl.IsPointDesignTimeActive( pt ) )
			{
				// This flag is set only on a positive hit test and cleared when a drag begins and
				// ends.
				this.isForwardingMouseDrag = true;
				return true;
			}

			return base.GetHitTest( point );
			
		}

		#endregion GetHitTest

		#region OnMouseDragBegin

		/// <summary>
		/// Handle beginning of mouse drag for a host control.
		/// </summary>
		/// <remarks>
		/// <p>Called by Mouse dragging framework when a mouse drag is first detected for the host control. The
		/// OnMouseDrag*() and mouse drag framework is designed to permit interactive design-time painting and
		/// other functions which occur as the result of a mouse drag. Any screen updating must only occur where
		/// the mouse events occur due to the nature of this support. For example, a Painting tool design experience
		/// might select current color and begin a new filled rectangle when OnMouseDragBegin is called, update
		/// the shape of the filled rectangle on to the surface during OnMouseDragMove events, and complete the 
		/// filled rectangle when OnMouseDragEnd is called.</p>
		/// </remarks>
		/// <param name="x">The x-coordinate of the mouse position relative to the host control's upper left hand
		/// corner in the design environment</param>
		/// <param name="y">the y-coordinate of the mouse position relative to the host control's upper left hand
		/// corner in the design environment.</param>
		protected override void OnMouseDragBegin (int x,int y) 
		{
			// Cleared before the base call; any forwarding for this drag depends on a later hit
			// test setting it again.
			this.isForwardingMouseDrag = false;

			base.OnMouseDragBegin (x, y);
		}
		#endregion OnMouseDragBegin

		#region OnMouseDragEnd

		/// <summary>
		/// Called to handle the end of a mouse drag operation on a host control.
		/// </summary>
		/// <remarks>
		/// <p>
		/// This method is called consistently at the end of
		/// a mouse drag sequence with the cancel parameter set depending on whether the
		/// user cancelled the operation or not. The override to this method can either
		/// check the cancel parameter itself or call the base class method. If the base 
		/// class implementation is called then the MouseDragCancelled property defined
		/// on the host control is advanced to true to reflect a cancelled operation. In either
		/// case this method is then called. Consequently actions can be customized
		/// based on whether a mouse drag was cancelled or not by looking at the setting of
		/// this property.</p>
		/// </remarks>
		/// <remarks>
		///     Called when a drag ends.
		/// </remarks>
		/// <param name="cancel">
		/// Determines whether the drag was successful or cancelled for the MouseDragManager.
		/// False if drag was successful, true if drag was cancelled.
		/// </param>
		protected override void OnMouseDragEnd(bool cancel)
		{
			// reset the flag used to decide whether to forward the mouse drag events to this.Control
			this.isForwardingMouseDrag = false;

			// Cleared before the base call, so drag moves arriving afterwards are no longer
			// forwarded.
			base.OnMouseDragEnd(cancel);
		}

		#endregion OnMouseDragEnd

		#region OnMouseDragMove

		/// <summary>
		/// Called as the mouse is dragging over the host control.
		/// </summary>
		/// <remarks>
		/// <p>Called by the mouse dragging framework when the mouse is used to drag over the host control.
		/// This method will only be called between calls to OnMouseDragBegin or OnMouseDragEnd for
		/// the control and will sve as the primary design-time painting support as user drags mouse in
		/// the design environment when designing a control marked with the designer attribute bit
		/// value BypassMouseDragFramework is false.</p>
		/// </remarks>
		/// <param name="x">The x-coordinate of the mouse position relative to the host control's upper left hand
		/// corner in the design environment</param>
		/// <param name="y">The y-coordinate of the mouse position relative to the host control's u[ler left hand 
		/// corner in the design environment.</param>
		protected override void OnMouseDragMove(int x,int y)
		{
			// Forwarding happens only while the flag is set, so drags over areas that failed the
			// hit test stay with the designer framework.
			if ( isForwardingMouseDrag  && this.Control is UltraControlBase )
			{
				UltraControlBase control = (UltraControlBase)this.Control;

				// Drag coordinates arrive in screen coordinates and are converted to client
				// coordinates as the control expects.
				Point client = this.Control.PointToClient( new Point(x,y) );

				// Uses the live mouse button state with a click count of 1 and a wheel delta of 0.
				MouseEventArgs e = new MouseEventArgs( Control.MouseButtons, 1, client.X, client.Y, 0 );

				control.ForwardMouseMove( e );
			}
			
			base.OnMouseDragMove(x,y);
		}
		#endregion OnMouseDragMove

		#region OnMouseUp

		/// <summary>
		/// Only the right button is tested; the menu is placed in screen coordinates from the
		/// client-relative event position.
		/// </summary>
		private void OnMouseUp_ShowContextMenu( object sender, MouseEventArgs e)
		{
			//call to see if the user clicked the right mouse button
			if ( ( e.Button & MouseButtons.Right) == MouseButtons.Right)
			{
				// Figure out if we should show a context menu
				//
				if ( AllowContextMenu )
				{
					Point point = new Point(e.X, e.Y);
					// OnContextMenu takes screen coordinates, so the client point is converted
					// first.
					point = this.Control.PointToScreen( point );
					this.OnContextMenu(point.X, point.Y);
				}
			}
		}

		private void OnDoubleClick( object sender, EventArgs e )
		{
			// A double click runs the designer's default action, the same as in the standard
			// designer.
			this.DoDefaultAction( );
		}

		#endregion OnMouseUp

		#region Initialize

		/// <summary>
		/// Overrides ControlDesigner.Initialize
		/// </summary>
		/// <param name="component"></param>
		public override void Initialize(IComponent component )
		{
			// Listen to mouse up event so we can show the context menu
			if ( component is UltraControlBase )
			{
				// Handlers are hooked only for UltraControlBase; other components get just the
				// base initialization.
				UltraControlBase ctrl = (UltraControlBase)component;

				// Delegates are cached in fields so Dispose can remove the same instances.
				if ( this.onMouseUpDelegate == null )
					this.onMouseUpDelegate = new MouseEventHandler( this.OnMouseUp_ShowContextMenu );

				ctrl.MouseUp += this.onMouseUpDelegate;

				if ( null == this.onMouseDownDelegate )
					this.onMouseDownDelegate = new MouseEventHandler( this.OnMouseDown_SelectControl );

				ctrl.MouseDown += this.onMouseDownDelegate;

				if ( null == this.onDoubleClickDelegate )
					this.onDoubleClickDelegate = new EventHandler( this.OnDoubleClick );
				ctrl.DoubleClick += this.onDoubleClickDelegate;
			}

			// Handlers are attached before the base Initialize, so they are in place before the
			// base class sets up the component.
			base.Initialize( component );
		}
		#endregion Initialize

		#region Dispose

		/// <summary>
		/// Overrides ControlDesigner.Dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{			
			// Handlers are removed before base.Dispose, while this.Control still refers to the
			// control.
			if ( this.Control is UltraControlBase && null != this.onMouseUpDelegate )
			{
				UltraControlBase ctrl = (UltraControlBase)this.Control;

				ctrl.MouseUp -= this.onMouseUpDelegate;					
			}

			if ( this.Control is UltraControlBase && null != this.onMouseDownDelegate )
			{
				UltraControlBase ctrl = (UltraControlBase)this.Control;

				ctrl.MouseDown -= this.onMouseDownDelegate;					
			}
			
			if ( this.Control is UltraControlBase && null != this.onDoubleClickDelegate )
			{
				UltraControlBase ctrl = (UltraControlBase)this.Control;

				ctrl.DoubleClick -= this.onDoubleClickDelegate;					
			}

			base.Dispose (disposing);
		}
		#endregion Dispose

		#endregion Base class overrides

		#region Internals

		#region OnMouseDown_SelectControl

		private void OnMouseDown_SelectControl( object sender, MouseEventArgs e)
		{
			this.SelectControl( );
		}
		#endregion OnMouseDown_SelectControl

		#region SelectControl

		private void SelectControl( )
		{
			// With no selection service available, clicking leaves the selection as it is.
			ISelectionService ss = (ISelectionService)GetService( typeof( ISelectionService ) );
			if ( null == ss )
				return;

			// Selecting with Replace makes the control the only selected component.
			object[] components = new object[ ]{ this.Control };

			ss.SetSelectedComponents( components, SelectionTypes.Replace );
		}
		#endregion SelectControl

		#region Private variables
		private MouseEventHandler onMouseUpDelegate;
		private MouseEventHandler onMouseDownDelegate;
		private EventHandler onDoubleClickDelegate;
		/// <summary>
		/// Guards against adding verbs more than once to a collection that persists between reads.
		/// </summary>
		private bool verbsAssigned		= false;
		/// <summary>
		/// True only between a successful hit test and the end of a drag.
		/// </summary>
		private bool isForwardingMouseDrag  = false;
		#endregion Private variables

		#endregion Internals
	}
	#endregion UltraControlDesigner class
    
}
