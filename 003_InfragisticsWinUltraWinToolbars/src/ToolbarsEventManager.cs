namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.ComponentModel;

	using Infragistics.Shared;

	#region ToolbarsEventManager

	/// <summary>
	/// Event manager of the <see cref="UltraToolbarsManager"/>: turns its events, or groups of them, on
	/// and off, and tells whether an event is being raised.
	/// </summary>
	public class ToolbarsEventManager : EventManagerBase
	{
		#region Member Variables

		private UltraToolbarsManager toolbarsManager = null;

		private static int[] beforeIndexes = null;
		private static int[] afterIndexes = null;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Creates the event manager of the specified toolbars manager.
		/// </summary>
		/// <param name="toolbarsManager">The manager that owns this event manager.</param>
		public ToolbarsEventManager( UltraToolbarsManager toolbarsManager )
			: base( (int)ToolbarEventIds.LastEventId + 1 )
		{
			if ( null == toolbarsManager )
				throw new ArgumentNullException( "toolbarsManager" );

			this.toolbarsManager = toolbarsManager;
		}

		#endregion Constructor

		#region Public Properties/Methods

		/// <summary>
		/// Returns the manager that owns this event manager.
		/// </summary>
		[Browsable( false )]
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
		}

		/// <summary>
		/// Returns true while the specified event is being raised.
		/// </summary>
		/// <param name="eventid">The event to check.</param>
		public bool InProgress( ToolbarEventIds eventid )
		{
			return base.InProgress( (int)eventid );
		}

		/// <summary>
		/// Returns true if the specified event is turned on.
		/// </summary>
		/// <param name="eventid">The event to check.</param>
		public bool IsEnabled( ToolbarEventIds eventid )
		{
			return base.IsEnabled( (int)eventid );
		}

		/// <summary>
		/// Turns the specified event on or off.
		/// </summary>
		/// <param name="eventid">The event.</param>
		/// <param name="enabled">True to turn the event on, false to turn it off.</param>
		public void SetEnabled( ToolbarEventIds eventid, bool enabled )
		{
			base.SetEnabled( (int)eventid, enabled );
		}

		/// <summary>
		/// Returns true if all the events of the group are turned on.
		/// </summary>
		/// <param name="group">The group to check.</param>
		public bool IsEnabled( EventGroups group )
		{
			switch ( group )
			{
				case EventGroups.AllEvents:
					return this.AllEventsEnabled;
				case EventGroups.BeforeEvents:
					return this.IsEnabled( BeforeEventIndexes );
				case EventGroups.AfterEvents:
					return this.IsEnabled( AfterEventIndexes );
			}

			return false;
		}

		/// <summary>
		/// Turns all the events of the group on or off.
		/// </summary>
		/// <param name="group">The group of events.</param>
		/// <param name="enabled">True to turn the events on, false to turn them off.</param>
		public void SetEnabled( EventGroups group, bool enabled )
		{
			switch ( group )
			{
				case EventGroups.AllEvents:
					this.AllEventsEnabled = enabled;
					break;
				case EventGroups.BeforeEvents:
					this.SetEnabled( BeforeEventIndexes, enabled );
					break;
				case EventGroups.AfterEvents:
					this.SetEnabled( AfterEventIndexes, enabled );
					break;
			}
		}

		#endregion Public Properties/Methods

		#region Protected Properties

		/// <summary>
		/// Indexes of the 'Before' events.
		/// </summary>
		protected static int[] BeforeEventIndexes
		{
			get
			{
				if ( null == beforeIndexes )
				{
					beforeIndexes = new int[]
					{
						(int)ToolbarEventIds.BeforeComponentReset,
						(int)ToolbarEventIds.BeforeDisplayCustomizeDialog,
						(int)ToolbarEventIds.BeforeDisplayMoreItemsDialog,
						(int)ToolbarEventIds.BeforeToolActivate,
						(int)ToolbarEventIds.BeforeToolbarListDropdown,
						(int)ToolbarEventIds.BeforeToolbarReset,
						(int)ToolbarEventIds.BeforeToolDropdown
					};
				}

				return beforeIndexes;
			}
		}

		/// <summary>
		/// Indexes of the 'After' events.
		/// </summary>
		protected static int[] AfterEventIndexes
		{
			get
			{
				if ( null == afterIndexes )
				{
					afterIndexes = new int[]
					{
						(int)ToolbarEventIds.AfterComponentReset,
						(int)ToolbarEventIds.AfterCustomizeDialogClosed,
						(int)ToolbarEventIds.AfterToolActivate,
						(int)ToolbarEventIds.AfterToolCloseup,
						(int)ToolbarEventIds.AfterToolDeactivate,
						(int)ToolbarEventIds.AfterToolbarReset,
						(int)ToolbarEventIds.AfterToolDropdown
					};
				}

				return afterIndexes;
			}
		}

		#endregion Protected Properties

		#region Internal Methods

		/// <summary>
		/// Marks the event as being raised; each call is paired with <see cref="DecrementInProgress"/>.
		/// </summary>
		internal void IncrementInProgress( ToolbarEventIds eventid )
		{
			base.IncrementInProgress( (int)eventid );
		}

		internal void DecrementInProgress( ToolbarEventIds eventid )
		{
			base.DecrementInProgress( (int)eventid );
		}

		#endregion Internal Methods
	}

	#endregion ToolbarsEventManager
}
