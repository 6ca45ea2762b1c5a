using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The manager's close-up manager: when the mouse moves to another item of a menu, the submenus opened from
	/// the menu are closed after the system's menu delay, unless the mouse went back into them meanwhile.
	/// </summary>
	internal partial class DelayTimerHolder
	{
		#region Methods

		/// <summary>
		/// Queues the closing of the popups opened from <paramref name="menuAgent"/>, except the submenu of its
		/// active item, and starts the delay.
		/// </summary>
		internal void CloseOtherPopupsIfNecessary( MenuAgentBase menuAgent )
		{
			System.Collections.ArrayList popups = this.toolbarsManager.PopupControls;
			int index = null != menuAgent.PopupControl ? popups.IndexOf( menuAgent.PopupControl ) : -1;

			if ( index < 0 || index == popups.Count - 1 )
				return;

			MenuItemBase activeItem = menuAgent.ActiveMenuItem;
			PopupToolBase activePopup = null != activeItem && null != activeItem.Tool ? activeItem.Tool.PopupTool : null;
			PopupControlBase child = popups[ index + 1 ] as PopupControlBase;

			// The open submenu of the active item stays open, and so do the menus opened from it.
			if ( null != activePopup && activePopup.IsMenuAgentCreated && null != child && child.MenuAgent == activePopup.MenuAgent )
				return;

			for ( int i = index + 1; i < popups.Count; i++ )
			{
				PopupControlBase popup = popups[ i ] as PopupControlBase;

				if ( null != popup && null != popup.MenuAgent )
					this.requests.Add( new DropDownRequest( popup.MenuAgent, popup.MenuAgent.OwningControlForDropDown, Point.Empty,
						Rectangle.Empty, DropDownPosition.PopupRightBottom, true, false, true ) );
			}

			this.DelayTimer.Interval = Math.Max( 1, SystemInformation.MenuShowDelay );
			this.DelayTimer.Enabled = true;
		}

		/// <summary>
		/// Runs the queued closings at once, e.g. when an item is pressed.
		/// </summary>
		internal void CloseTopMostPopup_Helper()
		{
			this.InvokeHandler( this, EventArgs.Empty );
		}

		/// <summary>
		/// Closes the popup of the agent, dropping its queued closing.
		/// </summary>
		internal void CloseUp( MenuAgentBase menuAgent )
		{
			this.RemoveRequests( menuAgent );

			menuAgent.ClosePopup( false );
		}

		/// <summary>
		/// Called when the mouse is back over an open menu: its queued closing is dropped.
		/// </summary>
		internal void DropDownOpened( MenuAgentBase menuAgent )
		{
			this.RemoveRequests( menuAgent );
		}

		/// <summary>
		/// Stops the delay and drops the queued closings.
		/// </summary>
		internal void StopTimer()
		{
			if ( null != this.delayTimer )
				this.delayTimer.Enabled = false;

			this.requests.Clear();
		}

		/// <summary>
		/// Releases the timer when the manager is disposed.
		/// </summary>
		internal void ReleaseCloseupManager()
		{
			this.StopTimer();

			if ( null != this.delayTimer )
			{
				this.delayTimer.Tick -= new EventHandler( this.InvokeHandler );
				this.delayTimer.Dispose();
				this.delayTimer = null;
			}
		}

		/// <summary>
		/// The end of the delay: each queued popup that the mouse is not over is closed.
		/// </summary>
		private void InvokeHandler( object sender, EventArgs e )
		{
			if ( null != this.delayTimer )
				this.delayTimer.Enabled = false;

			object[] pending = this.requests.ToArray();
			this.requests.Clear();

			foreach ( DropDownRequest request in pending )
			{
				this.dropDownRequest = request;

				MenuAgentBase agent = request.OwningAgent;
				Control popup = agent.PopupControl;

				if ( request.CloseIfAlreadyOpen && agent.IsOpen &&
					( null == popup || !popup.RectangleToScreen( popup.ClientRectangle ).Contains( Control.MousePosition ) ) )
					agent.ClosePopup( false );
			}

			this.dropDownRequest = null;
		}

		private void RemoveRequests( MenuAgentBase menuAgent )
		{
			for ( int i = this.requests.Count - 1; i >= 0; i-- )
			{
				if ( ((DropDownRequest)this.requests[ i ]).OwningAgent == menuAgent )
					this.requests.RemoveAt( i );
			}
		}

		#endregion // Methods
	}
}
