using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// An element which can be placed in Ultra UI elements hierarchy based on a specified control.
	/// </summary>
    public abstract partial class ControlUIElementBase : UIElement
    {
        #region Private and Protected vars and methods

        // Distance the mouse has to move before a capturing strategy receives mouse moves.
        //
        private const int MOVE_THRESHOLD = 2;
		
		private Control control = null;
		private IUltraControl ultraControl = null;
		private ISelectionStrategy strategyWithCapture = null;
		private UIElement elementWithMouseCapture = null;
		private UIElement elementLastGotFocus = null;
		private UIElement elementLastEntered = null;
        private UIElement elementToolTipLast = null;

		/// <summary>
		/// Static, so only one control element holds mouse capture across all controls at a time.
		/// </summary>
		private static ControlUIElementBase controlElementWithMouseCapture = null;
		private System.Windows.Forms.Cursor cursorElementMouseCaptured = null;
		private bool	releaseElementsDirty = false;
		private System.Drawing.Point LocationOnMouseDown = new System.Drawing.Point();

		private bool	clickDeferred			= false;
		private bool	suppressOnClick			= false;
		private bool	hookedEventHandlers		= false;
		private bool	mouseHoverCalled		= false;
		private bool	mouseIsOverElement		= false;
		private bool	mouseLeftControl		= false;
		private bool	inOnMouseEnterOrLeave	= false;
		private bool	isMouseDown				= false;

		private UIElement elementLastGotMouseDown = null;
		private System.Windows.Forms.Timer mouseHoverTimer				= null;
		private int lastMouseMessageTickCount = -1;
		private int mouseHoverTimerInterval = -1;

		/// <summary>
		/// Constructor for a UIElement based on a Control.
		/// </summary>
		/// <param name="control">The control.</param>
		/// <param name="ultraControl">An IUltraControl object.</param>
		protected ControlUIElementBase( Control control, IUltraControl ultraControl ) : base(null)
		{
			this.InitializeControlUIElementBase( control, ultraControl, true );
		}


		/// <summary>
		/// Constructor for a UIElement based on a Control with the added ability of not hooking the events.
		/// </summary>
		/// <param name="control">The control.</param>
		/// <param name="ultraControl">An IUltraControl object.</param>
		/// <param name="hookEvents">IF true, events are handled. Otherwise they are not handled.</param>
		protected ControlUIElementBase( Control control, IUltraControl ultraControl, bool hookEvents) : base(null)
		{
			this.InitializeControlUIElementBase( control, ultraControl, hookEvents );
		}

		/// <summary>
		/// Returns the internal <see cref="System.Windows.Forms.Control"/> object.
		/// </summary>
		public override System.Windows.Forms.Control Control
		{
			get
			{
				return this.control;
			}
		}

		/// <summary>
		/// Draws the element, and its children.
		/// </summary>
		/// <param name="graphics">Graphics used for painting.</param>
		/// <param name="invalidRectangle">Rectangle to repaint.</param>
		/// <param name="doubleBuffer">True to use double buffering.</param>
		/// <param name="isAlphaBlendingSupported">True if alpha blending is supported.</param>
        public override void Draw( System.Drawing.Graphics graphics, System.Drawing.Rectangle invalidRectangle, bool doubleBuffer, bool isAlphaBlendingSupported )
        {
			// The root element always covers the control's client area. The size is checked on
			// each draw as well as on Resize.
			if ( this.control != null && this.control.ClientRectangle != this.rectValue )
				this.Rect = this.control.ClientRectangle;

            base.Draw( graphics, invalidRectangle, doubleBuffer, isAlphaBlendingSupported );

			// Elements changed since the last paint may have moved under the pointer, so capture
			// and hover state are re-synced after drawing. This is skipped while the pointer is
			// outside the control.
			if ( this.releaseElementsDirty )
			{
				this.releaseElementsDirty = false;

				if ( !this.mouseLeftControl )
				{
					this.CaptureMouseForElementCheck();

					if ( null == controlElementWithMouseCapture )
						this.TerminateCaptureHelper();
				}
			}
		}

		/// <summary>
		/// When enabled, the element can respond to user interaction.
		/// </summary>
		/// <remarks>
		/// Syncronizes with the wrapped control's Enable property.
		/// </remarks>
		public override bool Enabled
		{
			get
			{
				return this.control != null ? this.control.Enabled : base.Enabled;
			}
			set
			{
				if ( this.control != null )
					this.control.Enabled = value;
			}
		}

		/// <summary>
		/// Property: The cursor to display when over this element.
		/// </summary>
		/// <remarks>
		/// Falls back to the control's default cursor.
		/// </remarks>
		public override System.Windows.Forms.Cursor Cursor
		{
			get
			{
				System.Windows.Forms.Cursor cursor = base.Cursor;

				if ( cursor != null )
					return cursor;

				return this.ultraControl.DefaultCursor;
			}
		}

		#endregion // End Private and Protected vars and methods

		#region Public Methods and Properties

		/// <summary>
		/// Events: Context
		/// </summary>
		/// <remarks>
		/// Gets the context of this UIElement.
		/// </remarks>
		/// <param name="type">The type for the requested context. Can be null</param>
		/// <param name="checkParentElementContexts">When true ParentElement GetContext is called.</param>
		/// <returns>The requested context.</returns>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( this.control != null )
			{
				// A null type matches the control itself. After that, child contexts take priority
				// over the IUltraControl.
				if ( type == null || this.control.GetType() == type || this.control.GetType().IsSubclassOf(type) )
					return this.control;
			}

			object context = base.GetContext( type, checkParentElementContexts );

			if ( context != null )
				return context;

			if ( this.ultraControl != null )
			{
				if ( this.ultraControl.GetType() == type || this.ultraControl.GetType().IsSubclassOf(type) )
					return this.ultraControl;
			}

			return null;
		}

		/// <summary>
		/// Initializes a record of AppearanceData.
		/// </summary>
		/// <remarks>
		/// Used internally to set default values for an Appearance.
		/// </remarks>
		/// <param name="appearance">The appearance to initialize.</param>
		/// <param name="requestedProps">Properties not explicitly set on the Appearance.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Only colors that were requested and not already set are filled from the control, and
			// they are then removed from requestedProps so later initializers skip them.
			if ( 0 != (requestedProps & AppearancePropFlags.BackColor )
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = this.Control.BackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.ForeColor )
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = this.Control.ForeColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}

		/// <summary>
		/// Marks release dirty bit.
		/// </summary>
		protected override void InternalSetElementsChanged()
		{
			this.releaseElementsDirty = true;
		}


		/// <summary>
		/// Invoked when the mouse capture was released unexpectedly.
		/// </summary>
		/// <remarks>
		/// Called when the ESC key is pressed or when another element has captured the mouse.
		/// </remarks>
		protected internal override void OnCaptureAborted()
		{

		}




		/// <summary>
		/// Unhooks the native control's events and releases the mouse capture and the mouse hover timer.
		/// </summary>
        protected override void OnDispose()
        {
			// The guard flag keeps handlers from being removed twice when OnControlDisposed
			// already ran.
			if ( this.control != null && this.hookedEventHandlers )
			{
				this.hookedEventHandlers = false;

				this.control.MouseDown -= new MouseEventHandler(this.Event_MouseDown);
				this.control.MouseMove -= new MouseEventHandler(this.Event_MouseMove);
				this.control.MouseUp -= new MouseEventHandler(this.Event_MouseUp);

				this.control.MouseHover -= new EventHandler(this.Event_MouseHover);
				this.control.MouseEnter -= new EventHandler(this.Event_MouseEnter);
				this.control.MouseLeave -= new EventHandler(this.Event_MouseLeave);
				this.control.Resize -= new EventHandler(this.Event_Resize);
				this.control.GotFocus -= new EventHandler(this.Event_GotFocus);
				this.control.LostFocus -= new EventHandler(this.Event_LostFocus);
				this.control.Click -= new EventHandler(this.Event_Click);
				this.control.DoubleClick  -= new EventHandler(this.Event_DoubleClick);
				this.control.FontChanged -= new EventHandler(this.Event_FontChanged);
				
				this.control.VisibleChanged -= new EventHandler(this.Event_VisibleChanged);
			}

			this.elementWithMouseCapture = null;
			this.cursorElementMouseCaptured = null;
			this.strategyWithCapture = null;

			if ( this == controlElementWithMouseCapture )
				controlElementWithMouseCapture = null;

			if ( null != this.mouseHoverTimer )
			{
				this.mouseHoverTimer.Tick -= new EventHandler( this.MouseHoverTimerTick );
				((IDisposable)this.mouseHoverTimer).Dispose();
				this.mouseHoverTimer = null;
			}
        }


		/// <summary>
		/// Returns the element with the mouse captured.
		/// </summary>
		public static ControlUIElementBase ControlElementWithMouseCapture
		{
			get
			{
				return controlElementWithMouseCapture;
			}
		}

		/// <summary>
		/// The element with the mouse captured.
		/// </summary>
		public UIElement ElementWithMouseCapture
		{
			get
			{
				this.CaptureMouseForElementCheck();
				return this.elementWithMouseCapture;
			}
		}


		/// <summary>
		/// The last element the mouse pointer entered.
		/// </summary>
		public UIElement LastElementEntered
		{
			get
			{
				return this.elementLastEntered;
			}
		}


		/// <summary>
		/// Property: The UltraControl.
        /// </summary>
		public IUltraControl UltraControl
		{
			get
			{
				return this.ultraControl;
			}
		}

		/// <summary>
		/// Property: The element with the FocusState.WithinActive
		/// </summary>
		internal UIElement LastElementWithFocus
		{
			get
			{
				return this.elementLastGotFocus;
			}
			set
			{
				this.elementLastGotFocus = value;
			}
		}


		/// <summary>
		/// The cursor that is displayed.
		/// </summary>
		/// <remarks>
		/// CurrentCursor, dynamically calculates the cursor currently being displayed,
		/// Cursor returns the last known Cursor.
		/// </remarks>
		public virtual System.Windows.Forms.Cursor CurrentCursor
		{
			get
			{
				if ( this.MouseCaptured )
				{
					if ( this.cursorElementMouseCaptured != null )
						return this.cursorElementMouseCaptured;
				}

				Control control = this.control;
				if ( null == control || !control.Created )
					return null;

				if ( control.IsDisposed )
					return null;

				// The adjustable cursor, used for resizing, takes priority. The element cursor is
				// used only when no adjustable cursor remains after filtering.
				System.Drawing.Point point = control.PointToClient( Control.MousePosition );

				System.Windows.Forms.Cursor cursor	= null;

				UIElement element = this.AdjustableElementFromPoint(point);

				IUIElementCursorFilter cursorFilter = this.ultraControl.CursorFilter;

				if ( element != null )
				{
					cursor = element.GetAdjustableCursor( point );

					// Filter the cursor using the cursor filter
					//
					if ( null != cursorFilter )
						cursorFilter.BeforeSetCursor( element, true, ref cursor );

					// If an adjustable cursor was returned, use it.
					//
					if ( null != cursor )
						return cursor;
				}

				element = this.ElementFromPoint(point);

				if ( element != null )
				{
					cursor = element.Cursor;

					if ( null != cursorFilter )
						cursorFilter.BeforeSetCursor( element, false, ref cursor );
				}

				return cursor;
			}
		}


		/// <summary>
		/// Calculates the current state of this element and its parent elements.
        /// </summary>
        /// <remarks>
		/// <para class="body">
		/// The CurrentState property is used to retrieve the current state of a UIElement. This information is
		/// used when looking up the key action mappings for a pressed key.
		/// </para>
		/// </remarks>
		protected virtual long CurrentState
		{
			get
			{
				return 0;
			}
		}


		/// <summary>
		/// Returns whether we are in print mode.
		/// </summary>
		public virtual bool IsPrint
		{
			get
			{
				return false;
			}
		}


		/// <summary>
		/// Returns the KeyActionMappings object associated with this element, or null if there are no KeyActionMappings.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// UltraControlBase derived controls must override this property to support key handling using the KeyActionMappings system.
		/// If KeyActionMappings is not overriden then the derived control will not respond to key pressing.
		/// </para>
		/// </remarks>
		protected virtual KeyActionMappingsBase KeyActionMappings { get { return null; } }

		/// <summary>
		/// Invoked when the FontChanged event of the native control occurs.
		/// </summary>
		protected virtual void OnFontChanged()
		{
			this.DirtyChildElements(true);
		}


		/// <summary>
		/// Notification that the MouseDown event is about to occur.
		/// </summary>
		/// <param name="msgInfo">The encapsulated <see cref="MouseMessageInfo"/> instance.</param>
		/// <returns>True, no further event routing needed.</returns>
		protected virtual bool OnPreMouseDown( ref Infragistics.Win.MouseMessageInfo msgInfo )
		{
			return false;
		}


		private bool MouseCaptured
		{
			get
			{
				return this.elementWithMouseCapture != null || null != this.strategyWithCapture;
			}
		}


		private ISelectionStrategy StrategyWithCapture
		{
			get
			{
				this.CaptureMouseForElementCheck( );
				return this.strategyWithCapture;
			}
		}


		/// <summary>
		/// Used by a derived element to set itself up as the focus to receive all
		/// future mouse messages via OnMouseMove and OnMouseUp, in addition to mouse clicks.
		/// </summary>
		/// <remarks>
		/// <p>Elements that want to perform an operation on OnMouseUp of a MouseDown/MouseMove operation should call this method.</p>
		/// <p>This method also sets up the cursor to use when the mouse is captured.</p>
		/// <p>CaptureMouseForElement() should not be called in OnMouseUp or OnMouseMove because they'll have no effect ( mouse should already be captured to receive the mouse up events)</p>
		/// </remarks>
		/// <param name="element">The element that captured the mouse.</param>
		public void CaptureMouseForElement( UIElement element )
		{
			// The element must belong to this control element, since the capture is tracked here
			// and in the shared static holder.
			if ( element == null )
                throw new System.ArgumentNullException(SR.GetString("LE_ArgumentNullException_16"));

			if ( element.ControlElement != this )
                throw new System.ArgumentException("Element must be a descendant of this element.");

			this.CaptureMouseForElementCheck();

			//If we are not already capturing the mouse, terminate with callback,
			//set this to captured.
			if ( controlElementWithMouseCapture == this && this.elementWithMouseCapture == element )
				return;

			this.TerminateCapture();

			try
			{
				// Failure to set native capture is ignored. The next CaptureMouseForElementCheck
				// will then see no native capture and end the logical one.
				this.control.Capture = true;
			}
			catch (Exception)
			{
			}

			// Now we're the capturer
			this.elementWithMouseCapture = element;
			controlElementWithMouseCapture = this;
			// The cursor is fixed when capture starts, so CurrentCursor keeps it while dragging
			// outside the element.
			this.cursorElementMouseCaptured = element.Cursor;
		}


		/// <summary>
		/// Releases mouse capture if the mouse has been captured for an element.
		/// </summary>
		/// <remarks>
		/// <p class="body">The element or selection strategy holding the capture is notified that the capture was aborted.
		/// Afterwards the mouse messages are routed to the element which is under the mouse.</p>
		/// </remarks>
		public void TerminateCapture()
		{
			if ( !this.MouseCaptured )
				return;

			this.TerminateCapture( true );
		}

		/// <summary>
		/// Performs the specified key action.
		/// </summary>
		/// <param name="actionCode">The action to perform.</param>
		/// <param name="shiftKeyDown">True if the shift key is pressed.</param>
		/// <param name="ctlKeyDown">True if the control key is pressed.</param>
		/// <returns>True if the action was handled.</returns>
		protected virtual bool PerformKeyAction(Enum actionCode, bool shiftKeyDown, bool ctlKeyDown)
		{
			return false;
		}

		#endregion // End Public Methods and Properties

		#region Private Methods

		/// <summary>
		/// The timer is one-shot: it stops itself first. If hover was already delivered for the
		/// current target, nothing is fired again.
		/// </summary>
		private void MouseHoverTimerTick( object sender, EventArgs e )
		{
			this.TerminateMouseHoverTimer();

			if ( this.mouseHoverCalled )
				return;

			Point mousePos = this.control.PointToClient( Control.MousePosition );
			UIElement element = this.ElementFromPoint( mousePos );

			if ( null != element )
				this.ProcessMouseHover( element );
		}

		private void ProcessMouseHover( UIElement element )
		{
			if ( element == null )
				return;

			// Hover is delivered to the element's ElementToReceiveMouseHover, which may be an
			// ancestor, and is then marked as delivered so it fires once per target.
			this.elementToolTipLast = element.ElementToReceiveMouseHover;

			if ( this.elementToolTipLast != null )
			{
				UIElement hoverElement = this.elementToolTipLast;
				this.mouseHoverCalled = true;

				hoverElement.OnMouseHover();
			}
		}

		/// <summary>
		/// Keeps the hover timer tracking the element that would receive hover. The timer stops
		/// when there is none, restarts when the target changes, and is pushed back while the
		/// pointer stays on the same target. It does nothing until the control has raised
		/// MouseHover at least once since the pointer entered.
		/// </summary>
		private void ApproximateElementOnMouseHover( UIElement element )
		{
			if ( !this.mouseIsOverElement )
				return;

			if ( element == null )
			{
				this.TerminateMouseHoverTimer();
				this.elementToolTipLast = null;
				this.mouseHoverCalled = false;
				return;
			}

			UIElement calledElement = element.ElementToReceiveMouseHover;
			
			if ( calledElement == null )
			{
				this.TerminateMouseHoverTimer();
				this.elementToolTipLast = null;
				this.mouseHoverCalled = false;
				return;
			}

			if ( this.elementToolTipLast != calledElement )
			{
				this.mouseHoverCalled = false;
				this.elementToolTipLast = calledElement;
				this.SetupMouseHoverTimer();
				return;
			}

			this.RestartMouseHoverTimer();
		}

		private void OnElementEnteredOrLeft( UIElement element )
		{
			this.OnElementEnteredOrLeft(element, false);
		}

		/// <summary>
		/// Fires OnMouseLeave from the last entered element up to, but not including, the common
		/// ancestor. It then fires OnMouseEnter from just below that ancestor down to the new
		/// element, outermost first. With forceLeave the leave half runs but elementLastEntered
		/// keeps the ancestor it climbed to, and no enters fire.
		/// </summary>
		private void OnElementEnteredOrLeft( UIElement element, bool forceLeave )
		{
			this.ApproximateElementOnMouseHover(element);

			if ( element == this.elementLastEntered )
				return;

			// Avoid enter and leave notifications while we are already in
			// OnMouseEnter or OnMouseLeave.
			//
			if ( this.inOnMouseEnterOrLeave )
				return;

			try
			{
				this.inOnMouseEnterOrLeave = true;

				UIElement commonAncestor = UIElement.GetCommonAncestor( element, this.elementLastEntered );

				while ( this.elementLastEntered != null && this.elementLastEntered != commonAncestor )
				{
					this.elementLastEntered.OnMouseLeave();

					this.ultraControl.FireMouseLeaveElement( new UIElementEventArgs( this.elementLastEntered ) );

					// A handler may have cleared elementLastEntered, so it is checked again before
					// climbing to the parent.
					if ( this.elementLastEntered != null )
						this.elementLastEntered = this.elementLastEntered.Parent;
				}

				if ( forceLeave )
					return;
				
				this.elementLastEntered = element;
			
				if ( element != null )
				{
					// Build a Stack of the element being entered and all ancestors underneath the last element entered.
					// Keep popping elements off the stack, and executing OnMouseEnter until the stack is empty.
					//
					System.Collections.Stack parents = new System.Collections.Stack();

					while ( commonAncestor != element )
					{
						parents.Push( element );
						element = element.Parent;
					}

					while ( parents.Count > 0 )
					{
						element = (UIElement)parents.Pop();

						element.OnMouseEnter();

						this.ultraControl.FireMouseEnterElement( new UIElementEventArgs( element ) );
					}
				}
			}
			finally
			{
				this.inOnMouseEnterOrLeave = false;
			}
		}

		private void InitializeControlUIElementBase( Control control, IUltraControl ultraControl, bool hookEvents )
		{
			if ( ultraControl == null )
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_6"));
			
			if ( control == null )
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_7"));

			this.ultraControl = ultraControl;
			this.control = control;

			this.elementWithMouseCapture = null;
			this.elementLastEntered = null;
			this.elementToolTipLast = null;
			this.cursorElementMouseCaptured = null;

			this.strategyWithCapture = null;
			this.releaseElementsDirty = false;

			this.suppressOnClick = false;
			this.clickDeferred = false;

			if (hookEvents)
			{
				if (this.control != null)
				{
					this.hookedEventHandlers = true;

					this.control.MouseDown += new MouseEventHandler(this.Event_MouseDown);
					this.control.MouseMove += new MouseEventHandler(this.Event_MouseMove);
					this.control.MouseUp += new MouseEventHandler(this.Event_MouseUp);

					this.control.MouseHover += new EventHandler(this.Event_MouseHover);
					this.control.MouseEnter += new EventHandler(this.Event_MouseEnter);
					this.control.MouseLeave += new EventHandler(this.Event_MouseLeave);
					this.control.Resize += new EventHandler(this.Event_Resize);
					this.control.GotFocus += new EventHandler(this.Event_GotFocus);
					this.control.LostFocus += new EventHandler(this.Event_LostFocus);
					this.control.Click += new EventHandler(this.Event_Click);
					this.control.DoubleClick += new EventHandler(this.Event_DoubleClick);
					this.control.FontChanged += new EventHandler(this.Event_FontChanged);
  
					this.control.VisibleChanged += new EventHandler(this.Event_VisibleChanged);

					this.control.Disposed += new EventHandler( this.OnControlDisposed );
				}
			}
		}

		/// <summary>
		/// The control's Click can arrive before MouseUp while capture is still held. In that case
		/// the click is deferred to Event_MouseUp. Otherwise it goes to the last entered element
		/// unless the preceding mouse up suppressed it. The suppress flag is always cleared here.
		/// </summary>
		internal void Event_Click(object sender, System.EventArgs e)
		{
            this.clickDeferred = false;

			if ( this.control == null || ! this.control.Enabled )
            {
                this.suppressOnClick = false;

				return;
            }

			// If the mouse is captured, the click is processed in Event_MouseUp.
			//
			if ( this.MouseCaptured )
			{
				this.clickDeferred = true;
				return;
			}

			this.TerminateCaptureHelper();

			if ( this.elementLastEntered != null && !this.suppressOnClick )
				this.elementLastEntered.OnClick();

            this.suppressOnClick = false;
		}


		internal void Event_DoubleClick(object sender, System.EventArgs e)
		{
			if ( this.control == null || ! this.control.Enabled )
            {
				return;
            }

			// The element that got the mouse down takes the double click, told whether the button
			// is still down. Otherwise the element under the pointer gets it after enter state is
			// re-synced.
			if ( null != this.elementLastGotMouseDown )
			{
				this.elementLastGotMouseDown.OnDoubleClick( this.isMouseDown );
				return;
			}

			this.TerminateCaptureHelper();

			if ( this.elementLastEntered != null )
				this.elementLastEntered.OnDoubleClick( false );
		}

		private void Event_FontChanged(object sender, System.EventArgs e)
		{
			this.OnFontChanged();
		}

		private void Event_GotFocus(object sender, System.EventArgs e)
		{
			if ( this.elementLastGotFocus != null )
				this.elementLastGotFocus.Invalidate();
		}

		/// <summary>
		/// Handles key down events.
		/// </summary>
		/// <param name="sender">Source of the event.</param>
		/// <param name="e">Event arguments.</param>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ProcessKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// If the mouse is captured already, and the ESC key was pressed, then
			// we need to check whether to terminate the capture, with callback
			//
			if ( e.KeyCode == Keys.Escape && this.MouseCaptured )
			{
				// Escape aborts a strategy capture always, but aborts an element capture only if
				// that element allows it. Otherwise the key falls through to the key mappings.
				if ( null != this.strategyWithCapture || ( null != this.elementWithMouseCapture && this.elementWithMouseCapture.CancelCaptureOnEscape ) )
				{
					this.TerminateCapture( true );
					return;
				}
			}

			KeyActionMappingsBase mappings = this.KeyActionMappings;

			if ( null == mappings )
				return;

			SpecialKeys specialKeys = (SpecialKeys)0;

			if ( e.Shift )
				specialKeys |= SpecialKeys.Shift;

			if ( e.Control )
				specialKeys |= SpecialKeys.Ctrl;

			if ( e.Alt )
				specialKeys |= SpecialKeys.Alt;

			// Mappings are looked up by key, CurrentState and modifier flags. Every matching
			// action is tried, and the event is handled if any one reports success.
			Infragistics.Win.KeyActionMappingBase[] actionMappings = mappings.GetActionMappings( e.KeyCode, this.CurrentState, specialKeys );

			if ( null != actionMappings && actionMappings.Length > 0 )
			{
				for ( int i = 0; i < actionMappings.Length; i++ )
				{
					if ( this.PerformKeyAction( actionMappings[i].ActionCode, e.Shift, e.Control ) )
						e.Handled = true;
				}
			}
		}

		private void Event_LostFocus (object sender, System.EventArgs e)
		{
			if ( this.elementLastGotFocus != null )
				this.elementLastGotFocus.Invalidate();

			if ( this.MouseCaptured )
			{
				//Since the control lost the focus, abort the capture.
				this.TerminateCapture( true );
			}
		}

		private void Event_MouseEnter(object sender, System.EventArgs e)
		{
			this.mouseLeftControl = false;

			// Tick counts are recorded only until the hover interval has been measured once.
			if ( -1 == mouseHoverTimerInterval )
				this.lastMouseMessageTickCount = Environment.TickCount;

			this.mouseIsOverElement = false;

			if ( this.control == null || ! this.control.Enabled )
				return;

			this.CaptureMouseForElementCheck();

			if ( !this.MouseCaptured )
				this.TerminateCaptureHelper();
		}

		/// <summary>
		/// The first hover after tracking starts measures the system hover delay as the time since
		/// the last mouse message. For example, a last move at tick 1000 and hover at tick 1400
		/// gives 400 ms, which is then used for later elements. The absolute value guards against a
		/// TickCount wrap.
		/// </summary>
		private void Event_MouseHover(object sender, System.EventArgs e)
		{
			if ( -1 == mouseHoverTimerInterval && lastMouseMessageTickCount >= 0 )
			{
				int mouseHoverInterval  = Environment.TickCount - lastMouseMessageTickCount;
				
				if ( mouseHoverInterval < 0 )
					mouseHoverInterval = -mouseHoverInterval;

				this.mouseHoverTimerInterval = mouseHoverInterval;

			}

			this.mouseIsOverElement = true;

			if ( this.control == null || ! this.control.Enabled )
				return;

			this.CaptureMouseForElementCheck();

			if ( this.MouseCaptured )
				return;


			Point mouseLoc = this.control.PointToClient(Control.MousePosition);

			this.elementToolTipLast = null;
			this.mouseHoverCalled = false;

			this.ProcessMouseHover( this.ElementFromPoint(mouseLoc) );
		}

		private void Event_MouseLeave(object sender, System.EventArgs e)
		{
			this.mouseLeftControl = true;

			this.TerminateMouseHoverTimer();

			this.mouseIsOverElement = false;

			if ( this.control == null || ! this.control.Enabled )
				return;

			this.CaptureMouseForElementCheck();

			// forceLeave fires leaves without recording a new entered element, since the pointer
			// is outside the control.
			if ( ! this.MouseCaptured )
				this.TerminateCaptureHelper( true );
		}

		private void Event_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ( -1 == mouseHoverTimerInterval )
				lastMouseMessageTickCount = Environment.TickCount;

			if ( this.control == null || ! this.control.Enabled )
				return;

			this.CaptureMouseForElementCheck();

            if ( null != this.elementWithMouseCapture )
			{
				// A captured element that has been disposed loses capture with an abort, and the
				// move is routed by position.
				if ( this.elementWithMouseCapture.Disposed )
					this.TerminateCapture( true );
				else
				{
					this.elementWithMouseCapture.OnMouseMove( e );

					return;
				}
            }

			UIElement element = this.ElementFromPoint( new Point( e.X, e.Y ));
			
			// While a selection strategy holds capture, moves go to the strategy rather than to
			// the elements, so no enter or leave fires during a drag selection.
			if ( null != this.strategyWithCapture )
			{
				// Ignore small movements from the location where the mouse went down.
				//
				if ( ! this.LocationOnMouseDown.IsEmpty )
				{
					int xdiff = this.LocationOnMouseDown.X - e.X;
					int ydiff = this.LocationOnMouseDown.Y - e.Y;

					xdiff = xdiff > 0 ? xdiff : xdiff * -1;
					ydiff = ydiff > 0 ? ydiff : ydiff * -1;

					if ( xdiff < ControlUIElementBase.MOVE_THRESHOLD && ydiff < ControlUIElementBase.MOVE_THRESHOLD )
						return;
				}

				MouseMessageInfo info = new MouseMessageInfo( e.Button, MouseMessageType.Move, e.X, e.Y );

				ISelectableItem index = null != element 
					? element.SelectableItem
					: null;

				this.strategyWithCapture.OnMouseMessage( index, ref info );
			}
			else
			{
				this.OnElementEnteredOrLeft(element);

				if ( element != null )
				{
					element.OnMouseMove( e );

					this.ApproximateElementOnMouseHover( element );
				}
			}
		}

		/// <summary>
		/// Capture is released before OnMouseUp or the strategy callback runs, so handlers see no
		/// capture. The down point is reset so the next strategy capture starts without a
		/// threshold.
		/// </summary>
		private void Event_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			UIElement element = null;

			this.LocationOnMouseDown.X = 0;
			this.LocationOnMouseDown.Y = 0;

			if ( this.elementWithMouseCapture != null )
			{
				element = this.elementWithMouseCapture;

				this.TerminateCapture( false );

				// OnMouseUp returns whether to suppress the click processing.
				//
				this.suppressOnClick = element.OnMouseUp( e );
			}
			else if ( this.strategyWithCapture != null )
			{
				// The strategy is kept locally because TerminateCapture clears the field. Strategy
				// mouse ups never reach deferred click handling.
				ISelectionStrategy tempStrategy	= this.strategyWithCapture;
			
				this.TerminateCapture(false);
				
				MouseMessageInfo info = new MouseMessageInfo( e.Button, MouseMessageType.Up, e.X, e.Y );

				ISelectableItem index = null;

				element = this.ElementFromPoint( new Point(e.X,e.Y) );
				if ( null != element )
					index = element.SelectableItem;

				tempStrategy.OnMouseMessage( index, ref info );

				return;
			}
			else
			{
				this.TerminateCaptureHelper( );
				
				element	= this.elementLastEntered;

                if ( null != element )
					this.suppressOnClick = element.OnMouseUp( e );
			}

            // A click that arrived while the mouse was captured is processed here.
            //
            if ( this.clickDeferred && null != element )
            {
                this.clickDeferred = false;

                if ( this.suppressOnClick )
                {
                    this.suppressOnClick = false;
                    return;
                }

                element.OnClick();
            }
		}

		private void Event_Resize( object sender, System.EventArgs e )
		{
			// Resizes before the handle exists are skipped. Draw syncs the rectangle later.
			if ( this.control.Created == false )
				return;

			this.Rect = this.control.ClientRectangle;
			this.Invalidate();
		}


		private void Event_VisibleChanged(object sender, System.EventArgs e)
		{
			this.TerminateCaptureHelper();
		}

		/// <summary>
		/// Restarts only a running timer, so after hover fires, later moves over the same target do
		/// not re-arm it.
		/// </summary>
		private void RestartMouseHoverTimer()
		{
			if ( this.mouseHoverTimer != null && this.mouseHoverTimer.Enabled )
				this.SetupMouseHoverTimer();
		}

		/// <summary>
		/// The timer is created lazily and reused. The interval is the measured system hover delay
		/// when known, otherwise 2000 ms. Stop followed by Start resets the countdown.
		/// </summary>
		private void SetupMouseHoverTimer()
		{
			if ( this.mouseHoverTimer == null )
			{
				this.mouseHoverTimer = new System.Windows.Forms.Timer();
				
				this.mouseHoverTimer.Enabled = false;
				this.mouseHoverTimer.Tick += new EventHandler( this.MouseHoverTimerTick );
			}

			if ( this.mouseHoverTimerInterval > 0 )
			{
				this.mouseHoverTimer.Interval = this.mouseHoverTimerInterval;
			}
			else
			{
				this.mouseHoverTimer.Interval = 2000;
			}

			this.mouseHoverTimer.Stop();
			this.mouseHoverTimer.Start();
		}

		private void TerminateMouseHoverTimer()
		{
			if (this.mouseHoverTimer != null) 
				this.mouseHoverTimer.Stop();
		}

		private void TerminateCaptureHelper()
		{
			this.TerminateCaptureHelper( false );
		}

		private void TerminateCaptureHelper( bool forceLeave )
		{
			// The enter target comes from the last entered element's subtree when the pointer is
			// still inside it. A hidden control enters nothing, which fires leaves up to the root.
			if ( this.control != null && !this.control.IsDisposed )
			{
				Point mousePosition = this.control.PointToClient( Control.MousePosition );

				UIElement element;

				if ( !this.control.Visible )
					element = null;
				else if ( this.elementLastEntered != null && this.elementLastEntered.PointInElement( mousePosition ) )
					element = this.elementLastEntered.ElementFromPoint( mousePosition );
				else
					element = this.ElementFromPoint( mousePosition );

				this.OnElementEnteredOrLeft( element, forceLeave );
			}
		}

		/// <summary>
		/// Clears the static holder, the captured element and the capturing strategy, then releases
		/// the control's capture. The holder is notified only when notifyAborted is true, because a
		/// normal mouse up ends capture without an abort. The fields are cleared before the
		/// callbacks so a callback that reads MouseCaptured sees false. Enter and leave state is
		/// re-synced at the end.
		/// </summary>
		private void TerminateCapture( bool notifyAborted )
		{
			if ( this == controlElementWithMouseCapture )
				controlElementWithMouseCapture = null;

			if ( this.elementWithMouseCapture != null )
			{
				UIElement element = this.elementWithMouseCapture;

				this.elementWithMouseCapture = null;
				this.cursorElementMouseCaptured = null;

				// Capture is released only if still held, so a capture the control already lost is
				// left alone.
				if ( this.control != null && this.control.Capture )
					this.control.Capture = false;

				if ( notifyAborted )
					element.OnCaptureAborted();
			}

			if ( this.strategyWithCapture != null )
			{
				ISelectionStrategy strategy = this.strategyWithCapture;

				this.strategyWithCapture = null;
				this.cursorElementMouseCaptured = null;

				if ( this.control != null && this.control.Capture )
					this.control.Capture = false;

				if ( notifyAborted )
					strategy.OnCancelMode();
			}

			// After capture ends, the element under the pointer may differ from the last one
			// entered, so enter and leave are replayed.
			this.TerminateCaptureHelper();
		}


		/// <summary>
		/// Verifies that the recorded capture still matches the real control capture. If another
		/// control element holds the static capture, it is checked first, and an exception there
		/// drops that holder. If this element believes it has capture but the control no longer
		/// does, the capture is ended with an abort notification, so stale capture state never
		/// outlives the native capture.
		/// </summary>
		private void CaptureMouseForElementCheck()
		{
			// If another control element holds the capture, let it verify its capture first.
			//
			if ( controlElementWithMouseCapture != null && controlElementWithMouseCapture != this )
            {
				try
				{
					controlElementWithMouseCapture.CaptureMouseForElementCheck();
				}
				catch (System.Exception)
				{
					controlElementWithMouseCapture = null;
				}
            }

			if ( this.MouseCaptured )
			{
				if ( this.control == null || ! this.control.Capture )
				{
					this.TerminateCapture( true );
				}
			}
		}

		#endregion // End Private Methods

		#region Event handling



		/// <summary>
		/// Capture and timer are torn down and handlers removed when the control dies. Errors from
		/// capture cleanup are swallowed so unhooking still runs.
		/// </summary>
		private void OnControlDisposed( object sender, EventArgs e )
		{
			try
			{
				this.TerminateCapture( );
			}
			catch { }

			this.TerminateMouseHoverTimer();

			if ( this.hookedEventHandlers )
			{
				if ( this.control != null )
				{
					this.hookedEventHandlers = false;

					this.control.MouseDown -= new MouseEventHandler( this.Event_MouseDown );
					this.control.MouseMove -= new MouseEventHandler( this.Event_MouseMove );
					this.control.MouseUp -= new MouseEventHandler( this.Event_MouseUp );

					this.control.MouseHover -= new EventHandler( this.Event_MouseHover );
					this.control.MouseEnter -= new EventHandler( this.Event_MouseEnter );
					this.control.MouseLeave -= new EventHandler( this.Event_MouseLeave );
					this.control.Resize -= new EventHandler( this.Event_Resize );
					this.control.GotFocus -= new EventHandler( this.Event_GotFocus );
					this.control.LostFocus -= new EventHandler( this.Event_LostFocus );
					this.control.Click -= new EventHandler( this.Event_Click );
					this.control.DoubleClick  -= new EventHandler( this.Event_DoubleClick );
					this.control.FontChanged -= new EventHandler(this.Event_FontChanged);
					
					this.control.VisibleChanged -= new EventHandler(this.Event_VisibleChanged);

					this.control.Disposed -= new EventHandler( this.OnControlDisposed );
				}
			}
		}


		#endregion Event handling
	
	}
}
