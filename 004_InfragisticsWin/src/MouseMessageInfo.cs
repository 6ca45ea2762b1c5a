namespace Infragistics.Win
{
	/// <summary>
	/// Holds information about a mouse message.
	/// </summary>
	public struct MouseMessageInfo
	{
		/// <summary>
		/// An immutable snapshot of a mouse message, with coordinates in whatever space the sender
		/// used.
		/// </summary>
		private System.Windows.Forms.MouseButtons	buttons;
		private MouseMessageType					mouseMessageType;

		// x and y coordinates of the mouse.
		// 
		private int									x, y;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="buttons">The mouse buttons.</param>
		/// <param name="mouseMessageType">The mouse message type.</param>
		/// <param name="x">The x mouse coord.</param>
		/// <param name="y">The y mouse coord.</param>
		public MouseMessageInfo( System.Windows.Forms.MouseButtons buttons,
								 MouseMessageType mouseMessageType, 
								 int x, int y )
		{
			this.buttons = buttons;
			this.mouseMessageType = mouseMessageType;

			this.x = x;
			this.y = y;
		}


		/// <summary>
		/// Returns the mouse buttons.
		/// </summary>
		public System.Windows.Forms.MouseButtons Buttons
		{
			get { return this.buttons; }
		}
		

		/// <summary>
		/// Returns the mouse message type.
		/// </summary>
		public MouseMessageType MouseMessageType
		{
			get { return this.mouseMessageType; }
		}

		/// <summary>
		/// Returns the x mouse coord.
		/// </summary>
		public int X
		{
			get { return this.x; }
		}

		/// <summary>
		/// Returns the y mouse coord.
		/// </summary>
		public int Y
		{
			get { return this.y; }
		}
	}
}
