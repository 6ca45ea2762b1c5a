using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Base class for the selection strategies.
	/// </summary>
    public abstract class SelectionStrategyBase : ISelectionStrategy
	{
        /// <summary>
        /// The threshold in pixels. 
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// In detail, only if the <b>location of the current mouse position</b> differs by more than this threshold, the mouse is considered being moved.
        /// </p>
        /// </remarks>
        protected const int	dragThreshold  = 3;

        // SelectionManager object
        // 
        private ISelectionManager	selectionManager;      

		/// <summary>
		/// used for determining when/how to scroll
		/// the dragged items
		/// </summary>
		protected Timer VerticalScrollTimer;

		/// <summary>
		/// used for determining when/how to scroll 
		/// the dragged items
		/// </summary>
		protected Timer HorizontalScrollTimer;

		/// <summary>
		/// the item (cell, row, etc...) being selected
		/// </summary>
		protected ISelectableItem item;

		/// <summary>
		/// xPos of mouse down
		/// </summary>
		protected int xPos;

		/// <summary>
		/// yPos of mouse down
		/// </summary>
		protected int yPos;

		/// <summary>
		/// keeps track of state and is used
		/// for determining how certain messages
		/// should be handled
		/// </summary>
		protected SelectState state;

        /// <summary>
		/// is true if the next
		/// mouse move message should be ignored
		/// </summary>
        protected bool              ignoreNextMouseMove = false;

		/// <summary>
		/// indicates that mouse drag mode
		/// was entered
		/// </summary>
        protected bool              inDragMode = false;

		/// <summary>
		/// used by OnMouseMessage
		/// and represents the various
		/// states this strategies class
		/// can be in
		/// </summary>
        protected enum SelectState
		{
			/// <summary>
			/// SingleSelect and PreEdit are set only by the single strategy; ExtSelect, CtlClick
			/// and PotentialPreDrag are set only by the extended strategy. PreDrag is shared by
			/// both.
			/// </summary>
			SingleSelect,
			ExtSelect,
			PreDrag,
			PreEdit,
			CtlClick,
            PotentialPreDrag
        }


        /// <summary>
        /// initializes the class with the proper selection manager
        /// </summary>
        /// <param name="selectionManager"></param>
        public SelectionStrategyBase(ISelectionManager selectionManager)
        {
            // The check happens here, so SelectionManager is never null once construction
            // succeeds; the later null checks on it never fail.
            if (selectionManager == null)
                throw new System.NullReferenceException(SR.GetString("LE_Exception_92"));

            this.selectionManager = selectionManager;
        }

        /// <summary>
        /// gets the selection manager managing this strategy
        /// </summary>
        public virtual ISelectionManager SelectionManager
		{
            get { return this.selectionManager; }
        }

        /// <summary>
        /// processes mouse messages and determines how items should be selected.
        /// </summary>
        /// <param name="item">item under the mouse cursor.</param>
        /// <param name="msginfo">mouse message info object.</param>
        /// <returns></returns>
        public abstract bool OnMouseMessage(ISelectableItem item, ref MouseMessageInfo msginfo);

        /// <summary>
        /// called when the user is selecting an item via the keyboard.
        /// </summary>
        /// <param name="item">the item to select</param>
        /// <param name="shift">indicates if the shift key was pressed</param>
        /// <param name="control">indicates if the control key was pressed</param>
        /// <returns></returns>
        public abstract bool ProcessKeyBoardItem(ISelectableItem item, bool shift, bool control);

        /// <summary>
        /// called when the user is selecting an item via the keyboard.
        /// </summary>
        /// <param name="item">the item to select</param>
        /// <param name="shift">indicates if the shift key was pressed</param>
        /// <param name="control">indicates if the control key was pressed</param>
        /// <param name="forceToggle">forces it to act as if the control key was down</param>
        /// <returns></returns>
        public abstract bool ProcessKeyBoardItem(ISelectableItem item, bool shift, bool control, bool forceToggle);

        /// <summary>
        /// Returns whether the item can be navigated to given the shift
        /// and control key state.
        /// </summary>
        /// <param name="selectableItem"></param>
        /// <param name="shiftKeyDown"></param>
        /// <param name="ctlKeyDown"></param>
        /// <returns></returns>
        public virtual bool CanItemBeNavigatedTo(ISelectableItem selectableItem, bool shiftKeyDown, bool ctlKeyDown)
        {
            // The base rule ignores the key state; only the tab-stop flag decides.
            return selectableItem.IsTabStop;
        }

        /// <summary>
        /// checks the mouse button state.
        /// </summary>
        /// <returns></returns>
        internal bool IsLeftMouseButtonPressed()
        {
            // This tests only the left button and ignores any other buttons held with it.
            if ((((int)Control.MouseButtons) & (int)MouseButtons.Left) == (int)MouseButtons.Left)
                return true;

            return false;
        }

        /// <summary>
        /// initiates drag mode.
        /// </summary>
        internal void InitiateDragMode()
        {
            // Both the mouse-down location and the item come from the last mouse down, so a drag
            // starts from where the press began and not from where the threshold was crossed.
            if (this.SelectionManager != null && this.item != null)
            {
                // If OnDragStart returns false, the drag operation was not
                // initiated.
                //
                bool outcome = this.SelectionManager.OnDragStart(this.item, new Point(this.xPos, this.yPos));
                // If the manager refuses the drag, capture is released at once so later mouse
                // messages go back to normal hit testing.
                if (outcome)
                    this.inDragMode = true;
                else
                    this.SelectionManager.GetControl().Capture = false;
            }
        }

        /// <summary>
        /// calls OnDragMove for the current mouse location.
        /// </summary>
        /// <param name="msginfo"></param>
        internal void OnDragMove(MouseMessageInfo msginfo)
        {
            // Timers are updated before OnDragMove so that scrolling starts or stops based on the
            // same point the drag move reports.
            if (this.SelectionManager != null)
            {
                // Check first for the scrolling in case of drag mode and then
                // call OnDragMove.
                //
                this.ManageTimers(new Point(msginfo.X, msginfo.Y));
                this.SelectionManager.OnDragMove(ref msginfo);
            }
        }

		/// <summary>
		/// sets the <see cref="state"/> flag indicating
		/// how certain messages should be handled.
		/// </summary>
		/// <param name="state"></param>
		protected void SetState( SelectState state )
		{
			// The state lasts from one mouse message to the next; mouse-up and mouse-move read
			// whatever mouse-down or keyboard processing left here.
			this.state = state;
		}

		/// <summary>
		/// determines, if a new drag procedure shall start.
		/// </summary>
		/// <param name="xPos">x location of mouse.</param>
		/// <param name="yPos">y location of mouse</param>
		/// <returns></returns>
		protected virtual bool ShouldStartDrag( int xPos, int yPos )
		{
			// if the mouse moved past the threshold
			//
			if ( Math.Abs( xPos - this.xPos )>dragThreshold || Math.Abs( yPos - this.yPos )>dragThreshold)
				return true;

			// The test is strict and applies to each axis separately, so a move of 3 pixels on
			// both axes does not start a drag but 4 on either does.
			return false;
		}

        /// <summary>
        /// Gets a boolean value that indicates whether the strategy allows multiple selection.
        /// </summary>
		public virtual bool IsMultiSelect
		{
			get{ return false; }
		}

        /// <summary>
        /// Gets a boolean value that indicates whether the strategy allows single selection only.
        /// </summary>
		public virtual bool IsSingleSelect
		{
			get { return false; }
		}

		/// <summary>
		/// sets the VerticalScrollTimer timer.
		/// </summary>
		/// <param name="nInterval">in milliseconds</param>
		protected void SetVerticalScrollTimer ( int nInterval )
		{
			// if we dont have a timer, create one
			//
			if (this.VerticalScrollTimer == null)
			{
				this.VerticalScrollTimer = new Timer();
				this.VerticalScrollTimer.Tick += new EventHandler(VerticalScrollTimer_Tick);
			}
			// Restarting only when the interval changes or the timer has stopped keeps repeated
			// mouse moves from resetting the countdown; if it were reset every time, the timer
			// would never tick while the mouse kept moving.
			if (nInterval != this.VerticalScrollTimer.Interval || !this.VerticalScrollTimer.Enabled)
			{
				this.KillVerticalScrollTimer();
				this.VerticalScrollTimer.Interval = nInterval;
				this.VerticalScrollTimer.Start();
			}
		}

		/// <summary>
		/// vertical time tick handler.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void VerticalScrollTimer_Tick(object sender, EventArgs e)
		{
			if (this.selectionManager != null && this.VerticalScrollTimer != null)
			{
				// The timer is stopped before scrolling; only the synthetic move below can restart
				// it, through ManageTimers, and only while the cursor still needs scrolling.
				this.VerticalScrollTimer.Stop();
				this.selectionManager.DoDragScrollVertical(this.VerticalScrollTimer.Interval);
			}
			else
			{
				this.KillVerticalScrollTimer();
				return;
			}

			//get the current mouse position
			if ( this.selectionManager != null )
			{
				// The tick sends a Move for the cursor's current position with a null item, so
				// selection and timers follow the content that has just scrolled under a mouse
				// that has not moved.
				Point p = this.selectionManager.GetControl().PointToClient(Cursor.Position);
				MouseMessageInfo info = new MouseMessageInfo(Control.MouseButtons, MouseMessageType.Move, p.X, p.Y);
				this.OnMouseMessage(null, ref info );
			}
		}

		/// <summary>
		/// kills the VerticalScrollTimer timer.
		/// </summary>
		protected void KillVerticalScrollTimer ()
		{
			if ( this.VerticalScrollTimer != null )
				this.VerticalScrollTimer.Stop();
		}

		/// <summary>
		/// sets <see cref="HorizontalScrollTimer"/>
		/// </summary>
		/// <param name="nInterval">in milliseconds</param>
		protected void SetHorizontalScrollTimer (int nInterval)
		{
			// if we dont have a timer... create one
			//
			if (this.HorizontalScrollTimer == null)
			{
				this.HorizontalScrollTimer = new Timer();
				this.HorizontalScrollTimer.Tick += new EventHandler(HorizontalScrollTimer_Tick);
			}
			// Same restart rule as the vertical timer, so the horizontal and vertical timers can
			// run at different intervals.
			if (nInterval != this.HorizontalScrollTimer.Interval || !this.HorizontalScrollTimer.Enabled)
			{
				this.KillHorizontalScrollTimer();
				this.HorizontalScrollTimer.Interval = nInterval;
				this.HorizontalScrollTimer.Start();
			}
		}

		/// <summary>
		/// horizontal time tick handler.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void HorizontalScrollTimer_Tick(object sender, EventArgs e)
		{
			if (this.selectionManager != null && this.HorizontalScrollTimer != null)
			{
				// The timer is stopped before scrolling for the same reason as on the vertical
				// tick; the synthetic move below decides whether it runs again.
				this.HorizontalScrollTimer.Stop();
				this.selectionManager.DoDragScrollHorizontal(this.HorizontalScrollTimer.Interval);
			}
			else
			{
				this.KillHorizontalScrollTimer();
				return;
			}

			//get the current mouse position
			if ( this.selectionManager != null )
			{
				Point p = this.selectionManager.GetControl().PointToClient(Cursor.Position);
				MouseMessageInfo info = new MouseMessageInfo(Control.MouseButtons, MouseMessageType.Move, p.X, p.Y);
				this.OnMouseMessage(null, ref info );
			}
		}

		/// <summary>
		/// kills the horizontal scroll timer.
		/// </summary>
		protected void KillHorizontalScrollTimer ()
		{
			if ( this.HorizontalScrollTimer != null )
				this.HorizontalScrollTimer.Stop();
		}

		/// <summary>
		/// manages timers, used for scrolling while drag selection.
		/// </summary>
		/// <param name="point">current location of the mouse.</param>
		protected virtual void ManageTimers( Point point)
		{
			// The same variable is reused for both queries, so the vertical call sees whatever the
			// horizontal call wrote.
			int     nInterval = 0;   // returned by DoesDragNeedScroll___()

			// check for horizontal scrolling first
			//
			bool doHorz = this.selectionManager.DoesDragNeedScrollHorizontal( point, ref nInterval );
			if ( doHorz )
				SetHorizontalScrollTimer( nInterval );
			else
				KillHorizontalScrollTimer();


			// see if we need to auto-scroll vertically
			//
			bool doVert = this.selectionManager.DoesDragNeedScrollVertical( point, ref nInterval );
			// Each axis is started or stopped on its own, so a diagonal drag near a corner can
			// scroll both ways at once.
			if ( doVert )
				SetVerticalScrollTimer( nInterval );
			else
				KillVerticalScrollTimer ();
		}

        #region Standard Implementations

        /// <summary>
        /// cancels the selection mode
        /// </summary>
        public virtual void OnCancelMode()
        {
            // If we are in drag mode, then end the drag as cancelled.
            // 
            if (this.inDragMode)
            {
                // Passing true reports the drag as cancelled, unlike the normal end on mouse-up,
                // which passes false.
                this.SelectionManager.OnDragEnd(true);
                this.inDragMode = false;
                this.SelectionManager.GetControl().Capture = false;
            }

            // The timers are stopped even when no drag was in progress, because a drag-selection
            // can run them without entering drag mode.
            this.KillHorizontalScrollTimer();
            this.KillVerticalScrollTimer();
        }
        #endregion
    }
}
