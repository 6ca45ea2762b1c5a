using System;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Base class for elements that are embedded in other objects such as cells. 
	/// </summary>
	public abstract class EmbeddableUIElementBase : UIElement
	{
		#region Private Data Members

		/// <summary>
		/// These fields are set only through Initialize, which allows a cached element to be
		/// rebound to another owner or context.
		/// </summary>
		private EmbeddableEditorOwnerBase owner;
		private EmbeddableEditorBase editor;
		private object ownerContext;
		private bool includeEditElements;
		private bool reserveSpaceForEditElements;
		private bool drawOuterBorders;
		private bool isToolTip;
		/// <summary>
		/// Events are kept in explicit fields, so the Raise methods can test for listeners.
		/// </summary>
		private EmbeddableMouseDownEventHandler mouseDownEvent = null;
		private EmbeddableMouseEventHandler mouseUpEventHandler = null;
		private EmbeddableClickEventHandler doubleClickEvent = null;
		/// <summary>
		/// Tracks only whether the mouse is over the element; IsHotTracking also requires the owner
		/// to allow hot tracking.
		/// </summary>
		private bool isHotTracking = false;

		#endregion // Private Data Members

		#region Constructor
		/// <summary>
		/// Initializes a new instance of an <see cref="EmbeddableUIElementBase"/> derived object.
		/// </summary>
		/// <param name="parentElement">An <see cref="Infragistics.Win.UIElement"/> that is the parent of this element.</param>
		/// <param name="owner">An <see cref="Infragistics.Win.EmbeddableEditorOwnerBase"/> that is the owner of this element.</param>
		/// <param name="editor">An <see cref="Infragistics.Win.EmbeddableEditorBase"/> whose value is being represented by this element.</param>
		/// <param name="ownerContext">An object that represents the context that this element is being used for if the owner can be used for multiple contexts such as different cells in a grid.</param>
		/// <param name="includeEditElements">True, to include any elements needed to edit the value.</param>
		/// <param name="reserveSpaceForEditElements">True to reserve space in the element for edit mode elements such as drop down or spin buttons.</param>
		/// <param name="drawOuterBorders">Whether to draw the outer borders.</param>
		/// <param name="isToolTip">True if the element is being used for a tooltip.</param>
		public EmbeddableUIElementBase(UIElement parentElement,
										EmbeddableEditorOwnerBase owner, 
										EmbeddableEditorBase editor,
										object ownerContext,
										bool includeEditElements,
										bool reserveSpaceForEditElements,
										bool drawOuterBorders,
										bool isToolTip)
		: base(parentElement)
		{
			// The constructor shares Initialize with element reuse, so a new element and a reused
			// one end up in the same state.
			this.Initialize( owner, 
							editor, 
							ownerContext, 
							includeEditElements, 
							reserveSpaceForEditElements, 
							drawOuterBorders, 
							isToolTip);

		}
		#endregion
		#region OnMouseDown
		/// <summary>
		/// Raises the MouseDown event of this element.
		/// </summary>
		/// <param name="e">Event arguments for the event</param>
		/// <param name="adjustableArea">If true, the mouse location for hit detection is adjusted to include the grabbable area around the element.</param>
		/// <param name="captureMouseForElement">An output parameter used to capture the mouse for an element.</param>
		/// <returns>True if the event was eaten by processing.</returns>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// A listener that eats the press stops the base mouse handling.
			if (this.RaiseMouseDownEvent( this, e, false ))
				return true;


			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}

		/// <summary>
		/// Raises the MouseUp event of this element.
		/// </summary>
		/// <param name="e">Event arguments for the event</param>
		/// <returns>True if the event shouldn't be sent to other elements</returns>
		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			// Mouse up listeners cannot eat the message; the base always runs.
			this.RaiseMouseUpEvent( this, e, false );

			return base.OnMouseUp (e);
		}

		/// <summary>
		/// Called when the mouse is double clicked within the elements rect and adjustable area (if specified).
		/// </summary>
		/// <param name="adjustableArea">If true, the mouse location for hit detection is adjusted to include the grabbable area around the element.</param>
		protected internal override void OnDoubleClick(bool adjustableArea)
		{
			// The base is not called, so only the embeddable DoubleClick listeners see a double
			// click.
			this.RaiseDoubleClickEvent( this, false );
		}
		#endregion // OnMouseDown

		#region OnMouseEnter
		/// <summary>
		/// Called when the mouse enters the elements rect and adjustable area (if specified).
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			// Set before the base call, so appearance resolved during the base's handling already
			// sees the hover.
			this.isHotTracking = true;
			base.OnMouseEnter ();
		}
		#endregion // OnMouseEnter

		#region OnMouseLeave
		/// <summary>
		/// Called when the mouse leaves the elements rect and adjustable area (if specified).
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			// Cleared before the base call, for the same reason as in OnMouseEnter.
			this.isHotTracking = false;
			base.OnMouseLeave ();
		}
		#endregion // OnMouseLeave

		#region Initialize

		/// <summary>
		/// Initializes the element.
		/// </summary>
		/// <param name="owner">An <see cref="Infragistics.Win.EmbeddableEditorOwnerBase"/> that is the owner of this element.</param>
		/// <param name="editor">An <see cref="Infragistics.Win.EmbeddableEditorBase"/> whose value is being represented by this element.</param>
		/// <param name="ownerContext">An object that represents the context that this element is being used for if the owner can be used for multiple contexts such as different cells in a grid.</param>
		/// <param name="includeEditElements">True, to include any elements needed to edit the value.</param>
		/// <param name="reserveSpaceForEditElements">True to reserve space in the element for edit mode elements such as drop down or spin buttons.</param>
		/// <param name="drawOuterBorders">Whether to draw the outer borders.</param>
		/// <param name="isToolTip">True if the element is being used for a tooltip.</param>
		public void Initialize(	EmbeddableEditorOwnerBase owner,
										EmbeddableEditorBase editor,
										object ownerContext,
										bool includeEditElements,
										bool reserveSpaceForEditElements,
										bool drawOuterBorders,
										bool isToolTip )
		{
			// The mouse handlers and hot-tracking flag are left untouched, so listeners survive a
			// reinitialize.
			this.owner = owner;
			this.editor = editor;
			this.ownerContext = ownerContext;
			this.includeEditElements = includeEditElements;
			this.reserveSpaceForEditElements = reserveSpaceForEditElements;
			this.drawOuterBorders = drawOuterBorders;
			this.isToolTip = isToolTip;
		}
		#endregion // Initialize

		#region RaiseMouseDownEvent
		/// <summary>
		/// Generates the MouseDown event for the embeddable element if listeners are hooked up to it.
		/// </summary>
		/// <param name="sender">Object sending the event, <b>EmbeddableUIElementBase</b> or <b>ButtonEmbeddableUIElement</b></param>
		/// <param name="mouseArgs">Standard mouse arguments</param>
		/// <param name="isButton">Indicates if the sender is an embedded button</param>
		/// <returns><b>true</b> if we ate the message. Otherwise, <b>false</b>.</returns>
		public bool RaiseMouseDownEvent( 
			UIElement sender,
			MouseEventArgs mouseArgs,
			bool isButton )	
		{
			if (null != this.mouseDownEvent)
			{
				// The last argument starts EatMessage as false; any listener may set it.
				EmbeddableMouseDownEventArgs e = new EmbeddableMouseDownEventArgs( this, isButton, mouseArgs, false );
				this.mouseDownEvent( sender, e );

				// With several listeners, whatever the last one leaves in EatMessage wins.
				return e.EatMessage;
			}

			return false;
		}
		#endregion // RaiseMouseDownEvent

		#region RaiseMouseUpEvent
		/// <summary>
		/// Generates the MouseUp event for the embeddable element if listeners are hooked up to it.
		/// </summary>
		public void RaiseMouseUpEvent( 
			UIElement sender,
			MouseEventArgs mouseArgs,
			bool isButton )
		{
			if (null != this.mouseUpEventHandler)
			{
				EmbeddableMouseEventArgs e = new EmbeddableMouseEventArgs( this, isButton, mouseArgs );
				this.mouseUpEventHandler( sender, e );
			}
		}
		#endregion // RaiseMouseUpEvent

		#region RaiseDoubleClickEvent

		/// <summary>
		/// Generates the DoubleClick event for the embeddable element if listeners are hooked up to it.
		/// </summary>
		public void RaiseDoubleClickEvent( 
			UIElement sender,
			bool isButton )
		{
			if (null != this.doubleClickEvent)
			{
				EmbeddableClickEventArgs e = new EmbeddableClickEventArgs( this, isButton );
				this.doubleClickEvent( sender, e );
			}
		}
		#endregion // RaiseDoubleClickEvent

		#region Owner
		/// <summary>
		/// Returns the owner passed into the constructor.
		/// </summary>
		public EmbeddableEditorOwnerBase Owner
		{
			get { return this.owner; }
		}
		#endregion // Owner

		#region Editor
		/// <summary>
		/// Returns the editor passed into the constructor.
		/// </summary>
		public EmbeddableEditorBase Editor
		{
			get { return this.editor; }
		}
		#endregion // Editor

		#region OwnerContext
		/// <summary>
		/// Returns the owner context passed into the constructor.
		/// </summary>
		public object OwnerContext
		{
			get { return this.ownerContext; }
		}
		#endregion // OwnerContext

		#region IncludeEditElements
		/// <summary>
		/// Returns the include edit elements flag passed into the constructor.
		/// </summary>
		public bool IncludeEditElements
		{
			get { return this.includeEditElements; }
		}
		#endregion // IncludeEditElements

		#region ReserveSpaceForEditElements
		/// <summary>
		/// Returns the reserve space for edit elements flag passed into the constructor.
		/// </summary>
		public bool ReserveSpaceForEditElements
		{
			get { return this.reserveSpaceForEditElements; }
		}
		#endregion // ReserveSpaceForEditElements

		#region DrawOuterBorders
		/// <summary>
		/// Returns the draw outer borders flag passed into the constructor.
		/// </summary>
		public bool DrawOuterBorders
		{
			get { return this.drawOuterBorders; }
		}
		#endregion // DrawOuterBorders

		#region IsToolTip
		/// <summary>
		/// Returns the is tooltip flag passed into the constructor.
		/// </summary>
		public bool IsToolTip
		{
			get { return this.isToolTip; }
		}
		#endregion // IsToolTip

		#region IsHotTracking
		/// <summary>
		/// Returns the true if hot tracking is enabled and the mouse is over this element;
		/// </summary>
		public bool IsHotTracking
		{
			get	
			{
				// The owner is called without a null check, so this requires an owner to be set.
				return this.Owner.IsHotTrackingEnabled( this.OwnerContext ) && 
					this.isHotTracking;
			}
		}
		#endregion // IsHotTracking

		#region IsDataFullyVisible
		/// <summary>
		/// If true all portions of the element are fully visible.
		/// </summary>
		public virtual bool IsDataFullyVisible
		{
			get { return true; }
		}
		#endregion // IsDataFullyVisible

		#region MouseDown Event
		/// <summary>
		/// Called when the mouse button has been depressed.
		/// </summary>
		public event EmbeddableMouseDownEventHandler MouseDown
		{
			add
			{
				// The null branch only assigns the first handler; combining would give the same
				// result.
				if ( null == this.mouseDownEvent )
					this.mouseDownEvent = value;
				else
					this.mouseDownEvent += value;
			}
			remove
			{
				// Removing a handler that was never added does nothing.
				if (null != this.mouseDownEvent)
					this.mouseDownEvent -= value;
			}
		}
		#endregion // MouseDown

		#region MouseUp Event
		/// <summary>
		/// Called when the mouse button has been released.
		/// </summary>
		public event EmbeddableMouseEventHandler MouseUp
		{
			add
			{
				if ( null == this.mouseUpEventHandler )
					this.mouseUpEventHandler = value;
				else
					this.mouseUpEventHandler += value;
			}
			remove
			{
				if (null != this.mouseUpEventHandler)
					this.mouseUpEventHandler -= value;
			}
		}
		#endregion // MouseUp

		#region DoubleClick Event
		/// <summary>
		/// Called when the mouse has been double clicked.
		/// </summary>
		public event EmbeddableClickEventHandler DoubleClick
		{
			add
			{
				if ( null == this.doubleClickEvent )
					this.doubleClickEvent = value;
				else
					this.doubleClickEvent += value;
			}
			remove
			{
				if (null != this.doubleClickEvent)
					this.doubleClickEvent -= value;
			}
		}
		#endregion // DoubleClick
	}
}
