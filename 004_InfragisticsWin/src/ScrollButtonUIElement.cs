namespace Infragistics.Win
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
	using System.Threading;

	/// <summary>
	/// Paints the ui and handle the user Interaction for a ScrollButton
	/// </summary>
	public class ScrollButtonUIElement : Infragistics.Win.ButtonUIElementBase
	{

		#region ScrollButtonType

		/// <summary>
		/// The Scrollbutton
		/// </summary>
		private ScrollButton scrollButtonType;

		#endregion ScrollButtonType		

		#region AutoRepeatDelay

		/// <summary>
		/// The AutoRepeatDelay (ms) between two repeated clicks while the button is held down.
		/// </summary>
		private int autoRepeatDelay = 250;
		/// <summary>
		/// Time with delay in miliseconds. Normally couple of miliseconds.
		/// </summary>
		public int AutoRepeatDelay
		{
			get 
			{
				return autoRepeatDelay;
			}
			set
			{
				if ( this.autoRepeatDelay == value )
					return;
                
				this.autoRepeatDelay = value;

				// Applies the new period at once to a timer that is already running.
				ChangeScrollButtonElementTimerFiringDelay();
			}
		}
		#endregion AutoRepeatDelay

        #region DrawFilledScrollArrow

        /// <summary>
        /// Indicates whether to fill or outline scroll arrow.
        /// </summary>
        public virtual bool DrawFilledScrollArrow
        {
            get {return drawFilledScrollArrow;}
            set
            {
                if (this.drawFilledScrollArrow == value)
                    return;

                this.drawFilledScrollArrow = value;

                if(!this.IsDrawing)
                    this.Invalidate();
            }
        }
        bool drawFilledScrollArrow = true;
        #endregion

        #region PriorityScrolling

        /// <summary>
        /// Specifies that scroll requests should be fulfilled as quickly as possible.
        /// When true, the timer synchronously invokes the click on the UI thread.
        /// </summary>
        private bool priorityScrolling = false;
        /// <summary>
        /// Specifies that scroll requests should be fulfilled as quickly as possible.
        /// When true, the timer synchronously invokes the click on the UI thread.
        /// The default value for this property is 'false'.
        /// </summary>
        public bool PriorityScrolling
        {
            get
            {
                return this.priorityScrolling;
            }
            set
            {
                // Selects the synchronous Invoke path in the timer callback instead of BeginInvoke
                // with pending-call throttling.
                this.priorityScrolling = value;
            }
        }

        #endregion PriorityScrolling

        #region InitialAutoRepeatDelay

        /// <summary>
        /// Initial AutoRepeatDelay (ms) for scrolling scrollbutton.
        /// </summary>
        private int initalAutoRepeatDelay = 250;
        /// <summary>
        /// Initial AutoRepeatDelay (ms) for scrolling scrollbutton.
        /// </summary>
        public int InitialAutoRepeatDelay
        {
            get 
            {
                return initalAutoRepeatDelay;
            }
            set	
            {
                initalAutoRepeatDelay = value;
            }
        } 

        #endregion

		#region Constructor

		/// <summary>
		/// Constructor for the Scroll-Button
		/// </summary>
		/// <param name="parent">Parent UIElement</param>
		/// <param name="scrollButtonType">The Scroll Direction</param>
		public ScrollButtonUIElement( UIElement parent, ScrollButton scrollButtonType ) : base( parent )
		{
			this.scrollButtonType = scrollButtonType;
		}
		/// <summary>
		/// Constructor for the Scroll-Button
		/// </summary>
		/// <param name="parent">Parent UIElement</param>
		/// <param name="scrollButtonType">The Scroll Direction</param>
		/// <param name="AutoFireRepeatInterval">The delay between repeated clicks</param>
		public ScrollButtonUIElement( UIElement parent, ScrollButton scrollButtonType, int AutoFireRepeatInterval ) : base( parent )
		{
			this.autoRepeatDelay = AutoFireRepeatInterval;
            this.scrollButtonType = scrollButtonType;
		}
		
        /// <summary>
        /// Constructor for the Scroll-Button
        /// </summary>
        /// <param name="parent">Parent UIElement</param>
        /// <param name="scrollButtonType">The Scroll Direction</param>
        /// <param name="autoFireRepeatInterval">The delay between repeated clicks</param>
        /// <param name="initialAutoRepeatDelay">Initial Delay of the AutoRepeat</param>
        public ScrollButtonUIElement( UIElement parent, ScrollButton scrollButtonType, int autoFireRepeatInterval, int initialAutoRepeatDelay ) : base( parent )
        {
            this.autoRepeatDelay = autoFireRepeatInterval;
            this.scrollButtonType = scrollButtonType;
            this.initalAutoRepeatDelay = initialAutoRepeatDelay;
        } 
		#endregion Constructor

        #region DrawsImageBackground
        /// <summary>
        /// Returns false.
        /// </summary>
        protected virtual bool DrawsImageBackground
        {
            get
            {
                return false;
            }
        }
        #endregion DrawsImageBackground

        #region PositionChildElements
        /// <summary>
        /// Positions child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
        } 
        #endregion PositionChildElements

        #region OnClick
        /// <summary>
		/// Processes single click. Called e.g. when user clicks the mouse on an element.
		/// </summary>
		protected internal override void OnClick()
		{
			// Only do if Enabled (process only if mouse has gone down on this element )
			if( this.leftButtonDown && this.Enabled )
				this.FireClickEvent();

			// Reset timer when the element is disabled
			if( !this.Enabled )
				this.ResetScrollButtonElementTimer();
		} 

		/// <summary>
		/// MouseDown of the element. Start the Timer
		/// </summary>
		/// <param name="e">The MouseEventHandler for retrieving mouse click positions, etc.</param>
		/// <param name="adjustableArea">Flag if mouse-down meet only the specific spot where the code works</param>
		/// <param name="captureMouseForElement">By setting this reference, a UIElement can capture the mouse.</param>
		/// <returns></returns>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			bool returnValue = base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
            
			// The first click fires right away on mouse down; the timer supplies only the repeats
			// after the initial delay.
			if ( captureMouseForElement != null )
			{
				// Process the first click cause the timer and the click event works in a separate thread
				this.OnClick();

				// Start the timer
				this.StartSCrollButtonElementTimer();
			}

			return returnValue;
		}

		/// <summary>
		/// Stops the auto repeat timer.
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			// Resets the button state before the base handling; the timer then stops on any mouse
			// up.
			this.ResetButtonState();

            bool returnValue = base.OnMouseUp(e);  

			// Reset Timer if Mouse goes up for any reason
			this.ResetScrollButtonElementTimer();
            			
			return returnValue;
		}

        #endregion OnClick

        #region OnDoubleClick
        /// <summary>
        /// Ignores double clicks.
        /// </summary>
        /// <param name="adjustableArea"></param>
        protected internal override void OnDoubleClick(bool adjustableArea)
        {
        } 
        #endregion OnDoubleClick

        #region DrawForeground 
        /// <summary>
		/// Draws forground object.
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
            drawParams.DrawArrowIndicator( this.scrollButtonType, this.Rect, this.Rect.Size, this.ButtonState, this.ButtonStyle, this.ButtonType, this.BaseArrowSizeOnSystemSize, /* coloredScrollArrow */false, /* invertDarkness */ !this.DrawFilledScrollArrow );
		}
        #endregion DrawForeground

        #region DrawTheme
        protected override bool DrawTheme( ref UIElementDrawParams drawParams )
        {
            return XPThemes.ScrollBar.DrawScrollButton(this.scrollButtonType, ref drawParams, this.Rect, drawParams.InvalidRect, this.ButtonState);            
        }

        #region BaseArrowSizeOnSystemSize

        /// <summary>
        /// Returns whether to base the size of the arrow indicator on the system 
        /// scrollbar width.
        /// </summary>
        /// <value>Returns true</value>
        
        protected virtual bool BaseArrowSizeOnSystemSize 
        { 
            get
            {
                return true;
            }
        }
        #endregion // BaseArrowSizeOnSystemSize
        
        #endregion DrawTheme

        #region CancelCaptureOnEscape
        /// <summary>
		/// Returns false. We don't want to release capture when escape is presssed since only
		/// the autoscroll is canceled here.
		/// </summary>
		public override bool CancelCaptureOnEscape
		{
			// Escape keeps mouse capture here.
			get {return false;}
		}
        #endregion CancelCaptureOnEscape

        #region OnCaptureAborted

        /// <summary>
		/// Stop autoscrolling if capture is aborted.
		/// </summary>
		protected internal override void OnCaptureAborted()
		{
			// Stops the timer first, so no further repeat fires once capture is gone.
			this.ResetScrollButtonElementTimer();
			base.OnCaptureAborted();
		}
        #endregion OnCaptureAborted

        #region ScrollButtonTimer Threading Stuff

		// Start the timer for autoscrolling scrollbutton.
		//
		private void StartSCrollButtonElementTimer( )
		{			
			// Only one shared static timer exists, so a new press on any scroll button cancels the
			// repeats of the previous one.
			this.ResetScrollButtonElementTimer( );

			// Locks on the type object because the timer and its state are static and shared by
			// all instances.
			System.Threading.Monitor.Enter( typeof( ScrollButtonUIElement ) );


			try
			{
				// Use only one Timer for all scroll buttons, with a new state object for each start.
				scrollButtonUIElementTimerCallbackInstance = new object();
				// A fresh state object each start lets callbacks from a disposed timer recognize
				// themselves as stale.
				scrollButtonElementTimer = new System.Threading.Timer( new TimerCallback( this.OnScrollButtonTimerElapsed ), scrollButtonUIElementTimerCallbackInstance,
					this.initalAutoRepeatDelay, this.AutoRepeatDelay );
			}
			finally
			{
				System.Threading.Monitor.Exit( typeof( ScrollButtonUIElement ) );
			}
        }
		
		/// <summary>
		/// Runs on a thread-pool thread; clicks are marshalled to the control's thread.
		/// </summary>
		private void OnScrollButtonTimerElapsed( object state )
		{
			// Stops repeating once the control is gone or is being disposed.
			if ( null == this.Control || this.Control.IsDisposed || this.Control.Disposing )
			{
				this.ResetScrollButtonElementTimer( );				
				return;
			}       
	        
			if ( this.priorityScrolling )
			{
				// If the passed-in state object is not the same instance as the current state object, this timer was stopped after this 
				// event was fired but before it could get to this point. Do not fire this event.
				if ( state != scrollButtonUIElementTimerCallbackInstance )
					return;
				
				this.VerifyMouseOverButton();
				if ( (this.ButtonState & UIElementButtonState.MouseOver) != UIElementButtonState.MouseOver  )
					return;

				// Left button released without the mouse up reaching this element: drop capture
				// and stop clicking.
				if ( ( System.Windows.Forms.Control.MouseButtons & MouseButtons.Left ) == 0 && this.HasCapture )
				{
					this.ResetCaptureFlags();
					return;
				}

				// Invoke blocks this pool thread until the click finishes, so clicks happen in
				// order at the cost of a held thread.
				if ( this.Control.InvokeRequired )
					this.Control.Invoke( new MethodInvoker( this.OnClick ) );
				else
					this.OnClick();
				return;
			}

			// If another callback holds the lock, this tick is skipped rather than queued.
			if ( ! System.Threading.Monitor.TryEnter( asyncResultLocker ) )
				return;

			try
			{
				// If the passed-in state object is not the same instance as the current state object, this timer was stopped after this 
				// event was fired but before it could get to this point. Do not fire this event.
				if ( state != scrollButtonUIElementTimerCallbackInstance )
					return;

				// When async result is already pending, don't fire another OnClick. We should wait until
				// previous one has been executed.
				//
				if ( null != scrollButtonUIElementAsyncResult && ! scrollButtonUIElementAsyncResult.IsCompleted )
					return;

				this.VerifyMouseOverButton();
				if ( (this.ButtonState & UIElementButtonState.MouseOver) != UIElementButtonState.MouseOver  )
					return;

				if ( ( System.Windows.Forms.Control.MouseButtons & MouseButtons.Left ) == 0 && this.HasCapture )
				{
					this.ResetCaptureFlags();
					return;
				}
        		
				if ( this.Control.InvokeRequired )
				{
					scrollButtonUIElementAsyncResult = this.Control.BeginInvoke( new MethodInvoker( this.OnClick ) );
				}
				else
				{
					// Run on with the normal method.
					//
					this.OnClick( );
				}
			}
			finally
			{
				System.Threading.Monitor.Exit( asyncResultLocker );	
			}
		}

		private void ResetScrollButtonElementTimer( )
		{
			System.Type key = typeof( ScrollButtonUIElement );

            System.Threading.Monitor.Enter( key );

			try
			{
				if ( scrollButtonElementTimer == null )
					return;
                
				// This signals the async callbacks that any previously started callbacks should
				// be ignored.
				scrollButtonUIElementTimerCallbackInstance = null;

				scrollButtonElementTimer.Dispose();
				scrollButtonElementTimer = null;
			}
			finally
			{
				System.Threading.Monitor.Exit( key );
			}
		}

		/// <summary>
		/// Changes the initial and equal firing delay for the timer whose firing event
		/// is responsible for the autoscrolling behavior.
		/// </summary>
		private void ChangeScrollButtonElementTimerFiringDelay( )
		{
			System.Type key = typeof( ScrollButtonUIElement );

			System.Threading.Monitor.Enter( key );

			try
			{
                // Also restarts the countdown with the initial delay, not only the period.
                if ( scrollButtonElementTimer != null )
                    scrollButtonElementTimer.Change( this.initalAutoRepeatDelay, AutoRepeatDelay );
			}
			finally
			{
				System.Threading.Monitor.Exit( key );
			}
		}

		// Scroll buttons auto scrolling timer.
		//
		private static System.Threading.Timer scrollButtonElementTimer = null;

		// State object of the currently running timer.
		private static object scrollButtonUIElementTimerCallbackInstance = null;

		// Keeps track of fired timer events so that another one isn't fired until it is completed.
		//
		private static IAsyncResult scrollButtonUIElementAsyncResult = null;
		// Locking object for the asyncResult object.
		//
		private static object asyncResultLocker = new object();
		#endregion ScrollButtonTimer

	}
}
