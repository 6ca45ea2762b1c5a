using System;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// The value lists of a control, by key; each list gets an id unique in the collection.
	/// </summary>
	public class ValueListsCollection : KeyedSubObjectsCollectionBase
	{
		private AppearancesCollection appearances = null;
		private int lastID = 0;

		/// <summary>
		/// Creates the collection; its value lists share the appearances.
		/// </summary>
		public ValueListsCollection( AppearancesCollection appearances )
		{
			this.appearances = appearances;
		}

		/// <summary>
		/// Returns false: value lists can be added.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Returns the value list at the index.
		/// </summary>
		public ValueList this[int index]
		{
			get { return (ValueList)this.GetItem( index ); }
		}

		/// <summary>
		/// Returns the value list with the key.
		/// </summary>
		public ValueList this[string key]
		{
			get { return (ValueList)this.GetItem( key ); }
		}

		/// <summary>
		/// Adds a new value list with the key; a key that is already used is refused.
		/// </summary>
		public ValueList Add( string key )
		{
			ValueList valueList = new ValueList( this.appearances, key );

			this.InternalAdd( valueList );
			valueList.Collection = this;
			valueList.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.NotifyPropChange( ValueListPropIds.Add );

			return valueList;
		}

		/// <summary>
		/// Returns the id for the next value list added.
		/// </summary>
		internal int GetNextID()
		{
			foreach ( ValueList valueList in this.All )
				this.lastID = Math.Max( this.lastID, valueList.InternalID );

			return ++this.lastID;
		}

		/// <summary>
		/// Passes a change of a value list up.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( ValueListPropIds.ValueLists, propChange );
		}
	}
}
