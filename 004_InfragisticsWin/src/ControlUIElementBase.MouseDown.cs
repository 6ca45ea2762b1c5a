using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public abstract partial class ControlUIElementBase
	{
		/// <summary>
		/// Routes a mouse down of the control: the derived element sees it first through
		/// OnPreMouseDown; then the selection strategy of the item under the mouse may take the
		/// capture; otherwise the element under the mouse (or the adjustable element beside it)
		/// gets OnMouseDown, and the element it names takes the mouse capture.
		/// </summary>
		private void Event_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			if ( this.control == null || !this.control.Enabled )
				return;

			this.CaptureMouseForElementCheck();

			this.isMouseDown = true;
			this.LocationOnMouseDown = new Point( e.X, e.Y );

			MouseMessageInfo msgInfo = new MouseMessageInfo( e.Button, MouseMessageType.Down, e.X, e.Y );

			if ( this.OnPreMouseDown( ref msgInfo ) )
				return;

			Point point = new Point( e.X, e.Y );

			// The boundary area beside an adjustable element takes the press before the element
			// under the mouse.
			UIElement element = this.AdjustableElementFromPoint( point );
			bool adjustableArea = null != element;

			if ( !adjustableArea )
				element = this.ElementFromPoint( point );

			this.OnElementEnteredOrLeft( element );

			this.elementLastGotMouseDown = element;

			if ( null == element )
				return;

			ISelectableItem item = element.SelectableItem;
			ISelectionManager selectionManager = this.ultraControl.SelectionManager;

			if ( !adjustableArea && null != item && null != selectionManager )
			{
				ISelectionStrategy strategy = selectionManager.GetSelectionStrategy( item );

				if ( null != strategy && strategy.OnMouseMessage( item, ref msgInfo ) )
				{
					this.TerminateCapture();

					this.strategyWithCapture = strategy;
					controlElementWithMouseCapture = this;
					this.cursorElementMouseCaptured = element.Cursor;
					return;
				}
			}

			UIElement captureElement = null;

			element.OnMouseDown( e, adjustableArea, ref captureElement );

			if ( null != captureElement && !captureElement.Disposed && captureElement.ControlElement == this )
				this.CaptureMouseForElement( captureElement );
		}
	}
}
