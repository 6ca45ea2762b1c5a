namespace Infragistics.Win.UltraWinScrollBar
{
	#region Using directives

	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Win = Infragistics.Win;
	using Infragistics.Shared;
	using Infragistics.Win.UltraWinScrollBar;

	#endregion Usering directives

    # region UltraScrollBarEventGroups Enumeration

    /// <summary>
    ///  Enumeration of the EventGroups that exist for the UltraScrollBar as of this version.
    /// </summary>
    public enum UltraScrollBarEventGroups
    {
        /// <summary>
        /// AllEvents.
        /// </summary>
        AllEvents,

        /// <summary>
        /// BeforeEvents.
        /// </summary>
        BeforeEvents,

        /// <summary>
        /// AfterEvents. 
        /// </summary>
        AfterEvents
    }

    #endregion UltraScrollBarEventGroups Enumeration

    #region UltraScrollBarEventManager
	/// <summary>
	/// Event manager for for this Infragistics Windows Control
	/// </summary>
    public class UltraScrollBarEventManager : Infragistics.Shared.EventManagerBase
	{
		#region Member Variables

		private UltraScrollBar owner = null;

		#endregion


		#region Constructor

		/// <summary>
		/// Standard contstructor.
		/// </summary>
		/// <param name="owningControl">Reference to the control that owns this event manager.</param>
		public UltraScrollBarEventManager(UltraScrollBar owningControl)
			: base(Enum.GetValues(typeof(UltraScrollBarEventIds)).Length)
		{

            // An owner is required; the typed UltraScrollBar property returns it unchecked.
            if (null == owningControl)
				throw new ArgumentNullException();

            this.owner = owningControl;

		}

		#endregion Constructor		

		#region Public Properties/Methods


		#region UltraScrollBar

		/// <summary>
		/// Reference to the control that owns this event manager.
		/// </summary>
		[Browsable(false)]
        public UltraScrollBar UltraScrollBar { get { return this.owner; } }

		#endregion UltraScrollBar

		#region InProgress

		/// <summary>
		/// Returns true/false indicating whether a particular event was fired and is still in the process of firing.
		/// </summary>
		/// <param name="eventid">An UltraScrollBarEventIds value indicating the event to check.</param>
		/// <returns>true if event is in progress</returns>
        public bool InProgress(UltraScrollBarEventIds eventid)
		{
			return base.InProgress((int)eventid);
		}

		#endregion InProgress

		#region IsEnabled/SetEnabled


		/// <summary>
		/// Returns true/false indicating whether a particular event is turned on or off.
		/// </summary>
		/// <param name="eventid">An UltraScrollBarEventIds value indicating the event to check.</param>
		/// <returns>true if event is enabled</returns>
        public bool IsEnabled(UltraScrollBarEventIds eventid)
		{
			return base.IsEnabled((int)eventid);
		}

		/// <summary>
		/// Turns a particular event on or off.
		/// </summary>
		/// <param name="eventid">An UltraScrollBarEventIds value indicating the event.</param>
		/// <param name="enabled">true to turn event on, false to turn it off.</param>
        public void SetEnabled(UltraScrollBarEventIds eventid, bool enabled)
		{
			base.SetEnabled((int)eventid, enabled);
		}
        /// <summary>
        /// Returns true/false indicating whether a group of events are turned on or off. This method
        /// can be used to see if a logical group of events are on or off.
        /// </summary>
        /// <param name="group">An UltraScrollBarEventGroups value indicating the group to check.</param>
        /// <returns>true if all events in the group are turned on</returns>
        public bool IsEnabled(UltraScrollBarEventGroups group)
        {
            switch (group)
            {
                case UltraScrollBarEventGroups.AllEvents:
                    // AllEvents uses the base class's global switch, not a per-index check.
                    return this.AllEventsEnabled;

                case UltraScrollBarEventGroups.BeforeEvents:
                    return IsEnabled(this.BeforeEventIndexes);

                case UltraScrollBarEventGroups.AfterEvents:
                    return IsEnabled(this.AfterEventIndexes);

            }

            // Values outside the enum report disabled.
            return false;
        }

        /// <summary>
        /// Turns a group of events on or off. This method can be used to quickly turn a logical group of events on or off.
        /// </summary>
        /// <param name="group">An UltraScrollBarEventGroups value indicating the group of events.</param>
        /// <param name="enabled">true to turn all of the events in the group on, false to turn them off.</param>
        public void SetEnabled(UltraScrollBarEventGroups group, bool enabled)
        {
            // Values outside the enum are ignored, so nothing changes.
            switch (group)
            {
                case UltraScrollBarEventGroups.AllEvents:
                    this.AllEventsEnabled = enabled;
                    break;
                case UltraScrollBarEventGroups.BeforeEvents:
                    SetEnabled(this.BeforeEventIndexes, enabled);
                    break;

                case UltraScrollBarEventGroups.AfterEvents:
                    SetEnabled(this.AfterEventIndexes, enabled);
                    break;
            }
        }

		#endregion IsEnabled/SetEnabled

		#endregion Public Properties/Methods

		#region Protected Properties/Methods

		#region AfterEventIndexes

		/// <summary>
		/// Indexes of all 'After' events in the _events array.
		/// </summary>
		/// <returns>Returns an integer array of all 'After' event indexes.</returns>
		protected int[] AfterEventIndexes
		{
			get
			{
				if (null == afterIndexes)
				{
                    // Created lazily and shared by all instances because the field is static; it
                    // lists ids, not per-control state.
                    afterIndexes = new int[]
                    { 
                        (int)UltraScrollBarEventIds.ValueChanged
					 };
               }

				return afterIndexes;
			}
		}

		#endregion // AfterEventIndexes

		#region BeforeEventIndexes

		/// <summary>
		/// Indexes of all 'Before' events in the _events array.
		/// </summary>
		/// <returns>Returns an integer array of all 'Before' event indexes.</returns>
		protected int[] BeforeEventIndexes
		{
			get
			{
				if (null == beforeIndexes)
				{
					// Only Scroll, raised before the value is set, is in the Before group.
					beforeIndexes = new int[] {(int)UltraScrollBarEventIds.Scroll
						                     };
				}

				return beforeIndexes;
			}
		}

		#endregion // BeforeEventIndexes

		#endregion Protected Properties/Methods

		#region Internal Properties/Methods

		#region IncrementInProgress

		/// <summary>
		/// Each increment must be paired with a DecrementInProgress, or InProgress keeps reporting
		/// true.
		/// </summary>
		internal void IncrementInProgress(UltraScrollBarEventIds id)
		{
			base.IncrementInProgress((int)id);
		}

		#endregion IncrementInProgress

		#region DecrementInProgress

		internal void DecrementInProgress(UltraScrollBarEventIds id)
		{
			base.DecrementInProgress((int)id);
		}

		#endregion DecrementInProgress

		#endregion Internal Properties/Methods


        #region CanFireEvent

        /// <summary>
        /// Returns true/false indicating whether a particular event is turned on or off.
        /// </summary>
        /// <param name="eventid">An UltraScrollBarEventIds value indicating the event to check.</param>
        /// <returns>true if event is enabled</returns>
        public bool CanFireEvent(UltraScrollBarEventIds eventid)
        {
            // Identical to IsEnabled(eventid); in-progress state is not checked.
            return this.IsEnabled(eventid);
        }

        #endregion CanFireEvent

		#region Private members

		private static int[] beforeIndexes = null;
		private static int[] afterIndexes = null;

		#endregion
	}

	#endregion UltraScrollBarEventManager
}
