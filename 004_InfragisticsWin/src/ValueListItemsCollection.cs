using System;
using System.Collections;
using System.Globalization;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// The items of a <see cref="ValueList"/>, in the order of the value list's SortStyle.
	/// </summary>
	public class ValueListItemsCollection : SubObjectsCollectionBase
	{
		#region Private Members

		private ValueList valueList = null;

		// The items in the order of the SortStyle; null when it has to be built again.
		private ArrayList sortedItems = null;

		#endregion // Private Members

		#region Constructor

		internal ValueListItemsCollection( ValueList valueList )
		{
			this.valueList = valueList;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns false: items can be added and removed.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Returns the item at the index, in sort order.
		/// </summary>
		public ValueListItem this[int index]
		{
			get { return (ValueListItem)this.Items[index]; }
		}

		/// <summary>
		/// Returns the value list that holds the items.
		/// </summary>
		public ValueList ValueList
		{
			get { return this.valueList; }
		}

		// The items in display order: sorted when the value list has a SortStyle.
		private IList Items
		{
			get
			{
				ValueListSortStyle sortStyle = null != this.valueList ? this.valueList.SortStyle : ValueListSortStyle.None;

				if ( ValueListSortStyle.None == sortStyle )
					return this.List;

				if ( null == this.sortedItems )
				{
					this.sortedItems = new ArrayList( this.List );
					this.sortedItems.Sort( new ItemComparer( sortStyle ) );
				}

				return this.sortedItems;
			}
		}

		#endregion // Properties

		#region Public Methods

		/// <summary>
		/// Adds an item whose text is the data value's text.
		/// </summary>
		public ValueListItem Add( object dataValue )
		{
			return this.Add( dataValue, null );
		}

		/// <summary>
		/// Adds an item with a data value and a display text.
		/// </summary>
		public ValueListItem Add( object dataValue, string displayText )
		{
			ValueListItem item = new ValueListItem( dataValue, displayText );

			this.AddItem( item );
			this.NotifyPropChange( ValueListPropIds.Add );

			return item;
		}

		/// <summary>
		/// Removes and disposes all the items.
		/// </summary>
		public void Clear()
		{
			foreach ( ValueListItem item in this.All )
			{
				item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				item.Dispose();
			}

			this.InternalClear();
			this.DirtyListItemsCache();
			this.NotifyPropChange( ValueListPropIds.Clear );
		}

		/// <summary>
		/// Returns the index of the item in sort order, or -1.
		/// </summary>
		public int IndexOf( ValueListItem item )
		{
			return this.Items.IndexOf( item );
		}

		/// <summary>
		/// Returns an enumerator over the items in sort order.
		/// </summary>
		public new ValueListItemEnumerator GetEnumerator()
		{
			return new ValueListItemEnumerator( (ICollection)this.Items );
		}

		#endregion // Public Methods

		#region Lookups

		/// <summary>
		/// Finds the item whose data value equals the value. The item at contents is tried first; contents
		/// receives the index of the item found and is left unchanged when none is found.
		/// </summary>
		internal ValueListItem Lookup( ref int contents, object value )
		{
			IList items = this.Items;

			if ( contents >= 0 && contents < items.Count && object.Equals( ( (ValueListItem)items[contents] ).DataValue, value ) )
				return (ValueListItem)items[contents];

			for ( int i = 0; i < items.Count; i++ )
			{
				if ( object.Equals( ( (ValueListItem)items[i] ).DataValue, value ) )
				{
					contents = i;
					return (ValueListItem)items[i];
				}
			}

			return null;
		}

		/// <summary>
		/// Finds the item whose text is the text (ignoring case) or, when partial, the first whose text starts
		/// with it. The search begins at beginAtIndex and goes round the list once; contents receives the index of
		/// the item found and is left unchanged when none is found.
		/// </summary>
		internal ValueListItem GetExactMatchOrContainedWithinLookup( ref int contents, string text, int beginAtIndex, bool partial )
		{
			if ( null == text )
				return null;

			int index = this.FindText( text, beginAtIndex, false );

			if ( index < 0 && partial && text.Length > 0 )
				index = this.FindText( text, beginAtIndex, true );

			if ( index < 0 )
				return null;

			contents = index;
			return this[index];
		}

		/// <summary>
		/// Finds the item whose text is the text (ignoring case), beginning at contents; contents receives the
		/// index of the item found.
		/// </summary>
		internal ValueListItem GetMatchingStartLookup( ref int contents, string text )
		{
			return this.GetExactMatchOrContainedWithinLookup( ref contents, text, contents, false );
		}

		/// <summary>
		/// Returns the first item in sort order, or null.
		/// </summary>
		internal ValueListItem LookupFirstItem()
		{
			return this.Count > 0 ? this[0] : null;
		}

		private int FindText( string text, int beginAtIndex, bool startsWith )
		{
			IList items = this.Items;
			int count = items.Count;
			int start = beginAtIndex >= 0 && beginAtIndex < count ? beginAtIndex : 0;
			CompareInfo compare = CultureInfo.CurrentCulture.CompareInfo;

			for ( int n = 0; n < count; n++ )
			{
				int i = ( start + n ) % count;
				string itemText = ( (ValueListItem)items[i] ).DisplayString;

				bool found = startsWith
					? compare.IsPrefix( itemText, text, CompareOptions.IgnoreCase )
					: 0 == compare.Compare( itemText, text, CompareOptions.IgnoreCase );

				if ( found )
					return i;
			}

			return -1;
		}

		#endregion // Lookups

		#region Internal Methods

		/// <summary>
		/// Drops the cached sort order, after the items or the sort style changed.
		/// </summary>
		internal void DirtyListItemsCache()
		{
			this.sortedItems = null;
		}

		/// <summary>
		/// Drops the cached sort order before the items are read.
		/// </summary>
		internal void DirtyItemsCache()
		{
			this.DirtyListItemsCache();
		}

		/// <summary>
		/// Replaces the items with copies of the items of source.
		/// </summary>
		internal void InternalCloneFrom( ValueListItemsCollection source )
		{
			this.Clear();

			foreach ( ValueListItem item in source.All )
				this.AddItem( item.Clone() );

			this.NotifyPropChange( ValueListPropIds.Add );
		}

		/// <summary>
		/// Gives the items the appearances collection of the value list.
		/// </summary>
		internal void InitAppearanceCollection()
		{
			foreach ( ValueListItem item in this.All )
				item.InitAppearanceCollection();
		}

		/// <summary>
		/// Attaches the collection and its items to the value list.
		/// </summary>
		internal void InternalInitAppearance( ValueList valueList )
		{
			this.valueList = valueList;

			foreach ( ValueListItem item in this.All )
				item.InitValueList( valueList );
		}

		private void AddItem( ValueListItem item )
		{
			item.InitValueList( this.valueList );
			item.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.InternalAdd( item );
			this.DirtyListItemsCache();
		}

		/// <summary>
		/// A change of an item changes the sort order and the value list contents.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.DirtyListItemsCache();
			this.NotifyPropChange( ValueListPropIds.Value, propChange );
		}

		/// <summary>
		/// Disposes the items.
		/// </summary>
		protected override void OnDispose()
		{
			foreach ( ValueListItem item in this.All )
			{
				item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				item.Dispose();
			}

			this.InternalClear();

			base.OnDispose();
		}

		#endregion // Internal Methods

		#region ItemComparer

		// Orders items by display text or by data value, ascending or descending.
		private class ItemComparer : IComparer
		{
			private ValueListSortStyle sortStyle;

			internal ItemComparer( ValueListSortStyle sortStyle )
			{
				this.sortStyle = sortStyle;
			}

			public int Compare( object x, object y )
			{
				ValueListItem itemX = (ValueListItem)x;
				ValueListItem itemY = (ValueListItem)y;
				int result;

				if ( ValueListSortStyle.AscendingByValue == this.sortStyle || ValueListSortStyle.DescendingByValue == this.sortStyle )
					result = CompareValues( itemX.DataValue, itemY.DataValue );
				else
					result = string.Compare( itemX.DisplayString, itemY.DisplayString, true, CultureInfo.CurrentCulture );

				if ( ValueListSortStyle.Descending == this.sortStyle || ValueListSortStyle.DescendingByValue == this.sortStyle )
					result = -result;

				return result;
			}

			private static int CompareValues( object x, object y )
			{
				if ( null == x || x is DBNull )
					return null == y || y is DBNull ? 0 : -1;

				if ( null == y || y is DBNull )
					return 1;

				if ( x is IComparable && x.GetType() == y.GetType() )
					return ( (IComparable)x ).CompareTo( y );

				return string.Compare( x.ToString(), y.ToString(), true, CultureInfo.CurrentCulture );
			}
		}

		#endregion // ItemComparer
	}

	/// <summary>
	/// Enumerator over the items of a <see cref="ValueListItemsCollection"/>.
	/// </summary>
	public class ValueListItemEnumerator : DisposableObjectEnumeratorBase
	{
		internal ValueListItemEnumerator( ICollection items ) : base( items )
		{
		}

		/// <summary>
		/// Returns the current item.
		/// </summary>
		public new ValueListItem Current
		{
			get { return (ValueListItem)base.Current; }
		}
	}
}
