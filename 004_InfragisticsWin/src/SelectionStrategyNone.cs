using System;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// concrete selection strategy class provides
	/// for no element selection support
	/// </summary>
	public class SelectionStrategyNone : SelectionStrategyBase
	{
		/// <summary>
		/// initializes the class with the proper selection manager
		/// </summary>
		/// <param name="selectionManager">the selection manager </param>
		public SelectionStrategyNone( ISelectionManager selectionManager ) : base (selectionManager)
		{}

		#region OnMouseMessage
		/// <summary>
		/// processes the mouse messages and its behaviors
		/// </summary>
		/// <param name="item">the item under the mouse cursor</param>
		/// <param name="msginfo">the mouse message info object</param>
		/// <returns>if set to true, the SelectionManager will not pass any more
		/// message to this routine</returns>
		public override bool OnMouseMessage( ISelectableItem item, ref MouseMessageInfo msginfo )
		{
			// This strategy never selects; it only activates items and can start drags.
			if ( msginfo.MouseMessageType == MouseMessageType.Down )
				return this.OnMouseDown( item, ref msginfo );
			else if ( msginfo.MouseMessageType == MouseMessageType.Up )
			{
				// end the drag mode
				this.SelectionManager.OnDragEnd(false);
				// The drag is ended on every mouse-up, even when no drag was started.
				this.inDragMode = false;

				// set the capture on the selection manager back to null
				this.SelectionManager.GetControl().Capture = false;

				this.SelectionManager.OnMouseUp(ref msginfo);
			}
			else if ( msginfo.MouseMessageType == MouseMessageType.Move )
				this.OnMouseMove( item, ref msginfo );

			return false;
		}

		/// <summary>
		/// called when the user is selecting an item via the keyboard.
		/// </summary>
		/// <param name="item">the item under the mouse cursor</param>
		/// <param name="shift">indicates if the shift key was pressed</param>  
		/// <param name="control">indicates if the control key was pressed</param>
		/// <param name="forceToggle">forces it to act as if the control key was down</param>
		/// <returns></returns>
		public override bool ProcessKeyBoardItem( ISelectableItem item, bool shift, bool control, bool forceToggle )
		{
			// A forced toggle is refused because there is no selection to toggle.
			if ( forceToggle )
				return false;

			return this.ProcessKeyBoardItem ( item, shift, control );
		}

		/// <summary>
		/// called when the user is selecting an item via the keyboard.
		/// </summary>
		/// <param name="item">the item under the mouse cursor</param>
		/// <param name="shift">indicates if the shift key was pressed</param>  
		/// <param name="control">indicates if the control key was pressed</param>
		/// <returns></returns>
		public override bool ProcessKeyBoardItem( ISelectableItem item, bool shift, bool control )
		{
			bool activateCanceled = this.SelectionManager.ActivateItem( item );
			if ( activateCanceled )
				return false;

			// The item is remembered so a later drag can start from it.
			this.item = item;

			return true;
		}

		/// <summary>
		/// behavior when mouse goes down on an item
		/// </summary>
		/// <param name="item">the item under the mouse cursor</param>
		/// <param name="msginfo">the mouse message info object</param>
		/// <returns></returns>
		public virtual bool OnMouseDown( ISelectableItem item, ref MouseMessageInfo msginfo )
		{
			// The press location is stored even for the right button, so later moves are measured
			// from the latest press.
			this.xPos = msginfo.X;
			this.yPos = msginfo.Y;

			// set the capture (this allows us to see mouse up and mouse
			// move messages that occur when the mouse is outside the control
			//
			// Only when the left button is down
			//
			if ( this.IsLeftMouseButtonPressed() )
			{
				// reset the flag
				//
				this.ignoreNextMouseMove = false;

				// Trying to capture as the mouse is moving around really fast
				// may throw an exception, so it is suppressed.
				//
				try
				{ 
					// Capture is taken only for the left button, so only a left press follows the
					// mouse outside the control.
					this.SelectionManager.GetControl().Capture = true;
				}
				catch ( Exception ) {}
			}

			bool activateCanceled = this.SelectionManager.ActivateItem( item );
			if ( activateCanceled )
				return false;

			this.item = item;

			// pre-process the message
			//
			return true;
		}

		/// <summary>
		/// behavior when mouse is moved
		/// </summary>
		/// <param name="item">the item under the mouse cursor</param>
		/// <param name="msginfo">the mouse message info object</param>
		public virtual void OnMouseMove( ISelectableItem item, ref MouseMessageInfo msginfo )
		{
			if ( inDragMode )
			{
				this.OnDragMove( msginfo );
				return;
			}

			// No state is checked here, so crossing the threshold tries to start a drag on the
			// last pressed item.
			if ( this.ShouldStartDrag( msginfo.X, msginfo.Y ) )
				this.InitiateDragMode();
		}
		#endregion OnMouseMessage
	}
}
