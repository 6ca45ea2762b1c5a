using System;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// concrete selection strategy class providing single-
	/// selection behavior, including support for drag and
	/// drop operations
	/// </summary>
	public class SelectionStrategySingle : SelectionStrategyBase
	{
		/// <summary>
		/// initializes the class with the selection manager.
		/// </summary>
		/// <param name="selectionManager"></param>
        public SelectionStrategySingle( ISelectionManager selectionManager ) : base (selectionManager)
		{}

		/// <summary>
		/// indicates if this strategy allows only single visible row
		/// selection
		/// </summary>
        public override bool IsSingleSelect
		{ get { return true; } }

		#region OnMouseMessage
        /// <summary>
        /// procees mouse messages and determines how items should be selected
        /// </summary>
        /// <param name="item">the item under the mouse curosor</param>
        /// <param name="msginfo">the mouse message info statue of the mouse</param>
        /// <returns></returns>
		public override bool OnMouseMessage( ISelectableItem item, ref MouseMessageInfo msginfo )
		{
			// Single selection keeps one item selected; each press either selects the item or
			// prepares to drag or edit it.
			if ( msginfo.MouseMessageType == MouseMessageType.Down )
				return this.OnMouseDown( item, ref msginfo );
			else if ( msginfo.MouseMessageType == MouseMessageType.Up )
			{
				//if in drag mode, kill it
				//
				if ( this.inDragMode )
				{
					this.SelectionManager.OnDragEnd(false);
					inDragMode = false;
				}

				// set the capture on the selection manager back to null
				this.SelectionManager.GetControl().Capture = false;
				// Capture is released and the manager is told on every mouse-up, whether or not a
				// drag ran.
				this.SelectionManager.OnMouseUp(ref msginfo);
			}
			else if ( msginfo.MouseMessageType == MouseMessageType.Move )
				this.OnMouseMove( item, ref msginfo );

			return false;
		}

		/// <summary>
		/// handles behavior when a mouse goes down
		/// </summary>
		/// <param name="item">item under the mouse cursor</param>
		/// <param name="msginfo">mouse message info object</param>
		/// <returns>whether to preproccess this message</returns>
		public virtual bool OnMouseDown( ISelectableItem item, ref MouseMessageInfo msginfo )
		{
			return this.OnMouseDown( item, ref msginfo, false );
		}

		/// <summary>
		/// handles behavior when a mouse goes down
		/// </summary>
		/// <param name="item">item under the mouse cursor</param>
		/// <param name="msginfo">mouse message info object</param>
		/// <param name="forceDrag">whether to treat this as an auto-drag operation</param>
		/// <returns>whether to preproccess this message</returns>
		public virtual bool OnMouseDown( ISelectableItem item, ref MouseMessageInfo msginfo, bool forceDrag )
		{
			// save the xpos and ypos
			//
			this.xPos = msginfo.X;
			this.yPos = msginfo.Y;

			// store the item
			//
			this.item  = item;

			// set the capture (this allows us to see mouse up and mouse
			// move messages that occur when the mouse is outside the control
			//
			// Trying to capture as the mouse is moving around really fast
			// may throw an exception, so it is suppressed.
			//
			try
			{ 
				this.SelectionManager.GetControl().Capture = true;
			}
			catch ( Exception ) {}

			// if selection for this item is
			// canceled from the event, return
			//
			bool activateCanceled = this.SelectionManager.ActivateItem( item );
			if ( activateCanceled )
				return false;


			// handle visible row click for various conditions
			//
			if ( item.IsSelected )
			{
				// if the row is draggable at this point, then just set the drag state
				// and return true so this message will be preproccesed
				//
				if (item.IsDraggable)
					this.SetState( SelectState.PreDrag );
				else
					this.SetState( SelectState.PreEdit );
			}
			else
			{
				// Clicking an unselected item selects it at once and replaces the selection, so a
				// drag can start from it.
				this.SetState( SelectState.SingleSelect );

				// select the item
				this.SelectionManager.SelectItem( item, true );
			}


			// see if we are forcing a drag to occur
			//
			if ( forceDrag && item.IsDraggable )
				this.SetState( SelectState.PreDrag );

			return true;
		}

		/// <summary>
		/// handles the mouse move message
		/// </summary>
		/// <param name="e">mouse event args</param>
		public virtual void OnMouseMove( MouseEventArgs e )
		{
			// This overload drags only from PreDrag and never selects.
			if ( this.state == SelectState.PreDrag )
				if ( this.ShouldStartDrag( e.X, e.Y ) )
				{
					this.InitiateDragMode();
					return;
				}
		}

		/// <summary>
		/// handles behavior when mouse is moving
		/// </summary>
		/// <param name="item">item under the mouse cursor</param>
		/// <param name="msginfo">mouse message info object</param>
		public virtual void OnMouseMove( ISelectableItem item, ref MouseMessageInfo msginfo )
		{
			if ( inDragMode )
			{
				this.OnDragMove( msginfo );
				return;
			}

			// optimization, no reason to redraw if its the
			// same visible row
			//
			if ( item == this.item )
				return;

			if ( this.state == SelectState.PreDrag )
				if ( this.ShouldStartDrag( msginfo.X, msginfo.Y ) )
				{
					this.InitiateDragMode();
					return;
				}

			//see if we need to start any timers
			//
			Point point = new Point(msginfo.X, msginfo.Y);
		
			this.ManageTimers(point);

			// only select the item under the cursor if the mouse is down
			//
			this.SelectItemAtPoint( point );
		}

		/// <summary>
		/// selects the item at the given point
		/// </summary>
		/// <param name="point">location of the point in client coordinates to select the item at</param>
		protected virtual void SelectItemAtPoint(Point point)
		{
            // The left button must be held for drag-selection; otherwise the scroll timers are
            // stopped as well.
            if (this.ignoreNextMouseMove || !this.IsLeftMouseButtonPressed())
            {
                this.ignoreNextMouseMove = false;
                this.KillHorizontalScrollTimer();
                this.KillVerticalScrollTimer();
                return;
            }

			// replace the passed element with the one in the layout under the cursor
			//
			ISelectableItem nElement = this.SelectionManager.ItemNearestPoint( point, item );

			// optimization, no reason to redraw if its the
			// same visible row
			//
			if ( nElement == null || nElement == item || nElement.GetType() != item.GetType() )
				return;

			// select the item
			bool activateCanceled = this.SelectionManager.SelectItem( nElement, true );

			// store the selected row
			//
			if ( !activateCanceled )
				item = nElement;
		}

		/// <summary>
		/// behavior when mouse goes up
		/// </summary>
		/// <param name="e">the mouse event args</param>
		public virtual bool OnMouseUp( MouseEventArgs e )
		{
			// end the drag mode
			//
			this.SelectionManager.OnDragEnd(false);
			inDragMode = false;

			// set the capture on the selection manager back to null
			this.SelectionManager.GetControl().Capture = false;

			return false;
		}

		/// <summary>
		/// called when the user is selecting a visible row via the keyboard.
		/// </summary>
		/// <param name="item">item under the mouse cursor</param>
		/// <param name="shift">indicates if the shift key was pressed</param>  
		/// <param name="control">indicates if the control key was pressed</param>
		/// <returns></returns>
		public override bool ProcessKeyBoardItem( ISelectableItem item, bool shift, bool control )
		{
			this.item = item;

			// activate the item
			//
			bool activateCanceled = this.SelectionManager.ActivateItem( item );
			if ( activateCanceled )
				return false;

			// finally, set the selected, if not already selected
			//
			this.SetState( SelectState.SingleSelect );
            // An already selected item is left as it is so that its selection event is not raised
            // again.
            if (item.IsSelected)
                return true;

			this.SelectionManager.SelectItem( item, true );

			return true;
		}

		/// <summary>
		/// called when the user is selecting a visible row via the keyboard.
		/// </summary>
		/// <param name="item">item under the mouse cursor</param>
		/// <param name="shift">indicates if the shift key was pressed</param>  
		/// <param name="control">indicates if the control key was pressed</param>
		/// <param name="forceToggle">forces it to act as if the control key was down</param>
		/// <returns></returns>
		public override bool ProcessKeyBoardItem( ISelectableItem item, bool shift, bool control, bool forceToggle )
		{
			// Single selection has nothing to toggle, so a forced toggle is refused.
			if ( forceToggle )
				return false;

			return this.ProcessKeyBoardItem ( item, shift, control );
		}
		#endregion OnMouseMessage
	}
}
