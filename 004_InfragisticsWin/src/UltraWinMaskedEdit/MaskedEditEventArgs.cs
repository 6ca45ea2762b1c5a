using System;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	#region NumberSignType

	/// <summary>
	/// Tells whether a <see cref="NumberSection"/> has a position for a sign.
	/// </summary>
	public enum NumberSignType
	{
		/// <summary>
		/// The number takes no sign.
		/// </summary>
		None = 0,

		/// <summary>
		/// The number has one more position, in front, where a plus or minus sign can be typed.
		/// </summary>
		Signed = 1,
	}

	#endregion // NumberSignType

	#region InvalidCharEventArgs

	/// <summary>
	/// Event arguments of the <see cref="EditorWithMask.InvalidChar"/> event, raised when a typed character does not
	/// fit the mask.
	/// </summary>
	public class InvalidCharEventArgs : EventArgs
	{
		private char ch;
		private DisplayCharBase displayChar;
		private bool beep = true;

		internal InvalidCharEventArgs( char ch, DisplayCharBase displayChar )
		{
			this.ch = ch;
			this.displayChar = displayChar;
		}

		/// <summary>
		/// Returns the character that was refused.
		/// </summary>
		public char Char
		{
			get { return this.ch; }
		}

		/// <summary>
		/// Returns the display character at which the character was typed, or null past the end.
		/// </summary>
		public DisplayCharBase DisplayChar
		{
			get { return this.displayChar; }
		}

		/// <summary>
		/// Returns or sets whether the editor beeps after the event.
		/// </summary>
		public bool Beep
		{
			get { return this.beep; }
			set { this.beep = value; }
		}
	}

	#endregion // InvalidCharEventArgs

	#region InvalidOperationEventArgs

	/// <summary>
	/// Event arguments of the <see cref="EditorWithMask.InvalidOperation"/> event, raised when an action such as a paste
	/// cannot be performed.
	/// </summary>
	public class InvalidOperationEventArgs : EventArgs
	{
		private string message;
		private bool beep = true;

		internal InvalidOperationEventArgs( string message )
		{
			this.message = message;
		}

		/// <summary>
		/// Returns the description of the operation that failed.
		/// </summary>
		public string Message
		{
			get { return this.message; }
		}

		/// <summary>
		/// Returns or sets whether the editor beeps after the event.
		/// </summary>
		public bool Beep
		{
			get { return this.beep; }
			set { this.beep = value; }
		}
	}

	#endregion // InvalidOperationEventArgs
}
