#region Using directives


using Infragistics.Shared;

#endregion

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// Collection object containing DisplayChar, EditChar and LiteralChar objects
	/// </summary>
	public class DisplayCharsCollection : SubObjectsCollectionBase
	{
		#region Member Variables

		private SectionBase section = null;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructs a DisplayChar collection.
		/// </summary>
		internal DisplayCharsCollection()
		{
		}

		/// <summary>
		/// Constructs a DisplayChar collection.
		/// </summary>
		/// <param name="section">section this collection belongs to</param>
		internal DisplayCharsCollection( SectionBase section )
		{
			this.section = section;
		}

		#endregion

		#region Base class overrides
		
		/// <summary>
		/// Returns initial capacity for the list.
		/// </summary>
		protected override int InitialCapacity{ get{ return 5; } }

		/// <summary>
		/// Returns true indicating whether the collection can be changed directly by the control developer.
		/// </summary>
		public override bool IsReadOnly { get { return true; } }

		#endregion

		#region Initialization Methods

		internal void InternalAdd( DisplayCharBase displayChar )
		{
			base.InternalAdd( displayChar );
			// Each added character is subscribed so that its changes bubble up; InternalClear
			// unsubscribes them.
			displayChar.SubObjectPropChanged +=
				new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
		}

		#endregion

		#region Properties Public

		/// <summary>
		/// Returns a <see cref="DisplayChar"/> from the collection based on it's integer index position
		/// </summary>
		/// <returns>DisplayChar object.</returns>
		public DisplayCharBase this[ int index ]
		{
            get
            {
                return (DisplayCharBase)
                    this.GetItem( index );
            }
		}
		#endregion

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called after a property of an object on which an instance of this object is listening has been changed.
		/// </summary>
		/// <param name="info">PropChangedEventInfo that provides information about the property change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo info )
		{
			// pass up the prop change from our 
			// DisplayChar objects source to our caller
			//
			if ( info.Source is DisplayCharBase && this.section != null )
			{
				// This notifies through section.DisplayChars, which is expected to be this same
				// collection.
				this.section.DisplayChars.NotifyPropChange( PropertyIds.DisplayChar );
			}
		}

		#endregion

		#region InternalClear

		internal void InternalClear()
		{
			// Handlers are detached before the base clear so removed characters no longer hold
			// references to this collection.
			for ( int ndx = 0; ndx < this.Count; ndx++ )
				this[ndx].SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			base.InternalClear( );
		}
		#endregion

		#region OnDispose

		/// <summary>
		/// Overridden. Cleans up our event hookups/refs
		/// </summary>
		protected override void OnDispose()
		{
			this.InternalClear( );
			base.OnDispose();
		}

		#endregion

		#region Copy

		internal DisplayCharsCollection Copy( SectionBase section )
		{
			DisplayCharsCollection aCopy = new DisplayCharsCollection( section );
			for ( int ndx = 0; ndx < this.Count; ndx++ )
				aCopy.InternalAdd( this[ndx].Copy( section ) );
			return aCopy;
		}
		#endregion
	}
}
