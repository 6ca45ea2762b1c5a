using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// Delegate for the notification that a property of a sub-object has changed.
	/// </summary>
	/// <param name="propChange">Describes the source, the property and what triggered the change.</param>
	public delegate void SubObjectPropChangeEventHandler( PropChangeInfo propChange );

	/// <summary>
	/// Delegate for the notification that a sub-object has been disposed.
	/// </summary>
	/// <param name="subObject">The sub-object that was disposed.</param>
	public delegate void SubObjectDisposedEventHandler( SubObjectBase subObject );

	/// <summary>
	/// Describes one property change: the object that changed, the property id and the change
	/// of a sub-object that caused it. Each owner that passes a change up wraps the change it
	/// received as the trigger of its own, so the chain leads back to the original change.
	/// </summary>
	public class PropChangeInfo
	{
		private object source;
		private Enum propId;
		private PropChangeInfo trigger;

		/// <summary>
		/// Initializes a new instance of the <see cref="PropChangeInfo"/> class.
		/// </summary>
		/// <param name="source">The object whose property changed.</param>
		/// <param name="propId">Identifies the property that changed.</param>
		/// <param name="trigger">The change that caused this one, or null when it started here.</param>
		public PropChangeInfo( object source, Enum propId, PropChangeInfo trigger )
		{
			this.source = source;
			this.propId = propId;
			this.trigger = trigger;
		}

		/// <summary>
		/// The object whose property changed.
		/// </summary>
		public object Source { get { return this.source; } }

		/// <summary>
		/// Identifies the property that changed.
		/// </summary>
		public Enum PropId { get { return this.propId; } }

		/// <summary>
		/// The change of a sub-object that caused this change, or null when it started here.
		/// </summary>
		public PropChangeInfo Trigger { get { return this.trigger; } }

		/// <summary>
		/// Returns the first change in the chain, starting with this one and following the
		/// triggers, whose property id equals the given one, or null when there is none.
		/// </summary>
		/// <param name="propId">The property id to look for.</param>
		public PropChangeInfo FindPropId( Enum propId )
		{
			for ( PropChangeInfo info = this; null != info; info = info.trigger )
			{
				if ( null != info.propId && info.propId.Equals( propId ) )
					return info;
			}

			return null;
		}
	}
}
