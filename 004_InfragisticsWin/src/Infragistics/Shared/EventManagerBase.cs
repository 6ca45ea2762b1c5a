using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base class of the event managers of the controls: each event, by its index, can be
	/// turned off, and a count tells whether it is being raised at the moment.
	/// </summary>
	public abstract class EventManagerBase
	{
		private bool[] disabled;
		private int[] inProgress;
		private bool allEventsEnabled = true;

		/// <summary>
		/// Initializes a new instance for the given number of events.
		/// </summary>
		/// <param name="eventCount">The number of events the manager handles.</param>
		protected EventManagerBase( int eventCount )
		{
			this.disabled = new bool[ eventCount ];
			this.inProgress = new int[ eventCount ];
		}

		/// <summary>
		/// Gets or sets whether events are raised at all. While false, <see cref="IsEnabled(int)"/>
		/// returns false for every event.
		/// </summary>
		public bool AllEventsEnabled
		{
			get { return this.allEventsEnabled; }
			set { this.allEventsEnabled = value; }
		}

		/// <summary>
		/// Returns true when the event is turned on and events are enabled at all.
		/// </summary>
		/// <param name="eventIndex">The index of the event.</param>
		protected bool IsEnabled( int eventIndex )
		{
			return this.allEventsEnabled && !this.disabled[ eventIndex ];
		}

		/// <summary>
		/// Returns true when every event of the group is enabled.
		/// </summary>
		/// <param name="eventIndexes">The indexes of the events of the group.</param>
		protected bool IsEnabled( int[] eventIndexes )
		{
			foreach ( int eventIndex in eventIndexes )
			{
				if ( !this.IsEnabled( eventIndex ) )
					return false;
			}

			return true;
		}

		/// <summary>
		/// Turns the event on or off.
		/// </summary>
		/// <param name="eventIndex">The index of the event.</param>
		/// <param name="enabled">True to turn the event on.</param>
		protected void SetEnabled( int eventIndex, bool enabled )
		{
			this.disabled[ eventIndex ] = !enabled;
		}

		/// <summary>
		/// Turns every event of the group on or off.
		/// </summary>
		/// <param name="eventIndexes">The indexes of the events of the group.</param>
		/// <param name="enabled">True to turn the events on.</param>
		protected void SetEnabled( int[] eventIndexes, bool enabled )
		{
			foreach ( int eventIndex in eventIndexes )
				this.SetEnabled( eventIndex, enabled );
		}

		/// <summary>
		/// Returns true while the event is being raised.
		/// </summary>
		/// <param name="eventIndex">The index of the event.</param>
		protected bool InProgress( int eventIndex )
		{
			return this.inProgress[ eventIndex ] > 0;
		}

		/// <summary>
		/// Marks the start of raising the event.
		/// </summary>
		/// <param name="eventIndex">The index of the event.</param>
		protected void IncrementInProgress( int eventIndex )
		{
			this.inProgress[ eventIndex ]++;
		}

		/// <summary>
		/// Marks the end of raising the event.
		/// </summary>
		/// <param name="eventIndex">The index of the event.</param>
		protected void DecrementInProgress( int eventIndex )
		{
			if ( this.inProgress[ eventIndex ] > 0 )
				this.inProgress[ eventIndex ]--;
		}
	}
}
