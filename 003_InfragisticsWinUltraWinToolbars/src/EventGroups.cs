using System;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Enum used to specify the EventGroup to hook up.
	/// </summary>
	public enum EventGroups
	{
		/// <summary>Specifies all events within the group.</summary>
		AllEvents,
		/// <summary>Specifies "Before" events within the group.</summary>
		BeforeEvents,
		/// <summary>Specifies "After" events within the group.</summary>
		AfterEvents
	}
}
