/*
 * Holds a WinForms timer for a toolbars manager. The timer is created disabled on the first read
 * of DelayTimer, and its Tick event is wired to InvokeHandler.
 */
using System;
using Infragistics.Win;

using System.Windows.Forms;


namespace Infragistics.Win.UltraWinToolbars
{
	internal partial class DelayTimerHolder
	{

		private UltraToolbarsManager toolbarsManager;

		internal DelayTimerHolder( UltraToolbarsManager manager)
		{
			this.toolbarsManager = manager;
		}

		private System.Windows.Forms.Timer DelayTimer
		{
			get
			{
				// The timer is created only once. Later reads return the same instance, so Tick is
				// subscribed a single time.
				if ( null == this.delayTimer )
				{
					this.delayTimer = new System.Windows.Forms.Timer();
					this.delayTimer.Enabled = false;
					this.delayTimer.Tick += new EventHandler(this.InvokeHandler);
				}

				return this.delayTimer;
			}
		}

		 
		private System.Windows.Forms.Timer delayTimer = null;
		private DropDownRequest dropDownRequest = null;
		private System.Collections.ArrayList requests = new System.Collections.ArrayList(3);


	}



}
