using System;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// concrete selection strategy class providing extended
	/// selection behavior, including the ability of multi-
	/// selection and support for drag and drop operations
	/// </summary>
	public class SelectionStrategyExtended : SelectionStrategyBase
	{
		/// <summary>
		/// used to indicate whether we are selecting or not.
		/// this flag is used by extended, multi-element selections to
		/// indicate whether we are selecting or un-selecting
		/// all elements in the selection.
		/// </summary>
		protected bool	select = true;

        // Timer that starts a drag operation after the mouse has been held
        // down on an item that could not be dragged right away.
        // 
        private System.Timers.Timer _timer = null;
        /// <summary>
        /// Set when the delayed drag fires but OnDragStart refuses it; the next mouse move then
        /// returns to selecting.
        /// </summary>
        private bool _dragAbortedDuringTimeOut = false;
        /// <summary>
        /// Set when the delayed drag has actually started, so the next move switches the state back
        /// to ExtSelect.
        /// </summary>
        private bool _timedOut = false; 

        /// <summary>
        /// creates and initializes the strategy.
        /// </summary>
        /// <param name="selectionManager"></param>
        public SelectionStrategyExtended( ISelectionManager selectionManager ) : base (selectionManager)
		{}

        #region Base Class Overrides
        /// <summary>
        /// indicates whether multi-selection is alowed
        /// </summary>
		public override bool IsMultiSelect
		{
			get { return true; }
		}

		/// <summary>
		/// determines whether we should allow discontiguous selection. by
		/// default we allow discontiguous selection.
		/// </summary>
		public virtual bool IsDiscontiguousAllowed
		{
			get { return true; }
		}

        /// <summary>
        /// Returns whether the item the item can be navigated to given the shift,
        /// and control key state.
        /// </summary>
        /// <param name="selectableItem"></param>
        /// <param name="shiftKeyDown"></param>
        /// <param name="ctlKeyDown"></param>
        /// <returns></returns>
        public override bool CanItemBeNavigatedTo(ISelectableItem selectableItem, bool shiftKeyDown, bool ctlKeyDown)
        {
            if (!base.CanItemBeNavigatedTo(selectableItem, shiftKeyDown, ctlKeyDown))
                return false;

            // With no modifier any tab-stop item can be reached; with Shift or Ctrl the item must
            // also fit the current selection.
            return (!shiftKeyDown && !ctlKeyDown) || this.SelectionManager.IsItemSelectableWithCurrentSelection(selectableItem);
        }
        #endregion // Base Class Overrides

        #region OnMouseMessage

        /// <summary>
        /// processes mouse messages and determines how items should be selected.
        /// </summary>
        /// <param name="item">item under the mouse cursor.</param>
        /// <param name="msginfo">message info object, containing the current location of the mouse.</param>
        /// <returns>true if this message is preproccesed, and shouldn't be passed back to the control</returns>
        public override bool OnMouseMessage( ISelectableItem item, ref MouseMessageInfo msginfo )
		{
			if ( msginfo.MouseMessageType == MouseMessageType.Down )
				return this.OnMouseDown( item, ref msginfo );
			else if ( msginfo.MouseMessageType == MouseMessageType.Up )
			{
				bool result = this.OnMouseUp( item, ref msginfo );
				// The manager is told about every mouse-up after the strategy has finished with
				// it, even when OnMouseUp returns early.
				this.SelectionManager.OnMouseUp(ref msginfo);
				return result;
			}
			else if ( msginfo.MouseMessageType == MouseMessageType.Move )
				this.OnMouseMove( item, ref msginfo );

			return false;
		}

		/// <summary>
		/// behavior when mouse goes down on an item
		/// </summary>
		/// <param name="item">item under mouse cursor</param>
		/// <param name="msginfo">mouse message info object</param>
		/// <returns>whether to preproccess this message</returns>
		public virtual bool OnMouseDown( ISelectableItem item, ref MouseMessageInfo msginfo )
		{
			return this.OnMouseDown( item, ref msginfo, false );		
		}

		/// <summary>
		/// behavior when mouse goes down on an item
		/// </summary>
		/// <param name="item">item under mouse cursor</param>
		/// <param name="msginfo">mouse message info object</param>
		/// <param name="forceDrag">flag to indicate that this should be treated as an AutoDrag</param>
		/// <returns>whether to preproccess this message</returns>
		public bool OnMouseDown( ISelectableItem item, ref MouseMessageInfo msginfo, bool forceDrag )
		{
            // reset the flag that is set when a delayed drag could not be started
            // 
            this._dragAbortedDuringTimeOut = false;

            bool shiftOpsApplicable = false;
			// check shift key
			if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
			{
				shiftOpsApplicable = true;
			}

			bool ctlOpsApplicable = false;
            // Ctrl counts only where discontiguous selection is allowed, so the contiguous
            // strategy treats Ctrl-click as a plain click.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control && this.IsDiscontiguousAllowed)
			{
				ctlOpsApplicable = true;
			}

			// if ctrl/shift ops are applicable, make sure the item
			// can be selected with the current selection
			//
			if ( shiftOpsApplicable || ctlOpsApplicable )
			{
				// A Shift or Ctrl click on an item that cannot join the current selection is
				// ignored completely: no capture, no activation, no state change.
				if ( !this.SelectionManager.IsItemSelectableWithCurrentSelection( item ) )
					return false;
			}


			// save the xpos and ypos
			//
			this.xPos = msginfo.X;
			this.yPos = msginfo.Y;

			// store the item
			//
			this.item = item;
			// By default a gesture adds to the selection; only the Ctrl paths below can turn it
			// into removing.
			this.select = true;

			// set the capture (this allows us to see mouse up and mouse
			// move messages that occur when the mouse is outside the control
			//
			// Trying to capture as the mouse is moving around really fast
			// may throw an exception, so it is suppressed.
			//
			try
			{ 
				// Capture is taken before activation so a mouse-up outside the control still
				// arrives, even when the click later returns early.
				this.SelectionManager.GetControl().Capture = true;
			}
			catch ( Exception ) {}


			bool activateCanceled = this.SelectionManager.ActivateItem( item );
			if ( activateCanceled )
				return false;


			// handle visible row click for various conditions
			//
			if ( item.IsSelected || !item.IsSelectable || forceDrag  )
			{
				if (item.IsDraggable)
					this.SetState( SelectState.PreDrag );
                else if (!ctlOpsApplicable)
                {
                    // A non-draggable item that is already selected, not selectable, or under
                    // auto-drag waits for the drag timer instead of dragging at once.
                    this.SetState(SelectState.PotentialPreDrag);

                    // start the drag after the mouse has been held down for a while
                    // 
                    this._timer = new System.Timers.Timer();
                    this._timer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimer);
                    // The drag starts after the button has been held for 750 ms.
                    // Elapsed is raised on the control's UI thread.
                    this._timer.SynchronizingObject = this.SelectionManager.GetControl();
                    this._timer.Interval = 750;
                    _timedOut = false;
                    this._timer.Start();
                }
                else
                    this.SetState( SelectState.ExtSelect );


				// if the shift key is pressed while we are waiting for a drag,
				// select the range now and don't process the message.
				if (shiftOpsApplicable && (state == SelectState.PreDrag || state == SelectState.PotentialPreDrag))
				{
					// clear the initial selection
					this.SelectionManager.ClearInitialSelection();

					// if there's some discontiguous selection, too, then
					// set the disc. selection to this element as the 
					// pivot element and base the selected state of this
					// element on the pivot element
					//
					if (ctlOpsApplicable)
					{
						SelectionManager.SetInitialSelection( item );

						// With Shift and Ctrl held, the range takes on the pivot's state: it is
						// selected if the pivot is selected and unselected if not.
						this.select = SelectionManager.GetPivotItem(item).IsSelected;

						if (this.select)
							SelectionManager.SelectRange(item, false);
						else
							SelectionManager.UnselectRange(item, false);
					}
					else
						SelectionManager.SelectRange(item, true);

					// The range is already applied, so the pivot is not reset and no drag follows
					// from this press.
					return false;
				}
			}
			else
				this.SetState( SelectState.ExtSelect );



			// set the pivot element
			//
			this.SelectionManager.SetPivotItem( item, shiftOpsApplicable );



			// handle clicks on rows that are already selected
			//
			if ( item.IsSelected && item.IsDraggable )
			{
				// if ctrl key was pressed, than we un-select the row
				// we clicked on
				if ( ctlOpsApplicable )
					this.select = false;

				// A draggable selected item keeps its selection on press so it can be dragged;
				// toggling with Ctrl waits until mouse-up.
				return false;
			}

			// determine the state of the select flag based on the
			// keystrokes being applied
			//
			if ( ctlOpsApplicable )
			{
				// determine the state of the selected flag
				//
				if ( !forceDrag )
                    this.SetState( SelectState.CtlClick );

				// Ctrl alone flips the clicked item; Ctrl with Shift copies the pivot's state onto
				// the range.
				if ( !shiftOpsApplicable )
					this.select = !(item.IsSelected);
				else
					this.select = SelectionManager.GetPivotItem(item).IsSelected;
			}
			else if ( item.IsSelected )
				return false;


			// clear the initial selection
			//
			this.SelectionManager.ClearInitialSelection();


			// if there's some discontiguous selection, too, then
			// set the disc. selection to this element as the 
			// pivot element and base the selected state of this
			// element on the pivot element
			//
			if ( ctlOpsApplicable )
				this.SelectionManager.SetInitialSelection(item);


			// if shift key is pressed, select a range
			//
			if ( shiftOpsApplicable )
			{
				if (ctlOpsApplicable)
				{
					if (this.select)
						this.SelectionManager.SelectRange(item, false);
					else
						this.SelectionManager.UnselectRange(item, false);
				}
				else
					this.SelectionManager.SelectRange(item, true);
			}
			else if (ctlOpsApplicable)
			{
				if (this.select)
					this.SelectionManager.SelectItem ( item, false );
				else
					this.SelectionManager.UnselectItem ( item, false );
			}
			else
				this.SelectionManager.SelectItem ( item, true );

            // The select flag indicates that we are doing selection as so we need to check whether
            // the max selected rows/columns were exceeded.
            //
            if (this.select && this.SelectionManager.IsMaxSelectedItemsExceeded(item))
                return false;

			// Returning true marks the message as handled so the control does not process it
			// again.
			return true;
		}

        // Starts the delayed drag operation.
        // 
        internal void OnTimer(object source, System.Timers.ElapsedEventArgs e)
        {
            // This runs on the control's UI thread and calls into the selection manager there.
            if (this.SelectionManager.OnDragStart(this.item, new Point(this.xPos, this.yPos)))
                _timedOut = true;
            else
                _dragAbortedDuringTimeOut = true;

            // The timer is single-shot in effect: it stops after its first tick, whatever the
            // outcome.
            this._timer.Stop();
        }

		/// <summary>
		/// behavior when left mouse button goes up.
		/// </summary>
		/// <param name="item">item under mouse cursor.</param>
		/// <param name="msginfo">mouse message info object.</param>
		/// <returns>whether to preproccess this message.</returns>
		public virtual bool OnMouseUp( ISelectableItem item, ref MouseMessageInfo msginfo )
		{
            // stop the delayed drag timer
            // 
            if (null != this._timer)
                this._timer.Stop();

			// kill the timers just incase any were set
			KillHorizontalScrollTimer();
			// Both timers are stopped before the drag ends so no scroll tick lands after the drop.
			KillVerticalScrollTimer();

            // check if we are in drag mode, and if so, call OnDragEnd
			//
			if ( this.inDragMode )
			{
				this.SelectionManager.OnDragEnd(false);
				this.inDragMode = false;

				// set the capture on the selection manager back to null
				this.SelectionManager.GetControl().Capture = false;

				// A finished drag never changes the selection on release.
				return true;
			}

			// reset the flag
            this.ignoreNextMouseMove = false;

            // anything other than the pre-drag states ends here
			//
			if ( this.state != SelectState.PreDrag && this.state != SelectState.PotentialPreDrag )
			{
				// Only a press that was waiting to drag can still change the selection on release;
				// any other state has already applied its selection on press.
				this.SelectionManager.GetControl().Capture = false;
				this.SetState( SelectState.ExtSelect );
				return false;
			}

            // handle the pre-drag state
			//
			this.SelectionManager.GetControl().Capture = false;
			// The release can come over a different item, or an item of another kind than the
			// pressed one; in that case the selection is left as it is.
			this.SelectionManager.TranslateItem( ref item );
			if ( item == null || item.GetType() != this.item.GetType() )
				return false;

			// if the shift key is pressed, dont do anything
			//
            bool shiftOpsApplicable = false;
			if (this.state == SelectState.PreDrag || this.state == SelectState.PotentialPreDrag )
			{
				if ( Keys.Shift == ( Keys.Shift & Control.ModifierKeys ))
					shiftOpsApplicable = true;

				// Shift in a pre-drag state already selected the range on mouse-down, so the
				// release must not reselect.
				if ( shiftOpsApplicable )
					return false;
			}

			// finally, set the selected state of this item
			//
			this.SelectionManager.SetPivotItem( item, false );

            bool ctlOpsApplicable = false;
            if ( (Control.ModifierKeys & Keys.Control) == Keys.Control && this.IsDiscontiguousAllowed )
                ctlOpsApplicable = true;

            if ( ctlOpsApplicable )
            {
                // Ctrl on release applies the select flag worked out on mouse-down; for a selected
                // draggable item that flag removes it from the selection.
                if (this.select)
                    this.SelectionManager.SelectItem(item, false);
                else
                    this.SelectionManager.UnselectItem(item, false);
            }
            else
                this.SelectionManager.SelectItem(item, true);

			return true;
		}

		/// <summary>
		/// behavior when mouse is moved
		/// </summary>
		/// <param name="item">item under the mouse cursor</param>
		/// <param name="msginfo">mouse message info object</param>
		public virtual void OnMouseMove( ISelectableItem item, ref MouseMessageInfo msginfo )
		{
			// Once dragging, every move goes to the drag and none to selection.
			if ( this.inDragMode )
			{
				this.OnDragMove( msginfo );
				return;
			}

			bool	dragStarted = false;

            // the delayed drag could not be started, so go back to selecting
            // 
            if (state == SelectState.PotentialPreDrag && _dragAbortedDuringTimeOut )
            {
				SelectionManager.GetControl().Capture = false;
                this.SetState(SelectState.ExtSelect);

                return;
            }

            if (state == SelectState.PreDrag || state == SelectState.PotentialPreDrag)
            {
                //if the mouse has moved since the mouse down
                if (this.ShouldStartDrag(msginfo.X, msginfo.Y))
                {
                    // A draggable item starts its drag as soon as the threshold is crossed; a
                    // non-draggable one cancels the delay timer and starts drag-selecting instead.
                    if (state == SelectState.PreDrag)
                    {
                        //start the drag
                        this.InitiateDragMode();

                        this.SetState(SelectState.ExtSelect);

                        return;
                    }
                    else
                    {
                        dragStarted = true;

                        // the delayed drag is no longer needed
                        // 
                        this._timer.Stop();
                    }
                }
            }


            //see if we need to start any timers
            //
            Point point = new Point(msginfo.X, msginfo.Y);

            // The timers run only while the left button is held, so moving with the button up
            // stops all auto-scrolling.
            if (!this.IsLeftMouseButtonPressed())
            {
                this.KillHorizontalScrollTimer();
                this.KillVerticalScrollTimer();
            }
            else
                this.ManageTimers(point);


            // anything below this has to do with actual selection
            //
            if (this.ignoreNextMouseMove || !this.IsLeftMouseButtonPressed())
            {
                // Each selection step sets this flag, so the move straight after it is skipped;
                // this halves the work during fast moves.
                this.ignoreNextMouseMove = false;
                return;
            }

            // replace the passed element with the one in the layout under the cursor
            //
            item = this.SelectionManager.ItemNearestPoint(point, this.item);
            this.SelectionManager.TranslateItem(ref item);

            // The first move after the drag starts or the timer fires leaves PotentialPreDrag and
            // selects even when the item has not changed.
            if (state == SelectState.PotentialPreDrag && (_timedOut || dragStarted))
                this.SetState(SelectState.ExtSelect);
            else if (item == null || item == this.item)
                return;

            // The item under the cursor becomes the new range end, so the next move only reselects
            // once the cursor reaches another item.
            this.item = item;

            bool activateCanceled = this.SelectionManager.ActivateItem(item);
			if ( activateCanceled )
				return;

			bool ctlOpsApplicable = false;
			// check ctl
			if (  (Control.ModifierKeys & Keys.Control) == Keys.Control && this.IsDiscontiguousAllowed )
				ctlOpsApplicable = true;


			if ( ctlOpsApplicable )
			{
				// A Ctrl drag selects or unselects the range based on the select flag from
				// mouse-down; a plain drag replaces the whole selection with the range.
				if (this.select)
					this.SelectionManager.SelectRange(item, false);
				else
					this.SelectionManager.UnselectRange(item, false);
			}
			else
				this.SelectionManager.SelectRange(item, true);


			// The select flag indicates that we are doing selection as so we need to check whether
			// the max selected rows/columns were exceeded.
			//
			if ( this.select )
				SelectionManager.IsMaxSelectedItemsExceeded ( item );

            // set the flag to true
            //
            this.ignoreNextMouseMove = true;
		}


		/// <summary>
		/// called when the user is selecting items via the keyboard, and an item is under the cursor.
		/// </summary>
		/// <param name="item">item under the mouse curosr</param>
		/// <param name="shift">indicates whether the shift key is down</param>
		/// <param name="control">indicates whether the control key is down</param>
		/// <returns>returns false if an item wasn't processed</returns>
		public override bool ProcessKeyBoardItem ( ISelectableItem item, bool shift, bool control )
		{
            return this.ProcessKeyBoardItem(item, shift, control, false);
        }

        /// <summary>
        /// called when the user is selecting items via the keyboard, and an item is under the cursor.
        /// </summary>
        /// <param name="item">item under the mouse curosr</param>
        /// <param name="shift">indicates whether the shift key is down</param>
        /// <param name="control">indicates whether the control key is down</param>
        /// <param name="forceToggle">forces it to act as if the control key was down</param>
        /// <returns>returns false if an item wasn't processed</returns>
        public override bool ProcessKeyBoardItem ( ISelectableItem item, bool shift, bool control, bool forceToggle )
		{
            // Keyboard processing reads the keys it is given, not the current modifier state, so
            // callers can simulate either key.
            bool    shiftOpsApplicable = shift;
			// forceToggle acts like Ctrl, but only where discontiguous selection is allowed.
			bool	ctlOpsApplicable = ( control || forceToggle ) &&
				this.IsDiscontiguousAllowed;

			// if shift ops are applicable, make sure the item can be
			// selected with the current selection
			//
			if ( shiftOpsApplicable && !this.SelectionManager.IsItemSelectableWithCurrentSelection( item ) )
			{
				return false;
			}


			// activate the item
			//
			bool activateCanceled = this.SelectionManager.ActivateItem( item );
			if ( activateCanceled )
				return false;

			if ( !shiftOpsApplicable )
			{
				// Do not select if discontiguous mode allowed.
				//
				if ( ctlOpsApplicable && !forceToggle )
					return true;
			}

			this.item = item;
			this.select = true;
			
			// set the state
			//
			this.SetState( SelectState.ExtSelect );

			// set the pivot element
			//
			this.SelectionManager.SetPivotItem( item, shiftOpsApplicable );


			// handle clicks on rows that are already selected
			//
			if ( !ctlOpsApplicable && item.IsSelected && item.IsDraggable )
			{
				// if the ctrl key is down, un-select it
				//
				if ( ctlOpsApplicable )
					select = false;

				// don't process since an auto-drag should occur
				// this will allow it to still pass the message
				//
				if ( forceToggle || ctlOpsApplicable )
					return false;
			}

			if ( ctlOpsApplicable )
			{
				this.SetState(SelectState.CtlClick);

				if ( !shiftOpsApplicable )
					select = !(item.IsSelected);
				else
				{
					select = SelectionManager.GetPivotItem(item).IsSelected;
				}
			}

			// if we're selecting and their're a max amount of rows we 
			// can selec ... just return
			//
			if ( select && ctlOpsApplicable )
				if (SelectionManager.IsMaxSelectedItemsExceeded (item) )
					return false;


			// reset the initial selection
			//
			if ( !ctlOpsApplicable )
				this.SelectionManager.ClearInitialSelection();

            // The initial selection is recorded for a Ctrl step without Shift; Ctrl with Shift
            // keeps the one already recorded.
            if (ctlOpsApplicable && !shiftOpsApplicable)
                this.SelectionManager.SetInitialSelection(item);


			// if shift key is pressed, select a range
			//
			if ( shiftOpsApplicable )
			{
				if (ctlOpsApplicable)
				{
					// Ctrl with Shift enters snaking mode before the range is applied.
					this.SelectionManager.EnterSnakingMode( item );

					if (select)
						this.SelectionManager.SelectRange(item, false);
					else
						this.SelectionManager.UnselectRange(item, false);
				}
				else
					this.SelectionManager.SelectRange(item, true);
			}
			else if (ctlOpsApplicable)
			{
				if (select)
					this.SelectionManager.SelectItem(item, false);
				else
					this.SelectionManager.UnselectItem(item, false);
			}
			else
				this.SelectionManager.SelectItem(item, true);

            if (this.select && this.SelectionManager.IsMaxSelectedItemsExceeded(item))
                return false;

			return true;
		}
		#endregion OnMouseMessage
	}
}
